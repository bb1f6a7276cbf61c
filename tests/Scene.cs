/*
 * Shared fixture for the game tests: each test class derives from Scene, whose constructor resets
 * the engine host so every test starts on a fresh scene, and whose static helpers build players,
 * enemy bodies, named assets and skins, then drive frames and clicks. Enemy scripts are wired
 * through dynamic so one helper can fill same-named fields on different component types.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds what a scene holds, as the example does, on a fresh scene for each test.
public abstract class Scene
{
	protected Scene ()
	{
		// Runs before the derived test's own body, so each test builds on a fresh scene.
		Host.Reset();
	}

	/// <summary>
	/// Steps fixed 0.02 s frames and rounds the count: Run(1.5f) runs 75 frames, Run(0.02f) runs
	/// one, and anything under 0.01 s runs none.
	/// </summary>
	protected static void Run (float seconds) { for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++) Host.Step(0.02f); }

	/// <summary>
	/// Takes screen fractions, so (0.5, 0.5) is the centre at any size, and steps one frame so the
	/// click is handled before the caller asserts.
	/// </summary>
	protected static void Click (float x, float y) { Host.Click(x * Screen.width, y * Screen.height); Host.Step(0.02f); }

	/// <summary>
	/// Assets carry only a name; Heard and the drawn-texture checks match on that name.
	/// </summary>
	protected static T Asset<T> (string name) where T : Object, new() { T a = new T(); a.name = name; return a; }

	protected static GameObject Make (string name, float z = 0, GameObject parent = null, float x = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		// Uses Unity's bool test on the object, so a null parent leaves the new object at the
		// root.
		if (parent) o.transform.parent = parent.transform;
		return o;
	}

	protected static GUISkin Skin () { GUISkin s = new GUISkin(); s.customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() }; return s; }

	/// <summary>
	/// Counts every played clip whose name is listed, so a clip played twice counts twice.
	/// </summary>
	protected static int Heard (GameObject o, params string[] clips) { return o.GetComponent<AudioSource>().played.Count(c => clips.Contains(c.name)); }

	protected static GameObject Player (float z = 0)
	{
		GameObject p = Make("Player", z);
		p.tag = "Player";
		p.AddComponent<CapsuleCollider>();
		// Each call also adds a separate game play object.
		Make("game play").AddComponent<GamePlay>();
		return p;
	}

	// An enemy's body: animation, body, collider, voice, mesh, gun, muzzle and a hidden ragdoll.
	protected static GameObject Body (float z, float x = 0)
	{
		GameObject e = Make("enemy", z, null, x);
		e.AddComponent<Animation>();
		e.AddComponent<Rigidbody>();
		e.AddComponent<CapsuleCollider>();
		e.AddComponent<AudioSource>();
		// Parts sit at the body's own position and are found by Part through their child name.
		Make("mesh", z, e).AddComponent<SkinnedMeshRenderer>();
		Make("gun", z, e);
		Make("muzzle", z, e);
		Make("ragdoll", z, e).SetActive(false);
		return e;
	}

	protected static GameObject Part (GameObject e, string name) { return e.transform.Find(name).gameObject; }

	// Status and StatusMoving name their parts alike.
	protected static void Dies (dynamic status, GameObject e)
	{
		status.dieSound = Asset<AudioClip>("die");
		status.gun = Part(e, "gun");
		status.dinoregdoll = Part(e, "ragdoll");
		status.deadbody = new GameObject[0];
		status.dieTimeAttack = 1;
	}

	protected static MarineTroopHitDownToRun Soldier (GameObject e, GameObject player) { return Enemy<MarineTroopHitDownToRun>(e, player); }

	// The soldier's and the running enemy's fields have the same names.
	protected static T Enemy<T> (GameObject e, GameObject player) where T : MonoBehaviour, new()
	{
		dynamic ai = e.AddComponent<T>();
		ai.moveAnim = Asset<AnimationClip>("run");
		ai.attackAnim = Asset<AnimationClip>("Fire_standing");
		ai.idleAnim = Asset<AnimationClip>("idle");
		ai.zombieFootStep = Asset<AudioClip>("step");
		ai.zombieAttack1 = Asset<AudioClip>("attack");
		ai.playerHit1 = Asset<AudioClip>("hit1");
		ai.playerHit2 = Asset<AudioClip>("hit2");
		// The enemy measures distance from its own transform to the player's.
		ai.model = ai.zombieForDist = e.transform;
		ai.playerForDist = player.transform;
		return ai;
	}

	protected static T Waker<T> (GameObject e, GameObject player, MarineTroopHitDownToRun ai) where T : MonoBehaviour, new()
	{
		dynamic w = e.AddComponent<T>();
		w.muzzle = Part(e, "muzzle");
		w.player = player;
		w.enemy = e;
		w.distance = 20;
		w.ai = ai;
		return w;
	}
}
