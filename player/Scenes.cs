// The scenes and prefabs that Unity would load from files, built in code from placeholder art:
// the Tools prefab and the scenes PreLoad, MainMenu, LevelSelect, Play, EpisodeEnd and
// AchievementMenu, each wired as the game's scripts expect.
using UnityEngine;

static class Scenes
{
	/// <summary>
	/// The Tools prefab is built once, and the lambdas below capture the same local. Every scene
	/// that needs it gets that one prefab; PreLoad and EpisodeEnd never take it.
	/// </summary>
	public static void Register(bool lite, bool gardevo)
	{
		GameObject tools = null;
		// The scene lambdas read tools when they run, not when they are registered, so they see
		// whatever value this delegate assigned.
		Host.Build(() => tools = ToolsPrefab(lite, gardevo));
		Host.RegisterScene("PreLoad", PreLoad);
		Host.RegisterScene("MainMenu", () => MainMenu(tools));
		Host.RegisterScene("LevelSelect", () => LevelSelect(tools));
		Host.RegisterScene("Play", () => Play(tools));
		Host.RegisterScene("EpisodeEnd", EpisodeEnd);
		Host.RegisterScene("AchievementMenu", () => AchievementMenu(tools));
	}

	static GameObject ToolsPrefab(bool lite, bool gardevo)
	{
		GameObject go = new GameObject("Tools");
		go.AddComponent<AudioSource>();
		Tools tools = go.AddComponent<Tools>();
		tools.input = go.AddComponent<Inputer>();
		tools.saveload = go.AddComponent<SaveLoad>();
		// Sets countLevels to 100 on the save component.
		tools.saveload.countLevels = 100;
		tools.saveload.linkTools = tools;
		tools.stringdata = go.AddComponent<StringData>();
		tools.backgroundmusic = go.AddComponent<BackGroundMusic>();
		// Menu music is MenuSong1 and MenuSong2 at 60 s each; play music is PlaySong1 to PlaySong3
		// at 45 s each.
		tools.backgroundmusic.playlistmainmenu = Art.Clips("MenuSong", 2, 60f);
		tools.backgroundmusic.playlistplay = Art.Clips("PlaySong", 3, 45f);
		myGameCenter gameCenter = go.AddComponent<myGameCenter>();
		gameCenter.linkTools = tools;
		// Tools, SaveLoad and myGameCenter are linked to each other here, since all three sit on
		// one object.
		tools.saveload.linkMyGameCenter = gameCenter;
		tools.linkADSController = go.AddComponent<ADSController>();
		GameObject banner = Art.Sprite("AdBanner", null, "AdBanner", 0, 0, 0).gameObject;
		// The ad banner sprite becomes a prefab of its own before it is handed to the ads
		// controller.
		Host.MakePrefab(banner);
		tools.linkADSController.admobPrefab = banner;
		tools.LiteVersion = lite;
		tools.GardeVo = gardevo;
		tools.httpToFullVersion = "https://store.example.com/puzzle-full";
		tools.GameCenterIDPrefix = "puzzle";
		// Loading screen art: a 960×640 background and a 256×128 logo.
		tools.bgLoading = Art.Texture("LoadingBackground", 960, 640);
		tools.fLoading = Art.Texture("LoadingLogo", 256, 128);
		// MakePrefab comes last, after every component and link on the object is set.
		Host.MakePrefab(go);
		return go;
	}

	static void PreLoad()
	{
		Art.Camera();
		// The PreLoad component sits on the logo sprite, with a camera created first.
		Art.Sprite("Logo", null, "Logo", 0, 0, 0).gameObject.AddComponent<PreLoad>();
	}

	static InGameMenu Menu(MenuScene scene, GameObject tools)
	{
		// Every menu scene gets an InGameMenu that holds its scene kind and the shared Tools
		// prefab.
		InGameMenu menu = new GameObject("Menu").AddComponent<InGameMenu>();
		menu.menuScene = scene;
		menu.ToolsPrefab = tools;
		return menu;
	}

