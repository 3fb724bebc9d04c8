/*
 * Looks up the object named PLAYER once in Start, then each frame compares its distance from this
 * object against a 150-unit threshold.
 */
using UnityEngine;

public class Hide1 : MonoBehaviour {
	public GameObject man1;
	public GameObject man2;
	public GameObject man3;
	public GameObject man4;
	private float distanceMin;
	private GameObject target;

	void Start () {
		distanceMin=150;
		target=  GameObject.Find ("PLAYER");

	}
	
	void Update () {
		float distance =  Vector3.Distance (target.transform.position, transform.position);

		if (distance>distanceMin ){

		}
	}
}
