// Stand-in for UnitySteer's pathways: an open list of points.
using UnityEngine;

namespace UnitySteer
{
	public interface IPathway
	{
		Vector3[] Points { get; }
	}

	public class Vector3Pathway : IPathway
	{
		public Vector3[] Points { get; }
		public Vector3Pathway(Vector3[] points, float radius) { Points = (Vector3[])points.Clone(); }
	}
}
