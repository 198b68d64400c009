/*
 * Holds one car's rent flag, which a finished rent ad is expected to set.
 */
using UnityEngine;

public class carstatistica : MonoBehaviour
{
    public bool rentnow;
}
