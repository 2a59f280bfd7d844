/*
 * Drives the HUD and menus of the endless mode. Update refreshes the countdown, kill count, ammo
 * bar and health bar every frame, and clears headshot popups whenever the scope is not open.
 * showjiesuanjiemian switches the main, component, result and pause panels together. The button
 * handlers pause, resume or restart the run by setting Time.timeScale and the game state, or load
 * another scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class endlessUIManager : MonoBehaviour
{
		public static endlessUIManager endlessUiManager;

		public GameObject zhujiemian;										//主界面
		
		public GameObject zujijiemian;										//组件界面
		
		public GameObject jiesuanjiemian;									//结算界面
		
		public GameObject zantingjiemian;									//暂停界面
		
		public UILabel uiTime;

		public UISprite uishowBlood;										//血量显示
		
		public UILabel bloodMax;

		public UILabel bloodMin;

		public UILabel uiKill;												//击杀
		
		public GameObject HeadshotObj;										//爆头

		public List<GameObject> deleteHeadshotObj = new List<GameObject> ();
		
		public UISprite zidan;												//子弹存量

		public UILabel uihealth;                                            //结算生命

		public UILabel uitime;                                              //结算时间

		public UILabel uiheadshot;                                          //结算击杀

		public UILabel uigold;                                              //结算金币

		public int zantingID;

		/// <summary>
		/// Bar fill for 0 to 8 rounds, indexed by the rounds left, so it covers magazines of up to
		/// 8.
		/// </summary>
		readonly float[] zidanshengyu = new float[] {
                        0f , 0.11f, 0.22f, 0.34f, 0.49f, 0.62f, 0.75f, 0.89f, 1f
                 };

		void Start ()
		{
				endlessUiManager = this;
		}
		
		void Update ()
		{
				showTime ();
				deleteHeadshot ();
				showkill ();
				showziadan ();
				showBlood ();
		}

		public void showTime ()
		{
				// Shows the whole seconds left, which can be negative.
				uiTime.text = endlessGameManager.endlessgameManager.levelFall + string.Empty;
		}
		
		/// <summary>
		/// 展示界面
		/// </summary>
		public void showjiesuanjiemian (bool zhu, bool zu, bool jiesuan, bool zanting)
		{
				zhujiemian.SetActive (zhu);
				zujijiemian.SetActive (zu);
				jiesuanjiemian.SetActive (jiesuan);
				zantingjiemian.SetActive (zanting);
		}

		public void showBlood ()
		{
				bloodMax.text = endlessPlayerManager.endlessplayerManager.lifeMax + string.Empty;

				bloodMin.text = endlessPlayerManager.endlessplayerManager.life + string.Empty;

				// Multiplying by 1f forces float division. For example, 3 of 5 life gives a fill
				// of 0.6.
				uishowBlood.fillAmount = endlessPlayerManager.endlessplayerManager.life * 1f / endlessPlayerManager.endlessplayerManager.lifeMax;
		}

		public void showkill ()
		{
				uiKill.text = string.Empty + endlessPlayerManager.endlessplayerManager.kill;
		}

		public void showHeadshot ()
		{
				// The popup is placed under the component panel at a tenth of its scale, 100 units
				// above the centre.
				GameObject headshotTemp = Instantiate (HeadshotObj, zujijiemian.transform.position, Quaternion.identity)as GameObject;

				if (deleteHeadshotObj.Count > 0) {
						// Only the newest popup is kept in the list for deletion.
						deleteHeadshotObj.Clear ();
				}

				deleteHeadshotObj.Add (headshotTemp);

				headshotTemp.transform.parent = zujijiemian.transform;

				headshotTemp.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);

				headshotTemp.transform.localPosition = new Vector3 (0, 100, 0);
		}

		public void deleteHeadshot ()
		{
				// Runs every frame, so popups are destroyed as soon as the scope closes.
				if (endlessGameManager.endlessgameManager.endlessgameState != endlessGameState.sniperModeOpen) {
						for (int i = 0; i < deleteHeadshotObj.Count; i++) {
								Destroy (deleteHeadshotObj [i]);
						}
				}
		}
		
		/// <summary>
		/// 显示子弹量
		/// </summary>
		public void showziadan ()
		{
				// The ammo bar only refreshes while scoped.
				if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeOpen)
						zidan.fillAmount = zidanshengyu [endlessPlayerManager.endlessplayerManager.zidanCurve];
		}
		
		public void showjiesuan ()
		{
				// Fills the result panel. It is called just before the state becomes gameOver.
				uihealth.text = string.Empty + endlessPlayerManager.endlessplayerManager.life;

				uitime.text = string.Empty + endlessGameManager.endlessgameManager.levelFall;

				uiheadshot.text = string.Empty + endlessPlayerManager.endlessplayerManager.kill;

				uigold.text = string.Empty + endlessPlayerManager.endlessplayerManager.gold;
		}

		/// <summary>
		/// Restarts without reloading the scene. It resets the timer and the player, shows the HUD,
		/// then rebuilds the move points and the first wave. The camera setup in gameLevelChange
		/// runs last.
		/// </summary>
		public void restartEndless ()
		{
				endlessGameManager.endlessgameManager.timeAlgorithmNamber = 0;
				endlessPlayerManager.endlessplayerManager.resetPlayerManager ();
				showjiesuanjiemian (true, false, false, false);
								
				endlessEnemyManager.endlessenemyManager.chongzhiEnemy ();						
				endlessGameManager.endlessgameManager.endlessgameState = endlessGameState.gameLevelChange;
		}

		public void back ()
		{
				// Both of these load another scene by name.
				Application.LoadLevel ("xuanqiang");
		}
	
		public void fanhui ()
		{
				// Restores normal time, because zanting sets timeScale to 0.
				Time.timeScale = 1;
				Application.LoadLevel ("startgame");
		}

		public void jixugame ()
		{
				Time.timeScale = 1;

				showjiesuanjiemian (true, false, false, false);
						
				zantingID = 0;
						
				// Resuming always returns to the unscoped state.
				endlessGameManager.endlessgameManager.endlessgameState = endlessGameState.sniperModeClose;
		}

		public void zanting ()
		{
				// With timeScale at 0, Update still runs but Time.deltaTime is 0, so every timer
				// built on it stops.
				Time.timeScale = 0;
			
				showjiesuanjiemian (false, false, false, true);
		
				endlessGameManager.endlessgameManager.endlessgameState = endlessGameState.gamePause;
		}
}
