/*
 * Keeps level, car, block and achievement progress plus control settings in static fields, each
 * mirrored under its own PlayerPrefs key. Awake sizes the arrays from the component's counts and
 * loads saved values if the "level1" key exists. Otherwise it writes a fresh set of defaults. It
 * then copies the counts to Controller. The static setters change one value in memory and save it
 * at once. The getters hand back the same static values and arrays, so Awake must run before any
 * of them are used.
 */
using UnityEngine;

public class Data : MonoBehaviour {
	private const int blockNum = 6;
	private const int achievementNum = 10;

	/// <summary>
	/// Array sizes for levels and cars; Awake reads them once, so changing them later does not
	/// resize the arrays.
	/// </summary>
	public int levelNum;
	public int carNum;
	
	private static int[] levelLocked;	//0：未解锁；1：已解锁
	private static int[] levelScore; //-1：未完成；
	
	private static int[] carLocked; //0：未解锁；1：已解锁
	/// <summary>
	/// Per-car bitmask: UnlockCarBlock ORs bit blockIndex into the car's entry.
	/// </summary>
	private static int[] carLockedBlock;
	
	/// <summary>
	/// Count per block slot, held between 0 and 99 by ChangeBlockNum only on the upper side.
	/// </summary>
	private static int[] blockCollected;
	
	private static int[] achievementComplete;	//0~100：完成百分比
		
	//Setting
	private static float buttonSensitivity;
	private static float tiltSensitivity;
	private static int controlType;
	
	//Achievement Data
	private static int coinsEarnedInSky;
	private static int animalBumped;
	/// <summary>
	/// Only ever 0 or 1: SpeedUp sets it to 1 rather than counting.
	/// </summary>
	private static int speedupByConveyor;
	private static int droppedFromRoad;
	
	//Flurry Data
	private static int hasFPSEventSent;

	/// <summary>
	/// The arrays are static, so every Data instance's Awake reallocates and reloads them.
	/// </summary>
	void Awake(){
		levelLocked = new int[levelNum];
		levelScore = new int[levelNum];
		carLocked = new int[carNum];
		carLockedBlock = new int[carNum];
		blockCollected = new int[blockNum];
		achievementComplete = new int[achievementNum];
		
		// Runs before the load or default branch, so a fresh save stores -1, not 0, for every
		// level score.
		for(int i = 0; i < levelScore.Length; i++){
			levelScore[i] = -1;
		}
		
		// A stored "level1" key is what marks an existing save.
		if(PlayerPrefs.HasKey("level1")){
			GetData();
		}
		else{
			SetData();
		}
		
		Controller.levelNum = levelNum;
		Controller.carNum = carNum;
		Controller.blockNum = blockNum;
	}	
	
	void SetData(){
		
		// With no levels or cars nothing is written. "level1" then stays missing and defaults are
		// rebuilt on every start, while the settings stay at 0.
		if(levelNum == 0 || carNum == 0){
			return;
		}
		// The first level and the first car start unlocked. Keys are 1-based, so index 0 is stored
		// as "level1" and "car1".
		levelLocked[0] = 1;
		
		carLocked[0] = 1;
		// int.MaxValue sets bits 0 through 30, so any UnlockCarBlock on car 0 with blockIndex 0 to
		// 30 changes nothing.
		carLockedBlock[0] = int.MaxValue;

		for(int i = 0; i < levelNum; i++){
			string key = "level" + (i + 1);
			PlayerPrefs.SetInt(key, levelLocked[i]);
			
			string sKey = "levelScore" + (i + 1);
			PlayerPrefs.SetInt(sKey, levelScore[i]);
		}
		
		for(int i = 0; i < carNum; i++){
			string key = "car" + (i + 1);
			PlayerPrefs.SetInt(key, carLocked[i]);
			
			string openBlockkey = "carLockedBlock" + (i + 1);
			PlayerPrefs.SetInt(openBlockkey, carLockedBlock[i]);
		}
		
		for(int i = 0; i < blockNum; i++){
			string key = "blockCollected" + (i + 1);
			PlayerPrefs.SetInt(key, blockCollected[i]);
		}
		
		for(int i = 0; i < achievementNum; i++){
			string key = "achievementComplete" + (i + 1);
			PlayerPrefs.SetInt(key, achievementComplete[i]);
		}
		
		buttonSensitivity = 0.5f;
		PlayerPrefs.SetFloat("ButtonSensitivity", buttonSensitivity);
		
		tiltSensitivity = 0.5f;
		PlayerPrefs.SetFloat("TiltSensitivity", tiltSensitivity);
		
		controlType = 1;
		PlayerPrefs.SetInt("ControlType", controlType);
		
		coinsEarnedInSky = 0;
		PlayerPrefs.SetInt("CoinsEarnedInSky", coinsEarnedInSky);
		
		animalBumped = 0;
		PlayerPrefs.SetInt("AnimalBumped", animalBumped);
		
		speedupByConveyor = 0;
		PlayerPrefs.SetInt("SpeedupByConveyor", speedupByConveyor);
		
		droppedFromRoad = 0;
		PlayerPrefs.SetInt("DroppedFromRoad", droppedFromRoad);
		
		hasFPSEventSent = 0;
		PlayerPrefs.SetInt("FPSEventSent", hasFPSEventSent);
	}
	
