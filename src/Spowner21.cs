/*
 * Program finds this type by name and places it at (-2, -2, -2).
 */
using UnityEngine;

public class Spowner21 : Spowner<Spowner21> { }
