/*
 * Publishes this object's world position as a global shader vector every frame, in edit mode as
 * well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SunBehaviour : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        Vector3 p = transform.position;
        Shader.SetGlobalVector("_SunPosition", new Vector4(p.x, p.y, p.z, 1));
    }
}
