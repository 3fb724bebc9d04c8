using UnityEngine;
using System.Collections;

public class LevelUnLocker : MonoBehaviour {
	private string loadLevelNext=string.Empty;

	int timer;
	bool startTimer;
	/// <summary>
	/// Raises "LS" to the progress index of the finished scene; a lower index keeps the stored one.
	/// Reverse runs get their own index, so Game4 reversed stores 8. Other scene names keep the stored value.
	/// </summary>
	public void LevelUnLock(){
		string s = Application.loadedLevelName;
		int lS =PlayerPrefs.GetInt ("LS");
		if (s == "Game1") {

			if(Global.reverse)lS=4;
			else lS=1;
		}
		if (s == "Game2") {
			if(Global.reverse)lS=5;
			else lS=2;
		}
		if (s == "Game3") {
			if(Global.reverse)lS=6;
			else lS=3;
		}
		if (s == "Game4") {
			if(Global.reverse)lS=8;
			else lS=7;
		}
		if (s == "Game5") {
			if(Global.reverse)lS=10;
			else lS=9;
		}


		PlayerPrefs.SetInt ("LS",Mathf.Max(lS, PlayerPrefs.GetInt ("LS")));
		startTimer=true;
	}
	IEnumerator NextLevel()
	{
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel ("Menu3");
	}
	/// <summary>
	/// Counts frames, not seconds: 120 frames after unlock it restores time scale 1 and loads
	/// Menu3.
	/// </summary>
	void Update(){
		if(startTimer){
			timer++;
		}
		if(timer>=120){
			Time.timeScale=1;
			Application.LoadLevel ("Menu3");
		}
	}
}
