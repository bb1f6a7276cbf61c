using UnityEngine;

/// <summary>
/// Turns on the muzzle and AI when the player comes within distance; they are never turned off
/// here.
/// </summary>
public class matchDistancel1 : MonoBehaviour {

	public GameObject muzzle;
	public GameObject player;
	public GameObject enemy;
	public MarineTroopHitDownToRun ai;
	public int distance;
	
	// Use this for initialization
	void Start () {
	ai.enabled=false;
	muzzle.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Unlike activation2, this has no null check on player.
		if (Vector3.Distance (enemy.transform.position, player.transform.position) <= distance) {
			muzzle.SetActive(true);
			ai.enabled=true;
			
		}
	
	}
}
