/*
 * Runs one enemy cube. Every half second Update compares z positions to detect falling, and it
 * removes cubes that drop below y -10. While the cube is in the move state and lies face-aligned,
 * Update calls MoveForward, which places and enables the child "pusher" on the side away from the
 * target and hands it the cube's speed, size and height. Collisions subtract hit points by source,
 * and once they reach zero DestroyCube swaps in a breaking copy, shows the score and raises kill
 * counters and achievements. Coroutines drive the timed changes of cubeState, which most methods
 * read and write.
 */
using UnityEngine;
using System.Collections;

public class cubeEnemy : MonoBehaviour
{
    public CubeState cubeState;
    public CubeSize cubeSize;
    public int hitPoints=1;
    /// <summary>
    /// One slot, filled in Start with the child "pusher"; its active flag is what MoveForward uses
    /// to decide whether a new push may start.
    /// </summary>
    GameObject[] pushers = new GameObject[1];
   
    public GameObject cubeBreakSmall;
    /// <summary>
    /// Time of the last half-second sample; used with zHold to measure movement over each window.
    /// </summary>
    private float timeHold;
    private bool isFalling;
    private float zHold;
    /// <summary>
    /// How far z decreased during the last half-second window (zHold minus current z); above 0.5
    /// the cube counts as falling.
    /// </summary>
    private float zMovedSinceLastTime;
    private GameObject pusher;
    private float xRot;
    private float yRot;
    public float speed=1f;
    private GameObject enemyTarget;
    private GameObject firstTarget;
    private float t;

    float duration = 2f;
        
    public Material iceMaterial;
    public Material cubeRed;

    private bool isIced;

    private float xPos;
    private float yPos;
    private float zPos;
    /// <summary>
    /// Time and position of the last 3-second stuck check in Update.
    /// </summary>
    private float stuckTimeHold;
    private Vector3 stuckVectorHold;
    private GameObject scoreManager;
    public bool isBouncing;
    private bool soundCheck;
    private float soundDistance;
    private float soundVolume;
    /// <summary>
    /// Number of "gap" triggers currently overlapped, so the shadow is restored only after leaving
    /// the last one.
    /// </summary>
    private int gapCount;
    public GameObject cubeShield;
    /// <summary>
    /// Counts pushes made by a shielder; every third push switches it to shielding.
    /// </summary>
    private int shielderStep;
    /// <summary>
    /// Cleared on the first lethal collision so DestroyCube and the explosion sound run only once
    /// from OnCollisionEnter.
    /// </summary>
    bool alive = true;

    private GameObject cubeFireEmitter;

    public float delayedTime = 2f;
    public enum CubeSize {mini, small, large, huge, shielder, fire}
    public enum CubeState {move, still, sploding, delayed, shielding}

    void Start()
    {
        zHold = transform.position.z;
        timeHold = Time.fixedTime;
        pusher = transform.Find("pusher").gameObject;
        pushers[0] = pusher;
        pushers[0].active = false;
        stuckVectorHold = transform.position;
        // check if cube is a still cube
        if(cubeState == CubeState.still || cubeState == CubeState.delayed)
        {
            // Still and delayed cubes go to layer 15 and stop colliding with layer 10, which is
            // where Fade puts expiring minis.
            gameObject.layer = 15;
            Physics.IgnoreLayerCollision(10, 15);
            if(cubeState == CubeState.delayed)   StartCoroutine("delayedStart");
        }

        // Absolute level number, e.g. box 2 level 3 gives (2-1)*10+3 = 13; only level 1 of box 1
        // keeps the base speed.
        int totalLevel = (GameManager.instance.currentBox - 1) * 10 + GameManager.instance.currentLevel;

        if (totalLevel != 1)
        {
            if (GameManager.instance.currentBox == 1)
            {
                speed = speed + Random.Range(0f, 0.2f);
            }
            else if (GameManager.instance.currentBox == 2)
            {
                speed = speed + Random.Range(0.2f, 0.5f);
            }
            else if (GameManager.instance.currentBox == 3)
            {
                speed = speed + Random.Range(0.4f, 1f);
            }
            else if (GameManager.instance.currentBox == 4)
            {
                // Box 4 uses the same bonus range as box 3.
                speed = speed + Random.Range(0.4f, 1f);
            }
        }

        if(cubeSize == CubeSize.fire)
        {
            cubeFireEmitter = transform.Find("particleFireCube").gameObject;
            // Fire cubes that start still or delayed emit flames at once; moving ones rely on the
            // emitter's own setting.
            if (cubeState == CubeState.still || cubeState == CubeState.delayed) cubeFireEmitter.GetComponent<ParticleEmitter>().emit = true;
        }
        // Captured once here; shielders keep aiming at this target even if
        // LevelManager.enemyTarget later changes.
        firstTarget = LevelManager.enemyTarget;
    }

