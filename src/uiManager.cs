/*
 * Drives the battle HUD through the static uiManager, which is set in Start. Each Update pulls
 * ammo, time, blood, kill counts and the win or lose banner from the gameManager, playerManager
 * and cameraPointManager singletons. It also deletes the headshot popup outside sniper mode. The
 * show and hide methods each set all four panels so that only one is active. The continue, restart
 * and result handlers reset timeScale, the game state and the other managers.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager:MonoBehaviour{
	public static UIManager uiManager;
	public UISprite zidan;						//子弹信息
	/// <summary>
	/// Indexed by playerManager.zidanCurve, so that value must be 0 to 8; for example, 4 gives a
	/// 0.49 fill.
	/// </summary>
	private float[] zidanshengyu=new float[]{0f,0.11f,0.22f,0.34f,0.49f,0.62f,0.75f,0.89f,1};		//根据当前的状态设置子弹的剩余情况
	public UILabel uishowgametime;				//游戏时间信息
	public UISprite uishowBlood;				//血量信息
	public UILabel bloodMax;
	public UILabel bloodMin;
	public GameObject zhujiemian;				//战斗场景主界面信息
	public GameObject zantingjiemian;			//游戏暂停信息照片
	public GameObject jisuanjiemian;			//游戏成功挑战弹出信息界面
	public GameObject zujijiemian;				//作为场景
	public int winAndLose=0;			//表示游戏成功是否为挑战失败
	public GameObject[] winLose;
	public UILabel resetAndNext;				//读取条件，使显示的文本不同，重新挑战或挑战成功
	public UILabel uiHealth;					//玩家剩余血量
	public UILabel uiTime;						//通关时间
	public UILabel uiHeadshot;					//玩家爆头次数
	public UILabel uigold;						//玩家战斗获得的金钱
	public UILabel uikillmax;					//地方数量
	public UILabel uikillmin;					//玩家已经杀死的敌人数
	public GameObject HeadshotObj;				//牵引预制构件生成图片为自动爆头中文提示  
	public int pauseId=0;						//如果进入暂停界面  id为0  继续游戏 id为1    重新开启游戏 id为2
	public List<GameObject> deleteHeadshotObj=new List<GameObject>(); //生成的爆头显示
	void Start () {
		uiManager=this;
	}
	
	// Update is called once per frame
	void Update () {
		showziadan ();
		showgametime ();
		showBlood ();
		showWinAndLose ();
		kill ();
		deleteHeadshot ();
	}
	public void showziadan(){						//显示倍镜子弹信息
		if(gameManager.gamemanager.gamestate==gameState.sniperModeOpen){
			zidan.fillAmount=zidanshengyu[playerManager.playermanager.zidanCurve];
		}
	}
	public void showgametime(){
		uishowgametime.text=gameManager.gamemanager.levelFall+string.Empty;
	}
	public void showBlood(){							//游戏血量显示
		bloodMax.text=playerManager.playermanager.bloodMax+string.Empty;
		bloodMin.text=playerManager.playermanager.blood+string.Empty;
		// The 1f factor makes the division floating-point, so a blood of 150 out of a bloodMax of
		// 300 fills 0.5.
		uishowBlood.fillAmount=(playerManager.playermanager.blood*1f)/playerManager.playermanager.bloodMax;
	}
	public void showGameClearing(){				//游戏通关界面显示函数
		zhujiemian.SetActive(false);
		zantingjiemian.SetActive(false);
		jisuanjiemian.SetActive(true);
		zujijiemian.SetActive(false);
	}
	public void hideGameClearing(){				//游戏通关界面隐藏函数
		zhujiemian.SetActive(true);
		zantingjiemian.SetActive(false);
		jisuanjiemian.SetActive(false);
		zujijiemian.SetActive(false);
	}
	public void showGameSnipe(){					//显示瞄准界面
		zhujiemian.SetActive(false);
		zantingjiemian.SetActive(false);
		jisuanjiemian.SetActive(false);
		zujijiemian.SetActive(true);
	}



	public void showWinAndLose(){				//根据winAndLose变换来选择上方显示图片
		// Runs every frame; a winAndLose other than 0 or 1 leaves the banner and the button text
		// as they were.
		if(winAndLose==0){
			winLose[0].SetActive(true);
			winLose[1].SetActive(false);
			resetAndNext.text="NEXT";
		}
		if(winAndLose==1){
			winLose[1].SetActive(true);
			winLose[0].SetActive(false);
			resetAndNext.text="RESTART";
		}
	}
	public void winAndLoseFunctional(){
		playerManager.playermanager.resetPlayerManager();				//如果挑战成功，则重新开始，如果挑战失败则重置游戏挑战关卡
		cameraMove.cameramove.resetCutCamera();
		hideGameClearing();
		// The state is set last, after the player, the camera and the panels have been reset.
		gameManager.gamemanager.gamestate=gameState.gameLevelChange;
	}
	public void back(){												//游戏返回
		Application.LoadLevel("xuanLevel");
	}
	public void showClosingResult(){								//显示关卡通关结果人
		uiHealth.text=playerManager.playermanager.blood+string.Empty;
		uiTime.text=gameManager.gamemanager.levelFall+string.Empty;
		uiHeadshot.text=playerManager.playermanager.headshotNumber+string.Empty;
		uigold.text=playerManager.playermanager.gold+string.Empty;
	}
	public void kill(){											//计算当前杀死的敌人和地方的数量
		uikillmax.text=cameraPointManager.camerapointManager.lExtractCurveCameraPoint[gameManager.gamemanager.littleLevelNumber].GetComponent<levelEnemyNumber>().passEnemyNumber+string.Empty;
		// Both counts read the levelEnemyNumber of the camera point at littleLevelNumber, which
		// must be a valid index. With 10 enemies and a curveLevelPassNumber of 3, the labels show
		// 10 and 7.
		uikillmin.text=(cameraPointManager.camerapointManager.lExtractCurveCameraPoint[gameManager.gamemanager.littleLevelNumber].GetComponent<levelEnemyNumber>().passEnemyNumber-gameManager.gamemanager.curveLevelPassNumber)+string.Empty;
	}
	public void showHeadshot(){									//显示爆头	
		GameObject headshotuiObj=(GameObject)Instantiate(HeadshotObj,zujijiemian.transform.position,Quaternion.identity);
		// The list is emptied so it tracks only the newest popup; older clones are left to their
		// own uiHeadshot coroutine.
		if(deleteHeadshotObj.Count>0){
			deleteHeadshotObj.Clear();
		}
		deleteHeadshotObj.Add(headshotuiObj);
		headshotuiObj.transform.parent=zujijiemian.transform;
		// Scale starts at 0.1 so the uiHeadshot tween grows it to 1. The popup is placed 100 units
		// above the sniper panel's centre.
		headshotuiObj.transform.localScale=new Vector3(0.1f,0.1f,0.1f);
		headshotuiObj.transform.localPosition=new Vector3(0,100,0);
	}
	public void deleteHeadshot(){								//如果不处于倍镜状态，删除图片  uiHeadshot.cs中的删除是克隆的删除
		if(gameManager.gamemanager.gamestate!=gameState.sniperModeOpen){
			// Entries are not removed after Destroy, so the same objects are passed again each
			// frame until showHeadshot clears the list.
			for(int i=0;i<deleteHeadshotObj.Count;i++){
				Destroy(deleteHeadshotObj[i]);
			}
		}
	}
	public void continueGame(){									//继续游戏
		hideGameClearing();
		gameManager.gamemanager.gamestate=gameState.sniperModeClose;
		// Resets timeScale to 1 so gameplay runs at normal speed again.
		Time.timeScale=1;
		pauseId=0;
	}
	public void backMainGame(){									//返回主界面
		Time.timeScale=1;
		Application.LoadLevel("startgame");
	}
	public void resetgame(){									//重新开启游戏
		// timeScale is restored first. Then counters are zeroed and enemies removed, before the
		// enemy creation state is set to Reset and the player, camera and panels are reset.
		Time.timeScale=1;
		cameraMove.cameramove.functionalWinAndLose=0;
		gameManager.gamemanager.timeAlgorithmNamber=0f;				
		enemyManager.enemymanager.deleteEnemy();
		enemyManager.enemymanager.enemycurveCreateState=enemyCurveCreateState.Reset;
		playerManager.playermanager.resetPlayerManager();
		cameraMove.cameramove.resetCutCamera();
		hideGameClearing();
		uiManager.pauseId=0;
	}
}
