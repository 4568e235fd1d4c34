/*
 * Covers the end of a round: the submission screen, local record keeping, achievements, restart,
 * music fade and the online score service. EndRound loads a scene, sets the score, calls
 * beginScoreSubmition and steps once, so each such check starts with the submission already begun.
 * Online loads the main scene and returns the score controller for tests that post and fetch
 * scores over the network. Private fields are read or overwritten through reflection where a test
 * needs to see or change them.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndOfRoundTests : Play
{
	static SubmitHighscores Submit => Get<SubmitHighscores>("HighscoresSubmission");
	static GooglePlayService Services => Get<GooglePlayService>("GooglePlayServices");

	/// <summary>
	/// The score is set after the load and before the submission starts, so the submission records
	/// this value.
	/// </summary>
	static void EndRound(string scene, int score)
	{
		Load(scene);
		GameMaster.score = score;
		GameMaster.beginScoreSubmition();
		Engine.Step();
	}

	static HSController Online()
	{
		Load("MainGame");
		return Get<HSController>("HighscoresSubmission");
	}

	[Fact]
	public void RoundEndShowsReportsAndRecordsTheScoreOnce()
	{
		// Set before loading so that the skin font sizes checked below are computed for a screen
		// 1280 pixels wide.
		Screen.width = 1280;
		EndRound("MainGame", 2);
		Assert.True(GameMaster.isGamePaused);
		Assert.Equal("highscores music", Get<AudioSource>("HighscoresMusic").played.Single().name);
		Assert.True(Submit.restartMenu.enabled);
		Assert.Equal("Score: 2", Get<Text>("ScoreTextShadow").text);
		Assert.Equal("Best: 2", Get<Text>("HighScoreText").text);
		// With no stored record, which the Play constructor guarantees by clearing PlayerPrefs, a
		// score of 2 becomes the new best both on screen and in PlayerPrefs.
		Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
		Assert.Single(Services.unlockedAchievements);
		Assert.Equal(83, Submit.menuSkin.button.fontSize);
		Assert.Equal(34, Submit.highScoreSkin.label.fontSize);
		// The reported score, the fade to 0.4 alpha and the final score text appear only after
		// this 1.5 second wait, not at the first step.
		Engine.Wait(1.5f);
		Assert.Equal(0.4f, Get<GUITexture>("HighscoresSubmission").color.a, 3);
		Assert.Equal(new[] { 2 }, Services.reportedScores);
		Assert.Equal("Score: 2", Get<Text>("ScoreText").text);
	}

	[Fact]
	public void RecordKeptOnlyWhenBeatenAndPerScene()
	{
		// A stored best of 5 is not replaced by 3. TimeAttack keeps its own key, so the same 3
		// sets a new best there while the main scene's 5 stays.
		PlayerPrefs.SetInt("HighScore", 5);
		EndRound("MainGame", 3);
		Assert.Equal("Best: 5", Get<Text>("HighScoreText").text);
		EndRound("TimeAttack", 3);
		Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("TimeAttackHighScore"));
	}

	[Fact]
	public void NoAchievementWhenAShotWasNotClean()
	{
		Load("MainGame");
		// With Shots at 1, the submission must grant no achievement.
		GameMaster.Shots = 1;
		GameMaster.beginScoreSubmition();
		Engine.Step();
		Assert.Empty(Services.unlockedAchievements);
	}

	[Fact]
	public void RestartResetsTheRoundAndReloadsTheLevel()
	{
		EndRound("MainGame", 2);
		Get<GameMaster>("Logic").Restart();
		Engine.Step();
		Assert.Equal(0, GameMaster.score);
		Assert.False(GameMaster.isGamePaused);
		Assert.False(Submit.enabled);
		Assert.True(Get<Timer>("Timer").timerIsRunning);
		Assert.Equal("Score: ", Get<Text>("ScoreText").text);
	}

	[Fact]
	public void RestartFromTheSubmissionFadesTheMusicThenRestarts()
	{
		EndRound("MainGame", 2);
		// restartGame fades the music first. At 2 seconds the volume is halfway down and the score
		// still stands; 1.1 seconds later the round has been reset.
		Submit.StartCoroutine(Submit.restartGame());
		Engine.Wait(2);
		Assert.Equal(0.5f, Get<AudioSource>("HighscoresMusic").volume, 1);
		Assert.Equal(2, GameMaster.score);
		Engine.Wait(1.1f);
		Assert.Equal(0, GameMaster.score);
		Assert.False(Submit.enabled);
	}

	[Fact]
	public void HighScoresHailsANewRecordAndSlidesToTheScores()
	{
		EndRound("MainGame", 7);
		// The leader is set below the round's score of 7, so the coroutine must announce a new
		// record. The message field is private and is read by reflection.
		GameMaster.scoreboardLeader = 5;
		Submit.StartCoroutine(Submit.HighScores(0, Screen.width, true));
		// The loading placeholder is set as soon as the coroutine starts, before any wait.
		Assert.Equal("Loading Scores", Submit.hsController.retrievedHighscores);
		Engine.Wait(1.6f);
		Assert.Equal(Screen.width, Submit.scrollPosition.x);
		Assert.Equal("NEW WORLD RECORD!!!", typeof(SubmitHighscores).GetField("newLeaderString", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Submit));
		Assert.DoesNotContain("Loading Scores", Submit.hsController.retrievedHighscores);
	}

	[Fact]
	public void FadeMusicMovesTheVolumeOverFourSeconds()
	{
		Load("MainGame");
		// Fades from the vector's x to its y, here 1 to 0, over four seconds, so after 2 of the 4
		// seconds the volume reads 0.5.
		Find("HighscoresMusic").SendMessage("fadeMusic", new Vector2(1, 0));
		Engine.Wait(2);
		Assert.Equal(0.5f, Get<AudioSource>("HighscoresMusic").volume, 2);
		Engine.Wait(2);
		Assert.Equal(0, Get<AudioSource>("HighscoresMusic").volume);
	}

	[Fact]
	public void PostedScoreIsListedAndLeads()
	{
		var hs = Online();
		// A random suffix keeps the name unique, so the listing check cannot pass on an entry left
		// by an earlier run.
		string name = "Player" + Guid.NewGuid().ToString("N").Substring(0, 6);
		hs.StartCoroutine(hs.postScore(name, "900"));
		hs.StartCoroutine(hs.getScores());
		// The three requests run side by side, and one step must be enough for all of them to
		// finish before the checks.
		hs.StartCoroutine(hs.getLeader());
		Engine.Step();
		Assert.Contains(name + "\t900", hs.retrievedHighscores);
		Assert.Equal(900, GameMaster.scoreboardLeader);
	}

	[Fact]
	public void PostWithAWrongHashIsRefusedAndShown()
	{
		var hs = Online();
		// Replacing the private key makes the request's hash wrong, so the service answers 403.
		// The error is shown in the GUIText, and the entry never appears in the list.
		typeof(HSController).GetField("secretKey", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hs, "not the key");
		hs.StartCoroutine(hs.postScore("Cheater", "5"));
		Engine.Step();
		Assert.Equal("There was an error getting the high score: 403 Forbidden", hs.GetComponent<GUIText>().text);
		hs.StartCoroutine(hs.getScores());
		Engine.Step();
		Assert.DoesNotContain("Cheater", hs.retrievedHighscores);
	}

	[Fact]
	public void GetScoresOnAFailingServiceShowsTheError()
	{
		var hs = Online();
		// The URL points at a page the service does not have, so getScores stores the 404 status
		// text in place of the scores.
		hs.highscoreUrl = "http://highscores.example/basketball3d/missing.php";
		hs.StartCoroutine(hs.getScores());
		Engine.Step();
		Assert.Equal("404 Not Found", hs.retrievedHighscores);
	}
}
