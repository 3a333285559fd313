/*
 * Shows the game mode menu. Start uses FreeModeVideo to show either the free-mode button or its
 * video button. The other callbacks switch between item selection, level selection and this panel,
 * or load the free-mode scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameTypeMain : MonoBehaviour {


    [Header("Panels")]
    public GameObject ItemSelectionPanel;
    public GameObject LeveSelectionPanel;
    public GameObject GameTypePanel;

    [Header("Buttons To Hide")]
    public GameObject btnFreeModeVideo;
    public GameObject btnFreeMode;

    [Header("Name Of Scenes To Play")]
    public string FreeModeScene;
	// Use this for initialization
	void Start () {
        if (Preferences.Instance.FreeModeVideo == 1)
        {
            btnFreeMode.SetActive(true);
            btnFreeModeVideo.SetActive(false);
        }
        else
        {
            btnFreeMode.SetActive(false);
            btnFreeModeVideo.SetActive(true);
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}

	#region BUTTON FOR MENU
	public void BtnBack()
	{
		ItemSelectionPanel.SetActive (true);
		GameTypePanel.SetActive(false);

	}

   public void BtnFreeMode()
    {

        SceneManager.LoadScene(FreeModeScene);

    }

	public void BtnChallengeMode()
	{
		LeveSelectionPanel.SetActive (true);
		GameTypePanel.SetActive(false);
	}

    public void BtnFreeModeVideo()
    {
        // FreeModeVideo of 1 makes later Start calls show the free-mode button. The buttons are
        // swapped here as well because Start has already run.
        Preferences.Instance.FreeModeVideo = 1;
        btnFreeMode.SetActive(true);
        btnFreeModeVideo.SetActive(false);
        Debug.Log("Video Watched");
    }
	#endregion
}
