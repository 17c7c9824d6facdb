/*
 * A shield wall that rises 2.2 units from where it spawns at 2 units per second, holds for 3 s,
 * then sinks for 3 s and is destroyed. Heavy players break it; any other player sphere or decoy
 * touching it is destroyed instead.
 */
using UnityEngine;
using System.Collections;

public class cubeShield : MonoBehaviour
{
    Vector3 downPos;
    private float newY;
    /// <summary>
    /// 1 rising, -1 sinking, 0 holding; decay is started only when the rise completes.
    /// </summary>
    private int shieldDir = 1;
    private float liftRate = 2f;
    private float liftMax = 2.2f;

    void Start()
    {
        downPos = transform.position;
    }

    void Update()
    {
        if(shieldDir == 1)
        {
            newY = transform.position.y + (liftRate * Time.deltaTime);
            // Clamped at the top so a large frame time cannot overshoot; the rise takes about 1.1
            // s.
            if(newY >= downPos.y + liftMax)
            {
                newY = downPos.y + liftMax;
                shieldDir = 0;
                StartCoroutine(decay());
            }
            transform.position = new Vector3(transform.position.x, newY, transform.position.z);
        }
        else if (shieldDir == -1)
        {
            newY = transform.position.y - (liftRate * Time.deltaTime);
            // Sinking also takes about 1.1 s, so the shield rests at its base for the rest of the
            // 3 s before removal.
            if (newY <= downPos.y)
            {
                newY = downPos.y;
                shieldDir = 0;
            }
            transform.position = new Vector3(transform.position.x, newY, transform.position.z);
        }
    }

    void OnTriggerEnter(Collider otherObject)
    {
        playerSphere thePlayer = (playerSphere)otherObject.gameObject.GetComponent("playerSphere");

        if (otherObject.tag == "playerSphere" || otherObject.tag == "decoy")
        {
            
            if (thePlayer.playerType == playerSphere.PlayerType.heavy)
            {
                AudioManager.instance.playCubeExplosionSound();
                Destroy(gameObject);
                
            }
            else
            {
                SplosionManager.spawnSplosion(otherObject.gameObject.transform.position, 1f);
                AudioManager.instance.playCubeExplosionSound();
                Destroy(otherObject.gameObject);
            }           
        }

    }

    IEnumerator decay()
    {
        yield return new WaitForSeconds(3);
        shieldDir = -1;
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
}
