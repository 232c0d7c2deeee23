/*
 * Destroys its own game object on load when the machine reports one processor core.
 */
using System;
using UnityEngine;

[Serializable]
public class On_1Core_delete : MonoBehaviour
{
	public virtual void Awake()
	{
		if (SystemInfo.processorCount == 1)
			UnityEngine.Object.DestroyObject(gameObject);
	}

	public virtual void Main()
	{
	}
}
