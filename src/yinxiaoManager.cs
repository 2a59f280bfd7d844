using UnityEngine;

/// <summary>
/// The story battle's sounds: shengyin holds 0 shot, 1 reloaded round, 2 background music,
/// 3 headshot, 4 scope and 5 pause button, each with an AudioSource.
/// </summary>
public class yinxiaoManager : MonoBehaviour {

	public static yinxiaoManager yinxiaomanager;
	public GameObject[] shengyin;
	public UIPlaySound[] uips;

	void Start () {
		yinxiaomanager=this;
		shengyinkaiguan();
	}

	void Update () {
	
	}
	//	音声开关，0开1关
	public void shengyinkaiguan(){
		if(PlayerPrefs.GetInt("sound")==0){
			for(int i=0;i<uips.Length;i++){
				uips[i].volume=0.7f;
			}
			for(int i=0;i<shengyin.Length;i++){
				shengyin[i].GetComponent<AudioSource>().volume=1;
			}
		}else if(PlayerPrefs.GetInt("sound")==1){
			for(int i=0;i<uips.Length;i++){
				uips[i].volume=0;
			}
			for(int i=0;i<shengyin.Length;i++){
				shengyin[i].GetComponent<AudioSource>().volume=0;
			}
		}
	}
	//	开镜的声音
	public void kaijing(){
		shengyin[4].GetComponent<AudioSource>().Play();
	}
	//	暂停按钮的声音
	public void anniuzanting(){
		shengyin[5].GetComponent<AudioSource>().Play();
	}
}
