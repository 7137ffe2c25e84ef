/*
 * Program finds this type by name and places it at (4, 0, 0).
 */
using UnityEngine;

public class Spowner9 : Spowner<Spowner9> { }
