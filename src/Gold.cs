/*
 * Runs a collectible gold piece. When the object named Body enters its trigger, it tells
 * LevelManager, plays its sound, and flies toward the screen's top-left corner over 15 frames
 * while shrinking. At the end it hides its collider and renderer and snaps back to its starting
 * transform. ResetGold can then bring it back for another run without creating it again.
 */
using UnityEngine;

public class Gold : MonoBehaviour
{
	public enum GoldType
	{
		Road,
		Sky,
	}

    public GoldType goldType;

    bool isTrig = false;		// if the collectible item is triggered
    Vector3 screenPos;				// Screen Space position
    Vector3 stepPos;			    // unit position shifting
    int moveCount;					// steps counter
    int AllSteps = 15;
    Vector3 stepScale;				// unit scale shifting
    Vector3 orgPosition = new Vector3();
    Vector3 orgScale = new Vector3();

	void Start ()
    {
        orgPosition = gameObject.transform.position;
        orgScale = gameObject.transform.localScale;
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.name != "Body")
            return;

        GameObject levelManager = GameObject.Find("LevelManager");
        if (levelManager != null)
        {
            LevelManager ptrLevelManager = levelManager.GetComponent<LevelManager>();
            ptrLevelManager.GetGold();
        }

        screenPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);

        // Splits the screen-space offset from the top-left corner (x 0, y pixelHeight, z at the
        // near plane) into 15 equal steps, so screenPos reaches that corner on the last frame.
        // Screen x 300 gives 20 pixels per frame.
        stepPos.x = (screenPos.x - 0) / AllSteps;
        stepPos.y = (screenPos.y - Camera.main.pixelHeight) / AllSteps;
        stepPos.z = (screenPos.z - Camera.main.nearClipPlane) / AllSteps;

        stepScale = gameObject.transform.localScale / AllSteps * 1.1f;
        isTrig = true;

        moveCount = 0;

        audio.Play();
    }

    void Update ()
    {
        if (isTrig)
        {
            screenPos -= stepPos;
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(screenPos);
            gameObject.transform.localScale -= stepScale;

            if(gameObject.transform.localScale.x < 0.05f)
                gameObject.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            

            moveCount++;
            if (moveCount == AllSteps)
            {
                // Turning off the collider prevents a second pickup; ResetGold turns the collider
                // and renderer back on.
                collider.enabled = false;
                renderer.enabled = false;
                isTrig = false;

                gameObject.transform.position = orgPosition;
                gameObject.transform.localScale = orgScale;
            }
        }
    }

    public void ResetGold()
    {
        isTrig = false;
        collider.enabled = true;
        renderer.enabled = true;
        gameObject.transform.position = orgPosition;
        gameObject.transform.localScale = orgScale;
    }
}
