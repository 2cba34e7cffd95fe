/*
 * Runs the main menu's three screens, named by currentStatus: SelectPlay, SelectCar and
 * SelectLevel. Awake chooses the screen from the static enter flags that were set before the scene
 * loaded. Setting num to 1, 2 or 3, as Awake does, makes the next Update show and hide that
 * screen's objects, reset button scales and shake flags, and set num back to 0. The arrow, Return
 * and Escape keys are sent to the ButtonScript action that matches the current screen.
 */
using UnityEngine;

public class UIPlusScript : MonoBehaviour {
	/*select*/
	static public bool enter;
	public GameObject[] selectCar;
	public GameObject[] selectLevel;
	public GameObject colorCubeCounter;
	public GameObject play;
	static public string currentStatus="SelectPlay";
	static public bool playJudge;
	
	static public bool audioJudge=true;
	static public int carNum;
	
	static public bool enterLevel;
	
	static public int num;
	
	public GameObject car;
	//選單機制
	public selectCar selectcar;		
	public ButtonScript buttonScript;
	static public Vector3 titleStart;	
	public Transform title;
	
	public GameObject screen;
	public GameObject camera;
	
	public Transform[] star;
	
	bool downJudge;
	
	static public bool enterTitle;
	
	public AudioSource[] audio;
	
	
	bool audioStopJudge=false;
	// Use this for initialization	
	void Awake () {
		ButtonScript.carNum=0;
		
		audio[0].Play();
		audio[0].loop=true;
		audioJudge=true;
		
		audioStopJudge=false;
		
		if(selectCar!=null)
		{
			for(int i=0;i!=selectCar.Length;i++)
			{
				selectCar[i].SetActiveRecursively(false);
			}
		}
		
		if(selectLevel!=null)
		{
			for(int i=0;i!=selectLevel.Length;i++)
			{
				selectLevel[i].SetActiveRecursively(false);
			}
		}
		
		// Returning to car selection: the car objects are shown, play is hidden and the menu
		// material starts transparent.
		if(enter&&enterLevel==false&&enterTitle==false)
		{
			levelScript.enterJudge=true;
			
			SelectCarScript.startSelectCar=true;
			num=1;
			currentStatus="SelectCar";
			buttonScript.startJudge=false;	
			MainMenuFadeScript.judge=true;
			
			for(int i=0;i!=selectCar.Length;i++)
			{
				selectCar[i].SetActiveRecursively(true);
			}		
			
			play.SetActiveRecursively(false);
			print("EnterSelectCar");
		}
		
		// Returning to level selection puts the camera at the first end-path point and turns it
		// toward the screen over one second.
		if(enter&&enterLevel==true&&enterTitle==false)
		{
			cameraPathScript.enterLevel=false;
			
			MainMenuFadeScript.judge=true;
			camera.transform.position=cameraPathScript.endPath[0];
			iTween.LookTo(camera,iTween. Hash("looktarget", screen.transform.position, "time", 1));
			num=2;
			currentStatus="SelectLevel";
			
			print("EnterSelectLevel");	
		}
		// Only a title return keeps the stored titleStart. Every other case stores the title's
		// current position as the new start.
		if(enter&&enterTitle==true&&enterLevel==false)
		{
			cameraPathScript.enterLevel=false;
			
			title.position=titleStart;
			num=3;
			currentStatus="SelectPlay";
			
			buttonShakeScript.moveJudge=true;
			TitleMoveScript.moveJudge=true;
		}
		else
		{
			titleStart=title.position;
		}
		
		car.SetActiveRecursively(true);
	}
	
