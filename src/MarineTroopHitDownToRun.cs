/*
 * Drives one enemy that chases and strikes the player each frame. Update compares the distance to
 * the player with attackDist to pick the move or attack animation. While the two distance markers
 * are within zombieActivationDistance, it then picks one of three things: a one-time hit-down
 * reaction, a chase that turns and moves the rigidbody, or an attack that freezes the body and
 * drains GamePlay.playerHealth. Timed follow-ups are scheduled with Invoke. Bool flags keep each
 * one from being queued again until its callback or another method clears them.
 */
using UnityEngine;
using System.Collections;

public class MarineTroopHitDownToRun : MonoBehaviour {

	
	
	public Transform player;
	public float attackDist = 5;

	
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	
	
	
	
	public int zombieActivationDistance =60;
	
	public AudioClip zombieFootStep;
	
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	
	public float localSpeed = 5; 
	
	public Transform model;
	private Transform  _me;
	
	public Transform zombieForDist;

	public Transform playerForDist;

	private bool checkAudio = true;
	
	private float tempspeed;

	private bool isZombieHit;
	
	private bool isZombieRun;
	
	public static bool isZombieHitPlayer;

	private float damage=0.5f;
	
	public bool isDrawBloodTexture;
	
	public bool isEnemyHitDown;
	private bool isEnemyReloadComplete;
	 
	
	
	
	
	public static bool isAttck;
	public static bool isEnemyAttack;
	 
	
	
	private float time;
	private float alpha;
	
	public bool attack;
	public static bool isAttacked=false;
	
	
	void Start (){
		Time.timeScale=1;
		// Looks the target up by object name, replacing any Inspector value.
		player = GameObject.Find("Player").transform;
		// Keeps the configured speed so it can be restored after the attack branch sets localSpeed
		// to 0.
		tempspeed=localSpeed; 
		if (!_me) {
			_me = transform;
		}
		
		model.animation[moveAnim.name].wrapMode =WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode =WrapMode.Loop;

		model.animation[idleAnim.name].wrapMode =WrapMode.ClampForever;
	}

	
	void Update (){
		
		
		if (Vector3.Distance(_me.position, player.position) >= attackDist) {
			
			
			model.animation.Play(moveAnim.name);
			
			attack = false;
			isAttck=false;
			
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position- _me.position), Time.deltaTime*9);

