/*
 * Moves a cloud sideways across the view and destroys it once it is 100 units past the far edge.
 * Init, sent by the spawner, reads the view's half-extents from x and y and the starting side from
 * z.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

    private Vector3 cloudDir;
    private Vector2 border;
    private int side; // 0 is left, 1 is right
    private float speed = 50;
	// Use this for initialization
	void Start () {
	
	}

    void Init(Vector3 initVec)
    {

        border.x = initVec.x;
        border.y = initVec.y;
        side = (int)initVec.z;

        Vector3 position = this.transform.position;

        // Side 0 starts 100 units past the right edge and moves left; side 1 starts past the left
        // edge and moves right.
        if (side == 0)
        {
            position.x = border.x + 100;
            cloudDir = new Vector3(-1, 0, 0);
        }
        else
        {
            position.x = -border.x - 100;
            cloudDir = new Vector3(1, 0, 0);
        }

        this.transform.position = position;
    }

	// Update is called once per frame
	void Update () {
        this.transform.position += cloudDir * speed * Time.deltaTime;

        if (side == 0)
        {
            if (this.transform.position.x < -border.x - 100)
                Destroy(this.gameObject);
        }
        else
        {
            if(this.transform.position.x > border.x + 100)
                Destroy(this.gameObject);
        }
	}
}
