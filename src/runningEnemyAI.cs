/*
 * Drives a chasing enemy: each frame it turns toward the object named Player and plays its move
 * clip, or its attack clip within attackDist. While the zombieForDist and playerForDist markers
 * are close enough, it either moves the rigidbody forward or, in range, halts, shows the muzzle
 * flash and calls Attack, which raycasts at the player and may queue ZombieHitPlayer to subtract
 * health. Invoke timers clear the flags that limit sounds and hits to one per pending timer.
 */
using UnityEngine;
using System.Collections;

public class runningEnemyAI : MonoBehaviour {
	public GameObject muzzleFlash;
	public Transform player;
				public float attackDist = 5;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
			public AudioClip zombieFootStep;
			public AudioClip zombieAttack1;
			public AudioClip zombieAttack2;
			public AudioClip playerHit1;
			public AudioClip playerHit2;
	public Transform model;
			public int zombieActivationDistance = 60;
			public float localSpeed = 5;
			
			private Transform _me;
			public Transform zombieForDist;
			public Transform playerForDist;
			private float tempspeed;
			private bool isZombieHit;
			private bool isZombieRun;
	/// <summary>
	/// These statics are shared by every instance, so one enemy's attack state affects all the
	/// others.
	/// </summary>
	public static bool isZombieHitPlayer;
	public bool isDrawBloodTexture;
	private bool checkAudio=true;
	public bool isEnemyHitDown;
	private bool isEnemyReloadComplete;
	private float damage=0.5F;
	// Animation Variables.
	public static bool isAttck;
 public static bool isEnemyAttack;
	private float time;
	private float alpha;
	public bool attack;

	
	// Use this for initialization
	void Start () {
		Time.timeScale=1;
		// Start needs an object named Player in the scene.
		player = GameObject.Find("Player").transform;
		
		tempspeed=localSpeed;
		if (!_me) {
			_me = transform;
		}
		model.animation[moveAnim.name].wrapMode=WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode=WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode=WrapMode.Once;
	}
public static bool isAttacked=false;
	// Update is called once per frame
	void Update () {
	// The first block only handles animation and rotation; movement happens in the block further
	// down.
	if(Vector3.Distance(_me.transform.position, player.transform.position) >= attackDist)
		{
			model.animation.Play(moveAnim.name);
			attack=false;
			isAttck=false;
		// Slerp at Time.deltaTime * 9 closes about 15% of the remaining angle per frame at 60 fps;
		// the next line keeps only the yaw so the enemy never tilts.
		_me.transform.rotation = Quaternion.Slerp(_me.transform.rotation, Quaternion.LookRotation(player.transform.position - _me.transform.position), Time.deltaTime * 9);
		_me.transform.eulerAngles = new Vector3(0f, _me.transform.eulerAngles.y, 0f);
		model.animation[attackAnim.name].wrapMode=WrapMode.Loop;
			
		}
		
		
		
		else
		{
			model.animation.Play(attackAnim.name);
			model.animation.Stop(moveAnim.name);
			attack=true;
			
		}
		// The branches below run only while the two distance markers are within
		// zombieActivationDistance; otherwise the else branch freezes the body.
		if(Vector3.Distance(playerForDist.transform.position, zombieForDist.transform.position) <= zombieActivationDistance)
		{
			// First frame in range: stop the attack clip and hold still; isEnemyHitDown blocks the
			// chase branch until ReloadAnimStop clears it 2 s later, and isEnemyReloadComplete
			// keeps this branch from running again while it stays true.
			if (Vector3.Distance (_me.transform.position, player.transform.position) <= attackDist && !isEnemyHitDown && !isEnemyReloadComplete) {
				
					isEnemyHitDown=true;
					model.animation.Stop(attackAnim.name);
					// Delay for the attack to finish.
					Invoke ("ReloadAnimStop", 2f);
					rigidbody.constraints=RigidbodyConstraints.FreezeRotationY|
					RigidbodyConstraints.FreezeRotationZ|
					RigidbodyConstraints. FreezeRotationX|
					RigidbodyConstraints.FreezePositionX|
					RigidbodyConstraints.FreezePositionY|
					RigidbodyConstraints.FreezePositionZ;
					
					rigidbody.useGravity=false;
					isEnemyReloadComplete=true;
				
			}
			else if (Vector3.Distance (_me.transform.position, player.transform.position) > attackDist && !isEnemyHitDown) 
			{
				
				rigidbody.useGravity=false;
				// While a hit or fall animation plays, the enemy neither moves nor turns.
				if( model.transform.animation.IsPlaying("hit1") || model.transform.animation.IsPlaying("fallBack") || model.transform.animation.IsPlaying("fallToFace"))
				{	
					
				}
				
				else
				{
					model.animation.Stop(attackAnim.name);
					localSpeed=tempspeed;
					rigidbody.constraints=RigidbodyConstraints.None;
					isZombieHitPlayer=false;
					_me.transform.rotation = Quaternion.Slerp(_me.transform.rotation, Quaternion.LookRotation(player.transform.position - _me.transform.position), Time.deltaTime * 9);
					_me.transform.eulerAngles = new Vector3(0f, _me.transform.eulerAngles.y, 0f);
					// Forward vector scaled by localSpeed; with localSpeed 5 and a 0.02 s frame,
					// MovePosition advances 0.1 units.
					Vector3 direct =_me.transform.TransformDirection(0, 0,localSpeed);
					rigidbody.MovePosition(rigidbody.position + direct * Time.deltaTime);
					model.animation.Play(moveAnim.name);
					// isZombieRun lets the footstep sound be queued once per chase; Attack clears
					// it, so the next chase queues it again.
					if(!isZombieRun)
					{
						isZombieRun=true;
						Invoke("ZombieRun",2f);
					}
					
				}
				
			} 
			
			
			else if (Vector3.Distance(_me.transform.position, player.transform.position) <= attackDist) 
			{
				
				// Speed drops to 0, so the move step inside Attack does not advance the body.
				localSpeed=0;
				isAttck=true;
			StartCoroutine(AttackAnimation());
				
				muzzleFlash.SetActive(true);
				
				isEnemyAttack=true;
				// checkAudio limits the attack sound to once per 2 s; SoliderHitPlayer sets it
				// back.
				if(checkAudio==true){
			
					PlayAudioClip(zombieAttack1,transform.position,1F);
					checkAudio=false;
					Invoke ("SoliderHitPlayer", 2f);
				}
				Attack();
				rigidbody.constraints=RigidbodyConstraints.FreezeRotationY|
				RigidbodyConstraints.FreezeRotationZ|
				RigidbodyConstraints. FreezeRotationX|
				RigidbodyConstraints.FreezePositionX|
				RigidbodyConstraints.FreezePositionY|
				RigidbodyConstraints.FreezePositionZ;
				
				
			} 
			else 
				
			{
				// Reached when out of range while isEnemyHitDown is still set: the attack clip
				// goes to layer -1 and speed is restored.
				model.animation[attackAnim.name].layer=-1;
				localSpeed= tempspeed;
			}			
		}
		else
		{
			rigidbody.constraints=RigidbodyConstraints.FreezeRotationY|
			RigidbodyConstraints.FreezeRotationZ|
			RigidbodyConstraints. FreezeRotationX|
			RigidbodyConstraints.FreezePositionX|
			RigidbodyConstraints.FreezePositionY|
			RigidbodyConstraints.FreezePositionZ;
			
			
		}
		
		
	}
	void Attack()
	{
		_me.transform.rotation = Quaternion.Slerp(_me.transform.rotation, Quaternion.LookRotation(player.transform.position - _me.transform.position), Time.deltaTime * 9);
		_me.transform.eulerAngles = new Vector3(0f, _me.transform.eulerAngles.y, 0f);
		Vector3 direct =_me.transform.TransformDirection(0, 0,localSpeed);
		rigidbody.MovePosition(rigidbody.position + direct * Time.deltaTime);
		isZombieRun=false;
		if(model.animation.IsPlaying(attackAnim.name))
		{
			
			Vector3 targdir = player.transform.position - transform.position;
			RaycastHit hit;
			// Integer Random.Range(0,5) yields 0 to 4, so on each frame the ray hits any collider
			// during the attack clip there is a 1 in 5 chance of a hit.
			int randValue=Random.Range(0,5);
			if(Physics.Raycast(transform.position,targdir,out hit))
			{
				if(hit.collider.tag=="Player")
				{
				}
				else if(hit.collider.tag=="MainCamera")
				{
				}
				if(randValue==0)
				{
					isZombieHitPlayer=true;
					Vector3 incomeVec = hit.point - transform.position;
					
					// Use the point's normal to calculate the reflection vector
					Vector3 reflectVec = Vector3.Reflect(incomeVec, hit.normal);
					
					// Draw lines to show the incoming "beam" and the reflection vector
					Debug.DrawLine(transform.position, hit.point, Color.red);
					Debug.DrawRay(hit.point, reflectVec, Color.green);
					// isZombieHit stops more ZombieHitPlayer calls being queued until
					// PlayAudioClip clears it, which any sound played here does.
					if (!isZombieHit) {
						isZombieHit=true;
						Invoke ("ZombieHitPlayer", 1.3f);
						
					}
				}
				
			}
		}
	}
	IEnumerator AttackAnimation()
	{
		// Crossfades on this object's own Animation component, not model's, then waits out the
		// clip's length.
		animation.CrossFade(attackAnim.name);
		yield return new WaitForSeconds(animation[attackAnim.name].length);
		
	}
	IEnumerator delaySound()
	{
		
		yield return new WaitForSeconds(3F);
	}
						void SoliderHitPlayer()
						{
							checkAudio=true;
									print("invoke called");
						}
						
						void ReloadAnimStop()
						{
							isEnemyHitDown = false;
						}
						void ZombieRun()
						{
							PlayAudioClip(zombieFootStep, transform.position, 1F);
						}
						void ZombieHitPlayer()
						{
							// Random.Range(0,2) gives 0 or 1, picking either hit sound evenly;
							// each hit takes damage (0.5) from GamePlay.playerHealth.
							PlayAudioClip(Random.Range(0, 2) == 0 ? playerHit1 : playerHit2, transform.position, 1F);
							GamePlay.playerHealth -= damage;
						}
			void PlayAudioClip(AudioClip clip,Vector3 position,float volume)
			{
				
				GameObject obj = new GameObject ( "One shot audio" ) ;
				obj.transform.position = position ;
				AudioSource source =  obj.AddComponent< AudioSource > () ;
				source.clip = clip ;
				source.volume = volume ;
				
				source.minDistance = 20;
				source.Play () ; 
				Destroy(obj, clip.length);
				audio.PlayOneShot(clip, 2F);
				
				isZombieHit=false;
			}
		

				



}
