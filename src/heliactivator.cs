/*
 * Hides the helicopter and the two extra helicopters at start; once objects one, two and three are
 * all destroyed, shows the helicopter, then the other two 4.8 seconds later.
 */
using UnityEngine;

public class heliactivator : MonoBehaviour {
	public GameObject helicopter;
	public GameObject one;
	public GameObject two;
	public GameObject three;

	public GameObject twoHeli;
	public GameObject threeHeli;

	// Use this for initialization
	void Start () {
		helicopter.SetActive(false);
		twoHeli.SetActive(false);
		threeHeli.SetActive(false);
		}
	void delayShoe () {
		twoHeli.SetActive(true);
		threeHeli.SetActive(true);
	}
		
	
	// Update is called once per frame
	void Update () {
		if(one==null && two==null && three==null){
			helicopter.SetActive(true);
			Invoke("delayShoe",4.8f);
		}
	
	}
}
