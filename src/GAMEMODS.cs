/*
 * Holds a game mode's money as a float and whether a rewarded ad was shown.
 */
using UnityEngine;

public class GAMEMODS : MonoBehaviour
{
    public float playermoney;
    public bool adshown;
}
