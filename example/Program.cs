// The host example: it starts the game as the Unity player would and runs 30 frames a second in
// real time, reading commands from standard input: a button's name clicks it; `click` presses the
// mouse on nothing; `look` prints what the Canvas shows; `wait N` reads on after N seconds;
// `quit`, the end of input or Application.Quit ends it. The first argument is the page URL.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 30;

	public static void Main(string[] args)
	{
		var commands = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
				commands.Add(line.Trim());
			commands.CompleteAdding();
		}) { IsBackground = true }.Start();

		HostScene scene = HostScene.Build(args.Length > 0 ? args[0] : "");
		var clock = Stopwatch.StartNew();
		double readAt = 0, frameAt = 0;
		while (!UnityHost.QuitRequested)
		{
			UnityHost.Frame(FrameTime);
			frameAt += FrameTime;
			double ahead = frameAt - clock.Elapsed.TotalSeconds;
			if (ahead > 0)
				Thread.Sleep(TimeSpan.FromSeconds(ahead));

			if (clock.Elapsed.TotalSeconds < readAt)
				continue;
			if (!commands.TryTake(out string command))
			{
				if (commands.IsCompleted)
					break;
				continue;
			}

			if (command == "quit")
				break;
			if (command.StartsWith("wait ") && double.TryParse(command.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
				readAt = clock.Elapsed.TotalSeconds + seconds;
			else if (command == "look")
				scene.Look(Console.Out);
			else if (command == "click")
				UnityHost.Click(null, FrameTime);
			else if (command.Length > 0)
				click(scene, command);
		}
	}

	static void click(HostScene scene, string name)
	{
		var button = scene.FindButton(name);
		if (button == null)
			Console.WriteLine($"> no button '{name}' is shown");
		else if (!button.interactable)
			Console.WriteLine($"> '{name}' is locked");
		else
			UnityHost.Click(button, FrameTime);
	}
}
