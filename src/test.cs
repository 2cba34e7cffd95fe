/*
 * Init plays animation 3 on this object's PackedSprite; Start and Update are empty.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	void Start ()
	{
	}
	void Update ()
	{
	}
	void Init()
	{
		PackedSprite puppet = gameObject.GetComponent<PackedSprite>();
		puppet.PlayAnim(3);
	
	}

}
