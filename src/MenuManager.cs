/*
 * Drives the level select menu: it loads per-location progress, game mode and location from
 * PlayerPrefs into playerInfo, switches between the main, locations and levels panels, draws each
 * level button as locked, next or completed, and saves progress before loading a level or survival
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
	#region VARIABLES
	//*****************************
	public const int mainMenuSelector = 0;
	public const int locationsSelector = 1;
	public const int levelsSelector = 2;
	//*****************************

	bool isSurvival = false;

	public RectTransform MainMenu;
	public RectTransform LocationsMenu;
	public RectTransform LevelMenu;
	public Sprite blocked,unlocked;
	public Sprite[]star;
	public GameObject[] lvlButtons;
	public GameObject[] locationButtons;
	public GameObject textLoading;

	//Данные игрока *****************
	public PlayerData playerInfo;
	//*******************************
	#endregion

    void Start() {
		// Both arrays are sized to the number of location buttons, so every location index used
		// later must stay below that count; entries with no saved key stay 0.
		playerInfo.LevelsCurrent = new int[locationButtons.Length];
		playerInfo.LevelsEnded = new int[locationButtons.Length];

		LoadPlayerData ();
		// If the "levels" key is absent, no panel is selected and each panel keeps its scene
		// state; a value of 1 opens the levels panel once and is then reset to 0.
		if (PlayerPrefs.HasKey ("levels")) {
			if (PlayerPrefs.GetInt ("levels", 0) == 1) {
				SelectMenu (levelsSelector);
				UpdateStars (lvlButtons.Length);
				PlayerPrefs.SetInt ("levels", 0);
			} else {
				SelectMenu (mainMenuSelector);
			}
		}
    }
	void SelectMenu(int i){
		LevelMenu.gameObject.SetActive (i == levelsSelector);
		LocationsMenu.gameObject.SetActive (i == locationsSelector);
		MainMenu.gameObject.SetActive (i == mainMenuSelector);
	}


	void LoadPlayerData(){
		for(int i = 0; i< locationButtons.Length; i++){
			if (PlayerPrefs.HasKey ("LevelCurrent" + i)) {
				playerInfo.LevelsCurrent [i] = PlayerPrefs.GetInt ("LevelCurrent" + i);
			}

			if (PlayerPrefs.HasKey ("LevelEnded" + i)) {

				playerInfo.LevelsEnded [i] = PlayerPrefs.GetInt ("LevelEnded" + i);
			} else {
				playerInfo.LevelsEnded [i] = 0;
			}
		}

			// Score is read here, but SavePlayerData does not write it.
			if (PlayerPrefs.HasKey ("Score")) 			playerInfo.Score = PlayerPrefs.GetInt ("Score");
			if (PlayerPrefs.HasKey ("GAMEMODE")) 		playerInfo.GAMEMODE = PlayerPrefs.GetInt ("GAMEMODE");
			if (PlayerPrefs.HasKey ("Location")) 		playerInfo.Location = PlayerPrefs.GetInt ("Location");
	}

	public void SetGameMode(int mode){
		playerInfo.GAMEMODE = mode;
	}

	public void SelectLocation(int locNum){
		playerInfo.Location = locNum;
		UpdateStars (lvlButtons.Length);

	}


	void SavePlayerData(){
		for(int i = 0; i< locationButtons.Length; i++){
			PlayerPrefs.SetInt ("LevelCurrent" + i, playerInfo.LevelsCurrent [i]);
			PlayerPrefs.SetInt ("LevelEnded" + i, playerInfo.LevelsEnded [i]);
		}
			PlayerPrefs.SetInt ("GAMEMODE", playerInfo.GAMEMODE);
			PlayerPrefs.SetInt ("Location", playerInfo.Location);
	}


	public void LoadLevel (int levelID){
		int location = playerInfo.Location;
		// A level opens only if it is at most one past the last finished level and within
		// LevelsMax; with LevelsEnded 3 and LevelsMax 10, levelID 4 loads and 5 is ignored.
		if (levelID <= playerInfo.LevelsEnded [location] + 1 && levelID <= playerInfo.LevelsMax[location]) {
			playerInfo.LevelsCurrent [location] = levelID;

			SavePlayerData ();	           // Сохранить данные об игроке

            textLoading.GetComponent<Text> ().enabled = true;
			textLoading.SetActive (true); // включаем плашку Loading...

			Debug.Log ("Loading level " + levelID + " in location " + location);

			// The scene is chosen by location alone, "level" plus location plus one, so location 0
			// loads "level1"; the chosen level is recorded only in the saved LevelCurrent key.
			Application.LoadLevel ("level"+(playerInfo.Location+1));
		}
	}

	public void SwitchSurvival(bool on){
		isSurvival = on;
	}


	public void LoadSurvival (){
		int location = playerInfo.Location;
		Debug.Log ("SURVIVAL MODE ACTIVATED");

		playerInfo.LevelsCurrent [location] = 10;   // Устанавливаем выбранный уровень как следующий для закрытых уровней
					
		SavePlayerData ();	           // Сохранить данные об игроке

        textLoading.SetActive (true); // включаем плашку Loading...
		
		// Survival loads a "game" scene rather than a "level" scene, numbered the same way by
		// location plus one.
		Application.LoadLevel ("game"+(playerInfo.Location+1));
	}

	void UpdateStars(int n){
		int location = playerInfo.Location;
		for (int i = 0; i < n; i++) {
			// Buttons count from 0 while LevelsEnded counts finished levels, so with LevelsEnded
			// 2, buttons 0 and 1 are completed, button 2 is next and buttons from 3 on are locked;
			// LevelsMax also locks any index at or above it.
			if (i > playerInfo.LevelsEnded [location]  || i >= playerInfo.LevelsMax[location]) 
			{//Это закрытый уровень
				lvlButtons [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [4]; // Ставим пустую звезду
				lvlButtons [i].transform.FindChild ("Text").gameObject.SetActive (false); // Выключаем надпись
				lvlButtons [i].GetComponent<Image> ().sprite = blocked; // Изменяем фон 
			} else if (i == playerInfo.LevelsEnded [location]) { // Это следующий доступный для прохождения уровень
				lvlButtons [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [0]; // Ставим пустую желтую звезду
				lvlButtons [i].transform.FindChild ("Text").gameObject.SetActive (true); // Включаем надпись
				lvlButtons [i].GetComponent<Image> ().sprite = unlocked; // Изменяем фон
			} else { // Это пройденный уровень
				int starsNum = 0;
				 // The key is the one GameManager stores: "lvl" plus the level number.
				 string levelToLoad = "lvl" + (i + 1);
				if (PlayerPrefs.HasKey (levelToLoad)) {// проверяем наличие информации об уровне в PlayerPrefs
					starsNum = PlayerPrefs.GetInt (levelToLoad);
				}
				// A saved star count outside 0 to 3 leaves the button's star sprite unchanged, and
				// star[4] is kept for locked levels.
				if (starsNum >=0 && starsNum < 4) {
					lvlButtons [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [starsNum]; // Ставим звезду с нужным кол-вом очков
				}
				lvlButtons [i].transform.FindChild ("Text").gameObject.SetActive (true); // Включаем надпись
				lvlButtons [i].GetComponent<Image> ().sprite = unlocked; // Изменяем фон 
			}
		}
	}

	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}
}
