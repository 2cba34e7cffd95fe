/*
 * Start records the object's pose. Each collision with a Car-tagged object turns off its Animation
 * component and plays its AudioSource, and the first such hit sets killed. ResetObject restores
 * the pose, clears killed and turns the animation back on.
 */
using UnityEngine;

public class RigidbodyWithAnim : MonoBehaviour {

	private Vector3 originPos;
	private Quaternion originRotate;
	private bool killed;

	// Use this for initialization
	void Start () {
		originPos = transform.position;
		originRotate = transform.rotation;
		killed = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Init()
	{

	}

	void OnCollisionEnter(Collision collision) {
			if (collision.gameObject.tag != "Car")
				return;
			//停止播放动画
			if (animation != null)
			{
				animation.enabled = false;
			}

			if (audio != null)
			{
				audio.Play();
			}
			
			if (killed)
				return;
			
			killed = true;

	}

	public void ResetObject()
	{
		transform.position = originPos;
		transform.rotation = originRotate;
		killed = false;
		if (animation != null){
			animation.enabled = true;
			}


	}
}
