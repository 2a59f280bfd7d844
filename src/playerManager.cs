/*
 * Holds player health, gold and weapon state, reads aim input, and runs the firing cycle. Each
 * frame in a sniper mode, shejideng drives shejikaiguan through three states. State 2 waits for
 * the fire key and shoots. State 1 waits out the fire interval, then returns to 2, or goes to 3
 * when the clip is empty. State 3 refills one round per zidanIntervalAdjust, then returns to 2. A
 * hit on a part named "tou" or "shen" is traced up to the enemy root and passed to jisuansheji.
 * jisuansheji lowers the enemy's health and, on a kill, returns its move point and picks the death
 * animation. playEmptyBlood ends the stage when health reaches zero.
 */
using UnityEngine;

public class playerManager : MonoBehaviour {

	/// <summary>
	/// Static handle set in Start, and read by the other managers.
	/// </summary>
	public static playerManager playermanager;
	public GameObject secondaryC;
	public GameObject mianCM;

	/// <summary>
	/// Last touch position. Each drag is measured against this and then updates it.
	/// </summary>
	public Vector3 jingtouMove;

	/// <summary>
	/// Clip size, from the saved clip capacity.
	/// </summary>
	public int zidantiaozheng;//调整子弹默认值
	public int zidanCurve; //当前子弹
	private float shejitime; //射击时间（计时器）
	/// <summary>
	/// Seconds between shots, which shejitime counts toward.
	/// </summary>
	public float shejitiaozheng;//攻击间隔

	public float zddhtime; //子弹动画播放时间
	private float t; //子弹动画间隔
	/// <summary>
	/// Seconds per round added back during a refill.
	/// </summary>
	public float zidanIntervalAdjust;//换子弹子弹间隔

	private GameObject CurveAIobj;
	
	//血量伤害设置
	public int oneselfAttack;//自己攻击力
	//测试用
	public int ceshiyong;
	public int grade;
	public int blood;//血量
	public int gold;//金币
	public int headshotNumber;
	public int bloodMax;//最大血量
	/// <summary>
	/// Starts at 2, so the first shot is ready at once.
	/// </summary>
	public int shejikaiguan=2;//控制状态

	void Start () {
		 playermanager = this;
	}

