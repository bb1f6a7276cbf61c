// The start: plays the engine's host. It builds what each scene would hold with the game's own scripts
// (blank textures and clips stand for the art), steps frames, clicks and shoots as a player would, and
// prints what the player sees and hears, and each level loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds one scene at a time into scene, plays it with Run and Click, and prints through Say; each
/// scene builder begins with Unload, so the last scene's objects are destroyed before the next one
/// is made.
/// </summary>
static class Program
{
	const float Frame = 0.02f;
	static readonly List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// Maps a label to a probe that is read after every frame. A label that begins with a space
	/// belongs to the current level, and Unload drops it; the other labels last the whole run.
	/// </summary>
	static readonly Dictionary<string, Func<object>> sights = new Dictionary<string, Func<object>>();
	/// <summary>
	/// Holds the last value printed for each label, so a sight is told on its first read and then
	/// only when its value changes.
	/// </summary>
	static readonly Dictionary<string, object> seen = new Dictionary<string, object>();
	/// <summary>
	/// Keys are object name plus clip name, so each clip from a given name is told once for the
	/// whole run, even when a later scene plays it again.
	/// </summary>
	static readonly HashSet<string> heard = new HashSet<string>();
	static float clock;

	static void Main ()
	{
		sights["level loaded"] = () => Application.loadedLevel;
		sights["display ads asked for"] = () => AdController.requests.Count;
		sights["screen shows"] = () => string.Join(", ", GUI.drawn.Select(t => t.name));
		PlayerPrefs.SetString("SoundOn", "True");
		Menu();
		Click(0.35f, 0.5f, "the locked level 2 button");
		Click(0.1f, 0.8f, "the level 1 button");
		LevelOne();
		Click(0.75f, 0.555f, "next");
		Menu();
		Click(0.35f, 0.5f, "the level 2 button, now open");
	}

	/// <summary>
	/// The clock is right-aligned with two decimals, so 4.5 s shows as [  4.50 s].
	/// </summary>
	static void Say (string what) { Console.WriteLine("[{0,6:F2} s] {1}", clock, what); }

	// Steps frames, doing each frame what the player does, and tells what changed on screen and what was heard.
	static void Run (float seconds, Action each = null)
	{
		for (float t = 0; t < seconds; t += Frame)
		{
			// The player's move comes before the step, so the scripts' Update in the same frame
			// already sees it.
			if (each != null) each();
			Host.Step(Frame);
			clock += Frame;
			foreach (KeyValuePair<string, Func<object>> s in sights)
			{
				object now = s.Value();
				object before;
				if (!seen.TryGetValue(s.Key, out before) || !now.Equals(before)) Say(s.Key + ": " + now);
				seen[s.Key] = now;
			}
			foreach (GameObject o in scene.Where(o => o && o.GetComponent<AudioSource>()))
				foreach (AudioClip c in o.GetComponent<AudioSource>().played)
					if (heard.Add(o.name + c.name)) Say("heard from " + o.name + ": " + c.name);
		}
	}

	static void Click (float x, float y, string what)
	{
		Say("click on " + what);
		// Fractions become pixels on the 1280 by 720 stub screen, with y counted from the top:
		// (0.35, 0.5) is (448, 360).
		Host.Click(x * Screen.width, y * Screen.height);
		// One frame lets that frame's OnGUI pass take the click; if no button holds it, Host.Step
		// drops it at the frame's end.
		Run(Frame);
	}

	// A new level: the engine drops what the last one held.
	static void Unload ()
	{
		foreach (GameObject o in scene) UnityEngine.Object.Destroy(o);
		scene.Clear();
		sights.Keys.Where(k => k.StartsWith(" ")).ToList().ForEach(k => sights.Remove(k));
		// Destroy only queues the object; this frame carries the destroys out, children included,
		// before the next scene is built.
		Run(Frame);
	}

	static GameObject Make (string name, float x = 0, float z = 0, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		// Position is world space in this host, and a child does not follow its parent, so callers
		// give a child its parent's x and z themselves, as Body does.
		o.transform.position = new Vector3(x, 0, z);
		if (parent) o.transform.parent = parent.transform;
		scene.Add(o);
		return o;
	}

	static T Asset<T> (string name) where T : UnityEngine.Object, new() { T a = new T(); a.name = name; return a; }

