// IntVector2 is the same {x, y} type under a second name; the alias is assembly-wide.
global using IntVector2 = DalviVan.Vector2int32;

namespace DalviVan
{
	public struct Vector2int32
	{
		public int x;
		public int y;

		public Vector2int32(int x, int y)
		{
			this.x = x;
			this.y = y;
		}
	}
}
