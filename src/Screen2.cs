/*
 * Runs the mission menu. Releasing "MoreGames" opens a web page, and releasing a missionN button
 * (N from 1 to 6) stores N in the static mission and starts the fade. When the fader reaches
 * InEnd, the scene GameN is loaded.
 */
using UnityEngine;
using UnityEngine.UI;  

public class Screen2 : MonoBehaviour {

	public AudioClip Butt;
	public ScreenFader screenFader;
	public Camera GUICam;
	/// <summary>
	/// This field is static, so the chosen mission outlives the scene and Screen3 can read it; 0
	/// means no mission has been chosen.
	/// </summary>
	static public int mission=0;
	private LevelContainer lC;

	void Start () {
		lC=FindObjectOfType<LevelContainer> ();
	}

	void LateUpdate()
	{
		UI.ButtonPick(GUICam,1);
	}
	void Update () {
		UI.ButtonPick(GUICam,0);

		if(UI.button=="MoreGames"){
			if(UI.butt==1){
				GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button=null;
				UI.butt=0;
				Application.OpenURL("https://www.google.ru/?gws_rd=ssl");
			}
		}
		for(int n=1;n<=6;n++){
			if(UI.button=="mission"+n && UI.butt==1){
				GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button=null;
				UI.butt=0;
				mission=n;
				screenFader.fadeState=ScreenFader.FadeState.In;
			}
		}

		if(screenFader.fadeState==ScreenFader.FadeState.InEnd && mission!=0) {
			if(mission==1)Application.LoadLevel ("Game1");
			if(mission==2)Application.LoadLevel ("Game2");
			if(mission==3)Application.LoadLevel ("Game3");
			if(mission==4)Application.LoadLevel ("Game4");
			if(mission==5)Application.LoadLevel ("Game5");
			if(mission==6)Application.LoadLevel ("Game6");	
		}
	}
}
