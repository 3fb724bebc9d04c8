/*
 * Runs the player train's cab: buttons picked through UI.ButtonPick, the throttle target and its
 * smoothing, doors, camera views, the pause menu, station rules and the score. Update reads
 * UI.button and UI.butt and sets acceleration, and FixedUpdate moves accelerationT toward it. Exit
 * triggers set the static Stantion flag, which switches Update to station cameras and door rules,
 * and to penalties when the train leaves. Static members reach the scene instance through control,
 * which is assigned in Start, so they can only run after Start. The score is static and mirrored
 * to PlayerPrefs "Score".
 */
using UnityEngine;
using UnityEngine.UI;
using EasyRoads3Dv3;

public class Control : MonoBehaviour
{	
    public AudioClip sound_door;
	public AudioClip Butt;
	public AudioClip ad;
	public AudioClip ad1;
	public AudioClip Toot;
    public AudioClip doorclose;
	
	public Camera GUICam;

	public bool Pause;

	private bool Quit;

	public ScreenFader screenFader;

	public GameObject resume;
	public GameObject replay;
	public GameObject quit;

	/// <summary>
	/// True while the throttle lever is being dragged; cleared once UI.Click is no longer 1.
	/// </summary>
	private bool Butt_acceleration;
	/// <summary>
	/// Target lever position, clamped to -2.5..1.5; -2.5 is the full-stop value set at start and by
	/// the stop button.
	/// </summary>
	public float acceleration;
	/// <summary>
	/// Smoothed lever value that FixedUpdate steps toward acceleration.
	/// </summary>
	public float accelerationT;
	public GameObject Icon_acceleration;
    public GameObject Cabin;
    public GameObject spriteLevelCompl;
    public GameObject TrainObj;
	
	public Camera cam;

	/// <summary>
	/// True while the stop button is held. It pins acceleration to -2.5 and doubles the smoothing
	/// step.
	/// </summary>
	public static bool Butt_stop;


	/// <summary>
	/// View index. Away from a station, 1 is the cab view and 0 the outside rear view; at a station
	/// it indexes camST.
	/// </summary>
	public int camN;
	
	public TextMesh scoreText;
    [SerializeField]
    public static int score;
	
	
	/// <summary>
	/// True while the doors are open.
	/// </summary>
	public static bool Butt_door;
	
    /// <summary>
    /// Set true by Exit when PLAYER enters a station trigger, and false when the end object does.
    /// </summary>
    public static bool Stantion;

	public GameObject openDoor;

    /// <summary>
    /// Subtracted once per stop if the doors are open while the train still moves.
    /// </summary>
    private int doorpenalty = 500;
    public static Control control;
	
	
	
	private float trainengine;
	private float trainbrakes;
	private AudioSource snd;
	public AudioSource snd1;
	
	
	
	public Sprite sprite_open;
	public Sprite sprite_close;
	public GameObject center;
	
	public Animator[] traindoor;

	public float distance;
	public GameObject dist;
	
	public GameObject[] camST;
	
	/// <summary>
	/// True once an announcement clip has played at the current station; cleared on leaving.
	/// </summary>
	private bool playsnd = false;
	
	
	public bool doorb;
	public GameObject[] spawn;
	
	/// <summary>
	/// Passengers are spawned at most once per station; cleared on leaving.
	/// </summary>
	private bool spawnp = false;
	
	/// <summary>
	/// Chooses between the camst and camstback camera points at a station.
	/// </summary>
	public static bool forward;
	
	/// <summary>
	/// Makes the station entry steps run once; cleared when leaving is handled.
	/// </summary>
	public bool oneshot;
	
	
	public TextMesh scoreTextpenalty;
	public TextMesh scoreTextadd;
	
	
	public float enginepower ;
	public float accelerationD ;
	public float capacity ;
	public float breaker ;
	
	/// <summary>
	/// Seconds left on the score popup. The same value is used as the popup's alpha.
	/// </summary>
	public static float timeradd;
	
	/// <summary>
	/// Door penalty already charged at this stop; reset once away from the station with the door
	/// button hidden.
	/// </summary>
	bool _doorPenaltyGet = false;

    bool ADSBoolStation = false;
        public GameObject Revive;
    /// <summary>
    /// Counts how often the score fell below zero. The third time pauses the game and shows Revive,
    /// then the count restarts.
    /// </summary>
    public static int revivecount;

