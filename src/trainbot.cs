using UnityEngine;

public class trainbot : MonoBehaviour {
    public Vector3 vectr;
    public float speed;
    float y;
	// Use this for initialization
	void Start () {
        vectr = new Vector3(1, 0, 0);
        y = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
  
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
      // Height is pinned to the starting y, so the bot moves only horizontally.
      transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }
}
