/*
 * Sends a NavMesh agent toward a random object tagged botout and slows its animation while the
 * train is slow. It destroys itself on entering a botout trigger.
 */
using UnityEngine;

public class botout : MonoBehaviour
{
	private UnityEngine.NavMeshAgent agent;
	private Animator animator;
	private GameObject[] Wp;
	bool stay=false;

	void Start ()
	{
		agent = GetComponent<UnityEngine.NavMeshAgent> ();
		Wp = GameObject.FindGameObjectsWithTag ("botout");
		agent.SetDestination (Wp [Random.Range (0, Wp.Length)].transform.position);
		animator = GetComponent<Animator> ();
		agent.speed=2;
	}

	void Update ()
	{
		// A new random target is picked on frames 1, 1001, 2001 and so on.
		if(Time.frameCount%1000==1){
			agent.SetDestination (Wp [Random.Range (0, Wp.Length)].transform.position);
		}

		if(Train.Instance.speed<2)
		{
			if(!stay)
			{animator.speed=0.7f;
				animator.SetInteger("switch", 1 );
			}
		}
		else
		{
			animator.speed=1;
			animator.SetInteger("switch", 0 );
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="botout")
		{
			stay=true;
			Destroy(gameObject);
		}
	}
}
