/*
 * Lets an enemy hit the player on a timer once a grace period ends. wudi() adds frame time until
 * it passes wuditimeMax (3 s), then clears suoAttack for good. Only after that, and while the game
 * is neither over nor paused, does a type-1 enemy roll for a hit every attackIntervalTime seconds,
 * shaking the camera and taking the current level's ATK from the player's blood.
 */
using UnityEngine;

public enum aiAttack { aiAttack1, aiAttack2 }

public class aiBehaviour : MonoBehaviour
{
    public aiAttack aiattack;
    public float attackIntervalTime;
    float attackIntervalDeltaTime = 0;
    bool suoAttack = true;
    bool wuditime = true;
    float wuditimeMax = 3;
    float wuditimeMin;
    levelEnemyNumber levelEnemyNumberObj;
    void Start()
    {

    }
    void Update()
    {
        wudi();
        if (gameManager.gamemanager.gamestate != gameState.gameOver && gameManager.gamemanager.gamestate != gameState.gamePause)
            behaviourAlgorithm();

    }
    public void behaviourAlgorithm()
    {
        if (!suoAttack)           //锁攻击
        {
            if (aiattack == aiAttack.aiAttack1)      //1型攻击
            {
                attackIntervalDeltaTime += Time.deltaTime;
                if (attackIntervalDeltaTime > attackIntervalTime)
                {
                   levelEnemyNumberObj = cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].GetComponent<levelEnemyNumber>();
                     // Integer Random.Range excludes its upper bound, so with randomHitProbability
                     // 4, t is 0–3 and a hit comes one roll in four.
                     int t= Random.Range(0, levelEnemyNumberObj.randomHitProbability);
					if (t == 0)//ji
                    {
                        if (playerManager.playermanager.blood > 0)
                        {
                            SC_shakeCamera.scShakeCamera.shakeCamera();
                            playerManager.playermanager.blood -= levelEnemyNumberObj.ATK;
                        }
                        else
                        {
                            // Blood can go below zero on a hit (5 minus ATK 10 gives -5); the next
                            // hit then sets it to 0 without shaking.
                            playerManager.playermanager.blood = 0;
                        }
                    }
                    attackIntervalDeltaTime = 0;
                }
            }
            else if (aiattack == aiAttack.aiAttack2)
            {
                //2型攻击

            }

        }
    }
    void wudi()
    {
        if (wuditime)
        {
            wuditimeMin += Time.deltaTime;
            if (wuditimeMin > wuditimeMax)
            {

                suoAttack = false;
                wuditime = false;
            }
        }
    }
}
