/*
 * Homes a player sphere onto an enemy. The object sits 4 units below its parent sphere, and the
 * first enemy-tagged collider that enters its trigger while colliderActive is set becomes the
 * target. While that target exists and the parent's playerSphere is launched, Update turns on the
 * trail and pushes the parent straight toward it.
 */
using UnityEngine;

public class sphereLockOn : MonoBehaviour {

    GameObject closestTarget;
    GameObject parentSphere;
    float smallestDistToTarget = 1000000.0f;
    float physicsMultiplier = 0.5f;

    bool colliderActive = true;

    playerSphere PS;

    // Use this for initialization
    void Start () {
        parentSphere =  transform.parent.gameObject;
        PS = (playerSphere)parentSphere.GetComponent("playerSphere");
    }
	
	// Update is called once per frame
	void Update () {
        //always below parent sphere
        transform.position = new Vector3(
            parentSphere.transform.position.x,
            parentSphere.transform.position.y - 4.0f,
            parentSphere.transform.position.z
            );

        if ( closestTarget != null && PS.sphereState == playerSphere.SphereState.launched ) {

            TrailRenderer theTrail = parentSphere.GetComponentInChildren<TrailRenderer>();
            theTrail.enabled = true;

            Vector3 dirToTarget =  closestTarget.transform.position - parentSphere.transform.position;
            Vector3 normalizeDir = dirToTarget.normalized;
            Vector3 vectorForce = normalizeDir * 1000;


            parentSphere.rigidbody.useGravity = false;
            // Gravity is off and velocity is cleared every frame, so the sphere's motion comes
            // from the fresh force of 1000 × 0.5 = 500 toward the target rather than from built-up
            // speed.
            parentSphere.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);

            parentSphere.rigidbody.AddForce(
                vectorForce
                * physicsMultiplier
                );

        } else {
            // Re-arming here lets a new enemy be locked while the sphere is not launched, or once
            // the old target is destroyed, since a destroyed object compares equal to null.
            colliderActive = true;
        }
    }


    void OnTriggerEnter(Collider otherObject) {
        if ( otherObject.tag == "enemy" && colliderActive ) {
            closestTarget = otherObject.gameObject;
            colliderActive = false;
            
            AudioManager.instance.playHomingLockSound();
        }
        
    }

    void GetClosestTarget(){
        Collider[] hitColliders = Physics.OverlapSphere(
            transform.position, 10.0f);

        // Keeps the enemy within radius 10 whose distance is below smallestDistToTarget. The
        // running minimum lives in a field, so it persists between calls.
        foreach ( var otherObject in hitColliders ) {

            if ( !otherObject ) {
                continue;
            }

            if ( otherObject.tag == "enemy" ) {

                Vector3 vectorToTarget = otherObject.transform.position - transform.position;
                float distanceToTarget = vectorToTarget.magnitude;

                if ( distanceToTarget < smallestDistToTarget ) {
                    smallestDistToTarget = distanceToTarget;
                    closestTarget = otherObject.gameObject;
                }

            }
        }


    }

    void GoToTarget() {
    }


}
