/*
 * Holds a vehicle's health; the truck code uses 0.4567 and 1.
 */
using UnityEngine;

public class Motor : MonoBehaviour
{
    // 0 to 1
    public float health;
}