    void Update()
    {
        // Uses the value from the last completed half-second window, so falling is detected up to
        // 0.5 s late.
        if(zMovedSinceLastTime>.5f)
        {
            isFalling = true;
            if (cubeState == CubeState.still || cubeState == CubeState.delayed)
            {
                // On box 4 levels 9 and 10 a knocked still cube stays still; elsewhere it joins
                // the moving cubes on the default layer.
                if (!(GameManager.instance.currentBox == 4 && GameManager.instance.currentLevel==10) && !(GameManager.instance.currentBox == 4 && GameManager.instance.currentLevel == 9))
                {
                    gameObject.layer = 0;
                    cubeState = CubeState.move;
                }
            }
        }
        else
        {
            isFalling = false;
        }

        // check if the cube falls off the platform. We destroy cubes if they fall that far.
        if (transform.position.y<= -10f)
        {
            DestroyCube(gameObject);
            // DestroyCube does nothing for minis, so they are removed here directly.
            if (cubeSize == CubeSize.mini) Destroy(gameObject);
        }

        // Rounded so that angles such as 359.6 count as 360; pushes start only when the cube sits
        // flat on a face about the x axis.
        xRot = Mathf.Round(transform.eulerAngles.x);
        if (cubeState == CubeState.move)
        {
            if ((xRot == 90 || xRot == 0 || xRot == 270 || xRot==180 || xRot==360))
            {
                MoveForward();
            }
        }
        else if(cubeState == CubeState.sploding)
        {
            if (cubeSize ==CubeSize.mini)
            {
                StartCoroutine(Fade());
            }
            else
            {
                StartCoroutine(Dazed());
            }
        }

        // check if cube is stuck after .5 sec
        if ((Time.fixedTime - timeHold) >=.5f)
        {
            // Positive when the cube moved toward lower z, e.g. z going from 12 to 11.2 in one
            // window gives 0.8 and marks it falling.
            zMovedSinceLastTime = zHold - transform.position.z;
            zHold = transform.position.z;
            timeHold = Time.fixedTime;
        }
        
        // check if cube is in same position
        if(Time.fixedTime-stuckTimeHold >= 3)
        {
            // A moving cube at exactly the same position as 3 s ago gets another push attempt.
            if (cubeState == CubeState.move && transform.position == stuckVectorHold)
            {
                MoveForward();
            }
            stuckVectorHold = transform.position;
            stuckTimeHold = Time.fixedTime;
        }
    }

