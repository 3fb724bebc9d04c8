/*
 * Deactivates every CurrentStation object when the object named end enters this trigger. Despite
 * its name, trainStart holds that end object.
 */
using UnityEngine;

public class StationDeactivator : MonoBehaviour
{
    GameObject trainStart;
    public GameObject[] CurrentStation;
    void Start()
    {
        trainStart = GameObject.Find("end");
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name == trainStart.name)
        {
            foreach (GameObject station in CurrentStation)
            {
                station.SetActive(false);
            }
        }
    }
}
