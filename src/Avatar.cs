/*
 * Plays animation 0 on the sibling PackedSprite after random waits of 3 to 5 seconds. When the
 * sprite's default animation is 3, Update returns at once and that animation is left running. Each
 * play resets the timer and draws a new wait.
 */
using UnityEngine;

public class Avatar : MonoBehaviour {

    private const float ANIM_MIN = 3;
    private const float ANIM_MAX = 5;

    private float timer;
    private float interval;
    private bool cheer;

    private PackedSprite ptrAnim;

	void Start () {
        ptrAnim = gameObject.GetComponent<PackedSprite>();

        if (ptrAnim.defaultAnim == 3)   // level cheer
            cheer = true;
        else
        {
            cheer = false;
            interval = Random.Range(ANIM_MIN, ANIM_MAX);
        }
	}
	
	void Update () {
        if (cheer)
            return;

        timer += Time.deltaTime;
        if (timer > interval)
        {
            ptrAnim.DoAnim(0);
            timer = 0;
            interval = UnityEngine.Random.Range(ANIM_MIN, ANIM_MAX);
        }
	}
}
