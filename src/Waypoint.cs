/*
 * Marks a navigation node that hides its own renderer and, unless manual is set, finds
 * neighbouring objects tagged Node. It does this by casting rays from its position along its local
 * axes up to searchRange and storing each hit in a fixed slot of possibleNodes. Traffic nodes copy
 * the red-light state from a TrafficLight component on trafficLight every five seconds, starting
 * one second after Awake.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {
	 
	/// <summary>
	/// Slots are fixed: 0 forward, 1 back, 2 right, 3 left, 4 up, 5 down. The array must already
	/// hold four entries, or six with VertNode, and a slot with no hit keeps its inspector value.
	/// </summary>
	public GameObject[] possibleNodes;
	public float searchRange = 10f;
	public bool manual = false;
	public bool actionNode = false;
	public bool noCollisions = true;
	public bool VertNode = false;
	public bool trafficNode = false;
	public GameObject trafficLight;
	public bool redLight = false;
	 
	private void TrafficLightCheck()
	{
		// The two checks together copy the component's boolean into redLight.
		if(trafficLight.GetComponent<TrafficLight>().redLight ==true)
		{
			redLight = true;
		}
		if(trafficLight.GetComponent<TrafficLight>().redLight ==false)
		{
			redLight = false;
		}
	}
	
	private void Awake()
	{
		gameObject.GetComponent<Renderer>().enabled = false;
		
		if(trafficNode == true)
		{
			InvokeRepeating("TrafficLightCheck", 1, 5);
		}
		
		if(manual == false)
		{
			// TransformDirection turns the unit axes into world space, so the rays follow the
			// node's rotation.
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			Vector3 right = transform.TransformDirection(Vector3.right);
			Vector3 up = transform.TransformDirection(Vector3.up);
			
			RaycastHit nodeScan;
			
			nodeScan = new RaycastHit();
			{
				// Raycast reports the nearest collider, so a non-Node object in the way blocks any
				// Node behind it.
				if(Physics.Raycast(transform.position, forward, out nodeScan, searchRange) && nodeScan.transform.gameObject.tag == "Node")
				{
					Debug.DrawLine (transform.position, nodeScan.point, Color.red);
					possibleNodes[0] = nodeScan.transform.gameObject;
				}
				
				if(Physics.Raycast(transform.position, -forward, out nodeScan, searchRange) && nodeScan.transform.gameObject.tag == "Node")
				{
					Debug.DrawLine (transform.position, nodeScan.point, Color.red);
					possibleNodes[1] = nodeScan.transform.gameObject;
				}
				
				if(Physics.Raycast(transform.position, right, out nodeScan, searchRange) && nodeScan.transform.gameObject.tag == "Node")
				{
					Debug.DrawLine (transform.position, nodeScan.point, Color.red);
					possibleNodes[2] = nodeScan.transform.gameObject;
				}
				
				if(Physics.Raycast(transform.position, -right, out nodeScan, searchRange) && nodeScan.transform.gameObject.tag == "Node")
				{
					Debug.DrawLine (transform.position, nodeScan.point, Color.red);
					possibleNodes[3] = nodeScan.transform.gameObject;
				}
				if(VertNode == true)
				{
					if(Physics.Raycast(transform.position, up, out nodeScan, searchRange) && nodeScan.transform.gameObject.tag == "Node")
					{
						Debug.DrawLine (transform.position, nodeScan.point, Color.red);
						possibleNodes[4] = nodeScan.transform.gameObject;
					}
					
					if(Physics.Raycast(transform.position, -up, out nodeScan, searchRange) && nodeScan.transform.gameObject.tag == "Node")
					{
						Debug.DrawLine (transform.position, nodeScan.point, Color.red);
						possibleNodes[5] = nodeScan.transform.gameObject;
					}
				}
			}
		}	
		// Collision detection is switched off when noCollisions is false, and this path needs a
		// Rigidbody on the same object.
		if(noCollisions == false)
		{
			GetComponent<Rigidbody>().detectCollisions = false;
		}
	}
}
