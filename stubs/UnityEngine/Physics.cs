// Stands in for the Unity engine's colliders, raycasts and navigation agent.
// It is not the Unity engine: every collider is a sphere, and an agent walks straight to its destination.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform
		{
			get { return collider.transform; }
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Finds the nearest active collider on a layer in layerMask that the ray meets within maxDistance.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 Way = direction * (1 / direction.Length);
			foreach (Collider Each in Object.FindObjectsOfType<Collider>().Where(Each => (layerMask & 1 << Each.gameObject.layer) != 0))
			{
				Vector3 ToCentre = Each.transform.position - origin;
				float Along = Vector3.Dot(ToCentre, Way);
				float Aside = (ToCentre - Way * Along).Length;
				if (Aside > Each.radius)
				{
					continue;
				}
				float Depth = MathF.Sqrt(Each.radius * Each.radius - Aside * Aside);
				float Distance = Math.Max(Along - Depth, 0);
				if (Along + Depth >= 0 && Distance <= maxDistance)
				{
					maxDistance = Distance;
					hitInfo.collider = Each;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		private Vector3? Destination;

		public Vector3 destination
		{
			get { return Destination ?? transform.position; }
			set { Destination = value; }
		}

		public float remainingDistance
		{
			get { return Vector3.Distance(transform.position, destination); }
		}

		/// <summary>
		/// Walks straight toward the destination at speed per scaled second.
		/// </summary>
		internal void Move ()
		{
			float Step = speed * Time.deltaTime;
			Vector3 Left = destination - transform.position;
			transform.position = Left.Length <= Step ? destination : transform.position + Left * (Step / Left.Length);
		}
	}
}