	static GameObject TutorialsPrefab()
	{
		// The page starts on Tutorial_01. Its 3.2 × 2.2 collider covers the full 2-unit view
		// height.
		tk2dSprite page = Art.Sprite("Tutorials", null, "Tutorial_01", 0, 0, 0);
		Art.Collider(page.gameObject, 3.2f, 2.2f);
		page.gameObject.AddComponent<tk2dButton>();
		Host.MakePrefab(page.gameObject);
		return page.gameObject;
	}

	static void MusicSwitch(tk2dButton button, MSType type)
	{
		// Must run after Art.Button, since bsprite is read from the tk2dSprite the button was
		// built on.
		SoundMusicOnOFF onOff = button.gameObject.AddComponent<SoundMusicOnOFF>();
		onOff.myType = type;
		onOff.bsprite = button.GetComponent<tk2dSprite>();
	}

	static void MainMenu(GameObject tools)
	{
		Art.Camera();
		InGameMenu menu = Menu(MenuScene.MainMenu, tools);
		GameObject m = menu.gameObject;
		menu.Tutorials = TutorialsPrefab();
		// All main-menu buttons sit under this one parent, which is handed to the menu as
		// mmAllButtons. Each button sends its message to the menu object m.
		Transform buttons = Art.Object("Buttons", null, 0, 0, 0).transform;
		menu.mmAllButtons = buttons.gameObject;
		Art.Button("Play", buttons, "Play", 0, 0.25f, m, "GoToPlayLastLevel");
		Art.Button("Levels", buttons, "Levels", 0, -0.02f, m, "GoToLevelSelect");
		Art.Button("Achievements", buttons, "Achievements", 0, -0.29f, m, "GoToAchiemeventMenu");
		Art.Button("Tutorial", buttons, "Tutorial", -0.6f, -0.29f, m, "GoToOpenTutorial");
		MusicSwitch(Art.Button("Music", buttons, "music", -1.2f, -0.6f, m, "GoTurnOnOffMusic"), MSType.Music);
		MusicSwitch(Art.Button("Sound", buttons, "sound", -0.8f, -0.6f, m, "GoTurnOnOffSound"), MSType.Sound);
		// Leaderboards and Game Center achievements are only set up for iOS.
		Art.OnlyOn(Art.Button("Leaderboards", buttons, "Leaderboards", 0.8f, -0.6f, m, "GoToShowGameCenterLeaderboards").gameObject, Platform.iOS);
		Art.OnlyOn(Art.Button("GameCenterAchievements", buttons, "GameCenter", 1.2f, -0.6f, m, "GoToShowGameCenterAchiemevents").gameObject, Platform.iOS);
		// BuyFull is set for seven platforms, with WorkOnFullVersion turned off.
		PlatformIndependent buy = Art.OnlyOn(Art.Button("BuyFull", buttons, "BuyFull", 0.6f, -0.29f, m, "GoToBuyGame").gameObject,
			Platform.Windows, Platform.Mac, Platform.Linux, Platform.iOS, Platform.Android, Platform.Flash, Platform.Web);
		buy.WorkOnFullVersion = false;
		tk2dButton quit = Art.Button("Quit", buttons, "Quit", 1.3f, 0.85f, m, "GoToQuitGame");
		// The Quit button is aligned to the top-right and set up for desktop platforms only.
		quit.gameObject.AddComponent<ButtonPositioner>().ViewPosition = alignPos.TopRight;
		Art.OnlyOn(quit.gameObject, Platform.Windows, Platform.Linux, Platform.Mac);
		Art.Wallpaper(true, TypeBuildWallpaper.RandomizeSpriteAndColor);
		tk2dSprite title = Art.Sprite("Title", null, "Title", 0, 0.65f, 0);
		AspectRatioResizer resizer = title.gameObject.AddComponent<AspectRatioResizer>();
		// One scale is set per aspect ratio class, paired by index. For example, 16:9 maps to 1.1
		// and 5:4 maps to 0.8.
		ResizeElement element = new ResizeElement { gameElement = title, RatioScale = new AspectRatioVector[5] };
		TypeAspectRatio[] ratios = { TypeAspectRatio.ASPECT_5x4, TypeAspectRatio.ASPECT_4x3, TypeAspectRatio.ASPECT_3x2, TypeAspectRatio.ASPECT_16x10, TypeAspectRatio.ASPECT_16x9 };
		float[] scales = { 0.8f, 0.85f, 1f, 1.05f, 1.1f };
		for (int i = 0; i < 5; i++) element.RatioScale[i] = new AspectRatioVector { aspectRatio = ratios[i], scale = Vector3.one * scales[i] };
		resizer.elements = new[] { element };
		// The title animates through the textures TitleFrame1 to TitleFrame4.
		title.gameObject.AddComponent<TextureAnimator>().texAnimation = Art.Textures("TitleFrame", 4);
		GameObject shine = Art.Object("Shine", null, 0, 0.65f, -0.5f);
		TexAnimation shineAnimation = shine.AddComponent<TexAnimation>();
		// A Renderer is added by hand and given to the animation as its target. It sits at z -0.5,
		// in front of the title.
		shineAnimation.TexRender = shine.AddComponent<Renderer>();
		shineAnimation.animationFrames = Art.Textures("ShineFrame", 6);
	}

