/*
 * Runs a train shop screen backed by PlayerPrefs. "Score" holds money, "store"+index marks a
 * bought train, and "Svalue"+train+slot holds each upgrade level. Next and Prev move indexTrain,
 * mirror it into Global.TrainSelect and show that train's two wagons. play() reloads ownership and
 * sets the Buy, Play and slider states, while mag() syncs sliders to saved levels and writes
 * upgrade prices into cost and money. Start must size cost and trainmass before calling either
 * one.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSelect : MonoBehaviour 
{
	public Text Score;
	public GameObject[] TrainsFirstWagon;
	public GameObject[] TrainsSecondWagon;
	public Text TrainNameText;
	public Text TrainCost;

	public static TrainSelect Instance;

	public GameObject[] panels;

	public GameObject buttonNext;
	public GameObject buttonPrev;
	public GameObject Play;
	public GameObject Buy;

	public int[] trainmass;


	public Slider[] sliders;
	public Text[] money;
	public float[] cost;
	public GameObject[] buybutton;


	public int scoreadd = 1000000;
	public int shipspent;
	public Slider Health, Speed, CountGun, Agility;

	
	private int[] trainCosts;
	private string[] trainNames;
    
    int indexTrain = 0;
    public bool IsAmazon;

	public void Awake ()
	{
		Instance = this;
	}

	public void Start ()
	{
        // This runs only when IsAmazon is set: it grants 30000 once, and the IsFirstLaunch flag
        // stops the grant on later launches.
        if(IsAmazon) if (PlayerPrefs.GetInt("IsFirstLaunch", 0) == 0)
            {
                PlayerPrefs.SetInt("IsFirstLaunch", 1);
                PlayerPrefs.SetInt("Score", 30000);
            }
		// These are parallel lists read by indexTrain; for example, index 2 is named "RU-3 Pink"
		// and costs 5000, and index 0 costs 0.
		trainCosts = new int[] { 0, 2000, 5000, 8000, 12000, 16000, 25000};
		trainNames = new string[] { "RU-2", "RU-3 Train", "RU-3 Pink", "RU Hot-rod", "EN Rolling Stock", "US-N Train Yellow", "US-N Train Blue"};


		cost= new float[money.Length];
		trainmass = new int[TrainsFirstWagon.Length];

		scoreadd = PlayerPrefs.GetInt("Score", 0);
		
        // Start always reopens on the first train, so the saved selection and Global.TrainSelect
        // are reset to match indexTrain 0.
        PlayerPrefs.SetInt("Train", 0);
        Global.TrainSelect = 0;
		Score.text = scoreadd.ToString();
		
		TrainsFirstWagon[indexTrain].SetActive(true);
        TrainsSecondWagon[indexTrain].SetActive(true);
		TrainCost.text = trainCosts[indexTrain].ToString();
		TrainNameText.text = trainNames[indexTrain];

		play();

		mag ();
	}
	public void SaveLocalData()
	{
		for(int i = 0; i < Global.ships.Length; i++)
		{
			// String concatenation builds keys such as "Svalue20" for ship 2, slot 0, which are
			// the same keys the sliders use; the values go from PlayerPrefs into Global.ships.
			Global.ships[i].boom = PlayerPrefs.GetFloat("Svalue"+i+0,0);
			Global.ships[i].damage = PlayerPrefs.GetFloat("Svalue"+i+1,0);
			Global.ships[i].range = PlayerPrefs.GetFloat("Svalue"+i+2,0);
			Global.ships[i].bullettime =  PlayerPrefs.GetFloat("Svalue"+i+3,0);
		}
	}
    	void LoadData () {
		for (int i =1; i< trainmass.Length; i++) {
			trainmass[i] = PlayerPrefs.GetInt("store"+i,0);
		}
		// The first train counts as owned whatever is saved, and the others default to 0, meaning
		// not owned.
		trainmass[0] = 1;

	}
	public void BuyShip()
	{
		// The price comes from trainCosts[indexTrain], while the ownership flag goes to
		// "store"+Global.TrainSelect; Start, Next and Prev keep these two indexes equal.
		if(PlayerPrefs.GetInt("Score",0) >= trainCosts[indexTrain])
		{	
			PlayerPrefs.SetInt("Score",	PlayerPrefs.GetInt("Score",0) - trainCosts[indexTrain]);
			scoreadd = PlayerPrefs.GetInt("Score",0);
			Score.text = scoreadd.ToString();
			
			PlayerPrefs.SetInt("store"+Global.TrainSelect,1);
			play();
			mag();
		}
	}

	public void play() {
		LoadData();
		for (int i =0; i< TrainsFirstWagon.Length; i++) {
			// Only the entry equal to Global.TrainSelect changes anything: if it is owned, the
			// sliders unlock and Play shows; if not, the sliders lock and Buy shows.
			if (trainmass[i] == 1) {
				if (i==Global.TrainSelect) {
						for (int j= 0; j < sliders.Length; j++) {
							sliders[j].interactable = true;
						}
					Buy.SetActive(false);
					Play.SetActive(true);
		
				}
			} else{
				if (i==Global.TrainSelect) {
						for (int j= 0; j < sliders.Length; j++) {
					sliders[j].interactable = false;
				
				}
					Buy.SetActive(true);
					Play.SetActive(false);
				}
			}
		}

		for (int j = 0; j < sliders.Length; j++) {
			sliders[j].value = PlayerPrefs.GetFloat("Svalue"+Global.TrainSelect+j,0);
		}

		// For an owned train, slots below maxValue get a buy button and maxed slots lose their
		// price text. For a train not owned, every button is hidden and every price is cleared.
		if (trainmass[Global.TrainSelect] == 1) {
			for (int j = 0; j < sliders.Length; j++) {
		        if (sliders[j].value < sliders[j].maxValue) {
					buybutton[j].SetActive(true);

				} else {	
					money[j].text = null;
				}
			
			}

		} else {
			for (int i = 0; i< sliders.Length; i++) {
				buybutton[i].SetActive(false);
				money[i].text = null;
			}
		}
	}

	public void GetGoldFromVideo ()
	{
		scoreadd = PlayerPrefs.GetInt ("Score", 0);
		// This reads the saved score rather than scoreadd, adds 500 and saves the result back.
		scoreadd += 500;
		
		Score.text = scoreadd.ToString ();
		PlayerPrefs.SetInt ("Score", scoreadd);
	}


	public void Next ()
	{
		indexTrain++;
		TrainCost.text = trainCosts [indexTrain].ToString ();
		TrainNameText.text = trainNames [indexTrain];
        PlayerPrefs.SetInt("Train", indexTrain);
		buttonPrev.SetActive (true);
		
		if (indexTrain == TrainsFirstWagon.Length - 1)
		{
			buttonNext.SetActive (false);
		}
		
		for (int i = 0; i < TrainsFirstWagon.Length; i++) {
			TrainsFirstWagon [i].SetActive (false);
            TrainsSecondWagon [i].SetActive (false);
		}
		
		TrainsFirstWagon [indexTrain].SetActive (true);
        TrainsSecondWagon [indexTrain].SetActive (true);
		
		// Buy is shown provisionally here; play() below resets Buy and Play from ownership.
		Play.SetActive (false);
		Buy.SetActive (true);
		
		
		Global.TrainSelect = indexTrain;
		Debug.Log(Global.TrainSelect);
		mag ();
		
		play ();
		
		for (int i = 0; i < sliders.Length; i++) {
			sliders[i].value = PlayerPrefs.GetFloat("Svalue"+indexTrain+i,0);
		}
		
	}
	
	public void buyUP(int i) {
		
		
		// cost[i] comes from the last mag() call. A purchase only saves level+1; mag() then raises
		// the slider to that level and reprices. For example, level 0 costs 100 and the next level
		// costs 126.
		int costS = (int)cost[i];
		
		
		
		if (PlayerPrefs.GetInt("Score",0) >= costS) {
			PlayerPrefs.SetInt("Score",	PlayerPrefs.GetInt("Score",0) - costS);
			PlayerPrefs.SetFloat("Svalue"+Global.TrainSelect+i,sliders[i].value + 1);
			scoreadd = PlayerPrefs.GetInt("Score",0);
			Score.text = scoreadd.ToString();
			mag ();
			if (sliders[i].value == sliders[i].maxValue) buybutton[i].SetActive(false);
		}
	}
	

	public void Prev ()
	{
		
		indexTrain--;
		TrainCost.text = trainCosts [indexTrain].ToString ();
		TrainNameText.text = trainNames [indexTrain];
        PlayerPrefs.SetInt("Train", indexTrain);
		buttonNext.SetActive (true);
		
		if (indexTrain == 0) buttonPrev.SetActive (false);
		
		for (int i = 0; i < TrainsFirstWagon.Length; i++) {
			TrainsFirstWagon [i].SetActive (false);
            TrainsSecondWagon [i].SetActive (false);
		}
		Debug.Log("indexTrain = "+indexTrain);
		TrainsFirstWagon [indexTrain].SetActive (true);
        TrainsSecondWagon [indexTrain].SetActive (true);
		
		Play.SetActive (false);
		Buy.SetActive (true);
		
		
		Global.TrainSelect = indexTrain;
		Debug.Log(Global.TrainSelect);
		// The key "store" with no index reads 0 when absent, so mag() runs unless a negative value
		// is saved there.
		if (PlayerPrefs.GetInt("store",0) >= 0) {
			mag();	
		}
		play ();

		for (int i = 0; i < sliders.Length; i++) {
			sliders[i].value = PlayerPrefs.GetFloat("Svalue"+Global.TrainSelect+i,0);
		}
		
	}


	void Update(){
	}
    void mag()
    {
        for (int i = 0; i < sliders.Length; i++)
        {
            // Sliders are raised to the saved level but never lowered.
            if (sliders[i].value < PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0))
            {
                sliders[i].value = PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0);
            }
        }

        for (int i = 0; i < money.Length; i++)
        {
            float co = 0;

            // The price is round(j^(j/6) * 100), where j is the saved level + 1: level 0 gives
            // 100, level 1 gives 126 and level 2 gives 173.
            int j = (int)PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0) + 1;
            co += Mathf.Round(Mathf.Pow(Mathf.Pow(j, 1f / 4f), j / (3f / 2f)) * 100);

            cost[i] = co;
            money[i].text = co.ToString();

            if (sliders[i].value < sliders[i].maxValue)
            {
                buybutton[i].SetActive(true);

            }
            else
            {
                buybutton[i].SetActive(false);
                money[i].text = string.Empty;
            }
        }
    }
}
