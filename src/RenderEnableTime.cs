/*
 * Blinks the renderer: shows it for time_enable seconds, hides it for time_disable seconds, then
 * repeats.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RenderEnableTime : MonoBehaviour {
	
	public bool oneTime;
	public float time_enable;
	public float time_disable;
	
	public RenderEnableTime () {
		oneTime = true;
		time_enable = 3;
		time_disable = 0.1f;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
        // A coroutine starts every frame, but oneTime lets only one cycle run; the rest exit at
        // once.
        StartCoroutine(TimeEnable());
	}
    
    public virtual IEnumerator TimeEnable(){
      if(oneTime == true)
      {
    	oneTime = false;
		renderer.enabled = true;

     yield return new WaitForSeconds(time_enable);
       renderer.enabled = false;

        yield return new WaitForSeconds(time_disable);

		oneTime = true;
      }
    }
}
