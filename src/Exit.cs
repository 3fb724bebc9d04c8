/*
 * Station trigger. When PLAYER enters, it sets Control.Stantion. When the object named end enters,
 * it clears the flag, shows the door button and calls GbnhZshow.Show. Matching is by name, using
 * objects looked up in Start.
 */
using UnityEngine;
using EasyRoads3Dv3;

[RequireComponent(typeof(Collider))]
public class Exit : MonoBehaviour {

    public GameObject trainStart;
    public GameObject trainEnd;
    public bool exit;

    void Start()
    {
        exit = false;
        trainStart = GameObject.Find("PLAYER");
        trainEnd = GameObject.Find("end");
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name == trainStart.name)
        {
            exit = true;
            Control.Stantion = true;
        }
        else if (other.name == trainEnd.name)
        {
            exit = false;
            Control.Stantion = false;
	    Debug.Log("Show");
            Control.Instance.openDoor.GetComponent<Renderer>().enabled = true;
	    Control.Instance.GbnhZshow.Show();
        }
    }   
}
