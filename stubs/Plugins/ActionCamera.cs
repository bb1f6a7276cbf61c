// Stands in for the action-camera and ragdoll-replace plug-in's scripts that Status and StatusMoving name: just their fields.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
	public GameObject ObjectLookAt;
	public GameObject ObjectLookAtRoot;
}

public class AS_RagdollReplace : MonoBehaviour
{
	public Transform LootAtObject;
}
