/*
 * Mutable struct holding a 2D point and a direction vector, together describing a line.
 */
using UnityEngine;

namespace Pathfinding.RVO
{
	public struct Line
	{
		public Vector2 point;

		public Vector2 dir;
	}
}
