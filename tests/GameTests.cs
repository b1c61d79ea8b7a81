/*
 * Plays level 3 as the example builds it and checks the labels, the shown objects, the wall copies
 * in the scene, the stored best and the printed output. Together these show how the controller,
 * balls, exit and buttons behave. Each test gets a fresh instance and so a fresh Level3, whose
 * Build clears the scene. The best is reset because PlayerPrefs is a static store kept for the
 * whole run. Printed lines are captured by redirecting Console output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays level 3's scene as the example builds it, with typed lines.
public class GameTests {
	readonly StringWriter printed = new StringWriter();
	readonly Level3 game;

	public GameTests () {
		Console.SetOut(printed);
		PlayerPrefs.SetInt("BestFastest", 0);
		game = new Level3();
	}

	void Do (params string[] lines) {
		foreach (var line in lines) game.Do(line);
	}

	bool Active (string name) { return game.shown.Single(o => o.name == name).activeSelf; }

	string Label (string name) { return game.labels.Single(t => t.gameObject.name == name).text; }

	int TemplateSpeed () { return game.walls[0].GetComponent<MoveWallsFastest>().wallSpeed; }

	/// <summary>
	/// Counts only wall copies in the scene, since the templates are kept out of Scene.Objects.
	/// </summary>
	static int Walls () { return Scene.Objects.Count(o => o.GetComponent<MoveWallsFastest>() != null); }

	// The frames between one wave of walls and the next, over the given frames.
	List<int> WaveGaps (int frames) {
		var gaps = new List<int>();
		int last = -1, count = Walls();
		for (int i = 0; i < frames; i++) {
			Do("run 1");
			// A frame whose wall count changed starts a new wave, and the first one seen only sets
			// last. With waves at frames 10, 30 and 55, the gaps are 20 and 25.
			if (Walls() == count) continue;
			if (last >= 0) gaps.Add(i - last);
			last = i;
			count = Walls();
		}
		return gaps;
	}

	[Fact]
	public void GameStartHidesTheEndOfGamePartsAndResetsTheWallSpeed () {
		game.walls[0].GetComponent<MoveWallsFastest>().wallSpeed = 300;
		Do("run 1");
		foreach (var name in new[] { "restart", "menu", "destroyBox", "overCanvas", "bronze", "silver", "gold", "score200panel", "stars", "firework" })
			Assert.False(Active(name), name);
		Assert.Equal("0", Label("score"));
		Assert.Equal("", Label("gameOver"));
		Assert.Equal("", Label("best"));
		// The template was set to 300 before the first frame; one frame later it is back to 200.
		Assert.Equal(200, TemplateSpeed());
	}

	[Fact]
	public void WallsComeInWavesOfWallCountAfterStartWait () {
		// 49 frames are 0.98 s of game time, under the start wait of 1 s.
		Do("run 49");
		Assert.Equal(0, Walls());
		Do("run 11");
		Assert.Equal(2, Walls());
		var gaps = WaveGaps(300);
		Assert.All(gaps, gap => Assert.InRange(gap, 15, 31));
		// The waves are the first plus one more than the gaps, each of two walls. With 10 gaps
		// that is 2 + 20 + 2 = 24 walls, so no wall has left the scene.
		Assert.Equal(2 + 2 * gaps.Count + 2, Walls());
	}

	[Fact]
	public void WallsSpeedUpAtEachFiveAndWavesNarrowAt25 () {
		// Each score line adds to the running total, so the checks fall at totals of 5, 25 and 30.
		Do("run 1", "score 5", "run 1");
		Assert.Equal(220, TemplateSpeed());
		Do("score 20", "run 1");
		Assert.Equal(260, TemplateSpeed());
		Assert.True(Active("stars"));
		Assert.All(WaveGaps(600), gap => Assert.InRange(gap, 12, 26));
		Do("score 5", "run 1");
		Assert.Equal(270, TemplateSpeed());
		Assert.False(Active("stars"));
	}

	[Fact]
	public void ASpeedThresholdPassedOverIsNeverApplied () {
		// The jump from 0 to 6 never equals 5, so the step at 5 is missed.
		Do("run 1", "score 6", "run 1");
		Assert.Equal(200, TemplateSpeed());
	}

	[Fact]
	public void AScoreOverTheBestIsStoredAndShownAsNew () {
		Do("run 1", "score 3");
		Assert.Equal("3", Label("score"));
		// The score label changes on AddScore, while the best and the NEW label wait for a frame.
		Do("run 1");
		Assert.Equal(3, PlayerPrefs.GetInt("BestFastest"));
		Assert.Equal("NEW", Label("new"));
		Assert.Equal("score:3", Label("scoreInOver"));
	}

	[Fact]
	public void AScoreUnderTheBestLeavesIt () {
		PlayerPrefs.SetInt("BestFastest", 10);
		Do("run 1", "score 3", "run 1");
		Assert.Equal(10, PlayerPrefs.GetInt("BestFastest"));
		Assert.Equal("", Label("new"));
	}

	[Theory]
	[InlineData(24, "")]
	[InlineData(50, "bronze silver")]
	[InlineData(100, "bronze silver gold")]
	public void MedalsStackForTheStoredBest (int best, string medals) {
		// Only the stored best is set and the score stays 0, so the medals follow the best alone.
		PlayerPrefs.SetInt("BestFastest", best);
		Do("run 1");
		Assert.Equal(medals, string.Join(" ", new[] { "bronze", "silver", "gold" }.Where(Active)));
	}

	[Fact]
	public void ABallAtTheExitEndsTheGameAndTheWaves () {
		// 60 frames pass the start wait, so a wave is out; the score is 100 before the game ends.
		Do("run 60", "score 100", "run 1");
		Assert.Equal("", Label("gameOver"));
		Do("exit blue", "run 1");
		Assert.DoesNotContain(game.blue, Scene.Objects);
		Assert.Equal("Game Over!", Label("gameOver"));
		Assert.Equal("Best:100", Label("best"));
		Assert.True(Active("overCanvas") && Active("score200panel") && Active("firework"));
		// 31 frames are 0.62 s of game time after the end.
		Do("run 31");
		Assert.Equal("", Label("score"));
		Assert.False(Active("mute") || Active("shoot"));
		Assert.True(Active("restart") && Active("menu") && Active("destroyBox"));
		Assert.Contains("ads: hide banner", printed.ToString());
		Assert.Contains("ads: show interstitial", printed.ToString());
		// Over 100 more frames no new wave comes and no wall leaves.
		int walls = Walls();
		Do("run 100");
		Assert.Equal(walls, Walls());
	}

	[Fact]
	public void TheSecondBallIsRemovedTooAndTheGameStaysOver () {
		// The second ball reaches the exit after the game is already over, with the score still 0.
		Do("exit red", "run 1", "exit green", "run 1");
		Assert.DoesNotContain(game.green, Scene.Objects);
		Assert.Equal("Game Over!", Label("gameOver"));
		Assert.False(Active("score200panel"));
	}

	[Fact]
	public void TwoBallsAtTheExitInOneFrameEndTheGame () {
		Do("run 1", "exit red", "exit green", "run 1");
		Assert.Equal("Game Over!", Label("gameOver"));
	}

	[Fact]
	public void AColliderThatIsNotABallIsLeftAlone () {
		Do("run 1");
		// The blue control is tagged Blue1, not with a ball's tag.
		game.exit.SendMessage("OnTriggerEnter", game.blue1.GetComponent<Collider>());
		game.exit.SendMessage("OnTriggerExit", game.blue1.GetComponent<Collider>());
		Do("run 1");
		Assert.Contains(game.blue1, Scene.Objects);
		Assert.Equal("", Label("gameOver"));
	}

	[Fact]
	public void RestartLoadsThisLevelAgainWithTheBestKept () {
		Do("run 1", "score 5", "run 1");
		var before = game.controller;
		// Click runs Load at once, so the scene is rebuilt before the next line.
		Do("click restart");
		Assert.NotSame(before, game.controller);
		Assert.Contains("play restart", printed.ToString());
		Assert.Contains("ads: show banner", printed.ToString());
		Assert.Contains("ads: request interstitial", printed.ToString());
		Do("run 1");
		Assert.Equal("0", Label("score"));
		Assert.Equal(200, TemplateSpeed());
		Assert.Equal(5, PlayerPrefs.GetInt("BestFastest"));
	}

	[Fact]
	public void MenuAsksForLevel0AndShowsAnInterstitial () {
		Do("run 1", "click menu");
		Assert.True(game.ended);
		Assert.Contains("level 0 asked for", printed.ToString());
		Assert.Contains("ads: show interstitial", printed.ToString());
	}

	[Fact]
	public void RateOpensTheStorePage () {
		Do("run 1", "click rate");
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.fallgame", printed.ToString());
	}

	[Fact]
	public void ShareWritesAPngAndStartsASendIntentWithIt () {
		// The run after the click gives the share a drawn frame; the check shows ReadPixels was
		// not called outside one.
		Do("run 1", "score 12", "click share", "run 1");
		Assert.DoesNotContain("ReadPixels outside", printed.ToString());
		var intent = printed.ToString().Split('\n').Single(l => l.Contains("starts android.content.Intent"));
		var path = intent.Split("file://")[1].Split(')')[0];
		Assert.StartsWith(Application.persistentDataPath, path);
		// The first four bytes of the PNG signature.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(path).Take(4));
		Assert.Contains("I Made  12 ", intent);
		Assert.Contains("setType(image/png)", intent);
	}

	[Fact]
	public void CloseHidesTheScorePanel () {
		Do("run 1", "score 100", "exit green", "run 1");
		Assert.True(Active("score200panel"));
		Do("click close", "run 1");
		Assert.False(Active("score200panel"));
	}

	[Fact]
	public void HoldingEscapeAsksForLevel0 () {
		Do("key Escape", "run 1");
		Assert.True(game.ended);
		Assert.Contains("level 0 asked for", printed.ToString());
	}

	[Fact]
	public void TheCameraGetsARandomBackgroundAtStart () {
		Do("run 1");
		var color = game.camera.GetComponent<Camera>().backgroundColor;
		Assert.Equal(1, color.a);
		Assert.True(color.r + color.g + color.b > 0);
	}

	[Fact]
	public void BallsArePushedAlongZ () {
		Do("run 1");
		Assert.Contains("play ball", printed.ToString());
		// With mass 1 and 0.02 s a step, a z velocity of 6 after one frame means a total push of
		// 300 in that step.
		Assert.Equal(6, game.red.GetComponent<Rigidbody>().velocity.z, 3);
		Do("key Space", "run 1");
		Assert.Equal(16, game.red.GetComponent<Rigidbody>().velocity.z, 3);
		game.blue.GetComponent<BallsMoved>().MoveBall();
		Assert.Equal(6, game.blue.GetComponent<Rigidbody>().velocity.z, 3);
	}

	[Fact]
	public void ATouchOnTheBlueControlPushesTheBlueBallAndOneElsewhereDoesNot () {
		// No collider lies under 10 10, while 100 700 is inside the blue control's box.
		Do("run 1", "touch 10 10", "run 1");
		Assert.Equal(0, game.blue.GetComponent<Rigidbody>().velocity.z);
		Do("touch 100 700", "run 1");
		Assert.Equal(6, game.blue.GetComponent<Rigidbody>().velocity.z, 3);
	}
}
