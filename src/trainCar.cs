/*
 * Moves train cars along a looping path of Transforms taken from trainScr. Start unparents the car
 * and its model (TrainObj), aims each path node at the next, and then places the car. Player cars
 * are placed by role, line and indexer; bot leaders go to a random node, with their trailing car
 * two nodes back. In FixedUpdate an engine car steps from node to node at a speed eased toward
 * Control.control.accelerationT, plays brake and start sounds, and adjusts the camera field of
 * view, while a non-engine car trails its target. Triggers on the car named "PLAYER" switch map
 * direction, set Global.right and apply signal penalties.
 */
using UnityEngine;

public class trainCar : MonoBehaviour
{

    public GameObject target;
    public Train trainScr;
    public bool engine;
    public bool MainEngine;
    bool oneshot = false;
    public float distanceMin;
    public GameObject TrainObj;
    public AudioSource  audiobrakes;
    public AudioSource audiost;
    int timesnd= 0;
    bool sndbrk = false;
    bool playsndst = true;
    public float enginepower;
    public float acceleration;
    public float capacity;
    public float breaker;
    public float disctance;
    public GameObject[] trains;

    public bool bot;//находится ли этот трейн игрока или бота
    public int indexer;//индекс бота рассчитывает какой от машниста доступен и исходя от этого расстояние до первого
    public bool end;
    Transform myTr;
    public bool LeftOrRight;
    public GameObject FirstPoint;
    public bool FrontOrBack;
    public bool FrontOrBackC;
    public GameObject selectpath;
    SemaforManager semaforManager;
    ControlAddon contrAddon;

    public float wantedangle;
    public float smoothRot = 2f, rotCorrector = 1f, trainDistCorrector = 3f;
    public Quaternion BufferRotation;
    public GameObject bonustranform;
    public bool IsBonusTrain;
    public int i = 1;
    public Transform[] path;
    public GameObject RightGlow, LeftGlow;
    int sempenalty = 100;

    public float speedLerpN = -2.5f, timeLerp = 0.2f;
    static trainCar tc;


