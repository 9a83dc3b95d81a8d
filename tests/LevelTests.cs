// What a level does: swipes, outcome, results, pause menu, throws and extra balls, unlock tokens,
// tutorials and tips, music and sounds.
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	static LevelController Levels
	{
		get { return Tagged<LevelController>("LevelController"); }
	}

	static Vector3 Velocity
	{
		get { return Find("player").rigidbody.velocity; }
	}

	static bool Lit(string a_star)
	{
		// A star counts as lit when its button is in the DISABLED state, not the NORMAL one.
		return Find(a_star).GetComponent<UIButton>().controlState == UIButton.CONTROL_STATE.DISABLED;
	}

	static float Alpha(string a_name)
	{
		return Find(a_name).renderer.material.GetColor("_Color").a;
	}

	/// <summary>
	/// A press on the button that slides off it before the finger is lifted.
	/// </summary>
	static void PressAndReleaseOff(string a_name)
	{
		UIButton l_button = Find(a_name).GetComponent<UIButton>();
		l_button.OnInput(POINTER_INFO.INPUT_EVENT.PRESS, Vector3.zero);
		l_button.OnInput(POINTER_INFO.INPUT_EVENT.RELEASE_OFF, Vector3.zero);
	}

	[Fact]
	public void SwipeLaunchesTheBallAlongTheSwipeAndContactChangeCapsItsSpeed()
	{
		Start(2);
		Run("hit floor", "swipe 300 200");
		// The ratio 1.5 equals 300/200, so the launch keeps the swipe's direction. A magnitude
		// near 17.5 gives x about 14.6 and y about 9.7.
		Assert.InRange(Velocity.magnitude, 17.0f, 18.1f);
		Assert.Equal(1.5f, Velocity.x / Velocity.y, 3);
		Assert.Contains("Sound: sfx-swipe plays", Output());
		// Leaving the floor changes the contact, which cuts x from about 14.6 to exactly 11 while
		// y stays between 9 and 11.
		Run("exit floor");
		Assert.Equal(11.0f, Velocity.x);
		Assert.InRange(Velocity.y, 9.0f, 11.0f);
		// With touch reported as unsupported, the same swipe must launch the ball the same way.
		Input.touchSupported = false;
		Run("tap pause", "tap replay", "hit floor", "swipe 300 200");
		Assert.InRange(Velocity.magnitude, 17.0f, 18.1f);
		Assert.Equal(1.5f, Velocity.x / Velocity.y, 3);
	}

	[Fact]
	public void SwipePowerIsCappedHigherWhileTouching()
	{
		Start(2);
		// A swipe of 1000 is far past either cap, so x reads the cap itself: 40 while touching the
		// floor, 20 once off it.
		Run("hit floor", "swipe 1000 0");
		Assert.Equal(40.0f, Velocity.x, 3);
		Run("exit floor", "hit blastcontroller", "swipe 1000 0");
		Assert.Equal(20.0f, Velocity.x, 3);
	}

	[Fact]
	public void ShortSwipeOrTapStopsTheBall()
	{
		Start(2);
		// A swipe of 4 counts as a stop, just as the tap below does.
		Run("hit floor", "swipe 300 0", "swipe 4 0");
		Assert.Equal(0.0f, Velocity.magnitude);
		Run("swipe 300 0", "tap input");
		Assert.Equal(0.0f, Velocity.magnitude);
	}

	[Fact]
	public void FinishWinsAndResultsShowTwoSecondsLaterWithTheStars()
	{
		Start(2);
		// Waiting 1.9 and then 0.2 seconds brackets the two-second delay before the results:
		// hidden at 1.9, shown at 2.1.
		Run("enter star1", "enter star2", "enter finish", "wait 1.9");
		Assert.False(Shown("player"));
		Assert.False(Shown("results"));
		Run("wait 0.2");
		Assert.True(Shown("results"));
		// Two stars give "Good Effort" and light only up to resultstar2.
		Assert.Equal("Good Effort", Text("comment"));
		Assert.True(Lit("resultstar2"));
		Assert.False(Lit("resultstar3"));
		Assert.Contains("Sound: sfx-success plays", Output());
	}

	[Fact]
	public void ResetLosesWithoutStarsOrNextLevel()
	{
		Start(2);
		Run("enter star1", "enter reset", "wait 2.1");
		Assert.Equal("Try Again", Text("comment"));
		Assert.False(Lit("resultstar1"));
		Assert.False(Levels.IsLevelUnlocked(3));
		Assert.False(Tagged<UIResults>("UIResults").m_btnNext.renderer.enabled);
		Assert.Contains("Sound: sfx-fail plays", Output());
	}

	[Fact]
	public void ResultsSaveStarsAndUnlockTheNextLevelThatNextLoads()
	{
		Start(2);
		Run("enter star1", "enter star2", "enter finish", "wait 2.1");
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("zone1level2stars", 0));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("zone1level2next", 0));
		Assert.True(Levels.IsLevelUnlocked(3));
		Run("tap next");
		Assert.Equal("zone1level3", Application.loadedLevelName);
		Assert.Equal(3, Levels.m_currentLevelNum);
	}

	[Fact]
	public void ResultsKeepTheBestStars()
	{
		Start(2);
		// The replay earns one star ("Nice Try"), but the saved count stays at the earlier best of
		// 2.
		Run("enter star1", "enter star2", "enter finish", "wait 2.1", "tap replay", "enter star1", "enter finish", "wait 2.1");
		Assert.Equal("Nice Try", Text("comment"));
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("zone1level2stars", 0));
	}

	[Fact]
	public void NextDoesNothingAfterTheLastLevel()
	{
		// Level 20 has no next level, so Next leaves the scene as it is.
		Start(20);
		Run("enter finish", "wait 2.1", "tap next");
		Assert.Equal("zone1level20", Application.loadedLevelName);
		Assert.Equal(-1, Levels.GetNextLevelNum());
	}

	[Fact]
	public void PauseMenuFreezesTimeOpensTheTutorialAndAStuckPlayerGetsItAgain()
	{
		Start(2);
		UIPauseMenu l_menu = Tagged<UIPauseMenu>("UIPauseMenu");
		Run("tap pause");
		Assert.Equal(0.0f, Time.timeScale);
		Assert.True(l_menu.m_btnHome.renderer.enabled);
		Assert.False(l_menu.m_btnNext.renderer.enabled);
		Run("tap pause");
		Assert.Equal(1.0f, Time.timeScale);
		Assert.False(l_menu.m_btnHome.renderer.enabled);
		Run("tap pause", "tap tutorial", "wait 1.1");
		Assert.True(Shown("stepspeed"));
		Run("tap tutclose", "tap pause", "tap home");
		Assert.Equal("zones", Application.loadedLevelName);
		Assert.Equal(1.0f, Time.timeScale);
		// Two replays in a row show no tutorial. The third one opens it again and freezes time.
		Run("tap zone1", "tap 2", "tap pause", "tap replay", "tap pause", "tap replay", "wait 1.1");
		Assert.False(Shown("stepspeed"));
		Run("tap pause", "tap replay", "wait 1.1");
		Assert.True(Shown("stepspeed"));
		Assert.Equal(0.0f, Time.timeScale);
		// This scene has a pause button and a menu but no gameplay. Tapping pause there must leave
		// the button showing.
		Engine.RegisterScene("nogameplay", () =>
		{
			GameObject l_pause = new GameObject("pause");
			l_pause.AddComponent<Renderer>();
			l_pause.AddComponent<UIButton>();
			new GameObject("pausemenu").AddComponent<UIPauseMenu>().m_btnPause = l_pause;
		});
		Engine.LoadLevel("nogameplay");
		Run("tap pause");
		Assert.True(Shown("pause"));
	}

	[Fact]
	public void PausedGameFreezesTheResultsTimer()
	{
		Start(2);
		// Three paused seconds do not count toward the two-second results delay. After unpausing,
		// 2.1 more seconds are enough.
		Run("enter finish", "tap pause", "wait 3");
		Assert.False(Shown("results"));
		Run("tap pause", "wait 2.1");
		Assert.True(Shown("results"));
	}

	[Fact]
	public void ThrowsRunOutAndExtraBallsAreBoughtKeptAndUsed()
	{
		Start(2);
		Run("hit floor", "swipe 300 0", "wait 1.6");
		Assert.Equal("0", Text("ballinfo"));
		Assert.False(Find("use").GetComponent<UIButton>().AcceptsInput);
		Run("tap buy");
		Assert.True(Shown("buyballs"));
		Assert.Equal(0.0f, Time.timeScale);
		Run("tap buyballs");
		// The store answers unpaid until PayNextPurchase is called, so the first tap buys nothing.
		Assert.Contains("purchase of extraballs10 answered unpaid", Output());
		BillingStore.PayNextPurchase();
		Run("tap buyballs", "tap closeballs", "wait 1.6");
		Assert.Equal(1.0f, Time.timeScale);
		Assert.Equal("10", Text("extraballs"));
		Assert.Equal("10", Text("usecount"));
		// Sliding off the button before release must not spend a ball.
		PressAndReleaseOff("use");
		Assert.Equal("10", Text("usecount"));
		Run("tap use");
		Assert.Equal("1", Text("ballinfo"));
		Assert.Equal("9", Text("usecount"));
	}

	[Fact]
	public void OutOfThrowsTextFadesInFromNothingAndHoldsOnEachCycle()
	{
		Start(2);
		// With fade-in-once turned off, the text fades in from zero each time it appears, not only
		// the first time.
		Find("buyfade").GetComponent<ObjFade>().m_fadeInOnceOnly = false;
		Run("hit floor", "swipe 300 0", "wait 2.2");
		Assert.Equal(1.0f, Alpha("buyfade"));
		Run("tap buy", "tap closeballs", "wait 1.6");
		// Reopening the text starts the fade again. After 1.6 s the alpha is partway, and after
		// 4.65 s more it is full again.
		Assert.InRange(Alpha("buyfade"), 0.01f, 0.5f);
		Run("wait 4.65");
		Assert.Equal(1.0f, Alpha("buyfade"));
	}

	[Fact]
	public void UnlockTokensAreBoughtAndUnlockTheNextLevel()
	{
		Start(2);
		Run("tap pause", "tap buytokens");
		Assert.Contains("purchase of wd2a_unlock_tokens answered unpaid", Output());
		Assert.False(Find("usetoken").GetComponent<UIButton>().AcceptsInput);
		BillingStore.PayNextPurchase();
		Run("tap buytokens");
		Assert.Equal("5 - Unlock Level Tokens remaining.", Text("tokens"));
		PressAndReleaseOff("usetoken");
		Assert.False(Levels.IsLevelUnlocked(3));
		Assert.Equal(5, EncryptedPlayerPrefs.GetInt("numOfTokens", 0));
		Run("tap usetoken");
		Assert.True(Levels.IsLevelUnlocked(3));
		Assert.Equal(4, EncryptedPlayerPrefs.GetInt("numOfTokens", 0));
		Assert.True(Tagged<UIPauseMenu>("UIPauseMenu").m_btnNext.renderer.enabled);
	}

	[Fact]
	public void HandEditedTokenCountReadsAsNone()
	{
		// Written through plain PlayerPrefs, the value is not accepted by EncryptedPlayerPrefs, so
		// the count reads as 0.
		PlayerPrefs.SetInt("numOfTokens", 9);
		Start(2);
		Assert.Equal("0 - Unlock Level Tokens remaining.", Text("tokens"));
	}

	[Fact]
	public void SwipeTutorialStepsThroughTheMovesOnTheFirstLevel()
	{
		Start();
		Run("tap zone1", "tap 1", "wait 1.1");
		Assert.Equal(0.0f, Time.timeScale);
		Assert.True(Shown("stepspeed"));
		Run("tap tutclose", "wait 1.1");
		Assert.True(Shown("stepsmall"));
		Run("tap tutclose", "hit floor", "swipe 100 0", "wait 1.1");
		Assert.True(Shown("steplarge"));
		Run("tap tutclose", "swipe 100 0", "wait 1.1");
		Assert.False(Shown("stepjump"));
		Run("swipe 400 0", "wait 1.1");
		Assert.True(Shown("stepjump"));
		Run("tap tutclose", "swipe 0 300", "wait 1.1");
		Assert.True(Shown("stepstop"));
		Run("tap tutclose", "tap input", "wait 1.1");
		Assert.Null(Find("finishblocker"));
		Assert.True(Shown("pause"));
	}

	[Fact]
	public void InfoPanelPausesAndPagesTheHelp()
	{
		Start(2);
		Assert.Null(Find("help"));
		Run("tap info");
		Assert.Equal(0.0f, Time.timeScale);
		Assert.True(Shown("page1"));
		Run("tap helpnext");
		Assert.False(Shown("page1"));
		Assert.True(Shown("page2"));
		Run("tap helpprev", "tap helpprev");
		Assert.True(Shown("page3"));
		Run("tap infoclose");
		Assert.Equal(1.0f, Time.timeScale);
		Assert.False(Shown("page3"));
		Assert.Null(Find("info"));
	}

	[Fact]
	public void ThrowsTipShowsBeforeLevelSevenAndSlowGameTipWhenTheRateIsLow()
	{
		Start(6);
		Assert.NotNull(Find("tip"));
		Assert.Equal("", Text("quicktip"));
		// Twenty-five steps of 0.1 s come to about 10 frames a second over 2.5 s. That low rate
		// makes the next level show the slow-game tip.
		for(int i = 0; i < 25; i++)
		{
			Engine.Step(0.1f);
		}
		// Next only loads an unlocked level, and level 7 is past the throws tip.
		Levels.UnlockNextLevel();
		Run("tap pause", "tap next");
		Assert.Null(Find("tip"));
		Assert.StartsWith("Game running slow?", Text("quicktip"));
		Assert.True(Shown("quicktip"));
	}

	[Fact]
	public void MusicPlaysInListedScenesAndStaysPausedOnTheResults()
	{
		Start(2);
		AudioSource l_music = Find("music").audio;
		Assert.True(l_music.isPlaying);
		Run("enter finish", "wait 3");
		Assert.False(l_music.isPlaying);
		Run("tap home", "wait 0.1");
		Assert.True(l_music.isPlaying);
	}

	[Fact]
	public void NoSoundWhileEffectsAreOff()
	{
		// Effects are switched off before the level starts, so no sfx line may reach the output at
		// all.
		Tagged<ConstantObj>("ConstantObj").m_effectsEnabled = false;
		Start(2);
		Run("enter star1", "enter finish", "wait 2.1");
		Assert.DoesNotContain("sfx-", Output());
	}
}
