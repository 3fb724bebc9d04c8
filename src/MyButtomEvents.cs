/*
 * Handles menu buttons: it keeps the saved score under the PlayerPrefs key "Score", shows it in a
 * TextMesh, and routes button names sent to EventDown to panel switches, scene loads and
 * purchases. Start caches the scene's LevelContainer and TrainSelect. buyUP and the BUYs cases use
 * tr, and the level purchases and level buttons use lC, so Start must run before any click. Each
 * purchase checks the stored score, subtracts the price, reads the result back into scoreadd and
 * refreshes the label. Level buttons set Global.currentLVL and Global.reverse before loading
 * "Game1".
 */
using UnityEngine;
public class MyButtomEvents : MonoBehaviour {
	public GameObject Score;
	int scoreadd;
	LevelContainer lC;
	TrainSelect tr;
	
	public GameObject GUI1;
	public GameObject GUI2;
	public GameObject loading;

	void Start () 
	{
		// Turns off the device's screen sleep timeout for the whole app, not only this menu.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Uses 0 when no score has been saved yet.
		scoreadd=PlayerPrefs.GetInt ("Score",0);
		Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
		lC = Object.FindObjectOfType<LevelContainer> ();
		tr = Object.FindObjectOfType<TrainSelect> ();
	}
	/// <summary>
	/// Spends tr.cost[i], cast to int so any fraction is dropped, and saves the current value of
	/// slider i under "Svalue" + selected train + i. For example, train 2 and upgrade 1 give the
	/// key "Svalue21". It then hides buy button i. If the score is too low, nothing changes.
	/// </summary>
	public void buyUP(int i)
	{
		int cost=(int)tr.cost[i];
		if (PlayerPrefs.GetInt ("Score", 0) >= cost) {
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - cost); 
			PlayerPrefs.SetFloat("Svalue"+Global.TrainSelect+i,tr.sliders[i].value);
			scoreadd = PlayerPrefs.GetInt ("Score", 0);
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
			tr.buybutton[i].SetActive(false);
		}
	}
	/// <summary>
	/// Each name is tested with its own if and no else. Only the block whose string matches nameIn
	/// runs, and an unknown name does nothing.
	/// </summary>
	public void EventDown(string nameIn)
	{
		if (nameIn == "playMenu1") {
			GUI2.SetActive (true);
			GUI1.SetActive (false);
		}
		if (nameIn == "playMenu2") {
			// Shows the loading object before the scene load starts.
			loading.SetActive (true);
			Application.LoadLevel ("Game2");
		}
		if(nameIn=="NextTrain")
		{
			// Looks up TrainSelect again here, and this local hides the cached field tr.
			TrainSelect tr = Object.FindObjectOfType<TrainSelect>();
			tr.Next();
		}
		if(nameIn=="PrevTrain")
		{
			TrainSelect tr = Object.FindObjectOfType<TrainSelect>();
			tr.Prev();
		}
		// Back acts only while the scene "Menu3" is loaded.
		if(nameIn=="Back" && Application.loadedLevelName=="Menu3")
		{
			Application.LoadLevel("Menu2");
		}
		if (nameIn == "mag") 
		{
			GameObject.Find("mag").GetComponent<ShowHideMag>().Mag(true);
		}
		// Train indices 0 to 3 each cost 1000. A purchase marks "store" + index as 1 and calls
		// tr.play(). Any other index, or too low a score, does nothing.
		if (nameIn == "BUY")
		{
			switch(Global.TrainSelect)
			{
				case 0:
				case 1:
					if(PlayerPrefs.GetInt ("Score",0)>=1000)
					{
						PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt ("Score", 0) - 1000); 
						scoreadd = PlayerPrefs.GetInt ("Score", 0);
						Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
						PlayerPrefs.SetInt("store"+Global.TrainSelect,1);
						TrainSelect tr = Object.FindObjectOfType<TrainSelect>();
						tr.play();
					}
					break;
				
				case 2:
					if(PlayerPrefs.GetInt ("Score",0)>=1000)
					{
						PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt ("Score", 0) - 1000); 
						scoreadd = PlayerPrefs.GetInt ("Score", 0);
						Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
						PlayerPrefs.SetInt("store"+Global.TrainSelect,1);
						TrainSelect tr = Object.FindObjectOfType<TrainSelect>();
						tr.play();
					}
					break;
					
				case 3:
					if(PlayerPrefs.GetInt ("Score",0)>=1000)
					{
						PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt ("Score", 0) - 1000); 
						scoreadd = PlayerPrefs.GetInt ("Score", 0);
						Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
						PlayerPrefs.SetInt("store"+Global.TrainSelect,1);
						TrainSelect tr = Object.FindObjectOfType<TrainSelect>();
						tr.play();
					}
					break;
			}
		}
		// BUYs1 to BUYs3 do the same as buyUP for indices 0 to 2, but they leave the buy buttons
		// visible.
		if (nameIn == "BUYs1")
		{
			int cost=(int)tr.cost[0];
			if (PlayerPrefs.GetInt ("Score", 0) >= cost) {
				PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - cost); 
				PlayerPrefs.SetFloat("Svalue"+Global.TrainSelect+0,tr.sliders[0].value);
				scoreadd = PlayerPrefs.GetInt ("Score", 0);
				Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
			}
		}
		if (nameIn == "BUYs2")
		{
			int cost=(int)tr.cost[1];
			if (PlayerPrefs.GetInt ("Score", 0) >= cost) {
				PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - cost); 
				PlayerPrefs.SetFloat("Svalue"+Global.TrainSelect+1,tr.sliders[1].value);
				scoreadd = PlayerPrefs.GetInt ("Score", 0);
				Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
			}
		}
		if (nameIn == "BUYs3")
		{
			int cost=(int)tr.cost[2];
			if (PlayerPrefs.GetInt ("Score", 0) >= cost) {
				PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - cost); 
				PlayerPrefs.SetFloat("Svalue"+Global.TrainSelect+2,tr.sliders[2].value);
				scoreadd = PlayerPrefs.GetInt ("Score", 0);
				Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
			}
		}
		
		// Each buyN requires its price and sets "LS" to N. The prices start at 2000 for buy1 and
		// rise by 1000 up to 8000 at buy7, and buy8 to buy10 also cost 8000. For example, a score
		// of 3500 with buy2 passes 3500 >= 3000, sets LS to 2 and leaves 500. lC.StartC is called
		// after the score is saved.
		if (nameIn == "buy1" && PlayerPrefs.GetInt ("Score", 0) >= 2000)
		{
			PlayerPrefs.SetInt ("LS", 1);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 2000); 
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
			lC.StartC ();
		}
		if (nameIn == "buy2" && PlayerPrefs.GetInt ("Score", 0) >= 3000) 
		{
			PlayerPrefs.SetInt ("LS", 2);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 3000); 
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
			lC.StartC ();
		}
		if (nameIn == "buy3" && PlayerPrefs.GetInt ("Score", 0) >= 4000) 
		{
			PlayerPrefs.SetInt ("LS", 3);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 4000); 
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
			lC.StartC ();
		}
		if (nameIn == "buy4" && PlayerPrefs.GetInt ("Score", 0) >= 5000) 
		{
			PlayerPrefs.SetInt ("LS", 4);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 5000);
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
			lC.StartC ();
		}
		if (nameIn == "buy5" && PlayerPrefs.GetInt ("Score", 0) >= 6000) 
		{
			PlayerPrefs.SetInt ("LS", 5);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 6000); 
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
			lC.StartC ();
		}
		if (nameIn == "buy6" && PlayerPrefs.GetInt ("Score", 0) >= 7000)
		{
			PlayerPrefs.SetInt ("LS", 6);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 7000); 
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			// From buy6 on, StartC runs before the label refresh instead of after it.
			lC.StartC ();
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
		}
		if (nameIn == "buy7" && PlayerPrefs.GetInt ("Score", 0) >= 8000) 
		{
			PlayerPrefs.SetInt ("LS", 7);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 8000); 
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			lC.StartC ();
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
		}
		
		if (nameIn == "buy8" && PlayerPrefs.GetInt ("Score", 0) >= 8000) 
		{
			PlayerPrefs.SetInt ("LS", 8);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 8000); 
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			lC.StartC ();
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
		}		
		if (nameIn == "buy9" && PlayerPrefs.GetInt ("Score", 0) >= 8000) 
		{
			PlayerPrefs.SetInt ("LS", 9);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 8000); 
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			lC.StartC ();
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
		}		
		if (nameIn == "buy10" && PlayerPrefs.GetInt ("Score", 0) >= 8000) 
		{
			PlayerPrefs.SetInt ("LS", 10);
			PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) - 8000); 
			scoreadd=PlayerPrefs.GetInt ("Score",0);
			lC.StartC ();
			Score.GetComponent<TextMesh> ().text = scoreadd.ToString ();
		}

		// Level1 always loads. For LevelN with N of 2 or more, the scene loads only when
		// lC.GetLockLevel(N - 1) returns true, but currentLVL and reverse are set either way.
		if (nameIn == "Level1") 
		{
			Global.reverse=false;
			Global.currentLVL = 1;
			Application.LoadLevel ("Game1");
		}
		if (nameIn == "Level2") 
		{
			Global.currentLVL = 2;
			Global.reverse=false;
			if(lC.GetLockLevel(1)==true)
			{
				Application.LoadLevel ("Game1");
			}
		}
		if (nameIn == "Level3") 
		{
			Global.currentLVL = 3;
			Global.reverse=false;
			if(lC.GetLockLevel(2)==true)
			{
				Application.LoadLevel ("Game1"); 
			}
		}
		if (nameIn == "Level4") 
		{
			Global.currentLVL = 4;
			Global.reverse=false;
			// Writes the reverse flag to the log.
			Debug.Log(Global.reverse);
			if(lC.GetLockLevel(3)==true)
			{
				Application.LoadLevel ("Game1"); 
			}
		}
		if (nameIn == "Level5") 
		{
			Global.currentLVL = 5;
			Global.reverse=false;
			Debug.Log(Global.reverse);
			if(lC.GetLockLevel(4)==true)
			{
				Application.LoadLevel ("Game1"); 
			}
		}
		if (nameIn == "Level6") 
		{
			Global.currentLVL = 6;
			// Levels 6 to 10 set reverse to true, while levels 1 to 5 set it to false.
			Global.reverse=true;
			Debug.Log(Global.reverse);
			if(lC.GetLockLevel(5)==true)
			{
				Application.LoadLevel ("Game1"); 
			}
		}
		if (nameIn == "Level7") 
		{
			Global.currentLVL = 7;
			Global.reverse=true;
			Debug.Log(Global.reverse);
			if(lC.GetLockLevel(6)==true)
			{
				Application.LoadLevel ("Game1"); 
			}
		}
		if (nameIn == "Level8") 
		{
			Global.currentLVL = 8;
			Global.reverse=true;
			Debug.Log(Global.reverse);
			if(lC.GetLockLevel(7)==true)
			{
				Application.LoadLevel ("Game1"); 
			}
		}
		if (nameIn == "Level9") 
		{
			Global.currentLVL = 9;
			Global.reverse=true;
			Debug.Log(Global.reverse);
			if(lC.GetLockLevel(8)==true)
			{
				Application.LoadLevel ("Game1"); 
			}
		}
		if (nameIn == "Level10") 
		{
			Global.currentLVL = 10;
			Global.reverse=true;
			Debug.Log(Global.reverse);
			if(lC.GetLockLevel(9)==true)
			{
				Application.LoadLevel ("Game1"); 
			}
		}
	}
}