    void OnCollisionEnter(Collision otherObject)
    {
        if (otherObject.gameObject.tag == "playerSphere")
        {
            playerSphere thePlayer =(playerSphere)otherObject.gameObject.GetComponent("playerSphere");

            // Damage table: light spheres take 2, boom and heavy take 4. An iced fire cube loses
            // 20 in total from any of these hits, so freezing makes it easy to kill.
            if(thePlayer.playerType==playerSphere.PlayerType.normal || thePlayer.playerType == playerSphere.PlayerType.boomMini || thePlayer.playerType == playerSphere.PlayerType.homing)
            {
                // Player hits do no damage while the cube is sploding; the other damage sources
                // below have no such guard.
                if (cubeState != CubeState.sploding)
                {
                    hitPoints = hitPoints - 2;
                    if (isIced && cubeSize == CubeSize.fire) hitPoints = hitPoints - 18;
                }
            }
            else if(thePlayer.playerType == playerSphere.PlayerType.boom || thePlayer.playerType == playerSphere.PlayerType.heavy)
            {
                if (cubeState != CubeState.sploding)
                {
                    hitPoints = hitPoints - 4;
                    if (isIced && cubeSize == CubeSize.fire) hitPoints = hitPoints - 16;

                    SplosionManager.spawnSplosion(transform.position, 1f);
                }     
            }
           
        }

        if (otherObject.gameObject.tag == "sphereExplosion")
        {
            hitPoints = hitPoints - 1;
            if (isIced && cubeSize == CubeSize.fire) hitPoints = hitPoints - 19;
        }

        // Mini cubes are not hurt by other minis; for larger cubes an expiring mini (retagged
        // "enemyMini2" by Fade) does double damage, and with ice a fire cube loses 21.
        if (otherObject.gameObject.tag == "enemyMini" && cubeSize!=CubeSize.mini)
        {
            hitPoints = hitPoints - 1;
            if (isIced && cubeSize == CubeSize.fire) hitPoints = hitPoints - 19;
        }

        if (otherObject.gameObject.tag == "enemyMini2" && cubeSize != CubeSize.mini)
        {
            hitPoints = hitPoints - 2;
            if (isIced && cubeSize == CubeSize.fire) hitPoints = hitPoints - 19;
        }

        // check for cube and destroy if it is a mini
        if (otherObject.gameObject.tag == "enemy")
        {         
            // A mini touching a regular enemy cube explodes and is removed without scoring.
            if(cubeSize == CubeSize.mini)
            {
                SplosionManager.spawnSplosion(transform.position, 1f);
                Destroy(gameObject);
            }
        }

        if(hitPoints <= 0 && alive)
        {
            AudioManager.instance.playCubeExplosionSound();
            alive = false;
            // The colliding object is passed along so the breaking copy knows who gets the credit.
            DestroyCube(otherObject.gameObject);
        }
    }

    void OnTriggerEnter(Collider otherObject)
    {
        if (otherObject.gameObject.tag == "gap")
        {
            gapCount++;

            if(cubeSize == CubeSize.huge)
            {
                GameObject shadow = transform.Find("shadowGiant").gameObject;
                shadow.renderer.enabled = false;
            }
            else if(cubeSize == CubeSize.large)
            {
                GameObject shadow = transform.Find("shadowLarge").gameObject;
                shadow.renderer.enabled = false;
            }
            else if(cubeSize == CubeSize.small || cubeSize == CubeSize.shielder || cubeSize == CubeSize.fire)
            {
                GameObject shadow = transform.Find("shadowCube").gameObject;
                shadow.renderer.enabled = false;
            }
        }
    }

    void OnTriggerExit(Collider otherObject)
    {
        if (otherObject.gameObject.tag == "gap") gapCount--;
        if (otherObject.gameObject.tag == "gap" && gapCount<=0)
        {
            if (cubeSize == CubeSize.huge)
            {
                GameObject shadow = transform.Find("shadowGiant").gameObject;
                shadow.renderer.enabled = true;
            }
            else if (cubeSize == CubeSize.large)
            {
                GameObject shadow = transform.Find("shadowLarge").gameObject;
                shadow.renderer.enabled = true;
            }
            else if (cubeSize == CubeSize.small || cubeSize==CubeSize.shielder || cubeSize == CubeSize.fire)
            {
                GameObject shadow = transform.Find("shadowCube").gameObject;
                shadow.renderer.enabled = true;
            }
        }
    }

