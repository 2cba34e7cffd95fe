// Stands in for the EZ GUI sprite and text controls: holders of what the scripts set (text,
// size, animation, bar value); nothing is drawn.
using UnityEngine;

/// <summary>
/// A text label; the host's `screen` command prints it.
/// </summary>
public class SpriteText : MonoBehaviour
{
	string text = "";

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}

/// <summary>
/// A plain sprite of a given size in world units.
/// </summary>
public class SimpleSprite : MonoBehaviour
{
	public float width;
	public float height;
}

/// <summary>
/// A sprite with numbered animations; it remembers which one plays.
/// </summary>
public class PackedSprite : MonoBehaviour
{
	public int defaultAnim;
	protected int curAnim = -1;

	void Start()
	{
		PlayAnim(defaultAnim);
	}

	// Starts the animation over.
	public void PlayAnim(int index)
	{
		curAnim = index;
	}

	// Plays the animation unless it is the one already playing.
	public void DoAnim(int index)
	{
		if (curAnim != index)
			PlayAnim(index);
	}
}

/// <summary>
/// A bar filled to Value (0..1).
/// </summary>
public class UIProgressBar : MonoBehaviour
{
	float value;

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}
