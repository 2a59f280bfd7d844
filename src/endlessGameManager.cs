/*
 * Holds the shared game state and the countdown for the endless mode. Start relies on the player,
 * camera, move-point and enemy managers having set their static instances first. It copies saved
 * gun stats into them, builds the move points and spawns the first wave. gameM moves the state
 * from gameReady to gameLevelChange to sniperModeClose on consecutive frames. The countdown then
 * runs only in the two sniper states. When the countdown reaches zero, the run's gold is added to
 * the saved total, the enemies are removed and the results are shown.
 */
using UnityEngine;


public enum endlessGameState
{

		gameReady,													//游戏准备


		gameRuning,													//游戏中

	
		gameOver,													//游戏结束

		gamePause,													//游戏暂停
	
		gameSwitchNextLevel,												//切换到下一关

		sniperModeClose,                                            //关镜

		sniperModeOpen,                                             //开镜

		gameLevelChange
}

public class endlessGameManager : MonoBehaviour
{

		public endlessGameState endlessgameState;												//游戏状态

		public static endlessGameManager endlessgameManager;

		public int levelCurveResetInt;															//在性命减一和AI刷新重制的时候判断是否要切镜头

		public endlessCameraManager endlessCameraManagerObj;

		public float timeAlgorithmNamber;

		public float levelTimeMax;																//关卡总时间

		public int levelFall;																	//剩余的时间

		public float[] eachlevelTime;

		void Start ()
		{
				endlessgameManager = this;

				initialgun ();

				endlessgameState = endlessGameState.gameReady;

				endlessMovePointManager.endlessmovePointManager.initializeMovePointManager ();

				endlessEnemyManager.endlessenemyManager.initialCreateGeneralEnemy ();
		}

		public void initialgun ()
		{
				
				// Damage is the saved damage level times 10.
				endlessPlayerManager.endlessplayerManager.oneselfAttack = PlayerPrefs.GetInt ("gunPropertyDamage") * 10;
						
				// Seconds between shots. For example, rate level 3 gives 2 - 0.6 = 1.4.
				endlessPlayerManager.endlessplayerManager.shejitiaozheng = 2f - 0.2f * PlayerPrefs.GetInt ("gunPropertyRateoffi");

				// Reload time is spread over the clip. For example, reload level 4 with capacity 8
				// gives (2.8 - 0.8) / 8 = 0.25 per round.
				endlessPlayerManager.endlessplayerManager.zidanIntervalAdjust = (2.8f - 0.2f * PlayerPrefs.GetInt ("gunPropertyReload")) / PlayerPrefs.GetInt ("gunPropertyClipcapacity");

				endlessPlayerManager.endlessplayerManager.zidantiaozheng = PlayerPrefs.GetInt ("gunPropertyClipcapacity");

				endlessCameraManager.endlesscameraManager.jiazaijiaoju = PlayerPrefs.GetInt ("gunPropertyZoom") * 0.5f;

				// The magazine is refilled after zidantiaozheng is set, so it fills to the new
				// capacity.
				endlessPlayerManager.endlessplayerManager.resetPlayerManager ();
			
				endlessPlayerManager.endlessplayerManager.zidanjiazai ();
		}


		// Update is called once per frame
		void Update ()
		{
				gameM ();

				if (endlessgameManager.endlessgameState == endlessGameState.sniperModeOpen || endlessgameManager.endlessgameState == endlessGameState.sniperModeClose)
						timeAlgorithm ();


		}

		public void gameM ()
		{
				switch (endlessgameState) {
						//游戏准备阶段

				case endlessGameState.gameReady:
			
						// gameReady only lasts one frame before the camera setup in
						// gameLevelChange.
						endlessgameState = endlessGameState.gameLevelChange;
			
						break;

				case endlessGameState.gameLevelChange:
						
						// Starts with the main camera on, the scope camera off and the black
						// screen hidden, then drops to the unscoped state.
						endlessCameraManagerObj.mianCamera.gameObject.SetActive (true);
						
						endlessCameraManagerObj.secondaryCamera.gameObject.SetActive (false);
						
						endlessCameraManagerObj.heiping.gameObject.SetActive (false);
						
						endlessgameState = endlessGameState.sniperModeClose;
						
						break;


						//游戏结束 输，UI根据游戏状态变化
				case endlessGameState.gameOver:
						// Runs every frame while the game is over, so the results panel stays
						// shown.
						endlessUIManager.endlessUiManager.showjiesuanjiemian (false, false, true, false);
			
						break;
				}
		}

		public void timeAlgorithm ()
		{
				// This is elapsed time. Kills subtract from it, which adds to the time left.
				timeAlgorithmNamber += Time.deltaTime;

				// For example, levelTimeMax 60 with 12.3 seconds elapsed gives 47.
				levelFall = Mathf.FloorToInt (levelTimeMax - timeAlgorithmNamber);

				if (levelFall <= 0) {
						// The state becomes gameOver afterwards, and timeAlgorithm only runs in
						// sniper states, so gold is banked once per run.
						PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + endlessPlayerManager.endlessplayerManager.gold);

						endlessEnemyManager.endlessenemyManager.deleteEnemy ();
						endlessUIManager.endlessUiManager.showjiesuan ();

						endlessgameState = endlessGameState.gameOver;
				}
		}
}