    void MoveForward()
    {
        // A push starts only when the previous pusher is disabled and the cube is in move;
        // shielding, still and bouncing cubes are skipped.
        if(!pushers[0].active && cubeState == CubeState.move)
        {
            if(!isFalling)
            {
                if (LevelManager.enemyTarget == null)
                   LevelManager.enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");
                
                if (cubeSize == CubeSize.shielder) enemyTarget = firstTarget;
                else enemyTarget = LevelManager.enemyTarget;

                if (enemyTarget == null) enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");

                // Vector from the target to the cube; the pusher is offset along it, so it sits
                // behind the cube relative to the target.
                Vector3 awayFromTarget = transform.position - enemyTarget.transform.position;
                Vector3 targetNormalized = awayFromTarget.normalized;

                if (cubeSize == CubeSize.small || cubeSize == CubeSize.shielder || cubeSize == CubeSize.fire)
                {
                    // Worked example: cube at (0,1,10) and target at the origin give a normalized
                    // z of about 0.995, so the pusher goes to about (0, 0.22, 10.448).
                    Vector3 onePart = targetNormalized * .45f;

                    xPos = transform.position.x + onePart.x;
                    yPos = transform.position.y - (.78f);
                    zPos = transform.position.z + onePart.z;
                }

                else if (cubeSize == CubeSize.large)
                {
                    Vector3 onePart = targetNormalized * .7f;

                    xPos = transform.position.x + onePart.x;
                    yPos = transform.position.y - (1.3f);
                    zPos = transform.position.z + onePart.z;
                }

                else if (cubeSize ==CubeSize.huge)
                {
                    Vector3 onePart = targetNormalized * 1.6f;

                    xPos = transform.position.x + onePart.x;
                    yPos = transform.position.y - (2.3f);
                    zPos = transform.position.z + onePart.z;

                    // The object named "cubeGianormous" overrides the huge offsets with larger
                    // ones.
                    if(name == "cubeGianormous")
                    {
                        onePart = targetNormalized * 3.6f;

                        xPos = transform.position.x + onePart.x;
                        yPos = transform.position.y - (4.3f);
                        zPos = transform.position.z + onePart.z;
                    }
                }

                
                Vector3 directionVect = new Vector3(xPos, yPos, zPos);
            
                
                pushers[0].active = true;
                
                pushers[0].transform.position = directionVect;
                // Rotation is reset so the pusher is axis-aligned no matter how the cube is
                // turned.
                pushers[0].transform.eulerAngles = new Vector3(0f, 0f, 0f);

                pusher pushScript = (pusher)pushers[0].GetComponent("pusher");
                pushScript.speed = speed;
                // The pusher receives speed, the cube's world z scale and its center height at the
                // moment of the push.
                pushScript.cubeSize = transform.lossyScale.z;
                pushScript.centerY = transform.position.y;
                
                shielderStep++;
                if(shielderStep>=3 && cubeSize==CubeSize.shielder)
                {
                    shielderStep = 0;
                    cubeState = CubeState.shielding;
                    StartCoroutine(shieldOn());
                }
            }
            
        }
        else
        {
            // A falling cube has its pusher switched off so it is not pushed mid-air.
            if(isFalling)
            {
                pushers[0].active = false;
            }
        }
    }

    public void JumpForward()
    {
        // Only acts while vertical velocity is below 1, so a cube already rising is not launched
        // again.
        if(rigidbody.velocity.y < 1f)
        {
            Vector3 awayFromTarget = transform.position - enemyTarget.transform.position;
            Vector3 targetNormalized = awayFromTarget.normalized;

            // Negating the away vector points the horizontal force toward the target; the upward
            // component is a fixed 250.
            Vector3 forceVect = new Vector3(targetNormalized.x*-150f, 250f, targetNormalized.z * -150f);

            rigidbody.AddForce(forceVect, ForceMode.Acceleration);
            Vector3 torqueVect = new Vector3(-10f, targetNormalized.y*-10f, targetNormalized.y*-10f);
            rigidbody.AddTorque(torqueVect);
        }
    }

