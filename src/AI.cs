/*
 * Walks a passenger to an exit while Control.control.doorb is set and Train.Instance.speed is
 * under 2, and otherwise halts it. On the first such step with the agent off, an exit is picked
 * from the objects tagged "Point", and the NavMeshAgent and Animator are enabled. The animator
 * integer "switch" is 1 while walking and 0 while halted. Reaching a "Point" trigger scores 30 and
 * deactivates the object.
 */
using UnityEngine;

public class AI : MonoBehaviour
{
	public GameObject ragdoll;
	private GameObject[] possibleNodes;
	public GameObject curNode;
	public int stateAnim;
	private GameObject tempNode;
	private Transform trTrain4;
	private GameObject preNode, newNode;
	public bool doesActions = false; // are they allowed to do actions?
	public bool dontBackTrack = false; // no backing up!
	public GameObject exitObj;
    public GameObject[] exitObjmass;
    public Exit exit1;
    bool exit = false;
	public string Action = "Idle_Combat_Shoulders";
	public string Walk = "Move_Walk225";
	public string Run ="Move_Sprint450";
	public float speed = 0.04f;
	public float damping = 6.0f;
	public bool doesAnimations = true;
	private float distMoveToS = 40;
	private float[] randDistNode = new float[] {0.2f,0.4f,0.8f,0.6f};
	public NavMeshAgent agent;
    Animator animator;
    Animation anim;
    public bool bomj;
    Vector3 tempPos;
	Transform myTr;

    float randomDistCur;
    void OnEnable()
    {

       
        agent = GetComponent<NavMeshAgent>();
		animator = GetComponent<Animator>();
        
		exitObjmass = GameObject.FindGameObjectsWithTag("Point");
    }


    public void DeActivate()
    {
        this.gameObject.SetActive(false);
    }


	
	public void FixedUpdate ()
	{
        if (Control.control.doorb && Train.Instance.speed < 2){



            if (!agent.enabled)
            {
                // The exit is chosen only while the agent is off, so an enabled agent keeps its
                // target until it is disabled again.
                exitObj = Control.control.Closest(exitObjmass, this.gameObject);
                agent.enabled = true;
                animator.enabled = true;
              
            }

			agent.speed = 1f;
			animator.speed = 1;
            animator.SetInteger("switch",1);
            agent.SetDestination(exitObj.transform.position);
          
          
		} else {
			animator.SetInteger("switch",0);


            // The agent is turned off only on frames 1, 21, 41 and so on, so halting can lag by up
            // to 19 frames.
            if (Time.frameCount % 20 == 1 && agent.enabled){
                 agent.enabled = false;
                return;

            }




		}
	}
    void OnTriggerEnter(Collider other) {
        if(other.tag == "Point"){
            Control.AddScore(30);
            DeActivate();
            }
        
    }

}
