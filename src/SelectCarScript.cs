/*
 * Drives the car selection screen, showing one car model at a time. The model is swapped when
 * ButtonScript raises the static judge flag. The screen also shows either the buy button or the
 * lock picture, with the colour-block costs for that car. A car counts as open if carUnlockState
 * or Controller's lock state says so. Other scripts signal through static fields (judge,
 * unlockJudge, hideCar, startSelectCar), which Update handles and clears.
 */
using UnityEngine;

public class SelectCarScript : MonoBehaviour {
	Quaternion startRotation;
	public static int carNumber;
	public static bool judge;
	public GameObject[] carGameObject;
	int carAmount;
	int[] carNewUnlock;
	/// <summary>
	/// Index of the active car model, so the next switch can hide it and copy its rotation.
	/// </summary>
	static int lastNum;

	public GameObject unlockPicture;//车辆锁定界面
	public static bool[] carUnlockState;
	public static bool carJudge;
	public static int hideCar=-1;
	public static int displayCar=-1;
	/// <summary>
	/// Static, so the PlayerPrefs read in Awake runs once per run even when the scene reloads.
	/// </summary>
	public static bool unlockInit=true;

	public Transform[] colorBlock;//zhuangshi
	public Transform colorBlockStart;
	public float blockDis;
	public Transform[] blockNumSign;
	public float signDis;

	public Transform[] colorBlockX;//购买界面
	public Transform colorBlockXStart;
	public float blockXDis;
	public Transform[] blockNumXSign;
	public float signDisX;
	public SpriteText[] colorNumX;
	public Transform[] multiplicationSign;
	public Material[] typefaceColor;

	int[] blocks;

	public GameObject hook;
	MeshRenderer[] meshRenderers;
	public buttonStateScript buttonState;
	public GameObject unlockCarPicture;
	public static bool startSelectCar;
	
	public static bool unlockJudge;
	
	void Start () {
		blocks=Controller.GetCollectedBlock();
		
	}

	/// <summary>
	/// Stacks the cost icons of the colours the car needs. The first visible block sits at
	/// colorBlockXStart, and each later one sits blockXDis above the previous visible one.
	/// Zero-cost colours, and every colour of an open car, are hidden. For example, car 2 needs
	/// colours 0, 2 and 4, so those three stack and 1, 3 and 5 are hidden.
	/// </summary>
	void initColorBlockX(){
		int lastBlock=0;
		int thisBlock=0;
		bool open=carUnlockState[carNumber]||Controller.GetCarLockState(carNumber)==1;
		for(int i=0;i!=colorBlockX.Length;i++){
			if(selectCar.blockNum[carNumber,i]==0||open){
				colorBlockX[i].gameObject.active=false;
			}else{
				colorBlockX[i].gameObject.active=true;
				if(lastBlock==0){
					colorBlockX[i].position=colorBlockXStart.position;
				}else{
					colorBlockX[i].position=new Vector3(colorBlockX[thisBlock].position.x,colorBlockX[thisBlock].position.y+blockXDis,
													colorBlockX[thisBlock].position.z);
				}
				thisBlock=i;
				lastBlock++;
			}
		}
		// Two-digit counts get extra leading spaces. A count uses typefaceColor[0] when the
		// collected blocks cover it and typefaceColor[1] otherwise.
		for(int i=0;i!=blockNumXSign.Length&&colorBlockX.Length!=0;i++){
			if(selectCar.blockNum[carNumber,i]==0||open){
				blockNumXSign[i].gameObject.active=false;
				multiplicationSign[i].gameObject.active=false;
			}else{
				if(selectCar.blockNum[carNumber,i]>=10){
					colorNumX[i].Text="     "+selectCar.blockNum[carNumber,i].ToString();
				}else{
					colorNumX[i].Text="   "+selectCar.blockNum[carNumber,i].ToString();
				}
				if(blocks[i]>=selectCar.blockNum[carNumber,i]){
					blockNumXSign[i].renderer.material=typefaceColor[0];
				}else{
					blockNumXSign[i].renderer.material=typefaceColor[1];
				}
				multiplicationSign[i].gameObject.active=true;
				blockNumXSign[i].gameObject.active=true;
				multiplicationSign[i].position=new Vector3(colorBlockX[i].position.x+signDisX-3,colorBlockX[i].position.y,colorBlockX[i].position.z+signDis);
				blockNumXSign[i].position=new Vector3(colorBlockX[i].position.x+signDisX-10,colorBlockX[i].position.y+1,colorBlockX[i].position.z+signDis);
			}
		}
	}
	
	/// <summary>
	/// Reads keys "c0" to "c4" into carUnlockState and always opens car 0. It then hides every car
	/// model, resets the selection to car 0 and lets pictureJudge set up the buttons.
	/// </summary>
	void Awake(){
		meshRenderers=unlockPicture.GetComponentsInChildren<MeshRenderer>();
		
		if(unlockInit){
			carUnlockState=new bool[5];
			for(int i=0;i!=carUnlockState.Length;i++){
				if(PlayerPrefs.GetInt("c"+i.ToString())==1){
					carUnlockState[i]=true;
				}else{
					carUnlockState[i]=false;
				}
			}
			carUnlockState[0]=true;
			unlockInit=false;
		}
		lastNum=0;
		carNumber=0;
		carAmount=carGameObject.Length;
		for(int i=0;i!=carAmount;i++){
			carGameObject[i].SetActiveRecursively(false);
		}
		pictureJudge();
	}

	/// <summary>
	/// For an open car, enables the state button and hides the lock picture's renderers; otherwise
	/// disables the button and shows them. The cost icons are then rebuilt.
	/// </summary>
	void pictureJudge(){
		if(carUnlockState[carNumber]||Controller.GetCarLockState(carNumber)==1){
			unlockJudge=false;
			buyButtonscaleScript.judge=true;
			buttonState.buttonState(true);
			foreach(MeshRenderer m in meshRenderers){
				m.enabled=false;
			}
		}else{
			buttonState.buttonState(false);
			unlockPicture.SetActiveRecursively(true);
			foreach(MeshRenderer m in meshRenderers){
				m.enabled=true;
			}
		}
		// The block costs follow the shown car.
		initColorBlockX();
	}
	
	void Update () {
		if(UIPlusScript.currentStatus=="SelectCar"&&startSelectCar){
			pictureJudge();
			startSelectCar=false;
		}
		if(unlockJudge){
			buyButtonscaleScript.judge=true;
			pictureJudge();
			unlockJudge=false;
		}
		if(UIPlusScript.currentStatus=="SelectPlay"){
			unlockPicture.SetActiveRecursively(false);
		}
		// Another script can name a car to hide by writing its index here; -1 means none.
		if(hideCar!=-1){
			carGameObject[hideCar].SetActiveRecursively(false);
			hideCar=-1;
		}

		// The new model takes the old one's local rotation, so its turning angle carries over. For
		// a car that is still locked, selectCar.judge asks selectCar to recheck whether it is
		// affordable.
		if(judge){
			leftAndRightscaleScript.judge=true;
			if(!carUnlockState[carNumber]){
				selectCar.judge=true;
			}
			
			carGameObject[lastNum].SetActiveRecursively(false);
			carGameObject[carNumber].transform.localRotation=carGameObject[lastNum].transform.localRotation;
			carGameObject[carNumber].SetActiveRecursively(true);
			pictureJudge();
			judge=false;
			lastNum=carNumber;
		}
	}
}
