namespace DalviVan.NavMesh
{
    /// <summary>
    /// What a thing is (flags) and what it collides with (mask), both as bit sets; (-1, -1) is
    /// everything. A cell blocks an actor when the cell's flags share a bit with the actor's mask.
    /// </summary>
    public struct CollisionMask
    {
        public int flags;
        public int mask;

        public CollisionMask(int flags, int mask)
        {
            this.flags = flags;
            this.mask  = mask;
        }

        /// <summary>
        /// True when these flags are among the things other collides with.
        /// </summary>
        public bool Check(CollisionMask other)
        {
            return (flags & other.mask) != 0;
        }
    }
}
