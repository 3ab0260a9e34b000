// Test helpers: frames with simulated time, clicks through the host's scene, the console's output.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public const float FrameTime = 0.1f;

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
			UnityHost.Frame(FrameTime);
	}

	/// <summary>
	/// Starts the game as a guest and runs its first frames.
	/// </summary>
	public static HostScene Start(string url = "")
	{
		NetworkManager.isLogin = false;
		NetworkManager.isGuestLogin = true;
		HostScene scene = HostScene.Build(url);
		Run(0.2f);
		return scene;
	}

	/// <summary>
	/// Starts the game and opens the level of stage 1 through the lobby's buttons, the tutorial
	/// rejected unless asked for.
	/// </summary>
	public static HostScene StartLevel(int level, bool tutorial = false, string login = "Btn_Guest")
	{
		HostScene scene = Start();
		if (!tutorial)
		{
			scene.Click("Btn_Tutorial");
			scene.Click("Btn_RejectTutorial");
		}
		scene.Click("Btn_Start");
		scene.Click(login);
		scene.Click("Btn_Grade3");
		scene.Click("Btn_Stage1");
		scene.Click($"DaListItem_Level{level}");
		Run(1);
		return scene;
	}

	/// <summary>
	/// Clicks the shown, unlocked button as a player does.
	/// </summary>
	public static void Click(this HostScene scene, string name)
	{
		var button = scene.FindButton(name);
		Assert.True(button != null, $"{name} is not shown");
		Assert.True(button.interactable, $"{name} is locked");
		UnityHost.Click(button, FrameTime);
	}

	public static bool Shown(this HostScene scene, string name)
	{
		var look = new StringWriter();
		scene.Look(look);
		return look.ToString().Contains(name);
	}

	public static StringWriter CaptureConsole()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		return output;
	}
}
