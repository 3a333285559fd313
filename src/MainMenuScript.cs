/*
 * Runs the main menu. Start applies the stored "Sound" flag to the listener and the on/off icons.
 * It hides the rate and remove-ads buttons when RateUs or AdsRemoved are 1, and it resets the time
 * scale. Update refreshes the coin label and handles the back key: it opens the exit prompt if the
 * game is rated, and the rate prompt if not. Most handlers hide playerPopUp while an overlay is
 * open and show it again on close, unless the language or help screen is still active. Rating and
 * the free-games link first check connectivity and show a no-connection panel for two seconds if
 * it fails.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;

public class MainMenuScript : MonoBehaviour
{

    /// <summary>
    /// The purchase manager is looked up on the first remove-ads press.
    /// </summary>
    private MyIAPManager inapp;

    [Header("Audio Clip")]
    public AudioClip BtnClickClip;
    private AudioSource srcBtnClick;

    [Header("Panels To Hide")]
    public GameObject helpScreen;
    public GameObject MainMenu;
    public GameObject exit_Panel;
    public GameObject rate_Us_Panel;
    public GameObject GameType;
    public GameObject ItemSelection;
    public GameObject LevelSelection;
    public GameObject NoInternetConnect;
    public GameObject privacyPolicy;

    [Header("Buttons to Hide")]
    public GameObject BtnRateUs;
    public GameObject BtnRemoveAds;

    [Header("Texts")]
    public Text TotalCoins;


    public GameObject language;
	public GameObject Store;
	public GameObject SoundONobj;
	public GameObject SoundOffobj;
    public GameObject playerPopUp;
    bool isOpen;
    // Use this for initialization




    void Start() {
		// A stored 1 means muted, so the off icon is shown and the listener is silenced.
		if (PlayerPrefs.GetInt ("Sound", 0) == 1) {
			print ("off");
			BtnOnOff (false);

			AudioListener.volume = 0;
		} else {
			print ("on");
			BtnOnOff (true);
			AudioListener.volume = 1;
		}

        // PlaySound relies on this source, so button sounds work only after Start.
        srcBtnClick = gameObject.AddComponent<AudioSource>();
        TotalCoins.text = Preferences.Instance.Coins.ToString();

        if (Preferences.Instance.RateUs == 1)
        {
			BtnRateUs.SetActive (false);
        }

        if (Preferences.Instance.AdsRemoved == 1)
        {
            BtnRemoveAds.SetActive(false);
        }
        // The time scale is global, and a paused or finished level leaves it at 0.
        Time.timeScale = 1;
    }


	/// <summary>
	/// true shows the on object and hides the off one; false does the reverse.
	/// </summary>
	public void BtnOnOff(bool active) {
		SoundONobj.SetActive(active);
		SoundOffobj.SetActive(!active);
	}

    // Update is called once per frame
    void Update()
    {

        // The input library's Escape check also catches the Android back key, which Unity reports
        // as Escape.
        if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape");
            if (Preferences.Instance.RateUs == 1)
            {
                HideplayerPopUp();
                exit_Panel.SetActive(true);
            }
            else
            {
                rate_Us_Panel.SetActive(true);
                HideplayerPopUp();
            }
        }
        TotalCoins.text = Preferences.Instance.Coins.ToString();
    }

    #region BUTTONS FOR ANDROID
    public void btn_Play()
    {
       
        PlaySound();
		MainMenu.SetActive (false);
		LevelSelection.SetActive (true);
    }

    public void Language()
    {
        HideplayerPopUp();
        language.SetActive(true);
        isOpen = false;

    }


    public void btn_help()
    {
        PlaySound();
        HideplayerPopUp();
        MainMenu.SetActive (false);
        helpScreen.SetActive(true);
        isOpen = false;
    }

    public void help_Back()
    {
        PlaySound();

        MainMenu.SetActive(true);
        ShowplayerPopUp();
        helpScreen.SetActive(false);
    }

    public void HideplayerPopUp()
    {
        // activeInHierarchy is false when a parent is inactive, so in that case the popup's own
        // active flag is left unchanged.
        if (playerPopUp.activeInHierarchy)
        {
            playerPopUp.SetActive(false);
        }
    }
    public void ShowplayerPopUp()
    {
        if (!playerPopUp.activeInHierarchy)
        {
            playerPopUp.SetActive(true);
        }
    }


    public void btn_More_Fun()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        PlaySound();
       
    }


    public void btn_Remove_Ads()
    {
        PlaySound();
        // Unity's bool conversion treats a destroyed MyIAPManager as false, so a fresh lookup runs
        // once the old one is gone.
        if (!inapp || inapp == null)
        {
            inapp = FindObjectOfType<MyIAPManager>();
        }
        // Buys the first configured product ID, passing index 0.
        inapp.BuyProductID(MyIAPManager.purchaseIDController[0].purchaseID, 0);
    }

    public void btn_Rate_Us()
    {


        // RateUs is set, and the button hidden, only when a connection exists. Otherwise the
        // notice shows for two seconds.
        if (Preferences.Instance.CheckInternetConnectivity())
        {

            Debug.Log("In Rate Us");
            Application.OpenURL("market://details?id=" + Application.identifier);
            Preferences.Instance.RateUs = 1;
            BtnRateUs.SetActive(false);
        }
        else
        {
            NoInternetConnect.SetActive(true);
            StartCoroutine(waitInternet());

        }


        PlaySound();

    }

    public void btn_rate_yes()
    {
        PlaySound();
        Preferences.Instance.RateUs = 1;
        Application.OpenURL("market://details?id=" + Application.identifier);
        Debug.Log("In Rate Us");
        rate_Us_Panel.SetActive(false);
        // Language and btn_help both hide the popup. The early return keeps it hidden while either
        // screen is still open.
        if (language.activeInHierarchy || helpScreen.activeInHierarchy) { return; }
        ShowplayerPopUp();
    }

    public void btn_rate_no()
    {
        PlaySound();
        rate_Us_Panel.SetActive(false);
        if (language.activeInHierarchy || helpScreen.activeInHierarchy) { return; }
        ShowplayerPopUp();
    }

    public void btn_Exit()
    {
        PlaySound();
        HideplayerPopUp();
        exit_Panel.SetActive(true);
    }

    public void btn_Exit_Yes()
    {
        PlaySound();
        Debug.Log("Exit");
        Application.Quit();
    }

    public void btn_Exit_No()
    {
        PlaySound();
        exit_Panel.SetActive(false);
        if (language.activeInHierarchy || helpScreen.activeInHierarchy) { return; }
        ShowplayerPopUp();
    }

    public void btn_PrivacyPolicy()
    {
        PlaySound();
        privacyPolicy.SetActive(true);
        // When the language or help screen is open the popup is already hidden, so the hide below
        // is skipped.
        if (language.activeInHierarchy || helpScreen.activeInHierarchy) { return; }
        HideplayerPopUp();
    }

    public void btn_Yes() {
        // Opens the policy document, then closes the prompt.
        Application.OpenURL("https://docs.google.com/document/d/PRIVACY_POLICY_DOCUMENT_ID/edit");
        privacyPolicy.SetActive(false);
        if (language.activeInHierarchy || helpScreen.activeInHierarchy) { return; }
        ShowplayerPopUp();
    }

    public void btn_No() {
        privacyPolicy.SetActive(false);
        if (language.activeInHierarchy || helpScreen.activeInHierarchy) { return; }
        ShowplayerPopUp();
    }

    public void get_Free_Games()
    {

        if (Preferences.Instance.CheckInternetConnectivity())
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
        else
        {
            NoInternetConnect.SetActive(true);
            StartCoroutine(waitInternet());

        }
        
        PlaySound();
    }
	#endregion

	#region AUDIO
	public void PlaySound()
	{
		srcBtnClick.clip = BtnClickClip;
		srcBtnClick.Play();
	}
	#endregion

    IEnumerator waitInternet()
    {
        // Uses scaled time, which Start has set to 1.
        yield return new WaitForSeconds(2f);
        NoInternetConnect.SetActive(false);

    }

	public void BackFromStore() {
		ItemSelection.SetActive (true);
		Store.SetActive (false);
	}

	public void StoreClick() {
		ItemSelection.SetActive (false);
		Store.SetActive (true);
	}

	/// <summary>
	/// SoundON mutes. It stores 1, which every Start in the game reads as silent, and shows the off
	/// icon.
	/// </summary>
	public void SoundON() {
		BtnOnOff (false);
		PlayerPrefs.SetInt ("Sound", 1);
		AudioListener.volume = 0f;
	}

	/// <summary>
	/// SoundOFF stores 0, which restores full volume on later scene starts.
	/// </summary>
	public void SoundOFF() {

		BtnOnOff (true);
		PlayerPrefs.SetInt ("Sound", 0);
		AudioListener.volume = 1f;
	}
}
