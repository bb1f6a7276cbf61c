/*
 * Shows the level-clear screen once every tracked enemy is gone. Each OnGUI pass checks the ten
 * enemy references. When all are gone, it draws a full-screen texture with menu, replay and next
 * buttons, which load scene 0, reload the current scene, or load scene 4 and request a display ad.
 * Static flags let other scripts read the cleared state.
 */
using UnityEngine;
using System.Collections;

public class playerfire2 : MonoBehaviour {
	
	public GameObject zombieCollection;
	public Texture levelClear;
	public GameObject e1;
	public GameObject e2;
	public GameObject e3;
	public GameObject e4;
	public GameObject e5;
	public GameObject e6;
	
	public GameObject e8;
	public GameObject e9;
	
	public GameObject e11;
	public GameObject e12;
	public AudioClip buttonClick;
	
	public int zombieCollectionActive;
	
	/// <summary>
	/// Screen size is read once when the component is created, and each button rectangle is a
	/// fraction of it; on a 1920-wide screen, for example, the menu button starts at x = 1440.
	/// </summary>
	float SW=Screen.width;
	float SH=Screen.height;
	public static bool isLevel2Cleared = false;
	public static bool isLevel2;
	
	public static bool goToNext;
	
	public GUISkin gameCleardSkin;

	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so each start clears them.
		goToNext=false;
		isLevel2=false;
	
	
	}
	
	void onModuleFailedEvent()
	{
		loadDisplayAd ();
				
	}
	void loadDisplayAd()
	{
		AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
	
	IEnumerator WaitOneSecond()
	{
		yield return new WaitForSeconds(1); 
	}
	
	void Load()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		WaitOneSecond ();
	}
	
	void Update(){
		

		
	}
	
	void OnGUI () {
					

		
		GUI.skin = gameCleardSkin;
		
		
		// Unity treats destroyed objects as false, so this holds once all ten are destroyed or
		// unassigned.
		if(!e1 && !e2&&!e3&&!e4&&!e5&&!e6&&!e8&&!e9&&!e11&&!e12)
		{
			print ("Equal Zero");
			
			goToNext=true;
			
			GUI.DrawTexture(new Rect(SW*0,SH*0,SW*1,SH*1),levelClear);
			
			// The three buttons use custom style slots 2, 1 and 0, so the skin needs at least
			// three.
			if (GUI.Button(new Rect (SW*0.75f,SH*0.47f,SW*0.16f,SH*0.05f), string.Empty, gameCleardSkin.customStyles[2]))//menu
			{
				
				if(PlayerPrefs.GetString("SoundOn")=="True")
				{
				
						audio.PlayOneShot(buttonClick, 2F);
				}
				
				Load();
				
				Application.LoadLevel(0);
			}
			
			
			if (GUI.Button(new Rect (SW*0.587f,SH*0.47f,SW*0.16f,SH*0.05f), string.Empty, gameCleardSkin.customStyles[1]))//replay
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				{
				
					audio.PlayOneShot(buttonClick, 2F);
				}
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if (GUI.Button(new Rect (SW*0.58f,SH*0.53f,SW*0.34f,SH*0.05f), string.Empty, gameCleardSkin.customStyles[0]))//next
			{
				
				if(PlayerPrefs.GetString("SoundOn")=="True")
				{
				
					audio.PlayOneShot(buttonClick, 2F);
				}
				
				Load();
				
				Application.LoadLevel(4);
				loadDisplayAd ();
			}
		
			
			// This block runs on every GUI event while the level is cleared, so the saved key is
			// rewritten and the counter increases each pass.
			PlayerPrefs.SetString ("level2cleared","true");
			PlayerPrefs.Save();
			
			print("level 1 comleted");
			
			zombieCollectionActive++;
			
		}
		
		isLevel2=true;
		
	}
}
