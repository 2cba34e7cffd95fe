/*
 * Runs one race level: it spawns the selected car at the birth point, sets up the camera, UI,
 * timer and looping background audio, and starts either a tutorial (level 0) or a countdown. Retry
 * fully resets the course when CheckPoint.globalIndex is 0, and otherwise respawns the car on the
 * matching checkpoint. Restart clears the checkpoints first and then retries. Pass and Fail end
 * the run, and GetGold counts the coins shown in the UI.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour
{

	public Transform[]	carsPrefab;
	public Transform	birthPoint;
	public Transform	watchFireworkPosition;


	private Transform	car;
	private Car 		ptrCar;
	private Timer		ptrTimer;
	private GUIText		ptrText;
	private SmoothFollow	ptrSmoothFollow;
	private Skidmarks   skidmarks;
	/// <summary>
	/// Weights handed to GameUIManager.Pass along with the coin count and the time score.
	/// </summary>
	private const int   goldWeight = 5;
	private const int   timeWeight = 10;
	/// <summary>
	/// Seconds from which the time score counts down: a 250 s finish scores 50, and 300 s or more
	/// scores 0.
	/// </summary>
	private const int   maxTime = 300;
	
	private GameUIManager	ptrGameUIManager;
	private int				goldCollectNum;
	
	public AudioClip[] 		bgSounds;
	public float[]			bgSoundVolume;
	public AudioClip		countdownSound;
	public AudioClip		goSound;
	public AudioClip		winSound;

	private AudioSource[] 	bgAudios;
	private AudioSource     countdownAudio;
	private AudioSource		winAudio;

	/// <summary>
	/// True while Countdown runs; Retry does nothing then, so a second countdown cannot start on
	/// top of it.
	/// </summary>
	private bool countDowning;
	
	public ControlType controlType;

	private GameObject wrongWay;

	public FPSEvent fpsEvent;
	// Use this for initialization
	void Awake()
	{
		goldCollectNum = 0;
		if(birthPoint != null)
		{
			birthPoint.renderer.enabled = false;
		}
		if(watchFireworkPosition != null)
		{
			watchFireworkPosition.renderer.enabled = false;
		}

		//Generate car
		int carIndex = Controller.GetCurSelectedCar();
		// The selected car index is used directly on carsPrefab, so it must lie within that array.
		car = (Transform)Instantiate(carsPrefab[carIndex], birthPoint.position, birthPoint.rotation);
		ptrCar = car.GetComponent<Car>();

		ptrSmoothFollow = Camera.main.GetComponent<SmoothFollow>();
		ptrSmoothFollow.Init(car);

		ptrGameUIManager = GameObject.Find("UICamera").GetComponent<GameUIManager>();
		ptrGameUIManager.Init();
		ptrGameUIManager.SetGoldNum("" + goldCollectNum);

		ptrTimer = GameObject.FindWithTag("Timer").GetComponent<Timer>();
		if(Controller.GetCurSelectedLevel() == 0)
		{
			ptrGameUIManager.Teach();
		}
		else
		{
			StartCoroutine( Countdown());
		}
		//Init BG sounds
		bgAudios = new AudioSource[bgSounds.Length];
		// One looping source per clip; bgSoundVolume needs at least as many entries as bgSounds.
		for (int index = 0; index < bgSounds.Length; index++)
		{
			bgAudios[index] = gameObject.AddComponent<AudioSource>();
			bgAudios[index].loop = true;
			bgAudios[index].playOnAwake = true;
			bgAudios[index].clip = bgSounds[index];
			bgAudios[index].priority = 1;
			bgAudios[index].volume = bgSoundVolume[index];
			bgAudios[index].Play();
		}

		winAudio = gameObject.AddComponent<AudioSource>();
		winAudio.loop = false;
		winAudio.playOnAwake = false;
		winAudio.clip = winSound;
		winAudio.volume = 1.0f;

		countdownAudio = gameObject.AddComponent<AudioSource>();

		wrongWay = GameObject.Find("wrongWay");
	}

	public void Retry()
	{
		// A retry during the countdown, or while timeScale is 0, is ignored.
		if(countDowning || Time.timeScale == 0.0f)
		{
			return;
		}
		foreach(AudioSource bg in bgAudios)
		{
			bg.Play();
		}
		winAudio.Stop();
		
		ptrCar.ResetWheel();
		ptrGameUIManager.Init();
		if (FindObjectOfType(typeof(Skidmarks)))
		{
            skidmarks = (Skidmarks)FindObjectOfType(typeof(Skidmarks));
			skidmarks.CleanUp();
		}
		Shooter[] shooters = FindObjectsOfType(typeof(Shooter)) as Shooter[];
		foreach(Shooter s in shooters)
		{
			s.shooting = false;
		}

		// Index 0 means no checkpoint counts yet: the props, coins, block bar, car pose and timer
		// are all reset, and a fresh countdown starts.
		if(CheckPoint.globalIndex == 0)
		{
			CrashedObject[] crashedObjects = FindObjectsOfType(typeof(CrashedObject)) as CrashedObject[];
			foreach(CrashedObject obj in crashedObjects)
			{
				obj.ResetObject();
			}
			RigidbodyWithAnim[] rigidAnims = FindObjectsOfType(typeof(RigidbodyWithAnim)) as RigidbodyWithAnim[];
			foreach(RigidbodyWithAnim rigidAnim in rigidAnims)
			{
				rigidAnim.ResetObject();
			}
			Balloon[] balloons = FindObjectsOfType(typeof(Balloon)) as Balloon[];
			foreach(Balloon balloon in balloons)
			{
				balloon.ResetObject();
			}
			goldCollectNum = 0;
			ptrGameUIManager.SetGoldNum("" + goldCollectNum);
			// The block bar goes back to the saved counts, as the coins go back to 0.
			foreach(BlockManager blockManager in FindObjectsOfType(typeof(BlockManager)))
				blockManager.Init();
			car.position = birthPoint.position;
			car.rotation = birthPoint.rotation;

			Gold[] golds  = FindObjectsOfType(typeof(Gold)) as Gold[];
			foreach(Gold gold in golds)
			{
				gold.ResetGold();
			}
			
			ptrTimer.EndTiming();
			ptrTimer.ResetTime();
			StartCoroutine( Countdown());

			if(wrongWay != null)
			{
				wrongWay.GetComponent<WrongWayScript>().init();
			}
		}
		else
		{
			// Otherwise the car is placed on the checkpoint whose index equals globalIndex and
			// restarts without a countdown; the coin count and the elapsed time are kept.
			CheckPoint[] checkPoints = FindObjectsOfType(typeof(CheckPoint)) as CheckPoint[];
			foreach(CheckPoint o in checkPoints)
			{
				if(o.GetIndex() == CheckPoint.globalIndex)
				{
					if(wrongWay != null)
					{
						wrongWay.GetComponent<WrongWayScript>().initFromCheckPoint();
					}
					car.position = o.transform.position;
					car.rotation = o.transform.rotation;
				}
			}
			
			StartCoroutine(BirthFromCheckPoint());
		}

		ptrSmoothFollow.Init(car);

		// Clears the shared flag so that the dead zone can fail the run again.
		DeadZone.hasTrigger = false;
	}
	
	public void Restart()
	{
		// fpsEvent.RetryGame runs only while the FPS event state reads 0.
		if(Data.GetFPSEventState() == 0 && fpsEvent != null)
		{
			fpsEvent.RetryGame();
		}
		// Setting globalIndex to 0 makes the Retry below take the full-reset branch.
		CheckPoint.globalIndex = 0;
		CheckPoint[] checkPoints = FindObjectsOfType(typeof(CheckPoint)) as CheckPoint[];
		foreach(CheckPoint o in checkPoints)
		{
			o.Init();
		}
		
		Retry();
	}
	
	public IEnumerator Countdown()
	{
		countDowning = true;
		// Input stays off for the whole countdown: 0.1 s of settling, then three one-second steps
		// before Go.
		car.rigidbody.velocity = new Vector3(0, 0, 0);
		ptrCar.EnableInput(false);
		//For Bug which the car will fell with a huge isKinematic = false force 
		car.rigidbody.isKinematic = true;
		yield return new WaitForSeconds(0.1f);
		car.rigidbody.isKinematic = false;


		ptrGameUIManager.StartCountdown();
		ptrGameUIManager.SetCountdown("3");


		countdownAudio.PlayOneShot(countdownSound);
		yield return new WaitForSeconds(1);
		ptrGameUIManager.SetCountdown("2");
		countdownAudio.PlayOneShot(countdownSound);
		yield return new WaitForSeconds(1);
		ptrGameUIManager.SetCountdown("1");
		countdownAudio.PlayOneShot(countdownSound);
		yield return new WaitForSeconds(1);
		ptrGameUIManager.SetCountdown("Go");
		countdownAudio.PlayOneShot(goSound);

		// Control and timing begin at Go; the label is cleared a second later, and only then does
		// countDowning drop so that Retry works again.
		ptrCar.EnableInput(true);
		ptrGameUIManager.EndCountdown();
		ptrTimer.StartTiming();
		yield return new WaitForSeconds(1);
		ptrGameUIManager.SetCountdown("");
		countDowning = false;
		CarDeadScript.judge = true;
	}

	IEnumerator BirthFromCheckPoint()
	{
		ptrCar.EnableInput(false);
		//Temp, to avoid the car jumped up
		car.rigidbody.isKinematic = true;
		yield return new WaitForSeconds(0.1f);
		car.rigidbody.isKinematic = false;
		ptrCar.EnableInput(true);

		// Timing resumes from the kept time, since this path never resets the timer.
		ptrTimer.StartTiming();
		CarDeadScript.judge = true;
	}


	public void Pass()
	{
		foreach(AudioSource bg in bgAudios)
		{
			bg.Stop();
		}
		winAudio.Play();
		car.rigidbody.velocity = Vector3.zero;
		ptrCar.EnableInput(false);
		Shooter[] shooters = FindObjectsOfType(typeof(Shooter)) as Shooter[];
		foreach(Shooter s in shooters)
		{
			s.shooting = true;
		}
		ptrSmoothFollow.Pass(watchFireworkPosition.position);
		// The colour blocks picked up in this level are saved for the menu.
		foreach(BlockManager blockManager in FindObjectsOfType(typeof(BlockManager)))
			blockManager.SaveData();
		// Whole seconds from the timer; for example, 95 s gives a timeScore of 205.
		int time = ptrTimer.GetTime();
		int timeScore = maxTime - time;
		if(timeScore < 0)
		{
			timeScore = 0;
		}
		string timeText = ptrTimer.GetTimeText();

		ptrGameUIManager.Pass(goldCollectNum, goldWeight, timeScore, timeWeight, timeText);
	}
	
	public void Fail()
	{
		// Only the clock and the UI react here; the car's input is left as it is.
		ptrTimer.EndTiming();
		ptrGameUIManager.Fail();
	}

	public void GetGold()
	{
		goldCollectNum++;
		ptrGameUIManager.SetGoldNum("" + goldCollectNum);
	}

	// Update is called once per frame
	void Update ()
	{
		// Holding either Ctrl key and pressing G deletes all PlayerPrefs data.
		if(Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
		{
			if(Input.GetKeyDown(KeyCode.G))
			{
				PlayerPrefs.DeleteAll();
				print("data cleared");
			}
		}
	}
}
