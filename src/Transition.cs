/*
 * SetNextScene stores in static fields which scene to load and whether to load it by index or by
 * name. The Transition in the loading scene shows that scene's stream progress on progressBar and
 * loads it once progress reaches 1. If SetNextScene was never called, scene index 0 is used.
 */
using UnityEngine;

public class Transition : MonoBehaviour {

	public UIProgressBar progressBar;
	public static string sceneName;
	public static int sceneIndex;
	private static int loadForm; //0:by index,1:by name

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(loadForm == 0){
			progressBar.Value = Application.GetStreamProgressForLevel(sceneIndex);
			if(Application.GetStreamProgressForLevel(sceneIndex) == 1)
				Application.LoadLevel(sceneIndex);}
		else{
			progressBar.Value = Application.GetStreamProgressForLevel(sceneName);
			if(Application.GetStreamProgressForLevel(sceneName) == 1)
				Application.LoadLevel(sceneName);}
	}
	public static void SetNextScene(int levelIndex)
	{
		loadForm = 0;
		sceneIndex = levelIndex;
	}
	public static void SetNextScene(string levelName)
	{
		loadForm = 1;
		sceneName = levelName;
	}
}
