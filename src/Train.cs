/*
 * MyComparer orders GameObjects by name. Train is found lazily as a singleton. Start reads the
 * children of "WayPointsGroup" into path and adds box colliders, sized by the saved "Line" value.
 * Update turns trainCar.speedLerpN into sound volume and pitch and a km/h readout, and it deducts
 * score while the speed is above speedmax.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MyComparer : IComparer<GameObject>
{
	public int Compare(GameObject x, GameObject y)
	{
		// Compares names as text, so "10" sorts before "2".
		return x.name.CompareTo (y.name);
	}
}

public class Train : MonoBehaviour 
{
	private static Train _instance;

	public static Train Instance
	{
		get 
		{
			// The first lookup is cached, and it is repeated only if the cached object is gone.
			if(_instance == null)
			{
				_instance = GameObject.FindObjectOfType<Train>();
			}
			return _instance;
		}
	}

	public Control control;
	public GameObject Pointer;
	public Transform[] path;
	private Component[] path4train;

	int i;

	GameObject inst;

	public float speedmax;
	public float speed;

	public AudioSource snd;
	public float CollSize;

	private int speedpenalty=100;

	public trainCar trainCar;

	public Vector3 vPoint;

	void Start () 
	{
		speedmax = 300;
		snd=GetComponent<AudioSource>();
		// Element 0 is the group's own transform, so path takes elements from index 1 on and holds
		// one fewer entry.
		path4train = GameObject.Find("WayPointsGroup").GetComponentsInChildren<Transform>();
		path=new Transform[path4train.Length-1];
		
		if (PlayerPrefs.GetInt("Line")==0)
		{
			for(int i=0;i<path4train.Length-1;i++)
			{
				path4train[i].gameObject.AddComponent<BoxCollider>().size=Vector3.one; 
				path[i]=path4train[i+1].transform;
			}
		}
		else if(PlayerPrefs.GetInt("Line")==1)
		{
			Debug.Log("Line "+PlayerPrefs.GetInt("Line"));
			for(int i=0;i<path4train.Length-1;i++)
			{
				path4train[i].gameObject.AddComponent<BoxCollider>().size=new Vector3(5,5,5); 
				path[i]=path4train[i+1].transform;
			}
		}
		else if(PlayerPrefs.GetInt("Line")==2)
		{
			Debug.Log("Line "+PlayerPrefs.GetInt("Line"));
			for(int i=0;i<path4train.Length-1;i++)
			{
				path4train[i].gameObject.AddComponent<BoxCollider>().size=new Vector3(5,5,5); 
				path[i]=path4train[i+1].transform;
			}
		}		
	}

	void Update () 
	{
		if (Control.control.Pause == false) 
		{
			// Near the minimum value of -2.5, the sound fades toward silence, and otherwise it
			// fades toward full volume.
			if(trainCar.speedLerpN<-2.48f)
			{
				snd.volume=Mathf.Lerp(GetComponent<AudioSource>().volume,0,Time.deltaTime*2f);
			}
			else
			{
				snd.volume=Mathf.Lerp(GetComponent<AudioSource>().volume,1,Time.deltaTime*2f);
			}
			// With speedLerpN at 0, the pitch is 0.3 + 2.5 * 0.75 = 2.175 and the speed is 50. At
			// -2.5, they are 0.3 and 0.
			snd.pitch=0.3f+(trainCar.speedLerpN + 2.5f)*3/4;
			speed = (int)((trainCar.speedLerpN + 2.5) * 20);
			if (speed <= speedmax) 
			{
				Pointer.GetComponent<TextMesh>().text = speed+"km/h";
			} 
			else 
			{
				Pointer.GetComponent<TextMesh>().text = speed+"km/h";
				// Deducts 100 points on every 400th frame, so how often the penalty applies
				// depends on the frame rate.
				if( Time.frameCount%400==1)
				{
					Control.AddScore(-1*speedpenalty);
				}
				Control.control.scoreTextpenalty.text="speed limit penalty";
			}
		} 
		else 
		{
			// While paused, the sound is muted at once instead of faded.
			snd.volume=0f;
		}
	}
}
