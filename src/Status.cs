/*
 * Tracks an enemy's health: ApplyDamage subtracts hit points, keeps the hit velocity and calls
 * Dead once hp reaches zero or below. Dead tallies the kill, adds 10 to GamePlay.score, plays the
 * death sound, shuts off the AI and gun, collapses and freezes the physics body, swaps the skinned
 * mesh for the ragdoll object and destroys the enemy after dieTimeAttack seconds.
 * CopyTransformsRecurse copies a pose from one hierarchy onto another by matching child names.
 */
using UnityEngine;

public class Status : MonoBehaviour
{
	public AudioClip dieSound;
	public static int died=0;
	public int hp = 100;
	
	public MarineTroopHitDownToRun AI;
	
	public float dieTimeAttack;
	
	public GameObject[] deadbody;
	public GameObject dinoregdoll;
	public AudioClip[] hitsound;
	
	Vector3 velositydamage;
	
	public GameObject gun;
	
	private AS_ActionCamera actioncam;
	
	private AS_RagdollReplace ragdollReplace;

	void Start (){
		
		// died is static, so any Status that starts later also clears the kills counted so far.
		died=0;
		
	}
	
	
	//------------------------
	//	SETUP PARAMETERS
	//		STATUS
	//------------------------
	
	public void ApplyDamage ( int damage, Vector3 velosity )
	{
		
		// Take away our health.
		
		if ( hp <= 0 ) {
			return;
		}

		// With hp 100 and damage 30 per hit, hp goes 70, 40, 10, -20, so the fourth hit calls
		// Dead; the guard above then ignores further hits, so Dead runs only once.
		hp -= damage;
		
		
		velositydamage = velosity;
		// Did the object die?
		
		if ( hp <= 0 ) {
			Dead ( Random.Range ( 0 , deadbody.Length ) );
		}
		
	}
	
	public void ApplyDamage ( int damage, Vector3 velosity, int deadIndex )
	{
		
		// Take away our health.
		
		if ( hp <= 0 ) {
			return;
		}

		hp -= damage;
		
		
		velositydamage = velosity;
		// Did the object die?
		
		if ( hp <= 0 ) {
			Dead ( deadIndex );
		}
		
	}
	
	
	void  PlayAudioClip ( AudioClip clip, Vector3 position, float volume )
	{
		// Each call makes a "One shot audio" object, destroyed once its clip has played.
		GameObject obj = new GameObject ( "One shot audio" ) ;
		obj.transform.position = position ;
		AudioSource source = obj.AddComponent< AudioSource > () ;
		source.clip = clip ;
		source.volume = volume ;
		source.minDistance = 20;
		source.Play () ; 
		Destroy(obj, clip.length);
		audio.PlayOneShot(clip, 2F);
	}
	
	public void Dead ( int index)
	{
		
		died++;
		GamePlay.score+=10;

		PlayAudioClip(dieSound,transform.position,1F);
		
		AI.enabled=false;
		
		gun.SetActive(false);
		
		gameObject.animation.Stop("run");
		
		gameObject.animation.Stop("punchFrontal");
		
		gameObject.animation.Stop("walk");
		
		gameObject.animation.Stop("4LegsRoar");
		
		gameObject.animation.Stop("idle4Legs");
		
		// Direction 2 is the Z axis; with radius and height zeroed the capsule shrinks to nothing.
		GetComponent<CapsuleCollider>().direction=2;

		GetComponent<CapsuleCollider>().radius=0;
		GetComponent<CapsuleCollider>().height=0;
		rigidbody.constraints=RigidbodyConstraints.FreezeRotationY|
			RigidbodyConstraints.FreezeRotationZ|
			RigidbodyConstraints.FreezeRotationX
				|RigidbodyConstraints.FreezePositionZ
				|RigidbodyConstraints.FreezePositionX
				|RigidbodyConstraints.FreezePositionY;
		rigidbody.useGravity=true;
		print("Enemy dieng");
    animation.Stop("4LegsBiteAttack"); 
    GetComponentInChildren <SkinnedMeshRenderer>().enabled=false;
    dinoregdoll.SetActive(true);

		Destroy(gameObject,dieTimeAttack);
		
	}
	
	void destroyDelay()
	{
		
		Destroy(gameObject,dieTimeAttack);
		
	}
	
	public void  CopyTransformsRecurse( Transform src, GameObject dst) 
	{
		dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;
		
		
		// Only while the action camera follows this enemy and a ragdoll replacement exists:
		// retarget the camera and push the ragdoll with the stored hit velocity as an impulse.
		if(actioncam && actioncam.ObjectLookAtRoot == gameObject && ragdollReplace != null)
		{
			actioncam.ObjectLookAt = ragdollReplace.LootAtObject.gameObject;	
			
			if(ragdollReplace.rigidbody)
			{
				
				ragdollReplace.rigidbody.AddForce(velositydamage, ForceMode.Impulse);
				
			}
			
		}
		
		foreach (Transform child in dst.transform)
		
		{
			
			Transform curSrc = src.Find(child.name);
			
			if (curSrc) {
				
				CopyTransformsRecurse(curSrc, child.gameObject);
				
			}
			
		}
		
	}
}
