/*
 * Counts up while started and writes the time each frame as m:ss.t, or as h:mm:ss.t from one hour
 * on; LevelManager starts, stops and resets it and reads whole seconds for scoring.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	public SpriteText	textTimer;
	private float		time;
	private bool		bStart;
	private bool		bEnd;

	// Use this for initialization
	void Start ()
	{
		textTimer.Text = "0:00.0";
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(bStart)
		{
			time += Time.deltaTime;

			int hour = (int)time / 3600;
			int minute = (int)time %3600 / 60;
			int second = (int)time % 60;
			string secondText = second >= 10 ? "" + second : "0" + second;
			// Tenths come from the fractional part, so 75.36 s shows as 1:15.3.
			int tenthSecond = (int)(time * 10) % 10;

			if(hour > 0)
			{
				string minuteText = minute >= 10 ? "" + minute : "0" + minute;
				textTimer.Text = "" + hour + ":" + minuteText + ":" + secondText + "." + tenthSecond;
			}
			else
			{
				textTimer.Text = "" + minute + ":" + secondText + "." + tenthSecond;
			}
		}
	}

	public void StartTiming()
	{
		bStart = true;
	}

	public void EndTiming()
	{
		bStart = false;
	}

	public void ResetTime()
	{
		time = 0;
		textTimer.Text = "0:00.0";
	}

	public int GetTime()
	{
		return (int)time;
	}

	public string GetTimeText()
	{
		// Past 300 s, the text is pinned to 5:00.0, which also overwrites the label on screen.
		if(time > 300)
		{
			textTimer.Text = "5:00.0";
		}
		return textTimer.Text;
	}
}
