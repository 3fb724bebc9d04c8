/*
 * Runs one level's game state and result screens, and keeps progress in PlayerPrefs. Start loads
 * the saved level and score for the current location, resets stars and enters Play; only Play and
 * Pause also set Time.timeScale. Win shows the win screen, keeps a best star count per level and
 * raises the finished-level mark. The restart and menu methods save data, reset the time scale and
 * load a scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

	public enum GameState
	{
		Play,
		Pause,
		Win,
		Lose
	}

	[System.Serializable]
	public struct PlayerData
	{
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;

		public int Score;
		public int Star;
	}

	public GameObject screenGame;
	public GameObject screenPause;
	public GameObject screenWin;
	public GameObject screenLose;

	public GameState gameState;
	public PlayerData playerInfo;

	public Sprite[] star;



	// Use this for initialization
	void Start ()
	{

		//Game data
		LoadPlayerData ();
		playerInfo.Star = 0;
		ChangeState ("Play");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameState == GameState.Play) {
		}
	}

	/// <summary>
	/// Unknown names only log a warning and keep the current state; Win and Lose leave
	/// Time.timeScale as it was.
	/// </summary>
	public void ChangeState (string state)
	{
		Debug.Log ("Switch game state to " + state);

		switch (state) {
		case "Play":
			gameState = GameState.Play;
			Time.timeScale = 1;

			break;

		case "Pause":
			gameState = GameState.Pause;
			Time.timeScale = 0;
			break;

		case "Win":
			gameState = GameState.Win;
			break;

		case "Lose":
			gameState = GameState.Lose;
			break;

		default:
			Debug.LogWarning ("STATE NOT FOUND!");
			break;
		}
	}

	public void LevelRestart ()
	{
		SavePlayerData ();
		// Time.timeScale is global and survives the scene load, so it is restored here or the
		// reloaded level would stay frozen after a pause.
		Time.timeScale = 1;
		Application.LoadLevel ("game");
	}

	public void LoadMenu ()
	{
		PlayerPrefs.SetInt ("levels", 0);
		SavePlayerData ();
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}
	
	public void LoadMenulLevel (){
		// The only difference from LoadMenu is that "levels" is stored as 1.
		PlayerPrefs.SetInt ("levels", 1);
		SavePlayerData ();
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}

	public void Lose ()
	{
		Debug.Log ("Lose");
		screenGame.SetActive (false);
		screenLose.SetActive (true);
	}

	public void Win ()
	{
		Debug.Log ("Win " + playerInfo.Star.ToString () + " stars");

		screenGame.SetActive (false);
		screenWin.SetActive (true);

		//Ser stars
		playerInfo.Star = Mathf.Clamp (playerInfo.Star, 0, 3);
		SetLevelStar (playerInfo.Star);
		
		//Next level is not open?
		//Then open it
		if (playerInfo.LevelCurrent > playerInfo.LevelEnded) {
			// This raises LevelEnded only in memory; it reaches PlayerPrefs when a later restart
			// or menu load calls SavePlayerData.
			playerInfo.LevelEnded = playerInfo.LevelCurrent;
		}
		
		// Star was clamped to 0..3, so the star array needs at least four sprites, with index 0
		// for no stars.
		screenWin.transform.Find ("Image").GetComponent<Image> ().sprite = star [playerInfo.Star];
	}
	
	#region Player Data
	
	static Dictionary<string,int> al;
	
	/// <summary>
	/// Level keys get the saved Location integer appended, e.g. Location 2 gives LevelCurrent2, and
	/// an absent Location reads as 0. A missing key leaves that field unchanged, and Score uses one
	/// key for all locations.
	/// </summary>
	private void LoadPlayerData ()
	{
		
		if (PlayerPrefs.HasKey ("LevelCurrent" + PlayerPrefs.GetInt ("Location"))) {
			playerInfo.LevelCurrent = PlayerPrefs.GetInt ("LevelCurrent" + PlayerPrefs.GetInt ("Location"));
		}
		
		if (PlayerPrefs.HasKey ("LevelEnded" + PlayerPrefs.GetInt ("Location"))) {
			playerInfo.LevelEnded = PlayerPrefs.GetInt ("LevelEnded" + PlayerPrefs.GetInt ("Location"));
		}
		
		if (PlayerPrefs.HasKey ("Score")) {
			playerInfo.Score = PlayerPrefs.GetInt ("Score");
		}
	}
	
	private void SavePlayerData ()
	{
		// Writes the same Location-suffixed keys that LoadPlayerData reads; PlayerPrefs.Save
		// flushes them to storage.
		PlayerPrefs.SetInt ("LevelCurrent" + PlayerPrefs.GetInt ("Location"), playerInfo.LevelCurrent);
		PlayerPrefs.SetInt ("LevelEnded" + PlayerPrefs.GetInt ("Location"), playerInfo.LevelEnded);
		PlayerPrefs.SetInt ("Score", playerInfo.Score);
		PlayerPrefs.Save ();
	}
	
	private int GetLevelStar ()
	{
		int stars = 0;
		// The star key has no Location part, e.g. level 5 gives lvl5 in every location.
		string keyName = "lvl" + playerInfo.LevelCurrent.ToString ();
		
		if (PlayerPrefs.HasKey (keyName)) {
			stars = PlayerPrefs.GetInt (keyName);
		}
		
		return stars;
	}
	
	/// <summary>
	/// Keeps the best result: a count lower than or equal to the stored one never overwrites it,
	/// and a first result is always stored.
	/// </summary>
	private void SetLevelStar (int stars)
	{
		int earlierStar = 0;
		string keyName = "lvl" + playerInfo.LevelCurrent.ToString ();
		
		if (PlayerPrefs.HasKey (keyName)) {
			earlierStar = PlayerPrefs.GetInt (keyName);
			if (earlierStar < stars) {
				//Set new record
				PlayerPrefs.SetInt (keyName, stars);
				Debug.Log ("saved stars: ");
				Debug.Log (stars);
			}
		} else {
			PlayerPrefs.SetInt (keyName, stars);
			Debug.Log ("saved stars: ");
			Debug.Log (stars);
		}
	}
	
	#endregion

}