    void DestroyCube(GameObject hittingGO)
    {
        // Minis are excluded, so for them this method does nothing.
        if (cubeSize == CubeSize.small || cubeSize == CubeSize.large || cubeSize == CubeSize.huge || cubeSize == CubeSize.shielder || cubeSize == CubeSize.fire)
        {
            Vector3 compPosition = transform.position;
            Quaternion compRotation = transform.rotation;
            // The cube stops colliding physically before its breaking copy is spawned at the same
            // pose.
            collider.isTrigger = true;
            GameObject bigCubeClone = (GameObject)Instantiate(cubeBreakSmall, compPosition, Quaternion.identity);
            bigCubeClone.transform.rotation = compRotation;

            // let the other cube know which player to give points to
            bigCube bigScript = (bigCube)bigCubeClone.GetComponent("bigCube");
            bigScript.hittingGO = hittingGO;

            //ice the cube if needed
            if(isIced) bigScript.isIced = true;

            if(cubeSize == CubeSize.small || cubeSize == CubeSize.shielder || cubeSize == CubeSize.fire)
            {
                ScoreManager.instance.ShowScore(transform.position, GameManager.instance.smallValue);
            }
            else if(cubeSize == CubeSize.large)
            {
                ScoreManager.instance.ShowScore(transform.position,GameManager.instance.largeValue);
            }
            else if(cubeSize == CubeSize.huge)
            {
                ScoreManager.instance.ShowScore(transform.position, GameManager.instance.giantValue);
                GameManager.instance.giantKillCount++;

                // Achievement 19 is shown on any giant kill and 20 after ten, each only while its
                // entry is not 1.
                if(GameManager.instance.giantKillCount>=1 && GameManager.instance.Achievements[19]!=1)
                {
                    GameObject achieveManager = GameObject.FindGameObjectWithTag("achievement");
                    achieve thisAchieve = (achieve)achieveManager.GetComponent("achieve");
                    thisAchieve.showAchievement(19);
                }

                if (GameManager.instance.giantKillCount >= 10 && GameManager.instance.Achievements[20] != 1)
                {
                    GameObject achieveManager = GameObject.FindGameObjectWithTag("achievement");
                    achieve thisAchieve = (achieve)achieveManager.GetComponent("achieve");
                    thisAchieve.showAchievement(20);
                }
            }


            GameManager.instance.totalKillCount++;

            // Total-kill thresholds 20, 100, 500 and 1000 map to achievements 15 to 18.
            if (GameManager.instance.totalKillCount >= 20 && GameManager.instance.Achievements[15] != 1)
            {
                GameObject achieveManager = GameObject.FindGameObjectWithTag("achievement");
                achieve thisAchieve = (achieve)achieveManager.GetComponent("achieve");
                thisAchieve.showAchievement(15);
            }

            if (GameManager.instance.totalKillCount >= 100 && GameManager.instance.Achievements[16] != 1)
            {
                GameObject achieveManager = GameObject.FindGameObjectWithTag("achievement");
                achieve thisAchieve = (achieve)achieveManager.GetComponent("achieve");
                thisAchieve.showAchievement(16);
            }

            if (GameManager.instance.totalKillCount >= 500 && GameManager.instance.Achievements[17] != 1)
            {
                GameObject achieveManager = GameObject.FindGameObjectWithTag("achievement");
                achieve thisAchieve = (achieve)achieveManager.GetComponent("achieve");
                thisAchieve.showAchievement(17);
            }

            if (GameManager.instance.totalKillCount >= 1000 && GameManager.instance.Achievements[18] != 1)
            {
                GameObject achieveManager = GameObject.FindGameObjectWithTag("achievement");
                achieve thisAchieve = (achieve)achieveManager.GetComponent("achieve");
                thisAchieve.showAchievement(18);
            }


            // Distance from the world origin; a kill 60 or more units out shows achievement 25.
            float cubeDist = gameObject.transform.position.magnitude;
            if (cubeDist >= 60 && GameManager.instance.Achievements[25] != 1)
            {
                GameObject achieveManager = GameObject.FindGameObjectWithTag("achievement");
                achieve thisAchieve = (achieve)achieveManager.GetComponent("achieve");
                thisAchieve.showAchievement(25);
            }

            Destroy(gameObject);

            
        }
    }

    IEnumerator Dazed()
    {
        // Each call waits 3 s before putting the cube back into move.
        yield return new WaitForSeconds(3f);
        cubeState = CubeState.move;
    }

