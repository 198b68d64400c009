/*
 * Holds the garage's money, the current car's number and that car's object.
 */
using UnityEngine;

public class vehicles : MonoBehaviour
{
    public int playermoneycount;
    public GameObject newVehicle;
    public int currentcar;
}
