using System;
using System.IO;
using UnityEngine;

/// <summary>Each test starts the game anew and reads what it prints.</summary>
public abstract class SceneTest
{
	protected StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Engine.Reset();
		Console.SetOut(log);
	}
}
