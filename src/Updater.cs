/*
 * Caches all objects tagged "Station" at Start. It refreshes that list whenever respawn.update is
 * set, then clears the flag.
 */
using UnityEngine;

public class Updater : MonoBehaviour 
{
	public GameObject[] station;
	public GameObject train;
	public GameObject[] trainbot;
	int i;

	void Start () 
	{
		station=GameObject.FindGameObjectsWithTag("Station");
	}
	

	void Update () 
	{
		if (respawn.update==true) {
			station=GameObject.FindGameObjectsWithTag("Station");
			respawn.update=false;
		}
	}

}
