/*
 * When the object named PLAYER enters the trigger, it destroys the object tagged Stations, spawns
 * the prefab and sets the shared static update flag.
 */
using UnityEngine;

public class respawn : MonoBehaviour {
    public GameObject prefab;
    public static bool update;
    public GameObject stations;

    void Awake()
    {
        stations = GameObject.FindGameObjectWithTag("Stations");
    }
    void OnTriggerEnter(Collider other)
    {if(other.name == "PLAYER")
        { stations = GameObject.FindGameObjectWithTag("Stations");
            Destroy(stations);
            Instantiate(prefab);
            stations = GameObject.FindGameObjectWithTag("Stations");
            update = true;
        }
    }
}
