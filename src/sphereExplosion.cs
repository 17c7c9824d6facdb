/*
 * Grows a sphere by 30 units of scale per second on every axis. Once its x scale passes 4, it
 * fades the orange tint from alpha 0.5 at 3 per second, which takes about a sixth of a second, and
 * then destroys the object.
 */
using UnityEngine;

public class sphereExplosion : MonoBehaviour {

    float alphaRate;
    float alphaFade = 0.5f;
    // Use this for initialization
    void Start() {

        Physics.IgnoreLayerCollision(8, 13);
    }

    // Update is called once per frame
    void Update() {
        //change alpha
        if ( alphaFade <= 0.0f ) {
            Destroy(gameObject);
        } else {

            if ( transform.localScale.x > 4 ) {
                alphaRate = 3.0f * Time.deltaTime;
                alphaFade = alphaFade - alphaRate;
                renderer.material.SetColor("_TintColor", new Color(1.0f, 0.3f, 0.0f, alphaFade));
            }
        }

        transform.localScale = transform.localScale + new Vector3(1.0f, 1.0f, 1.0f) * 30.0f * Time.deltaTime;

    }






}
