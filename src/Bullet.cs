using UnityEngine;

public class Bullet : MonoBehaviour
{

	public GameObject prefab;

	// Use this for initialization
	void Awake ()
	{
	
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Below height 27 the bullet leaves a prefab copy 5 units above itself.
		if (transform.position.y<27) {

			Instantiate(prefab, transform.position+Vector3.up*5, Quaternion.identity);

			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision col) {

		// Hitting an EnemyShip removes the bullet without spawning anything.
		if (col.gameObject.tag=="EnemyShip") {
			Destroy(gameObject);
		}

	}
}
