/*
 * Upgrade shop row for the engine (type 1) or the brakes (type 2). Awake reads the level ind from
 * PlayerPrefs. Buy spends 100 or 200 of Score for +10 levels, caps the level at 100, saves it and
 * refreshes the TextScore label. Update dims the buy button when the level is maxed or
 * unaffordable, and scales the indicator to ind/100.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : MonoBehaviour {

    public Image indicator;
    public int type;
    public int ind = 0;
    public GameObject btnBuy;
    public GameObject TextS;

	void Awake()
    {
        GameObject.Find("TextScore").GetComponent<Text>().text = "$" + PlayerPrefs.GetInt("Score");
	if(type == 1)
        {
            ind = PlayerPrefs.GetInt("TrainEngine");
        }
	else if(type == 2)
        {
            ind = PlayerPrefs.GetInt("TrainBrakes");
        }
	}
    public void Buy()
    {
        if(type == 1)
        {
            if(ind < 100 && PlayerPrefs.GetInt("Score") >= 100)
            {
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 100);
                // Example: ind 95 becomes 105 and is capped to 100; Control reads the saved value
                // as 100 * 0.001 = 0.1.
                ind += 10;
                if(ind>100)
                {
                    ind = 100;
                }
                PlayerPrefs.SetInt("TrainEngine", ind);
		 GameObject.Find("TextScore").GetComponent<Text>().text = "$" + PlayerPrefs.GetInt("Score");
            }
        }
        else if(type == 2)
        {
            if (ind < 100 && PlayerPrefs.GetInt("Score") >= 200)
            {
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 200);
                ind += 10;
                if (ind > 100)
                {
                    ind = 100;
                }
                PlayerPrefs.SetInt("TrainBrakes", ind);
                GameObject.Find("TextScore").GetComponent<Text>().text = "$" + PlayerPrefs.GetInt("Score");
            }
        }
    }
	void Update () {
        // Uses the same prices as Buy: 200 for type 2 and 100 otherwise.
        if (ind >= 100 || PlayerPrefs.GetInt("Score") < (type == 2 ? 200 : 100))
        {
            btnBuy.GetComponent<Image>().color = new Color(1, 1, 1, 0.333f);
        }
        else
        {
            btnBuy.GetComponent<Image>().color = Color.white;
        }
        indicator.transform.localScale = new Vector3(ind / 100f, 1, 1);
    }
}
