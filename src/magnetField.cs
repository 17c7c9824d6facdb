/*
 * Pulls playerSphere-tagged bodies toward the field's center on every physics step they stay
 * inside the trigger, and keeps the last force in the public Fg.
 */
using UnityEngine;

public class magnetField : MonoBehaviour {

    GameObject sphereGO;
    Vector3 deltaPos;

    public Vector3 Fg;
    public float FgStrength = 20000f;

    void Start () {
	
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider otherObject) {
        if (otherObject.tag == "playerSphere") {
        }  
    }

    void OnTriggerStay(Collider otherObject) {
        if (otherObject.tag == "playerSphere") {
            sphereGO = otherObject.gameObject;

            deltaPos = transform.position - sphereGO.transform.position;

            // The normalized direction divided by the distance gives a pull that falls off with
            // distance: at distance 4 with a 0.02 s step, 20000 * 0.02 / 4 = 100.
            Fg = deltaPos.normalized * FgStrength * Time.deltaTime / deltaPos.magnitude;

            otherObject.attachedRigidbody.AddForce(Fg);
        }  
    }

    void OnTriggerExit(Collider otherObject) {
        if (otherObject.tag == "spaceship") {

        }  
    }
}
