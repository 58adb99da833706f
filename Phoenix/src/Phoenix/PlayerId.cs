namespace Phoenix
{
    /// <summary>
    /// Index of a side in the scene's per-player actor lists: the attacker (the local player) is
    /// 0, the defender 1.
    /// </summary>
    public static class PlayerId
    {
        public const int PLAYER_ATTACKER = 0;
    }
}
