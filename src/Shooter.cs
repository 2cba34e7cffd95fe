using UnityEngine;

/// <summary>
/// The finish's firework launcher: while shooting, it launches a firework every interval.
/// </summary>
public class Shooter : MonoBehaviour {

	public bool shooting;
	public GameObject firework;
	public float interval = 0.5f;	// seconds between launches
	public float lifeTime = 2.0f;	// a firework is gone after this

	private float timer;	// the first launch comes at once

	void Update(){
		if(!shooting){
			return;
		}
		timer -= Time.deltaTime;
		if(timer <= 0){
			Destroy(Instantiate(firework, transform.position, transform.rotation), lifeTime);
			timer = interval;
		}
	}
}
