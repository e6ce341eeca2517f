/*
 * Holds a static read-only string key, XP_PREF, shared across the program.
 */
using UnityEngine;

public class Constants
{
    public static readonly string XP_PREF = "XP";
}
