/*
 * Drives the game through Play's text commands and checks the state line they return, covering
 * ads, obstacle movement, lane swipes, coin wins, crashes, end-of-round buttons and screen
 * fitting. Go resets GameTools' static coins and game-over flags and restarts from the menu,
 * because static fields, PlayerPrefs and ad flags carry over from one test to the next.
 */
using UnityEngine;
using Xunit;

public class JobTests {
	static string Go(params string[] commands){
		GameTools.coins = 0;
		GameTools.gameOver = false;
		var line = Play.Start(480, 800);
		foreach(var c in commands)
			line = Play.Run(c);
		return line;
	}

	static string Win(params string[] commands){
		var line = Go(commands);
		for(int i = 0; i < 50; i++)
			line = Play.Run("coin");
		return line;
	}

	[Fact]
	public void MenuAdThenPlayWithBanner(){
		AdMobAndroid.interstitialShown = false;
		AdMobAndroid.bannerId = null;
		Assert.Matches("^Menu .* banner False interstitial True", Go());
		Assert.Matches("^Clouds bird 0 .* banner True", Go("OpenGame"));
	}

	[Fact]
	public void ObstaclesAppearFallComeRoundAndStop(){
		Assert.Contains("flappy1 0,1.5 v -1 flappy2 0,3 v -1 obstacle ", Go("OpenGame", "wait 5"));
		// Bottom moves flappy1 from 1.5 to 4.5 and flappy2 from 3 to 6.
		Assert.Matches("flappy1 0,4.5 v -1 flappy2 0,6 v -1 obstacle -?0(.45)?,1.5 v -1.25 ", Play.Run("bottom"));
		Assert.Contains(" v -1.5 ", Go("OpenGame", "Next", "wait 5"));
		Assert.DoesNotMatch("v -|obstacle", Go("OpenGame", "crash", "wait 5"));
	}

	[Fact]
	public void SwipeOneLaneNotPastTheOuter(){
		Assert.Contains("bird -0.45 ", Go("OpenGame", "left", "wait 1", "left", "wait 1"));
		Assert.Contains("bird 0.45 ", Go("OpenGame", "right", "wait 1", "right", "wait 1"));
	}

	[Fact]
	public void FiftyCoinsWin(){
		PlayerPrefs.DeleteAll();
		Assert.StartsWith("Clouds coins 50 win.points 50 win.total 50 ", Win("OpenGame"));
		// The total of 100 is 50 from each level, because PlayerPrefs are not cleared between the
		// two runs.
		Assert.StartsWith("Rockets coins 50 mainWin.points 50 mainWin.total 100 ", Win("OpenGame", "Next"));
		Assert.Equal(2, PlayerPrefs.GetInt("LastLevel"));
	}

	[Fact]
	public void Crash(){
		PlayerPrefs.SetInt("TotalPoints", 5);
		Go("OpenGame", "coin", "crash");
		Assert.True(GameObject.scene.Find(g => g.name == "explosion").activeSelf);
		// The total of 6 is the preset 5 plus the one coin.
		Assert.StartsWith("Clouds coins 1 gameOver.points 1 gameOver.total 6 ", Play.Run("wait 1"));
	}

	[Fact]
	public void RoundEndButtons(){
		Assert.StartsWith("Clouds bird 0 coins  ", Go("OpenGame", "coin", "crash", "TryAgain"));
		Assert.False(GameTools.gameOver);
		Assert.StartsWith("Rockets", Go("OpenGame", "Next", "Next", "PlayAgain"));
		Assert.StartsWith("Menu", Play.Run("Menu"));
		PlayerPrefs.SetInt("LastLevel", 1);
		Go("OpenGame", "EndGame");
		Assert.True(Application.quit);
		Assert.Equal(1, PlayerPrefs.GetInt("LastLevel"));
		Assert.StartsWith("Menu", Play.Run("StartOver"));
		Assert.Equal(0, PlayerPrefs.GetInt("LastLevel"));
	}

	[Fact]
	public void ScreenFit(){
		GameTools.scaled = false;
		Play.Start(600, 800);
		Play.Run("OpenGame");
		// -0.5625 is -0.45 times 600/480; the lines after it set the outer lanes back to ±0.45 for
		// the other tests.
		Assert.Contains("bird -0.5625 ", Play.Run("left") + Play.Run("wait 1"));
		GameTools.toLeft[0].x = -0.45f;
		GameTools.toRight[0].x = 0.45f;
	}
}
