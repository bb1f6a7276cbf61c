/*
 * Draws the level-select menu on each GUI pass: a background, a button back to scene 0, and six
 * level buttons placed as fractions of the screen. Level 1 always loads scene 2; levels 2 and 3
 * load scenes 3 and 4 only when PlayerPrefs hold "true" under level1cleared or level2cleared.
 * Clicks play a sound if SoundOn is "True" and start the activity spinner, and level loads also
 * request a display ad.
 */
using UnityEngine;
using System.Collections;

public class SelectLevel : MonoBehaviour {
   public AudioClip buttonClick;
	public Texture menu;
	public Texture BG;
	public Texture title;
	public Texture levelTitle;
	public Texture level1;
	public Texture level2;
	public Texture level2Locked;
	public Texture level3Locked;
	public Texture level3;
	public Texture level4;
	public Texture levellocked5;
	public Texture levellocked6;
	
	/// <summary>
	/// Screen size is captured once at creation; on 1280x720 the menu button rect becomes x 38.4, y
	/// 43.2, 128 by 72.
	/// </summary>
	private float SW=Screen.width;
	private float SH=Screen.height;
	public GUISkin gamelevelsSkins;
	void Start () {
	}

	IEnumerator WaitOneSecond()
	{
		yield return new WaitForSeconds(1f);
	}

	void Load(){
		
		// Shows the large Android-style activity spinner while the next scene loads.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		WaitOneSecond ();
	}
	void onModuleFailedEvent() {
		loadDisplayAd ();
	}
	void loadDisplayAd() {
		AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
		AdController.loadAd() ;
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		GUI.skin = gamelevelsSkins;
				GUI.DrawTexture(new Rect (0,0,SW,SH),BG);

		if (GUI.Button (new Rect (SW*0.03f, SH* 0.06f, SW*0.1f, SH*0.1f), menu,gamelevelsSkins.customStyles[0])) {
			if(PlayerPrefs.GetString("SoundOn")=="True"){
				audio.PlayOneShot (buttonClick,2F);
			}
			Load();
			Application.LoadLevel(0);
		}

		if (GUI.Button (new Rect (SW*0.02f, SH* 0.73f, SW*0.3f, SH*0.6f), level1,gamelevelsSkins.customStyles[0])) {
			if(PlayerPrefs.GetString("SoundOn")=="True"){
				audio.PlayOneShot (buttonClick,2F);
			}
			Load();
			Application.LoadLevel(2);
			loadDisplayAd();
		}
		// playerfire1 writes this key as "true" when its level is cleared.
		if(PlayerPrefs.GetString("level1cleared") == "true" ){
		if (GUI.Button (new Rect (SW*0.2f, SH* 0.41f, SW*0.3f, SH*0.6f), level2,gamelevelsSkins.customStyles[0])) {
			if(PlayerPrefs.GetString("SoundOn")=="True"){
				audio.PlayOneShot (buttonClick,2F);
			}
			Load();
			Application.LoadLevel(3);
			loadDisplayAd();
		
			}
		}
		else{
		// Without the saved flag the locked texture takes the same rect and a click does nothing,
		// as with the last three buttons.
		if (GUI.Button (new Rect (SW*0.2f, SH* 0.41f, SW*0.3f, SH*0.6f), level2Locked,gamelevelsSkins.customStyles[0])) {

		}
		}
		
		if(PlayerPrefs.GetString("level2cleared") == "true" ){
		if (GUI.Button (new Rect (SW*0.4f, SH* 0.1f, SW*0.3f, SH*0.6f), level3,gamelevelsSkins.customStyles[0])) {
			if(PlayerPrefs.GetString("SoundOn")=="True"){
				audio.PlayOneShot (buttonClick,2F);
			}
			Load();
			Application.LoadLevel(4);
			loadDisplayAd();
		}
		}
		else
		{
			if (GUI.Button (new Rect (SW*0.4f,SH* 0.1f, SW*0.3f, SH*0.6f), level3Locked,gamelevelsSkins.customStyles[0])) {
				
			}

		}

		if (GUI.Button (new Rect (SW*0.3f, SH* 0.73f, SW*0.3f, SH*0.6f), level4,gamelevelsSkins.customStyles[0])) {
		}
		if (GUI.Button (new Rect (SW*0.48f, SH* 0.41f, SW*0.3f, SH*0.6f), levellocked5,gamelevelsSkins.customStyles[0])) {
		}
		if (GUI.Button (new Rect (SW*0.68f, SH* 0.1f, SW*0.3f, SH*0.6f), levellocked6,gamelevelsSkins.customStyles[0])) {
		}

		
	}
}
