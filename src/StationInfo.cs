/*
 * Returns nameStation, with nameSt2 on a second line when nameSt2 is not the empty string.
 */
using UnityEngine;

public class StationInfo : MonoBehaviour 
{
	public string nameStation;
	public string nameSt2;
	
	public string GetName()
	{
		if (nameSt2 != string.Empty) 
		{
			return nameStation + "\n" + nameSt2;
		}
		else
			return nameStation;
	}
}
