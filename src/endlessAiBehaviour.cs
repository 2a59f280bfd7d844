/*
 * Makes an endless-mode enemy hit the player from time to time. For the first two seconds, wudi
 * keeps attacks locked. After that, while the game is neither over nor paused, the enemy rolls
 * once for every attackIntervalTime that passes. On a hit it shakes the camera and takes attack
 * from the player's life.
 */
using UnityEngine;

public enum endlessAiAttack { aiAttack1, aiAttack2 }

public class endlessAiBehaviour : MonoBehaviour {

    public endlessAiAttack endlessaiAttack;
    /// <summary>
    /// Random.Range with int arguments leaves out the upper bound, so the default of 12 gives a 1
    /// in 12 chance on each roll.
    /// </summary>
    public int attackProbability = 12;
    private bool suoAttack = true;

    private float attackIntervalDeltaTime;
    public float attackIntervalTime;
    public int attack;

    private bool wuditime = true;
    private float wuditimeMin;
    private float wuditimeMax = 2;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        wudi();
        if (endlessGameManager.endlessgameManager.endlessgameState != endlessGameState.gameOver &&
            endlessGameManager.endlessgameManager.endlessgameState != endlessGameState.gamePause)
        {
            behaviourAlgorithm();
        }
	}
    ///<summary> 
    ///行为算法
    ///</summary>
    public void behaviourAlgorithm()
    {
        if (suoAttack == false)
        {
            if (endlessaiAttack == endlessAiAttack.aiAttack1)
            {
                attackIntervalDeltaTime += Time.deltaTime;
                if (attackIntervalDeltaTime > attackIntervalTime)
                {
                    int bihuo = Random.Range(0, attackProbability);
                    if (bihuo == 0)
                    {
                        // Life is checked before the hit is taken, so a hit can leave it below
                        // zero; a later successful roll then sets it to 0 instead of hitting.
                        if (endlessPlayerManager.endlessplayerManager.life > 0)
                        {
                            endlessSc_shakecamera.endlesssc_shakecamera.shakeCamera();
                            endlessPlayerManager.endlessplayerManager.life -= attack;
                        }
                        else
                        {
                            endlessPlayerManager.endlessplayerManager.life = 0;
                        }
                    }
                    // The timer is cleared after every roll, hit or miss, so rolls happen once per
                    // interval.
                    attackIntervalDeltaTime = 0;
                }
                
            }
            else if (endlessaiAttack == endlessAiAttack.aiAttack2)
            {
            }
        }
    }
    ///<summary>
    ///无敌时间
    ///</summary>
    public void wudi()
    {
        // Runs only until the timer passes wuditimeMax; after that both flags stay false for the
        // rest of the object's life.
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
