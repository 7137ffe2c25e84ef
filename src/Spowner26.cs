/*
 * Program finds this type by name and places it at (3, -2, -2).
 */
using UnityEngine;

public class Spowner26 : Spowner<Spowner26> { }
