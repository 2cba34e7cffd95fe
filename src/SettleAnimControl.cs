using UnityEngine;

public class SettleAnimControl : MonoBehaviour {

	public enum TYPE
	{
		Time,
		Gold,
		Score,
	}

	public TYPE type;
	public GameUIManager ptrUIManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called as an animation event at the end of a results clip, passing control to the next
	/// results item.
	/// </summary>
	void AnimEnd()
	{
		switch (type)
		{
		case TYPE.Time :
			ptrUIManager.SettleTimeShowUp();
			break;
		case TYPE.Gold :
			ptrUIManager.SettleGoldShowUp();
			break;
		case TYPE.Score :
			ptrUIManager.SettleScoreShowUp();
			break;
		}
	}
}
