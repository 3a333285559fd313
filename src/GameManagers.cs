/*
 * Creates a single shared instance on first use; the class is not a MonoBehaviour. It holds
 * per-level counters such as enemies killed and score, and reads and bumps the "LevelUnlock" key
 * in PlayerPrefs.
 */
using UnityEngine;

public class GameManagers {
	static GameManagers instance;
	public int CurrentLevelNumber; 

	public int TotalScoreToGet;

	public int ScoreObjtained;

	public float TotalEnemy;
 
	public float enemyDie;

	public bool isLoadNextLeve;
	public bool IsPlayerDie;

	public bool isTimeStart;

	GameManagers() {}

	public static GameManagers Instance
	{
		get
		{
			if (instance == null){
				instance = new GameManagers ();
			}
			return instance;
		}
	}

	public void SetLevelUnlock()
	{

		// A missing key reads as 0, so the first call stores 1.
		PlayerPrefs.SetInt ("LevelUnlock", GetLevelUnlock() + 1);

	}
		
	public int GetLevelUnlock()
	{
		
		return PlayerPrefs.GetInt ("LevelUnlock");
	}

	public void SetScore(int Score)
	{
		
		ScoreObjtained += Score;
	}
					
	public void DeductCoins(int coins) {

		PlayerPrefs.SetInt ("Coins", GetScore () - coins);

	}
	public int GetScore()
	{
		return ScoreObjtained;
	}
}
