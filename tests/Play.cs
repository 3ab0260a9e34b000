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
