/*
 * Loads another scene when the character controller on this object touches an object tagged
 * "level1" through "level13". The number in the tag is the build index passed to
 * Application.LoadLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class Painting_Level : MonoBehaviour
{
	public	int level_load;
	public	int level_1;
	public	int level_2;
	public	int level_3;
	public	int level_4;
	public	int level_5;
	public	int level_6;
	public	int level_7;
	public	int level_8;
	public	int level_9;
	public	int level_10;
	public	int level_11;
	public	int level_12;
	public	int level_13;

	public virtual void Start()
	{
	}

	/// <summary>
	/// Unity sends this for each collider the controller hits while moving. Each tag matches at
	/// most one check, so a hit loads at most one scene: a "level7" object loads index 7, and any
	/// other tag does nothing.
	/// </summary>
	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if ((hit.gameObject.tag == "level1"))
			Application.LoadLevel(1);
		if ((hit.gameObject.tag == "level2"))
			Application.LoadLevel(2);
		if ((hit.gameObject.tag == "level3"))
			Application.LoadLevel(3);
		if ((hit.gameObject.tag == "level4"))
			Application.LoadLevel(4);
		if ((hit.gameObject.tag == "level5"))
			Application.LoadLevel(5);
		if ((hit.gameObject.tag == "level6"))
			Application.LoadLevel(6);
		if ((hit.gameObject.tag == "level7"))
			Application.LoadLevel(7);
		if ((hit.gameObject.tag == "level8"))
			Application.LoadLevel(8);
		if ((hit.gameObject.tag == "level9"))
			Application.LoadLevel(9);
		if ((hit.gameObject.tag == "level10"))
			Application.LoadLevel(10);
		if ((hit.gameObject.tag == "level11"))
			Application.LoadLevel(11);
		if ((hit.gameObject.tag == "level12"))
			Application.LoadLevel(12);
		if ((hit.gameObject.tag == "level13"))
			Application.LoadLevel(13);
	}

	public virtual void Main()
	{
	}
}
