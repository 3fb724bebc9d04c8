/*
 * Builds the track and train at scene start: Awake creates the saved line prefab and leaves only
 * the saved train's model active in each cart slot, then Start moves the train and first car to
 * that line's starting waypoint and aims them along the track.
 */
using UnityEngine;

public class InitScript : MonoBehaviour {
    public GameObject[] Lines;
	public GameObject Train;
    public GameObject FirstCar;
    public trainCar MainCar;

    int line;
	int level;
	int train;

    public int[,] LinesLevelsStarts;
	public TrainCartsTypesArray[] TrainCarts;

	void Awake(){
        // Rows are lines and columns are levels minus one; Start fixes level at 1, so only column
        // 0 is read, and it holds 1 in every row.
        LinesLevelsStarts = new int[,] { { 1 , 1 , 700 , 1050, 1500 , 1750, 2100, 2390, 2800, 3150, 3500, 3850, 4200, 4550, 4900 },
                                         { 1 , 54, 120 , 290 , 1350 , 1870, 880 , 500 , 2300, 1650, 1010, 650 , 1780, 2020, 1480 },
                                         { 1 , 230, 350 , 500 , 1410 , 1790, 1920, 1080, 670 , 2290, 940 , 1310, 1740, 2030, 480  }};
      
        line = PlayerPrefs.GetInt ("Line");
		train = PlayerPrefs.GetInt ("Train");

        Instantiate (Lines [line]);

		for (int i = 0; i < TrainCarts.Length; i++) {
			foreach (GameObject trainpart in TrainCarts[i].TrainCartType) {
				trainpart.SetActive (false);
			}
			TrainCarts [i].TrainCartType [train].SetActive (true);
		}
	}

	// Use this for initialization
	void Start () {

        level = 1;

		GameObject SpawnPoint;
        if (line == 0)
            SpawnPoint = GameObject.Find("WayPoint" + LinesLevelsStarts[line, level - 1]);
        else
            SpawnPoint = GameObject.Find("Waypoint" + LinesLevelsStarts[line, level - 1]);


        if (SpawnPoint != null) {
			Train.transform.position = SpawnPoint.transform.position;  
            FirstCar.transform.position = SpawnPoint.transform.position;
            if (line == 0)
            {
                Train.transform.LookAt(GameObject.Find("WayPoint" + (LinesLevelsStarts[line, level - 1] + 1)).transform.position);
                FirstCar.transform.LookAt(GameObject.Find("WayPoint" + (LinesLevelsStarts[line, level - 1] + 1)).transform.position);
                MainCar.i = LinesLevelsStarts[line, level - 1] + 1;
            }
            else
            {
                // The other lines aim at the waypoint five ahead rather than the next one.
                Train.transform.LookAt(GameObject.Find("Waypoint" + (LinesLevelsStarts[line, level - 1] + 5)).transform.position);
                FirstCar.transform.LookAt(GameObject.Find("Waypoint" + (LinesLevelsStarts[line, level - 1] + 5)).transform.position);
                MainCar.i = LinesLevelsStarts[line, level - 1] + 1;
            }


            // The quarter turn comes after LookAt, so Train ends up 90 degrees off its aim while
            // FirstCar is not turned.
            Train.transform.Rotate(Vector3.up * (-90));

            Debug.Log("StartPoint " + LinesLevelsStarts[line, level - 1]);
		}

	}
}
