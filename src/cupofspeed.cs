/*
 * Toggles a speed limit each time the object named PLAYER enters the trigger. The first pass shows
 * the limit sprite on the engine object and starts the countdown. The next pass hides it, restores
 * the train's speedmax to 300 and resets the countdown to 10 seconds.
 */
using UnityEngine;

public class cupofspeed : MonoBehaviour {

	public float speedmax;
	public float time;
	public GameObject engine;
	public bool first;
	public Train train;
	public bool go;
	float tick;
	public Sprite limitimage;

	// Use this for initialization
	void Start () {
		first = true;
		train = GameObject.Find ("Train").GetComponent<Train> ();
		engine =  GameObject.Find ("engine");
	}
	void OnTriggerEnter(Collider other)
	{if(other.name=="PLAYER")
		{
	if(first)
		{
				Debug.Log("speedlimitON");
				engine.GetComponent<SpriteRenderer>().sprite = limitimage;
				engine.GetComponent<SpriteRenderer>().enabled = true;
				first = false;
				go = true;
	
		}
		else
		{
				Debug.Log("speedlimitOFF");
				engine.GetComponent<SpriteRenderer>().enabled = false;
				first = true;
				train.speedmax = 300;
				time =10;
				go = false;
		}
		}
	}
	// Update is called once per frame
	void Update () {
	if(go){
		time -= Time.deltaTime;
			// In the last five seconds the sprite blinks on a two-second cycle: shown while tick
			// is under 1, hidden past 1.5, reset past 2.
			if(time < 5)
			{
						tick += Time.deltaTime;
						if(tick < 1){
						engine.GetComponent<SpriteRenderer>().enabled = true;
						}
						if(tick > 1.5f){
						engine.GetComponent<SpriteRenderer>().enabled = false;
						}
						if(tick > 2f)
						{
						tick = 0;
						}
			}
			// Once the countdown passes zero, the train's speedmax is set to this trigger's value
			// on every frame while go stays true.
			if(time < 0)
			{
				train.speedmax = speedmax;
			}
	
	}
	}
}
