/*
 * Loads saved progress from PlayerPrefs when the scene starts: the coin total (pushed into
 * TheGame.instance.totalCoins), twenty candy counts and three best scores. It also starts Game
 * Center and Flurry and forwards score, achievement and leaderboard calls to Game Center. Coin
 * changes follow one path: a caller changes TheGame.instance.totalCoins, SetCoins saves it, and
 * storeCoins refreshes the label. Game Center events fill completedAchievements, and
 * ReportAchievement checks that list so a finished achievement is not sent again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;


public class DataManager : MonoBehaviour
{
	[SerializeField] GameObject 								  pieceManager;  
	public UpdateCoinCount 										  storeCoins;
	[SerializeField] UILabel                                      endGameCoinsLabel;

	public static DataManager									  instance;
	public Hashtable 											  candies;
	public List<string>											  completedAchievements;
	
	public int highGameOrbs;
	public int highGameCoins;
	public int highDistanceTraveled;
		

	void Start ()
	{
		// The singleton is assigned in Start, not Awake, so DataManager.instance stays null until
		// this Start has run.
		instance = this;
		GetUIReferences();		

		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run starts with
		// 0 coins.
		TheGame.instance.totalCoins = GetCoins();
		GetCandies();
		InitializePlugins();
		RestoreHighScores();
	}	


	void GetUIReferences()
	{
		// Spawns the "UI_Droid" prefab from a Resources folder at the origin and does not keep the
		// returned object.
		Instantiate(Resources.Load("UI_Droid"), Vector3.zero, Quaternion.identity);
	}	


	public void SetUpStore()
	{
		TheGame.instance.pieceManger.GetComponent<PieceDisplay>().SetUpStore();
		UpdateCoinsLabels();
	}


	void RestoreHighScores()
	{
		// Each best score defaults to 0 until SaveHighScores first writes it.
		highGameOrbs = PlayerPrefs.GetInt("gameOrbs");
		highGameCoins = PlayerPrefs.GetInt("gamePoints");
		highDistanceTraveled = PlayerPrefs.GetInt("distanceTraveled");
	}


	public void SaveHighScores()
	{		
		// Each stat is compared on its own, so one run can raise one best without the others.
		// Distance is a float compared against the stored int and then truncated: 120.7 beats 120
		// but is stored as 120.
		if(TheGame.instance.gameOrbs > PlayerPrefs.GetInt("gameOrbs"))	PlayerPrefs.SetInt("gameOrbs", TheGame.instance.gameOrbs);
		if(TheGame.instance.gamePoints > PlayerPrefs.GetInt("gamePoints"))	PlayerPrefs.SetInt("gamePoints", TheGame.instance.gamePoints);
		if(TheGame.instance.distanceTraveled > PlayerPrefs.GetInt("distanceTraveled"))	PlayerPrefs.SetInt("distanceTraveled", (int)TheGame.instance.distanceTraveled);
	  
	}		


	public void StoreData(string key, float val)
	{
		PlayerPrefs.SetFloat(key, val);
	}


	public void StoreData(string key, int val)
	{
		PlayerPrefs.SetInt(key, val);
	}	


	/// <summary>
	/// Saves whatever total TheGame already holds, so callers must change totalCoins before calling
	/// this.
	/// </summary>
	public void SetCoins()
	{
		PlayerPrefs.SetInt("Coins", TheGame.instance.totalCoins);
		instance.UpdateCoinsLabels();
	}

	
	public int GetCoins()
	{
		return PlayerPrefs.GetInt("Coins");
	}	


	void GetCandies()
	{
		// A new table on every call keeps Add from throwing on duplicate keys. The loops build 20
		// keys, "Candy1_1" through "Candy5_4", each holding its saved count or 0.
		candies = new Hashtable ();
		for(int i = 1;i<6;i++)
		{
			for(int j = 1;j<5;j++)
			{
				string name = "Candy" + i.ToString() + "_" + j.ToString();
				int val = PlayerPrefs.GetInt(name);
				candies.Add(name, val);				
			}
		}		
	}


	void InitializePlugins()
	{
		Debug.Log("Initializing plugins");
		InitializeGameCenter();
		InitializeFlurry();
	}



	void InitializeEtc()
	{
	}	


	/// <summary>
	/// Subscribed to GameCenterManager.achievementsLoaded. It replaces the list with the
	/// identifiers of completed achievements only.
	/// </summary>
	void AchievementsLoadedHandler (List<GameCenterAchievement> achs )
	{
		Debug.Log("this hit231");
		completedAchievements.Clear();
		foreach( var ach in achs)
		{
			if (ach.completed)
			{				
				Debug.Log(ach.identifier);
				Debug.Log("kfjaeoif");
				completedAchievements.Add(ach.identifier);
			}
		}
	}


	/// <summary>
	/// Subscribed to reportAchievementFinished, so an achievement enters the list only after Game
	/// Center confirms the report.
	/// </summary>
	void ReportAchievementFinished(string achievementId)
	{
		Debug.Log("REPORT ACHIEVEMENT FINISHED");
		Debug.Log(achievementId);
		completedAchievements.Add(achievementId);		
	}


	/// <summary>
	/// A linear search skips ids already in the list. Otherwise the achievement is sent at 100
	/// percent, and the list is not changed until the finished event arrives.
	/// </summary>
	public void ReportAchievement(string ach_id)
	{
		
		foreach(string ach in completedAchievements)
		{
			if(ach == ach_id)
				return;
		}
		GameCenterBinding.reportAchievement (ach_id, 100.0f);
	}


	void InitializeGameCenter()
	{
		// Both event handlers are attached only when Game Center is available.
		if (GameCenterBinding.isGameCenterAvailable ()) 
		{
			Debug.Log("Authenticating player");
			// authenticate the local player
			GameCenterBinding.authenticateLocalPlayer ();
			GameCenterBinding.showCompletionBannerForAchievements ();

			GameCenterManager.achievementsLoaded += AchievementsLoadedHandler;
			GameCenterManager.reportAchievementFinished += ReportAchievementFinished;
		} 
		else 
		{
			Debug.Log ("GameCenter not available");
		}
	}	


	public void SubmitScoreToGameCenter(int score, int distance, int orbs)
	{
		Debug.Log("submitting scores");
		// Each value goes to its own leaderboard id.
		GameCenterBinding.reportScore (score, "TT_Score");
		GameCenterBinding.reportScore (distance, "TT_Distance");
		GameCenterBinding.reportScore (orbs, "TT_Orbs");
	}


	public void OpenGameCenterLeaderboards()
	{
		Debug.Log("Open leaderboards");
		GameCenterBinding.showLeaderboardWithTimeScope( GameCenterLeaderboardTimeScope.AllTime );
	}


	public void OpenGameCenterAchievements()
	{
		Debug.Log("Open achievements");
		GameCenterBinding.showAchievements();
	}


	
	public void PostAchievement()
	{
		Debug.Log("Report achievements");
		// Sends "points_1" at 1 percent progress without checking completedAchievements.
		GameCenterBinding.reportAchievement("points_1", 1.0f);		
	}	


	public void UpdateCoinsLabels()
	{		
		storeCoins.RefreshCoinCount();
	}	


	void ProductListRequestFailed( string errorMessage )
	{
		Debug.Log( "PLRFE: " + errorMessage );
	}	


	void InitializeFlurry()
	{
		FlurryAndroid.onStartSession("FLURRY_API_KEY", false, false);
	}


	public void VideoCoins()
	{		
		Debug.Log("sending stuff to frurry crips");
		MusicManager.instance.StopMenuMusic();
	}


	/// <summary>
	/// Restarts the menu music that VideoCoins stopped, then grants 150 coins, saves them and
	/// refreshes the label. The hash entries are only logged.
	/// </summary>
	void VideoDidFinish( Hashtable hash )
	{
		MusicManager.instance.StartMenuMusic();
		MusicManager.instance.PlayGetCoins();

		Debug.Log("returning hash cuz video finished");
		TheGame.instance.totalCoins += 150;
		SetCoins();
		UpdateCoinsLabels();

		foreach( string key in hash.Keys )
			Debug.Log(key + "::" + hash[key]);
		Debug.Log(".....hash over.....");
	}


	public void MoreGamesButton()
	{
		Debug.Log("moregames hit");
		Application.OpenURL("https://play.google.com/store/search?q=example+game+studio&c=apps");
	}
	
}