			// Keeps only the yaw so the body turns flat instead of tilting toward the player's
			// height.
			_me.eulerAngles = new Vector3 (0,_me.eulerAngles.y,0);

			
			model.animation[attackAnim.name].wrapMode =WrapMode.Loop;
			
			
		} else {
			
			
			model.animation.Play(attackAnim.name);
			model.animation.Stop(moveAnim.name);

			attack = true;
			
		}

		if (Vector3.Distance(playerForDist.position,zombieForDist.position) <=zombieActivationDistance) {

			// isEnemyReloadComplete is set true here and never cleared in this class, so this
			// branch runs at most once per instance; the return skips the rest of that frame.
			if ((Vector3.Distance(_me.position, player.position) <= attackDist) && (!isEnemyHitDown) && (!isEnemyReloadComplete)) {

				isEnemyHitDown =true;

				
				model.animation.Stop(attackAnim.name);

				// Clears isEnemyHitDown after 2 seconds.
				Invoke("ReloadAnimStop",2);
				
				rigidbody.constraints=RigidbodyConstraints.None;

				rigidbody.useGravity=false;

				isEnemyReloadComplete=true;

				return;

			}

			else if ((Vector3.Distance(_me.position, player.position) > attackDist) && (!isEnemyHitDown)) {

				rigidbody.useGravity=false;

				// Chasing waits while any hit or fall clip is playing on the model.
				if ((!model.transform.animation.IsPlaying("hit1")) &&
				    (!model.transform.animation.IsPlaying("fallBack"))&&
				    (!model.transform.animation.IsPlaying("fallToFace"))) {
					model.animation.Stop(attackAnim.name); 
					localSpeed = tempspeed;
					rigidbody.constraints=RigidbodyConstraints.None;
					
					
					
					isZombieHitPlayer=false;
					
					_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position- _me.position), Time.deltaTime*9);

					_me.eulerAngles = new Vector3 (0,_me.eulerAngles.y,0);

					// Moves localSpeed units per second along the body's forward axis, e.g. 5 ×
					// 0.02 s = 0.1 units in one 50 fps frame.
					Vector3 forward = _me.TransformDirection(0,0,localSpeed);

					rigidbody.MovePosition(rigidbody.position+forward*Time.deltaTime);
					
					model.animation.Play(moveAnim.name);
					// The footstep is queued once; Attack clears isZombieRun, so the next chase
					// can queue it again.
					if(isZombieRun==false){
						isZombieRun=true;
						
						Invoke("ZombieRun",2);
					}
				}
			}
			
			else if (Vector3.Distance(_me.position, player.position) <= attackDist && !GamePlay.isPause)
			{
				
				
				
				localSpeed = 0;
				isAttck=true;
				// Started again on every frame the attack branch runs.
				StartCoroutine(AttackAnimation());
				
				rigidbody.useGravity=true;
				
				isAttacked =true;
				
				isEnemyAttack=true;
				
				if(GamePlay.missionTex && !GamePlay.isPause)
				{
					// 9.6 per second, scaled by deltaTime: 0.16 a frame at 60 fps.
					GamePlay.playerHealth-=9.6f*Time.deltaTime;
				}
				Attack();
				
				rigidbody.constraints =  RigidbodyConstraints.FreezeAll;
				
				// checkAudio limits the attack sound to once every 2 seconds, until
				// SoliderHitPlayer sets it back.
				if(checkAudio){
					
					PlayAudioClip(zombieAttack1, transform.position, 1.0f);
					
					checkAudio =false;
					
					Invoke("SoliderHitPlayer",2);
				}
				
			}else{
				
				model.animation[attackAnim.name].layer =-1   ;
				
				localSpeed = tempspeed;
				
			}
			
		}
	}
	
	/// <summary>
	/// Called from the attack branch after localSpeed is set to 0, so the move here is zero-length
	/// and only the turn has an effect.
	/// </summary>
	void Attack () {
		_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position- _me.position), Time.deltaTime*9);

		_me.eulerAngles = new Vector3 (0,_me.eulerAngles.y,0);

		Vector3 forward = _me.TransformDirection(0,0,localSpeed);

		rigidbody.MovePosition(rigidbody.position+forward*Time.deltaTime);

		isZombieRun=false;
		if (model.animation.IsPlaying(attackAnim.name)){
			
			Vector3 targdir = player.transform.position - transform.position;
			
			RaycastHit hit ;
			
			// Integer Range excludes the max, so rnd is 0–4 and a hit is rolled on about one frame
			// in five.
			int rnd = Random.Range(0,5);
			
			
			if(Physics.Raycast(transform.position, targdir, out hit)){
				
				Debug.DrawRay (transform.position,transform.position*2,Color.green);
				
				if(rnd ==0){
					isZombieHitPlayer=true;
					Vector3 dir1 = (hit.point - transform.position);
					
					
					Vector3 reflectDir =  Vector3.Reflect(dir1,hit.normal);  
					
					Debug.DrawLine (transform.position, hit.point,Color.red);
					
					Debug.DrawRay(hit.point,reflectDir,Color.green);
					
					// Only one delayed hit is pending at a time; PlayAudioClip clears isZombieHit
					// when it plays.
					if(isZombieHit==false){
						isZombieHit=true;
						
						Invoke("ZombieHitPlayer",1.3f);
						
					}
				}		
			}
			
			
		}
		
	}
	
		IEnumerator AttackAnimation(){
			animation.CrossFade(attackAnim.name);
			yield return new WaitForSeconds(animation[attackAnim.name].length);
		}
	
	IEnumerator delaySound (){
		
		yield return new WaitForSeconds(3);
	
	}
	
	void SoliderHitPlayer() {
		checkAudio=true;	
		
		print("invoke called");
	}
	
	void ReloadAnimStop(){
		
		isEnemyHitDown=false;
		
	}

	void ZombieRun(){
		PlayAudioClip(zombieFootStep, transform.position, 1.0f);
	}

	void ZombieHitPlayer(){
		// Range(0,2) yields 0 or 1, so each clip is picked half the time.
		PlayAudioClip(Random.Range(0,2)==0 ? playerHit1 : playerHit2, transform.position, 1.0f);
		GamePlay.playerHealth-=damage;
	}
	
	void PlayAudioClip(AudioClip clip, Vector3 position, float volume){
		
		// A temporary object plays the clip at the given position and is destroyed after the
		// clip's length.
		GameObject go = new GameObject("One shot audio");
		
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.minDistance=20;
		source.Play();
		Destroy(go, clip.length);
		audio.PlayOneShot(clip,2); 
		isZombieHit=false;
	}
	
	
	
}
