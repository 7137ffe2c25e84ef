/*
 * Program finds this type by name and places it at (0, -2, -2).
 */
using UnityEngine;

public class Spowner23 : Spowner<Spowner23> { }
