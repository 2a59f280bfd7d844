// Stand-in for Unity's built-in components (the engine can't be had here): Camera (a pinhole over
// the screen), Physics raycasts against sphere colliders, CharacterController, Animation with
// looping clips and events, and AudioSource (no sound device: it records each play).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get; internal set; }
	}

	public class Camera : Component
	{
		/// <summary>Vertical, in degrees.</summary>
		public float fieldOfView = 60;
		/// <summary>The viewport, as fractions of the screen.</summary>
		public Rect rect = new Rect(0, 0, 1, 1);

		float TanHalf { get { return (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return rect.width * Screen.width / (rect.height * Screen.height); } }

		/// <summary>The ray from the camera through a pixel counted from the bottom left.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = (p.x / Screen.width - rect.x) / rect.width * 2 - 1, ny = (p.y / Screen.height - rect.y) / rect.height * 2 - 1;
			return new Ray(transform.position, transform.rotation * new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1));
		}

		/// <summary>The pixel where a world point shows, with its depth in front of the camera as z.</summary>
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float nx = v.x / (v.z * TanHalf * Aspect), ny = v.y / (v.z * TanHalf);
			return new Vector3(((nx + 1) / 2 * rect.width + rect.x) * Screen.width, ((ny + 1) / 2 * rect.height + rect.y) * Screen.height, v.z);
		}
	}

	public class SphereCollider : Component
	{
		public Vector3 center;
		public float radius = 0.5f;

		/// <summary>Where a ray meets the sphere's surface, from outside or inside.</summary>
		internal bool Hit(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 c = transform.TransformPoint(center), oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = Vector3.Dot(oc, oc) - radius * radius, disc = b * b - q;
			if (disc < 0) return false;
			float s = (float)System.Math.Sqrt(disc), t = -b - s;
			if (t < 0) t = -b + s;
			if (t < 0) return false;
			hit.distance = t;
			hit.point = ray.origin + ray.direction * t;
			hit.normal = (hit.point - c).normalized * (q > 0 ? 1 : -1);
			hit.transform = transform;
			return true;
		}
	}

	public static class Physics
	{
		/// <summary>Every sphere the ray meets within distance, on active objects.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			var hits = new List<RaycastHit>();
			foreach (GameObject o in Engine.objects.ToList())
				foreach (SphereCollider s in o.components.OfType<SphereCollider>())
					if (o.activeInHierarchy && s.Hit(ray, out RaycastHit h) && h.distance <= distance) hits.Add(h);
			return hits.ToArray();
		}

		/// <summary>The nearest hit along direction; its length is ignored.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			RaycastHit[] hits = RaycastAll(new Ray(origin, direction), float.MaxValue);
			hit = hits.OrderBy(h => h.distance).FirstOrDefault();
			return hits.Length > 0;
		}
	}

	public class CharacterController : Component
	{
		/// <summary>Moves by the motion; nothing collides.</summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>How often Play was called, as there is no sound device.</summary>
		internal int plays;
		public void Play() { plays++; }
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		internal string playing;
		internal float time;

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public AnimationState this[string name] { get { return clips.TryGetValue(name, out AnimationClip c) ? new AnimationState { clip = c } : null; } }

		/// <summary>Starts the clip from its beginning; false if there is no such clip.</summary>
		public bool Play(string name)
		{
			if (!clips.ContainsKey(name)) return false;
			playing = name;
			time = 0;
			return true;
		}
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }

		/// <summary>Plays on in a loop, sending each event whose time is passed to this object.</summary>
		internal void Advance(float dt)
		{
			if (playing == null || dt <= 0) return;
			AnimationClip clip = clips[playing];
			float from = time;
			time += dt;
			for (float start = 0; ; start += clip.length)
			{
				foreach (AnimationEvent e in clip.events)
					if (from < start + e.time && start + e.time <= time) gameObject.SendMessage(e.functionName);
				if (start + clip.length >= time || clip.length <= 0) break;
			}
			if (clip.length > 0) time %= clip.length;
		}
	}
}
