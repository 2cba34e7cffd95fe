/*
 * Sets the MotionBlur component's blur amount from a car speed factor.
 */
using UnityEngine;

public class EffectControl : MonoBehaviour
{
	void Start ()
    {
	}
	
	void Update ()
    {
	}

    void SwitchMotionBlurOn()
    {
        MotionBlur motionBlur = this.gameObject.GetComponent<MotionBlur>();
    }

    void SwitchMotionBlurOff()
    {
        MotionBlur motionBlur = this.gameObject.GetComponent<MotionBlur>();
    }

    void SetBlurAmount(float carSpeedFactor)
    {
        MotionBlur motionBlur = this.gameObject.GetComponent<MotionBlur>();
        // A factor of 0 gives 0.1, 0.5 gives 0.4 and 1 gives 0.7; Lerp clamps factors outside 0 to
        // 1.
        motionBlur.blurAmount = Mathf.Lerp(0.1f, 0.7f, carSpeedFactor);
    }
}
