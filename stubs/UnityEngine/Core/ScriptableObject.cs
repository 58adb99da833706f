// Stand-in for the Unity engine: ScriptableObject, a data asset deriving from Object.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