    /// <summary>
    /// Mini lifetime: 1.5 s, then retag so later hits do double damage; 1.5 s more, then move to
    /// layer 10 and stop colliding with layer 9; then 2 s to removal, 5 s in all.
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

    public void iceCube(bool iceTheCube)
    {
        // First freeze halves the speed; thawing doubles it back, so repeated freezing while iced
        // never compounds.
        if(iceTheCube && !isIced)
        {
            if(cubeSize != CubeSize.mini)
            {
                AudioManager.instance.playIceCubeSound();
                // Started by name so a later StopCoroutine("iceDelay") can cancel it; non-minis
                // change material after a short delay, minis immediately.
                StartCoroutine("iceDelay");
            }
            else
            {
                renderer.material = iceMaterial;
            }
            speed = speed * .5f;

            if(cubeSize == CubeSize.fire)
            {
                // Flames stay off while the fire cube is frozen and come back on thaw.
                cubeFireEmitter.GetComponent<ParticleEmitter>().emit = false;
            }
            isIced = true;
        }
        else if(!iceTheCube && isIced)
        {
            renderer.material = cubeRed;
            speed = speed * 2f;

            if (cubeSize == CubeSize.fire)
            {
                cubeFireEmitter.GetComponent<ParticleEmitter>().emit = true;
            }
            isIced = false;
        }
        else
        {
            if(isIced && iceTheCube)
            {
                if (cubeSize != CubeSize.mini)
                {
                    // Refreezing restarts the timer, so the 30-second thaw counts from the latest
                    // freeze.
                    StopCoroutine("iceDelay");
                    AudioManager.instance.playIceCubeSound();
                    StartCoroutine("iceDelay");
                }
                else
                {
                    renderer.material = iceMaterial;
                }
            }
        }
    }

    IEnumerator iceDelay()
    {
        yield return new WaitForSeconds(.8f);
        renderer.material = iceMaterial;
        // The thaw comes 30.8 s after the freeze call, unless the timer is restarted.
        yield return new WaitForSeconds(30f);
        iceCube(false);
    }

    IEnumerator delayedStart()
    {
        // Cubes set to delayed stay on layer 15 and motionless until delayedTime passes.
        yield return new WaitForSeconds(delayedTime);
        gameObject.layer = 0;
        cubeState = CubeState.move;

        if(cubeSize == CubeSize.fire)
        {
            cubeFireEmitter.GetComponent<ParticleEmitter>().emit = true;
        }
    }

    /// <summary>
    /// After a 2 s wind-up, spawns a shield 3 units toward the target and 1.815 below the cube
    /// center. Only the yaw is kept so the shield faces the target upright. The cube moves again 3
    /// s later.
    /// </summary>
    IEnumerator shieldOn()
    {
        yield return new WaitForSeconds(2f);
        if (enemyTarget == null) enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");
        
        Vector3 towardsTarget = enemyTarget.transform.position - transform.position;                
        Vector3 shieldVect = towardsTarget.normalized * 3f;

        Vector3 spawnLoc = new Vector3(transform.position.x + shieldVect.x, transform.position.y-1.815f, transform.position.z + shieldVect.z);
        GameObject shieldClone = (GameObject)Instantiate(cubeShield, spawnLoc, Quaternion.identity);

        shieldClone.transform.LookAt(enemyTarget.transform);
        shieldClone.transform.eulerAngles = new Vector3(0f, shieldClone.transform.eulerAngles.y, 0f);
        
        yield return new WaitForSeconds(3f);
        
        cubeState = CubeState.move;
    }

    /// <summary>
    /// Each call restarts the 5 s pause, so repeated bounces extend it instead of stacking timers.
    /// </summary>
    public void bounce() 
    {
        isBouncing = true;
        StopCoroutine("bounceDelay");
        StartCoroutine("bounceDelay");
    }

    IEnumerator bounceDelay()
    {
        // Setting still stops MoveForward and the stuck check from pushing until the pause ends.
        cubeState = CubeState.still;
        yield return new WaitForSeconds(5);
        cubeState = CubeState.move;
        isBouncing = false;
    }
}
