/*
 * Alternates a Light between color0 and color1 on a countdown, with redLight tracking which colour
 * is showing. The first switch comes 7 seconds after Awake, and later ones every 10 seconds.
 */
using UnityEngine;

public class TrafficLight : MonoBehaviour
{
	public float Timer;
	public float coolDown;
    public Color color0 = Color.red;
    public Color color1 = Color.green;
	
	// Use this for initialization
	void Awake () {
		GetComponent<Light>().color = color0;
		Timer = 7;
	}
	
	// Update is called once per frame
	void Update () {
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
        }
        // Clamping to exactly 0 is what lets the equality test below fire, since a float that
        // stepped past zero would never equal 0.
        if (Timer < 0)
        {
            Timer = 0;
        }

        if (Timer == 0)
        {
            changeColour();
        }
	}
    public bool redLight = true;

    public void changeColour()
	{
        
        if(redLight)
        {
            GetComponent<Light>().color = color1;
            redLight = false;
        }
        else
        {
            GetComponent<Light>().color = color0;
            redLight = true;
        }
        Timer = 10;
    }
}
