// What the menus do: splash, zones, level grid, options, rate prompt, ads, navigation bar.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static LevelController Levels
	{
		get { return Tagged<LevelController>("LevelController"); }
	}

	[Fact]
	public void SplashFadesInHoldsFadesOutAndLoadsTheZones()
	{
		Material l_splash = Find("splash").renderer.material;
		// The splash is still clear at 0.9 s and fully opaque at 2.1 s, while the start scene
		// stays loaded. The zones load by 3.2 s.
		Run("wait 0.9");
		Assert.Equal(0.0f, l_splash.GetColor("_Color").a);
		Run("wait 1.2");
		Assert.Equal(1.0f, l_splash.GetColor("_Color").a);
		Assert.Equal("start", Application.loadedLevelName);
		Run("wait 1.1");
		Assert.Equal("zones", Application.loadedLevelName);
	}

	[Fact]
	public void LockedZoneIsSoldAndOpensWithoutReloadOnlyWhenPaid()
	{
		Start();
		// Zone 3 asks for no purchase here. Zone 2 is offered, but it is answered unpaid, so its
		// lock stays.
		Run("tap zone3", "tap zone2");
		Assert.DoesNotContain("wd2_zone3", Output());
		Assert.Equal("zones", Application.loadedLevelName);
		Assert.NotNull(Find("zone2lock"));
		BillingStore.PayNextPurchase();
		// The paid answer removes the lock in the same scene, with no reload of zones.
		Run("tap zone2", "wait 0.1");
		Assert.Contains("purchase of wd2_zone2 answered paid", Output());
		Assert.Null(Find("zone2lock"));
		Run("tap zone2");
		Assert.Equal("zone2", Application.loadedLevelName);
		Assert.Equal(2, Levels.m_currentZone);
	}

	[Fact]
	public void ZoneMenuOpensLinksAndOptionsAndAsksPlayHavenFromTheSecondLaunch()
	{
		Start();
		Run("tap game1", "tap game2", "tap facebook");
		string l_output = Output();
		Assert.DoesNotContain("PlayHaven", l_output);
		Assert.Contains("URL opened: market://details?id=com.example.game1", l_output);
		Assert.Contains("URL opened: market://details?id=com.example.game2", l_output);
		Assert.Contains("URL opened: https://www.facebook.com/example", l_output);
		Run("tap options");
		Assert.Equal("options", Application.loadedLevelName);
		// Resetting and starting the scenes again makes a second launch. The first launch asked
		// nothing of PlayHaven, as checked above.
		Engine.Reset();
		Scenes.Start();
		Start();
		Assert.Equal(2, Regex.Matches(Output(), "PlayHaven: content requested").Count);
	}

	[Fact]
	public void LevelGridShowsSavedStarsAndOpensOnlyUnlockedLevels()
	{
		Start();
		EncryptedPlayerPrefs.SetInt("zone1level1stars", 2);
		Levels.UnlockNextLevel();
		Run("tap zone1");
		List<GameObject> l_buttons = Engine.Objects.FindAll(a_obj => a_obj.GetComponent<UILevelBtn>() != null);
		// The 20 buttons lie in rows of five with x from -4 to 4. Evenly spaced, that is -4, -2,
		// 0, 2, 4, and each row sits 2 lower than the one above.
		Assert.Equal(20, l_buttons.Count);
		Assert.Equal(-4.0f, l_buttons[0].transform.position.x);
		Assert.Equal(4.0f, l_buttons[4].transform.position.x);
		Assert.Equal(l_buttons[0].transform.position.y - 2.0f, l_buttons[5].transform.position.y);
		// Level 1's two saved stars show as two children. Level 2 is unlocked and plain, and level
		// 3 is still disabled.
		Assert.Equal(2, l_buttons[0].transform.childCount);
		Assert.Equal(0, l_buttons[1].transform.childCount);
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, l_buttons[1].GetComponent<UIButton>().controlState);
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, l_buttons[2].GetComponent<UIButton>().controlState);
		// A disabled level ignores the tap and leaves the grid scene loaded.
		Run("tap 3");
		Assert.Equal("zone1", Application.loadedLevelName);
		Run("tap 2");
		Assert.Equal("zone1level2", Application.loadedLevelName);
		Assert.Equal(2, Levels.m_currentLevelNum);
	}

	[Fact]
	public void GraphicsOptionIsARadioPairKeptAndReadByTheScenes()
	{
		Start();
		Run("tap options");
		Assert.Equal("Checked", Find("high").GetComponent<UIStateToggleBtn>().StateName);
		// A second tap on a checked radio option leaves it checked instead of clearing it.
		Run("tap normal", "tap normal");
		Assert.Equal("Checked", Find("normal").GetComponent<UIStateToggleBtn>().StateName);
		Assert.Equal("Unchecked", Find("high").GetComponent<UIStateToggleBtn>().StateName);
		Run("tap home");
		// The normal setting drops the light, uses the low background, turns off depth of field
		// and picks normalres materials. It is saved as GraphicsHigh 0.
		Assert.Null(Find("light"));
		Assert.Equal("low", Find("background").renderer.material.name);
		Assert.False(Find("bgcamera").GetComponent<DepthOfFieldScatter>().enabled);
		Run("tap zone1", "tap 1");
		Assert.Equal("normalres", Find("star1").renderer.material.name);
		Assert.Equal(0, PlayerPrefs.GetInt("GraphicsHigh", 1));
	}

	[Fact]
	public void RatePromptShowsAfterTwoSecondsAndNeverAgainOnceClosed()
	{
		Start();
		Assert.False(Shown("rate"));
		Run("wait 2.1");
		Assert.True(Shown("rateclose"));
		// Once closed, the prompt is gone and does not come back on later visits to zones.
		Run("tap rateurl", "tap rateclose");
		Assert.Contains("URL opened: market://details?id=com.example.ball", Output());
		Assert.Null(Find("rate"));
		Run("tap options", "tap home");
		Assert.Equal("zones", Application.loadedLevelName);
		Assert.Null(Find("rate"));
	}

	[Fact]
	public void BannerIsCreatedRefreshedAndRenewedAndFullScreenAdsFollowTheFetchedFrequency()
	{
		Start();
		string l_output = Output();
		Assert.Contains("AdMob: banner SMART_BANNER created at BOTTOM_CENTER", l_output);
		// The fetched frequency is 2. The first reopening of level 2 from the list shows no ad,
		// and the second one does.
		Assert.Contains("replacing m_showAdFrequency with: 2", l_output);
		Run("wait 12");
		Assert.Contains("AdMob: banner refreshed", Output());
		// Resuming the app creates the banner anew.
		Run("resume");
		Assert.Contains("AdMob: banner SMART_BANNER created", Output());
		Start(2);
		Run("tap pause", "tap levels", "tap 2", "tap pause", "tap levels");
		Assert.DoesNotContain("RevMob: full-screen ad shown", Output());
		Run("tap 2");
		Assert.Contains("RevMob: full-screen ad shown", Output());
	}

	[Fact]
	public void NavigationBarGoesHomeReplaysListsLevelsAndGoesToTheNextLevel()
	{
		Start();
		Run("tap zone1", "tap home");
		Assert.Equal("zones", Application.loadedLevelName);
		Run("tap zone1", "tap replay", "tap levels");
		// The pattern also matches longer names that start with zone1, such as zone1level2.
		Assert.Equal(4, Regex.Matches(Output(), "Scene loaded: zone1").Count);
		// Next does nothing while the next level is locked.
		Run("tap next");
		Assert.Equal("zone1", Application.loadedLevelName);
		Levels.UnlockNextLevel();
		Run("tap next");
		Assert.Equal("zone1level2", Application.loadedLevelName);
		Assert.Equal(2, Levels.m_currentLevelNum);
	}
}
