/*
 * Runs the start menu. On Awake it asks the shared ad instance for an interstitial and a bottom
 * banner. The mode buttons store "Mode" in PlayerPrefs before loading the next scene, and the
 * sound buttons store "sound" and reapply the volumes. The exit buttons swap two panels before
 * quitting.
 */
using UnityEngine;

public class kaishi : MonoBehaviour {

	public GameObject[] shengyin;
	public AudioSource shengyinObj;
	public UIPlaySound[] shengyinObj1;
	public GameObject[] beginAndEnd;
	void Awake () {
		Adunion4Unity.Instance.showInterstitialAd("gamestart");
		Adunion4Unity.Instance.showBannerAd(NativeGravity.BOTTOM);	// 底部显示	
	}
	
	void Start () {
	
	}
	
	void Update () {
	}
	//	剧情模式
	public void storyMode(){
		PlayerPrefs.SetInt ("Mode", 0);
		Application.LoadLevel ("xuanLevel");
	}
	//	无尽模式
	public void endlessMode(){
		PlayerPrefs.SetInt ("Mode", 1);
		Application.LoadLevel ("xuanqiang");
	}
	//	去评分
	public void dafen(){
		Adunion4Unity.Instance.linkTo("gamescore");
	}
	//	去礼包
	public void gift(){
		Adunion4Unity.Instance.showInterstitialAd("gamegift");
	}
	//	更多游戏
	public void moreGame(){
		Adunion4Unity.Instance.linkTo("moregame");
	}
	//	开关测试
	public void kaiguan(){
	
		// A stored 1 mutes every UIPlaySound and the AudioSource and shows shengyin[0]. A 0, which
		// GetInt also returns for an unset key, restores 0.7 and 1 and shows shengyin[1]. Any
		// other value changes nothing.
		if(PlayerPrefs.GetInt("sound")==1){
			for(int i=0;i<shengyinObj1.Length;i++){
				shengyinObj1[i].volume=0;
			}
			shengyinObj.volume=0;
			shengyin[0].SetActive(true);
			shengyin[1].SetActive(false);
		}else if(PlayerPrefs.GetInt("sound")==0){
			for(int i=0;i<shengyinObj1.Length;i++){
				shengyinObj1[i].volume=0.7f;
			}
			shengyinObj.volume=1;
			shengyin[0].SetActive(false);
			shengyin[1].SetActive(true);
		}
	}
	public void kaiyin(){
		// The key is written first so that kaiguan reads the new value.
		PlayerPrefs.SetInt ("sound", 0);
		kaiguan();
	}
	public void guanyin(){
		PlayerPrefs.SetInt ("sound", 1);
		kaiguan();
	}
//	游戏结束返回前确定程序
	public void exitgame(){
		Adunion4Unity.Instance.showInterstitialAd("gameexit");
		beginAndEnd[0].SetActive(false);
		beginAndEnd[1].SetActive(true);
	}
//	游戏结束程序退出
	public void backgame(){
		beginAndEnd[1].SetActive(false);
		beginAndEnd[0].SetActive(true);
	}
	public void quitgame(){
		Adunion4Unity.Instance.destroy();
		Application.Quit();
	}
}
