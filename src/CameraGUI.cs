using UnityEngine;

public class CameraGUI : MonoBehaviour {
	public int x = 0;
	public int y= 0;
	public bool stats = false;
	public GameObject AI;
	public string nextScene=string.Empty;
	
	// Use this for initialization
	public void Awake () {
        // The counts are taken once. y then grows with each spawn but never shrinks.
        GameObject[] nodes = GameObject.FindGameObjectsWithTag("Node");
        
        foreach (GameObject node in nodes) x ++;
        
        GameObject[] agents = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject agent in agents) y ++;
	}

    
	
	// Handle clicks to spawn AI in
	public void Update () {
		if (Input.GetButtonUp("Fire1")) {
			Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
				if (hit.transform.tag == "Ground") {
					// The spawn uses the hit object's own position and rotation, not the clicked
					// point.
					Instantiate(AI, hit.transform.position, hit.transform.rotation);
					y++;
				}	
			}
		}
	}
	// show stats in the corner
	void OnGUI () {
		// next scene button to go to scene stored in nextScene var
		if (GUI.Button (new Rect(Screen.width/128,5,125,20), "Next Scene")) Application.LoadLevel(nextScene);

		// The x offset is integer Screen.width / 128, so 15 px at 1920 wide. These buttons only
		// show text.
		if (stats) {
			if (GUI.Button (new Rect(Screen.width/128,35,200,20), "# if nodes = " + x)) {
			}

			if (GUI.Button (new Rect(Screen.width/128,65,200,20), "# if AI = " + y)) {
			}
		
			if (GUI.Button (new Rect(Screen.width/128,95,200,20), "Left click to spawn more AI")) {
			}
		}
	}
}