	void GetData(){
		for(int i = 0; i < levelNum; i++){
			string key = "level" + (i + 1);
			
			// Only logs. A missing level reads as locked and a missing score as -1, not played.
			if(!PlayerPrefs.HasKey(key)){
				Debug.LogError(key + " doesn't exist!");
			} 
			levelLocked[i] = PlayerPrefs.GetInt(key);
			
			string sKey = "levelScore" + (i + 1);
			if(!PlayerPrefs.HasKey(sKey)){
				Debug.LogError(sKey + " doesn't exist!");
			} 
			levelScore[i] = PlayerPrefs.GetInt(sKey, -1);
		}
		
		for(int i = 0; i < carNum; i++){
			string key = "car" + (i + 1);
			if(!PlayerPrefs.HasKey(key)){
				Debug.LogError(key + "  doesn't exist!");
			} 
			carLocked[i] = PlayerPrefs.GetInt(key);
			
			string blockKey = "carLockedBlock" + (i + 1);
			if(!PlayerPrefs.HasKey(blockKey)){
				Debug.LogError(blockKey + " doesn't exist!");
			} 
			carLockedBlock[i] = PlayerPrefs.GetInt(blockKey);
		}
		
		for(int i = 0; i < blockNum; i++){
			string key = "blockCollected" + (i + 1);
			if(!PlayerPrefs.HasKey(key)){
				Debug.LogError(key + " doesn't exist!");
			} 
			blockCollected[i] = PlayerPrefs.GetInt(key);
		}

		for(int i = 0; i < achievementNum; i++){
			string key = "achievementComplete" + (i + 1);
			if(!PlayerPrefs.HasKey(key)){
				Debug.LogError(key + "doesn't exist!");
			} 
			achievementComplete[i] = PlayerPrefs.GetInt(key);
		}
		
		
		// GetFloat and GetInt without a default give 0 when the key is missing, and these reads
		// are not checked with HasKey.
		buttonSensitivity = PlayerPrefs.GetFloat("ButtonSensitivity");
		tiltSensitivity = PlayerPrefs.GetFloat("TiltSensitivity");
		controlType = PlayerPrefs.GetInt("ControlType");
		
		coinsEarnedInSky = PlayerPrefs.GetInt("CoinsEarnedInSky");
		animalBumped = PlayerPrefs.GetInt("AnimalBumped");
		speedupByConveyor = PlayerPrefs.GetInt("SpeedupByConveyor");
		droppedFromRoad = PlayerPrefs.GetInt("DroppedFromRoad");
		
		hasFPSEventSent = PlayerPrefs.GetInt("FPSEventSent");
	}
	
	/// <summary>
	/// An index outside 0 to levelNum-1 throws IndexOutOfRangeException before anything is saved.
	/// </summary>
	public static void UnLockLevel(int index){
		if(levelLocked == null){
			Debug.LogWarning("levelLocked is null!");
			return;
		}
		
		levelLocked[index] = 1;
		string key = "level" + (index + 1);
		PlayerPrefs.SetInt(key, 1);
	}
	
	public static void UnLockCar(int index){
		if(carLocked == null){
			Debug.LogWarning("carLocked is null!");
			return;
		}
		
		carLocked[index] = 1;
		string key = "car" + (index + 1);
		PlayerPrefs.SetInt(key, 1);
	}
	
	public static void SetLevelScore(int index, int score){
		if(levelScore == null){
			Debug.LogWarning("levelScore is null!");
			return;
		}
		
		print("index is " + index + " score is " + score);
		levelScore[index] = score;
		string key = "levelScore" + (index + 1);
		PlayerPrefs.SetInt(key, score);
	}
	
	public static int ChangeBlockNum(int index, int num){
		if(blockCollected == null){
			Debug.LogWarning("blockCollected is null!");
			// 0 here means the arrays were never allocated, which cannot be told apart from a real
			// empty count.
			return 0;
		}
		
		// Example: 95 plus 10 gives 105, which is capped to 99 and saved. A negative num is not
		// clamped at 0.
		blockCollected[index] += num;
		if(blockCollected[index] > 99){
			blockCollected[index] = 99;
		}
		
		string key = "blockCollected" + (index + 1);
		PlayerPrefs.SetInt(key, blockCollected[index]);
		
		return blockCollected[index];
	}
	
