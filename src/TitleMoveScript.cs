/*
 * Slides the title object with iTween to just in front of endGame over moveTime, and moveTime
 * seconds later sets UIPlusScript.playJudge so the play controls appear. A slide starts on
 * moveJudge, or on Outjudge once the menu fade-out ends. Injudge, once the fade-in ends, puts the
 * title back at its start position, fully opaque, and hides the controls.
 */
using UnityEngine;
using System.Collections;

public class TitleMoveScript : MonoBehaviour{
	
	static public bool moveJudge=true;
	
	static public bool staticJudge=true;
	
	public Transform game;
	
	public Transform endGame;
	
	float moveTime=1.5f;	

	int n;
	
	static public bool Injudge;
	
	static public bool Outjudge;
	
	Vector3 startPosition;
	
	void Awake () {
		startPosition=game.position;
	}
	   
    void move (GameObject game,Vector3 position)		
	{
		iTween.MoveTo(game,
                    iTween.Hash
                                ("position",position,
		                         "time",moveTime));
	}
	
	IEnumerator playDisplay()
	{	
		yield return new WaitForSeconds(moveTime);		
		
		UIPlusScript.playJudge=true;
		
	}
	
	void Update (){
		
		if(Injudge)
		{
			if(!MainMenuFadeScript.FadeInAlpha)
			{
			game.position=startPosition;
			game.renderer.material.color=new Color(game.renderer.material.color.r,game.renderer.material.color.g,game.renderer.material.color.b,1);	
			Injudge=false;
			
			UIPlusScript.playJudge =false;
			}
		}
		
		if(moveJudge||(Outjudge&&!MainMenuFadeScript.FadeOutAlpha))
		{
			Vector3 end=new Vector3(endGame.position.x,endGame.position.y,endGame.position.z+0.2f);
			
			move(game.gameObject,end);

			StartCoroutine(playDisplay());	
				
			moveJudge=false;	
			Outjudge=false;
		}

	}
}
