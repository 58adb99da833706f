/*
 * Plain struct pairing a Unity Rect with a grid cell and an actor id.
 */
using UnityEngine;

namespace DalviVan.NavMesh
{
	public struct NavMeshRect
	{
		public Rect rect;
		public NavMeshGridSourceCell cellData;
		public int actorId;
	}
}
