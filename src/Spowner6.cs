/*
 * Program finds this type by name and places it at (1, 0, 0).
 */
using UnityEngine;

public class Spowner6 : Spowner<Spowner6> { }
