/*
 * Runs a stage. It loads saved level and weapon values, initializes the other managers in a fixed
 * order, then each frame advances a short state machine, checks for a cleared stage and counts
 * down the timer. Once curveLevelPassNumber is 0, a two-second buffer passes. Then small levels 0
 * and 1 move the camera on. Small level 2 banks gold, shows the result and unlocks the next big
 * level. Running out of time also banks gold and shows the result. Both endings set gameOver,
 * which both checks then skip.
 */
using UnityEngine;

public enum gameState { gameReady, gameLevelChange, sniperModeClose, sniperModeOpen, gamecameramove, gamePause, gameOver }

public class gameManager : MonoBehaviour {

	/// <summary>
	/// Static handle set in Start that other managers use.
	/// </summary>
	public static gameManager gamemanager;
	public gameState gamestate;
	public GameObject cameraPointManagerObj;
	public GameObject  movePointManagerObj;
	public GameObject cameraManagerObj;
	public float bufferTimePass;
	/// <summary>
	/// Starts at -1, so neither enemyManager.Update nor passGame treats the stage as cleared before
	/// initialPassGame loads the real count.
	/// </summary>
	public int curveLevelPassNumber=-1;
	public int bigLevelNumber;
	public int littleLevelNumber;
	private levelEnemyNumber levelEnemyNumberObj;
	//设置GAME倒计时
	public float timeAlgorithmNamber;  //计数器
	public float levelTimeMax;  //总计时间
	/// <summary>
	/// Whole seconds left, recomputed each frame by timeAlgorithm.
	/// </summary>
	public int levelFall;
	public float[] eachlevelTime;

	public UIManager uimaagerObj;


	void Start () {
		Time.timeScale=1;
		gamemanager = this;
		// Must run before initialGameManager, because zidanjiazai copies zidantiaozheng, which is
		// set here.
		loadData ();
		gamestate=gameState.gameReady;
		initialGameManager ();

	}
	void Update () {
		gameM ();
		passGame ();
		timeAlgorithm ();

	}
	public void loadData(){
		bigLevelNumber = PlayerPrefs.GetInt ("bigLevel");
		littleLevelNumber = PlayerPrefs.GetInt ("littleLevel");
		// Damage level 2 gives an attack of 20.
		playerManager.playermanager.oneselfAttack = PlayerPrefs.GetInt ("gunPropertyDamage")*10;
		// Fire-rate level 5 gives 3 - 1 = 2 seconds between shots.
		playerManager.playermanager.shejitiaozheng = 3-0.2f*PlayerPrefs.GetInt ("gunPropertyRateoffi");
		// Reload level 4 with a clip of 5 gives (3.8 - 0.8) / 5 = 0.6 seconds per refilled round.
		playerManager.playermanager.zidanIntervalAdjust = (3.8f-0.2f*PlayerPrefs.GetInt ("gunPropertyReload"))/PlayerPrefs.GetInt ("gunPropertyClipcapacity");
		playerManager.playermanager.zidantiaozheng = PlayerPrefs.GetInt ("gunPropertyClipcapacity");
		// Zoom level 2 gives 1.
		cameraManager.cameramanager.jiazaijiaoju = PlayerPrefs.GetInt ("gunPropertyZoom")*0.5f;
	}
	public void initialGameManager(){  //重新开始时，调用的函数
		//playerManager的初始化函数
		playerManager.playermanager.initializePlayerManager ();
		playerManager.playermanager.zidanjiazai ();
		//cameraPointManager的初始化函数
		cameraPointManagerObj.GetComponent<cameraPointManager> ().initialCameraPointManager ();
		//gamemanager的初始化函数.
		initialPassGame ();
		//movePointManager的初始化函数
		movePointManagerObj.GetComponent<movePointManager> ().initializeMovePointManager ();
		//设置GAME倒计时.
		gamemanager.levelTimeMax=cameraPointManager.camerapointManager.lExtractCurveCameraPoint[0].GetComponent<levelEnemyNumber>().gametime;
		//初始化enemy数据，并生成敌人
		enemyManager.enemymanager.initialEnemy ();
	}




