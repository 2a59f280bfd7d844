/*
 * Spawns each wave of regular enemies and, on boss stages, a boss, and paces later waves from
 * Update. gameManager.initialGameManager starts the first wave through initialEnemy. After that,
 * upAiNumber waits two seconds once sceneAiNumber is zero and curveEnemyBoci is below
 * maxEnemyBoci, then spawns the next wave. Each regular enemy takes a random point out of
 * movePointManager's shared list, and playerManager puts the point back when that enemy dies.
 * Bosses are limited by bosscishu, which chongzhiBoss restores to 1.
 */
using UnityEngine;
using System;

public enum enemyCurveCreateState { Refresh, Reset }

public class enemyManager : MonoBehaviour {

	/// <summary>
	/// Static handle set in Start, so other managers can reach this one only after its Start has
	/// run.
	/// </summary>
	public static enemyManager enemymanager;
	/// <summary>
	/// Refresh lets upAiNumber spawn waves. Reset stops it, and is set when the waves run out or
	/// the stage ends.
	/// </summary>
	public enemyCurveCreateState enemycurveCreateState;

	public GameObject[] generalEnemyObj;
	/// <summary>
	/// Waves started in the current small level. initialEnemy raises it before spawning, so the
	/// first wave is 1.
	/// </summary>
	public int curveEnemyBoci;
	public GameObject cameraPointManagerObj;
	public int maxEnemyBoci;
	private levelEnemyNumber levelEnemyNumberObj;

	public GameObject fuwuti;

	public GameObject[] bossEnemyObj;

	public int sceneAiNumber;
	public float aiRefreshTime;
	public float aiRefreshIntervalTime;
	public int sceneAiNumberMax;
	public int zongshengcheng;

	public  aiMove[] deleteEnemyT;

	/// <summary>
	/// Boss allowance. shengchengBoss takes it from 1 to 0, which blocks initialBoss until
	/// chongzhiBoss sets it back.
	/// </summary>
	public int bosscishu=1;
	public int initialsceneAiNumber=3;

