using UnityEngine;

public class endlessMusicManager : MonoBehaviour
{

		public static endlessMusicManager endlessmusicManager;
		
		public AudioClip[] AudioClipObj;							    //枪的声音

		public GameObject[] shengyin;									//0背景音乐，1开镜音乐

		public UIPlaySound[] uips;										//属于“UIPlaySound”脚本组件

		void Start ()
		{
				endlessmusicManager = this;

				shengyinkaiguan ();

				qiangsheng ();
		}

		void Update ()
		{
				// The background music is muted on game over and level switch; in every other state it
				// plays at volume 1 while the sound setting is on, and stays as shengyinkaiguan set it.
				if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.gameOver || endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.gameSwitchNextLevel) {
						shengyin [0].GetComponent<AudioSource> ().volume = 0;
				} else if (PlayerPrefs.GetInt ("sound") == 0) {
						shengyin [0].GetComponent<AudioSource> ().volume = 1;
				}
		}

		/// <summary>
		/// 枪声.
		/// </summary>
		public void qiangsheng ()
		{
				// The gunId pref indexes AudioClipObj directly, so it must lie within the array.
				shengyin [2].GetComponent<AudioSource> ().clip = AudioClipObj [PlayerPrefs.GetInt ("gunId")];
		}


		/// <summary>
		/// 音声开关
		/// </summary>
		public void shengyinkaiguan ()
		{
				// A sound pref of 0 means on and 1 means off; any other value leaves the volumes
				// as they were.
				if (PlayerPrefs.GetInt ("sound") == 0) {
						for (int i = 0; i < uips.Length; i++) {
								uips [i].volume = 0.7f;
						}
	
						for (int i = 0; i < shengyin.Length; i++) {
								shengyin [i].GetComponent<AudioSource> ().volume = 1;
						}
				} else if (PlayerPrefs.GetInt ("sound") == 1) {
						for (int i = 0; i < uips.Length; i++) {
								uips [i].volume = 0f;
						}
		
						for (int i = 0; i < shengyin.Length; i++) {
								shengyin [i].GetComponent<AudioSource> ().volume = 0;
						}	
				}
		}

		/// <summary>
		/// 开镜的音乐.
		/// </summary>
		public void kaijing ()
		{
				shengyin [1].GetComponent<AudioSource> ().Play ();
		}

		/// <summary>
		/// 暂停按钮音乐.
		/// </summary>
		public void anniuzanting ()
		{
				shengyin [5].GetComponent<AudioSource> ().Play ();
		}


}