	void DownKey()
	{
		if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			if(currentStatus=="SelectCar")
			{			
				buttonScript.clickLeftButtonInCar();
		
			}
			if(currentStatus=="SelectLevel")
			{
				buttonScript.clickLeftButtonInLevel();
			}
		}
		else if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			if(currentStatus=="SelectCar")
			{			
				buttonScript.clickRightButtonInCar();
		
			}
			else if(currentStatus=="SelectLevel")
			{
				buttonScript.clickRightButtonInLevel();
			}
		}
		else if(Input.GetKeyDown(KeyCode.Return))
		{
			if(currentStatus=="SelectPlay")
			{	
				buttonScript.clickStartButton();
			}
			else if(currentStatus=="SelectCar")
			{			
				buttonScript.clickOkButtonInCar();		
			}
			else if(currentStatus=="SelectLevel")
			{
				buttonScript.clickOkButtonInLevel();
			}
		}
		else if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(currentStatus=="SelectPlay")
			{	
			}
			else if(currentStatus=="SelectCar")
			{			
				buttonScript.clickBackButtonInCar();		
			}
			else if(currentStatus=="SelectLevel")
			{
				buttonScript.clickBackButtonInLevel();
			}			
		}
	}
	/// <summary>
	/// snap is set to 3 when the title screen opens, and it is cleared once no fade-out is running.
	/// </summary>
	int snap=-1;
	void Update () {
		if(playJudge)
		{
			play.SetActiveRecursively(true);
		}
		else
		{
			play.SetActiveRecursively(false);
		}
		
		if(MainMenuFadeScript.FadeOutAlpha==false)
		{
			if(snap!=-1)
			{	
				snap=-1;
			}			
		}
		
		
		// DownKey can run twice in one frame when playJudge and downJudge are both true, but
		// GetKeyUp and GetKeyDown both report the same key again.
		if(playJudge)
		{
			DownKey();
		}
		
		// Keys are read every frame on the car screen (num 1) and stop on the title screen (num
		// 3). num 2 leaves downJudge unchanged.
		if(num==3)
		{
			downJudge=false;
		}	
		if(num==1)
		{
			downJudge=true;
		}
		if(downJudge)
		{	
			DownKey();
		}
		
		//音樂
		if(audioJudge==false)
		{
		    audioStopJudge=true;
			audio[0].Stop();
		}
		else if(audioStopJudge&&audioJudge)
		{
			audio[0].Play();
			audio[0].loop=true;
			
			audioStopJudge=false;
		}
		
		//元件大小改變
		if(num!=0)
		{
			// Every listed button goes back to its base scale. The ButtonscaleScript flag also
			// restores hover-enlarged buttons for one frame.
			for(int i=0;i!=buttons.Length;i++)
			{
				buttons[i].localScale=new Vector3(2.014799f,2.014799f,1f);
			}
			
			ButtonscaleScript.judge=true;
			
			leftAndRightscaleScript.judge=true;		
		

			if(num==1)
			{
				buyButtonShakeScript.moveJudge=true;

				for(int i=0;i!=star.Length;i++)
				{
					star[i].gameObject.active=false;
				}
				buttonShakeScript.moveJudge=false;
				
				SelectCarScript.startSelectCar=true;
				for(int i=0;i!=selectCar.Length;i++)
				{
					selectCar[i].SetActiveRecursively(true);
				}
				for(int i=0;i!=selectLevel.Length;i++)
				{
					selectLevel[i].SetActiveRecursively(false);
				}
			}
			else if(num==2)
			{
				SelectCarScript.startSelectCar=false;
				for(int i=0;i!=selectLevel.Length;i++)
				{
					selectLevel[i].SetActiveRecursively(true);
				}
				for(int i=0;i!=selectCar.Length;i++)
				{
					selectCar[i].SetActiveRecursively(false);
				}
			}
			else if(num==3)
			{
				for(int i=0;i!=star.Length;i++)
				{
					star[i].gameObject.active=false;
				}
				SelectCarScript.startSelectCar=false;
				for(int i=0;i!=selectCar.Length;i++)
				{
					selectCar[i].SetActiveRecursively(false);
				}	
				snap=3;
				
				buttonShakeScript.moveJudge=true;
			}
			// Clearing num makes each screen switch run in a single frame.
			num=0;
		}
	}
	public Transform[] buttons;
	public Transform[] leftAndRight;	
	
	void ClickMoreGame()
	{
		Application.OpenURL("http://moregames.example/4");
	}
}
