using UnityEngine;

/// <summary>
/// The level's shared state: the soldiers' attacks read and drain it and each kill adds to the
/// score; Start begins the level afresh.
/// </summary>
public class GamePlay : MonoBehaviour {
	public static bool isPause;
	public static bool missionTex;
	public static float playerHealth;
	public static int score;

	// Use this for initialization
	void Start () {
		playerHealth=100;
		score=0;
		isPause=false;
		// The mission is under way.
		missionTex=true;
	}
}