	static GUISkin Skin () { GUISkin s = new GUISkin(); s.customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() }; return s; }

	static void Menu ()
	{
		Unload();
		Application.LoadLevel(1);
		GameObject o = Make("level select");
		o.AddComponent<AudioSource>();
		SelectLevel menu = o.AddComponent<SelectLevel>();
		menu.buttonClick = Asset<AudioClip>("click");
		menu.BG = Asset<Texture>("level select background");
		menu.gamelevelsSkins = Skin();
		Run(Frame);
	}

	/// <summary>
	/// Builds level one, then plays it: 4.5 s still, 4 s walking, 3 s still, then each of the five
	/// enemies in enemies shot down in turn, then 8 s more.
	/// </summary>
	static void LevelOne ()
	{
		Unload();
		GameObject player = Make("Player");
		player.tag = "Player";
		player.AddComponent<CapsuleCollider>();
		Make("game play").AddComponent<GamePlay>();
		// Rounds health down to a multiple of 25, so only crossings of a 25 step are told: 87.3
		// gives 87, then 3, then 75.
		sights["health"] = () => (int)GamePlay.playerHealth / 25 * 25;
		sights["score"] = () => GamePlay.score;
		List<GameObject> enemies = new List<GameObject>();
		for (int i = 1; i <= 4; i++)
		{
			// Soldier i stands at x = 4i - 10 and z = 26 + 2i, from (-6, 28) for i = 1 to (6, 34)
			// for i = 4.
			GameObject e = Body("soldier " + i, i * 4 - 10, 26 + i * 2);
			matchDistancel1 waker = Waker<matchDistancel1>(e, player);
			Status status = e.AddComponent<Status>();
			status.AI = waker.ai = Troop<MarineTroopHitDownToRun>(e, player);
			Dies(status, e);
			enemies.Add(e);
		}
		GameObject p = Body("patrolling soldier", 12, 34);
		activation2 wake = Waker<activation2>(p, player);
		matchDistancel1 wake1 = Waker<matchDistancel1>(p, player);
		PatrolBehavior patrol = p.AddComponent<PatrolBehavior>();
		// The patroller starts on waypoint A, and B is 24 units away along x.
		patrol.waypoints = new[] { Make("waypoint A", 12, 34).transform, Make("waypoint B", -12, 34).transform };
		StatusMoving moving = p.AddComponent<StatusMoving>();
		moving.AI = wake.ai = wake1.ai = Troop<MarineTroopHitDownToRun>(p, player);
		moving.activation = wake1;
		moving.activation2 = wake;
		moving.patrolling = wake.patrolling = patrol;
		Dies(moving, p);
		enemies.Add(p);
		// The shooters' scripts start in the first frame, while the player is still there to be found.
		GameObject r = Body("running shooter", -5, 72);
		runningEnemyAI shooter = Troop<runningEnemyAI>(r, player);
		shooter.muzzleFlash = Make("muzzle", 0, 0, r);
		GameObject c = Body("crouching shooter", 25, 100);
		ScriptStoper stopper = c.AddComponent<ScriptStoper>();
		ac crouch = c.AddComponent<ac>();
		crouch.AI = Troop<MarineTroopHitDownToRun>(c, player);
		crouch.muzzleFlash = Make("muzzle", 0, 0, c);
		GameObject sitter = Make("From_squat_to_standing", 25, 100, c);
		sitter.AddComponent<Animation>();
		// One standToSit component, on a child at the shooter's own x and z, is handed to both ac
		// and ScriptStoper.
		crouch.stoper = stopper.standtosit = sitter.AddComponent<standToSit>();
		crouch.stoper.sit = Asset<AnimationClip>("sit");
		sights[" crouching shooter"] = () => crouch.AI.enabled ? "stands and fires" : "crouches";
		heliactivator helis = Make("helicopters").AddComponent<heliactivator>();
		helis.helicopter = Make("helicopter 1");
		helis.twoHeli = Make("helicopter 2");
		helis.threeHeli = Make("helicopter 3");
		helis.one = enemies[0];
		helis.two = enemies[1];
		helis.three = enemies[2];
		// Each pass of foreach gives the lambda its own h, so each sight reads its own helicopter.
		foreach (GameObject h in new[] { helis.helicopter, helis.twoHeli, helis.threeHeli }) sights[" " + h.name] = () => h.activeSelf ? "in the sky" : "away";
		GameObject l = Make("level 1");
		l.AddComponent<AudioSource>();
		playerfire1 clear = l.AddComponent<playerfire1>();
		clear.e1 = enemies[0]; clear.e2 = enemies[1]; clear.e3 = enemies[2]; clear.e4 = enemies[3]; clear.e5 = enemies[4];
		clear.levelClear = Asset<Texture>("level cleared");
		clear.buttonClick = Asset<AudioClip>("click");
		clear.gameCleardSkin = Skin();
		HeliActivator1 intro = Make("helicopter intro").AddComponent<HeliActivator1>();
		intro.heliCam = Make("heli camera");
		intro.player = player;
		sights[" view"] = () => intro.heliCam.activeSelf ? "from the helicopter" : player.activeSelf ? "the player's" : "none";
		// The checks run in order: destroyed, then a disabled mesh renderer, then an enabled
		// patrol, then the playing clip. An enemy with no SkinnedMeshRenderer below it would throw
		// here; Body gives each enemy one.
		foreach (GameObject e in enemies.Append(r)) sights[" " + e.name] = () => !e ? "gone" : !e.GetComponentInChildren<SkinnedMeshRenderer>().enabled ? "down, a ragdoll"
			: e.GetComponent<PatrolBehavior>() && e.GetComponent<PatrolBehavior>().enabled ? "patrols"
			: e.animation.IsPlaying("Fire_standing") ? "attacks" : e.animation.IsPlaying("run") ? "runs" : "waits";
		Run(4.5f);
		Say("the player walks in");
		// At 4 units a second the player moves 0.08 along z each frame, about 16 units over the 4
		// s.
		Run(4, () => player.transform.position = player.transform.position + new Vector3(0, 0, 4 * Frame));
		Run(3);
		foreach (GameObject e in enemies)
		{
			Say("the player shoots at " + e.name);
			// dynamic, since hp and ApplyDamage are reached by name on either script; only the
			// patroller has StatusMoving.
			dynamic status = e.GetComponent<Status>() ? e.GetComponent<Status>() : e.GetComponent<StatusMoving>();
			while (status.hp > 0)
			{
				status.ApplyDamage(25, new Vector3(0, 0, 5));
				Run(0.25f);
			}
		}
		Run(8);
	}

	// An enemy's body as the scene holds it: animation, body, collider, voice, mesh, gun and a hidden ragdoll.
	static GameObject Body (string name, float x, float z)
	{
		GameObject e = Make(name, x, z);
		e.AddComponent<Animation>();
		e.AddComponent<Rigidbody>();
		e.AddComponent<CapsuleCollider>();
		e.AddComponent<AudioSource>();
		Make("mesh", x, z, e).AddComponent<SkinnedMeshRenderer>();
		Make("gun", x, z, e);
		Make("ragdoll", x, z, e).SetActive(false);
		return e;
	}

	// The soldier's and the running shooter's fields have the same names.
	static T Troop<T> (GameObject e, GameObject player) where T : MonoBehaviour, new()
	{
		dynamic ai = e.AddComponent<T>();
		// The clip names run and Fire_standing are the ones the enemy sights test with IsPlaying.
		ai.moveAnim = Asset<AnimationClip>("run");
		ai.attackAnim = Asset<AnimationClip>("Fire_standing");
		ai.idleAnim = Asset<AnimationClip>("idle");
		ai.zombieFootStep = Asset<AudioClip>("footstep");
		ai.zombieAttack1 = Asset<AudioClip>("gunfire");
		ai.playerHit1 = Asset<AudioClip>("player hit");
		ai.playerHit2 = Asset<AudioClip>("player hit, hard");
		ai.model = ai.zombieForDist = e.transform;
		ai.playerForDist = player.transform;
		return ai;
	}

	// Added before the AI, so that it holds the AI off from the first frame until the player comes near.
	static T Waker<T> (GameObject e, GameObject player) where T : MonoBehaviour, new()
	{
		dynamic w = e.AddComponent<T>();
		// A waker reuses the muzzle child already there, so the patroller's two wakers share one;
		// a new muzzle sits at x = 0, z = 0.
		w.muzzle = e.transform.Find("muzzle") ? e.transform.Find("muzzle").gameObject : Make("muzzle", 0, 0, e);
		w.player = player;
		w.enemy = e;
		w.distance = 20;
		return w;
	}

	// Status and StatusMoving name their parts alike.
	static void Dies (dynamic status, GameObject e)
	{
		status.dieSound = Asset<AudioClip>("death cry");
		// Needs an object built by Body: transform.Find gives null for a missing gun or ragdoll,
		// and reading gameObject from that null then throws.
		status.gun = e.transform.Find("gun").gameObject;
		status.dinoregdoll = e.transform.Find("ragdoll").gameObject;
		status.deadbody = new GameObject[0];
		status.dieTimeAttack = 2;
	}
}
