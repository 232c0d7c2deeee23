/*
 * Runs an ad splash and then quits. After a one-second pause, ads are turned off and back on,
 * shown for fifteen seconds, and hidden before the application exits; Escape quits at once.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class AdSplashQuit : MonoBehaviour {
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        AdvertisementHandler.DisableAds();
        yield return new WaitForSeconds(1);
        AdvertisementHandler.EnableAds();
        yield return new WaitForSeconds(15);
        AdvertisementHandler.DisableAds();
        Application.Quit();
    }
    public void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            AdvertisementHandler.DisableAds();
            Application.Quit();
        }
    }
}
