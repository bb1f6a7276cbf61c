using UnityEngine;

public class HeliActivator1 : MonoBehaviour {
	MarineTroopHitDownToRun ai;
   public GameObject heliCam;
	public GameObject player;
	// Use this for initialization
	void Start () {
		// The helicopter camera shows first; the player stays inactive until delay.
		heliCam.SetActive(true);
		player.SetActive(false);
	
	}
	void delay() {
	heliCam.SetActive(false);
		player.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
		Invoke("delay",4);
	
	}
}
