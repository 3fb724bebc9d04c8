/*
 * When a collider tagged Player enters, Global.right is set to whether an active object named
 * "Right" exists, and the result is inverted when Global.reverse is set.
 */
using UnityEngine;

public class RightorLeft : MonoBehaviour {

    public bool reverse;

    void OnTriggerEnter (Collider other) {
	    Debug.Log (Global.reverse);
	    
		if (other.tag == "Player") {
			Debug.Log(other.tag);
			if (Global.reverse == false) {
			if (GameObject.Find ("Right")) {

					Global.right = true;
					Debug.Log ("Есть право и едем вперед");

				} else {
					Global.right = false;
					Debug.Log ("нет право и едем вперед");
				}
			} else if (GameObject.Find ("Right")) {
					Global.right = false;
					Debug.Log ("Есть право и едем назад");

				} else {

					Global.right = true;
					Debug.Log ("нет право и едем назад");
				}
		}
	}
}
