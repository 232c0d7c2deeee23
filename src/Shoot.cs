/*
 * Draws an on-screen Shoot button; each press plays the attached audio and casts a ray forward up
 * to Range units. A hit on an object tagged zombie spawns hitMark at the impact point, turned to
 * match the surface normal, and sends that object ApplyDamage with 25.
 */
using UnityEngine;

[System.Serializable]
public class Shoot : MonoBehaviour {
	
	public float Range;
	public float Force;
	
	public GameObject hitMark;
	
	public GUITexture texta;
	
	public Texture four;
	public Texture three;
	public Texture two;
	public Texture one;
	public Texture zero;
	public Texture five;
	public Texture btnTexture;
	
	public Shoot () {
		Range = 50;
		Force = 1000;
	}
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	public virtual void OnGUI ()
	{
	    RaycastHit hit = default(RaycastHit);
	    Vector3 fwd = transform.TransformDirection (Vector3.forward);
	    Debug.DrawRay(transform.position,  fwd * Range, Color.blue);
	    // The button sits against the right edge, 99 by 60 pixels, its top 50 pixels above
	    // mid-screen.
	    if (GUI.Button(new Rect(Screen.width-99,Screen.height/2-50,99,60), "Shoot"))
	    {
	     
	    audio.Play();

	        if (Physics.Raycast (transform.position, fwd, out hit, Range))
	        {
	            Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
	            if (hit.collider.gameObject.tag == "zombie")
	              {
	           
	            Instantiate(hitMark, hit.point, hitRotation);
	             hit.collider.gameObject.SendMessage("ApplyDamage", 25);
	               
	          }

	        }
	    }
	}
}
