/*
 * Spawns cloud prefabs as children after random waits of up to two seconds. For each cloud it
 * picks a prefab, a height inside the view, a depth layer and a side, then sends Init with the
 * view's half-extents and the side.
 */
using System;
using UnityEngine;

public class CloudControl : MonoBehaviour {
    public GameObject[] cloudPrefab;
    public int[] layers;

    private float cloudInterval;
    private float cloudTimer;

    private Vector2 border;

    void Start()
    {
        Camera camera = transform.parent.gameObject.GetComponent<Camera>();
        // The view's half-width is its half-height times the pixel aspect ratio.
        border.x = camera.orthographicSize * (camera.pixelWidth / camera.pixelHeight);
        border.y = camera.orthographicSize;
    }

	void Update () {
        cloudTimer += Time.deltaTime;
        if(cloudTimer > cloudInterval)
        {
            CreateCloud();
            cloudTimer = 0;
            cloudInterval = UnityEngine.Random.Range(0.0f, 2.0f);
        }
	}

    void CreateCloud()
    {
        // Decide cloud size
        int type = UnityEngine.Random.Range(0, cloudPrefab.Length);
        // Decide which height
        float height = UnityEngine.Random.Range(-border.y, border.y);
        int layer = UnityEngine.Random.Range(0, layers.Length);
        GameObject cloud = (GameObject)Instantiate(cloudPrefab[type], transform.position, Quaternion.identity);

        cloud.transform.parent = this.transform;
        // The layer index shrinks the cloud, so index 0 gives full size and index 3 gives 0.7. Its
        // z comes from layers at that same index.
        float compareSize = (10.0f - layer) / 10.0f;
        cloud.transform.localScale = new Vector3(compareSize, compareSize, compareSize);

        // Decide which side
        int side = UnityEngine.Random.Range(0, 2);
        Vector3 position = new Vector3();
        position.y = height;
        position.z = -layers[layer];
        cloud.transform.position = position;
        cloud.SendMessage("Init", new Vector3(border.x, border.y, side));
    }
}