    void Start()
    {
        transform.parent = null;
        TrainObj.transform.parent = null;


        // Each node faces the next one, so its rotation gives the track heading that FixedUpdate
        // slerps toward; the last node is aimed at node 0 later in Start.
        for (int ik = 0; ik < trainScr.path.Length - 1; ik++)
        {
            trainScr.path[ik].LookAt(trainScr.path[ik + 1]);
        }

        int line = PlayerPrefs.GetInt("Line");
       
        path = trainScr.path;


        if (!bot)
        {         
            // Player cars start at node 15, and trailing cars count back from it by indexer.
            i = 15;
            tc = this;
            myTr = transform;
            if (MainEngine) 
            {
                for (int k=0; k<trains.Length; k++)
                {
                    if(k==Global.TrainSelect)  
                    {
                        trains[k].SetActive(true);  
                    }
                    else
                    {
                        trains[k].SetActive(false);  
                    }
                }
                transform.position = trainScr.path[i].position; 
                
            }
            else if (!end)
            {
                for (int k=0; k<trains.Length; k++)
                {
                    if(k==Global.TrainSelect)  
                    {
                        trains[k].SetActive(true);  
                    }
                    else
                    {
                        trains[k].SetActive(false);  
                    }
                }

                if(IsBonusTrain)
                {
                    switch (line)
                    {
                        case 0:
                        //episode 1
                        int indexpath = i - (indexer*8);
                        if (indexpath < 0)
                        {
                            indexpath += path.Length;
                        }
                        transform.position = path[indexpath].position;
                        break;
                        
                        case 1://episode 2
                        indexpath = i - (indexer*1);
                        if (indexpath < 0)
                        {
                            indexpath += path.Length;
                        }
                        // transform.forward here is the car's heading before the LookAt calls
                        // further down.
                        transform.position = path[indexpath].position - (transform.forward * indexer*4);
                        break;

                        case 2://episode 3
                        indexpath = i - (indexer*1);
                        if (indexpath < 0)
                        {
                            indexpath += path.Length;
                        }
                        transform.position = path[indexpath].position - (transform.forward * indexer*4);
                        break;
                    }

                }
                else
                {
                switch (line)
                {
                case 0:
                //episode 1
                int indexpath = i - (indexer*9);
                if (indexpath < 0)
                {
                    indexpath += path.Length;
                }
                transform.position = path[indexpath].position;
                break;
                
                //episode 2
                case 1:
                indexpath = i - (indexer*2);
                if (indexpath < 0)
                {
                    indexpath += path.Length;
                }
                transform.position = path[indexpath].position + (transform.forward*indexer*6);
                break;
                
                //episode 3
                case 2:
                indexpath = i - (indexer*2);
                if (indexpath < 0)
                {
                    indexpath += path.Length;
                }
                transform.position = path[indexpath].position;
                break;
                
                }
                }
            }
            else
            {
                // The end car sits 75 units along negative x from node 15.
                transform.position = path[i].position + new Vector3(-25, 0,0)*3;
            }

            semaforManager = FindObjectOfType<SemaforManager>();
            contrAddon = FindObjectOfType<ControlAddon>();
            speedLerpN = -2.5f;
            // wantedangle records the heading toward node 1 before the car is turned to face node
            // 16.
            transform.LookAt(trainScr.path[1]);
            wantedangle = transform.eulerAngles.y;
            trainScr.path[trainScr.path.Length - 1].LookAt(trainScr.path[0]);
            transform.LookAt(trainScr.path[i + 1]);
            TrainObj.transform.position = transform.position;
            TrainObj.transform.LookAt(bonustranform.transform);
        }
        else if (!IsBonusTrain)
        {
               // Integer Random.Range excludes its upper bound, so for 40 nodes i falls between 20
               // and 29, and i-2 and i+1 stay inside the path.
               i = Random.Range(trainScr.path.Length / 2, trainScr.path.Length-trainScr.path.Length/4);
               tc = this;
               myTr = transform;
                transform.position = trainScr.path[i].position;
           
                wantedangle = transform.eulerAngles.y;
                transform.LookAt(trainScr.path[i + 1]);
                TrainObj.transform.position = transform.position;
                TrainObj.transform.LookAt(bonustranform.transform);
                // The car referenced by bonustranform is placed two nodes behind and takes that
                // node index as its own i.
                bonustranform.transform.position = trainScr.path[i-2].position;
                bonustranform.GetComponent<trainCar>().i = i-2;
            
        }
    }



