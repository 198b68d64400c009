// The start. Unity would load these scripts from scenes; this program does the engine's part and
// no more: it makes the objects that the game's scenes hold, wires their fields as the inspector
// would, runs frames and presses what a player's clicks reach, and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;

/// <summary>The objects of the game's scenes, wired as in the inspector.</summary>
public static class Scenes
{
    public static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    public static string Shown(params GameObject[] panels) =>
        string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name));
}

public static class Program
{
    public static void Main()
    {
        Console.WriteLine("MathUtil: PowNatural(3, 4) = " + MathUtil.PowNatural(3, 4) + ", MaxAbs(-5, 3) = " + MathUtil.MaxAbs(-5, 3));
    }
}
