// The game's scenes, built in code as the editor would have laid them out: every object the
// scripts look for, with its tag, its inspector values and a Renderer where it is shown or hidden.
// There is no art: materials are blank.
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	public const string First = "start";

	/// <summary>
	/// Registers every scene, reports a network as the device would, and loads the first scene.
	/// </summary>
	public static void Start()
	{
		// Set before any scene loads, so scripts that check the network while a scene starts
		// already see a connection.
		iPhoneSettings.internetReachability = iPhoneNetworkReachability.ReachableViaLocalAreaNetwork;
		Engine.RegisterScene(First, BuildStart);
		Engine.RegisterScene("zones", BuildZones);
		Engine.RegisterScene("options", BuildOptions);
		// This registers three zone scenes and sixty level scenes, zone1level1 to zone3level20.
		// All levels use BuildLevel, so each has the same layout.
		for(int l_zone = 1; l_zone <= 3; l_zone++)
		{
			Engine.RegisterScene("zone" + l_zone, BuildZone);
			for(int l_level = 1; l_level <= 20; l_level++)
			{
				Engine.RegisterScene("zone" + l_zone + "level" + l_level, BuildLevel);
			}
		}
		Engine.LoadLevel(First);
	}

	/// <summary>
	/// Every object made here has a Renderer, so Show reports it as shown or hidden.
	/// </summary>
	static GameObject Make(string a_name, GameObject a_parent = null, string a_tag = "Untagged")
	{
		GameObject l_obj = new GameObject(a_name);
		l_obj.tag = a_tag;
		if(a_parent != null)
		{
			l_obj.transform.parent = a_parent.transform;
		}
		l_obj.AddComponent<Renderer>();
		return l_obj;
	}

	/// <summary>
	/// The BoxCollider lets the object take part in enter, hit and exit.
	/// </summary>
	static GameObject Body(string a_name, float a_x, float a_y, float a_z, string a_tag = "Untagged")
	{
		GameObject l_obj = Make(a_name, null, a_tag);
		l_obj.transform.position = new Vector3(a_x, a_y, a_z);
		l_obj.AddComponent<BoxCollider>();
		return l_obj;
	}

	/// <summary>
	/// The button also gets a collider, so it can be a party to a contact as well.
	/// </summary>
	static GameObject Button(string a_name, GameObject a_parent, string a_text = "")
	{
		GameObject l_obj = Make(a_name, a_parent);
		l_obj.AddComponent<BoxCollider>();
		l_obj.AddComponent<UIButton>().Text = a_text;
		return l_obj;
	}

	/// <summary>
	/// A text has no collider, so it can never be part of a contact.
	/// </summary>
	static GameObject Text(string a_name, GameObject a_parent, string a_text = "")
	{
		GameObject l_obj = Make(a_name, a_parent);
		l_obj.AddComponent<SpriteText>().Text = a_text;
		return l_obj;
	}

	/// <summary>
	/// A text that fades in when asked and stays until reset.
	/// </summary>
	static GameObject Fade(string a_name, GameObject a_parent, string a_text)
	{
		GameObject l_obj = Text(a_name, a_parent, a_text);
		ObjFade l_fade = l_obj.AddComponent<ObjFade>();
		l_fade.m_fade = false;
		l_fade.m_timeToWaitOnInit = 0.0f;
		l_fade.m_destroyOnFadeOut = false;
		return l_obj;
	}

	/// <summary>
	/// No Renderer here. The parent is required, because its transform is read without a null
	/// check.
	/// </summary>
	static GameObject Sound(string a_name, GameObject a_parent)
	{
		GameObject l_obj = new GameObject(a_name);
		l_obj.transform.parent = a_parent.transform;
		l_obj.AddComponent<AudioSource>();
		return l_obj;
	}

	static GameObject Effect(string a_name, GameObject a_parent)
	{
		GameObject l_obj = Make(a_name, a_parent);
		l_obj.AddComponent<ParticleSystem>();
		l_obj.AddComponent<ParticleObj>();
		return l_obj;
	}

	/// <summary>
	/// A camera has no Renderer, so Show lists it by position.
	/// </summary>
	static GameObject Camera(string a_name, string a_tag, float a_z)
	{
		GameObject l_obj = new GameObject(a_name);
		l_obj.tag = a_tag;
		l_obj.transform.position = new Vector3(0, 0, a_z);
		l_obj.AddComponent<Camera>();
		return l_obj;
	}

	static void BuildStart()
	{
		// ConstantObj keeps its own object across loads, and the sound objects go with it as its
		// children.
		GameObject l_constant = new GameObject("constant") { tag = "ConstantObj" };
		ConstantObj l_constantObj = l_constant.AddComponent<ConstantObj>();
		l_constantObj.m_soundBtn = Sound("sfx-button", l_constant);
		l_constantObj.m_soundPop = Sound("sfx-pop", l_constant);
		l_constantObj.m_soundBananaPeel = Sound("sfx-bananapeel", l_constant);
		l_constantObj.m_soundFinish = Sound("sfx-finish", l_constant);
		l_constantObj.m_soundStar = Sound("sfx-star", l_constant);
		l_constantObj.m_soundSwipe = Sound("sfx-swipe", l_constant);
		l_constantObj.m_soundExplode = Sound("sfx-explode", l_constant);
		l_constantObj.m_soundHammer = Sound("sfx-hammer", l_constant);
		l_constantObj.m_soundElevatorReady = Sound("sfx-elevatorready", l_constant);
		l_constantObj.m_soundCannon = Sound("sfx-cannon", l_constant);

		GameObject l_music = new GameObject("music");
		l_music.AddComponent<AudioSource>();
		ObjMusic l_objMusic = l_music.AddComponent<ObjMusic>();
		// Of the registered names, every one but the first contains "zone" or "options".
		l_objMusic.m_scenesToPlayMusic = new string[] { "zone", "options" };
		l_objMusic.m_sceneNameContains = true;
		l_constantObj.m_music = l_music;

		new GameObject("levels") { tag = "LevelController" }.AddComponent<LevelController>();
		new GameObject("purchases") { tag = "InAppPurchases" }.AddComponent<InAppPurchases>();
		new GameObject("admob").AddComponent<AdMobController>().adMobPublisherId = "example-publisher";

		RevMobController l_revMob = new GameObject("revmob").AddComponent<RevMobController>();
		// Of the registered names, only the zoneNlevelM scenes contain "level".
		l_revMob.m_sceneNamesToShowAd = new string[] { "level" };
		l_revMob.m_appIDAndroid = "example-android-app";
		// A file URL for revmob.txt beside the executable.
		l_revMob.m_fetchDataURL = new Uri(Path.Combine(AppContext.BaseDirectory, "revmob.txt")).AbsoluteUri;

		GameObject l_playHaven = new GameObject("playhaven");
		l_playHaven.AddComponent<PlayHavenLoading>().m_pHCR = l_playHaven.AddComponent<PlayHaven.PlayHavenContentRequester>();

		GameObject l_splash = Make("splash");
		SplashScreen l_splashScreen = l_splash.AddComponent<SplashScreen>();
		// The splash moves on to a registered scene, the zone menu.
		l_splashScreen.m_nextScene = "zones";
		l_splashScreen.m_timeToWaitOnInit = 1.0f;
		l_splashScreen.m_nextSceneTimer = 1.0f;
	}

	static GameObject Zone(string a_name, int a_zoneNum, bool a_comingSoon, GameObject a_parent)
	{
		GameObject l_obj = Button(a_name, a_parent, "Zone " + a_zoneNum);
		ObjZone l_zone = l_obj.AddComponent<ObjZone>();
		l_zone.m_zoneNum = a_zoneNum;
		l_zone.m_comingSoon = a_comingSoon;
		l_zone.m_lockIcon = Make(a_name + "lock", l_obj);
		return l_obj;
	}

	static void BuildZones()
	{
		GameObject l_menu = new GameObject("zonemenu");
		ZoneController l_zones = l_menu.AddComponent<ZoneController>();
		l_zones.m_zone1 = Zone("zone1", 1, false, l_menu);
		l_zones.m_zone2 = Zone("zone2", 2, false, l_menu);
		l_zones.m_zone3 = Zone("zone3", 3, true, l_menu);
		l_zones.m_options = Button("options", l_menu, "Options");
		l_zones.m_game1 = Button("game1", l_menu, "More games");
		l_zones.m_game2 = Button("game2", l_menu, "Another game");
		l_zones.m_facebook = Button("facebook", l_menu, "Facebook");
		l_zones.m_game1URLAndroid = "market://details?id=com.example.game1";
		l_zones.m_game2URLAndroid = "market://details?id=com.example.game2";
		l_zones.m_facebookURL = "https://www.facebook.com/example";
		l_zones.m_pHCR = l_menu.AddComponent<PlayHaven.PlayHavenContentRequester>();

		GameObject l_rate = Make("rate");
		RateApp l_rateApp = l_rate.AddComponent<RateApp>();
		l_rateApp.m_btnClose = Button("rateclose", l_rate, "Later");
		l_rateApp.m_btnURL = Button("rateurl", l_rate, "Rate");
		l_rateApp.m_androidRatingURL = "market://details?id=com.example.ball";

		GameObject l_camera = Camera("bgcamera", "Untagged", -10.0f);
		l_camera.AddComponent<BackgroundCamera>().m_goBackPosition = new Vector3(0, 1, -10);
		l_camera.AddComponent<DepthOfFieldScatter>();
		l_camera.AddComponent<BloomAndLensFlares>();
		Make("background").AddComponent<GraphicsBackground>().m_lowGraphics = new Material { name = "low" };
		new GameObject("light").AddComponent<GraphicsLighting>();
	}

	/// <summary>
	/// With a_all false only Home is built; the options scene uses that.
	/// </summary>
	static void Nav(bool a_all)
	{
		GameObject l_nav = Make("nav");
		UINavMenu l_menu = l_nav.AddComponent<UINavMenu>();
		l_menu.m_btnHome = Button("home", l_nav, "Home");
		if(a_all)
		{
			l_menu.m_btnReply = Button("replay", l_nav, "Replay");
			l_menu.m_btnLevels = Button("levels", l_nav, "Levels");
			l_menu.m_btnNext = Button("next", l_nav, "Next");
		}
	}

	static void BuildOptions()
	{
		OptionsGraphics l_options = Make("optionsmenu").AddComponent<OptionsGraphics>();
		l_options.m_normalGraphicsBtn = Make("normal", l_options.gameObject);
		l_options.m_normalGraphicsBtn.AddComponent<UIStateToggleBtn>();
		l_options.m_highGraphicsBtn = Make("high", l_options.gameObject);
		l_options.m_highGraphicsBtn.AddComponent<UIStateToggleBtn>();
		Nav(false);
	}

	static void BuildZone()
	{
		GameObject l_button = Button("levelbtn", null);
		UILevelBtn l_levelBtn = l_button.AddComponent<UILevelBtn>();
		l_levelBtn.m_star1 = Make("btnstar1", l_button);
		l_levelBtn.m_star2 = Make("btnstar2", l_button);
		l_levelBtn.m_star3 = Make("btnstar3", l_button);
		new GameObject("levelgrid").AddComponent<UILevelController>().m_UIZoneLevelBtn = Engine.Template(l_button);
		Nav(true);
	}

	static void BuildLevel()
	{
		new GameObject("gameplay") { tag = "Gameplay" }.AddComponent<Gameplay>();

		// The Player tag makes this the default BY for enter, hit and exit. With no button, text
		// or toggle, Show reports its position and velocity.
		GameObject l_player = Body("player", 0, 1, 0, "Player");
		l_player.AddComponent<Rigidbody>();
		Player l_playerScript = l_player.AddComponent<Player>();
		l_playerScript.m_followCamera = Camera("followcam", "Untagged", 0);
		l_playerScript.m_followCameraBackground = Camera("followcambg", "Untagged", 0);
		GameObject l_input = Button("input", null);
		// Swipe finds its target by this tag and sends input to its UIButton.
		l_input.tag = "PlayerInput";
		l_input.AddComponent<PlayerInput>().m_trailInput = Make("trail");
		Camera("maincamera", "MainCamera", -10.0f);
		Camera("uicamera", "UICamera", -10.0f);

		BuildPauseMenu();
		BuildResults();

		GameObject l_info = Make("infopanel", null, "UIInfo");
		UIInfo l_uiInfo = l_info.AddComponent<UIInfo>();
		l_uiInfo.m_btnClose = Button("infoclose", l_info, "Close");
		l_uiInfo.m_btnInfo = Button("info", null, "?");

		// Created before UITutorial, so a stuck player is seen here first.
		BuildSwipeTutorial();

		// The paged help sits in the info panel and pages with its own buttons.
		GameObject l_help = Make("helppanel", l_info, "UITutorial");
		UITutorial l_tutorial = l_help.AddComponent<UITutorial>();
		l_tutorial.m_btnTutorial = Button("help", null, "Help");
		l_tutorial.m_btnNext = Button("helpnext", l_help, ">");
		l_tutorial.m_btnPrevious = Button("helpprev", l_help, "<");
		l_tutorial.m_pages = new GameObject[] { Text("page1", l_help, "Swipe to throw"), Text("page2", l_help, "Tap to stop"), Text("page3", l_help, "Collect the stars") };

		GameObject l_tip = Text("tip", null, "Fewer throws, more stars");
		l_tip.tag = "UITip";
		l_tip.AddComponent<UITipThrows>();

		GameObject l_particles = new GameObject("particles") { tag = "ParticleManager" };
		ParticleManager l_manager = l_particles.AddComponent<ParticleManager>();
		l_manager.m_pfxPlayerHit = Effect("pfxplayerhit", l_particles);
		l_manager.m_pfxCrushed = Effect("pfxcrushed", l_particles);
		l_manager.m_pfxBumped = Effect("pfxbumped", l_particles);
		l_manager.m_pfxProjectile1 = Effect("pfxprojectile", l_particles);
		l_manager.m_pfxPlayerVanish = Effect("pfxvanish", l_particles);

		// One hit effect is shared by all three stars.
		GameObject l_starHit = Engine.Template(Effect("starhit", null));
		for(int i = 1; i <= 3; i++)
		{
			// Stars at x = 2, 4 and 6.
			Star l_star = Body("star" + i, 2 * i, 1, 0, "Star").AddComponent<Star>();
			l_star.m_pfxOnHit = l_starHit;
			l_star.m_materialNormalRes = new Material { name = "normalres" };
		}
		// The swipe tutorial's blocker stands at x = 19, one unit before this finish.
		Body("finish", 20, 1, 0, "Finish");
		Body("reset", 0, -20, 0, "Reset");
		GameObject l_floor = Body("floor", 0, 0, 0);
		l_floor.layer = 8;
		// The floor's box is 100 by 1 by 100.
		l_floor.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		Body("side", -10, 1, 0, "Side");

		BuildLevelObjects();
	}

	static void BuildPauseMenu()
	{
		GameObject l_pause = Make("pausemenu", null, "UIPauseMenu");
		UIPauseMenu l_menu = l_pause.AddComponent<UIPauseMenu>();
		l_menu.m_btnPause = Button("pause", l_pause, "||");
		ObjReposition l_corner = l_menu.m_btnPause.AddComponent<ObjReposition>();
		l_corner.m_positionRightSide = true;
		l_corner.m_positionTopSide = true;
		// Offsets of -60 pixels on both axes, from the right and top sides.
		l_corner.m_screenOffset = new Vector2(-60, -60);
		l_menu.m_btnHome = Button("home", l_pause, "Home");
		l_menu.m_btnReply = Button("replay", l_pause, "Replay");
		l_menu.m_btnLevels = Button("levels", l_pause, "Levels");
		l_menu.m_btnNext = Button("next", l_pause, "Next");
		l_menu.m_btnTutorial = Button("tutorial", l_pause, "Tutorial");
		l_menu.m_materialOutOfThrows = new Material { name = "outofthrows" };

		GameObject l_ballInfo = Button("ballinfo", null, "1");
		Make("ballicon", l_ballInfo);
		ExtraBallsController l_extraBalls = l_ballInfo.AddComponent<ExtraBallsController>();
		l_extraBalls.m_extraBallText = Text("extraballs", l_ballInfo);
		l_extraBalls.m_useBtn = Button("use", l_ballInfo, "Use a ball");
		l_extraBalls.m_useBtn.AddComponent<UIText>().m_ballInfo = Fade("usefade", l_ballInfo, "Use an extra ball!");
		l_extraBalls.m_useBtn.AddComponent<ExtraBallUseBtn>().m_text = Text("usecount", l_extraBalls.m_useBtn);
		l_extraBalls.m_buyBtn = Button("buy", l_ballInfo, "Buy balls");
		l_extraBalls.m_buyBtn.AddComponent<UIText>().m_ballInfo = Fade("buyfade", l_ballInfo, "Out of throws: buy more!");
		l_menu.m_ballInfo = l_ballInfo;

		GameObject l_ballsMenu = Make("extraballsmenu", null, "UIExtraBallsMenu");
		ExtraBallsMenu l_ballsMenuScript = l_ballsMenu.AddComponent<ExtraBallsMenu>();
		l_ballsMenuScript.m_btnClose = Button("closeballs", l_ballsMenu, "Close");
		l_ballsMenuScript.m_buyBtn = Button("buyballs", l_ballsMenu, "10 balls");

		GameObject l_unlock = Make("unlock", null, "UnlockLevelController");
		UnlockLevelController l_unlockScript = l_unlock.AddComponent<UnlockLevelController>();
		l_unlockScript.m_useBtn = Button("usetoken", l_unlock, "Unlock next level");
		l_unlockScript.m_useBtnText = Text("tokens", l_unlock);
		l_unlockScript.m_buyBtn = Button("buytokens", l_unlock, "Buy 5 tokens");
	}

	static GameObject ResultButton(string a_name, GameObject a_parent, string a_text)
	{
		GameObject l_obj = Button(a_name, a_parent, a_text);
		l_obj.AddComponent<ObjGUI>().m_loopOption = "none";
		return l_obj;
	}

	static void BuildResults()
	{
		GameObject l_results = Make("results", null, "UIResults");
		UIResults l_uiResults = l_results.AddComponent<UIResults>();
		l_uiResults.m_comment = Text("comment", l_results);
		l_uiResults.m_stats = Text("stats", l_results);
		l_uiResults.m_btnHome = ResultButton("home", l_results, "Home");
		l_uiResults.m_btnReply = ResultButton("replay", l_results, "Replay");
		l_uiResults.m_btnLevels = ResultButton("levels", l_results, "Levels");
		l_uiResults.m_btnNext = ResultButton("next", l_results, "Next");
		l_uiResults.m_star1 = ResultButton("resultstar1", l_results, "*");
		l_uiResults.m_star2 = ResultButton("resultstar2", l_results, "*");
		l_uiResults.m_star3 = ResultButton("resultstar3", l_results, "*");
		l_uiResults.m_audioSuccess = Sound("sfx-success", l_results);
		l_uiResults.m_audioFail = Sound("sfx-fail", l_results);
	}

	static void BuildSwipeTutorial()
	{
		GameObject l_swipe = Make("swipetutorial", null, "UITutorialSwiping");
		UITutorialSwiping l_tutorial = l_swipe.AddComponent<UITutorialSwiping>();
		GameObject l_container = Make("swipecontainer", l_swipe);
		l_tutorial.m_UIContainer = l_container;
		l_tutorial.m_btnClose = Button("tutclose", l_container, "OK");
		l_tutorial.m_UISpeed = Text("stepspeed", l_container, "Wait for the ball to stop");
		l_tutorial.m_UISpeedAnimate = Make("speedarrow", l_tutorial.m_UISpeed);
		// The speed arrow gets a target position 5 units along x.
		l_tutorial.m_gotoUISpeedPos = new Vector3(5, 0, 0);
		l_tutorial.m_UISwipeSmall = Text("stepsmall", l_container, "Swipe a little");
		l_tutorial.m_UISwipeLarge = Text("steplarge", l_container, "Swipe far for power");
		l_tutorial.m_UISwipeJump = Text("stepjump", l_container, "Swipe up to jump");
		l_tutorial.m_UIStop = Text("stepstop", l_container, "Tap to stop");
		// A plain body without a tag, placed in front of the finish.
		l_tutorial.m_finishBlocker = Body("finishblocker", 19, 1, 0);
		l_tutorial.m_finishBlockerMsg = Text("blockermsg", l_container, "Finish the tutorial first");
		l_tutorial.m_quickTip = Fade("quicktip", null, "");
	}

	static void BuildLevelObjects()
	{
		GameObject l_crusher = Body("crusher", 5, 1, -5);
		ObjCrusher l_objCrusher = l_crusher.AddComponent<ObjCrusher>();
		l_objCrusher.m_objTop = Make("crushertop", l_crusher);
		// Top and bottom start 4 apart, at local y 2 and -2; their end positions are 1 apart.
		l_objCrusher.m_objTop.transform.localPosition = new Vector3(0, 2, 0);
		l_objCrusher.m_objTopEndPos = new Vector3(0, 0.5f, 0);
		l_objCrusher.m_objBottom = Make("crusherbottom", l_crusher);
		l_objCrusher.m_objBottom.transform.localPosition = new Vector3(0, -2, 0);
		l_objCrusher.m_objBottomEndPos = new Vector3(0, -0.5f, 0);

		GameObject l_elevator = Body("elevator", -5, 0, 5);
		ObjElevator l_objElevator = l_elevator.AddComponent<ObjElevator>();
		l_objElevator.m_moveToObj = Make("elevatortop");
		// Same x and z as the elevator, 5 units higher.
		l_objElevator.m_moveToObj.transform.position = new Vector3(-5, 5, 5);
		l_objElevator.m_moveToObjTrigger = Body("elevatortrigger", -5, 1, 5);
		// The trigger refers back to the elevator it belongs to.
		l_objElevator.m_moveToObjTrigger.AddComponent<ObjElevatorMovement>().m_objElevator = l_elevator;

		ObjSlider l_slider = new GameObject("slider").AddComponent<ObjSlider>();
		l_slider.m_objSlider = Body("sliderblock", 8, 1, -5);
		l_slider.m_objSliderEndPos = new Vector3(3, 0, 0);

		Body("rotator", -8, 1, -5).AddComponent<ObjRotator>();

		GameObject l_hammer = Body("hammer", 0, 2, -8);
		l_hammer.layer = 9;
		l_hammer.AddComponent<Rigidbody>();
		l_hammer.AddComponent<ConstantForce>().relativeForce = new Vector3(0, 0, 10);
		l_hammer.AddComponent<ObjHammer>();

		Body("wind", 12, 1, 0, "Wind").AddComponent<ObjWind>();

		GameObject l_exploder = Body("exploder", -12, 1, 0);
		ObjExplode l_explode = l_exploder.AddComponent<ObjExplode>();
		l_explode.m_rootObj = l_exploder;
		l_explode.m_pfxOnHit = Engine.Template(Effect("explosion", null));
		l_explode.m_explosiveForce = 5.0f;

		GameObject l_sentry = Body("sentry", 0, 1, 15);
		SentryGun l_gun = l_sentry.AddComponent<SentryGun>();
		l_gun.m_firingTip = Make("sentrytip", l_sentry);
		l_gun.m_firingTip.transform.localPosition = new Vector3(0, 0, -1);
		GameObject l_projectile = Body("projectile", 0, 0, 0);
		l_projectile.AddComponent<Rigidbody>();
		l_projectile.AddComponent<Projectile>();
		l_gun.m_projectile = Engine.Template(l_projectile);
		l_gun.m_reloadTimeMax = 3.0f;
		// 16 is more than the 15 units between the sentry and the player's starting point.
		l_gun.attackRange = 16.0f;

		GameObject l_crate = Body("crate", 0, 0, 0);
		l_crate.AddComponent<Rigidbody>();
		l_crate.AddComponent<Explode>();
		GameObject l_spawner = new GameObject("spawner");
		// Spawns are at (-15, 3, 0), above the floor.
		l_spawner.transform.position = new Vector3(-15, 3, 0);
		Spawner l_spawnerScript = l_spawner.AddComponent<Spawner>();
		l_spawnerScript.m_objectToSpawn = Engine.Template(l_crate);
		l_spawnerScript.m_spawnTime = 2.0f;

		Body("fader", 15, 0, -5).AddComponent<Fader>();

		ObjPunchPosition l_punch = Make("punch").AddComponent<ObjPunchPosition>();
		l_punch.m_punchPositionLoopOnStart = true;
		l_punch.m_loopPunchForever = true;
		l_punch.m_loopOption = "none";
		l_punch.m_hitPunchPosition = new Vector3(0, 1, 0);
		l_punch.m_hitPunchTransitionTime = 1.0f;

		Body("blastcontroller", 20, -5, 10, "BlastController").AddComponent<BlastController>();
		GameObject l_blast = Body("blast1", 20, 0, 10);
		l_blast.AddComponent<Rigidbody>();
		l_blast.AddComponent<ObjBlast>();
	}
}
