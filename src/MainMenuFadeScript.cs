/*
 * Fades the menu material's alpha. FadeInAlpha lowers it by 0.09 each frame until it drops below
 * zero. FadeOutAlpha waits 30 frames, then raises it by 0.05 each frame until it passes one. Each
 * fade clamps the value and clears its flag when it ends.
 */
using UnityEngine;

public class MainMenuFadeScript : MonoBehaviour {
		
	public static bool FadeInAlpha;	
	public static bool FadeOutAlpha;
	public Material m_MenuMaterial;	
	
	static float m_alphaValue=1.0f;
	const float m_FadeStep=0.05f;
		
	int m_fadeOutStartTime=0;
	
	
	public GameObject mainMenu;
	
	static public bool judge;
		
	// Use this for initialization
	void Start () {
		
		m_MenuMaterial.color=new Color(m_MenuMaterial.color.r,m_MenuMaterial.color.g,m_MenuMaterial.color.b,1);
		
		// With judge set, the menu comes back already transparent.
		if(judge)
		{
			m_MenuMaterial.color =new Color(m_MenuMaterial.color.r,m_MenuMaterial.color.g,m_MenuMaterial.color.b,0);
		}		
	}
	
	// Update is called once per frame
	void Update () {
			
			if (FadeInAlpha)  				
			{
				m_alphaValue-=0.09f;					
				
				m_MenuMaterial.color=new Color(m_MenuMaterial.color.r,m_MenuMaterial.color.g,m_MenuMaterial.color.b,m_alphaValue);
				// Starting from 1.0 this takes 12 frames, since 1 − 12 × 0.09 = −0.08.
				if(m_alphaValue<0)
				{					
					FadeInAlpha=false;
					m_alphaValue=0.0f;						
				}
			}
			
			if(FadeOutAlpha)
			{
				m_fadeOutStartTime+=1;
				
				if(m_fadeOutStartTime>30)
				{
					m_alphaValue+=m_FadeStep;
					m_MenuMaterial.color=new Color(m_MenuMaterial.color.r,m_MenuMaterial.color.g,m_MenuMaterial.color.b,m_alphaValue);
					if(m_alphaValue>1)
					{						
						FadeOutAlpha=false;
						m_alphaValue=1.0f;
						m_fadeOutStartTime=0;		
					
					}
				}
			}			
		
	}
}
