/*
 * Runs a confirmation screen with back and ok buttons. Start destroys any Music_play object and
 * then makes sure a Music_intro object exists, loading it from Resources if needed. Pressing back
 * fades out and returns to Screen2. Pressing ok fades with the fader's text turned on and loads
 * the scene Game, but only when Screen2.mission is 2.
 */
using UnityEngine;
using UnityEngine.UI;  

public class Screen3 : MonoBehaviour {

	public AudioClip Butt;
	public ScreenFader screenFader;
	public Camera GUICam;
	private bool back,ok;
	void Start()
	{
		GameObject music=null;
		music = GameObject.Find("Music_play"); 
		if (music != null) {
			Destroy(music.gameObject);
			music=null;
		}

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
		if(UI.button=="back_bt"){
			if(UI.butt==1){
				GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button=null;
				UI.butt=0;
				back=true;
				screenFader.fadeState=ScreenFader.FadeState.In;
			}
		}
		else if(UI.button=="ok_bt"){
			if(UI.butt==1){
				GetComponent<AudioSource>().PlayOneShot(Butt);
				UI.button=null;
				UI.butt=0;
				ok=true;
				screenFader.fadeState=ScreenFader.FadeState.In;
				screenFader.textOn=true;
			}
		}

		// back is checked first, so it takes precedence if both flags are set when the fade ends.
		if(screenFader.fadeState==ScreenFader.FadeState.InEnd && back) {
			Application.LoadLevel ("Screen2");
		}
		else if(screenFader.fadeState==ScreenFader.FadeState.InEnd && ok && Screen2.mission==2) {
			Application.LoadLevel ("Game");
		}
	}
}
