/*
 * Cycles a platform through three phases. It stays solid for appearTime seconds, then blinks its
 * material alpha for alertTime seconds, then hides with its collider off for disAppearTime
 * seconds. state starts at Appear, the enum default, and timer resets at each change.
 */
using UnityEngine;

public class DisappearPlatform : MonoBehaviour {

	enum State
	{
		Appear,
		Alert,
		Disappear,
	}

	public float appearTime = 5.0f;
	public float alertTime = 5.0f;
	public float alertSpeed = 1.0f;
	public float disAppearTime = 3.0f;

	private State state;
	private float timer;
	private int alertCounter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		switch (state)
		{
		case State.Appear :
			Appear();
			break;
		case State.Alert :
			Alert();
			break;
		case State.Disappear :
			Disappear();
			break;
		}
	}

	void Appear()
	{
		timer += Time.deltaTime;
		if (timer > appearTime)
		{
			state = State.Alert;
			timer = 0.0f;
		}
	}

	void Alert()
	{
		Color c = renderer.material.color;
		// The alpha starts at 1 and falls. With alertSpeed 1, t=0 gives 1, t=0.5 gives 0.5 and t=1
		// gives 0, then it rises again, making one blink every 2/alertSpeed seconds.
		c.a = Mathf.PingPong(1.0f + timer * alertSpeed, 1.0f);
		renderer.material.color = c;

		timer += Time.deltaTime;
		if (timer > alertTime) 
		{
			renderer.enabled = false;
			collider.enabled = false;
			state = State.Disappear;
			timer = 0.0f;
		}
	}

	void Disappear()
	{
		timer += Time.deltaTime;

		Color c = renderer.material.color;
		// This sets full alpha while hidden, so the platform returns opaque whatever alpha the
		// blink ended on.
		c.a = 1.0f;
		renderer.material.color = c;

		if (timer > disAppearTime)
		{
			renderer.enabled = true;
			collider.enabled = true;
			state = State.Appear;
			timer = 0.0f;
		}
	}
}
