/*
 * Applies the same health and death handling as Status to an enemy that patrols and is woken by
 * distance checks. ApplyDamage lowers hp and calls Dead at zero or below. Dead switches off the
 * waking and patrol components, plays the sound, stops animations, zeroes and freezes the physics
 * body, shows the ragdoll and destroys the object after dieTimeAttack seconds. Unlike Status it
 * neither counts kills nor adds score.
 */
using UnityEngine;

public class StatusMoving : MonoBehaviour
{
	public AudioClip dieSound;
	public int hp = 100;
	
	public matchDistancel1 activation;
	public activation2 activation2;
	
	public PatrolBehavior patrolling;
	
	public MarineTroopHitDownToRun AI;
	
	public float dieTimeAttack;
	
	public GameObject[] deadbody;
	public GameObject dinoregdoll;
	public AudioClip[] hitsound;
	
	Vector3 velositydamage;
	
	public GameObject gun;
	
	private AS_ActionCamera actioncam;
	
	private AS_RagdollReplace ragdollReplace;

	public void ApplyDamage ( int damage, Vector3 velosity )
	{
		
		// Take away our health.
		
		if ( hp <= 0 ) {
			return;
		}
				// A hit when hp is already at or below zero returns before this, so a second
				// lethal hit cannot call Dead again; for example hp 20 and damage 50 leaves -30
				// and dies once.
				hp -= damage;

		
		
		velositydamage = velosity;
		// Did the object die?
		
		if ( hp <= 0 ) {
			// Picks an index from 0 to deadbody.Length - 1 for Dead.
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
		GameObject obj = new GameObject ( "One shot audio" ) ;
		obj.transform.position = position ;
		AudioSource source = obj.AddComponent< AudioSource > () ;
		source.clip = clip ;
		source.volume = volume ;
		source.minDistance = 20;
		source.Play () ; 
		Destroy(obj, clip.length);
		// The clip also plays on this object's own AudioSource at volume scale 2.
		audio.PlayOneShot(clip, 2F);
	}

	public void Dead ( int index)
	{

		// activation2 and matchDistancel1 set ai.enabled to true in their Update when the player
		// is near, so they are switched off before the AI is.
		activation2.enabled=false;

		activation.enabled=false;

		patrolling.enabled=false;

		PlayAudioClip(dieSound,transform.position,1F);
	
		AI.enabled=false;
	
		gun.SetActive(false);
	
		gameObject.animation.Stop("run");
	
		gameObject.animation.Stop("punchFrontal");
	
		gameObject.animation.Stop("walk");
	
		gameObject.animation.Stop("4LegsRoar");
	
		gameObject.animation.Stop("idle4Legs");
    
		// Z-axis orientation plus zero radius and height shrink the capsule away.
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
    gameObject.animation.Stop("4LegsBiteAttack");
    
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
		
		
		if(actioncam && actioncam.ObjectLookAtRoot == gameObject && ragdollReplace != null)
		{
			actioncam.ObjectLookAt = ragdollReplace.LootAtObject.gameObject;	
			
			if(ragdollReplace.rigidbody)
			{
				
				ragdollReplace.rigidbody.AddForce(velositydamage, ForceMode.Impulse);
				
			}
			
		}
		
		// Only children of dst whose name matches a direct child of src are recursed into; the
		// rest keep their own pose.
		foreach (Transform child in dst.transform)
			
		{
			
			Transform curSrc = src.Find(child.name);
			
			if (curSrc) {
				
				CopyTransformsRecurse(curSrc, child.gameObject);
				
			}
			
		}
		
	}

}