    void FixedUpdate()
    {
        // Nothing moves while Control.Instance.Pause is set.
        if (!Control.Instance.Pause)
        {
            if (engine)
            {
                timesnd--;
                // At the last node the index wraps back to 1.
                if (i == path.Length-1)
                {
                    i = 1;
                }
                else
                {
                    disctance = (transform.position - path[i].position).magnitude;
                    transform.rotation = Quaternion.Slerp(transform.rotation, path[i].rotation, Time.deltaTime * 2);

                    // A node counts as reached within 2 units, so the car aims at the next node
                    // before arriving exactly.
                    if (disctance < 2f)
                    {
                        i++;
                    }

                }
                // timeLerp scales how fast speed follows the throttle: with the default 0.2 the
                // gap shrinks by 0.2% per fixed step, and braking uses Control.control.breaker
                // instead.
                if (Control.Butt_stop) timeLerp = Control.control.breaker;
                else timeLerp = 0.2f;
                speedLerpN = Mathf.Lerp(speedLerpN, Control.control.accelerationT,
                                               0.01f * timeLerp);
                // A lerp only approaches its target, so near a full stop speedLerpN is snapped to
                // exactly -2.5.
                if (speedLerpN < -2.48f && Control.control.accelerationT < -2.4f) speedLerpN = -2.5f;
                // The field of view drifts wider while accelerationT is positive, up to about 100,
                // and narrower while it is negative, down to about 60; widening runs six times
                // faster.
                if (Control.control.cam.fieldOfView > 60 && Control.control.accelerationT < 0) Control.control.cam.fieldOfView = Mathf.Lerp(Control.control.cam.fieldOfView, Control.control.cam.fieldOfView + Control.control.accelerationT, Time.deltaTime);
                if (Control.control.cam.fieldOfView < 100 && Control.control.accelerationT > 0) Control.control.cam.fieldOfView = Mathf.Lerp(Control.control.cam.fieldOfView, Control.control.cam.fieldOfView + Control.control.accelerationT, Time.deltaTime * 6);
                TrainObj.transform.position = target.transform.position;
                // Brake and start sounds alternate. The brake sound needs sndbrk armed by a start
                // sound and an expired cooldown of 1000 fixed steps counted by timesnd, and
                // playing it re-arms the start sound.
                if (speedLerpN > Control.control.accelerationT && !bot && speedLerpN < -2.3f && sndbrk == true && timesnd < 0)
                {
                    Debug.Log("break");
                    audiobrakes.Play();
                    timesnd = 1000;
                    sndbrk = false;
                    playsndst = true;
                }
                if (!bot && speedLerpN < Control.control.accelerationT && playsndst == true && speedLerpN > -2.3f)
                {
                    sndbrk = true;
                    audiost.Play();
                    playsndst = false;
                }
                // A speedLerpN of -2.5 means stopped, and the step is enginepower * (speedLerpN +
                // 2.5). For example, -2.0 moves 0.5 * enginepower per fixed step, and steps under
                // 0.06 * enginepower are skipped.
                if (speedLerpN > -2.44f)
                {
                    transform.position = Vector3.MoveTowards(transform.position, path[i].position,
                                                      Control.control.enginepower * (speedLerpN + 2.5f));
                    // Both objects were unparented in Start, so localPosition equals world
                    // position here and this copies the car's position to the model.
                    TrainObj.transform.localPosition = transform.localPosition;
                }
                TrainObj.transform.LookAt(bonustranform.transform);
            }
            else
            {
                // The leader's speed sets the turn rate: at a stop (-2.5) the car does not rotate,
                // and with smoothRot 2 a speed of -2.0 gives t = 1, an instant match.
                myTr.rotation = Quaternion.Slerp(myTr.rotation, target.transform.rotation, (trainScr.trainCar.speedLerpN + 2.5f) * smoothRot);
                // The car stays trainDistCorrector units behind its target along its own forward
                // axis.
                myTr.position = target.transform.position - myTr.TransformDirection(Vector3.forward * trainDistCorrector);

            }
        }

    }

    void OnTriggerEnter(Collider other)
    {
        // Only the object named "PLAYER" reacts to these triggers.
        if (gameObject.name == "PLAYER")
        {
            if (other.name == "MapInvertBack")
            {
                Control.forward = false;
                MapStation mS = FindObjectOfType<MapStation>();
                if (mS)
                {
                    mS.Back();
                }
            }
            // BOOLL sets Global.right to Global.reverse and BOOLR sets it to the opposite, so the
            // turn side flips when running backward.
            if (other.name == "BOOLL")
            {
                Debug.Log(other.tag);
                if (!Global.reverse)
                {
                    Global.right = false;
                    Debug.Log("Лево и едем Вперед");
                }
                else
                {
                    Global.right = true;
                    Debug.Log("Лево и едем Назад");
                }
            }
            if (other.name == "BOOLR")
            {
                Debug.Log(other.tag);
                if (!Global.reverse)
                {                    
                    Global.right = true;
                    Debug.Log("Right и едем Вперед");
                }
                else
                {                    
                    Global.right = false;
                    Debug.Log("Right и едем Назад");
                }
            }
            if (other.name == "MapInvertForw")
            {
                Control.forward = true;
                MapStation mS = FindObjectOfType<MapStation>();
                if (mS)
                {
                    mS.Forw();
                }
            }
            // Passing a signal that is not green subtracts sempenalty, which is 100 points, and
            // shows a penalty message.
            if (other.name == "SemaforPref")
            {
                if (!semaforManager.isGreen)
                {
                    Control.AddScore(-1 * sempenalty);
                    Control.control.scoreTextpenalty.text = "semafor  penalty";
                }
            }
        }
    }
}
