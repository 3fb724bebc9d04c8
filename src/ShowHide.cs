/*
 * Every frame, btn1 and btn2 are shown if any object in menu is active and hidden otherwise, and
 * SetActive is called only when a state has to change.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour {
	public GameObject[] menu;
	public GameObject btn1;
	public GameObject btn2;

	bool b;
	int i;
	void Update () {


		b = false;
		foreach (GameObject _menu in menu) {
			if (_menu.activeSelf == true) {
				b = true;
			}
		}
		if (b == true) {
			if(btn1.activeSelf == false) btn1.SetActive(true);
			if(btn2.activeSelf == false) btn2.SetActive(true);
		} else {
			if(btn1.activeSelf == true) btn1.SetActive(false);
			if(btn2.activeSelf == true) btn2.SetActive(false);
		}
	}
}
