/*
 * Drives the game scripts through the host's level builder, with level 0 rebuilt for each test.
 * The constructor clears the static PlayerPrefs, Application, Input and Time state, so no test
 * sees another test's saves, requests or keys. Tests put scripts into edge states by setting their
 * fields, then deliver taps and Update frames directly. Where labels are checked, they capture
 * console output.
 */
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
		// These statics outlive each test's level, so they must be reset before building it.
		PlayerPrefs.DeleteAll();
		Application.levelAsked = null;
		Application.quitAsked = false;
		Input.frameKey = KeyCode.None;
		Time.deltaTime = 0F;
		level = Host.BuildLevel(0);
	}

	_GameControllerScript Controller => level.Select(o => o.GetComponent<_GameControllerScript>()).First(c => c != null);

	CorrectRectScript Correct => level.Select(o => o.GetComponent<CorrectRectScript>()).First(c => c != null);

	/// <summary>
	/// Throws a NullReferenceException if the command names nothing in the level, because Tapped
	/// returns null.
	/// </summary>
	void Tap(string command) => Host.Tapped(level, command).SendMessage("OnMouseDown");

	/// <summary>
	/// Sends Update only, so no labels are printed.
	/// </summary>
	void Frame() => Host.Send(level, "Update");

	/// <summary>
	/// The original writer is restored in finally, even when the action throws.
	/// </summary>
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
		// Each wait of 2 seconds outruns the time limit and costs a life, and the second one ends
		// the game. The empty line and the gameover tap then each print the two score labels. The
		// esc on the menu quits, so the final "play" line is never read.
		string output = Output(() => Host.Run(new StringReader("play\nwait 2\nwait 2\n\ngameover\nesc\nplay\n")));
		string[] labels = output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(l => !l.StartsWith("tiles: ")).ToArray();
		Assert.Equal(new[] { "Score: 0", "Lives Left: 2", "Score: 0", "Lives Left: 1", "Your Score: 0", "High Score: 0", "Your Score: 0", "High Score: 0" }, labels);
	}

	// The three tiles stand at the three places, and the odd one's colour differs from both others.
	void AssertValidLayout()
	{
		GameObject[] tiles = { Correct.gameObject, Controller.wrongRectOne, Controller.wrongRectTwo };
		Assert.Equal(new[] { -2.65F, 0F, 2.65F }, tiles.Select(t => t.transform.position.x).OrderBy(x => x));
		Color odd = Correct.renderer.material.color;
		// Only requires that each wrong tile differs from the odd one, not that the two wrong
		// tiles match each other.
		Assert.All(tiles.Skip(1), t => Assert.NotEqual(odd, t.GetComponent<Renderer>().material.color));
	}

	[Fact]
	public void PlayFromTheMenu()
	{
		// Starts from non-default values so the test can see play reset them.
		Controller.lives = 1;
		Correct.Score = 5;
		Assert.False(Controller.isAlive);
		Tap("play");
		Assert.True(Controller.isAlive);
		Assert.Equal(2, Controller.lives);
		Assert.Equal(0, Correct.Score);
		Assert.Equal(new Vector3(0F, 0F, -0.5F), Controller.mainCamera.transform.position);
	}

	[Fact]
	public void TapTheOddTileScoresAndReshuffles()
	{
		Tap("play");
		Controller.countDown = 0.1F;
		(int, int) before = (Correct.currentIndex, Correct.currentIndex2);
		// Relies on the correct tile still standing at centre right after play.
		Tap("centre");
		Assert.Equal(1, Correct.Score);
		AssertValidLayout();
		Assert.NotEqual(before, (Correct.currentIndex, Correct.currentIndex2));
		Frame();
		// The 1.5 limit is seen only after the next Update, and that Update also clears pressed.
		Assert.Equal(1.5F, Controller.countDown);
		Assert.False(Correct.pressed);
	}

	[Fact]
	public void TapAWrongTileCostsALife()
	{
		Tap("play");
		Tap("left");
		Frame();
		Assert.Equal(1, Controller.lives);
		Assert.Equal(1.5F, Controller.countDown);
		AssertValidLayout();
	}

	[Fact]
	public void TimeRunningOutCostsALife()
	{
		Tap("play");
		// No life is lost after 0.5 seconds, but one is lost once 1.1 seconds have passed in
		// total.
		Time.deltaTime = 0.5F;
		Frame();
		Assert.Equal(2, Controller.lives);
		Time.deltaTime = 0.6F;
		Frame();
		Assert.Equal(1, Controller.lives);
	}

	[Fact]
	public void HudShowsScoreAndLivesWhilePlaying()
	{
		Assert.Equal("", Output(() => Host.Send(level, "OnGUI")));
		Tap("play");
		Correct.Score = 3;
		Frame();
		Assert.Equal("Score: 3\nLives Left: 2\n", Output(() => Host.Send(level, "OnGUI")));
	}

	[Fact]
	public void LastLifeSavesScoresAndShowsGameOver()
	{
		// Scores 7 then 3 are played in turn. CurrentScore takes each score, while HighScore keeps
		// the larger value, 7.
		foreach (int score in new[] { 7, 3 })
		{
			Tap("play");
			Controller.lives = 1;
			Correct.Score = score;
			Controller.countDown = 0F;
			Frame();
			Assert.False(Controller.isAlive);
			Assert.Equal(score, PlayerPrefs.GetInt("CurrentScore"));
			Assert.Equal(7, PlayerPrefs.GetInt("HighScore"));
			Assert.Equal(1, Application.levelAsked);
		}
	}

	[Fact]
	public void GameOverShowsScoresAndGoesToMenuOrQuits()
	{
		PlayerPrefs.SetInt("CurrentScore", 4);
		List<GameObject> gameOver = Host.BuildLevel(1);
		// The high score is 0 because the constructor cleared every saved value.
		Assert.Equal("Your Score: 4\nHigh Score: 0\n", Output(() => Host.Send(gameOver, "OnGUI")));
		Host.Tapped(gameOver, "gameover").SendMessage("OnMouseDown");
		Assert.Equal(0, Application.levelAsked);
		Input.frameKey = KeyCode.Escape;
		Host.Send(gameOver, "Update");
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void ClearWipesSavedScores()
	{
		PlayerPrefs.SetInt("CurrentScore", 4);
		PlayerPrefs.SetInt("HighScore", 9);
		Tap("clear");
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void EscapeQuitsFromTheMenuOnly()
	{
		// Escape stays down for both frames. It quits only once isAlive is false.
		Input.frameKey = KeyCode.Escape;
		Tap("play");
		Frame();
		Assert.False(Application.quitAsked);
		Controller.isAlive = false;
		Frame();
		Assert.True(Application.quitAsked);
	}

	// The time limit after a correct tap and after a lost life, at the edges of each score range.
	[Theory]
	[InlineData(10, 1.5F)]
	[InlineData(11, 1F)]
	[InlineData(20, 1F)]
	[InlineData(21, 0.8F)]
	[InlineData(30, 0.8F)]
	[InlineData(31, 0.6F)]
	public void TimeLimitFollowsTheScore(int score, float limit)
	{
		// Example: for score 11, Score is set to 10 and the direct tap raises it to 11, giving a
		// limit of 1. The frame with countDown 0 then costs one life and sets the same limit
		// again.
		Tap("play");
		Correct.Score = score - 1;
		Correct.OnMouseDown();
		Frame();
		Assert.Equal(limit, Controller.countDown);
		Controller.countDown = 0F;
		Frame();
		Assert.Equal(limit, Controller.countDown);
		Assert.Equal(1, Controller.lives);
	}
}
