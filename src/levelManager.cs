/*
 * Runs a single level. Start applies the mute flag, records the full timer length, and schedules
 * StoryCreate for two seconds later. StoryCreate activates the chosen level, shows the objective
 * panel, calls the accident's OnPolice, recounts enemies, and schedules the play button for ten
 * seconds later. Story then swaps the intro camera for the main one and enables map markers.
 * Update shows kills over total enemies and runs a countdown that fills the timer image; when time
 * runs out it hides the controls and shows the fail panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelManager : MonoBehaviour {

	[Header("Level To Active")]
	public GameObject[] Levels;

	[Header("Players")]
	public GameObject Players;

	[Header("Spawning points Players")]
	public GameObject[] spawningPoints;

	int curLevel;

	int selectedPlayer;

	public GameObject mainPanel, levelFail, ObjectivePanel,controlerPanel, playBtn, countEnemy, playerH;
    public Camera mainCam;
	public GameObject storyOne;
	public GameObject []  mainParticle;
	public Camera[] cam;
	public string[] imageText;
	public Text textObject;
	public bool TestPlay;
	public int LevelNumber;

	public Image times;
	public float timer =240;
	float totalTime;
	int Minutes;
	int Seconds;
	public AccidentScript accident;
	
	public Text count;

	void Start () {

		// A stored "Sound" of 1 means muted, as in MainMenuScript and GameManager.
		if (PlayerPrefs.GetInt ("Sound", 0) == 1) {

			AudioListener.volume = 0f;

		} else {

			AudioListener.volume = 1;
		}


		totalTime = timer;
		GameManagers.Instance.enemyDie = 0;
		// FindGameObjectsWithTag returns only active objects, so the count is taken again in
		// StoryCreate after the level object is activated.
		GameManagers.Instance.TotalEnemy = GameObject.FindGameObjectsWithTag ("Enemy").Length;
 
		Invoke ("StoryCreate", 2f);


	}


	void StoryCreate() {
		mainCam.gameObject.SetActive (false);
		curLevel = Preferences.Instance.Level;
		selectedPlayer = Preferences.Instance.Itemselected;

		// Level is 1-based: Level 3 activates Levels[2], and cam and mainParticle use the same
		// index.
		Levels [curLevel-1].SetActive(true);
		ObjectivePanel.SetActive (true);
		accident.OnPolice ();
		GameManagers.Instance.TotalEnemy = GameObject.FindGameObjectsWithTag ("Enemy").Length;
		Invoke ("btnPlay", 10f);
		CancelInvoke ("StoryCreate");
	
	}

	void btnPlay() {

		playBtn.SetActive (true);
		CancelInvoke ("btnPlay");
	
	}


	public void Story() {
		ObjectivePanel.SetActive (false);
		storyOne.SetActive (false);
		mainCam.gameObject.SetActive (true);
		mainPanel.SetActive (true);
		cam[Preferences.Instance.Level-1].gameObject.SetActive(false);
		// Unity's bool conversion skips empty slots in mainParticle.
		if (mainParticle[Preferences.Instance.Level-1])
		{
			mainParticle[Preferences.Instance.Level-1].SetActive(true);
		}

		// Only these level numbers show the enemy counter and player health objects.
		if (Preferences.Instance.Level == 4 || Preferences.Instance.Level == 7 || Preferences.Instance.Level == 8 || Preferences.Instance.Level == 10) {

			countEnemy.SetActive (true);
			playerH.SetActive (true);
		}



		MapMarker[] markers = FindObjectsOfType<MapMarker>();
		foreach (MapMarker marker in markers)
		{
			marker.enabled = true;
		}

		cam [Preferences.Instance.Level - 1].gameObject.SetActive (false);

		// With no argument, CancelInvoke cancels every pending Invoke on this behaviour, including
		// a scheduled btnPlay.
		CancelInvoke ();

	}

	void Update() {
		count.text = GameManagers.Instance.enemyDie + "/" + GameManagers.Instance.TotalEnemy;
		OnGameTimer();
	}


	void OnGameTimer()
	{
		
		// Starting from 240, after 30 s timer is 210, the fill is 0.875, Minutes is 3 and Seconds
		// is 30.
		if (timer > 0) {
			timer -= Time.deltaTime;
			times.fillAmount = timer / totalTime;

			Minutes = GetLeftMinutes();
			Seconds = GetLeftSeconds();

		} else if (timer < 0) {

			controlerPanel.SetActive (false);
			Invoke ("OnFail", 2f);

		}


	}

	void OnFail()
	{
		levelFail.SetActive (true);
		CancelInvoke ("OnFail");
	}
	int GetLeftMinutes() {
		return Mathf.FloorToInt(timer / 60f);
	}
	int GetLeftSeconds() {
		// The remainder gives whole seconds from 0 to 59.
		return Mathf.FloorToInt(timer % 60f);
	}

	public void OnLevelSkip()
	{
		// Sets the "skip" key before the rewarded ad is shown.
		PlayerPrefs.SetInt ("skip", 1);
		FindObjectOfType<ShowAds> ().ShowRewardedAd ();
	}


	public void LevelSkipSuccess() {
	
		// Raises Level and reloads this scene, so StoryCreate activates the next level.
		Preferences.Instance.Level++;
		Application.LoadLevel(Application.loadedLevel);
	}
}
