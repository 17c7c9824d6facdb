/*
 * A short-lived mini cube that starts its fade on spawn and is destroyed 5 s later. It explodes
 * and is removed on touching an "enemy" cube, and it swaps between ice and red materials when
 * iceCube is called.
 */
using UnityEngine;
using System.Collections;

public class cubeEnemyMini : MonoBehaviour
{
    public CubeSize cubeSize;

    public Material iceMaterial;
    public Material cubeRed;

    private bool isIced;

    public enum CubeSize { mini, small, large, huge }
    public enum CubeState { move, still, sploding, delayed }

    void Start()
    {
        StartCoroutine(Fade());
    }

    void OnCollisionEnter(Collision otherObject)
    {
        // check for cube and destroy if it is a mini
        if (otherObject.gameObject.tag == "enemy")
        {
            SplosionManager.spawnSplosion(transform.position, 1f);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Same timing as cubeEnemy.Fade: retag at 1.5 s, move to layer 10 and ignore layer 9 at 3 s,
    /// remove at 5 s.
    /// </summary>
    IEnumerator Fade()
    {
        yield return new WaitForSeconds(1.5f);
        gameObject.tag = "enemyMini2";
        yield return new WaitForSeconds(1.5f);

        // set in new layer and get rid of collisions with player
        gameObject.layer = 10;
        Physics.IgnoreLayerCollision(9, 10);

        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Only the material changes here; unlike cubeEnemy there is no speed change or delay.
    /// </summary>
    public void iceCube(bool iceTheCube)
    {
        if (iceTheCube && !isIced)
        {
            renderer.material = iceMaterial;
            isIced = true;
        }
        else if (!iceTheCube && isIced)
        {
            renderer.material = cubeRed;
            isIced = false;
        }
        else if (iceTheCube && isIced)
        {
            renderer.material = iceMaterial;
        }
    }

   
}
