/*
 * Activates the train matching Global.TrainSelect (0, 1 or 2) and deactivates the other two. Any
 * other value leaves all three as they are. The array needs at least three entries.
 */
using UnityEngine;

public class Selectedtrain : MonoBehaviour
{
    public GameObject[] trains;
    void Start()
    {
        switch (Global.TrainSelect)
        {
            case 0:
                trains[0].SetActive(true);
                trains[1].SetActive(false);
                trains[2].SetActive(false);
                break;
            case 1:
                trains[0].SetActive(false);
                trains[1].SetActive(true);
                trains[2].SetActive(false);
                break;
            case 2:
                trains[0].SetActive(false);
                trains[1].SetActive(false);
                trains[2].SetActive(true);
                break;
        }
    }
}
