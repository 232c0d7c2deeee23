/*
 * Runs the main menu: a top row of buttons starts level 1, opens the graphics or difficulty
 * submenus, or exits. Start sets quality level 1 and stores the screen's native resolution in
 * PlayerPrefs on the first run, then reuses the stored values afterwards, so resolution choices
 * stay relative to it. Graphic and Difficult act as flags for which submenu is shown.
 */
using UnityEngine;

[System.Serializable]
public class StartLevel1 : MonoBehaviour {
	
	public int Graphic;
	public int Difficult;
	public int Speed;
	public int x_res;
	public int y_res;
	public int one_first_run;
	public int menu_exit;
	
	// Use this for initialization
	public virtual void Start () {
		QualitySettings.SetQualityLevel(1, true);
         
         // GetInt returns 0 when the key is absent, so this branch runs only until one_first_run
         // is saved as 1.
         if(PlayerPrefs.GetInt("one_first_run") == 0)
         {
         	x_res = Screen.width;
            y_res = Screen.height;
            	 
            PlayerPrefs.SetInt("Screen_width", x_res);
            PlayerPrefs.SetInt("Screen_height", y_res);
            
          	PlayerPrefs.SetInt("one_first_run",1);
         }
         else
         {
         	x_res = PlayerPrefs.GetInt("Screen_width");
            y_res = PlayerPrefs.GetInt("Screen_height");
         }
         	
         
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button(new Rect(Screen.width / 6 * 0,0,Screen.width / 6 ,Screen.height / 6),"Start"))
				Application.LoadLevel(1);
			
		// Opening one submenu clears the other's flag, so at most one is drawn; each submenu
		// button resets its flag to close it.
		if (GUI.Button(new Rect(Screen.width / 6 * 2,0,Screen.width / 5 ,Screen.height / 6),"Graphic")) 
		{
			Graphic = 1;
			Difficult = 0;
		}
		
		if(Graphic == 1)
		{
			
			if (GUI.Button(new Rect(Screen.width / 6 * 2,Screen.height / 6 * 2,Screen.width / 5 ,Screen.height / 6),"RES VLOW")) 
			{
				Graphic = 0;
				// Half the stored native size: with 1920x1080 stored this sets 960x540, while RES
				// HI restores 1920x1080.
				Screen.SetResolution(x_res / 2, y_res / 2, true);
			}
			if (GUI.Button(new Rect(Screen.width / 6 * 2,Screen.height / 6 * 1,Screen.width / 5 ,Screen.height / 6),"RES HI")) 
			{
				Graphic = 0;
				Screen.SetResolution(x_res, y_res, true);
			}
			if (GUI.Button(new Rect(Screen.width / 6 * 2,Screen.height / 6 * 3,Screen.width / 5 ,Screen.height / 6),"1600x900")) 
			{
				Graphic = 0;
				Screen.SetResolution(1600, 900 , true);
			}
			if (GUI.Button(new Rect(Screen.width / 6 * 3.3f,Screen.height / 6 * 1,Screen.width / 5 ,Screen.height / 6),"QUAL HI"))
			{
				Graphic = 0;
				QualitySettings.SetQualityLevel(2, true);
			}
			if (GUI.Button(new Rect(Screen.width / 6 * 3.3f,Screen.height / 6 * 2,Screen.width / 5 ,Screen.height / 6),"QUAL NORM"))
			{
				Graphic = 0;
				QualitySettings.SetQualityLevel(1, true);
			}
			if (GUI.Button(new Rect(Screen.width / 6 * 3.3f,Screen.height / 6 * 3,Screen.width / 5 ,Screen.height / 6),"QUAL LOW"))
			{
				Graphic = 0;
				QualitySettings.SetQualityLevel(0, true);
			}
		}
		
		if(GUI.Button(new Rect(Screen.width / 6,0,Screen.width / 6 ,Screen.height / 6),"Difficult"))
		{
			Difficult = 1;
			Graphic = 0;
		}
		
		if(Difficult == 1)
		{
			
			// Each level writes Speed and activate_pref to PlayerPrefs: Easy 2 and 2, Medium 3 and
			// 8, Hard 5 and 15.
			if (GUI.Button(new Rect(Screen.width / 6,Screen.height / 6,Screen.width / 4 ,Screen.height / 6),"Easy")) 
			{
				Difficult = 0;
				PlayerPrefs.SetInt("Speed", 2);
				PlayerPrefs.SetInt("activate_pref", 2);
			}
			if (GUI.Button(new Rect(Screen.width / 6,Screen.height / 6 * 2,Screen.width / 4 ,Screen.height / 6),"Medium")) 
			{
				Difficult = 0;
				PlayerPrefs.SetInt("Speed", 3);
				PlayerPrefs.SetInt("activate_pref", 8);
			}
			if (GUI.Button(new Rect(Screen.width / 6,Screen.height / 6 * 3,Screen.width / 4 ,Screen.height / 6),"Hard")) 
			{
				Difficult = 0;
				PlayerPrefs.SetInt("Speed", 5);
				PlayerPrefs.SetInt("activate_pref", 15);
			}
		}
		
        if (GUI.Button(new Rect(Screen.width - Screen.width / 6,0,Screen.width / 6 ,Screen.height / 6),"Exit")) 
			menu_exit = 1;
		
		// The else pairs with the inner if, so once one_comment is 1, pressing Exit quits at once;
		// before that, a LATER/COMMENT prompt appears.
		if(menu_exit == 1)
			if(PlayerPrefs.GetInt("one_comment") == 0)
			{
				if (GUI.Button(new Rect(Screen.width*4/10 + 0,Screen.height*60/100,Screen.width / 5 ,Screen.height*20/100),"LATER"))
			  	{
					Application.Quit();
			  	}
			
		    	// COMMENT closes the prompt, marks it as shown so later exits skip it, and opens
		    	// the store page in the browser.
		    	if (GUI.Button(new Rect(Screen.width*4/10 + 0,Screen.height*40/100,Screen.width / 5 ,Screen.height*20/100),"COMMENT"))
		    	{
		    		menu_exit = 0;
		       		PlayerPrefs.SetInt("one_comment", 1);
		       		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zombiegame");
		    	}
			}
		else
		Application.Quit();
	
	}
}
