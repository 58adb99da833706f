using UnityEngine;

/// <summary>
/// This script provides basic GUI, instantiation and functionality for the explosion script.
/// </summary>

public class ExplosionDemo : MonoBehaviour {

    //Fill in this array with your explosion prefabs. The demo has them in the Resources folder so we can load them easily by name.
    public GameObject[] Explosions;
    private GameObject currentExplosion; //Private reference to the current instantiation.

    private void OnGUI() {
        // Display buttons to select which explosion to use
        foreach (GameObject g in Explosions) {
            if (GUILayout.Button (g.name)) {
                currentExplosion = g;
            }
        }
    }

    private void Awake() {
        // Explosions must hold at least one prefab, or this indexing throws on load.
        currentExplosion = Explosions[0]; //Initiallize currentExplosion with the first explosion in the array
    }

    private void Update() {
        // Fires once per left-button press; Camera.main needs a camera tagged MainCamera.
        if(Input.GetMouseButtonDown(0)) { //If there is input...
            //Get the ray from the camera
            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit; //Variable for storing the raycast hit information.
            // The spawn point is offset one unit along the surface normal; rotation comes from the
            // prefab.
            if (Physics.Raycast(r, out hit)) { //Did we stike something?
                //If we hit something, instantiate an explosion at the hit point, with the hit normal.
                GameObject.Instantiate(currentExplosion, hit.point + hit.normal, currentExplosion.transform.rotation);
            }
        }
    }

}
