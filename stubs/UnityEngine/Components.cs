// Stand-in for the Unity 3.x engine: the built-in components and assets the game touches
// (audio, animation, rigidbody, character controller, colliders, camera, light, renderers,
// particles, GUIText/GUITexture, meshes, text assets, render settings). Fields and plain
// behaviour only; nothing is rendered or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Every clip lasts one second unless this field is set, while in Unity length is read-only and
	/// comes from the audio data.
	/// </summary>
	public class AudioClip : Object { public float length = 1f; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, maxDistance = 500f;
		public bool loop;
		float startedAt = -1f;
		public bool isPlaying
		{
			// Pitch is ignored here, while in Unity a changed pitch changes how long a clip plays.
			get { return startedAt >= 0 && clip != null && (loop || Time.time - startedAt < clip.length); }
		}
		public void Play() { startedAt = Time.time; }
		public void Stop() { startedAt = -1f; }
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
		/// <summary>
		/// Curves are only stored and never played, unlike Unity, where they animate the named
		/// property.
		/// </summary>
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { curves[relativePath + "/" + type.Name + "." + propertyName] = curve; }
	}

	public class AnimationState
	{
		internal float startedAt = -1f;
		internal Animation owner;
		public AnimationClip clip;
		public string name;
		public int layer;
		public float speed = 1f, weight;
		public WrapMode wrapMode;
		public float length { get { return clip == null ? 0 : clip.length; } }
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
		internal bool Playing
		{
			get
			{
				if (startedAt < 0) return false;
				var mode = wrapMode != WrapMode.Default ? wrapMode : owner.wrapMode;
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
				return (Time.time - startedAt) * Mathf.Abs(speed == 0 ? 1 : speed) < length;
			}
		}
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		// a state is made on first use, with a blank clip (the art is not here)
		public AnimationState this[string name]
		{
			get
			{
				// A name with no state gets a new blank state here, while Unity gives null.
				if (!states.TryGetValue(name, out var s))
					states[name] = s = new AnimationState { name = name, owner = this, clip = new AnimationClip { name = name } };
				return s;
			}
		}
		public void AddClip(AnimationClip clip, string newName) { var s = this[newName]; s.clip = clip ?? s.clip; }
		public bool isPlaying { get { return states.Values.Any(s => s.Playing); } }
		public bool IsPlaying(string name) { return states.TryGetValue(name, out var s) && s.Playing; }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			var s = this[name];
			foreach (var o in states.Values) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.startedAt = -1f; o.weight = 0f; }
			s.startedAt = Time.time; s.weight = 1f;
			return true;
		}
		/// <summary>
		/// Switches at once with no fade, unlike Unity's CrossFade.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
		public AnimationState CrossFadeQueued(string name, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
		{
			// Plays at once and returns the named state itself, while Unity waits as the queue
			// mode says and returns a new copy of the state.
			Play(name, mode);
			return this[name];
		}
		public void Stop() { foreach (var s in states.Values) s.startedAt = -1f; }
		public void Stop(string name) { if (states.TryGetValue(name, out var s)) s.startedAt = -1f; }
		public void Rewind() { foreach (var s in states.Values) if (s.startedAt >= 0) s.startedAt = Time.time; }
		public void Rewind(string name) { if (states.TryGetValue(name, out var s) && s.startedAt >= 0) s.startedAt = Time.time; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public bool isKinematic, detectCollisions = true;
		public float mass = 1f;
		public Vector3 velocity;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// The mode is ignored: force times deltaTime over mass goes straight into velocity, not
		/// through Unity's physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += force * (1f / Mathf.Max(mass, 0.0001f)) * Time.deltaTime; }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards = 0f, ForceMode mode = ForceMode.Force)
		{
			var d = transform.position - position;
			// Full force anywhere inside the radius, with no falloff and no upwards lift as in
			// Unity.
			if (d.magnitude <= radius) AddForce(d.normalized * force, mode);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center;
		// half the extent on each axis, before the object's scale
		public Vector3 extents = new Vector3(0.5f, 0.5f, 0.5f);
		public Rigidbody attachedRigidbody { get { return go.rigidbody; } }
		internal Vector3 Min { get { return transform.TransformPoint(center) - Half; } }
		internal Vector3 Max { get { return transform.TransformPoint(center) + Half; } }
		// half the world-axis bounds of the box as turned
		Vector3 Half
		{
			get
			{
				var e = Vector3.Scale(extents, Abs(transform.lossyScale)); var r = transform.rotation;
				return Abs(r * new Vector3(e.x, 0, 0)) + Abs(r * new Vector3(0, e.y, 0)) + Abs(r * new Vector3(0, 0, e.z));
			}
		}
		static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}
	public class BoxCollider : Collider
	{
		public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
	}
	public class SphereCollider : Collider
	{
		public float radius { get { return extents.x; } set { extents = new Vector3(value, value, value); } }
	}
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2f;
	}
	public class MeshCollider : Collider { }

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

	// Moves its object; the ground is the plane y = 0.
	public class CharacterController : Collider
	{
		public bool detectCollisions = true;
		/// <summary>
		/// Only the ground plane stops the move, while Unity's controller also collides with other
		/// colliders.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			var p = transform.position + motion;
			var flags = CollisionFlags.None;
			if (p.y <= 0f && motion.y <= 0f) { p.y = 0f; flags = CollisionFlags.CollidedBelow; }
			transform.position = p;
			return flags;
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float fieldOfView = 60f;
		public static Camera main { get { return Scene.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.camera).FirstOrDefault(c => c != null); } }
		// A ray from the camera through a screen point, with the camera's field of view.
		public Ray ScreenPointToRay(Vector3 p)
		{
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			var local = new Vector3((p.x / Screen.width * 2f - 1f) * h * aspect, (p.y / Screen.height * 2f - 1f) * h, 1f);
			return new Ray(transform.position, transform.TransformDirection(local));
		}
	}

	public class Light : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public float intensity = 1f, spotAngle = 30f;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { public Material material = new Material(); }
	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = { new Material() };
		/// <summary>
		/// Gives back the shared material itself, while Unity makes a copy for this renderer the
		/// first time material is read.
		/// </summary>
		public Material material { get { return mats[0]; } set { mats[0] = value; } }
		public Material[] sharedMaterials { get { return mats; } set { mats = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		// one submesh: all the triangles
		public int subMeshCount { get { return 1; } }
		/// <summary>
		/// The submesh index is ignored and every triangle is given back, while Unity keeps
		/// separate submeshes.
		/// </summary>
		public int[] GetTriangles(int submesh) { return triangles; }
	}
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Gives sharedMesh itself, while Unity's mesh getter first copies it for this filter.
		/// </summary>
		public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public float minSize = 0.1f, maxSize = 0.1f, minEnergy = 3f, maxEnergy = 3f, minEmission = 50f, maxEmission = 50f;
	}
	public class ParticleAnimator : Component
	{
		public bool doesAnimateColor = true;
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
		public Font font = new Font();
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 pixelOffset;
	}
	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor, ambientLight;
		public static float fogDensity;
		internal static void Reset()
		{
			fog = false; fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f); fogDensity = 0.01f;
		}
	}
}
