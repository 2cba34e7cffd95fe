/*
 * Records a checkpoint the first time the object named Body enters its invisible trigger. It takes
 * the next value of the shared globalIndex as its order, notifies a wrongWay object if one exists,
 * swaps the flag's second material to the check texture and plays its audio. Init clears it again.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public static int globalIndex;

    public GameObject flag;
    public Texture unCheck;
    public Texture check;

    private int index;
    private bool bChecked;

    private Material ownFlagMat;

    private GameObject wrongWay;    

	void Start ()
    {
        globalIndex = 0;
        
        index = 0;
        bChecked = false;

        renderer.enabled = false;

        ownFlagMat = flag.renderer.materials[1];
        wrongWay = GameObject.Find("wrongWay");
	}

    public void Init()
    {
        index = 0;
        bChecked = false;

        ownFlagMat.SetTexture("_MainTex", unCheck);
    }

    public int GetIndex()
    {
        return index;
    }

    void OnTriggerEnter(Collider other)
    {
        // Later entries are ignored until Init clears bChecked.
        if (other.name != "Body" || bChecked)
            return;

        if (wrongWay != null)
            wrongWay.GetComponent<WrongWayScript>().recordCheckPoint();
        globalIndex++;
        index = globalIndex;       
        bChecked = true;

        ownFlagMat.SetTexture("_MainTex", check);
        audio.Play();
    }
}
