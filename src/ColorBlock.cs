/*
 * Flies a collected colour block from its world position toward its slot on the bottom bar over 15
 * frames while shrinking it. Then it tells BlockManager to count the block and destroys itself.
 * Start waits 0.1 seconds before working out the per-frame steps in screen space, and Update
 * applies them.
 */
using UnityEngine;
using System.Collections;

public class ColorBlock : MonoBehaviour {

	bool isTrig = false;		// if the collectible item is triggered
    Vector3 screenPos;			// Screen Space position
    Vector3 stepPos;			// unit position shifting
    int moveCount = 0;			// steps counter
    int AllSteps = 15;
    Vector3 stepScale;			// unit scale shifting
    Vector3 orgPosition = new Vector3();
    Vector3 orgScale = new Vector3();
    public int no;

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
                BlockManager ptrBlockManager = (BlockManager)FindObjectOfType(typeof(BlockManager));
                if(ptrBlockManager != null)
                    ptrBlockManager.CollectBlock(no);
                
                Destroy(gameObject);
            }
        }
    }

    // after a short delay the block starts flying to the block bar
    IEnumerator Start()
    {
        orgPosition = gameObject.transform.position;
        orgScale = gameObject.transform.localScale;

        yield return new WaitForSeconds(0.1f);

        screenPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);

        // Steps are sized for 20 frames, but only 15 run, toward a target at x = no * 70 pixels on
        // the bottom edge. For example, screen x 500 with no 2 gives (500 - 140) / 20 = 18 pixels
        // per frame.
        stepPos.x = (screenPos.x - no * 70) / (AllSteps + 5);
        stepPos.y = screenPos.y / (AllSteps + 5);
        stepPos.z = (screenPos.z - Camera.main.nearClipPlane) / (AllSteps + 5);

        // Each frame removes 1.1/15 of the starting scale, so the scale would drop below zero
        // before the last step; Update holds it at 0.05.
        stepScale = gameObject.transform.localScale / AllSteps * 1.1f;
        isTrig = true;

        moveCount = 0;
    }
}
