using UnityEngine;

[System.Serializable]
public class RemoveHitMark : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Awake ()  {
		// Hit marks stay visible only 0.05 seconds after spawning.
		Object.Destroy(gameObject, 0.05f);
	}
	
	// Update is called once per frame
	public virtual void Update ()  {
	}
}
