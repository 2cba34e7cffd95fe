/*
 * Holds static game-wide state for a level run: time, coins, score, per-level best scores, unlock
 * flags and the chosen level and car. selectLevel and selectCar also pass their choice on to
 * Controller. Awake allocates the arrays, so it must run before any static reader uses them.
 */
using UnityEngine;

public class MainGUIScript : MonoBehaviour {
	
	
	public static int surplusTime=0;
	public static int currentTime;
	public int timeAmount;
	
	public static int goldCoin;
	public static int allScore;//分数
	public static int[] maxScore;//最高分数
	
	public static bool judgeWinOrFail;
	
	public static int levelAmount;
	public static int currentLevel;
	public static int[] newLevelUnlock;
	
	private static int carAmount;
	public static int currentCar;
	public static int[] newCarUnlock;
	public static Material[] carMaterial;
	public static Material[] carUnlockMaterial;
	public static GameObject[] carGameObject;
	
	public MainGUIScript(){
	}
	
	void Awake(){
		levelAmount=2;
		carAmount=1;
		
		newLevelUnlock=new int[levelAmount];
		maxScore=new int[levelAmount];
		newCarUnlock=new int[carAmount];
		
		// Index 0 starts unlocked (1) and every other entry locked (0); best scores start at 0.
		for(int i=0;i!=levelAmount;i++){
			if(i==0){
				newLevelUnlock[i]=1;
			}else{
				newLevelUnlock[i]=0;
			}
			maxScore[i]=0;
		}
		
		for(int i=0;i!=carAmount;i++){
			 if(i==0){
				newCarUnlock[i]=1;
			}else{
				newCarUnlock[i]=0;
			}
		}
	}
	
	public static void setScore(int score){
		goldCoin=score;
	}
	
	public static void setSurplusTime(int surTime){
		surplusTime=surTime;
	}
	
	public static void setWinOrFail(bool judge){
		judgeWinOrFail=judge;
	}
	
	/// <summary>
	/// currentLevel must be below levelAmount, which Awake sets to 2, or the array index throws.
	/// </summary>
	public static int getMaxScore(){
		print("~~~~~ "+maxScore[currentLevel]);
		return(maxScore[currentLevel]);
	}
	
	public static void selectLevel(int num){
		currentLevel=num;
		Controller.SetCurSelectedLevel(currentLevel);
	}
	
	public static void selectCar(int num){
		currentCar=num;
		Controller.SetCurSelectedCar(currentCar);
	}
	
	/// <summary>
	/// Keeps the higher of allScore and the stored best; for example, a best of 2300 and an
	/// allScore of 2400 stores 2400.
	/// </summary>
	public void acountScore(){
		if(allScore > maxScore[currentLevel]){
			maxScore[currentLevel]=allScore;
		}
		
	}
	
	void Update () {
		if(currentTime > timeAmount){
			print("GameOver");
		}
	}
}
