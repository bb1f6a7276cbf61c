/*
 * Keeps an enemy's AI off until the player comes within distance units, then enables it and stops
 * patrolling; the muzzle object starts hidden and is shown once Fire_standing plays.
 */
using UnityEngine;

public class activation2 : MonoBehaviour {
	public GameObject muzzle;
	public GameObject player;
	public GameObject enemy;
	public int distance;
	public MarineTroopHitDownToRun ai;
	public PatrolBehavior patrolling;
	// Use this for initialization
	void Start () {
		muzzle.SetActive(false);
		ai.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if(animation.IsPlaying("Fire_standing")){
			muzzle.SetActive(true);
		}
		if (player && Vector3.Distance (player.transform.position, enemy.transform.position) <= distance) {
			
			ai.enabled=true;
			patrolling.enabled=false;
		}
	}
}
