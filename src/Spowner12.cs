/*
 * Program finds this type by name and places it at (-2, 2, 0).
 */
using UnityEngine;

public class Spowner12 : Spowner<Spowner12> { }
