/*
 * Shows the level selection panel for the level index in the static levelNumber, which
 * ButtonScript changes. The panel has the level picture, a two-digit number, the best score,
 * earned stars, star thresholds and the lock state. Start reads lock states and best scores from
 * Controller. While UIPlusScript.currentStatus is "SelectLevel", Update redraws the stars each
 * frame. When judge is set, Update also swaps the picture and number, then clears judge.
 */
using UnityEngine;

public class levelScript : MonoBehaviour {
	
	public GameObject unlockpicture;
	public Material[] levelMaterial;
	public Material[] levelUnlockMaterial;
	public GameObject picture;
	
	public static bool judge=false;
	public static int levelNumber=0;
	int[] levelNewUnlock;
	int levelAmount;
	public GameObject[] gameRoad;
	int levelNum;
	public iTweenEvent iTweenEvevtScript;
	public GameObject cameraGameObject;
	public static bool[] levelunlockState;

	public static bool gameOverJudge=false;
	public static bool enterJudge=false;
	public static bool staticJudge=true;

	public Transform[] starOff;//star关闭时使用
	public Transform[] starOn;//star开启时使用
	public SpriteText[] starScoreRequire;
	public GUIText scoreMaxText;

	public Transform[] lockPicture;
	public GUIText level;

	/// <summary>
	/// Per-level score thresholds shown in scoreText[0] and, in the next array, scoreText[1]; each
	/// holds 12 entries, for levels 0..11.
	/// </summary>
	public static int[] star2Require=new int[]{2300,2300,2200,2200,2250,2300,
									2300,2300,2300,2200,2200,2250};
	public static int[] star3Require=new int[]{2500,2490,2300,2300,2450,2500,
									2350,2500,2490,2300,2300,2450};
	
	public GUIText[] scoreText;
	public levelStateScript levelState;
	static int[] starMaxNum=new int[12];
	static int[] scoreMax=new int[12];

	/// <summary>
	/// Converts Controller's 0/1 lock array to bools and caches each level's score, turning a
	/// stored -1 into 0. SetCurSelectedLevel is called for each index in turn.
	/// </summary>
	void levelUnlock(){
		int[] a=Controller.GetLevelLockState();
		levelunlockState=new bool[a.Length];
		for(int i=0;i< a.Length;i++){
			if(a[i]==1){
				levelunlockState[i]=true;
			}
			Controller.SetCurSelectedLevel(i);
			scoreMax[i]=Controller.GetLevelScore(i);
			if(scoreMax[i]==-1){
				scoreMax[i]=0;
			}
		}
	}
	
	void Awake(){
		for(int i=0;i!=starOff.Length;i++){
			starOn[i].gameObject.active=false;
		}
	}

	void Start () {
		judge=false;
		levelNewUnlock=Controller.GetLevelLockState();
		if(levelNewUnlock==null){
			levelAmount=0;
		}else{
			levelAmount=levelNewUnlock.Length;
		}
		// A stored -1 (no selection) maps to level 0, and anything above 11 is clamped to 11 to
		// fit the 12-entry arrays.
		levelNum=Controller.GetCurSelectedLevel();
		if(levelNum==-1){
			levelNum=0;
		}
		if(levelNum>11){
			levelNum=11;
		}
		levelNumber=levelNum;
		
		ButtonScript.levelNum=levelNum;
		
		levelUnlock();
		scoreMaxText.text=""+scoreMax[levelNumber];
		picture.renderer.material=levelMaterial[levelNum];//设置显示图片
		// The shown number is one-based and zero-padded: index 4 shows "05" and index 10 shows
		// "11".
		int lvNum=levelNumber+1;
		if(lvNum<10){
			level.text="0"+lvNum;
		}else{
			level.text=""+lvNum;
		}
		
	}

	/// <summary>
	/// Resets every star to off, then lights the first N starOn objects, where N comes from
	/// Controller.GetLevelStar(). Stars light only when the level is unlocked; for example, 2 stars
	/// lights starOn[0] and starOn[1].
	/// </summary>
	void starDisplay(){
		if(Controller.GetLevelScore(levelNum)==-1){
			scoreMaxText.text=""+0;
		}else{
			scoreMaxText.text=""+scoreMax[levelNumber];
		}
		
		for(int i=0;i!=starOff.Length;i++){
			starOff[i].gameObject.active=true;
			starOn[i].gameObject.active=false;
		}
		Controller.SetCurSelectedLevel(levelNumber);
		starMaxNum[levelNumber]=Controller.GetLevelStar();
		int num=0;
		for(num=0;num!=starOn.Length;num++){
			if(num<starMaxNum[levelNumber]&&levelunlockState[levelNumber]){
				starOn[num].gameObject.active=true;
			}else{
				break;
			}
		}
		for(;num!=starOn.Length;num++){
			starOn[num].gameObject.active=false;
		}
		scoreText[0].text=""+star2Require[levelNumber];
		scoreText[1].text=""+star3Require[levelNumber];
	}

	// Update is called once per frame
	void Update () {
		// On the select screen there are three cases. A changed unlocked level hides the lock
		// picture and enables the level state. A changed locked level shows the picture and
		// disables the state. An unchanged locked level keeps the picture shown.
		if(UIPlusScript.currentStatus=="SelectLevel"){
			starDisplay();
		}
		if(levelunlockState[levelNumber]&&UIPlusScript.currentStatus=="SelectLevel"
					&&judge){
			scoreMaxText.text=""+scoreMax[levelNumber];
			unlockpicture.SetActiveRecursively(false);
			levelState.levelState(true);
		}else if(UIPlusScript.currentStatus=="SelectLevel"&&judge){
			scoreMaxText.text=""+scoreMax[levelNumber];
			unlockpicture.SetActiveRecursively(true);
			levelState.levelState(false);
		}else if(!levelunlockState[levelNumber]&&UIPlusScript.currentStatus=="SelectLevel"){
			unlockpicture.SetActiveRecursively(true);
			levelState.levelState(false);
		}

		if(UIPlusScript.currentStatus!="SelectLevel"){
			unlockpicture.SetActiveRecursively(false);
		}

		if(judge){
			int lvNum=levelNumber+1;
			if(lvNum<10){
				level.text="0"+lvNum;
			}else{
				level.text=""+lvNum;
			}
			levelNum=levelNumber;
			judge=false;
			picture.renderer.material=levelMaterial[levelNumber];//设置显示图片
		}
	}
	
	/// <summary>
	/// Plays the path "New Path N", where N is one more than the level index.
	/// </summary>
	void changeITween(){
		iTweenEvevtScript.newPath="New Path "+(levelNum+1);
		iTweenEvevtScript.Play();
	}
}
