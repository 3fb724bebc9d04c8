/*
 * Waits until the object named "PLAYER" is more than 100 units away. It then instantiates the
 * Resources prefab named objname at reP with Euler angles reR, hands it tempExitObj as its AI exit
 * object, and destroys this placeholder.
 */
using UnityEngine;

public class Respavn : MonoBehaviour
{

	public Vector3 reP;
	public Vector3 reR;

	public Transform tempExitObj;
	public string objname;
	float distanceMin;
	GameObject target;

	void Start()
	{
		distanceMin=100f;
		target=GameObject.Find("PLAYER");
	}

	void Update()
	{
		float distance=Vector3.Distance(target.transform.position,this.transform.position);
		if(distance>distanceMin)
		{
			GameObject person1=(GameObject)GameObject.Instantiate(Resources.Load(objname, typeof(GameObject)));
			person1.transform.position=reP;
			person1.transform.eulerAngles=reR;
			// Renaming drops the "(Clone)" suffix that Instantiate adds, so the new object keeps
			// the plain resource name.
			person1.name = objname;
			person1.GetComponent<AI>().exitObj=tempExitObj.gameObject;
			Destroy(this.gameObject);
		}
	}

}
