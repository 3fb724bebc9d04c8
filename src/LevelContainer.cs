/*
 * Marks menu levels as unlocked up to the saved progress index "LS" and reports whether a given
 * level index is open.
 */
using UnityEngine;

public class LevelContainer : MonoBehaviour {
	public TextMesh[] textLevels;
	public Sprite spriteUnLock;
	public GameObject[] buttonbuy;
	void Start () 
	{
		StartC ();
	}


	public void StartC()
	{
		// With LS = 2, entries 0 to 2 get labels 1 to 3, the unlock sprite and hidden buy buttons,
		// and then buttonbuy[3] is shown, so buttonbuy needs at least LS + 2 entries.
		int lS = PlayerPrefs.GetInt ("LS", 0);

		for (int i = 0; i <= lS; i++) {
			textLevels[i].text=(i+1).ToString();
			SpriteRenderer sr=textLevels[i].transform.parent.GetComponent<SpriteRenderer>();
			sr.sprite=spriteUnLock;
			buttonbuy[i].SetActive(false);
		}

		buttonbuy [lS + 1].SetActive (true);
	}

	public bool GetLockLevel(int i){
		Debug.Log ("Тыкнули:" + i);
		Debug.Log("Статус:"+ PlayerPrefs.GetInt ("LS", 0));
		// Any index up to and including LS counts as unlocked and returns true.
		if (i > PlayerPrefs.GetInt ("LS", 0)) {
			return false;		
		}
		return true;

	}

}
