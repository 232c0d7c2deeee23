/*
 * Uses the same ad timing as the quit splash, but ends by loading the scene index in level_to_load
 * instead of quitting. Escape skips ahead, hiding ads before the load.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Level_Adds : MonoBehaviour {
    public int level_to_load;
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        AdvertisementHandler.DisableAds();
        yield return new WaitForSeconds(1);
        AdvertisementHandler.EnableAds();
        yield return new WaitForSeconds(15);
        AdvertisementHandler.DisableAds();
        Application.LoadLevel(level_to_load);
    }
    public void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            AdvertisementHandler.DisableAds();
            Application.LoadLevel(level_to_load);
        }
    }
}
