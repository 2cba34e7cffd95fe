// Stands in for the camera image effects (blur, motion blur) and the skid mark renderer:
// rendering only, so plain holders; no pixels are drawn.
using UnityEngine;

/// <summary>
/// Full-screen blur, on while enabled (the pause turns it on and off).
/// </summary>
public class BlurEffect : MonoBehaviour
{
}

/// <summary>
/// Motion blur of blurAmount (0..1).
/// </summary>
public class MotionBlur : MonoBehaviour
{
	public float blurAmount = 0.8f;
}

/// <summary>
/// Skid marks left by the wheels.
/// </summary>
public class Skidmarks : MonoBehaviour
{
	// No marks are drawn here, so there are none to clear.
	public void CleanUp()
	{
	}
}
