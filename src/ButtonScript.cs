/*
 * Handles the menu button callbacks for choosing a car and a level, starting play and switching
 * sound on or off. Each handler writes shared static flags and indices on other scripts, such as
 * UIPlusScript, levelScript, SelectCarScript and selectCar. Those scripts read the flags in their
 * own frame updates. UIPlusScript.currentStatus moves between "SelectPlay", "SelectCar" and
 * "SelectLevel" as buttons are pressed. The car and level indices wrap around at maxCar and
 * maxLevel.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {
	/// <summary>
	/// Index of the car shown on the select screen, shared by all instances; the left and right
	/// handlers keep it in the range 0..maxCar-1.
	/// </summary>
	public static int carNum;
	public GameObject camera;
	public GameObject startButton;
	public GameObject screen;
	public AudioSource menu_perss;
	public UIButton uiButton;
	public GameObject progressBar;
	public Material[] audio;
	public Transform audioButton;

	private int maxLevel=12;
	private int maxCar=5;

	public bool startJudge=true;

	/// <summary>
	/// 1 while sound plays and 2 while muted; clickAudioStopButton flips between the two and swaps
	/// the button material to match.
	/// </summary>
	int audioClick=1;

	/// <summary>
	/// Only acts when UIPlusScript.enter is set. A zero AudioListener volume then keeps the muted
	/// material and state; any other volume is forced back to 1.
	/// </summary>
	void Start(){
		if(audioButton==null) return;
			if(AudioListener.volume==0&&UIPlusScript.enter){
				UIPlusScript.audioJudge=false;
				audioButton.renderer.material=audio[0];
				audioClick=2;
			}else if(UIPlusScript.enter){
				AudioListener.volume=1f;
				UIPlusScript.audioJudge=true;
				audioButton.renderer.material=audio[1];
				audioClick=1;
			}
	}
	
	/// <summary>
	/// Selected level index in the range 0..maxLevel-1; levelScript.Start overwrites it with the
	/// stored selection.
	/// </summary>
	public static int levelNum=0;

	/// <summary>
	/// "OK" starts loading scene "Scene"+(num+1), so level 0 loads Scene1. If the "Transition"
	/// scene can be streamed it is loaded at once. Otherwise the progress bar is shown and
	/// ProgressBarScript is given "Transition" to load once streaming finishes. "Back" turns the
	/// camera to the car-select target.
	/// </summary>
	private void clickLevelButton(int num,string str){
		if(str=="OK"){
			GUIMusicScript.GUIjudge=true;
			Controller.SetCurSelectedLevel(num);
			if(str=="OK"){
				string lev="Scene"+(num+1);
				if(Application.CanStreamedLevelBeLoaded("Transition")){
					Transition.SetNextScene(lev);
					Application.LoadLevel("Transition");
				}else{
						progressBar.SetActiveRecursively(true);
						Transition.SetNextScene(lev);
						ProgressBarScript.scene="Transition";
				}
				iTweenPath.paths.Clear();
				cameraPathScript.enterLevel=true;
				UIPlusScript.enter=true;
				levelScript.enterJudge=true;
			}
		}
		if(str=="Back"){
			iTween.LookTo(camera,iTween.Hash("looktarget",UnityEngine.GameObject.Find("SelectCarLookAt").transform.position,
																				"time",1));
			UIPlusScript.num=1;
			UIPlusScript.currentStatus="SelectCar";
		}
	}
	public void clickOkButtonInLevel(){
		menu_perss.Play();
		this.clickLevelButton(levelNum,"OK");
	}
	public void clickBackButtonInLevel(){
		menu_perss.Play();
		this.clickLevelButton(-1,"Back");
	}
	/// <summary>
	/// Wraps forward: with maxLevel 12, index 11 becomes 0. Setting levelScript.judge makes
	/// levelScript redraw its picture and number on its next Update.
	/// </summary>
	public void clickRightButtonInLevel(){
		levelNum++;
		if(levelNum==maxLevel){
			levelNum=0;
		}
		levelScript.levelNumber=levelNum;
		levelScript.judge=true;
	}
	/// <summary>
	/// Wraps backward: index 0 becomes maxLevel-1, which is 11.
	/// </summary>
	public void clickLeftButtonInLevel(){
		levelNum--;
		if(levelNum<0){
			levelNum=maxLevel-1;
		}
		levelScript.levelNumber=levelNum;
		levelScript.judge=true;
	}
	
	/// <summary>
	/// A num of -1 skips storing a car selection; the Back path calls it this way.
	/// </summary>
	private void clickCarButton(int num,string str){
		if(num!=-1){
			Controller.SetCurSelectedCar(num);
			if(str=="OK"){//选车界面跳转到选关卡
				iTween.LookTo(camera,iTween.Hash("looktarget",screen.transform.position,"time",1));
				UIPlusScript.num=2;
				UIPlusScript.currentStatus="SelectLevel";
			}
		}
		if(str=="Back"){//选车界面返回到主界面
			buttonShakeScript.moveJudge=true;
			iTween.Stop(camera);
			cameraPathScript.str="Back";
			UIPlusScript.currentStatus="SelectPlay";
		}
	}

	/// <summary>
	/// Each car-dependent script keeps its own copy of the index, so each one is updated here. With
	/// maxCar 5, index 0 wraps to 4. The buy-button shake values restart its shake.
	/// </summary>
	public void clickLeftButtonInCar(){
		buyButtonShakeScript.t=11f;
		buyButtonShakeScript.moving=true;
		buyButtonShakeScript.stopShake=false;
		carNum--;
		if(carNum<0){
			carNum=maxCar-1;
		}
		selectCar.carNum=carNum;
		UIPlusScript.carNum=carNum;
		SelectCarScript.carNumber=carNum;
		ColorBoxColliderScript.carNum=carNum;
		NewColorBoxMainScript.currentCarNum=carNum;
		SelectCarScript.judge=true;
	}
	/// <summary>
	/// Same updates as the left button, wrapping 4 back to 0.
	/// </summary>
	public void clickRightButtonInCar(){
		buyButtonShakeScript.t=11f;
		buyButtonShakeScript.moving=true;
		buyButtonShakeScript.stopShake=false;
		carNum++;
		if(carNum==maxCar){
			carNum=0;
		}
		SelectCarScript.carNumber=carNum;
		selectCar.carNum=carNum;
		UIPlusScript.carNum=carNum;
		ColorBoxColliderScript.carNum=carNum;
		NewColorBoxMainScript.currentCarNum=carNum;
		SelectCarScript.judge=true;
	}
	public void clickOkButtonInCar(){
		menu_perss.Play();
		this.clickCarButton(carNum,"OK");
	}
	public void clickBackButtonInCar(){
		menu_perss.Play();
		MainMenuFadeScript.FadeOutAlpha=true;
		TitleMoveScript.Outjudge=true;
		this.clickCarButton(-1,"Back");
	}

	public void UnlockCarButton(){
		menu_perss.Play();
		buyButtonscaleScript.judge=true;
		selectCar.unlockJudge=true;
		SelectCarScript.unlockJudge=true;
	}

	/// <summary>
	/// Raises the flags read by the fade, title and camera-path scripts, then moves the status to
	/// car selection.
	/// </summary>
	public void clickStartButton(){
		menu_perss.Play();
		buttonShakeScript.moveJudge=false;

		MainMenuFadeScript.FadeInAlpha=true;
		TitleMoveScript.Injudge=true;

		cameraPathScript.judge=true;
		UIPlusScript.playJudge=false;
		UIPlusScript.currentStatus="SelectCar";
		Playtomic.Log.Play();
	}

	/// <summary>
	/// Toggles the global AudioListener volume between 0 and 1 and keeps UIPlusScript.audioJudge
	/// and the button material in step.
	/// </summary>
	public void clickAudioStopButton(){
		if(audioClick==1){
				AudioListener.volume=0f;
				UIPlusScript.audioJudge=false;
				audioButton.renderer.material=audio[0];
				audioClick=2;
		}else if(audioClick==2){
			AudioListener.volume=1f;
			UIPlusScript.audioJudge=true;
			audioButton.renderer.material=audio[1];
			audioClick=1;
		}
	}

	/// <summary>
	/// Application.ExternalEval runs the built JavaScript string in the page hosting the web
	/// player, which opens a new browser window.
	/// </summary>
	public void LineAGame(){
		string EVTENIX="http://www.games-portal.example/";
		string exec="window.open( '"+EVTENIX+"')";
		Application.ExternalEval(exec);
	}
}
