/*
 * Plain data record: a rectangle plus two integer lists, with no behavior.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DalviVan.NavMesh {

	public class NavMeshPoly
	{
		public NavMeshRect rect;
		public List<int> indices;
		public List<int> adjacentPolygons;
	}

}
