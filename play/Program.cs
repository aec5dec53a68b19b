// The start of the program: what Unity's player does when the build is launched.
// dotnet run --project play [-- --scene NAME] [--input FILE] [--frames N]
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		string scene = null, input = null;
		int frames = 600;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene") scene = args[i + 1];
			else if (args[i] == "--input") input = args[i + 1];
			else if (args[i] == "--frames") frames = int.Parse(args[i + 1]);
		}
		Host.Boot(AppContext.BaseDirectory, typeof(BeforeStart).Assembly);
		if (scene == null) Host.LoadScene(0); else Host.LoadScene(scene);
		if (input != null) Host.RunScript(File.ReadAllLines(input));
		Host.RunFrames(frames);
		Console.WriteLine(Host.Dump());
		Console.WriteLine(Host.QuitRequested ? "Application.Quit" : "frames done: " + Host.Frame);
		Console.WriteLine("exceptions: " + Host.ExceptionCount);
		Environment.Exit(0);   // the player ends the scripts' threads too
		return 0;
	}
}
