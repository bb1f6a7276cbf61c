using UnityEngine;

/// <summary>
/// Plays the sit clip once each time the static isanim is cleared.
/// </summary>
public class standToSit : MonoBehaviour {
	public AnimationClip sit;
	/// <summary>
	/// Static, so one instance playing the clip sets it for all instances.
	/// </summary>
	public static bool isanim=false;
	// Use this for initialization
	void Start () {
		isanim=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isanim == false) {
			animation.Play(sit.name);
			isanim=true;
		}
	}
}
