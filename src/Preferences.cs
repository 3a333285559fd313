using UnityEngine;

/// <summary>
/// The saved settings. This is a lazy singleton and not a MonoBehaviour, like GameManagers. Each
/// property is stored in PlayerPrefs under its own name, so "Coins" and "LevelUnlock" are the keys
/// GameManagers writes.
/// </summary>
public class Preferences {
	static Preferences instance;

	Preferences() {}

	public static Preferences Instance
	{
		get
		{
			if (instance == null){
				instance = new Preferences ();
			}
			return instance;
		}
	}

	public int Coins { get { return PlayerPrefs.GetInt ("Coins"); } set { PlayerPrefs.SetInt ("Coins", value); } }

	public int Level { get { return PlayerPrefs.GetInt ("Level"); } set { PlayerPrefs.SetInt ("Level", value); } }

	// A new install has level 1 open.
	public int LevelUnlock { get { return PlayerPrefs.GetInt ("LevelUnlock", 1); } set { PlayerPrefs.SetInt ("LevelUnlock", value); } }

	public int RateUs { get { return PlayerPrefs.GetInt ("RateUs"); } set { PlayerPrefs.SetInt ("RateUs", value); } }

	public int FreeModeVideo { get { return PlayerPrefs.GetInt ("FreeModeVideo"); } set { PlayerPrefs.SetInt ("FreeModeVideo", value); } }

	public int Itemselected { get { return PlayerPrefs.GetInt ("Itemselected"); } set { PlayerPrefs.SetInt ("Itemselected", value); } }

	public int UnlockedAll { get { return PlayerPrefs.GetInt ("UnlockedAll"); } set { PlayerPrefs.SetInt ("UnlockedAll", value); } }

	public int AdsRemoved { get { return PlayerPrefs.GetInt ("AdsRemoved"); } set { PlayerPrefs.SetInt ("AdsRemoved", value); } }

	public string UnlockedItems { get { return PlayerPrefs.GetString ("UnlockedItems", string.Empty); } set { PlayerPrefs.SetString ("UnlockedItems", value); } }

	public bool CheckInternetConnectivity()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