	void Update () {
		kongzhi ();
		if (gameManager.gamemanager.gamestate==gameState.sniperModeOpen||gameManager.gamemanager.gamestate==gameState.sniperModeClose) {
			shejideng ();
		}
		playEmptyBlood ();
	}
	//用来控制瞄准方向。现在已经达到正常要求（上下左右翻转）
	public void kongzhi(){
		if (gameManager.gamemanager.gamestate==gameState.sniperModeOpen) {
			// In the editor, WASD turns the scope camera at 5 degrees per second.
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				if (Input.GetKey ("a")) {
					secondaryC.transform.Rotate(0,-5f*Time.deltaTime,0);
					
				}
				if (Input.GetKey ("d")) {
					secondaryC.transform.Rotate(0,5f*Time.deltaTime,0);
					
				}
				if (Input.GetKey ("w")) {
					
					secondaryC.transform.Rotate(-5f*Time.deltaTime,0,0);
					
				}
				if (Input.GetKey ("s")) {
					
					secondaryC.transform.Rotate(5f*Time.deltaTime,0,0);
				}
			}else if (Application.platform == RuntimePlatform.Android) {
				if(gameManager.gamemanager.gamestate==gameState.sniperModeOpen){
					if(Input.touchCount>0){
						if(Input.GetTouch(0).phase==TouchPhase.Began){
							jingtouMove=Input.GetTouch(0).position;
						}
					}
					if(Input.touchCount>0){
						if(Input.GetTouch(0).phase==TouchPhase.Moved){
							if(cameraManager.cameramanager.androidInt==0){
								// A drag of more than 1 pixel tilts the camera at 5 degrees per
								// second vertically, or turns it at 7 degrees per second
								// horizontally. This happens only while androidInt is 0.
								if(Input.GetTouch(0).position.y-jingtouMove.y>1){
									secondaryC.transform.Rotate(-5f*Time.deltaTime,0,0);
								}
								if(Input.GetTouch(0).position.y-jingtouMove.y<-1){
									secondaryC.transform.Rotate(5f*Time.deltaTime,0,0);
								}
								if(Input.GetTouch(0).position.x-jingtouMove.x>1){
									secondaryC.transform.Rotate(0,7f*Time.deltaTime,0);
								}
								if(Input.GetTouch(0).position.x-jingtouMove.x<-1){
									secondaryC.transform.Rotate(0,-7f*Time.deltaTime,0);
								}
								// Moving the reference every frame makes rotation follow the
								// current drag direction rather than the distance from where the
								// touch began.
								jingtouMove.y=Input.GetTouch(0).position.y;
								jingtouMove.x=Input.GetTouch(0).position.x;
							}

						}
					}
				}

			}
		}

	}
	//子弹数量更换
	public void zidanjiazai(){
		zidanCurve=zidantiaozheng;
	}
	//射击开关判定
	public void shejideng(){

			if(shejikaiguan==1){   //通过敲击开火键i，进入状态一射击，shoot函数状态为1
				if(zidanCurve>0){  //子弹大于0发射子弹,状态为2 
					// The interval counts only while rounds remain. For example, with an interval
					// of 2, the next shot is allowed 2 seconds after the last one.
					shejitime+=Time.deltaTime;
					if(shejitime>shejitiaozheng){//射击时间超过预定射击时间，进入shoot函数为2,同时射击时间归0
						shejitime=0;
						shejikaiguan=2; 
					}
				}else{   //子弹小于0，进入状态3换子弹
					// With 0 rounds left, the next frames go to the refill state.
					shejikaiguan=3;
				}
	
			}else if(shejikaiguan==2){ //由射击时间变化，进入该状态进行射击
				shoot();
			}else if(shejikaiguan==3){  //换子弹
	
				zidandonghuan();
			}

	}
	//每次子弹游戏判定前的预载方法
	public void resetZidan(){
		// Puts the cycle back to ready with a full clip.
		shejitime=0;
		shejikaiguan=2;
		zidanjiazai ();

	}
	//射击后的子弹动画
	public void zidandonghuan(){
			// Refills from empty. For example, a clip of 5 at 0.6 seconds per round fills in about
			// 3 seconds.
			if(zidanCurve<zidantiaozheng){
				t+=Time.deltaTime;
				if(t>zidanIntervalAdjust){
					yinxiaoManager.yinxiaomanager.shengyin[1].GetComponent<AudioSource>().Play ();
					zidanCurve++;
					t=0;
				}
			}else if(zidanCurve==zidantiaozheng){
				t+=Time.deltaTime;
				if(t>zidanIntervalAdjust){
					shejikaiguan=2;
					t=0;
				}
			}
	}

	//shoot射出一枪后,判定子弹是否大于0，大于0，射击时间改变进入状态1，等待定时进入状态1射击。小于零，射击时间变化到2的时候进入状态3
	public void shoot(){
		// Fires only on the frame the key goes down, and the state stays 2 until then.
		if (Input.GetKeyDown ("i")) {
			RaycastHit hit;//定义本地变量
		
			
			// This overload uses an unlimited maximum distance, so the 2000 factor does not limit
			// the reach.
			if (Physics.Raycast (secondaryC.transform.position, secondaryC.transform.TransformDirection (Vector3.forward) * 2000, out hit)) {//第一个参数是射出点，第二个参数是射线方向和长度，第三个是返回射线相交物体
				//射击的地方音效
				yinxiaoManager.yinxiaomanager.shengyin [0].GetComponent<AudioSource> ().Play ();
				
				if (hit.transform.name == "tou") {
					// The head collider sits eight parents below the enemy root, and the body
					// collider five. Both counts depend on the enemy prefab's hierarchy.
					CurveAIobj=hit.transform.parent.parent.parent.parent.parent.parent.parent.parent.gameObject;
					Debug.Log(CurveAIobj.name);
					// All three move states make the same call, and any other state deals no
					// damage. A head hit does double damage and marks a headshot.
					if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aimoveStateTwo){
						jisuansheji (CurveAIobj,oneselfAttack*2, hit,CurveAIobj.GetComponent<aiMove>().strMotion,0,1,"tou");
					}else if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aimoveStateOne){
						jisuansheji (CurveAIobj,oneselfAttack*2, hit,CurveAIobj.GetComponent<aiMove>().strMotion,0,1,"tou");
					}else if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aibossMoveStateOne){
						jisuansheji (CurveAIobj,oneselfAttack*2, hit,CurveAIobj.GetComponent<aiMove>().strMotion,0,1,"tou");
					}
					//击伤效果
				}else if (hit.transform.name == "shen") {
					CurveAIobj=hit.transform.parent.parent.parent.parent.parent.gameObject;
					Debug.Log(CurveAIobj.name);
					if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aimoveStateTwo){
						jisuansheji (CurveAIobj,oneselfAttack, hit,CurveAIobj.GetComponent<aiMove>().strMotion,1,0,"shen");
					}else if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aimoveStateOne){
						jisuansheji (CurveAIobj,oneselfAttack, hit,CurveAIobj.GetComponent<aiMove>().strMotion,1,0,"shen");
					}else if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aibossMoveStateOne){
						jisuansheji (CurveAIobj,oneselfAttack, hit,CurveAIobj.GetComponent<aiMove>().strMotion,1,0,"shen");
					}
					//击伤效果
				} else {

						// Surfaces that are not enemies get a danHeng effect turned to face the
						// hit normal.
						GameObject danHeng= Instantiate (EffectsManager.effectsManager.danHeng, hit.point, Quaternion.identity) as GameObject;
						danHeng.name="danheng";
						danHeng.transform.rotation=Quaternion.FromToRotation(Vector3.forward,hit.normal);//判断空气的法线向量

					
				}
			} 
			// A round is spent on every key press, hit or miss, and state 1 then starts the
			// interval.
			zidanCurve--; //子弹减1
			shejikaiguan=1;//射击后归1
		}

	}

	/// <summary>
	/// Damages only enemies that are still alive, so further hits on a dying enemy return no second
	/// point. For example, a health of 30 hit in the head with attack 20 loses 40, drops to -10 and
	/// dies. Its moveParent then goes back to the shared pool for a later wave.
	/// </summary>
	public void jisuansheji(GameObject obj,int diaoxue, RaycastHit tr,string hitPoint,int shuzi,int isHeadshot,string part){ 
				if (obj.GetComponent<aiProperty>().aiBlood > 0) {
					obj.GetComponent<aiProperty>().aiBlood-=diaoxue;//击伤率
					ceshiyong=obj.GetComponent<aiProperty>().aiBlood;
					if(obj.GetComponent<aiProperty>().aiBlood<=0){
						movePointManager.movepointmanager.movepointobjectList.Add(obj.GetComponent<aiMove>().moveParent);
						
						if(isHeadshot==1){
							obj.GetComponent<aiProperty>().isHeadshot=true;

						}
						obj.GetComponent<aiProperty>().fenzhiInt=shuzi;
						obj.GetComponent<aiProperty>().siwangwuti=obj;
						if(part=="tou"){
							yinxiaoManager.yinxiaomanager.shengyin[3].GetComponent<AudioSource>().Play();
							UIManager.uiManager.showHeadshot();
							// hitPoint is the enemy's current motion name, and it picks the death
							// animation. The boss shooting motion gives bossbaotou for both head
							// and body.
							if(hitPoint=="pao"||hitPoint=="zou"||hitPoint=="zhanlisheji"||hitPoint=="dunzhan"){
								obj.GetComponent<aiProperty>().aiBloodDelete(obj,"zhanlibaotou");
								obj.GetComponent<aiProperty>().zuodong1="zhanlibaotou";
							}else if(hitPoint=="zhandun"){
								obj.GetComponent<aiProperty>().aiBloodDelete(obj,"zhandunbaotou");
								obj.GetComponent<aiProperty>().zuodong1="zhandunbaotou";
							}else if(hitPoint=="bosspao"){
								obj.GetComponent<aiProperty>().aiBloodDelete(obj,"bosssiwang");
								obj.GetComponent<aiProperty>().zuodong1="bosssiwang";
							}else if(hitPoint=="bosssheji"){
								obj.GetComponent<aiProperty>().aiBloodDelete(obj,"bossbaotou");
								obj.GetComponent<aiProperty>().zuodong1="bossbaotou";
							}

						}else if(part=="shen"){ //在obj中的脚本中，调用杀死obj的方法，主要是给aiMove.animator的变量进行赋值。
							if(hitPoint=="pao"||hitPoint=="zou"||hitPoint=="zhanlisheji"||hitPoint=="dunzhan"){
								obj.GetComponent<aiProperty>().aiBloodDelete(obj,"zhanlisiwang");
								obj.GetComponent<aiProperty>().zuodong1="zhanlisiwang";
							}else if(hitPoint=="zhandun"){
								obj.GetComponent<aiProperty>().aiBloodDelete(obj,"zhandunsiwang");
								obj.GetComponent<aiProperty>().zuodong1="zhandunsiwang";
							}else if(hitPoint=="bosspao"){
								obj.GetComponent<aiProperty>().aiBloodDelete(obj,"bosssiwang");
								obj.GetComponent<aiProperty>().zuodong1="bosssiwang";
							}else if(hitPoint=="bosssheji"){
								obj.GetComponent<aiProperty>().aiBloodDelete(obj,"bossbaotou");
								obj.GetComponent<aiProperty>().zuodong1="bossbaotou";
							}
						}
						}


					//判定后产生打在对象上的子弹效果
					Instantiate(EffectsManager.effectsManager.penxue,tr.point,Quaternion.identity);
					
				}
			

	}

	void OnDrawGizmos(){
		Gizmos.color = Color.red;
		// Draws the shot ray in the Scene view.
		Gizmos.DrawRay (secondaryC.transform.position, secondaryC.transform.TransformDirection (Vector3.forward) * 2000);
	}

	public void shejisuanfa(){  //安卓专用

		// Unlike shoot, this checks no key, state or round count, so whoever calls it decides when
		// a shot happens.
		RaycastHit hit;//定义本地变量
			// As in shoot, the round is spent even when the ray hits nothing.
			if (Physics.Raycast (secondaryC.transform.position, secondaryC.transform.TransformDirection (Vector3.forward) * 2000, out hit)) {//第一个参数是射出点，第二个参数是射线方向和长度，第三个是返回射线相交物体
				//射击的地方音效
				yinxiaoManager.yinxiaomanager.shengyin [0].GetComponent<AudioSource> ().Play ();
			
				if (hit.transform.name == "tou") {
					CurveAIobj=hit.transform.parent.parent.parent.parent.parent.parent.parent.parent.gameObject;
					if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aimoveStateTwo){
						jisuansheji (CurveAIobj,oneselfAttack*2, hit,CurveAIobj.GetComponent<aiMove>().strMotion,0,1,"tou");
					}else if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aimoveStateOne){
						jisuansheji (CurveAIobj,oneselfAttack*2, hit,CurveAIobj.GetComponent<aiMove>().strMotion,0,1,"tou");
					}else if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aibossMoveStateOne){
						jisuansheji (CurveAIobj,oneselfAttack*2, hit,CurveAIobj.GetComponent<aiMove>().strMotion,0,1,"tou");
					}
					//击伤效果
				}else if (hit.transform.name == "shen") {
					CurveAIobj=hit.transform.parent.parent.parent.parent.parent.gameObject;
					if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aimoveStateTwo){
						jisuansheji (CurveAIobj,oneselfAttack, hit,CurveAIobj.GetComponent<aiMove>().strMotion,1,0,"shen");
					}else if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aimoveStateOne){
						jisuansheji (CurveAIobj,oneselfAttack, hit,CurveAIobj.GetComponent<aiMove>().strMotion,1,0,"shen");
					}else if(CurveAIobj.GetComponent<aiMove>().aimovestate==aimoveState.aibossMoveStateOne){
						jisuansheji (CurveAIobj,oneselfAttack, hit,CurveAIobj.GetComponent<aiMove>().strMotion,1,0,"shen");
					}
					//击伤效果
				} else {
					
					GameObject danHeng= Instantiate (EffectsManager.effectsManager.danHeng, hit.point, Quaternion.identity) as GameObject;
					danHeng.name="danheng";
					danHeng.transform.rotation=Quaternion.FromToRotation(Vector3.forward,hit.normal);//判断空气的法线向量
					
					
				}
			} 
			zidanCurve--; //子弹减1
			shejikaiguan=1;//射击后归1

	}
	/// <summary>
	/// Runs the same end sequence as a timeout, and clamps health to 0 before banking gold.
	/// </summary>
	public void playEmptyBlood(){
		if (gameManager.gamemanager.gamestate!=gameState.gameOver) {
			if (blood<=0) {
				PlayerPrefs.SetInt("gold",PlayerPrefs.GetInt("gold")+gold);
				blood=0;
				cameraMove.cameramove.functionalWinAndLose=0;
				gameManager.gamemanager.timeAlgorithmNamber=0;
				enemyManager.enemymanager.deleteEnemy();
				UIManager.uiManager.showGameClearing();
				UIManager.uiManager.winAndLose=1;
				UIManager.uiManager.showClosingResult();
				enemyManager.enemymanager.enemycurveCreateState=enemyCurveCreateState.Reset;
				if (gameManager.gamemanager.bigLevelNumber==3&&gameManager.gamemanager.littleLevelNumber==2) {
					enemyManager.enemymanager.chongzhiBoss();
				}else if (gameManager.gamemanager.bigLevelNumber==7&&gameManager.gamemanager.littleLevelNumber==2) {
					enemyManager.enemymanager.chongzhiBoss();
				}
				gameManager.gamemanager.gamestate=gameState.gameOver;
			}
		}
	}

	/// <summary>
	/// Unlike a stage restart, this also clears headshots and gold.
	/// </summary>
	public void resetPlayerManager(){  //决赛失败后，回到主菜单重置函数
		initializePlayerManager ();
		headshotNumber = 0;
		gold = 0;
	}
	
	//playermanager的初始化
	public void initializePlayerManager(){
		// Maximum health comes from the saved "blood" value, and the player starts full.
		bloodMax = PlayerPrefs.GetInt ("blood");
		blood = bloodMax;
	}
}
