/*
 * Plays a timed closing scene. The bubble effect is hidden on load, a message appears, and the
 * player runs three animations four seconds apart. Then the lights brighten, the bubbles show and
 * a final message appears. Setting menu to 1 at the end is what lets OnGUI draw the replay and
 * exit buttons.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class EpisodeFinale : MonoBehaviour {
    public int menu = 0;
    public Light Light1;
    public Light Light2;

    public void Awake()
    {
        // Hidden in Awake, before Start runs, so the bubbles stay off until the reveal at the end
        // of the sequence.
        GameObject.Find("Soap Bubbles").renderer.enabled = false;
    }

    public IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        GameObject.Find("GUI_Message").guiText.text = "And forgive us our\ntrespasses as we forgive\nthose who trespass against us";
        yield return new WaitForSeconds(4);
        GameObject.Find("Player").animation.Play("falldown");
        yield return new WaitForSeconds(4);
        GameObject.Find("Player").animation.Play("getup1");
        yield return new WaitForSeconds(4);
        GameObject.Find("Player").animation.Play("die");
        yield return new WaitForSeconds(4);
        Light1.light.intensity = 0.6f;
        Light2.light.intensity = 0.6f;
        GameObject.Find("Soap Bubbles").renderer.enabled = true;
        GameObject.Find("GUI_Message").guiText.text = "WAIT FOR NEXT EPISODE";
        // Reached about 18 seconds after Start begins; until then OnGUI draws nothing.
        menu = 1;
    }

    public void OnGUI()
    {
        if (menu == 1)
        {
            // The two buttons sit side by side at the top, each 15% of the screen wide; replay
            // reloads scene 0.
            if (GUI.Button(new Rect(Screen.width * 40 / 100, Screen.height * 0 / 100, Screen.width * 15 / 100, Screen.height * 10 / 100), "REPLY\nGAME"))
            {
                Application.LoadLevel(0);
            }
            if (GUI.Button(new Rect(Screen.width * 55 / 100, Screen.height * 0 / 100, Screen.width * 15 / 100, Screen.height * 10 / 100), "EXIT\nGAME"))
            {
                Application.Quit();
            }
        }
    }
}
