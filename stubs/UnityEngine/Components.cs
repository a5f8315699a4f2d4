// Stand-in for the Unity engine: the engine's components, holding just the state the game sets and
// reads, and ray casts against box colliders.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) => state == name;
	}

	/// <summary>Runs no clips: Play makes that state the current one.</summary>
	public class Animator : Behaviour
	{
		public string state { get; private set; } = "";
		/// <summary>
		/// Play makes the state current at once, so GetCurrentAnimatorStateInfo reports it in the
		/// same frame, unlike Unity, where the change shows only after the animator next updates.
		/// </summary>
		public void Play(string stateName) => state = stateName;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main => Host.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
	}

	public class Canvas : Behaviour { }

	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		/// <summary>
		/// PlayOneShot plays nothing in this stub, unlike Unity, which plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	/// <summary>An axis-aligned box around the object's position.</summary>
	public class BoxCollider : Component
	{
		public Vector3 size { get; set; } = Vector3.one;
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest box collider that the ray meets within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float best = maxDistance;
			bool hit = false;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (BoxCollider box in Host.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null))
			{
				Vector3 c = box.transform.position, s = Vector3.Scale(box.transform.lossyScale, box.size) * 0.5f;
				float? t = Slab(o, d, new[] { c.x - s.x, c.y - s.y, c.z - s.z }, new[] { c.x + s.x, c.y + s.y, c.z + s.z });
				if (t != null && t <= best)
				{
					best = t.Value;
					hit = true;
					hitInfo = new RaycastHit { point = origin + direction * (best / direction.magnitude), distance = best, transform = box.transform };
				}
			}
			return hit;
		}

		/// <summary>Where the ray enters the box, as a distance along it; null when it misses.</summary>
		internal static float? Slab(float[] o, float[] d, float[] min, float[] max)
		{
			float len = (float)Math.Sqrt(d.Sum(v => v * v)), near = 0, far = float.MaxValue;
			for (int i = 0; i < o.Length; i++)
			{
				if (d[i] == 0) { if (o[i] < min[i] || o[i] > max[i]) return null; continue; }
				float a = (min[i] - o[i]) / d[i] * len, b = (max[i] - o[i]) / d[i] * len;
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			// A ray that starts inside a box hits it here at distance 0, while Unity's
			// Physics.Raycast does not report colliders that contain its origin.
			return near <= far ? near : (float?)null;
		}
	}

	public class Collider2D : Behaviour { }

	/// <summary>A rectangle of the given size around the object's position, in screen pixels.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Transform transform => collider == null ? null : collider.transform;
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = default;
			float best = float.MaxValue;
			foreach (BoxCollider2D box in Host.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider2D>()).Where(b => b != null && b.enabled))
			{
				Vector3 c = box.transform.position;
				float? t = Physics.Slab(new[] { origin.x, origin.y }, new[] { direction.x, direction.y },
					new[] { c.x - box.size.x / 2, c.y - box.size.y / 2 }, new[] { c.x + box.size.x / 2, c.y + box.size.y / 2 });
				if (t != null && t < best) { best = t.Value; hit.collider = box; }
			}
			return hit;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}

	public class ScrollRect : Behaviour { }
}
