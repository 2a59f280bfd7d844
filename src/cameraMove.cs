/*
 * Moves the main camera from one level section to the next, as a state machine that runs once per
 * frame. Start stores the instance in a static field and begins at cameraRotateOne. Update calls
 * moveCamera. For sections 1 and 2, the camera first eases its rotation toward that section's
 * point for three seconds. It then moves through its CharacterController toward the point, and on
 * arrival the enemies are rebuilt and the game returns to sniperModeClose. cutCamera advances to
 * the next section and restarts the cycle; resetCutCamera returns to section 0, or reloads the
 * start scene after the last big level.
 */
using UnityEngine;

public enum cameraMoveState { cameraRotateOne, cameraRotateTwo, cameraMoveStateOne, cameraMoveStateTwo }

public class cameraMove : MonoBehaviour {

	public cameraMoveState cameramovestate;//摄像机运动状态
	public static cameraMove cameramove;

	//主摄像机
	public GameObject mianCamera;
	/// <summary>
	/// Set only when entering section 1 or 2; while true, deferMoveCamera spends three seconds
	/// rotating before the move starts.
	/// </summary>
	public bool deferMoveCameraBool;
	public float deferMoveCameraTime;
	/// <summary>
	/// Compared with 1 in resetCutCamera to decide whether the big level advances; set to -1 after
	/// each reset that does not reload the scene.
	/// </summary>
	public int  functionalWinAndLose;
	#region 游戏机制
	void Start () {
		cameramove = this;
		cameramovestate = cameraMoveState.cameraRotateOne;
	}
	
	void Update () {
		moveCamera ();
	}
	#region 摄像机运动
	/// <summary>
	/// 摄像机运动
	/// </summary>
	void moveCamera()
	{
		if (cameramovestate == cameraMoveState.cameraRotateOne) {
						// Other sections leave deferMoveCameraBool unchanged, and it is false once
						// an earlier delay has finished, so deferMoveCamera goes straight on to
						// cameraMoveStateOne.
						if(gameManager.gamemanager.littleLevelNumber==2||gameManager.gamemanager.littleLevelNumber==1){
						deferMoveCameraTime=0;
						deferMoveCameraBool = true;
						}
						cameramovestate = cameraMoveState.cameraRotateTwo;
				} else if (cameramovestate == cameraMoveState.cameraMoveStateOne) {
						// Called on every frame that this state lasts, not once per move.
						cameraManager.cameramanager.initialcamera ();
						//完成本节运动
					if(gameManager.gamemanager.littleLevelNumber>0&&gameManager.gamemanager.littleLevelNumber<3){	
						// Moves a fixed 0.5 units per frame, whatever the frame time. Starting 10
						// units away, the 19th step leaves 0.5 units, and the next frame takes the
						// arrival branch.
						if (Vector3.Distance (cameraPointManager.camerapointManager.lExtractCurveCameraPoint [gameManager.gamemanager.littleLevelNumber].transform.position, mianCamera.transform.position) >=1.0f) {
								mianCamera.GetComponent<CharacterController>().Move(((cameraPointManager.camerapointManager.lExtractCurveCameraPoint [gameManager.gamemanager.littleLevelNumber].transform.position - mianCamera.transform.position).normalized)*0.5f);
						}else{
						// On arrival the old enemies are removed and a fresh set is created before
						// control goes back to sniper mode. cameraMoveStateTwo does nothing, so
						// moveCamera stays idle until cutCamera sets cameraRotateOne again.
						enemyManager.enemymanager.deleteEnemy();
						enemyManager.enemymanager.enemycurveCreateState=enemyCurveCreateState.Refresh;
						enemyManager.enemymanager.initialEnemy();
						cameramovestate = cameraMoveState.cameraMoveStateTwo;
						gameManager.gamemanager.gamestate=gameState.sniperModeClose;
						}
						}else{
						// Section 0 and any section past 2 have no camera travel; the game goes
						// straight to gameLevelChange.
						cameramovestate = cameraMoveState.cameraMoveStateTwo;
						gameManager.gamemanager.gamestate=gameState.gameLevelChange;
						}
				} else if (cameramovestate == cameraMoveState.cameraMoveStateTwo) {
					
				} else if (cameramovestate == cameraMoveState.cameraRotateTwo) {
					deferMoveCamera();
		}
	}
	/// <summary>
	/// 延迟运动摄像机
	/// </summary>
	/// 
	public void deferMoveCamera(){
		if(deferMoveCameraBool==true){									//如果条件生效，播放延迟摄像机运动。
		deferMoveCameraTime+=Time.deltaTime;
		if(deferMoveCameraTime>3.0f){										//时间到执行摄像机移动的逻辑
			deferMoveCameraBool=false;
				cameramovestate = cameraMoveState.cameraMoveStateOne;
		}else{
			// Lerp with a factor of deltaTime*0.5 covers a fixed share of the remaining angle each
			// frame. At 60 fps that is about 0.8% per frame, so roughly four fifths of the turn is
			// done when the 3 seconds end and the move begins.
			mianCamera.transform.rotation=Quaternion.Lerp(mianCamera.transform.rotation, 
			                                              cameraPointManager.camerapointManager.lExtractCurveCameraPoint[gameManager.gamemanager.littleLevelNumber].transform.rotation, Time.deltaTime*0.5f);
		}
		}else{																		//延迟摄像机条件不成立时。执行正常逻辑
		cameramovestate = cameraMoveState.cameraMoveStateOne;
		}
	}
	#endregion

