using UnityEngine;

/// <summary>
/// Switches between firing and crouching: AI on for about 2.5 s, then stopper on for about 2 s.
/// </summary>
public class ac : MonoBehaviour {
	
	public GameObject muzzleFlash;
	public MarineTroopHitDownToRun AI;
	public standToSit stoper;
		private bool isStoperOn;
	// Use this for initialization
	void Start () {
	
	}
	
	void offAI () {
		isStoperOn=true;
	}
	void offStoper () {
		
		isStoperOn=false;
	}

	void offAnim () {

		animation.Stop("From_squat_to_standing");
	}

	
	// Update is called once per frame
	void Update () {
	if (isStoperOn == false){
			muzzleFlash.SetActive(true);
					// Clearing the static flag lets standToSit play the sit clip again.
					standToSit.isanim=false;
			stoper.enabled=false;
			AI.enabled=true;
			// Update runs every frame, so Invoke is queued only while none is pending.
			if(!IsInvoking("offAI")) Invoke("offAI",2.5f);
			
		}
		if (isStoperOn == true) {
			AI.enabled=false;		
			muzzleFlash.SetActive(false);
			stoper.enabled=true;
		Invoke("offAnim",0.5f);
			if(!IsInvoking("offStoper")) Invoke("offStoper",2f);
		}
		
	}
}
