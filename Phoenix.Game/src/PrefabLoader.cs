/*
 * Holds a loaded GameObject, Texture and TextAsset, and declares an empty MonoBehaviour.
 */
using UnityEngine;
public class AsyncPrefabLoadResult
{
    public GameObject asset { get; set; }
    public Texture texture { get; set; }
    public TextAsset textAsset { get; set; }
}

class PrefabLoaderBehavior : MonoBehaviour { }
