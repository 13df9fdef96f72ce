using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly List<GameObject> level;

	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Application.levelAsked = null;
		Application.quitAsked = false;
		Input.frameKey = KeyCode.None;
		Time.deltaTime = 0F;
		level = Host.BuildLevel(0);
	}

	_GameControllerScript Controller => level.Select(o => o.GetComponent<_GameControllerScript>()).First(c => c != null);

	CorrectRectScript Correct => level.Select(o => o.GetComponent<CorrectRectScript>()).First(c => c != null);

	void Tap(string command) => Host.Tapped(level, command).SendMessage("OnMouseDown");

	void Frame() => Host.Send(level, "Update");

	static string Output(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	[Fact]
	public void StartPlaysToGameOverAndEscEndsIt()
	{
		string output = Output(() => Host.Run(new StringReader("play\nwait 2\nwait 2\n\ngameover\nesc\nplay\n")));
		string[] labels = output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(l => !l.StartsWith("tiles: ")).ToArray();
		Assert.Equal(new[] { "Score: 0", "Lives Left: 2", "Score: 0", "Lives Left: 1", "Your Score: 0", "High Score: 0", "Your Score: 0", "High Score: 0" }, labels);
	}
}
