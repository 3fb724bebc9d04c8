/*
 * Activates pointZ[0] when Global.reverse is set and pointZ[1] otherwise, and turns the other one
 * off.
 */
using UnityEngine;

public class Reversgame5 : MonoBehaviour {
	public GameObject[] pointZ;

	void Start () {
		if (Global.reverse == true) {
			pointZ [0].SetActive (true);
			pointZ [1].SetActive (false);
		} else {
			pointZ [0].SetActive (false);
			pointZ [1].SetActive (true);

		}
	}

}