	public void passGame(){
		if (gamestate!=gameState.gameOver&&curveLevelPassNumber==0) {
			bufferTimePass+=Time.deltaTime;
			if (bufferTimePass>2f) {
				enemyManager.enemymanager.enemycurveCreateState=enemyCurveCreateState.Reset;
				// Small levels 0 and 1 only move the camera on. Level 2 is the last one and
				// finishes the big level.
				if (littleLevelNumber!=2) {
					cameraManagerObj.GetComponent<cameraMove>().cutCamera();
				}else{
					PlayerPrefs.SetInt("gold",PlayerPrefs.GetInt("gold")+playerManager.playermanager.gold);
					cameraMove.cameramove.functionalWinAndLose=1;
					timeAlgorithmNamber=0; //计时器置0
					enemyManager.enemymanager.deleteEnemy();
					UIManager.uiManager.showGameClearing();
					UIManager.uiManager.winAndLose=0;
					enemyManager.enemymanager.enemycurveCreateState=enemyCurveCreateState.Reset;
					UIManager.uiManager.showClosingResult();
					// Next level unlocks are written as "Level" plus the next number, set to 1.
					// Big level 7 writes nothing, so Level8 is never set.
					if (gamemanager.bigLevelNumber+1!=8) {
						PlayerPrefs.SetInt("Level"+(gamemanager.bigLevelNumber+1),1);
					}
					// The boss count is shared by both bosses, so a win resets it too, or big level 7
					// would get no boss after big level 3 was won.
					enemyManager.enemymanager.chongzhiBoss();
					gamestate=gameState.gameOver;
				}
				// Clearing the buffer makes a later cleared level wait its own two seconds.
				bufferTimePass=0;
			}
		}
	}

	public void gameM(){
			// This takes two frames. The first moves gameReady to gameLevelChange. The next
			// enables the main camera, hides the other two camera objects and enters
			// sniperModeClose.
			if (gamestate == gameState.gameReady) {	
				gamestate=gameState.gameLevelChange;
			}else if(gamestate==gameState.gameLevelChange){
				cameraManager.cameramanager.mianCamera.gameObject.SetActive(true);
				cameraManager.cameramanager.secondaryCamera.gameObject.SetActive(false);
				cameraManager.cameramanager.heiping.gameObject.SetActive(false);
				cameraManager.cameramanager.initialcamera();
				gamestate=gameState.sniperModeClose;
			}
		
	}
	//初始化passgame数据，判断关卡性质
	public void initialPassGame(){
		// Reads the current small level's data, and its passEnemyNumber becomes the count that
		// passGame watches.
		levelEnemyNumberObj=cameraPointManagerObj.GetComponent<cameraPointManager>().smallLevelPoint[littleLevelNumber].GetComponent<levelEnemyNumber>();
		curveLevelPassNumber=levelEnemyNumberObj.passEnemyNumber;
	
	}
	public void timeAlgorithm(){
		// The clock runs only in gameReady, sniperModeClose and sniperModeOpen.
		if (gamestate!=gameState.gameOver&&gamestate!=gameState.gamePause&&gamestate!=gameState.gamecameramove&&gamestate!=gameState.gameLevelChange) {
			timeAlgorithmNamber+=Time.deltaTime;   //计时器增加
			// For example, with a maximum of 60 and 59.3 seconds elapsed, floor(0.7) = 0, which
			// ends the stage as a loss.
			levelFall=Mathf.FloorToInt(levelTimeMax-timeAlgorithmNamber);//向下去整数
			if (levelFall<=0) {
				PlayerPrefs.SetInt("gold",PlayerPrefs.GetInt("gold")+playerManager.playermanager.gold);
				cameraMove.cameramove.functionalWinAndLose=0;
				timeAlgorithmNamber=0; //计时器置0
				enemyManager.enemymanager.deleteEnemy();
				UIManager.uiManager.showGameClearing();
				// Here winAndLose is 1 for a loss, while the win path sets 0.
				UIManager.uiManager.winAndLose=1;
				enemyManager.enemymanager.enemycurveCreateState=enemyCurveCreateState.Reset;
				UIManager.uiManager.showClosingResult();
				// The boss count is reset only on the final small level of the two boss big
				// levels.
				if (gamemanager.bigLevelNumber==3&&gamemanager.littleLevelNumber==2) {
					enemyManager.enemymanager.chongzhiBoss();
				}else if (gamemanager.bigLevelNumber==7&&gamemanager.littleLevelNumber==2) {
					enemyManager.enemymanager.chongzhiBoss();
				}
				gamestate=gameState.gameOver;
			}
		}
	}
}
