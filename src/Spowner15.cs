/*
 * Program finds this type by name and places it at (1, 2, 0).
 */
using UnityEngine;

public class Spowner15 : Spowner<Spowner15> { }