	public static void UnlockCarBlock(int index, int blockIndex){
		if(carLockedBlock == null){
			Debug.LogWarning("carLockedBlock is null!");
			return;
		}
		
		// Example: mask 0 with blockIndex 2 becomes 4, then blockIndex 0 makes it 5. C# uses only
		// the low five bits of the shift count, so blockIndex 32 acts like 0.
		carLockedBlock[index] = carLockedBlock[index] | (1 << blockIndex);
		
		string key = "carLockedBlock" + (index + 1);
		PlayerPrefs.SetInt(key, carLockedBlock[index]);
	}
	
	public static void CompleteAchievement(int index, int percentComplete){
		if(achievementComplete == null){
			Debug.LogWarning("achievementComplete is null!");
			return;
		}
		
		// The value is stored as given, with no 0 to 100 range check.
		achievementComplete[index] = percentComplete;
		
		string key = "achievementComplete" + (index + 1);
		PlayerPrefs.SetInt(key, percentComplete);
	}
	
	public static void AdjustButtonSensitivity(float value){
		buttonSensitivity = value;
		PlayerPrefs.SetFloat("ButtonSensitivity", buttonSensitivity);
	}
	
	public static void AdjustTiltSensitivity(float value){
		tiltSensitivity = value;
		PlayerPrefs.SetFloat("TiltSensitivity", tiltSensitivity);
	}
	
	public static void SetControlType(int value){
		controlType = value;
		PlayerPrefs.SetInt("ControlType", controlType);
	}
	
	//Get Data
	public static int[] GetLevelLockState(){
		return levelLocked;
	}
	
	public static int GetLevelLockState(int index){
		// Unlike the setters, this has no null check, so it throws if called before Awake.
		print("index is " + index + " state is " + levelLocked[index]);
		return levelLocked[index];
	}
	
	public static int[] GetLevelScore(){
		return levelScore;
	}
	
	public static int GetLevelScore(int index){
		return levelScore[index];
	}
	
	public static int[] GetCarLockState(){
		return carLocked;
	}
	
	public static int GetCarLockState(int index){
		return carLocked[index];
	}
	
	public static int[] GetCarLockedBlock(){
		return carLockedBlock;
	}
	
	public static int[] GetCollectedBlock(){
		return blockCollected;
	}
	
	/// <summary>
	/// Unplayed levels still hold -1 and are added in. Example: scores 30, -1, -1 give 28.
	/// </summary>
	public static int GetTotalScore(){
		int totalScore = 0;
		for(int i = 0; i < levelScore.Length; i++){
			totalScore += levelScore[i];
		}
		return totalScore;
	}
	
	public static int GetAchievementState(int index){
		if(achievementComplete == null){
			Debug.LogWarning("achievementComplete is null!");
			return 0;
		}
		
		return achievementComplete[index];
	}
	
	public static int GetGameScore(){
		if(levelScore == null){
			Debug.LogWarning("levelScore is null!");
			return 0;
		}
		
		int gameScore = 0;
		// Skips the -1 entries. For the same 30, -1, -1 this gives 30.
		for(int i = 0; i < levelScore.Length; i++){
			if(levelScore[i] != -1){
				gameScore += levelScore[i];
			}
		}
		return gameScore;
	}
	
	public static float GetButtonSensitivity(){
		return buttonSensitivity;
	}
	
	public static float GetTiltSensitivity(){
		return tiltSensitivity;
	}
	
	public static int GetControlType(){
		return controlType;
	}
	
	public static void EarnCoinInSky(){
		// Saved after every increment, so the count survives a restart.
		coinsEarnedInSky ++;
		PlayerPrefs.SetInt("CoinsEarnedInSky", coinsEarnedInSky);
	}
	
	public static int GetEarnedCoin(){
		return coinsEarnedInSky;
	}
	
	public static void BumpAnimal(){
		animalBumped ++;
		PlayerPrefs.SetInt("AnimalBumped", animalBumped);
	}
	
	public static int GetBumpedAnimal(){
		return animalBumped;
	}
	
	public static void SpeedUp(){
		speedupByConveyor = 1;
		PlayerPrefs.SetInt("SpeedupByConveyor", speedupByConveyor);
	}
	
	public static int GetSpeedUp(){
		return speedupByConveyor;
	}
	
	public static void DropFromRoad(){
		droppedFromRoad ++;
		PlayerPrefs.SetInt("DroppedFromRoad", droppedFromRoad);
	}
	
	public static int GetDropFromRoad(){
		return droppedFromRoad;
	}
	
	//Flurry
	public static void SendFPSEvent(){
		// One-way flag: nothing here resets it to 0 except SetData on a fresh save.
		hasFPSEventSent = 1;
		PlayerPrefs.SetInt("FPSEventSent", hasFPSEventSent);
	}
	
	public static int GetFPSEventState(){
		return hasFPSEventSent;
	}	
}
