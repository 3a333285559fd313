// Unity's part, for the example and the tests: the build list and each scene's objects, with the
// values the inspector would give them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each build method only creates objects and fills script fields; the scripts run when
/// Engine.Frame calls their Start and Update.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sets the level count for the level buttons, the level objects and GameManager.totalLevels
	/// alike.
	/// </summary>
	public const int Levels = 10;

	/// <summary>Set when a scene has been built, for the example to report.</summary>
	public static bool Loaded;

	/// <summary>
	/// The order of the Add calls gives the build indexes: 0 MainMenu, 1 FreeMode, 2 Level, which
	/// LoadScene by name looks up; clearing first keeps a second call from adding duplicates.
	/// </summary>
	public static void Register()
	{
		Application.identifier = "com.example.game";
		Engine.BuildList.Clear();
		Add("MainMenu", MainMenu);
		// FreeMode builds no objects, so loading it gives an empty scene.
		Add("FreeMode", () => { });
		Add("Level", Level);
	}

	/// <summary>
	/// Loaded is set before the scene is built and stays set until Program clears it after
	/// reporting.
	/// </summary>
	static void Add(string name, Action build) { Engine.BuildList.Add((name, () => { Loaded = true; build(); })); }

	/// <summary>
	/// The GameObject constructor adds the object to Engine.Objects; an inactive object, or one
	/// under an inactive parent, is skipped by frames and by the Find calls.
	/// </summary>
	static GameObject Obj(string name, bool active = true, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		o.SetActive(active);
		if (parent != null) o.transform.SetParent(parent.transform);
		return o;
	}

	static T Add<T>(string name, bool active = true, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, active, parent).AddComponent<T>();
	}

	/// <summary>
	/// Names run from 1: index 0 of the array holds LevelButton1 and index 9 holds LevelButton10.
	/// </summary>
	static GameObject[] Row(string name, bool active)
	{
		return Enumerable.Range(1, Levels).Select(n => Obj(name + n, active)).ToArray();
	}

	static void MainMenu()
	{
		AudioClip click = new AudioClip();
		// These panel objects are handed to several scripts, so a panel that one script shows or
		// hides is the same object for the others.
		GameObject mainMenu = Obj("MainMenu"), gameType = Obj("GameType", false), items = Obj("ItemSelection", false), levels = Obj("LevelSelection", false);

		MainMenuScript m = Add<MainMenuScript>("MainMenuScript");
		m.BtnClickClip = click;
		m.helpScreen = Obj("HelpScreen", false);
		m.MainMenu = mainMenu;
		m.exit_Panel = Obj("ExitPanel", false);
		m.rate_Us_Panel = Obj("RateUsPanel", false);
		m.GameType = gameType;
		m.ItemSelection = items;
		m.LevelSelection = levels;
		m.NoInternetConnect = Obj("NoInternet", false);
		m.privacyPolicy = Obj("PrivacyPolicy", false);
		m.BtnRateUs = Obj("RateUsButton");
		m.BtnRemoveAds = Obj("RemoveAdsButton");
		m.TotalCoins = Add<Text>("MenuCoins");
		m.language = Obj("LanguageScreen", false);
		m.Store = Obj("Store", false);
		m.SoundONobj = Obj("SoundOnIcon");
		m.SoundOffobj = Obj("SoundOffIcon", false);
		m.playerPopUp = Obj("PlayerPopUp");

		ItemSelectionMain s = Add<ItemSelectionMain>("ItemSelectionMain");
		// ItemsList and PricesList are parallel: item i costs PricesList[i], so Item0, the only
		// one shown, costs 0 and Item2 costs 500.
		s.ItemsList = new[] { Obj("Item0"), Obj("Item1", false), Obj("Item2", false) };
		s.PricesList = new[] { 0, 100, 500 };
		s.MainMenu = mainMenu;
		s.GameType = gameType;
		s.Itemselection = items;
		s.btnUnloack = Obj("UnlockButton", false);
		s.btnPlay = Obj("ItemPlayButton");
		s.priceImg = Obj("PriceImage", false);
		s.noMoney = Obj("NoMoney", false);
		s.LockImage = Obj("LockImage", false);
		s.btnUnlockAll = Obj("UnlockAllButton");
		s.TotalCoins = Add<Text>("ItemCoins");
		s.Price = Add<Text>("Price");
		s.BtnClickClip = click;

		GameTypeMain t = Add<GameTypeMain>("GameTypeMain");
		t.ItemSelectionPanel = items;
		t.LeveSelectionPanel = levels;
		t.GameTypePanel = gameType;
		t.btnFreeModeVideo = Obj("FreeModeVideoButton", false);
		t.btnFreeMode = Obj("FreeModeButton", false);
		t.FreeModeScene = "FreeMode";

		LevelSelection l = Add<LevelSelection>("LevelSelectionScript");
		l.BtnClickClip = click;
		l.pleaseWaitPannel = Obj("PleaseWait", false);
		l.GameTypePannel = gameType;
		l.levelSelectionPannel = levels;
		l.MessagePannel = Obj("LockedMessage", false);
		l.mainMenu = mainMenu;
		l.BtnLevels = Row("LevelButton", true);
		// Only the level buttons get a Button, so only their interactable state appears in
		// Program's snapshots.
		foreach (GameObject b in l.BtnLevels) b.AddComponent<Button>();
		l.LevelText = Row("LevelText", false);
		l.LevelNum = Row("LevelNumber", false);
		l.BtnLocked = Row("LevelLock", false);
		l.BtnVideo = Row("LevelVideo", true);
		l.LevelBasedScene = "Level";

		Add<MyIAPManager>("IAP");
	}

	static void Level()
	{
		GameManager g = Add<GameManager>("GameManager");
		g.LevelComplete = Obj("LevelComplete", false);
		g.GameOver = Obj("GameOver", false);
		g.pausePanel = Obj("PausePanel", false);
		g.nextButton = Obj("NextButton");
		g.RateUsPanel = Obj("RateUsPanel", false);
		g.GamePlayPanel = Obj("GamePlayPanel");
		g.totalLevels = Levels;
		g.TotalCoins = Add<Text>("Coins");

		levelManager l = Add<levelManager>("levelManager");
		l.Levels = new GameObject[Levels];
		l.cam = new Camera[Levels];
		for (int n = 1; n <= Levels; n++)
		{
			// Level n sits at index n - 1; its camera, enemies and marker are parented to it, so
			// they stay inactive in the hierarchy until it is shown.
			GameObject level = l.Levels[n - 1] = Obj("Level" + n, false);
			l.cam[n - 1] = Add<Camera>("Level" + n + "Camera", true, level);
			// e runs from 0 to n, so level n has n + 1 enemies tagged Enemy, for example four in
			// level 3.
			for (int e = 0; e <= n; e++) Obj("Level" + n + "Enemy" + e, true, level).tag = "Enemy";
			Add<MapMarker>("Level" + n + "Marker", true, level).enabled = false;
		}
		l.mainParticle = Row("Particle", false);
		l.mainPanel = Obj("MainPanel", false);
		l.levelFail = Obj("LevelFail", false);
		l.ObjectivePanel = Obj("ObjectivePanel", false);
		l.controlerPanel = Obj("Controls");
		l.playBtn = Obj("PlayButton", false);
		l.countEnemy = Obj("EnemyCounter", false);
		l.count = l.countEnemy.AddComponent<Text>();
		l.playerH = Obj("PlayerHealth", false);
		l.mainCam = Add<Camera>("MainCamera");
		l.storyOne = Obj("Story");
		l.times = Add<Image>("Timer");
		l.accident = Add<AccidentScript>("AccidentScript");
		// Police is a top-level object, not a child of the AccidentScript object.
		l.accident.police = Obj("Police", false);

		Add<ShowAds>("ShowAds");
	}
}
