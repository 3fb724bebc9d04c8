/*
 * Any trigger entry calls pS.On() when on is set, and pS.Off() otherwise.
 */
using UnityEngine;

public class TriggerPeople : MonoBehaviour 
{
	public PeopleSpawn pS;
	public bool on=true;
	void OnTriggerEnter()
	{
		if(on)
		{
			pS.On();
		}
		else
		{
			pS.Off();
		}
	}
}
