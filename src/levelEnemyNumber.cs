/*
 * Per-small-level data read by gameManager and enemyManager: wave count, boss flag, enemy health,
 * pass count, time limit and movement mode.
 */
using UnityEngine;

public class levelEnemyNumber : MonoBehaviour {
	//设置在cameraMove状态5之前来源敌人数据，状态5时候来源boss数据
	public int boci;   //敌人波次
	public int intBoss;
	public int enemyBlood; //敌人血量
	public int ATK; //敌人攻击力
	public int randomHitProbability; //敌人触发子弹
	public int passEnemyNumber; //是否通关，0代表通关
	public int gametime;//时间
	public int whetherMove;
	void Start () {
	
	}
	void Update () {
	
	}

}
