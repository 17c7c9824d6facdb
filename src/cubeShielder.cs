/*
 * On start, spawns one shield far below the cube at y -500, directly under its x and z; Update
 * does nothing.
 */
using UnityEngine;

public class cubeShielder : MonoBehaviour
{
    public GameObject cubeShield;

    void Start()
    {
        Vector3 farPlacement = new Vector3(transform.position.x, -500f, transform.position.z);
        Instantiate(cubeShield, farPlacement, Quaternion.identity);
    }

    void Update()
    {
        
    }

}
