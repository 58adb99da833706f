namespace DalviVan.NavMesh
{
    /// <summary>
    /// Data of one grid cell. One instance is shared by every cell an actor covers, so changing it
    /// (as a destroyed building does) changes all of them; free cells share Empty.
    /// </summary>
    public class NavMeshGridSourceCell
    {
        public static readonly NavMeshGridSourceCell Empty = new NavMeshGridSourceCell();

        // actor standing on the cell
        public Actor.Actor actor;

        // what the cell is and what it collides with
        public CollisionMask flags;

        // travel cost through the cell
        public float weight = 1.0f;
    }
}