	static void LevelSelect(GameObject tools)
	{
		Art.Camera();
		InGameMenu menu = Menu(MenuScene.EpisodeSelect, tools);
		// The level-select menu gets its own copy of the full-version banner prefab.
		menu.FullVersionBannerPrefab = BannerPrefab();
		Art.Button("Back", null, "Back", -1.25f, 0.85f, menu.gameObject, "GoToLevelSelectBack");
		LogicLevelSelect select = new GameObject("LevelSelect").AddComponent<LogicLevelSelect>();
		// Menu and level-select logic link to each other.
		menu.linkLogicLevelSelect = select;
		select.linkMenu = menu;
		// Level tiles are anchored at y 0.3 and episode tiles at the origin.
		select.levelPosition = Art.Object("Levels", null, 0, 0.3f, 0).transform;
		select.episodePosition = Art.Object("Episodes", null, 0, 0, 0).transform;
		// Uses Episode1 to Episode4 for the episodes and Gum1 to Gum4 for the levels.
		select.episodeTextures = Art.Textures("Episode", 4);
		select.levelTextures = Art.Textures("Gum", 4);
		select.curEpisode = Art.Text("EpisodeName", null, "", 0, 0.85f, -1f);
		// The wallpaper builds itself and picks random sprites; the logic keeps a link to it.
		select.backgroundwallpapers = Art.Wallpaper(true, TypeBuildWallpaper.RandomizeSprite);
		select.oneLevelElement = LevelElementPrefab();
		select.oneEpisodeElement = EpisodeElementPrefab();
	}

	static GameObject LevelElementPrefab()
	{
		tk2dSprite tile = Art.Sprite("LevelElement", null, "LevelTile", 0, 0, 0);
		GameObject go = tile.gameObject;
		Art.Collider(go, 0.34f, 0.26f);
		go.AddComponent<tk2dButton>();
		Level5Stars stars = go.AddComponent<Level5Stars>();
		GameObject[] five = new GameObject[5];
		// Five stars run from x -0.12 to 0.12 in 0.06 steps, at y -0.09 under the tile centre.
		for (int i = 0; i < 5; i++) five[i] = Art.Sprite("Star0" + (i + 1), go.transform, "Star", -0.12f + i * 0.06f, -0.09f, -0.1f).gameObject;
		stars.Star01 = five[0];
		stars.Star02 = five[1];
		stars.Star03 = five[2];
		stars.Star04 = five[3];
		stars.Star05 = five[4];
		stars.Locked = Art.Sprite("Locked", go.transform, "Lock", 0, 0, -0.1f).gameObject;
		// The Number text and the GUM renderer are not stored in any field here. Only their names
		// and places on the tile tell them apart.
		Art.Text("Number", go.transform, "", 0, 0.03f, -0.1f);
		Art.Object("GUM", go.transform, 0, 0, -0.05f).AddComponent<Renderer>();
		Host.MakePrefab(go);
		return go;
	}

