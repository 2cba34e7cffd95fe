/*
 * Manages buying cars with collected colour blocks. blockNum holds each car's price per colour,
 * one row per car and one column per colour. Lock compares these prices with Controller's
 * collected counts to enable or disable the buy button. When unlockJudge is raised, the purchase
 * is stored in PlayerPrefs and SelectCarScript.carUnlockState, and each price is spent through
 * Controller.UseBlock. A coroutine pair alternates the lock button's two materials every second.
 */
using UnityEngine;
using System.Collections;

public class selectCar : MonoBehaviour {
	public SpriteText[] colorNums;
	public bool enterSelectCar;
	public int unlockRow;
	
	int[] blockSum;
	int[] blocks;

	public Material[] lockLoop;
	public Transform lockButton;
	public bool LockLoopJudge;
	public buttonStateScript buyButton;
	public GameObject carUnlockPicture;

	int lastCarNum=-1;

	

	public static int carNum=0;
	//需要解锁的各种颜色数量,没有解锁小车前其数值为0类型
	public static int[,] blockNum=new int[,]{{0,0,0,0,0,0},
											{15,15,0,0,0,0},
											{7,0,8,0,15,0},
											{0,7,8,10,0,5},
											{4,4,6,7,5,4},};

	public static bool unlockJudge=false;
	public static bool stopLockJudge=false;
	
	public static bool judge=false;
	
	void Start(){
		StartCoroutine("loop");
	}
	
	/// <summary>
	/// Refreshes each colour's on-screen count from Controller; Update calls it every frame while
	/// enterSelectCar is set.
	/// </summary>
	public void Init(){
		blocks=Controller.GetCollectedBlock();
		if(blocks==null) return;
		for(int i=0,j=(blocks.Length-1);i<blocks.Length && j>=0;++i,--j){
			colorNums[i].Text=""+blocks[i];
		}
	}
	
	IEnumerator LockLoop(){
		if(!LockLoopJudge){
			LockLoopJudge=true;
			lockButton.renderer.material=lockLoop[0];
			yield return new WaitForSeconds(1);
			lockButton.renderer.material=lockLoop[1];
			yield return new WaitForSeconds(1);
			LockLoopJudge=false;
		}
	}

	/// <summary>
	/// Starts LockLoop and waits until it clears LockLoopJudge two seconds later, then restarts
	/// itself, which makes the blinking endless.
	/// </summary>
	IEnumerator loop(){
		print("Loop");
		if(stopLockJudge){
			stopLockJudge=false;
			StopCoroutine("LockLoop");
			yield return 0;
		}
		LockLoopJudge=false;
		StartCoroutine("LockLoop");
		while(true){
			if(LockLoopJudge==false){
				StartCoroutine("loop");
				break;
			}
			yield return 0;
		}
	}
	
	public void Lock(){
		buyButtonShakeScript.moving=false;
		buyButtonShakeScript.stopShake=true;

		int i=0;
		// Stops at the first colour the player cannot cover, so i reaching blocks.Length means
		// every colour is affordable. For example, for car 1 with 14 blocks of colour 1 collected,
		// the loop stops at colour 1.
		for(int j=(blocks.Length-1);i<blocks.Length && j>=0;i++,j--){
			int num=blocks[i]-blockNum[carNum,i];
			if(num<0){
				break;
			}
		}
		if(i==blocks.Length){
			buyButtonShakeScript.t=0;
			buyButtonShakeScript.moving=false;
			buyButtonShakeScript.stopShake=true;
			buyButton.buttonState(true);
		}else{
			buyButtonShakeScript.t=11;
			buyButtonShakeScript.moving=true;
			buyButtonShakeScript.stopShake=false;
			buyButton.buttonState(false);
		}
		
		lastCarNum=carNum;
	}
	
	void Update () {
		if(enterSelectCar){
			Init();
			if(judge){//enter into the selectCarScript
				this.Lock();
				judge=false;
			}
		}
		if(unlockJudge&&colorNums.Length>0){//如果可以解锁，则回收小球并且解锁小车
			blocks=Controller.GetCollectedBlock();
			int i=0;
			for(int j=(blocks.Length-1);i<blocks.Length && j>=0;++i,--j){
				int num=blocks[i]-blockNum[carNum,i];
				if(num<0){
					break;
				}
			}
			if(i==blocks.Length){
				PlayerPrefs.SetInt("c"+carNum,1);//如果车辆解锁，该键值为1
				SelectCarScript.carUnlockState[carNum]=true;

				// For each colour, shows the remaining count and passes the price to UseBlock;
				// with 20 collected and a price of 15, it shows 5.
				i=0;
				for(int j=(blocks.Length-1);i<blocks.Length && j>=0;i++,--j){
					int num=blocks[i]-blockNum[carNum,i];
					if(num>=0){
						colorNums[i].Text=""+num;
						Controller.UseBlock(i, blockNum[carNum,i]);
					}
				}
			}
			unlockJudge=false;
		}
	}
}