	void Start () {
		enemymanager = this;
	enemycurveCreateState=enemyCurveCreateState.Refresh;
	}
	void Update () {
		// A pass count of 0 means the stage is cleared, so no more waves are paced. passGame
		// handles what follows.
		if (gameManager.gamemanager.curveLevelPassNumber == 0) {
			return;
		}
		upAiNumber ();
	}
	public void initialEnemy(){
		//初始化敌人数据
		sceneAiNumber=1;
		curveEnemyBoci++;
		initialCreateGeneralEnemy ();
	
	}
	public void initialCreateGeneralEnemy(){
		maxEnemyBoci=cameraPointManagerObj.GetComponent<cameraPointManager>().smallLevelPoint[gameManager.gamemanager.littleLevelNumber].GetComponent<levelEnemyNumber>().boci;
		// The boss comes with the last wave. For example, with boci 3 and intBoss 1 it spawns
		// together with wave 3.
		if (cameraPointManagerObj.GetComponent<cameraPointManager>().smallLevelPoint[gameManager.gamemanager.littleLevelNumber].GetComponent<levelEnemyNumber>().intBoss==1
		          &&curveEnemyBoci==maxEnemyBoci) {
			initialBoss();
		}
		if(curveEnemyBoci<=maxEnemyBoci){
			// Each enemy removes one move point, so the loop runs only if the pool holds at least
			// as many points as the wave needs. For example, 3 enemies with 5 points leaves 2.
			if(initialsceneAiNumber>=1&&initialsceneAiNumber<=movePointManager.movepointmanager.movepointobjectList.Count){
				for(int i=0;i<initialsceneAiNumber;i++){
				sceneAiNumber++;
				int m=UnityEngine.Random.Range(0,generalEnemyObj.Length); //随机产生敌人类型
				GameObject obj=Instantiate(generalEnemyObj[m],generalEnemyObj[m].transform.position,Quaternion.identity) as GameObject;
				obj.name="enemyAI";
				obj.transform.parent=fuwuti.transform; //给obj起名字，然后obj的父物体是fuwuti，这是个空物体，是所有 小怪的父物体，为了便于运行的时候好整理一点。
				judgemoveParent(obj);    //judgemoveParent函数，判定每个敌人的父物体是谁，因为之前专门移动点管理器保存了下来，在这个函数中，随便给敌人安一个
				//父物体，然后安上去之后在movePointManager类中的列表中删除这个父物体，代表已经存在了，不能再安了。
				levelEnemyNumberObj=cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].GetComponent<levelEnemyNumber>();
				// Health must be set before initializeaiMove runs.
				obj.GetComponent<aiProperty>().aiBlood=levelEnemyNumberObj.enemyBlood;//设置血量
				obj.GetComponent<aiMove>().initializeaiMove(); //初始化aiMove
			}
			}
		}else if(curveEnemyBoci>maxEnemyBoci){
				// Past the last wave, Reset stops upAiNumber from calling initialEnemy again.
				enemycurveCreateState=enemyCurveCreateState.Reset;
		}






	}

	/// <summary>
	/// Only big levels 3 and 7 have a boss. They use bossEnemyObj index 0 and 1, each with its own
	/// pair of animation names.
	/// </summary>
	public void initialBoss(){
		if (gameManager.gamemanager.bigLevelNumber==3) {
			if (bosscishu==1) {
				shengchengBoss(0,"zhanlisheji","pao");
			}
		}else if (gameManager.gamemanager.bigLevelNumber==7) {
			if (bosscishu==1) {
				shengchengBoss(1,"bosssheji","bosspao");
			}
		}
	}
	/// <summary>
	/// d indexes both bossEnemyObj and bossPointObj. The boss's moveParent comes from the boss
	/// points, so it takes nothing from the regular move point list.
	/// </summary>
	public void shengchengBoss(int d,string bossAction,string bossActionWalk){
		GameObject obj=Instantiate(bossEnemyObj[d],bossEnemyObj[d].transform.position,Quaternion.identity) as GameObject;
		obj.name="enemyAI";
		obj.GetComponent<aiMove>().moveParent=bossMovePointManager.bossmovePointManager.bossPointObj[d];
		obj.GetComponent<aiMove>().bossAction=bossAction;
		obj.GetComponent<aiMove>().bossActionWalk=bossActionWalk;
		obj.transform.parent=fuwuti.transform;
		bosscishu--;
		obj.GetComponent<aiMove>().initializeaiMove();

	}
	public void chongzhiBoss(){
		bosscishu=1;
	}




	public void judgemoveParent(GameObject obj){
		int movepointRandom=UnityEngine.Random.Range(0,movePointManager.movepointmanager.movepointobjectList.Count);  //随机产生位置
		obj.GetComponent<aiMove>().moveParent=movePointManager.movepointmanager.movepointobjectList[movepointRandom];
		// whetherMove 1 gives speed 10 and aimoveStateTwo. Any other value gives speed 20 and
		// aimoveStateOne.
		if (cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].GetComponent<levelEnemyNumber>().whetherMove==1) {
			obj.GetComponent<aiProperty>().aiSpeed=10f;
			obj.GetComponent<aiMove>().aimovestate=aimoveState.aimoveStateTwo;
		}else{
			obj.GetComponent<aiProperty>().aiSpeed=20f;
			obj.GetComponent<aiMove>().aimovestate=aimoveState.aimoveStateOne;
		}

		movePointManager.movepointmanager.movepointobjectList.RemoveAt(movepointRandom);
	}
	public void upAiNumber(){
		if (enemycurveCreateState==enemyCurveCreateState.Refresh) {
					// The timer advances only while a wave is still due and the scene count is 0.
					// It is cleared after spawning and otherwise keeps its value.
					if (maxEnemyBoci>curveEnemyBoci&&curveEnemyBoci>=1&&sceneAiNumber==0) {
						aiRefreshTime+=Time.deltaTime;
						if (aiRefreshTime>2f) {
							initialEnemy ();
							aiRefreshTime=0f;
						}
					}
		}
	}
	public void deleteEnemy(){
		deleteEnemyT=fuwuti.GetComponentsInChildren<aiMove>();
		// Destroy takes effect at the end of the frame, so childCount stays the same while this
		// loop runs.
		for(int i=0;i<fuwuti.transform.childCount;i++){
			UnityEngine.Object.Destroy(deleteEnemyT[i].gameObject);		

		}
	}
}
