/*
 * Keeps a shadow under its parent playerSphere. For a heavy player the shadow starts fully
 * transparent and fades in once the sphere leaves the title state. Each frame outside the title
 * state, it is also pinned to the parent's x and z at height 0.004 with a fixed rotation.
 */
using UnityEngine;

public class sphereShadow : MonoBehaviour {

    Vector3 shadowPos;
    float alphaFade = 0.0f;

    public float alphaRate = 0.02f;

    // Use this for initialization
    void Start() {

        playerSphere PS = (playerSphere)transform.parent.gameObject.GetComponent("playerSphere");


        if ( PS.playerType == playerSphere.PlayerType.heavy ) {
            renderer.material.SetColor("_TintColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
        }
    }

    // Update is called once per frame
    void Update() {

        playerSphere PS = (playerSphere)transform.parent.gameObject.GetComponent("playerSphere");

        if ( PS.sphereState != playerSphere.SphereState.title ) {
            if ( PS.playerType == playerSphere.PlayerType.heavy && alphaFade < 0.5f ) {
                // The step is per frame, not per second, so at 0.02 it takes about 25 frames to
                // reach 0.5.
                alphaFade = alphaFade + alphaRate;

                renderer.material.SetColor("_TintColor", new Color(1.0f, 1.0f, 1.0f, alphaFade));
            }


            //force shadow position to below parent sphere
            shadowPos = transform.parent.position;
            transform.position = new Vector3(shadowPos.x, 0.004f, shadowPos.z);

            //force angle to horizontal
            transform.rotation = Quaternion.Euler(-90, 180, 0);
        }
    }


}
