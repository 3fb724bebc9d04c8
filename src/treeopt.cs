/*
 * Thins and culls trees tagged TREE around the player. Awake destroys each tree when
 * Random.Range(1, 10) gives 4..9, which is six of nine values. Start activates trees within dist
 * of the player and deactivates the rest. Update then rechecks a sliding window of the array each
 * frame, moving it forward by ten and wrapping to zero.
 */
using UnityEngine;

public class treeopt : MonoBehaviour {

    public GameObject player;
    public float dist;
    public float tupd; 

    GameObject[] gos;
    Vector2[] vs;
    float t;
    int x;

    void Awake() {
        gos = GameObject.FindGameObjectsWithTag("TREE");
        Debug.Log(gos.Length);
        for (int i=0; i < gos.Length; i++)
        {
             int rand = Random.Range(1, 10);
            if (rand >= 4)
            {
                Destroy(gos[i]);

            } 
        }
    }

    void Start () {
        gos = GameObject.FindGameObjectsWithTag("TREE");
        Debug.Log(gos.Length);
        for (int i=0; i < gos.Length; i++)
        {
            if (Vector3.Distance(gos[i].transform.position, player.transform.position) < dist)
            {
               gos[i].SetActive(true);
            }
            else
            {
              gos[i].SetActive(false);
           }
        }
    }

    void Update()
    {
        // Past 1000 entries the list drops its removed trees; trees switched off stay in it.
        if (gos.Length>1000)
        {
            gos = System.Array.FindAll(gos, tree => tree != null);
            Debug.Log(gos.Length);
        }
        // Checks the eleven entries x..x+10, so the last one is checked again as the first of the
        // next window. Setting i to 1000 ends the loop at the array's end.
        for (int i = 0; i <=10; i++)
        {
            if (x + i >= gos.Length)
            { i = 1000;


            }
            else
        if (gos[x + i] != null)
        {
            if (Vector3.Distance(gos[x + i].transform.position, player.transform.position) < dist)
            {
                gos[x + i].SetActive(true);
            }
            else
            {
                gos[x + i].SetActive(false);
            }
        }
        }
        x = x + 10;
        if (x >= gos.Length)
        {
            x = 0;
        }
    }
}
