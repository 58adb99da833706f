using UnityEngine;
using System.Collections;

/// <summary>
/// This script fades a point light down over a period of time, then disables the light.
/// </summary>

public class ExplosionLight : MonoBehaviour {
    //Light duration dictates how long the light is visible.
    public float LightDuration = 0.2f;
    //Light intensity sets the beginning intensity.
    public float LightIntensity = 2f;

    /// <summary>
    /// Needs a Light on this object; with LightDuration 0.2, t reaches 1 after about 0.2 seconds.
    /// </summary>
    private IEnumerator Start() {
        float div = 1f / LightDuration;
        float t = 0f;
        while (t < 1f) {//Cache t, add to t, Mathf.MoveTowards the t, deltatime
            //Because we start t at 0, we move it to 1 through deltaTime / duration. When t reaches 1, light is at intensity of 0, then it disables
            t = Mathf.MoveTowards(t, 1f, Time.deltaTime * div);
            GetComponent<Light>().intensity = Mathf.Lerp(LightIntensity, 0f, t); //Lerp light intensity from LightIntensity to 0 over time.
            yield return null;
        }
        // The light is only disabled, not removed.
        this.GetComponent<Light>().enabled = false;
    }
}
