/*
 * Maps a unit's generic collision categories to side-specific mask bits, and re-expresses a
 * side-specific mask from the other side's point of view. The first overload picks the Friendly or
 * Enemy bit for each category according to the side flag. The second keeps the mask for the
 * friendly side and swaps each listed Friendly bit with its Enemy counterpart otherwise. Both
 * build a plain int by OR-ing single bits onto zero, so categories absent from the input add
 * nothing.
 */
using DalviVan;

namespace Phoenix
{
    /// <summary>
    /// Computes collision filter masks from collision filter flags.
    /// </summary>
    public static class CollisionFlagsExtentions
    {
        /// <summary>
        /// Each of the six categories is tested on its own, so a combined input yields the OR of
        /// the matching bits; e.g. Building|Flying with isFriendlyPlayer false gives
        /// EnemyBuilding|EnemyFlying. Input bits outside these six categories are dropped, and an
        /// input of zero returns zero.
        /// </summary>
        public static int ConvertFlagsForPlayer(this CollisionFlags instance, bool isFriendlyPlayer)
        {
            int result = 0;
            if (isFriendlyPlayer)
            {
                if ((instance & CollisionFlags.Building) != 0)
                    result |= (int)CollisionMasks.FriendlyBuilding;
                if ((instance & CollisionFlags.Flying) != 0)
                    result |= (int)CollisionMasks.FriendlyFlying;
                if ((instance & CollisionFlags.Walls) != 0)
                    result |= (int)CollisionMasks.FriendlyWalls;
                if ((instance & CollisionFlags.Environment) != 0)
                    result |= (int)CollisionMasks.FriendlyEnvironment;
                if ((instance & CollisionFlags.MeleeUnit) != 0)
                    result |= (int)CollisionMasks.FriendlyMeleeUnit;
                if ((instance & CollisionFlags.RangeUnit) != 0)
                    result |= (int)CollisionMasks.FriendlyRangeUnit;
            }
            else
            {
                if ((instance & CollisionFlags.Building) != 0)
                    result |= (int)CollisionMasks.EnemyBuilding;
                if ((instance & CollisionFlags.Flying) != 0)
                    result |= (int)CollisionMasks.EnemyFlying;
                if ((instance & CollisionFlags.Walls) != 0)
                    result |= (int)CollisionMasks.EnemyWalls;
                if ((instance & CollisionFlags.Environment) != 0)
                    result |= (int)CollisionMasks.EnemyEnvironment;
                if ((instance & CollisionFlags.MeleeUnit) != 0)
                    result |= (int)CollisionMasks.EnemyMeleeUnit;
                if ((instance & CollisionFlags.RangeUnit) != 0)
                    result |= (int)CollisionMasks.EnemyRangeUnit;
            }

            return result;
        }

        /// <summary>
        /// Only the else branch rebuilds the mask, and it carries over just the twelve listed bits,
        /// mirrored; any other bits in the input are lost there.
        /// </summary>
        public static int ConvertFlagsForPlayer(this CollisionMasks instance, bool isFriendlyPlayer)
        {
            int result = 0;
            if (isFriendlyPlayer)
            {
                // The friendly side gets the mask back as its int value, including bits outside
                // the twelve listed.
                result = (int)instance;
            }
            else
            {
                // Every test reads the original instance rather than result, so a mask holding
                // both FriendlyBuilding and EnemyBuilding still holds both after the swap instead
                // of one overwriting the other.
                if ((instance & CollisionMasks.FriendlyBuilding) != 0)
                    result |= (int)CollisionMasks.EnemyBuilding;
                if ((instance & CollisionMasks.FriendlyFlying) != 0)
                    result |= (int)CollisionMasks.EnemyFlying;
                if ((instance & CollisionMasks.FriendlyWalls) != 0)
                    result |= (int)CollisionMasks.EnemyWalls;
                if ((instance & CollisionMasks.FriendlyEnvironment) != 0)
                    result |= (int)CollisionMasks.EnemyEnvironment;
                if ((instance & CollisionMasks.FriendlyMeleeUnit) != 0)
                    result |= (int)CollisionMasks.EnemyMeleeUnit;
                if ((instance & CollisionMasks.FriendlyRangeUnit) != 0)
                    result |= (int)CollisionMasks.EnemyRangeUnit;
                // This half maps Enemy bits back to Friendly, so converting a mask for the enemy
                // side twice returns the listed bits to their starting positions.
                if ((instance & CollisionMasks.EnemyBuilding) != 0)
                    result |= (int)CollisionMasks.FriendlyBuilding;
                if ((instance & CollisionMasks.EnemyFlying) != 0)
                    result |= (int)CollisionMasks.FriendlyFlying;
                if ((instance & CollisionMasks.EnemyWalls) != 0)
                    result |= (int)CollisionMasks.FriendlyWalls;
                if ((instance & CollisionMasks.EnemyEnvironment) != 0)
                    result |= (int)CollisionMasks.FriendlyEnvironment;
                if ((instance & CollisionMasks.EnemyMeleeUnit) != 0)
                    result |= (int)CollisionMasks.FriendlyMeleeUnit;
                if ((instance & CollisionMasks.EnemyRangeUnit) != 0)
                    result |= (int)CollisionMasks.FriendlyRangeUnit;
            }

            return result;
        }
    }
}
