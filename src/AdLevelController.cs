/*
 * Fetches two text files over HTTP when the scene starts, then uses the second reply to pick which
 * of two ad prefabs to spawn. It picks one at random when the fetch fails, the reply is empty or
 * it reads "...". After waiting `time` seconds (a third of that when level is -1) it disables ads
 * and either quits or loads scene `level`. Pressing Escape takes the same exit early, and clearing
 * can_wait_reload stops Start from repeating it.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

using Boo.Lang;

using System;
[Serializable]
public class AdLevelController : MonoBehaviour {
	public bool start_stop = true;
	public bool load_start_adds = false;
	public int level = 0;
	public int time = 12;
	public Transform Ads1_prefab;
	public Transform Ads2_prefab;
	//broken link preventing
	public WWW ads_quit_link;
	public string ads_quit_link_txt;
	//internet reaching
	public int internet = 0;
	//adverts choosing
	public WWW ads_choose;
	public String ads_no=null;
	//random take
	public int ads_rnd;
	public int info = 1;
	
	public int game_run_adds7 = 0;
	public bool can_wait_reload = true;
	public string game_www_1 = "market://details?id=com.examplestudio.firstgame";

	public void Awake(){
		// PlayerPrefs.GetInt returns 0 for a key never stored, so the store page opens only on the
		// first run; setting the key to 1 stops it on later runs.
		int fake5 = PlayerPrefs.GetInt("fake5");
		Debug.Log(RuntimeServices.op_Addition("fake5=", fake5));
		if (fake5==0){
			Debug.Log("przenosze na reklame");
			PlayerPrefs.SetInt("fake5", 1);
			Application.OpenURL("market://details?id=com.examplestudio.secondgame");
		}

	}
	public IEnumerator  Start (){
		//broken link preventing
		ads_quit_link = new WWW("http://ads.example/ads/ads_quit_link.html");
		yield return ads_quit_link;
		ads_quit_link_txt = ads_quit_link.text;
		//adverts choosing
		ads_choose = new WWW("http://ads.example/ads/all.html");
		yield return ads_choose;
		ads_no = ads_choose.text; //advert choose
		StartCoroutine(info_time());
		// On a failed request ads_no becomes "/", which OnGUI shows until ads_random overwrites it
		// four seconds later.
		if(!string.IsNullOrEmpty(ads_choose.error))
				{
					ads_no = "/";
					StartCoroutine(ads_random());
					//reset
							if(start_stop){
							yield return new WaitForSeconds(time);
							      AdvertisementHandler.DisableAds();
							    yield return new WaitForSeconds(1);
								}			
				}
		else{
				internet = 1;
				if(ads_no=="." ){
							Instantiate(Ads1_prefab, transform.position, Quaternion.identity);
							//reset
							if(start_stop){
								// time/3 is integer division: with the default 12 the wait is 4
								// seconds, and any value below 3 gives no wait at all.
								if (level == -1){yield return new WaitForSeconds(time/3);} else {yield return new WaitForSeconds(time);}
							     AdvertisementHandler.DisableAds();
							    yield return new WaitForSeconds(1);
								}
										}
				
				if(ads_no==".."){
							Instantiate(Ads2_prefab, transform.position, Quaternion.identity);
							//reset
							if(start_stop){
								if (level == -1){yield return new WaitForSeconds(time/3);} else {yield return new WaitForSeconds(time);}
							      AdvertisementHandler.DisableAds();
							    yield return new WaitForSeconds(1);
								}
										}
				
				if(ads_no=="..."){
							StartCoroutine(ads_random());
							//reset
							if(start_stop){
							    if (level == -1){yield return new WaitForSeconds(time/3);} else {yield return new WaitForSeconds(time);}
							      AdvertisementHandler.DisableAds();
							    yield return new WaitForSeconds(1);
								}

										}
				// An empty reply is shown as "null" until ads_random replaces it; any reply other
				// than these four cases spawns nothing and falls through to the exit below.
				if(ads_no==string.Empty){
							ads_no = "null";
							StartCoroutine(ads_random());
							//reset
							if(start_stop){
							    if (level == -1){yield return new WaitForSeconds(time/3);} else {yield return new WaitForSeconds(time);}
							      AdvertisementHandler.DisableAds();
							    yield return new WaitForSeconds(1);
								}

										}
						}
// Escape in Update clears can_wait_reload, so this exit runs only if the player hasn't already
// left that way.
if(start_stop && can_wait_reload){

	if (level == -1){
		Debug.Log("*****add-factory.js - quit");
		SQuit();}
		else  {
			      AdvertisementHandler.DisableAds();
			    yield return new WaitForSeconds(1);
		Debug.Log("*****add-factory.js - cloadlevel");
		Application.LoadLevel(level);				
						}
												}//start_stop
											}
	public void SQuit(){
		Application.Quit();										
										}
       public void Update(){
		//android quit
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Debug.Log("*****add-factory.js - esc");
			if(start_stop && can_wait_reload){
				Debug.Log("*****add-factory.js - can_wait_reload=true");
				can_wait_reload = false;
					Debug.Log("*****add-factory.js - can_wait_reload=false");
			      AdvertisementHandler.DisableAds();
			  if (level == -1){
					Debug.Log("*****add-factory.js - quit");
					SQuit();}
					 else {
					   	Debug.Log("*****add-factory.js - loadlevel");
					        StartCoroutine(SLoadLevel());
					}
		}
	}									
								}
	public void  OnGUI (){
		if (info==1) GUI.Label (new Rect ((0.01f* Screen.width), (0.85f*Screen.height),(0.1f*Screen.width),(0.1f*Screen.height)),ads_no);
							}
	public IEnumerator  ads_random (){
		// The int overload excludes its upper bound, so ads_rnd is 1 or 2 and each prefab has an
		// even chance.
		ads_rnd = UnityEngine.Random.Range(1,3);
		if(ads_rnd==1){
					Instantiate(Ads1_prefab, transform.position, Quaternion.identity);
					yield return new WaitForSeconds(4);
					ads_no = ".";
			}
			else {
				Instantiate(Ads2_prefab, transform.position, Quaternion.identity);
					yield return new WaitForSeconds(4);
					ads_no = "..";
					}
												}
	/// <summary>
	/// Used by the Escape path, it keeps the same one-second pause after disabling ads that Start
	/// uses before loading the scene.
	/// </summary>
	public IEnumerator  SLoadLevel (){
		AdvertisementHandler.DisableAds();
			     yield return new WaitForSeconds(1);
		Application.LoadLevel(level);
														}
	public IEnumerator  info_time (){
		yield return new WaitForSeconds(10);
		info = 0;						}
}
