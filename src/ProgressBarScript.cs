/*
 * Waits for the scene named in the static scene field to finish streaming, then loads it. While it
 * waits, it hides the level-select objects and shows the progress. Nothing happens while scene is
 * null; ButtonScript sets it.
 */
using UnityEngine;

public class ProgressBarScript : MonoBehaviour {

	public static bool judge;
	public GameObject[] selectLevel;
	int i;
	public static string scene=null;
	public UIProgressBar game;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(scene!=null&&Application.GetStreamProgressForLevel(scene)<1){
			UIPlusScript.currentStatus="Loading";
			while(i!=selectLevel.Length){
				selectLevel[i].SetActiveRecursively(false);
				i++;
			}
			game.Value=Application.GetStreamProgressForLevel(scene);//StreamProgressLevel()取得加载信息
		}else if(scene!=null&&Application.GetStreamProgressForLevel(scene)==1){
			Application.LoadLevel(scene);
		}
	}
}
