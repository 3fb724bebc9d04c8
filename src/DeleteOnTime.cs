/*
 * Destroys its own GameObject about one second after it awakes.
 */
using UnityEngine;

public class DeleteOnTime : MonoBehaviour
{
	float t;
	void Awake ()
	{
		t = 1.0f;
	}
	
	void Update ()
	{
		t-=Time.deltaTime;
		if (t<0) {
			Destroy(gameObject);
		}
	}
}
