using System;
using UnityEngine;

/// <summary>
/// The start: builds the scene, then runs one command a line from standard input and prints what
/// changed on the screen after each. `--seed N` seeds UnityEngine.Random.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int seed = Array.IndexOf(args, "--seed");
		if (0 <= seed) UnityEngine.Random.InitState(int.Parse(args[seed + 1]));

		Scene scene = Scene.Build();
		bool quit = false;
		Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		Console.Write(scene.Changes());

		string command;
		while (!quit && null != (command = Console.ReadLine()))
		{
			scene.Run(command);
			Console.Write(scene.Changes());
		}
		Application.quitting -= onQuit;
		return 0;
	}
}
