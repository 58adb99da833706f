using UnityEngine;

namespace RVO {
	/**
	 * Represents a (directed) line. The line of points \f$ p \f$
	 * satisfying \f$ (p - point) \times direction = 0 \f$,
	 * where \f$ \times \f$ is the cross product.
	 */
	public struct Line {
		/// <summary>
		/// Direction is not required to be unit length by this type alone.
		/// </summary>
		public Vector2 point;
		public Vector2 direction;
	}
}
