/*
 * Program finds this type by name and places it at (0, 2, 0).
 */
using UnityEngine;

public class Spowner14 : Spowner<Spowner14> { }
