/*
 * Runs the title screen. Start makes sure a Music_intro object exists and loads it from Resources
 * when it is absent. When play_bt is released, the screen plays the click sound, starts the fade
 * and loads Screen2 once the fader reports InEnd.
 */
using UnityEngine;
using UnityEngine.UI;  

public class Screen1 : MonoBehaviour {

	public AudioClip Butt;
	public ScreenFader screenFader;
	public Camera GUICam;
	private bool play;
	void Start()
	{
		GameObject music=null;
		music = GameObject.Find("Music_intro"); 
		if (music == null) {
			music=Instantiate(Resources.Load("Music_intro",typeof(GameObject))) as GameObject;
			music.transform.position=Vector3.zero;
			music.name="Music_intro";
		}
	}

	void LateUpdate()
	{
		UI.ButtonPick(GUICam,1);
	}
	void Update () {
		UI.ButtonPick(GUICam,0);
		if(UI.button=="play_bt"){
			if(UI.butt==1){
				GetComponent<AudioSource>().PlayOneShot(Butt);
				// Clearing button and butt consumes the click so it fires only once.
				UI.button=null;
				UI.butt=0;
				play=true;
				screenFader.fadeState=ScreenFader.FadeState.In;
			}
		}

		if(screenFader.fadeState==ScreenFader.FadeState.InEnd && play) {
			Application.LoadLevel ("Screen2");
		}
	}
}
