using UnityEngine;

/// <summary>
/// The selected level and car, and a front for Data's saved progress. Indices are 0-based, as in
/// Data. Data.Awake sets the counts.
/// </summary>
public static class Controller {
	public static int levelNum;
	public static int carNum;
	public static int blockNum;

	static int curSelectedLevel = -1;	//-1: no level chosen yet
	static int curSelectedCar = 0;

	public static int GetCurSelectedLevel(){
		return curSelectedLevel;
	}

	public static void SetCurSelectedLevel(int level){
		curSelectedLevel = level;
	}

	public static int GetCurSelectedCar(){
		return curSelectedCar;
	}

	public static void SetCurSelectedCar(int car){
		curSelectedCar = car;
	}

	public static int[] GetLevelLockState(){
		return Data.GetLevelLockState();
	}

	public static int GetLevelScore(int level){
		return Data.GetLevelScore(level);
	}

	/// <summary>
	/// Saves the score of the selected level.
	/// </summary>
	public static void SetLevelScore(int score){
		Data.SetLevelScore(curSelectedLevel, score);
	}

	/// <summary>
	/// Opens the level after the selected one; the last level has none.
	/// </summary>
	public static void UnLockLevel(){
		if(curSelectedLevel + 1 < levelNum){
			Data.UnLockLevel(curSelectedLevel + 1);
		}
	}

	public static int[] GetCollectedBlock(){
		return Data.GetCollectedBlock();
	}

	public static void CollectBlock(int index, int num){
		Data.ChangeBlockNum(index, num);
	}

	public static void UseBlock(int index, int num){
		Data.ChangeBlockNum(index, -num);
	}

	public static void UseBlock(int index){
		UseBlock(index, 1);
	}

	public static void UnlockCarBlock(int car, int block){
		Data.UnlockCarBlock(car, block);
	}

	/// <summary>
	/// 1 when the block's bit is set in the car's mask, else 0.
	/// </summary>
	public static int GetCarLockedBlockState(int car, int block){
		return (Data.GetCarLockedBlock()[car] >> block) & 1;
	}

	public static void UnLockCar(int car){
		Data.UnLockCar(car);
	}

	public static int GetCarLockState(int car){
		return Data.GetCarLockState(car);
	}

	/// <summary>
	/// Stars for a score on a level: 0 when unplayed (-1), 3 and 2 from levelScript's
	/// requirements, else 1.
	/// </summary>
	public static int GetLevelStar(int level, int score){
		if(score == -1){
			return 0;
		}
		if(score >= levelScript.star3Require[level]){
			return 3;
		}
		if(score >= levelScript.star2Require[level]){
			return 2;
		}
		return 1;
	}

	/// <summary>
	/// Stars for the selected level's saved score.
	/// </summary>
	public static int GetLevelStar(){
		return GetLevelStar(curSelectedLevel, Data.GetLevelScore(curSelectedLevel));
	}
}
