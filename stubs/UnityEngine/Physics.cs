// Stand-in for the Unity engine (UnityEngine): colliders and Physics.Raycast against box colliders.
// No simulation: gravity is kept, Rigidbody holds its settings.
namespace UnityEngine
{
	public class Collider : Component
	{
		bool isEnabled = true;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		internal virtual bool Raycast(Vector3 origin, Vector3 direction, out float distance)
		{
			distance = 0;
			return false;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		/// <summary>
		/// The world-space box around the collider, turned and scaled with its transform.
		/// </summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
				Vector3 max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
					Vector3 p = transform.TransformPoint(center + Vector3.Scale(corner, size));
					for (int a = 0; a < 3; a++)
					{
						min[a] = Mathf.Min(min[a], p[a]);
						max[a] = Mathf.Max(max[a], p[a]);
					}
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		/// <summary>
		/// Slab test in the box's own space; a ray that starts inside the box does not hit it.
		/// </summary>
		internal override bool Raycast(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint(origin) - center;
			Vector3 d = transform.InverseTransformVector(direction);
			float near = float.MinValue, far = float.MaxValue;
			distance = 0;
			for (int a = 0; a < 3; a++)
			{
				float half = size[a] * 0.5f;
				if (Mathf.Abs(d[a]) < 1e-9f)
				{
					if (o[a] < -half || o[a] > half)
						return false;
					continue;
				}
				float t1 = (-half - o[a]) / d[a], t2 = (half - o[a]) / d[a];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			distance = near;
			return near <= far && near >= 0;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Physics
	{
		public static Vector3 gravity { get; set; }

		/// <summary>
		/// The nearest enabled collider on an active object along the ray, within maxDistance.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 dir = direction.normalized;
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (GameObject go in GameObject.all)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					float d;
					if (col != null && col.enabled && col.Raycast(origin, dir, out d) && d <= best)
					{
						best = d;
						hitInfo = new RaycastHit { point = origin + dir * d, distance = d, collider = col };
					}
				}
			}
			return hitInfo.collider != null;
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool freezeRotation { get; set; }
	}
}
