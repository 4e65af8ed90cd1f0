// Stand-in for the Unity engine (not the engine itself): meshes, renderers and the ray casts of its
// physics against box colliders (boxes turned with their object) and mesh colliders (triangles at the
// object's position, hit from their front only). Nothing is drawn.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Hands back the stored array itself, unlike Unity, which returns a copy. Editing its items
	/// here changes the mesh without updating min and max.
	/// </summary>
	public class Mesh : Object
	{
		Vector3[] vertexArray = new Vector3[0];
		internal Vector3 min, max;

		/// <summary>
		/// A plain public field here with no check, unlike Unity, whose triangles setter refuses
		/// indices that point past the vertex array.
		/// </summary>
		public int[] triangles = new int[0];

		public Vector3[] vertices
		{
			get { return vertexArray; }
			set
			{
				vertexArray = value;
				min = value.Length > 0 ? value[0] : Vector3.zero;
				max = min;
				foreach (Vector3 v in value)
				{
					min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
					max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
				}
			}
		}

		/// <summary>Normals only light a drawn mesh, and nothing is drawn here.</summary>
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;

		internal abstract bool Cast(Vector3 origin, Vector3 direction, float limit, out float distance, out Vector3 normal);

		/// <summary>
		/// Where a ray enters an axis-aligned box within limit; axis is -1 when it starts inside.
		/// </summary>
		internal static bool Slab(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, float limit, out float enter, out int axis)
		{
			enter = 0;
			axis = -1;
			float exit = limit;
			for (int a = 0; a < 3; a++)
			{
				float o = a == 0 ? origin.x : a == 1 ? origin.y : origin.z;
				float d = a == 0 ? direction.x : a == 1 ? direction.y : direction.z;
				float lo = a == 0 ? min.x : a == 1 ? min.y : min.z;
				float hi = a == 0 ? max.x : a == 1 ? max.y : max.z;
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < lo || o > hi) return false;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float swap = t1; t1 = t2; t2 = swap; }
				if (t1 > enter) { enter = t1; axis = a; }
				exit = Math.Min(exit, t2);
				if (enter > exit) return false;
			}
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>Casts the ray in the box's own frame, so a turned box is hit where it stands.</summary>
		internal override bool Cast(Vector3 origin, Vector3 direction, float limit, out float distance, out Vector3 normal)
		{
			Vector3 scale = transform.lossyScale;
			Quaternion turn = transform.rotation, back = Quaternion.Inverse(turn);
			Vector3 c = Vector3.Scale(center, scale);
			Vector3 s = Vector3.Scale(size, scale);
			Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			Vector3 o = back * (origin - transform.position), dir = back * direction;
			int axis;
			normal = Vector3.zero;
			if (!Slab(o, dir, c - half, c + half, limit, out distance, out axis) || axis < 0) return false;
			float d = axis == 0 ? dir.x : axis == 1 ? dir.y : dir.z;
			normal = turn * (new Vector3(axis == 0 ? 1 : 0, axis == 1 ? 1 : 0, axis == 2 ? 1 : 0) * (d > 0 ? -1 : 1));
			return true;
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;

		internal override bool Cast(Vector3 origin, Vector3 direction, float limit, out float distance, out Vector3 normal)
		{
			distance = limit;
			normal = Vector3.zero;
			if (sharedMesh == null) return false;
			Vector3 at = transform.position;
			float enter;
			int axis;
			Vector3 margin = new Vector3(1e-3f, 1e-3f, 1e-3f);
			if (!Slab(origin, direction, sharedMesh.min + at - margin, sharedMesh.max + at + margin, limit, out enter, out axis)) return false;
			Vector3 o = origin - at;
			Vector3[] v = sharedMesh.vertices;
			int[] tri = sharedMesh.triangles;
			bool found = false;
			for (int i = 0; i + 2 < tri.Length; i += 3)
			{
				Vector3 a = v[tri[i]], e1 = v[tri[i + 1]] - a, e2 = v[tri[i + 2]] - a;
				Vector3 p = Vector3.Cross(direction, e2);
				float det = Vector3.Dot(e1, p);
				if (Math.Abs(det) < 1e-9f) continue;
				Vector3 s = o - a;
				float u = Vector3.Dot(s, p) / det;
				if (u < 0 || u > 1) continue;
				Vector3 q = Vector3.Cross(s, e1);
				float w = Vector3.Dot(direction, q) / det;
				if (w < 0 || u + w > 1) continue;
				float t = Vector3.Dot(e2, q) / det;
				if (t <= 0 || t > distance) continue;
				Vector3 face = Vector3.Cross(e1, e2).normalized;
				if (Vector3.Dot(face, direction) > 0) continue;
				distance = t;
				normal = face;
				found = true;
			}
			return found;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
		/// <summary>
		/// On a RaycastHit with no collider this throws, and it never looks for a rigidbody. Unity
		/// gives null there, and gives the rigidbody's transform when there is one.
		/// </summary>
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest hit within maxDistance on an enabled collider of an active scene object.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 dir = direction.normalized;
			hitInfo = new RaycastHit();
			bool found = false;
			float best = maxDistance;
			foreach (GameObject go in Host.objects)
			{
				if (!go.inScene || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					float d;
					Vector3 n;
					if (col == null || !col.enabled || !col.Cast(origin, dir, best, out d, out n)) continue;
					best = d;
					hitInfo = new RaycastHit { point = origin + dir * d, normal = n, collider = col };
					found = true;
				}
			}
			return found;
		}
	}
}
