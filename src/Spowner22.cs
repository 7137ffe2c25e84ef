/*
 * Program finds this type by name and places it at (-1, -2, -2).
 */
using UnityEngine;

public class Spowner22 : Spowner<Spowner22> { }
