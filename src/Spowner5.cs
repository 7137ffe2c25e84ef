/*
 * Program finds this type by name and places it at (0, 0, 0).
 */
using UnityEngine;

public class Spowner5 : Spowner<Spowner5> { }
