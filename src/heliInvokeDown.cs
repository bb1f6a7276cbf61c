using UnityEngine;

/// <summary>
/// An empty component; it has no behaviour.
/// </summary>
public class heliInvokeDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
