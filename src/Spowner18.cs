/*
 * Program finds this type by name and places it at (4, 2, 0).
 */
using UnityEngine;

public class Spowner18 : Spowner<Spowner18> { }
