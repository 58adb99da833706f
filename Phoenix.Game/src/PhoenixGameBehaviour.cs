using DalviVan.GameFramework.Unity;
using Phoenix;

/// <summary>
/// The names the UI scripts use for the framework behaviour's singleton; both answer
/// GameFrameworkBehavior&lt;PhoenixGame&gt;.Instance.
/// </summary>
public static class PhoenixGameBehaviour
{
    public static GameFrameworkBehavior<PhoenixGame> Instance { get { return GameFrameworkBehavior<PhoenixGame>.Instance; } }
}

public static class PhoenixGameBehavior
{
    public static GameFrameworkBehavior<PhoenixGame> Instance { get { return GameFrameworkBehavior<PhoenixGame>.Instance; } }
}
