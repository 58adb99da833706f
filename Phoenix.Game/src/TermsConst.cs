/// <summary>
/// Localisation term keys used by the UI scripts.
/// </summary>
public static class TermsConst
{
    public const string UI_ForFree = "UI_ForFree";
}
