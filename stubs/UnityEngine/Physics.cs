// Stand-in of the Unity engine (namespace UnityEngine), not the engine itself: 2D box colliders,
// rays along z and a pixel camera, enough for the game's touches and triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box, center and size in world units about transform.position; x and y count for overlaps.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>A ray along z hits the box when the box holds the ray's x and y and lies ahead within maxDistance.</summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 middle = transform.position + center;
			if (!enabled || !gameObject.activeInHierarchy || Math.Abs(ray.origin.x - middle.x) * 2 > size.x
				|| Math.Abs(ray.origin.y - middle.y) * 2 > size.y || middle.z + size.z / 2 < ray.origin.z)
				return false;
			float distance = Math.Max(0f, middle.z - size.z / 2 - ray.origin.z);
			if (distance > maxDistance)
				return false;
			hitInfo.collider = this;
			hitInfo.distance = distance;
			hitInfo.point = ray.origin + ray.direction * distance;
			return true;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position + center;
			Vector3 b = other.transform.position + other.center;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = RaycastAll(ray, maxDistance).OrderBy(h => h.distance).FirstOrDefault();
			return hitInfo.collider != null;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider collider in Engine.objects.SelectMany(o => o.components.OfType<Collider>()).ToArray())
			{
				RaycastHit hit;
				if (collider.Raycast(ray, out hit, maxDistance))
					hits.Add(hit);
			}
			return hits.ToArray();
		}
	}

	/// <summary>A pixel camera looking along +z: a screen point is an offset from the camera's position.</summary>
	public class Camera : Behaviour
	{
		public float far = 1000f;

		/// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + position;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
		}
	}
}
