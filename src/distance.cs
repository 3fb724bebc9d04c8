using UnityEngine;

/// <summary>
/// Has no behaviour yet; attaching it only adds a component.
/// </summary>
public class distance : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
