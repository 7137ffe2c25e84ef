/*
 * Program finds this type by name and places it at (3, 2, 0).
 */
using UnityEngine;

public class Spowner17 : Spowner<Spowner17> { }
