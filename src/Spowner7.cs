/*
 * Program finds this type by name and places it at (2, 0, 0).
 */
using UnityEngine;

public class Spowner7 : Spowner<Spowner7> { }
