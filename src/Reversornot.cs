/*
 * When Global.reverse is set at Awake, turns Train to yaw 0 in scene Game2 or to 180 in Game1 and
 * keeps its other angles; other scenes, or the flag being unset, leave it untouched.
 */
using UnityEngine;

public class Reversornot : MonoBehaviour {
    public GameObject ReverseTrain;
    public GameObject Train;
    public GameObject[] meshMain;
    // Use this for initialization
    void Awake () {
	    if (Global.reverse == true) {
            
            if (Application.loadedLevelName == "Game2") {
                Debug.Log("Обратная карта");
                Train.transform.eulerAngles = new Vector3(Train.transform.eulerAngles.x, 0 , Train.transform.eulerAngles.z);
            }
            if (Application.loadedLevelName == "Game1") {
                Debug.Log("Обратная карта");
                Train.transform.eulerAngles = new Vector3(Train.transform.eulerAngles.x, 180, Train.transform.eulerAngles.z);
            }
        }
	}
}