	static GameObject EpisodeElementPrefab()
	{
		GameObject go = Art.Object("EpisodeElement", null, 0, 0, 0);
		go.AddComponent<Renderer>();
		Art.Collider(go, 1f, 1.2f);
		go.AddComponent<tk2dButton>();
		// Two text rows under the episode picture: score at y -0.3 and star count at y -0.45.
		Art.Text("ScoreCount", go.transform, "", 0, -0.3f, -0.1f);
		Art.Text("StarsCount", go.transform, "", 0, -0.45f, -0.1f);
		// The Lock and Soon sprites are children found only by their names; neither is stored in a
		// field.
		Art.Sprite("Lock", go.transform, "Lock", 0, 0, -0.1f);
		Art.Sprite("Soon", go.transform, "Soon", 0, 0.3f, -0.1f);
		Host.MakePrefab(go);
		return go;
	}

	static GameObject BannerPrefab()
	{
		tk2dSprite sprite = Art.Sprite("FullVersionBanner", null, "Banner", 0, 0, 0);
		GameObject go = sprite.gameObject;
		Art.Collider(go, 1.2f, 0.9f);
		FullVersionBanner banner = go.AddComponent<FullVersionBanner>();
		GameObject[] stars = new GameObject[5];
		// The banner's five stars run from x -0.4 to 0.4 in 0.2 steps.
		for (int i = 0; i < 5; i++) stars[i] = Art.Sprite("BannerStar" + (i + 1), go.transform, "Star", -0.4f + i * 0.2f, 0.15f, -0.1f).gameObject;
		banner.Star1 = stars[0];
		banner.Star2 = stars[1];
		banner.Star3 = stars[2];
		banner.Star4 = stars[3];
		banner.Star5 = stars[4];
		banner.GumBall = Art.Sprite("GumBall", go.transform, "GumBall", 0, -0.05f, -0.1f).gameObject;
		// MenuButton is a plain sprite with its own 0.15 collider, not a tk2dButton.
		banner.MenuButton = Art.Sprite("MenuButton", go.transform, "Close", 0.5f, 0.35f, -1f).gameObject;
		Art.Collider(banner.MenuButton, 0.15f, 0.15f);
		// Separate 32×32 textures for a lit and an unlit star.
		banner.starON = Art.Texture("StarOn", 32, 32);
		banner.starOFF = Art.Texture("StarOff", 32, 32);
		Art.Button("Buy", go.transform, "Buy", 0, -0.3f, null, "GoToBuyGame");
		Art.Button("Close", go.transform, "Close", -0.4f, -0.3f, null, "GoToCloseBuyMenu");
		Host.MakePrefab(go);
		return go;
	}

	/// <summary>
	/// Makes a single-sprite prefab; used for each land block kind.
	/// </summary>
	static GameObject Prefab(string name, string sprite)
	{
		GameObject go = Art.Sprite(name, null, sprite, 0, 0, 0).gameObject;
		Host.MakePrefab(go);
		return go;
	}

