/*
 * Writes the frame rate into the sibling SpriteText every sixth frame, taken from that one frame's
 * deltaTime: 0.02 seconds shows 50.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
	private SpriteText text;
	private int frameCount;
	private int intervalFrame = 5;

    void Start()
    {
        text = GetComponent<SpriteText>();
    }

    void Update()
    {
        frameCount++;

        if (frameCount > intervalFrame)
        {
            int displayFPS = (int)(1.0f / Time.deltaTime);
            text.Text = string.Empty + displayFPS;
            frameCount = 0;
        }

	}


}
