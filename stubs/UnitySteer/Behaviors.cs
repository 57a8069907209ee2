// Stand-in for UnitySteer's vehicles and path steering: a vehicle walks its path's points at MaxSpeed, looping.
using UnityEngine;

namespace UnitySteer.Behaviors
{
	public class SteerForPathSimplified : MonoBehaviour
	{
		IPathway path;
		internal int next = -1; // index of the point it heads for; -1 = pick the nearest first
		public IPathway Path { get => path; set { path = value; next = -1; } }
	}

	public class AutonomousVehicle : MonoBehaviour
	{
		public float MaxSpeed = 1f;
		public Vector3 Velocity { get; private set; }

		void OnDisable() => Velocity = Vector3.zero;

		/// <summary>
		/// Sets the position directly, at exactly MaxSpeed along the points and looping back to the
		/// first. UnitySteer's vehicles instead accelerate under summed steering forces.
		/// </summary>
		void Update()
		{
			Velocity = Vector3.zero;
			var s = GetComponent<SteerForPathSimplified>();
			if (!s || !s.enabled || s.Path == null || s.Path.Points == null || s.Path.Points.Length == 0) return;
			var pts = s.Path.Points;
			Vector3 pos = transform.position;
			if (s.next < 0 || s.next >= pts.Length)
			{
				s.next = 0;
				for (int i = 1; i < pts.Length; i++)
					if ((pts[i] - pos).sqrMagnitude < (pts[s.next] - pos).sqrMagnitude) s.next = i;
			}
			float left = MaxSpeed * Time.deltaTime;
			for (int i = 0; i <= pts.Length && left > 0f; i++)
			{
				Vector3 d = pts[s.next] - pos;
				float m = d.magnitude;
				if (m > 1e-5f)
				{
					Velocity = d / m * MaxSpeed;
					var flat = new Vector3(d.x, 0f, d.z);
					if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
				}
				if (m > left) { pos += d / m * left; left = 0f; }
				else { pos = pts[s.next]; left -= m; s.next = (s.next + 1) % pts.Length; }
			}
			transform.position = pos;
		}
	}

	public class Biped : AutonomousVehicle { }
}