	void OnGUI()
	{

	}
	#endregion
	#region 增加游戏节点
	public void cutCamera()
	{
		// Only sections 0 and 1 advance, so littleLevelNumber stops at 2; at 2 the call changes
		// nothing.
		if(gameManager.gamemanager.littleLevelNumber < 2)
		{
			gameManager.gamemanager.littleLevelNumber ++;
			gameManager.gamemanager.initialPassGame();
			enemyManager.enemymanager.curveEnemyBoci = 0;
			movePointManager.movepointmanager.chongzhiMovePointManager();
			cameraManager.cameramanager.resetMianCamera();//切换瞄准镜摄像机、主摄像机
			gameManager.gamemanager.gamestate = gameState.gamecameramove;
			// Restarts moveCamera's cycle for the new section on the next frame.
			cameramovestate = cameraMoveState.cameraRotateOne;
		}
	}
	#endregion
	#region 恢复游戏节点
	public void resetCutCamera()
	{
		// A value of 1 marks the big level as won; any other value replays the same big level from
		// section 0.
		if(functionalWinAndLose == 1)
		{
			gameManager.gamemanager.bigLevelNumber ++;
		}
		// There is no big level 8: winning big level 7 reloads the start scene instead of resetting.
		if(gameManager.gamemanager.bigLevelNumber != 8)
		{
			functionalWinAndLose = -1;
			
			gameManager.gamemanager.littleLevelNumber = 0;
			// The section list must be rebuilt for the current bigLevelNumber first, because
			// getInitialCameraPoint and levelTimeMax both read index 0 of that list.
			cameraPointManager.camerapointManager.resetExtractCurveCameraPoint();
			gameManager.gamemanager.initialPassGame();
			cameraPointManager.camerapointManager.getInitialCameraPoint();
			movePointManager.movepointmanager.chongzhiMovePointManager();
			enemyManager.enemymanager.curveEnemyBoci = 0;
			gameManager.gamemanager.levelTimeMax = cameraPointManager.camerapointManager.lExtractCurveCameraPoint[0].GetComponent<levelEnemyNumber>().gametime;
			enemyManager.enemymanager.initialEnemy();

			playerManager.playermanager.shejikaiguan=2;
			playerManager.playermanager.zidanjiazai();
			enemyManager.enemymanager.enemycurveCreateState=enemyCurveCreateState.Refresh;
			gameManager.gamemanager.gamestate=gameState.gameLevelChange;
		}
		else 
		{
			
			Application.LoadLevel("startgame");
		}
	}
	#endregion
}
