// Test helper: boots the engine stand-in the way `play` does and drives it through scripted input.
using System;
using UnityEngine;

static class Lab
{
	public static void Boot(string scene = null)
	{
		Host.Boot(AppContext.BaseDirectory, typeof(BeforeStart).Assembly);
		if (scene == null) Host.LoadScene(0); else Host.LoadScene(scene);
	}

	public static void Run(params string[] script)
	{
		Host.RunScript(script);
	}
}
