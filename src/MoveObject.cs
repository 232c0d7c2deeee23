/*
 * Moves the attached object diagonally along x, y and z at once, by speed units per second, scaled
 * by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveObject : MonoBehaviour
{
	public	float x_start;
	public	int x_stop;
	public	float speed;

	public MoveObject()
	{
		x_stop = 3;
		speed = 0.5f;
	}

	public virtual void Update()
		{transform.position = new Vector3(transform.position.x + speed * UnityEngine.Time.deltaTime, transform.position.y + speed * UnityEngine.Time.deltaTime, transform.position.z + speed * UnityEngine.Time.deltaTime)	;}

	public virtual void Main()
	{
	}
}
