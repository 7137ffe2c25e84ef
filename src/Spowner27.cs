/*
 * Program finds this type by name and places it at (4, -2, -2).
 */
using UnityEngine;

public class Spowner27 : Spowner<Spowner27> { }
