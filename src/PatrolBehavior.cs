using UnityEngine;

/// <summary>
/// While enabled, walks its object from waypoint to waypoint at speed, round and round.
/// </summary>
public class PatrolBehavior : MonoBehaviour {
	public Transform[] waypoints;
	public float speed = 2;
	private int current;

	// Update is called once per frame
	void Update () {
		Vector3 target = waypoints[current].position;
		transform.position = Vector3.MoveTowards(transform.position, target, speed*Time.deltaTime);
		if (Vector3.Distance(transform.position, target) == 0) {
			current = (current+1) % waypoints.Length;
		}
	}
}
