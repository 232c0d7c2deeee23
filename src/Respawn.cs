/*
 * Teleports the object to the fixed point (68, 1, 25) whenever a per-frame check finds it below a
 * height of -65.
 */
using UnityEngine;

[System.Serializable]
public class Respawn : MonoBehaviour {
	
	// Update is called once per frame
	public virtual void Update ()  {
		if (!(transform.position.y >= -65))  {
			Vector3 position = transform.position;
			position.y = 1;
			transform.position = position;
			position = transform.position;
			position.x = 68;
			transform.position = position;
			position = transform.position;
			position.z = 25;
			transform.position = position;
		}
	}
}
