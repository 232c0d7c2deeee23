/*
 * Runs the main menu. On start it loads the unlocked level, resets quality, saves the native
 * screen size once and starts a background report to a score server. Each frame, OnGUI draws a
 * fixed column of image buttons, a row of level buttons that grows with the unlocked level, and,
 * when cam_menu is set, a panel of resolution and quality choices. Every level choice writes
 * level_to_load to PlayerPrefs and goes through SLoadLevel to scene 2.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Menu_Start : MonoBehaviour {
    public int cam_dist;
    /// <summary>
    /// When true, OnGUI also draws the resolution and quality panel; the config button sets it and
    /// the back button clears it.
    /// </summary>
    public bool cam_menu;
    /// <summary>
    /// The native size, stored on the first launch and read back in Start; every resolution option
    /// is a fraction of it, so picking a smaller size never shrinks the base for later picks.
    /// </summary>
    public int ScreenX;
    public int ScreenY;
    /// <summary>
    /// Highest unlocked level, read from the PlayerPrefs key "level". At 0 (key absent) only the
    /// main column appears, and each value from 2 up reveals more numbered buttons.
    /// </summary>
    public int level;
    /// <summary>
    /// Styles for the image-only buttons; each button passes an empty label, so its look comes from
    /// the style alone.
    /// </summary>
    public GUIStyle Button_Start;
    public GUIStyle Button_Zombie;
    public GUIStyle Button_Benchmark;
    public GUIStyle Button_Config;
    public GUIStyle Button_Exit;
    public GUIStyle Button_LOW;
    public GUIStyle Button_MEDIUM;
    public GUIStyle Button_HIGH;
    public GUIStyle Button_VHIGH;
    public GUIStyle Button_VLOW;
    public GUIStyle Button_TEXTURE;
    public GUIStyle Button_RESOLUTION;
    public GUIStyle Button_BACK;
    public GUIStyle Button_zombieboy;
    public void Start()
    {
        // The coroutine runs up to its first yield before the next line executes, so the install
        // date is saved during this call.
        StartCoroutine(SendScore());
        level = PlayerPrefs.GetInt("level");
        // Every time the menu starts, quality goes back to index 2, the same index as the High
        // texture button, so a quality pick lasts only until the menu loads again.
        QualitySettings.SetQualityLevel(2, true);
        // HasKey guards the write, so this branch runs once per install; later launches read the
        // saved pair even if Screen now reports a reduced size.
        if (!PlayerPrefs.HasKey("Screen_width"))
        {
            PlayerPrefs.SetInt("Screen_width", Screen.width);
            PlayerPrefs.SetInt("Screen_height", Screen.height);
        }
        ScreenX = PlayerPrefs.GetInt("Screen_width");
        ScreenY = PlayerPrefs.GetInt("Screen_height");
    }
    /// <summary>
    /// Hides ads, waits one second, then loads the given scene index. Every level button passes 2
    /// and records the actual choice under level_to_load instead.
    /// </summary>
    public IEnumerator SLoadLevel(int SLevel)
    {
        AdvertisementHandler.DisableAds();
        yield return new WaitForSeconds(1);
        
        Application.LoadLevel(SLevel);
    }
    public void OnGUI()
    {
        // Main column: five buttons at 80% across, each 20% wide and 10% tall, stepping down in
        // 15% steps from 15% to 75% of the height. On a 1280x720 screen this gives x 1024, width
        // 256 and height 72.
        if (GUI.Button(new Rect(Screen.width * 80 / 100, Screen.height * 15 / 100, Screen.width * 20 / 100, Screen.height * 10 / 100), "", Button_Start))
        {
            // Stops this object's audio and shows the loading texture right away, because
            // SLoadLevel delays the load by a second.
            audio.Stop();
            GameObject.Find("loading").guiTexture.enabled = true;
            // Start continues from the highest unlocked level rather than level 1.
            PlayerPrefs.SetInt("level_to_load", level);
            StartCoroutine(SLoadLevel(2));
        }
        if (GUI.Button(new Rect(Screen.width * 80 / 100, Screen.height * 30 / 100, Screen.width * 20 / 100, Screen.height * 10 / 100), "", Button_Zombie))
        {
            // Opens a store listing through a market: URI handled by the device.
            Application.OpenURL("market://details?id=com.dalnovan.zombiedeadcity");
        }
        if (GUI.Button(new Rect(Screen.width * 80 / 100, Screen.height * 45 / 100, Screen.width * 20 / 100, Screen.height * 10 / 100), "", Button_Benchmark))
        {
            Application.OpenURL("market://details?id=com.dalnovan.madagascar3dd");
        }
        if (GUI.Button(new Rect(Screen.width * 80 / 100, Screen.height * 60 / 100, Screen.width * 20 / 100, Screen.height * 10 / 100), "", Button_Config))
        {
            cam_menu = true;
        }
        if (GUI.Button(new Rect(Screen.width * 80 / 100, Screen.height * 75 / 100, Screen.width * 20 / 100, Screen.height * 10 / 100), "", Button_Exit))
        {
            Application.Quit();
        }
        // Level buttons unlock cumulatively: level 2 shows buttons 1 and 2, and each higher value
        // adds one more. Buttons 1 to 5 fill a row at 70% height in 15% horizontal steps.
        if (level >= 2)
        {
            if (GUI.Button(new Rect(Screen.width * 0 / 100, Screen.height * 70 / 100, Screen.width * 15 / 100, Screen.height * 10 / 100), "1"))
            {
                GameObject.Find("loading").guiTexture.enabled = true;
                PlayerPrefs.SetInt("level_to_load", 1);
                StartCoroutine(SLoadLevel(2));
            }
            if (GUI.Button(new Rect(Screen.width * 15 / 100, Screen.height * 70 / 100, Screen.width * 15 / 100, Screen.height * 10 / 100), "2"))
            {
                GameObject.Find("loading").guiTexture.enabled = true;
                PlayerPrefs.SetInt("level_to_load", 2);
                StartCoroutine(SLoadLevel(2));
            }
        }
        if (level >= 3)
        {
            if (GUI.Button(new Rect(Screen.width * 30 / 100, Screen.height * 70 / 100, Screen.width * 15 / 100, Screen.height * 10 / 100), "3"))
            {
                GameObject.Find("loading").guiTexture.enabled = true;
                PlayerPrefs.SetInt("level_to_load", 3);
                StartCoroutine(SLoadLevel(2));
            }
        }
        if (level >= 4)
        {
            if (GUI.Button(new Rect(Screen.width * 45 / 100, Screen.height * 70 / 100, Screen.width * 15 / 100, Screen.height * 10 / 100), "4"))
            {
                GameObject.Find("loading").guiTexture.enabled = true;
                PlayerPrefs.SetInt("level_to_load", 4);
                StartCoroutine(SLoadLevel(2));
            }
        }
        if (level >= 5)
        {
            if (GUI.Button(new Rect(Screen.width * 60 / 100, Screen.height * 70 / 100, Screen.width * 15 / 100, Screen.height * 10 / 100), "5"))
            {
                GameObject.Find("loading").guiTexture.enabled = true;
                PlayerPrefs.SetInt("level_to_load", 5);
                StartCoroutine(SLoadLevel(2));
            }
        }
        // Buttons 6 and 7 start a second row back at the left edge, 10% higher than the first row.
        if (level >= 6)
        {
            if (GUI.Button(new Rect(Screen.width * 0 / 100, Screen.height * 60 / 100, Screen.width * 15 / 100, Screen.height * 10 / 100), "6"))
            {
                GameObject.Find("loading").guiTexture.enabled = true;
                PlayerPrefs.SetInt("level_to_load", 6);
                StartCoroutine(SLoadLevel(2));
            }
        }
        if (level >= 7)
        {
            if (GUI.Button(new Rect(Screen.width * 15 / 100, Screen.height * 60 / 100, Screen.width * 15 / 100, Screen.height * 10 / 100), "7"))
            {
                GameObject.Find("loading").guiTexture.enabled = true;
                PlayerPrefs.SetInt("level_to_load", 7);
                StartCoroutine(SLoadLevel(2));
            }
        }
        // The panel draws on top of the menu. Both columns are 25% wide, resolution at 10% across
        // and texture quality at 40%, each with a label box at 20% height and options below in 10%
        // steps.
        if (cam_menu == true)
        {
            GUI.Box(new Rect(Screen.width * 10 / 100, Screen.height * 20 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_RESOLUTION);
            if (GUI.Button(new Rect(Screen.width * 10 / 100, Screen.height * 30 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_HIGH))
            {
                // High restores the saved native size, full screen.
                Screen.SetResolution(ScreenX, ScreenY, true);
            }
            if (GUI.Button(new Rect(Screen.width * 10 / 100, Screen.height * 40 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_MEDIUM))
            {
                // With a saved size of 1920x1080, medium gives 1440x810, low 960x540 and very low
                // 640x360; integer division drops any remainder.
                Screen.SetResolution(ScreenX * 3 / 4, ScreenY * 3 / 4, true);
            }
            if (GUI.Button(new Rect(Screen.width * 10 / 100, Screen.height * 50 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_LOW))
            {
                Screen.SetResolution(ScreenX * 2 / 4, ScreenY * 2 / 4, true);
            }
            if (GUI.Button(new Rect(Screen.width * 10 / 100, Screen.height * 60 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_VLOW))
            {
                Screen.SetResolution(ScreenX * 1 / 3, ScreenY * 1 / 3, true);
            }
            GUI.Box(new Rect(Screen.width * 40 / 100, Screen.height * 20 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_TEXTURE);
            if (GUI.Button(new Rect(Screen.width * 40 / 100, Screen.height * 30 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_LOW))
            {
                // The texture column maps Low, Medium, High and Very High to quality indices 0 to
                // 3 in the project's quality list, with expensive changes applied.
                QualitySettings.SetQualityLevel(0, true);
            }
            if (GUI.Button(new Rect(Screen.width * 40 / 100, Screen.height * 40 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_MEDIUM))
            {
                QualitySettings.SetQualityLevel(1, true);
            }
            if (GUI.Button(new Rect(Screen.width * 40 / 100, Screen.height * 50 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_HIGH))
            {
                QualitySettings.SetQualityLevel(2, true);
            }
            if (GUI.Button(new Rect(Screen.width * 40 / 100, Screen.height * 60 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_VHIGH))
            {
                QualitySettings.SetQualityLevel(3, true);
            }
            // Back sits lower, at 75%, and only closes the panel; chosen settings stay in effect.
            if (GUI.Button(new Rect(Screen.width * 40 / 100, Screen.height * 75 / 100, Screen.width * 25 / 100, Screen.height * 10 / 100), "", Button_BACK))
            {
                cam_menu = false;
            }
        }
    }
    /// <summary>
    /// Builds a GET query with the system language, the install date, today's date, the level (sent
    /// twice) and the device identifier, requests it, and logs the outcome. Only the two dates and
    /// the identifier are URL-escaped.
    /// </summary>
    public IEnumerator SendScore()
    {
        string TimeInstall = null;
        string LANGUAGE = Application.systemLanguage.ToString();
        string Android_ID = SystemInfo.deviceUniqueIdentifier;
        string device = SystemInfo.deviceModel;
        string TimeLastRun = DateTime.Now.ToString("dd/MM/yyyy");
        // The install date is written once, on the first run, and read back afterward; both dates
        // use the dd/MM/yyyy pattern.
        if (!PlayerPrefs.HasKey("TimeInstall"))
        {
            TimeInstall = DateTime.Now.ToString("dd/MM/yyyy");
            PlayerPrefs.SetString("TimeInstall", TimeInstall);
        }
        else
        {
            TimeInstall = PlayerPrefs.GetString("TimeInstall");
        }
        // level is read when the URL is built below, after this wait, by which time Start has
        // already filled it from PlayerPrefs.
        yield return new WaitForSeconds(1);
        string addScoreUrl = "http://highscores.example/testy/zombie_im_addscore.php?";
        string highscore_url = addScoreUrl +
        "my_name=" + "ppp"
        + "&city=" + LANGUAGE + "&TimeInstall=" + WWW.EscapeURL(TimeInstall) + "&TimeLastRun=" + WWW.EscapeURL(TimeLastRun)
        + "&podejscie=" + level + "&procent=" + level
        + "&device=" + "ppp" + "&Android_ID=" + WWW.EscapeURL(Android_ID);

        // Post the URL to the site and create a download object to get the result.
        WWW hs_post = new WWW(highscore_url);
        // Yielding the WWW suspends the coroutine until the request finishes or fails.
        yield return hs_post;
        // Failures are only printed; nothing retries, and the menu does not depend on the result.
        if (!string.IsNullOrEmpty(hs_post.error))
        {
            print("There was an error posting the high score: " + hs_post.error);
            // this is here so we can debug in the console
        }
        // The full URL is logged whether or not the request succeeded.
        Debug.Log(highscore_url);
    }
}