    /// <summary>
    /// _onStation and _doorsBeenOpened together decide the skipped-station penalty when the train
    /// leaves.
    /// </summary>
    private bool _onStation;
    private bool _doorsBeenOpened;
	
	public GBNHZshow GbnhZshow;

    public trainCar trainCar;

    private static Control _instance = null;
    /// <summary>
    /// Looks up the Control lazily on first use, independent of the control field set in Start.
    /// </summary>
    public static Control Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Control>();
            }

            return _instance;
        }
    }

    void Start () {
        trainengine = PlayerPrefs.GetInt("TrainEngine",0) * 0.001f;
        trainbrakes = PlayerPrefs.GetInt("TrainBrakes",0) * 0.001f;
        // Upgrade keys are "Svalue" plus TrainSelect plus an index. Example: TrainSelect 1 reads
        // Svalue10, Svalue11 and Svalue12. A value of 8 under Svalue10 gives enginepower 0.1 +
        // 8/80 = 0.2, and 5 under Svalue11 gives accelerationD 0.01 + 5/250 = 0.03.
        enginepower = 0.1f + PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + 0,0) / 80f;
        accelerationD = 0.01f + (PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + 1, 0) / 250f);
        breaker = 0.4f + PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + 2, 0) / 20f;
        forward = true;
        control = this;
        Stantion = false;
        Butt_door = false;
        score = PlayerPrefs.GetInt("Score");
		// Works only because control was assigned two lines above.
		control.scoreText.text = score.ToString();
        camN = 1;
        acceleration = -2.5f;
        accelerationT = -2.5f;
        Cabin.SetActive(false);
        cam.transform.localPosition = new Vector3(0f, 2.11f, 3.2f);
        cam.transform.localEulerAngles = new Vector3(10f, 0f, 0f);
        Butt_stop = false;
        Butt_acceleration = false;

        // Door animators are collected by tag; every one plays opendoor or closedoor together.
        GameObject[] goofanim = GameObject.FindGameObjectsWithTag("VagonAnimator");

        traindoor = new Animator[goofanim.Length];


        for (int i = 0; i < traindoor.Length; i++)
        {
            traindoor[i] = goofanim[i].GetComponent<Animator>();
        }

        snd= GetComponent<AudioSource>();

        spawn = GameObject.FindGameObjectsWithTag("spawn");
    }
	
	
	/// <summary>
	/// Steps by accelerationD per physics tick, or twice that while stop is held. Example: with
	/// step 0.03, going from -2.5 to 1.5 takes about 134 ticks.
	/// </summary>
	void FixedUpdate()
	{
        if (!Butt_stop)
        {
            if (accelerationT == acceleration)
            {
            }
            else if (accelerationT < acceleration) {
			    accelerationT += accelerationD;		    
            }else if (accelerationT > acceleration) {
			    accelerationT -= accelerationD;			   
            }
        }
        else
        {
            if (accelerationT == acceleration)
            {
            } else if (accelerationT < acceleration)
            {
                accelerationT += accelerationD*2;
            }
            else if (accelerationT > acceleration)
            {
                accelerationT -= accelerationD*2;
            }
        }
		
	}
	
	void LateUpdate()
	{
		// Second pick pass with argument 1, after Update's pass with 0.
		UI.ButtonPick(GUICam, 1);
	}
    /// <summary>
    /// Only plays the sound, clears the flag and clears the UI selection; the door animations and
    /// sprite are left unchanged.
    /// </summary>
    public static void CloseDoor()
    {
        if (Butt_door)
        {
            control.GetComponent<AudioSource>().PlayOneShot(control.sound_door);
            Butt_door = false;
            UI.button = null;
            UI.butt = 0;
        }
    }

    /// <summary>
    /// Example: score 300 and sc -500 gives -200, which is clamped to 0 and counts one revive. The
    /// "penalty" label can be overwritten by the caller right after. Every call saves the score to
    /// PlayerPrefs.
    /// </summary>
    public static void AddScore(int sc)
    {
        score = score + sc;
        if (sc < 0) {
            control.scoreTextpenalty.text = "penalty";
        }
		if (sc < 0) {
			control.scoreTextadd.text = sc.ToString();
		} else {
			control.scoreTextadd.text = "+" + sc.ToString();
		}
		control.scoreTextadd.color = Color.white;
		control.scoreTextpenalty.color = Color.white;
		timeradd = 3f;
		
		if(score < 0)
		{
            revivecount++;
			score = 0;
            if (revivecount >= 3)
            {
                revivecount = 0;

                control.PauseCall();
                control.Revive.SetActive(true);
            }
		}
		
        PlayerPrefs.SetInt("Score", score);
        control.scoreText.text = score.ToString();
		
    }
    /// <summary>
    /// Pauses without showing the resume, replay and quit renderers, unlike the pause button.
    /// </summary>
    public void PauseCall()
    {

		
		Pause = true;
        screenFader.fadeState = ScreenFader.FadeState.Pausa;
        Train train = FindObjectOfType<Train>();
        train.GetComponent<AudioSource>().enabled = false;
        Time.timeScale = 0.0f;
		

	}
    /// <summary>
    /// Undoes either pause path and also hides the Revive panel.
    /// </summary>
    public void ResumeCall()
    {
		snd.clip = Butt;
		snd.Play();
		UI.button = null;
		UI.butt = 0;
		Pause = false;
		Time.timeScale = 1;
		Train train = FindObjectOfType<Train>();
		train.GetComponent<AudioSource>().enabled = true;
		screenFader.fadeState = ScreenFader.FadeState.Out;
        resume.GetComponent<Renderer>().enabled = false;
        replay.GetComponent<Renderer>().enabled = false;
        quit.GetComponent<Renderer>().enabled = false;
        Revive.SetActive(false);
    }
	
	
	void Update()
	{
        if (timeradd > 0)
        {
            timeradd -= Time.deltaTime;
            control.scoreTextadd.color = new Color(1f, 1f, 1f, timeradd);
            control.scoreTextpenalty.color = new Color(1f, 1f, 1f, timeradd);
        } else {
            control.scoreTextpenalty.text = null;
        }
		
		// Refreshes UI.button and UI.butt, which every branch below reads.
		UI.ButtonPick(GUICam, 0);
        if (!Pause)
		{
			// Requires butt == 1 and clears the selection afterwards, so one press toggles the
			// doors once.
			if( UI.button == "open_door" && UI.butt == 1)
			{
				if(!Butt_door)
				{
                    openDoor.GetComponent<SpriteRenderer>().sprite = sprite_open;
                    snd.clip = sound_door;
					snd.Play();
					Butt_door = true;
					doorb = true;
                    _doorsBeenOpened = true;
					for (int i = 0; i < traindoor.Length; i++)
					{
						traindoor[i].Play("opendoor");
					}
					UI.button = null;
					UI.butt = 0;
					if (!spawnp)
					{
						for(int i = 0; i < spawn.Length; i++)
						{
							 Instantiate(Resources.Load("peoples"),spawn[i].transform.position,Quaternion.identity);
						}
						spawnp = true;
					}
						
				} else {
					doorb = false;
					for (int i = 0; i < traindoor.Length; i++)
					{
						traindoor[i].Play("closedoor");
					}
					snd1.clip = doorclose;
					snd1.Play();
                    openDoor.GetComponent<SpriteRenderer>().sprite = sprite_close;
                    snd.clip = sound_door;
					snd.Play();
					Butt_door = false;
					UI.button = null;
					UI.butt = 0;
				}
			}
			
			// The stop and lever buttons need no butt check. They only latch flags, which are
			// handled below for as long as UI.Click stays 1.
			if( UI.button == "stop_btn" && (Butt_stop == false))
			{
				snd.clip = Butt;
				snd.Play();
				Butt_stop = true;
			}
			
			if( UI.button == "acceleration_btn" && Butt_acceleration == false)
			{
				snd.clip = Butt;
				snd.Play();
				Butt_acceleration = true;
			}
			
			// Away from a station this switches between the cab view (1) and the rear view (0). At
			// a station it only flips camN, which picks the camST point.
			if( UI.button == "camera_btn")
			{		
                if (!Stantion)
                {
                    if (UI.butt == 1)
                    {
                        snd.clip = Butt;
                        snd.Play();
                        UI.button = null;
                        UI.butt = 0;

                        if (camN == 0)
                        {
                            Cabin.SetActive(true);
                            cam.transform.localPosition = new Vector3(0f, 2.11f, 3.2f);
                            cam.transform.localEulerAngles = new Vector3(10f, 0f, 0f);
                            cam.nearClipPlane = 0.3f;
                            camN = 1;
                        }
                        else if (camN == 1)
                        {
                            Cabin.SetActive(false);
                            cam.transform.localPosition = new Vector3(0f, 4.14f, 8.48f);
                            cam.transform.localEulerAngles = new Vector3(31f, 180f, 0f);
                            cam.nearClipPlane = 0.3f;
                            camN = 0;
                        }
                    }
                } else if (UI.butt == 1) {
                        snd.clip = Butt;
                        snd.Play();
                        UI.button = null;
                        UI.butt = 0;

                        if (camN == 0)
                        {
                            camN = 1;
                        }
                        else if (camN == 1)
                        {
                            camN = 0;
                        }
                }
			}
			
			
			if( UI.button == "toot_btn" && UI.butt == 1)
			{
				snd.clip = Butt;
				snd.Play();
				snd1.clip = Toot;
				snd1.Play();
				UI.button = null;
				UI.butt = 0;
			}
			
			if( UI.button == "pause_btn" && UI.butt == 1)
			{
				snd.clip = Butt;
				snd.Play();
				UI.button = null;
				UI.butt = 0;
				
				Pause = true;
                screenFader.fadeState = ScreenFader.FadeState.Pausa;
                resume.GetComponent<Renderer>().enabled = true;
                quit.GetComponent<Renderer>().enabled = true;
                replay.GetComponent<Renderer>().enabled = true;
                Time.timeScale = 0.0f;
			}
				
				
				
			if(Butt_acceleration)
			{
				if(UI.Click == 1)
				{
                    // Example: UI.y -101 gives -1. UI.y -105 gives -5, which is clamped to -2.5.
                    // The icon's y follows the result.
                    acceleration = UI.y + 100;

                    if (acceleration <= -2.5f)
                    {
                        acceleration = -2.5f;
                    }
                    else if (acceleration >= 1.5f)
                    {
                        acceleration = 1.5f;
                    }

                    Icon_acceleration.transform.localPosition = new Vector3(Icon_acceleration.transform.localPosition.x, acceleration, Icon_acceleration.transform.localPosition.z);

                } else {
					Butt_acceleration = false;
				}
			}

			if (Butt_stop)
			{
				if(UI.Click == 1)
				{
					acceleration = -2.5f;
					Icon_acceleration.transform.localPosition = new Vector3 (Icon_acceleration.transform.localPosition.x, acceleration, Icon_acceleration.transform.localPosition.z);
				} else {
					Butt_stop = false;
				}
			}
			
			// The door button appears only once speed drops below 1. The entry block, guarded by
			// oneshot, sets up the station camera and resets the door tracking.
			if (Stantion) {

                if (Train.Instance.speed < 1) {
                    openDoor.GetComponent<Renderer>().enabled = true;
                }
				if (!oneshot)
				{
                    _onStation = true;
                    _doorsBeenOpened = false;
					camN = 0;
					
					oneshot = true;
					
					
					if (!playsnd)
					{
						// Random.Range(0, 100) returns 0..99, so >60 passes 39 of 100 rolls. The
						// second clip gets its own roll if the first fails. After entry, each
						// frame rolls >80 (19 of 100) until a clip plays.
						if (UnityEngine.Random.Range(0, 100) > 60)
						{
							snd1.clip = ad;
							snd1.Play();
                            playsnd = true;
						} else if (UnityEngine.Random.Range(0, 100) > 60) {
							snd1.clip = ad1;
							snd1.Play();
                            playsnd = true;
						}
					}
					
						if (forward)
						{
							camST = GameObject.FindGameObjectsWithTag("camst");
						} else {
							camST = GameObject.FindGameObjectsWithTag("camstback");
						}
					
					Cabin.SetActive(false);
				} 
				
				
				oneshot = true;
				
				
				
				if (!playsnd)
					{
						if (UnityEngine.Random.Range(0, 100) > 80)
						{
							snd1.clip = ad;
							snd1.Play();
                            playsnd = true;
						} else if (UnityEngine.Random.Range(0, 100) > 80) {
							snd1.clip = ad1;
							snd1.Play();
                            playsnd = true;
						}
					}
                // camST must hold an entry at index camN, so at least two when camN is 1.
                cam.transform.position = camST[camN].transform.position;
				cam.transform.LookAt(center.transform.position);
				cam.nearClipPlane = 0.3f;
				
                // Open doors while speedLerpN is above -2.4 cost doorpenalty once per stop, and
                // the label text is replaced.
                if (trainCar.speedLerpN > -2.4 && doorb)
				{
					if (!_doorPenaltyGet) {
                        UnityEngine.Debug.Log("DoorPenalty = "+ doorpenalty);
                        AddScore(-1*doorpenalty);
                        control.scoreTextpenalty.text = "open door penalty";
					}
					_doorPenaltyGet = true;
				}
			} else {
                // The visible door button marks a station that was just left. The code closes any
                // open doors, hides the button and restores the cab camera. It charges 1000 if the
                // doors were never opened, then resets the per-station flags.
                if (openDoor.GetComponent<Renderer>().enabled)
				{
                    oneshot = false;
                    if (Butt_door)
                    {
                        doorb = false;
                        for (int i = 0; i < traindoor.Length; i++)
                        {
                            traindoor[i].Play("closedoor");
                        }
                        snd1.clip = doorclose;
                        snd1.Play();
                        openDoor.GetComponent<SpriteRenderer>().sprite = sprite_close;
                        snd.clip = sound_door;
                        snd.Play();
                        Butt_door = false;
                        UI.button = null;
                        UI.butt = 0;
                        if(ADSBoolStation) {

                        }
                    }
					openDoor.GetComponent<Renderer>().enabled = false;
				    Cabin.SetActive(true);
                    if (!_doorsBeenOpened && _onStation)
					{
                        AddScore(-1000);
                        control.scoreTextpenalty.text = "skipped station penalty";
                    }
                    _doorsBeenOpened = false;
				    _onStation = true;
				    cam.transform.localPosition = new Vector3(0f, 2.11f, 3.2f);
				    cam.transform.localEulerAngles = new Vector3(10f, 0f, 0f);
				    cam.nearClipPlane = 0.3f;
				    camN = 1;
				    playsnd = false;
				    spawnp = false;
			        ADSBoolStation = true;					
				} else {
					_doorPenaltyGet = false;
				}
			}

		} else {
			
			// Resume restores time scale 1 and hides the menu. Quit waits for the fader below.
			// Replay reloads the current scene at once.
			if( UI.button == "resume_btn" && UI.butt == 1)
			{
				snd.clip = Butt;
				snd.Play();
				UI.button = null;
				UI.butt = 0;
				Pause = false;
				Time.timeScale = 1;
				screenFader.fadeState = ScreenFader.FadeState.Out;
                resume.GetComponent<Renderer>().enabled = false;
                replay.GetComponent<Renderer>().enabled = false;
                quit.GetComponent<Renderer>().enabled = false;
			}
			if( UI.button == "quit_btn" && UI.butt == 1)
			{
				snd.clip = Butt;
				snd.Play();
				UI.button = null;
				UI.butt = 0;
				Quit = true;
				Time.timeScale = 1;
				screenFader.fadeState = ScreenFader.FadeState.In;
			}
			if( UI.button == "replay_btn" && UI.butt == 1)
			{
				snd.clip = Butt;
				snd.Play();
				UI.button = null;
				UI.butt = 0;
				Quit = true;
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
		
		
		
		
		// Quit loads Menu only after the fader reaches InEnd; time scale was reset to 1 before
		// fading started.
		if (screenFader.fadeState == ScreenFader.FadeState.InEnd && Quit)
		{
			Quit = false;
            Application.LoadLevel("Menu");
		}
		
	}
	
	
	
	/// <summary>
	/// Starts from a random target and keeps the nearest one whose squared distance is under 10000,
	/// which is 100 units. Example: targets at 150 and 200 units are both too far, so the random
	/// pick is returned. An empty array returns null.
	/// </summary>
	public GameObject Closest(GameObject[] targets, GameObject origin)
	{
		var minDist = 10000f;

        if (targets.Length > 0)
        {
            GameObject closest = targets[UnityEngine.Random.Range(0, targets.Length)];

            for (int i = 0; i < targets.Length; i++)
            {
                var curDist = (origin.transform.position - targets[i].transform.position).sqrMagnitude;
                
                if (curDist < minDist)
                {
                    minDist = curDist;
                    closest = targets[i];
                }
            }

            return closest;
        } else {
			return null;
		}
	}
	
	
}
