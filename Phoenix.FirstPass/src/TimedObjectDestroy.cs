using UnityEngine;

/// <summary>
/// This script destroys an object after a period of time.
/// </summary>

public class TimedObjectDestroy : MonoBehaviour {

    //Public float delay sets the wait time before destroying object
    public float Delay = 1f;

    /// <summary>
    /// The delay counts from Start and removes the whole object with its children.
    /// </summary>
    private void Start() {
        //Destroy this object after the delay
        Destroy(this.gameObject, Delay);
    }

}
