namespace Phoenix
{
    /// <summary>
    /// Index of a lootable resource in the loot arrays; Count is the array length.
    /// </summary>
    public enum EResource
    {
        Gold,
        Elixir,
        Soft3,
        Soft4,
        Count
    }
}
