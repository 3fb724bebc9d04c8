/*
 * Activates every CurrentStation object when the object named PLAYER, looked up in Start, enters
 * this trigger.
 */
using UnityEngine;

public class StationActivator : MonoBehaviour
{
    GameObject trainStart;
    public GameObject[] CurrentStation;
    void Start()
    {
        trainStart = GameObject.Find("PLAYER");
    }

	void OnTriggerEnter(Collider other)
	{
		if (other.name == trainStart.name) {
			foreach (GameObject station in CurrentStation){
				station.SetActive(true);
			}
		}
	}
}
