/*
 * Lets the player browse and unlock items. ItemsList holds one object per item, and the one at
 * index i is shown; next and previous wrap i around the array and refresh the lock UI. Unlocked
 * indices are kept in Preferences.Instance.UnlockedItems as a comma-separated string. showNewItem
 * splits and searches that string, and BtnUnLock appends to it after taking PricesList[i] coins.
 * When UnlockedAll is 1, every item shows as playable. Btnplay stores the choice and opens the
 * game type panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ItemSelectionMain : MonoBehaviour {

	[Header("Item To Buy")]
	public GameObject[] ItemsList;

	[Header("Price For Items")]
	public int[] PricesList;

	[Header("Panels")]
	public GameObject MainMenu;
	public GameObject GameType;
	public GameObject Itemselection;

	[Header("To DeActivate")]
	public GameObject btnUnloack;
	public GameObject btnPlay;
	public GameObject priceImg;
	public GameObject noMoney;
	public GameObject LockImage;
	public GameObject btnUnlockAll;


	/// <summary>
	/// i starts at 0 and indexes both ItemsList and PricesList, so PricesList needs an entry for
	/// every item.
	/// </summary>
	int i;

	string UnlockItems = string.Empty;

	[Header("Texts")]
	public Text TotalCoins;

	public Text Price;

	[Header("Coins on Rewarded Video")]
	public int RewardedCoins = 50;

	List<string> UnlockedItemsList ;



	[Header("Audio Clip")]
	public AudioClip BtnClickClip;
	private AudioSource srcBtnClick;

	// Use this for initialization
	void Start () {

		TotalCoins.text = Preferences.Instance.Coins.ToString();
		// PlaySound uses this source, so button sounds work only after Start has run.
		srcBtnClick = gameObject.AddComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
		TotalCoins.text = Preferences.Instance.Coins.ToString();
    }

	#region Button
	public void btnNext()
	{
		UnlockItems = Preferences.Instance.UnlockedItems;

		UnlockedItemsList = UnlockItems.Split(',').ToList();


		// With 4 items, i of 1 moves to 2, and i of 3 wraps to 0.
		if (i < ItemsList.Length-1) {
			ItemsList [i].SetActive (false);
			i++;
			ItemsList [i].SetActive (true);
		}
		else {
			ItemsList [i].SetActive (false);
			i = 0;
			ItemsList [i].SetActive (true);
		}

		if (Preferences.Instance.UnlockedAll == 1)
		{
			ShowNextUnlockedItem(i);
		}
		else
		{
			showNewItem(i);
		}

		PlaySound ();

	}

	public void btnPrev()
	{
		if (i > 0) {
			ItemsList [i].SetActive (false);
			i--;
			ItemsList [i].SetActive (true);
		}
		else {
			ItemsList [i].SetActive (false);
			// Going back from index 0 wraps to the last item.
			i = ItemsList.Length - 1;
			ItemsList[i].SetActive(true);
		}

		PlaySound ();

		if (Preferences.Instance.UnlockedAll == 1) {
			ShowNextUnlockedItem (i);
		} else {
			showNewItem (i);

		}

	}

	public void BtnMianMenu()
	{
		PlaySound ();
		MainMenu.SetActive (true);
		Itemselection.SetActive(false);
	}

	public void Btnplay()
	{
		PlaySound ();
		Itemselection.SetActive (false);
		GameType.SetActive (true);
		// The stored selection is 1-based: index 0 is saved as 1.
		Preferences.Instance.Itemselected = i + 1;

		Debug.Log ("Item Selected"+ Preferences.Instance.Itemselected );
	}

	public void BtnUnlockAll()
	{
		Preferences.Instance.UnlockedAll = 1;
		Debug.Log ("All Level Unlocked");
		priceImg.SetActive (false);
		btnUnloack.SetActive (false);
		LockImage.SetActive (false);
		btnPlay.SetActive (true);
		// LevelSelection.Update reads this static flag and enables every level button on each
		// frame while it is true.
		LevelSelection.changeOccour = true;
		btnUnlockAll.SetActive(false);
		PlaySound ();
	}

	public void BtnUnLock()
	{
		// With 120 coins and a price of 100, 20 coins remain and the index is recorded. With a
		// price of 150, noMoney shows for two seconds instead.
		if (Preferences.Instance.Coins >= PricesList[i]) {
			Preferences.Instance.Coins = Preferences.Instance.Coins - PricesList[i];

			Preferences.Instance.UnlockedItems = Preferences.Instance.UnlockedItems +","+i;

			priceImg.SetActive (false);
			btnUnloack.SetActive (false);
			LockImage.SetActive (false);
			btnPlay.SetActive (true);


		}
		else {
			
			noMoney.SetActive (true);
			StartCoroutine (wait ());
		}
		TotalCoins.text = Preferences.Instance.Coins.ToString ();
		PlaySound ();
	}

    public void BtnRewardedVideo()
    {
        Preferences.Instance.Coins = Preferences.Instance.Coins + RewardedCoins;
        TotalCoins.text = Preferences.Instance.Coins.ToString();
        PlaySound();
    }
	#endregion

	void showNewItem(int i)
	{

		UnlockItems = Preferences.Instance.UnlockedItems;

		UnlockedItemsList = UnlockItems.Split(',').ToList();
		bool isunlocked = false;

		for (int j = 0; j < UnlockedItemsList.Count; j++) {

			// Matching compares text. "0,2" splits into "0" and "2", so item 2 shows as unlocked
			// and item 1 shows its price.
			if (i.ToString () == UnlockedItemsList [j]) {
				isunlocked = true;
				priceImg.SetActive (false);
				btnUnloack.SetActive (false);
				LockImage.SetActive (false);
				btnPlay.SetActive (true);
				// Returning on the first match means the code after the loop runs only when no
				// entry matched.
				return;

			} 
		}
		if (!isunlocked) {

			priceImg.SetActive (true);
			Price.text = PricesList [i].ToString ();
			btnPlay.SetActive (false);
			btnUnloack.SetActive (true);
			LockImage.SetActive (true);

		}
	}
	void ShowNextUnlockedItem(int i)
	{
		priceImg.SetActive (false);
		btnUnloack.SetActive (false);
		btnPlay.SetActive (true);
		LockImage.SetActive (false);
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds (2f);
		noMoney.SetActive (false);

	}
	public void PlaySound()
	{
		srcBtnClick.clip = BtnClickClip;
		srcBtnClick.Play();
	}
}
