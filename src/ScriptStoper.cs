using UnityEngine;

public class ScriptStoper : MonoBehaviour {
	 public standToSit standtosit;
	bool isplaying;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// standtosit.name is its GameObject's name, so the clip must share it.
		animation.Play(standtosit.name);
	}
}
