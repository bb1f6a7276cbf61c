// Stands in for the Unity engine: bodies, colliders, rays, animation, sound and assets. No physics is simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeAll = 126
	}

	public enum ForceMode { Impulse = 1 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
		public Vector3 position { get { return transform.position; } }
		/// <summary>
		/// The position is set at once in this stub, whereas Unity moves the body during the next
		/// physics step.
		/// </summary>
		public void MovePosition (Vector3 position) { transform.position = position; }
		/// <summary>
		/// The force is ignored in this stub, unlike Unity, which applies it to the body through
		/// the physics simulation.
		/// </summary>
		public void AddForce (Vector3 force, ForceMode mode) { }
	}

	public class Collider : Component { }

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		public int direction = 1;
	}

	public class SkinnedMeshRenderer : Component
	{
		public bool enabled = true;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest capsule of an active object that the ray meets, each taken as a sphere of its radius.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (GameObject o in Host.objects)
			{
				CapsuleCollider c = o.GetComponent<CapsuleCollider>();
				if (!c || !o.activeInHierarchy) continue;
				Vector3 toCentre = o.transform.position - origin;
				float along = Vector3.Dot(toCentre, d), miss = Vector3.Dot(toCentre, toCentre) - along * along, r2 = c.radius * c.radius;
				if (toCentre.magnitude <= c.radius || along < 0 || miss > r2) continue;
				float t = along - System.MathF.Sqrt(r2 - miss);
				if (t >= nearest) continue;
				nearest = t;
				hitInfo.point = origin + d * t;
				hitInfo.normal = (hitInfo.point - o.transform.position).normalized;
				hitInfo.collider = c;
			}
			return hitInfo.collider;
		}
	}

	public enum WrapMode { Once = 1, Loop = 2, ClampForever = 8 }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public int layer;
		public float length;
		internal bool playing;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		public void Play (string name)
		{
			// Every clip stops here whatever its layer, unlike Unity's default Play, which stops
			// only clips in the same layer.
			foreach (AnimationState s in states.Values) s.playing = false;
			this[name].playing = true;
		}

		// No blending is drawn: the clip simply plays.
		public void CrossFade (string name) { Play(name); }
		public void Stop (string name) { this[name].playing = false; }
		public bool IsPlaying (string name) { return this[name].playing; }
	}

	public class AnimationClip : Object { }
	public class AudioClip : Object { public float length; }
	public class Texture : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1;
		// What this source played, so that a host can tell what was heard.
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void Play () { played.Add(clip); }
		public void PlayOneShot (AudioClip clip, float volumeScale) { played.Add(clip); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public static class Debug
	{
		// The engine's console: the debugger's output here, not the player's screen.
		public static void Log (object message) { System.Diagnostics.Debug.WriteLine(message); }
		internal static void LogError (object message) { System.Diagnostics.Debug.WriteLine("Error: " + message); }
		// There is no renderer: rays and lines draw nothing.
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}
}
