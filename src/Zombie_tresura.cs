/*
 * Draws two on-screen buttons that make a fixed set of named scene objects play an attack clip,
 * one button for "attack1" and one for "attack2". All the work happens in OnGUI: each click looks
 * up every listed object by name and plays the clip on its legacy Animation component. The class
 * keeps no state between frames, so nothing needs to be called in any order before it. Start,
 * Update and Main have empty bodies.
 */
using UnityEngine;

/*
This script is just for demonstrating
*/
[System.Serializable]
public class Zombie_tresura : MonoBehaviour
{
	/// <summary>
	/// Empty, so adding this component sets nothing up; the buttons depend only on the screen size
	/// read in each OnGUI call.
	/// </summary>
	public void Start ()
	{
	}
	
	public void Update ()
	{
	}
	
    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event, but GUI.Button returns
    /// true only for the event that completes a click. So each click plays the clips once.
    /// </summary>
    public void OnGUI() //simple on gui just call method attack1 and attack2.
    {
        int w; //button width is 1/6 of the screen width
        // This is integer division, so fractions are dropped. For example, a 1920x1080 screen
        // gives w = 320 and h = 120.
        w = Screen.width/6;
     
        int h;
        h =  Screen.height / 9; //and make height 1/9 of full screen
        // GUI rectangles start at the top-left corner, so y = Screen.height - h puts the button on
        // the bottom edge. On 1920x1080 that is x 0..320, y 960..1080.
        if (GUI.Button(new Rect(0, Screen.height - h, w, h), "Attack1")) //after we create rect this is a game
        {
// GameObject.Find matches the exact name on every click and finds only active objects. If a name
// is missing, Find returns null and the call throws, which skips every line after it in this
// block. All 31 names need an Animation component that has an "attack1" clip.
UnityEngine.GameObject.Find("Fat zombie X").animation.Play("attack1");
UnityEngine.GameObject.Find("Fat zombie 11").animation.Play("attack1");
UnityEngine.GameObject.Find("Fat zombie 12").animation.Play("attack1");
UnityEngine.GameObject.Find("Fat zombie 13").animation.Play("attack1");
UnityEngine.GameObject.Find("Fat zombie 14").animation.Play("attack1");
UnityEngine.GameObject.Find("Fat zombie 15").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 21").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 22").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 23").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 24").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 25").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 31").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 32").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 33").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 34").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 35").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie strong 51").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie strong 52").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie strong 53").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie strong 54").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie strong 55").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 41").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 42").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 43").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 44").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie 45").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie white11").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie white12").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie white13").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie white14").animation.Play("attack1");
UnityEngine.GameObject.Find("Zombie white15").animation.Play("attack1");
        }
        
        // Same size as Attack1, but x = w places it directly to the right. On a 1920-wide screen
        // it covers x 320..640.
        if (GUI.Button(new Rect(w, Screen.height - h, w, h), "Attack2")) //with w = width/6 is equal to btn attack1 only move it right
        {

// The same 31 objects in the same order, now playing "attack2". With its default mode,
// Animation.Play stops the other clips on the same layer, so this cuts off any attack1 still
// running.
UnityEngine.GameObject.Find("Fat zombie X").animation.Play("attack2");
UnityEngine.GameObject.Find("Fat zombie 11").animation.Play("attack2");
UnityEngine.GameObject.Find("Fat zombie 12").animation.Play("attack2");
UnityEngine.GameObject.Find("Fat zombie 13").animation.Play("attack2");
UnityEngine.GameObject.Find("Fat zombie 14").animation.Play("attack2");
UnityEngine.GameObject.Find("Fat zombie 15").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 21").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 22").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 23").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 24").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 25").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 31").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 32").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 33").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 34").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 35").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie strong 51").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie strong 52").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie strong 53").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie strong 54").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie strong 55").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 41").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 42").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 43").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 44").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie 45").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie white11").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie white12").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie white13").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie white14").animation.Play("attack2");
UnityEngine.GameObject.Find("Zombie white15").animation.Play("attack2");

        }
    }
     
     
     
     
	/// <summary>
	/// Has no body, and Main is not a message Unity sends to a MonoBehaviour.
	/// </summary>
	public void Main ()
	{
	}
}