	static void Play(GameObject tools)
	{
		Art.Camera();
		InGameMenu menu = Menu(MenuScene.InGame, tools);
		GameObject m = menu.gameObject;
		menu.Tutorials = TutorialsPrefab();
		menu.FullVersionBannerPrefab = BannerPrefab();
		Transform hud = Art.Object("Buttons", null, 0, 0, 0).transform;
		menu.mmAllButtons = hud.gameObject;
		// Pause is the only button active when the scene is built. The six below it start
		// inactive.
		menu.gbutton0 = Art.Button("Pause", hud, "Pause", 1.25f, 0.85f, m, "GoToPauseMenu");
		menu.gbutton1 = Art.Button("Resume", hud, "Resume", 0, 0.45f, m, "GoToClosePauseMenu");
		menu.gbutton2 = Art.Button("Restart", hud, "Restart", 0, 0.18f, m, "HardRestartLevel");
		menu.gbutton3 = Art.Button("Levels", hud, "Levels", 0, -0.09f, m, "GoToLevelSelect");
		menu.gbutton4 = Art.Button("MainMenu", hud, "MainMenu", 0, -0.36f, m, "GoToMainMenu");
		menu.gbutton5 = Art.Button("Tutorial", hud, "Tutorial", -0.45f, -0.36f, m, "GoToOpenTutorial");
		menu.gbutton6 = Art.Button("Music", hud, "music", 0.45f, -0.36f, m, "GoTurnOnOffMusic");
		MusicSwitch(menu.gbutton6, MSType.Music);
		foreach (tk2dButton b in new[] { menu.gbutton1, menu.gbutton2, menu.gbutton3, menu.gbutton4, menu.gbutton5, menu.gbutton6 })
			b.gameObject.active = false;
		menu.gLevelNum = Art.Text("LevelNum", hud, "", -1.2f, 0.85f, -1f);
		menu.gStepsNum = Art.Text("Steps", hud, "", -0.5f, 0.85f, -1f);
		menu.gScoreNum = Art.Text("Score", hud, "", 0.2f, 0.85f, -1f);
		tk2dSprite[] stars = new tk2dSprite[5];
		// HUD stars start as StarOff, from x -1.35 to -0.87 in 0.12 steps at y 0.7.
		for (int i = 0; i < 5; i++) stars[i] = Art.Sprite("HudStar0" + (i + 1), hud, "StarOff", -1.35f + i * 0.12f, 0.7f, -1f);
		menu.star01 = stars[0];
		menu.star02 = stars[1];
		menu.star03 = stars[2];
		menu.star04 = stars[3];
		menu.star05 = stars[4];

		// The board is centred 0.1 below the origin.
		GameObject logicObject = Art.Object("Logic", null, 0, -0.1f, 0);
		Logic logic = logicObject.AddComponent<Logic>();
		// Menu and Logic link to each other; LevelsData sits on the Logic object.
		menu.linkLogic = logic;
		logic.linkMenu = menu;
		logic.linkLevelsData = logicObject.AddComponent<LevelsData>();
		logic.prefabLevelWinMenu = LevelWinPrefab();
		logic.prefabStarsBoom = Art.Burst("StarsBoom");
		logic.prefabLandBlock = Prefab("Land", "Land");
		logic.prefabLandBlockStar = Prefab("StarTile", "FlorStar");
		logic.prefabLandBlockStart = Prefab("StartTile", "Start");
		logic.prefabLandBlockFinish = Prefab("FinishTile", "Finish");
		logic.prefabLandBlockYellowButton = Prefab("YellowButton", "YellowButton");
		logic.prefabLandBlockYellowBridge = Prefab("YellowBridge", "YellowBridge");
		logic.prefabLandBlockYellowTeleport = Prefab("Teleport", "Teleport");
		logic.prefabLandBlockGreenButton = Prefab("GreenButton", "GreenButton");
		logic.prefabLandBlockGreenBridge = Prefab("GreenBridge", "GreenBridge");
		logic.prefabLandGlass = Prefab("Glass", "Glass");
		logic.prefabHero = HeroPrefab();
		// Clip counts per sound: two star pickups, three walk steps, one of each of the others.
		logic.pickStar = Art.Clips("PickStar", 2, 0.4f);
		logic.walkGum = Art.Clips("Walk", 3, 0.3f);
		logic.boomGum = Art.Clips("Boom", 1, 0.6f);
		logic.pressBlueButton = Art.Clips("BlueButton", 1, 0.3f);
		logic.pressYellowButton = Art.Clips("YellowButton", 1, 0.3f);
		logic.pressGreenButton = Art.Clips("GreenButton", 1, 0.3f);
		logic.pressCandyUp = Art.Clips("CandyUp", 1, 0.5f);
		logic.blowGum = Art.Clips("BlowGum", 1, 0.8f);
		// Passes false for bymyself, unlike the menu wallpapers.
		logic.bgWall = Art.Wallpaper(false, TypeBuildWallpaper.RandomizeSprite);

		tk2dSprite hippo = Art.Sprite("Hippo", null, "Hippo", 1.15f, -0.65f, -2f);
		HippoComment comment = hippo.gameObject.AddComponent<HippoComment>();
		// timeOn is set to 4 seconds.
		comment.timeOn = 4f;
		comment.linkLogic = logic;
		// Bubble, text and achievement icon share one spot. They stack at z -0.1, -0.2 and -0.3,
		// with the icon in front.
		comment.speakplane1 = Art.Sprite("Bubble", hippo.transform, "Bubble", -0.25f, 0.3f, -0.1f).gameObject;
		comment.txt2d = Art.Text("Say", hippo.transform, "", -0.25f, 0.3f, -0.2f);
		// The icon starts on a00, the first achievement sprite.
		comment.spriteAchivements = Art.Sprite("AchievementIcon", hippo.transform, "a00", -0.25f, 0.3f, -0.3f);
		logic.hippoComment = comment;

		FPSCounter fps = new GameObject("FPS").AddComponent<FPSCounter>();
		// The ad plane is turned on, with the iad type and a 320×50 background.
		fps.showADSPlane = true;
		fps.adstype = AdsType.iad;
		fps.adsbg = Art.Texture("AdPlane", 320, 50);
		GameObject levelName = Art.Object("LevelName", null, 0, 0.55f, -1f);
		// Alpha 0 makes the level name start fully transparent.
		levelName.AddComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 0f);
		TextMesh nameText = levelName.AddComponent<TextMesh>();
		nameText.text = "LEVEL";
		levelName.AddComponent<LevelNameObj>().txt = nameText;
	}

	static GameObject HeroPrefab()
	{
		GameObject hero = Art.Object("Hero", null, 0, 0, 0);
		// The animated body is a child of Hero at z -0.5, so the Hero root has no sprite itself.
		tk2dAnimatedSprite body = Art.Sprite<tk2dAnimatedSprite>("HeroSprite", hero.transform, "Hero", 0, 0, -0.5f);
		string[] once = {
			"00Stand2Flat", "01Flat2Stand", "02Stand2StandRight", "03Stand2StandLeft", "04Flat2XRotated", "05XRotated2Flat",
			"06XRotated2XRotated", "07XRotated2XRotatedDown", "08Flat2StandDown", "09Stand2FlatUp", "10XRotated2FlatRight",
			"11XRotated2FlatLeft", "12TeleportFlat", "13TeleportStand", "14TeleportXRotated", "15TeleportFlatOut",
			"16TeleportStandOut", "17TeleportXRotatedOut", "18GameOverFlat", "19GameOverStand", "20GameOverXRotated",
			"21GameWinStand", "22GameWinXRotated" };
		string[] loop = { "Stand", "Flat", "XRotated" };
		// 26 clips in all: the three looping clips at indices 0 to 2, then the 23 one-shot clips
		// from index 3.
		body.clips = new tk2dSpriteAnimationClip[once.Length + loop.Length];
		// Four frames at 8 fps gives one loop every 0.5 s.
		for (int i = 0; i < loop.Length; i++) body.clips[i] = new tk2dSpriteAnimationClip(loop[i], 4, 8f, tk2dSpriteAnimationClip.WrapMode.Loop);
		// The game-over clips (0.5 s) outlast the 0.4 s glass fall, so the fall ends before the level restarts.
		for (int i = 0; i < once.Length; i++) body.clips[loop.Length + i] = new tk2dSpriteAnimationClip(once[i], once[i].Contains("GameOver") ? 12 : 6, 24f, tk2dSpriteAnimationClip.WrapMode.Once);
		Host.MakePrefab(hero);
		return hero;
	}

	static GameObject LevelWinPrefab()
	{
		tk2dSprite bubble = Art.Sprite("LevelWin", null, "Bubble", 0, 0, 0);
		GameObject go = bubble.gameObject;
		Art.Collider(go, 1.4f, 1.2f);
		tk2dButton self = go.AddComponent<tk2dButton>();
		// The bubble's button sends ClickOnMyBubble to the bubble's own object.
		self.targetObject = go;
		self.messageName = "ClickOnMyBubble";
		GameWin win = go.AddComponent<GameWin>();
		tk2dSprite[] stars = new tk2dSprite[5];
		for (int i = 0; i < 5; i++) stars[i] = Art.Sprite("WinStar" + (i + 1), go.transform, "StarOff", -0.4f + i * 0.2f, 0.25f, -0.1f);
		win.Star1 = stars[0];
		win.Star2 = stars[1];
		win.Star3 = stars[2];
		win.Star4 = stars[3];
		win.Star5 = stars[4];
		win.GumBall = Art.Sprite("GumBall", go.transform, "GumBall", 0, -0.05f, -0.1f);
		// Two separate burst prefabs, one for stars and one for the gum.
		win.boomStars = Art.Burst("StarsBoom");
		win.boomGumprefab = Art.Burst("GumBoom");
		win.levelNum = Art.Text("LevelNum", go.transform, "", 0, 0.45f, -0.1f);
		win.levelScore = Art.Text("Score", go.transform, "", 0, -0.28f, -0.1f);
		win.RestartButton = Art.Button("Restart", go.transform, "Restart", -0.45f, -0.48f, null, "GoToRestartLevel");
		win.MenuButton = Art.Button("Menu", go.transform, "Menu", 0, -0.48f, null, "GoToLevelSelect");
		win.MenuButtonGameCenterTable = Art.Button("Table", go.transform, "Table", 0.45f, -0.48f, null, "GoToInGameGameCenterTable");
		// The leaderboard button only takes effect on iOS.
		Art.OnlyOn(win.MenuButtonGameCenterTable.gameObject, Platform.iOS);
		Host.MakePrefab(go);
		return go;
	}

	static void EpisodeEnd()
	{
		Art.Camera();
		EpisodeComplete complete = new GameObject("EpisodeComplete").AddComponent<EpisodeComplete>();
		complete.boomStar = Art.Burst("StarsBoom");
		// Built from one sprite and one colour rather than randomised.
		complete.BgWall = Art.Wallpaper(false, TypeBuildWallpaper.OneSpriteOneColor);
		// Three text lines at y 0.6, 0.1 and -0.3, all in front at z -1.
		complete.episodeTXT = Art.Text("EpisodeText", null, "", 0, 0.6f, -1f);
		complete.starsCount = Art.Text("StarsCount", null, "", 0, 0.1f, -1f);
		complete.scoreCount = Art.Text("ScoreCount", null, "", 0, -0.3f, -1f);
	}

	static void AchievementMenu(GameObject tools)
	{
		Art.Camera();
		InGameMenu menu = Menu(MenuScene.Achievements, tools);
		Art.Button("Back", null, "Back", -1.25f, 0.85f, menu.gameObject, "GoToMainMenu");
		AchievementMenu achievements = new GameObject("AchievementMenu").AddComponent<AchievementMenu>();
		achievements.aSprite = new tk2dSprite[12];
		achievements.aSpriteLock = new tk2dSprite[12];
		achievements.aText = new tk2dTextMesh[12];
		for (int i = 0; i < 12; i++)
		{
			// Four columns by three rows. For i = 5, the column is 1 and the row is 1, giving x =
			// -0.35 and y = -0.05.
			float x = -1.05f + (i % 4) * 0.7f, y = 0.5f - (i / 4) * 0.55f;
			// These ids match the a00 to a11 names that Art adds to the sprite collection.
			string id = "a" + i.ToString("00");
			achievements.aSprite[i] = Art.Sprite("Achievement" + id, achievements.transform, id, x, y, 0);
			// A lock sprite covers each icon at z -0.1, and its caption sits 0.2 below.
			achievements.aSpriteLock[i] = Art.Sprite("Lock" + id, achievements.transform, "Lock", x, y, -0.1f);
			achievements.aText[i] = Art.Text("Caption" + id, achievements.transform, "", x, y - 0.2f, 0);
		}
	}
}
