/*
 * Program finds this type by name and places it at (-3, 0, 0).
 */
using UnityEngine;

public class Spowner2 : Spowner<Spowner2> { }
