/*
 * A static isBoss flag shared by all code; Engine.Load does not reset it.
 */
using UnityEngine;

public class BossKodomoManager : MonoBehaviour {
    public static bool isBoss;
}
