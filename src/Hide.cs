/*
 * Shows this object's renderer only while it is within 100 units of the object named PLAYER,
 * checking the distance every frame.
 */
using UnityEngine;

public class Hide : MonoBehaviour {
	private GameObject player;
	private float distanceMin;

	void Start () {
		player=  GameObject.Find ("PLAYER");
		distanceMin=100;
	}
	
	void Update () {
		float distance =  Vector3.Distance (player.transform.position, transform.position);

		if (distance>distanceMin){
			GetComponent<Renderer>().enabled=false;
		}
		else{
			GetComponent<Renderer>().enabled=true;

		}
	}
}
