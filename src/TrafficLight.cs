/*
 * Cycles three lamp objects through traffic-light phases by tinting their materials: red for 4 s,
 * red plus yellow for 2 s, green for 4 s, yellow for 2 s, then again. Update starts the TimeColor
 * coroutine every frame, and the one flag keeps a single cycle running at a time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrafficLight : MonoBehaviour {
	
	public GameObject Light1;
	public GameObject Light2;
	public GameObject Light3;
	public Color color_green;
	public Color color_yellow;
	public Color color_red;
	public Color color_gray;
	public bool red_now;
	public bool green_now;
	public bool yellow_now;
	public bool one;
	
	public TrafficLight () {
		color_green = Color.green;
		color_yellow = Color.yellow;
		color_red = Color.red;
		color_gray = Color.gray;
		red_now = true;
		one = true;
	}
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
	 	
		        StartCoroutine(TimeColor());
			
	}
	
	
	public virtual IEnumerator TimeColor()
    {
       	// Later coroutines see one as false and end immediately; setting it back to true after the
       	// last wait lets the next frame begin a new 12-second cycle.
       	if(one == true)
      	{
         one = false;
         Red();
         yield return new WaitForSeconds(4);
         Red_Yellow();
         yield return new WaitForSeconds(2);
         Green();
         yield return new WaitForSeconds(4);
         Yellow();
         yield return new WaitForSeconds(2);
         one = true;
      	}   
    }
	
	/// <summary>
	/// Light1 is the green lamp, Light2 the yellow and Light3 the red; unlit lamps are set to
	/// color_gray.
	/// </summary>
	public virtual void  Green ()
	{
	  Light1.renderer.material.color = color_green;
	  Light2.renderer.material.color = color_gray;
	  Light3.renderer.material.color = color_gray;
	}
	public virtual void Yellow ()
	{
	  Light1.renderer.material.color = color_gray;
	  Light2.renderer.material.color = color_yellow;
	  Light3.renderer.material.color = color_gray;
	}
	public virtual void Red ()
	{
	  Light1.renderer.material.color = color_gray;
	  Light2.renderer.material.color = color_gray;
	  Light3.renderer.material.color = color_red;
	}
	public virtual void Red_Yellow ()
	{
	  Light1.renderer.material.color = color_gray;
	  Light2.renderer.material.color = color_yellow;
	  Light3.renderer.material.color = color_red;
	}
}
