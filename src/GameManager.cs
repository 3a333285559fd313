/*
 * Runs the in-level UI. Start sets the time scale and listener volume from the stored "Sound"
 * flag, and Update copies the coin count into a label every frame. The button callbacks handle
 * next, replay, menu, pause, resume and rating. Other code calls levelComplete or GameOverFunc.
 * Each one starts a coroutine that waits half a second, sets timeScale to 0, and swaps the
 * gameplay panel for a result panel. On completion the coroutine may also raise LevelUnlock, and
 * it uses RateUs to choose between the rate prompt and the complete panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

	[Header("Panels To Hide")]
	public GameObject LevelComplete;
	public GameObject GameOver;
	public GameObject pausePanel;
	public GameObject nextButton;
	public GameObject RateUsPanel;
	public GameObject GamePlayPanel;


	[Header("Total Num of Levels")]
	public int totalLevels;

	public Text TotalCoins;


	bool isLevelComplete = false;

	// Use this for initialization
	void Start()
	{

		// Time.timeScale is global and survives scene loads, so it is reset here because pause and
		// both result coroutines leave it at 0.
		Time.timeScale = 1;

		// A "Sound" value of 1 silences the listener; 0 or a missing key gives full volume.
		if (PlayerPrefs.GetInt("Sound", 0) == 1)
		{
			AudioListener.volume = 0;
			print("on");
		}
		else
		{
			AudioListener.volume = 1;
			print("off");
		}
		AudioListener.pause = false;



	}

	void Update() {

		TotalCoins.text = Preferences.Instance.Coins.ToString();
	}

	#region returns Button

	public void btn_Next()
	{
		// Level is raised before the same scene reloads, so the reloaded level reads the new
		// number.
		Preferences.Instance.Level++;
		Application.LoadLevel(Application.loadedLevel);


	}

	public void btn_MainMenu()
	{

		AudioListener.volume = 0;

		Application.LoadLevel("MainMenu");

	}

	public void btn_Replay()
	{

		Application.LoadLevel(Application.loadedLevel);

	}


	public void btn_pause()
	{

		Time.timeScale = 0;
		AudioListener.volume = 0;
		pausePanel.SetActive(true);
		GamePlayPanel.SetActive(false);
	}

	public void btn_resume()
	{

		Time.timeScale = 1;
		// Resume restores the volume from the stored flag rather than to 1, so a muted player
		// stays muted after pausing.
		if (PlayerPrefs.GetInt("Sound", 0) == 1)
		{
			AudioListener.volume = 0;
		}
		else
			AudioListener.volume = 1;

		pausePanel.SetActive(false);
		GamePlayPanel.SetActive(true);
	}

	public void btn_Rate()
	{
		RateUsPanel.SetActive(false);
		LevelComplete.SetActive(true);
		// Setting RateUs to 1 makes later completions skip the rate prompt.
		Preferences.Instance.RateUs = 1;
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	public void btnRateLatter()
	{
		RateUsPanel.SetActive(false);
		LevelComplete.SetActive(true);
	}

	#endregion


	public void GameOverFunc()
	{
		StartCoroutine(waitGameOver());
	}

	public void levelComplete()
	{

		StartCoroutine(waitlevelComplete());
	}

	IEnumerator waitlevelComplete()
	{
		Debug.Log("Level Complete");
		// WaitForSeconds counts scaled time, so this wait stalls if timeScale is already 0 when
		// the coroutine starts.
		yield return new WaitForSeconds(0.5f);

		// LevelUnlock rises only when the highest unlocked level is beaten. For example, Level 3,
		// LevelUnlock 3 and totalLevels 10 give 4. Replaying level 2 changes nothing, and at 10 it
		// stays 10.
		if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock) {

			if (Preferences.Instance.LevelUnlock < totalLevels) {

				Preferences.Instance.LevelUnlock++;
			}


		}
		Time.timeScale = 0;
        if (Preferences.Instance.RateUs == 0)
        {
            RateUsPanel.SetActive(true);
        }
        else
        {
            LevelComplete.SetActive(true);
        }
		GamePlayPanel.SetActive(false);
		if (Preferences.Instance.Level >= totalLevels)
		{
			nextButton.SetActive(false);
		}
	}

	IEnumerator waitGameOver()
	{
		yield return new WaitForSeconds(0.5f);
		GameOver.SetActive(true);
		GamePlayPanel.SetActive(false);
		Time.timeScale = 0;
	}
}
