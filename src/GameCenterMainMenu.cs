using UnityEngine;

/// <summary>
/// Empty holders for leaderboard and achievement screens.
/// </summary>
public class GameCenterMainMenu : MonoBehaviour
{




	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void ShowLeadBoard()
	{


	}

	void ShowAchievement()
	{

	}

}
