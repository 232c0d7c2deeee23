/*
 * Runs a launch-time ad and cross-promotion flow for a Unity scene. Awake counts launches in
 * PlayerPrefs and opens a store link when the count equals one of the configured numbers. Start
 * then downloads two text files, shows an ad prefab chosen by the second file's text, and finally
 * quits or loads a scene depending on level. Unity calls Awake before Start, so the launch count
 * is ready when load_end_adds checks it and possibly opens the downloaded quit link and quits.
 * ads_no is shared state: Start uses it to pick the ad, ads_random overwrites it, and OnGUI shows
 * it on screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AdsController : MonoBehaviour
{
    /// <summary>
    /// When false, neither Start nor the Escape key goes on to SQuit or SLoadLevel.
    /// </summary>
    public bool start_stop = true;
    /// <summary>
    /// Gates the launch counter in Awake; when false, Awake leaves game_run_adds at its current
    /// value.
    /// </summary>
    public bool load_start_adds;
    /// <summary>
    /// -1 means quit after the ad through SQuit; any other value is the scene index passed to
    /// Application.LoadLevel.
    /// </summary>
    public int level;
    /// <summary>
    /// Seconds Start waits after showing an ad before it quits or loads the level.
    /// </summary>
    public int time = 14;
    public Transform Ads1_prefab;
    public Transform Ads2_prefab;
    public WWW ads_quit_link;
    public string ads_quit_link_txt;
    /// <summary>
    /// Set to 1 only when the ads list download reports no error.
    /// </summary>
    public int internet;
    public WWW ads_choose;
    /// <summary>
    /// Compared against ".", "..", "..." and the empty string in Start, and drawn on screen by
    /// OnGUI.
    /// </summary>
    public string ads_no;
    public int ads_rnd;
    /// <summary>
    /// 1 while the on-screen label is drawn; info_time sets it to 0.
    /// </summary>
    public int info = 1;
    public int game_run_adds;
    /// <summary>
    /// Each game_www_noN is a launch count at which Awake opens game_www_N; the match is by
    /// equality, so each link opens on at most one launch per counting cycle.
    /// </summary>
    public int game_www_no1 = 1;
    public string game_www_1 = "market://details?id=com.examplestudio.game1";
    public int game_www_no2 = 5;
    public string game_www_2 = "market://details?id=com.examplestudio.game2";
    public int game_www_no3 = 9;
    public string game_www_3 = "market://details?id=com.examplestudio.game3";
    public int game_www_no4 = 13;
    public string game_www_4 = "market://details?id=com.examplestudio.game4";
    public int game_www_no5 = 17;
    public string game_www_5 = "market://details?id=com.examplestudio.game5";
    public int game_www_no6 = 21;
    public string game_www_6 = "market://details?id=com.examplestudio.game6";
    public int game_www_no7 = 25;
    public string game_www_7 = "market://details?id=com.examplestudio.game7";
    public int game_www_no8 = 29;
    public string game_www_8 = "market://details?id=com.examplestudio.game8";
    public int game_www_no9 = -1;
    public string game_www_9 = "market://details?id=---------";
    public int game_www_no10 = 37;
    public string game_www_10 = "market://details?id=com.examplestudio.game10";

    public virtual void Awake()
    {
        if (load_start_adds)
        {
            // The stored count is incremented and saved before matching, so with a stored 4 the
            // count becomes 5, equals game_www_no2, and game_www_2 is opened.
            this.game_run_adds = PlayerPrefs.GetInt("game_run_adds");
            this.game_run_adds++;
            PlayerPrefs.SetInt("game_run_adds", this.game_run_adds);
            if (this.game_run_adds == this.game_www_no1)
            {
                Application.OpenURL(this.game_www_1);
                Debug.Log("*****add-factory.js - game_www_no1");
            }
            if (this.game_run_adds == this.game_www_no2)
            {
                Application.OpenURL(this.game_www_2);
                Debug.Log("*****add-factory.js - game_www_no2");
            }
            if (this.game_run_adds == this.game_www_no3)
            {
                Application.OpenURL(this.game_www_3);
                Debug.Log("*****add-factory.js - game_www_no3");
            }
            if (this.game_run_adds == this.game_www_no4)
            {
                Application.OpenURL(this.game_www_4);
                Debug.Log("*****add-factory.js - game_www_no4");
            }
            if (this.game_run_adds == this.game_www_no5)
            {
                Application.OpenURL(this.game_www_5);
                Debug.Log("*****add-factory.js - game_www_no5");
            }
            if (this.game_run_adds == this.game_www_no6)
            {
                Application.OpenURL(this.game_www_6);
                Debug.Log("*****add-factory.js - game_www_no6");
            }
            if (this.game_run_adds == this.game_www_no7)
            {
                Application.OpenURL(this.game_www_7);
                Debug.Log("*****add-factory.js - game_www_no7");
            }
            if (this.game_run_adds == this.game_www_no8)
            {
                Application.OpenURL(this.game_www_8);
                Debug.Log("*****add-factory.js - game_www_no8");
            }
            if (this.game_run_adds == this.game_www_no9)
            {
                Application.OpenURL(this.game_www_9);
                Debug.Log("*****add-factory.js - game_www_no9");
            }
            if (this.game_run_adds == this.game_www_no10)
            {
                Application.OpenURL(this.game_www_10);
                Debug.Log("*****add-factory.js - game_www_no10");
            }
            // Only the stored value is reset; the field keeps the higher count for this session,
            // and the next launch reads 0 and counts from 1 again.
            if (this.game_run_adds > 33)
            {
                PlayerPrefs.SetInt("game_run_adds", 0);
                Debug.Log("*****add-factory.js - game_run_adds=0");
            }
        }
    }

    public virtual IEnumerator Start()
    {
        // The two downloads run one after the other, and the second starts only after the first
        // has finished.
        this.ads_quit_link = new WWW("http://ads-hosting.example/ads/ads_quit_link.html");
        yield return this.ads_quit_link;
        this.ads_quit_link_txt = this.ads_quit_link.text;
        this.ads_choose = new WWW("http://ads-hosting.example/ads/all.html");
        yield return this.ads_choose;
        this.ads_no = this.ads_choose.text;
        // Both coroutines start after the second download, so the ten-second label timer counts
        // from that point, not from scene start.
        this.StartCoroutine_Auto(this.load_end_adds());
        this.StartCoroutine_Auto(this.info_time());
        // On error the label shows "/" and a random ad is started without waiting the time delay.
        if (!string.IsNullOrEmpty(this.ads_choose.error))
        {
            Debug.Log("*****add-factory.js - BRAK INTERNETU");
            this.ads_no = "/";
            this.StartCoroutine_Auto(this.ads_random());
        }
        else
        {
            this.internet = 1;
            // The checks are separate ifs, and ads_random rewrites ads_no during the wait. Because
            // "." and ".." are tested before "...", a value changed later cannot trigger an
            // earlier branch. Text matching none of the four values shows no ad and skips the
            // wait.
            if (this.ads_no == ".")
            {
                UnityEngine.Object.Instantiate(this.Ads1_prefab, this.transform.position, Quaternion.identity);
                yield return new WaitForSeconds(this.time);
            }
            if (this.ads_no == "..")
            {
                UnityEngine.Object.Instantiate(this.Ads2_prefab, this.transform.position, Quaternion.identity);
                yield return new WaitForSeconds(this.time);
            }
            if (this.ads_no == "...")
            {
                this.StartCoroutine_Auto(this.ads_random());
                yield return new WaitForSeconds(this.time);
            }
            if (this.ads_no == string.Empty)
            {
                // Replaced so the label shows a readable value instead of nothing.
                this.ads_no = "null";
                this.StartCoroutine_Auto(this.ads_random());
                yield return new WaitForSeconds(this.time);
            }
        }
        // Reached after the chosen wait, or at once when no ad branch matched or the download
        // failed.
        if (this.start_stop)
            if (this.level == -1)
            {
                Debug.Log("*****add-factory.js - Squit");
                this.StartCoroutine_Auto(this.SQuit());
            }
            else
            {
                Debug.Log("*****add-factory.js - Sloadlevel");
                this.StartCoroutine_Auto(this.SLoadLevel());
            }
    }

    public virtual IEnumerator load_end_adds()
    {
        // Quits only on quit-type scenes and only when the launch count is 3, 7, 11 and so on up
        // to 31, that is every fourth launch starting at 3.
        if (this.level == -1)
            if (this.game_run_adds == 3 || this.game_run_adds == 7 || this.game_run_adds == 11 || this.game_run_adds == 15 || this.game_run_adds == 19 || this.game_run_adds == 23 || this.game_run_adds == 27 || this.game_run_adds == 31)
            {
                Debug.Log("*****add-factory.js - OPEN WWW ADS");
                // The downloaded text is opened only if it parses as an absolute http, https or
                // market link, and the app quits either way.
                if (IsOpenableLink(this.ads_quit_link_txt))
                    Application.OpenURL(this.ads_quit_link_txt);
                yield return new WaitForSeconds(0.5f);
                Debug.Log("*****add-factory.js - APPLICATION QUIT");
                Application.Quit();
            }
        yield break;
    }

    private static bool IsOpenableLink(string link)
    {
        Uri uri;
        if (string.IsNullOrEmpty(link) || !Uri.TryCreate(link.Trim(), UriKind.Absolute, out uri))
            return false;
        return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == "market";
    }

    public virtual IEnumerator SQuit()
    {
        // Ads are disabled first, and the half-second wait gives that call time to take effect
        // before the app closes.
        AdvertisementHandler.DisableAds();
        yield return new WaitForSeconds(0.5f);
        Application.Quit();
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.F10))
        {
        }
        if (Input.GetKeyDown(KeyCode.Home))
        {
        }
        // Escape repeats Start's final step, so it can quit or load the level before the ad wait
        // ends.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("*****add-factory.js - esc");
            if (this.start_stop)
                if (this.level == -1)
                {
                    Debug.Log("*****add-factory.js - quit");
                    this.StartCoroutine_Auto(this.SQuit());
                }
                else
                {
                    Debug.Log("*****add-factory.js - loadlevel");
                    this.StartCoroutine_Auto(this.SLoadLevel());
                }
        }
    }

    public virtual void KeyQuit()
    {
    }

    public virtual void OnGUI()
    {
        // The label sits at 1% of the width and 85% of the height, sized 10% by 10% of the screen;
        // on a 1080 by 1920 screen it starts at x 10.8, y 1632.
        if (this.info == 1)
            GUI.Label(new Rect(0.01f * Screen.width, 0.85f * Screen.height, 0.1f * Screen.width, 0.1f * Screen.height), this.ads_no);
    }

    public virtual IEnumerator ads_random()
    {
        // The integer overload's upper bound is exclusive, so the result is 1 or 2, each shown
        // prefab with equal odds.
        this.ads_rnd = UnityEngine.Random.Range(1, 3);
        if (this.ads_rnd == 1)
        {
            UnityEngine.Object.Instantiate(this.Ads1_prefab, this.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(4);
            // After four seconds ads_no records which prefab was shown, and this updates the
            // label.
            this.ads_no = ".";
        }
        else
        {
            UnityEngine.Object.Instantiate(this.Ads2_prefab, this.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(4);
            this.ads_no = "..";
        }
    }

    public virtual IEnumerator SLoadLevel()
    {
        AdvertisementHandler.DisableAds();
        yield return new WaitForSeconds(0.5f);
        // Application.LoadLevel takes the level field as a build index.
        Application.LoadLevel(this.level);
    }

    public virtual IEnumerator info_time()
    {
        yield return new WaitForSeconds(10);
        this.info = 0;
    }

    public virtual void Adds_Destroy()
    {
        // Instantiated copies get the "(Clone)" suffix, so these names find prefab instances; each
        // one found is destroyed, and a missing one is skipped.
        if (GameObject.Find("Adds-Button(Clone)") != null)
            UnityEngine.Object.Destroy(GameObject.Find("Adds-Button(Clone)"));
        if (GameObject.Find("Adds-full-exit(Clone)") != null)
            UnityEngine.Object.Destroy(GameObject.Find("Adds-full-exit(Clone)"));
        if (GameObject.Find("Adds-full-start(Clone)") != null)
            UnityEngine.Object.Destroy(GameObject.Find("Adds-full-start(Clone)"));
    }

    public virtual void Main()
    {
    }
}
