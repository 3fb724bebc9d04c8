/*
 * Collects the AI components under this object in Awake and switches them as a group. On activates
 * their game objects and Off calls DeActivate on each. Unless firstStation is set, the group
 * starts off.
 */
using UnityEngine;

public class PeopleSpawn : MonoBehaviour 
{
	public AI[] peopleScr;
	Transform camTr;
	public bool firstStation=false;
	
	void Awake () 
	{
		camTr=Camera.main.transform;
		// Filled once, so AI components added later are never switched.
		peopleScr=transform.GetComponentsInChildren<AI>();
		if(firstStation==false) Off();

	}
	
	public void On()
	{
		for(int i=0;i<peopleScr.Length;i++)
		{
			peopleScr[i].gameObject.SetActive(true);
		}
	}

	public void Off()
	{
		for(int i=0;i<peopleScr.Length;i++)
		{
			peopleScr[i].DeActivate();
		}		
	}
}
