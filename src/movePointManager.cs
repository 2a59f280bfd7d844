/*
 * Builds the pool of enemy move points for the current stage from children found by name under
 * gameObj: LEVEL000, then mp00, then lp00. qudian, quzidian and smallLevelGetPoint must run in
 * that order, because each one indexes the array built before it, first by bigLevelNumber and then
 * by littleLevelNumber. fixedpoint copies the result into movepointobjectList, which enemyManager
 * takes points from and playerManager refills.
 */
using UnityEngine;
using System.Collections.Generic;

public class movePointManager : MonoBehaviour {

	public static movePointManager movepointmanager;
	private GameObject[] movepointobject;
	public GameObject gameObj;
	public GameObject gamemanagerobj;
	public string dianname="LEVEL";
	public string diannameC="mp";
	public GameObject[] movepointobjectC;
	public GameObject[] smallLevelGetPointObj;
	public string smallLevelGetPointStr="lp";

	/// <summary>
	/// Shared pool of free points. Removing a point marks it as occupied, and adding it back frees
	/// it.
	/// </summary>
	public List<GameObject> movepointobjectList=new List<GameObject>(); //创建一个List<GameObject>数组，存在 movepointobject的数据

	void Start () {
		movepointmanager = this;

	}

	void Update () {
	
	}
	//初始化函数
	public void initializeMovePointManager(){
		qudian ();//游戏物体上的点
		quzidian ();//游戏物体中的子点，目标点
		smallLevelGetPoint();
		fixedpoint();
	}
	//初始化movepointobjectList
	public void initialMovepointobjectList(){
		if (movepointobjectList!=null) {
			movepointobjectList.Clear();
		}
	}
	//FixedPoint
	public void fixedpoint(){
		// Appends without clearing, so calling it twice without a Clear leaves each point in the
		// list twice.
		for(int i=0;i<smallLevelGetPointObj.Length;i++){
			movepointobjectList.Add(smallLevelGetPointObj[i]);
		}
	}

	//获取移动点
	public void qudian(){
		//有多少个移动点形成的箭头
		movepointobject=new GameObject[gameObj.transform.childCount];  //一个新建的数组
		for (int i=0; i<gameObj.transform.childCount; i++) {
			// The index is zero-padded to three digits, so i = 5 looks for "LEVEL005".
			movepointobject[i]=gameObj.transform.FindChild(dianname+string.Format("{0:D3}",i)).gameObject;

		}
	}
	//初始化子箭头指向
	public void quzidian(){
		//移动点物体的子物体有movepointobjectCnumber个
		movepointobjectC=new GameObject[movepointobject[gameManager.gamemanager.bigLevelNumber].transform.childCount]; //movepointobjectC--第一层箭头大物体物体的子点物体数组，gameManager.gamemanager.bigLevelNumber表达式代表当前第几个箭头节点数组上去查看其所属点的数量
		
		for(int i=0;i<movepointobject[gameManager.gamemanager.bigLevelNumber].transform.childCount;i++){

			movepointobjectC[i]=movepointobject[gameManager.gamemanager.bigLevelNumber].transform.FindChild(diannameC+string.Format("{0:D2}",i)).gameObject; //mp00........mp0*
			
		}
	
	}
	//获取指定地点的所有移动点
	public void smallLevelGetPoint(){
		// The lp children of the current small level's mp object become its point set.
		smallLevelGetPointObj=new GameObject[movepointobjectC[gameManager.gamemanager.littleLevelNumber].transform.childCount];
		for(int i=0;i<movepointobjectC[gameManager.gamemanager.littleLevelNumber].transform.childCount;i++){
			smallLevelGetPointObj[i]=movepointobjectC[gameManager.gamemanager.littleLevelNumber].transform.FindChild(smallLevelGetPointStr+string.Format("{0:D2}",i)).gameObject;
		}
	}

	/// <summary>
	/// Rebuilds for a new small level and reuses the movepointobject array that qudian already
	/// built.
	/// </summary>
	public void chongzhiMovePointManager(){
		if (movepointobjectList!=null) {
			movepointobjectList.Clear();
		}
		quzidian ();//游戏物体中的子点，目标点
		smallLevelGetPoint();
		fixedpoint();
	}




}
