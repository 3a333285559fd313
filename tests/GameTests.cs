/*
 * Drives the example game's menus, item selection, level selection and in-level play through a
 * simulated engine, and checks what a player would see. Each test starts with Open, which wipes
 * saved settings and global engine flags, applies that test's settings, loads a scene and runs its
 * first frame. Time moves only through Engine.Frame in 0.1-second steps, so Wait turns seconds
 * into frame counts. PlayerPrefs, Preferences and static engine flags are shared by all tests,
 * which is why parallel runs are disabled for the assembly. Console output is captured so tests
 * can check which addresses a button opens.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game as a player runs it, through the example's scenes.</summary>
public class GameTests
{
	/// <summary>
	/// Read on every use rather than stored, so no instance is cached in this class.
	/// </summary>
	static Preferences P { get { return Preferences.Instance; } }

	/// <summary>Clean settings and engine state, then the given settings, scene and its first frame.</summary>
	static T Open<T>(int scene, Action settings = null) where T : UnityEngine.Object
	{
		// Saved settings from an earlier test would otherwise leak into this one.
		PlayerPrefs.DeleteAll();
		// These statics may still be changed by an earlier test: pausing sets timeScale to 0,
		// muting sets volume to 0, and the exit test sets Engine.Quit.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		LevelSelection.changeOccour = false;
		Engine.Quit = false;
		// Every test starts offline. Online switches this only for the rest of that test.
		Application.internetReachability = NetworkReachability.NotReachable;
		// Runs after the reset and before the scene loads, so the scene's startup code sees these
		// values. In MenuStart, a timeScale of 0 set here comes back as 1 after the load.
		settings?.Invoke();
		Scenes.Register();
		Reload(scene);
		// Returns the first object of type T in the loaded scene.
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// Runs one frame after the load so the new scene's first frame is done before anything is
	/// asserted.
	/// </summary>
	static void Reload(int scene) { Engine.Load(scene); Engine.Frame(0.1f); }

	/// <summary>
	/// The frame count is seconds × 10, rounded: Wait(2) runs 20 frames and Wait(9.9) runs 99. A
	/// value below 0.05 runs no frames.
	/// </summary>
	static void Wait(double seconds) { for (int f = 0; f < Math.Round(seconds * 10); f++) Engine.Frame(0.1f); }

	/// <summary>The frame that loads a scene, then the new scene's first frame.</summary>
	static void Loads() { Engine.Frame(0.1f); Engine.Frame(0.1f); }

	/// <summary>
	/// Throws if no object has that name. With duplicate names, the first one in Engine.Objects
	/// wins.
	/// </summary>
	static GameObject Find(string name) { return Engine.Objects.First(o => o.name == name); }

	/// <summary>
	/// activeSelf reflects only the object's own flag, not whether its parents are active.
	/// </summary>
	static bool Shown(string name) { return Find(name).activeSelf; }

	/// <summary>
	/// Level buttons are numbered from 1, as in LevelButton1.
	/// </summary>
	static bool Tappable(int level) { return Find("LevelButton" + level).GetComponent<Button>().interactable; }

	/// <summary>
	/// Swaps Console.Out for the duration of the action and returns everything written meanwhile.
	/// </summary>
	static string Printed(Action a)
	{
		TextWriter console = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		// The finally block restores the console even if the action throws, so later tests still
		// write to the real output.
		try { a(); } finally { Console.SetOut(console); }
		return w.ToString();
	}

	/// <summary>
	/// Tests match with Contains, so any output that includes this text passes.
	/// </summary>
	const string StorePage = "OpenURL market://details?id=com.example.game";
	const string DeveloperPage = "OpenURL https://play.google.com/store/apps/developer";

	static void Online() { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }

	[Fact]
	public void MenuStart()
	{
		// Sound set to 1 means muted here: the menu then shows the sound-off icon and sets volume
		// to 0.
		Open<MainMenuScript>(0, () => { PlayerPrefs.SetInt("Sound", 1); P.RateUs = 1; P.AdsRemoved = 1; P.Coins = 70; Time.timeScale = 0; });
		Assert.True(Shown("SoundOffIcon") && !Shown("SoundOnIcon") && !Shown("RateUsButton") && !Shown("RemoveAdsButton"));
		Assert.Equal((0f, 1f, "70"), (AudioListener.volume, Time.timeScale, Find("MenuCoins").GetComponent<Text>().text));
		Open<MainMenuScript>(0);
		Assert.True(Shown("SoundOnIcon") && !Shown("SoundOffIcon") && Shown("RateUsButton") && Shown("RemoveAdsButton"));
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void BackKey()
	{
		Open<MainMenuScript>(0);
		// The key is handled during a frame, hence the Frame call after Press. With RateUs at 0,
		// Escape opens the rate prompt; with RateUs at 1 it opens the exit panel.
		Engine.Press(KeyCode.Escape);
		Engine.Frame(0.1f);
		Assert.True(Shown("RateUsPanel") && !Shown("PlayerPopUp") && !Shown("ExitPanel"));
		Open<MainMenuScript>(0, () => P.RateUs = 1);
		Engine.Press(KeyCode.Escape);
		Engine.Frame(0.1f);
		Assert.True(Shown("ExitPanel") && !Shown("PlayerPopUp") && !Shown("RateUsPanel"));
	}

	[Fact]
	public void Play()
	{
		Open<MainMenuScript>(0).btn_Play();
		Assert.True(!Shown("MainMenu") && Shown("LevelSelection"));
	}

	[Fact]
	public void Help()
	{
		MainMenuScript m = Open<MainMenuScript>(0);
		m.btn_help();
		Assert.True(Shown("HelpScreen") && !Shown("MainMenu") && !Shown("PlayerPopUp"));
		m.help_Back();
		Assert.True(!Shown("HelpScreen") && Shown("MainMenu") && Shown("PlayerPopUp"));
	}

	[Fact]
	public void Language()
	{
		Open<MainMenuScript>(0).Language();
		Assert.True(Shown("LanguageScreen") && !Shown("PlayerPopUp"));
	}

	[Fact]
	public void MoreGames()
	{
		Assert.Contains(DeveloperPage, Printed(Open<MainMenuScript>(0).btn_More_Fun));
	}

	[Fact]
	public void RemoveAds_DeclinedUnlessPaid()
	{
		MainMenuScript m = Open<MainMenuScript>(0);
		// The first attempt is not paid and leaves AdsRemoved at 0. PayNextPurchase makes only the
		// next purchase succeed.
		m.btn_Remove_Ads();
		Assert.Equal(0, P.AdsRemoved);
		UnityPurchasing.PayNextPurchase();
		m.btn_Remove_Ads();
		Assert.Equal(1, P.AdsRemoved);
		// Reloading shows that the menu reads AdsRemoved when the scene starts.
		Reload(0);
		Assert.False(Shown("RemoveAdsButton"));
	}

	[Fact]
	public void RateUs_OfflineAndOnline()
	{
		MainMenuScript m = Open<MainMenuScript>(0);
		// While offline, no address is opened, NoInternet appears and RateUs stays 0. Wait(2) then
		// shows the message hides itself within 20 frames.
		Assert.DoesNotContain("OpenURL", Printed(m.btn_Rate_Us));
		Assert.True(Shown("NoInternet") && P.RateUs == 0);
		Wait(2);
		Assert.False(Shown("NoInternet"));
		Online();
		Assert.Contains(StorePage, Printed(m.btn_Rate_Us));
		Assert.True(P.RateUs == 1 && !Shown("RateUsButton"));
	}

	[Fact]
	public void RatePrompt()
	{
		MainMenuScript m = Open<MainMenuScript>(0);
		// Activates the prompt directly, then hides the popup, so the test can show that
		// btn_rate_yes brings the popup back.
		Find("RateUsPanel").SetActive(true);
		m.HideplayerPopUp();
		Assert.Contains(StorePage, Printed(m.btn_rate_yes));
		Assert.True(P.RateUs == 1 && !Shown("RateUsPanel") && Shown("PlayerPopUp"));
		// btn_help hides the popup, and declining the prompt afterwards leaves it hidden.
		m.btn_help();
		Find("RateUsPanel").SetActive(true);
		m.btn_rate_no();
		Assert.True(!Shown("RateUsPanel") && !Shown("PlayerPopUp"));
	}

	[Fact]
	public void Exit()
	{
		MainMenuScript m = Open<MainMenuScript>(0);
		m.btn_Exit();
		Assert.True(Shown("ExitPanel") && !Shown("PlayerPopUp"));
		m.btn_Exit_No();
		Assert.True(!Shown("ExitPanel") && Shown("PlayerPopUp") && !Engine.Quit);
		m.btn_Exit_Yes();
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void PrivacyPolicy()
	{
		MainMenuScript m = Open<MainMenuScript>(0);
		m.btn_PrivacyPolicy();
		Assert.True(Shown("PrivacyPolicy") && !Shown("PlayerPopUp"));
		// Only the start of the policy address is checked.
		Assert.Contains("OpenURL https://docs.google.com/", Printed(m.btn_Yes));
		Assert.True(!Shown("PrivacyPolicy") && Shown("PlayerPopUp"));
		m.btn_PrivacyPolicy();
		m.btn_No();
		Assert.True(!Shown("PrivacyPolicy") && Shown("PlayerPopUp"));
	}

	[Fact]
	public void FreeGames_OfflineAndOnline()
	{
		MainMenuScript m = Open<MainMenuScript>(0);
		m.get_Free_Games();
		Assert.True(Shown("NoInternet"));
		Wait(2);
		Assert.False(Shown("NoInternet"));
		Online();
		Assert.Contains(DeveloperPage, Printed(m.get_Free_Games));
	}

	[Fact]
	public void Sound_ObeyedInTheLevel()
	{
		MainMenuScript m = Open<MainMenuScript>(0);
		// SoundON stores Sound as 1 and mutes. The level scene then keeps the volume at 0, and
		// SoundOFF reverses both.
		m.SoundON();
		Assert.True(Shown("SoundOffIcon") && !Shown("SoundOnIcon") && AudioListener.volume == 0 && PlayerPrefs.GetInt("Sound") == 1);
		P.Level = 1;
		Reload(2);
		Assert.Equal(0f, AudioListener.volume);
		m = Open<MainMenuScript>(0);
		m.SoundON();
		m.SoundOFF();
		Assert.True(Shown("SoundOnIcon") && !Shown("SoundOffIcon") && AudioListener.volume == 1 && PlayerPrefs.GetInt("Sound") == 0);
	}

	[Fact]
	public void Store()
	{
		MainMenuScript m = Open<MainMenuScript>(0);
		m.StoreClick();
		Assert.True(Shown("Store") && !Shown("ItemSelection"));
		m.BackFromStore();
		Assert.True(!Shown("Store") && Shown("ItemSelection"));
	}

	[Fact]
	public void Browse_WrapsAndShowsLocks()
	{
		ItemSelectionMain s = Open<ItemSelectionMain>(0);
		// Going back from Item0 wraps around to Item2, which is locked and priced at 500. Going
		// forward from there wraps to Item0.
		s.btnPrev();
		Assert.True(Shown("Item2") && !Shown("Item0"));
		Assert.True(Shown("PriceImage") && Shown("LockImage") && Shown("UnlockButton") && !Shown("ItemPlayButton"));
		Assert.Equal("500", Find("Price").GetComponent<Text>().text);
		s.btnNext();
		Assert.True(Shown("Item0") && !Shown("Item2") && !Shown("Item1"));
		// Once UnlockedAll is set, Item1 shows as playable without being bought.
		P.UnlockedAll = 1;
		s.btnNext();
		Assert.True(Shown("Item1") && Shown("ItemPlayButton") && !Shown("LockImage") && !Shown("UnlockButton"));
	}

	[Fact]
	public void UnlockItem_EnoughAndTooFewCoins()
	{
		// With 150 coins, unlocking Item1 leaves 50 and stores ",1" in UnlockedItems. Item2 costs
		// 500, so the second attempt shows NoMoney and leaves the coins unchanged.
		ItemSelectionMain s = Open<ItemSelectionMain>(0, () => P.Coins = 150);
		s.btnNext();
		s.BtnUnLock();
		Assert.Equal((50, ",1"), (P.Coins, P.UnlockedItems));
		Assert.True(Shown("ItemPlayButton") && !Shown("LockImage"));
		s.btnNext();
		s.BtnUnLock();
		Assert.True(Shown("NoMoney") && P.Coins == 50 && !Shown("ItemPlayButton"));
		Wait(2);
		Assert.False(Shown("NoMoney"));
		// Going back shows the Item1 unlock was kept.
		s.btnPrev();
		Assert.True(Shown("ItemPlayButton"));
	}

	[Fact]
	public void UnlockAll_OpensEveryLevel()
	{
		ItemSelectionMain s = Open<ItemSelectionMain>(0);
		s.btnNext();
		s.BtnUnlockAll();
		Assert.True(P.UnlockedAll == 1 && Shown("ItemPlayButton") && !Shown("UnlockAllButton"));
		// One more frame is needed before the level buttons reflect UnlockedAll.
		Engine.Frame(0.1f);
		Assert.All(Enumerable.Range(1, Scenes.Levels), n => Assert.True(Tappable(n) && !Shown("LevelLock" + n)));
	}

	[Fact]
	public void RewardedVideo()
	{
		// A rewarded video adds 50 coins: 5 becomes 55.
		Open<ItemSelectionMain>(0, () => P.Coins = 5).BtnRewardedVideo();
		Assert.Equal(55, P.Coins);
	}

	[Fact]
	public void Choose()
	{
		ItemSelectionMain s = Open<ItemSelectionMain>(0);
		s.btnNext();
		// Item1, the second item, is stored as Itemselected 2.
		s.Btnplay();
		Assert.True(Shown("GameType") && !Shown("ItemSelection") && P.Itemselected == 2);
	}

	[Fact]
	public void ItemBack()
	{
		ItemSelectionMain s = Open<ItemSelectionMain>(0);
		// Open starts on the main menu, so the panels are switched by hand to stand in the item
		// screen.
		Find("MainMenu").SetActive(false);
		Find("ItemSelection").SetActive(true);
		s.BtnMianMenu();
		Assert.True(Shown("MainMenu") && !Shown("ItemSelection"));
	}

	[Fact]
	public void GameTypeStart()
	{
		Open<GameTypeMain>(0);
		Assert.True(Shown("FreeModeVideoButton") && !Shown("FreeModeButton"));
		Open<GameTypeMain>(0, () => P.FreeModeVideo = 1);
		Assert.True(!Shown("FreeModeVideoButton") && Shown("FreeModeButton"));
	}

	[Fact]
	public void FreeModeVideo()
	{
		Open<GameTypeMain>(0).BtnFreeModeVideo();
		Assert.True(P.FreeModeVideo == 1 && !Shown("FreeModeVideoButton") && Shown("FreeModeButton"));
	}

	[Fact]
	public void FreeMode()
	{
		Open<GameTypeMain>(0).BtnFreeMode();
		// Loads runs the frame that switches to scene 1 and then that scene's first frame.
		Loads();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ChallengeMode()
	{
		Open<GameTypeMain>(0).BtnChallengeMode();
		Assert.True(Shown("LevelSelection") && !Shown("GameType"));
	}

	[Fact]
	public void GameTypeBack()
	{
		Open<GameTypeMain>(0).BtnBack();
		Assert.True(Shown("ItemSelection") && !Shown("GameType"));
	}

	[Fact]
	public void LevelSelectionStart()
	{
		Open<LevelSelection>(0);
		// With default settings, only level 1 is open. Locked levels hide their number. Setting
		// LevelUnlock to 3 opens levels 1 to 3.
		Assert.True(Tappable(1) && Shown("LevelNumber1") && Shown("LevelText1") && !Shown("LevelLock1"));
		Assert.True(!Tappable(2) && Shown("LevelLock2") && !Shown("LevelNumber2"));
		Open<LevelSelection>(0, () => P.LevelUnlock = 3);
		Assert.True(Tappable(3) && !Shown("LevelLock3") && !Tappable(4) && Shown("LevelLock4"));
	}

	[Fact]
	public void SelectLevel()
	{
		Open<LevelSelection>(0).SelectLevelPress(3);
		// The level number is saved and PleaseWait is shown before the load. Two seconds after
		// scene 2 starts, Level3 appears.
		Assert.True(Shown("PleaseWait") && P.Level == 3);
		Loads();
		Wait(2);
		Assert.True(Application.loadedLevel == 2 && Shown("Level3"));
	}

	[Fact]
	public void LockedLevel()
	{
		Open<LevelSelection>(0).btnLocked();
		Assert.True(Shown("LockedMessage"));
		Wait(2);
		Assert.False(Shown("LockedMessage"));
	}

	[Fact]
	public void VideoOnLevel()
	{
		// VideoWatched(3) opens level 3 only and stores 3 as LevelUnlock.
		Open<LevelSelection>(0).VideoWatched(3);
		Assert.True(Tappable(3) && !Shown("LevelLock3") && Shown("LevelLock4") && P.LevelUnlock == 3);
	}

	[Fact]
	public void LevelSelectionBack()
	{
		LevelSelection l = Open<LevelSelection>(0);
		// The popup is hidden first, so the test can show that going back shows it again.
		Find("PlayerPopUp").SetActive(false);
		l.btn_back();
		Assert.True(Shown("MainMenu") && Shown("PlayerPopUp") && !Shown("LevelSelection"));
	}

	static levelManager Level(int n, Action settings = null)
	{
		// P.Level is set before the caller's settings, so a caller can still override it.
		return Open<levelManager>(2, () => { P.Level = n; settings?.Invoke(); });
	}

	[Fact]
	public void LevelStart()
	{
		Level(3);
		// The intro camera stays up for 20 frames before the level appears. After 1 + 20 + 99
		// frames PlayButton is still hidden, and it appears on the next frame.
		Assert.True(Shown("MainCamera") && !Shown("Level3"));
		Wait(2);
		Assert.True(!Shown("MainCamera") && Shown("Level3") && Shown("ObjectivePanel") && Shown("Police") && !Shown("Level2"));
		Assert.Equal(4, GameManagers.Instance.TotalEnemy);
		Wait(9.9);
		Assert.False(Shown("PlayButton"));
		Wait(0.1);
		Assert.True(Shown("PlayButton"));
	}

	[Fact]
	public void Story_LastLevelAndCounterLevels()
	{
		levelManager l10 = Level(10);
		Wait(2);
		// On level 10, Story turns on the enemy counter and player health. On level 3 it leaves
		// them off.
		l10.Story();
		Assert.True(!Shown("ObjectivePanel") && !Shown("Story") && Shown("MainCamera") && Shown("MainPanel") && !Shown("Level10Camera"));
		Assert.True(Shown("Particle10") && Shown("EnemyCounter") && Shown("PlayerHealth") && Find("Level10Marker").GetComponent<MapMarker>().enabled);
		levelManager l3 = Level(3);
		Wait(2);
		l3.Story();
		Assert.True(Shown("Particle3") && !Shown("Particle4") && !Shown("EnemyCounter") && !Shown("PlayerHealth"));
	}

	[Fact]
	public void Timer_PausedTimeDoesNotCount()
	{
		Level(1);
		Image fill = Find("Timer").GetComponent<Image>();
		Wait(60);
		// A fill of 0.75 after 60 seconds matches a 240-second limit if the fill drains at a
		// steady rate. Staying at 0.75 through 100 paused seconds shows paused time is not
		// counted.
		Assert.InRange(fill.fillAmount, 0.74f, 0.76f);
		GameManager g = UnityEngine.Object.FindObjectOfType<GameManager>();
		g.btn_pause();
		Wait(100);
		Assert.InRange(fill.fillAmount, 0.74f, 0.76f);
		g.btn_resume();
		Wait(181);
		// 60 + 181 counted seconds is not yet a failure. Two more seconds are.
		Assert.True(!Shown("Controls") && !Shown("LevelFail"));
		Wait(2);
		Assert.True(Shown("LevelFail"));
	}

	[Fact]
	public void EnemyCounter()
	{
		Level(1);
		Wait(2);
		GameManagers.Instance.enemyDie = 1;
		// A frame is needed for the counter text to update. Level 1 has 2 enemies, so one kill
		// shows "1/2".
		Engine.Frame(0.1f);
		Assert.Equal("1/2", Find("EnemyCounter").GetComponent<Text>().text);
	}

	[Fact]
	public void SkipLevel()
	{
		// Skipping loads level 2 and leaves "skip" at 0.
		Level(1).OnLevelSkip();
		Loads();
		Wait(2);
		Assert.True(P.Level == 2 && PlayerPrefs.GetInt("skip") == 0 && Shown("Level2"));
	}

	[Fact]
	public void PauseAndResume()
	{
		GameManager g = Open<GameManager>(2, () => { P.Level = 1; PlayerPrefs.SetInt("Sound", 1); });
		// Volume is reset after Open, so the mute comes from pausing itself. Sound set to 1 keeps
		// it muted after resuming.
		AudioListener.volume = 1;
		g.btn_pause();
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0 && Shown("PausePanel") && !Shown("GamePlayPanel"));
		AudioListener.volume = 1;
		g.btn_resume();
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 0 && !Shown("PausePanel") && Shown("GamePlayPanel"));
	}

	static GameManager Complete(int level, int unlocked, int rated)
	{
		// Sets the level, the highest unlocked level and the rated flag, then completes the level
		// and waits 5 frames for the result panels.
		GameManager g = Open<GameManager>(2, () => { P.Level = level; P.LevelUnlock = unlocked; P.RateUs = rated; });
		g.levelComplete();
		Wait(0.5);
		return g;
	}

	[Fact]
	public void LevelComplete()
	{
		// Completing level 2 with 2 unlocked raises the unlock to 3 and stops time. With RateUs at
		// 0, the rate prompt replaces LevelComplete.
		Complete(2, 2, 0);
		Assert.True(P.LevelUnlock == 3 && Shown("RateUsPanel") && !Shown("LevelComplete") && !Shown("GamePlayPanel") && Shown("NextButton"));
		Assert.Equal(0f, Time.timeScale);
		Complete(2, 2, 1);
		Assert.True(Shown("LevelComplete") && !Shown("RateUsPanel"));
	}

	[Fact]
	public void LevelComplete_UnlocksOnlyFromTheHighestAndHidesNextOnTheLast()
	{
		// Completing a level below the highest unlocked one leaves the unlock at 3. On level 10,
		// the unlock stays at 10 and Next is hidden.
		Complete(1, 3, 1);
		Assert.True(P.LevelUnlock == 3 && Shown("NextButton"));
		Complete(10, 10, 1);
		Assert.True(P.LevelUnlock == 10 && !Shown("NextButton"));
	}

	[Fact]
	public void RatePromptInTheLevel()
	{
		GameManager g = Complete(2, 2, 0);
		// Choosing "later" goes to LevelComplete and keeps RateUs at 0.
		g.btnRateLatter();
		Assert.True(Shown("LevelComplete") && !Shown("RateUsPanel") && P.RateUs == 0);
		Find("RateUsPanel").SetActive(true);
		Find("LevelComplete").SetActive(false);
		Assert.Contains(StorePage, Printed(g.btn_Rate));
		Assert.True(Shown("LevelComplete") && !Shown("RateUsPanel") && P.RateUs == 1);
	}

	[Fact]
	public void NextReplayMainMenu()
	{
		GameManager g = Complete(2, 2, 1);
		g.btn_Next();
		Loads();
		Assert.True(P.Level == 3 && Application.loadedLevel == 2 && Time.timeScale == 1);
		// The object is kept so the test can show Replay builds a new GameManager.
		GameObject old = Find("GameManager");
		UnityEngine.Object.FindObjectOfType<GameManager>().btn_Replay();
		Loads();
		Assert.True(P.Level == 3 && old != Find("GameManager"));
		UnityEngine.Object.FindObjectOfType<GameManager>().btn_MainMenu();
		Loads();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GameOver()
	{
		Open<GameManager>(2, () => P.Level = 1).GameOverFunc();
		// Four frames are not enough for GameOver to appear. The fifth frame shows it.
		Wait(0.4);
		Assert.False(Shown("GameOver"));
		Wait(0.1);
		Assert.True(Shown("GameOver") && !Shown("GamePlayPanel") && Time.timeScale == 0);
	}

	[Fact]
	public void CoinsInTheLevel()
	{
		Open<GameManager>(2, () => { P.Level = 1; P.Coins = 30; });
		Assert.Equal("30", Find("Coins").GetComponent<Text>().text);
	}

	[Fact]
	public void ScoreCoinsAndUnlock()
	{
		// Runs without loading a scene. The score is read as a baseline, so the checks hold
		// whatever the score was before.
		PlayerPrefs.DeleteAll();
		GameManagers m = GameManagers.Instance;
		int score = m.GetScore();
		m.SetScore(120);
		Assert.Equal(score + 120, m.GetScore());
		m.DeductCoins(30);
		// Coins end at the score baseline + 120 − 30.
		Assert.Equal(score + 90, P.Coins);
		P.LevelUnlock = 3;
		// Raises the unlock from 3 to 4 and stores it in the preferences too.
		m.SetLevelUnlock();
		Assert.Equal((4, 4), (m.GetLevelUnlock(), P.LevelUnlock));
	}
}
