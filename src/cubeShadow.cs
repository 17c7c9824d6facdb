/*
 * Each frame places this shadow flat at y 0.004 under its parent's x and z with a fixed face-up
 * rotation.
 */
using UnityEngine;

public class cubeShadow : MonoBehaviour
{
    Vector3 shadowPos;

    void Start()
    {
    }

    void Update()
    {
        // Following only the parent's position, and resetting the rotation, keeps the shadow flat
        // while the cube tumbles.
        shadowPos = transform.parent.position;       
        transform.position = new Vector3(shadowPos.x, .004f, shadowPos.z);
        transform.rotation = Quaternion.Euler(90f, 180f, 0f);
    }

}
