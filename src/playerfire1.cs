/*
 * Shows the level-clear screen once enemies e1 to e5 are all destroyed: a full-screen texture and
 * three image buttons that load scene 0, reload the current scene, or load scene 3 and request a
 * display ad. While it shows, every GUI pass stores level1cleared in PlayerPrefs, sets goToNext
 * and counts up zombieCollectionActive.
 */
using UnityEngine;
using System.Collections;

public class playerfire1 : MonoBehaviour {
	public GameObject zombieCollection;
	public Texture levelClear;
	public static bool isLevel2Cleared=false;
	public static bool goToNext;
	public GameObject e1;
	public GameObject e2;
	public GameObject e3;
	public GameObject e4;
	public GameObject e5;
	public AudioClip buttonClick;
				public int zombieCollectionActive;
				public static bool isLevel2;
	
	public GUISkin gameCleardSkin;
	
	/// <summary>
	/// Screen size is read once when the component is created; button rects are fractions of it, so
	/// on 1920x1080 the first button sits at x 1440, y 507.6, sized 307.2 by 54.
	/// </summary>
	private float SW=Screen.width;
	private float SH=Screen.height;
	// Use this for initialization
	void Start () {
		goToNext=false;
		isLevel2=false;
	}

	IEnumerator WaitOneSecond()
	{
		yield return new WaitForSeconds(1f);
	}
	void onModuleFailedEvent() {
		loadDisplayAd ();
	}
	void loadDisplayAd() {
		AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
		AdController.loadAd() ;
	}
	void Load(){
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
						WaitOneSecond ();
	}

	// Update is called once per frame
	void Update () {
		
				}
	void OnGUI(){
		GUI.skin = gameCleardSkin;
		// Unity's null comparison also holds for destroyed objects, so this turns true once all
		// five are killed.
		if (e1==null && e2 ==null && e3 == null && e4 == null && e5 == null) {
			print("Equal Zero");
						goToNext=true;
						GUI.DrawTexture(new Rect (SW*0f,SH*0f, SW*1f,SH*1f),levelClear);
						if(GUI.Button(new Rect (SW*0.75f, SH* 0.47f, SW*0.16f, SH*0.05f), string.Empty,gameCleardSkin.customStyles[2])){
							if(PlayerPrefs.GetString("SoundOn")=="True"){
							audio.PlayOneShot (buttonClick,2F);
						}
							Load();
							Application.LoadLevel(0);
						}
						if(GUI.Button(new Rect (SW*0.587f, SH* 0.47f, SW*0.16f, SH*0.05f), string.Empty,gameCleardSkin.customStyles[1])){
							if(PlayerPrefs.GetString("SoundOn")=="True"){
							audio.PlayOneShot (buttonClick,2F);
						}
							Application.LoadLevel(Application.loadedLevel);
						}
			if(GUI.Button(new Rect (SW*0.58f, SH* 0.53f, SW*0.34f, SH*0.05f), string.Empty,gameCleardSkin.customStyles[0])){
						if(PlayerPrefs.GetString("SoundOn")=="True"){
							audio.PlayOneShot (buttonClick,2F);
						}
							Load();
							Application.LoadLevel(3);
						loadDisplayAd();
						}
						// SelectLevel reads this key to unlock its level 2 button.
						PlayerPrefs.SetString("level1cleared" , "true");
						PlayerPrefs.Save();
						print ("level 1 comleted");
						zombieCollectionActive++;
		}
						isLevel2=true;

	}
}
