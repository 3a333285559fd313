/*
 * Lets the player pick a level. Start enables the first LevelUnlock level buttons and shows lock
 * overlays on the rest. Picking a level stores its number and loads build scene 2.
 * ItemSelectionMain sets the static changeOccour flag when everything is unlocked, and while it is
 * set Update unlocks every button on each frame. VideoWatched unlocks up to a given level, and
 * btnLocked shows a message for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Being static, this value is shared by all instances and outlives scene loads.
    /// </summary>
    public static bool changeOccour = false;
    [Header("Audio")]
    public AudioClip BtnClickClip;
    private AudioSource srcBtnClick;

    [Header("Panels")]
    public GameObject pleaseWaitPannel;

    public GameObject GameTypePannel;

    public GameObject levelSelectionPannel;

    public GameObject MessagePannel;
    public GameObject mainMenu;

    [Header("Levels Button")]
    public GameObject[] BtnLevels;

    public GameObject[] LevelText;

    public GameObject[] LevelNum;

    [Header("Locked Buttons")]
    public GameObject[] BtnLocked;

    [Header("Video Buttons To Skip")]
    public GameObject[] BtnVideo;

    [Header("Name Of Scenes To Play")]
    public string LevelBasedScene;

    int VideoPosition;

    // Use this for initialization
    void Start()
    {
        srcBtnClick = gameObject.AddComponent<AudioSource>();
        pleaseWaitPannel.SetActive(false);


        for (int i = 0; i < BtnLevels.Length; i++)
        {
            // With LevelUnlock 3, indices 0 to 2 (levels 1 to 3) are playable and the rest are
            // locked. With LevelUnlock 0, all are locked.
            if (i <= Preferences.Instance.LevelUnlock - 1)
            {
                BtnLevels[i].GetComponent<Button>().interactable = true;
                LevelNum[i].SetActive(true);
                LevelText[i].SetActive(true);
                BtnLocked[i].SetActive(false);
            }
            else
            {
                BtnLevels[i].GetComponent<Button>().interactable = false;
                BtnLocked[i].SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (changeOccour == true)
        {


            UnlockedLevels();

        }

    }



    #region Bbuttons

    public void btn_back()
    {

        PlaySound();
        // This line expects a MainMenuScript to exist in the scene.
        FindObjectOfType<MainMenuScript>().playerPopUp.SetActive(true);
        levelSelectionPannel.SetActive(false);
        mainMenu.SetActive(true);
    }

    public void SelectLevelPress(int levelNum)
    {
        PlaySound();
        pleaseWaitPannel.SetActive(true);
        // levelNum is 1-based, which matches levelManager indexing Levels with Level-1.
        Preferences.Instance.Level = levelNum;
        
        SceneManager.LoadScene(2);


    }

    IEnumerator LoadYourAsyncScene()
    {


        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(2);

        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    public void btnLocked()
    {
        // MessagePannel hides after 2 s of scaled time.
        MessagePannel.SetActive(true);
        StartCoroutine(wait());
    }

    public void VideoWatched(int Num)
    {
        // Num is a level number, so its button is Num-1.
        BtnLevels[Num - 1].SetActive(true);
        BtnLevels[Num - 1].GetComponent<Button>().interactable = true;
        // LevelUnlock is set to Num itself, so the next Start enables the buttons for levels 1 to
        // Num.
        Preferences.Instance.LevelUnlock = Num;
        BtnLocked[Num - 1].SetActive(false);
        Debug.Log("Watching Video");
    }

    #endregion


    public void UnlockedLevels()
    {

        for (int i = 0; i < BtnLevels.Length; i++)
        {

            // The button is activated as well as made interactable, covering buttons that were
            // switched off.
            BtnLevels[i].SetActive(true);
            BtnLevels[i].GetComponent<Button>().interactable = true;
            BtnLocked[i].SetActive(false);
        }
    }

    #region AUDIO
    public void PlaySound()
    {
        srcBtnClick.clip = BtnClickClip;
        srcBtnClick.Play();
    }
    #endregion

    IEnumerator wait()
    {
        // The two-second wait uses scaled time.
        yield return new WaitForSeconds(2f);
        MessagePannel.SetActive(false);

    }
}
