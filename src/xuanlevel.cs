/*
 * Runs level selection. A horizontal swipe of more than 100 pixels, or the ceshizuo and ceshiyou
 * buttons, change levelId within 0 to scaleProp.Length-1. Each change slides the strip, scales the
 * chosen preview to 1 and the rest to 0.3, and plays a click on AudioSourceObj[1]. Lock sprites
 * are hidden for levels whose "LevelN" key is 1. playgame stores the chosen level only for such
 * unlocked levels.
 */
using UnityEngine;

public class xuanlevel : MonoBehaviour {
	public GameObject movePropHurdleObj;
	public GameObject[] scaleProp;
	public int levelId=0;
	private Vector2 oldLocalm;
	private bool teachedm=false;
	public AudioSource[] AudioSourceObj;
	public UIPlaySound[] shengyin;
	public UILabel zi;
	public UISprite[] suotu;
	// Use this for initialization
	void Start () {
		guankai ();
		chongzhi ();
	}
	
	// Update is called once per frame
	void Update () {
		movetu ();
		showzi ();
	}
	public void playgame(){
		// An unlocked level writes bigLevel and resets littleLevel to 0 before the gun screen
		// loads.
		if (PlayerPrefs.GetInt ("Level" + levelId) == 1) {
			PlayerPrefs.SetInt ("bigLevel", levelId);		//	大关卡 0,1,2,3,4,5,6,7
			PlayerPrefs.SetInt ("littleLevel", 0);			//	小关卡 0,1,2   被屏蔽
			Application.LoadLevel ("xuanqiang");
		}
	}
	public void back(){
		Application.LoadLevel ("startgame");
	}
	public void movePropObj(){
		// Each level shifts the strip 320 units left; levelId 2 targets x -640, y 19.
		Vector3 vectorInfo = new Vector3 (-320 * levelId, 19, 0);
		TweenPosition.Begin (movePropHurdleObj, 0.3f, vectorInfo);
	}
	public void movetu(){
		if (Input.touchCount >= 1) {
			// Began records where the first touch started and arms teachedm.
			if(Input.GetTouch(0).phase==TouchPhase.Began){
				oldLocalm.x = Input.GetTouch (0).position.x;
				oldLocalm.y = Input.GetTouch (0).position.y;
				teachedm = true;
			}else if(Input.GetTouch(0).phase==TouchPhase.Ended||Input.GetTouch(0).phase==TouchPhase.Canceled){
				teachedm=false;
			}
		}
		// GetTouch(0) is read while teachedm is set; a touch that ends or is canceled clears it.
		if(teachedm){
			//	右侧滑动切屏
			if (Input.GetTouch (0).position.x - oldLocalm.x > 100) {
				// oldLocalm.x follows the finger after a switch, and teachedm is cleared below, so
				// one touch changes the level at most once.
				oldLocalm.x = Input.GetTouch (0).position.x;
				levelId--;
				if (levelId < 0) {
					// At the first level the index is clamped and the strip stays put, but tuFD
					// and the click sound still run.
					levelId = 0;
					tuFD();
				}else{
					movePropObj ();
					tuFD();
				}
				AudioSourceObj[1].Play();
				teachedm=false;
			//	左侧滑动切屏
			}else if (oldLocalm.x - Input.GetTouch (0).position.x > 100) {
				oldLocalm.x = Input.GetTouch (0).position.x;
				levelId++;
				if (levelId > scaleProp.Length-1) {
					// Clamped at the last preview, with the same no-slide behaviour.
					levelId = scaleProp.Length-1;
					tuFD();
				}else{
					movePropObj ();
					tuFD();
				}
				AudioSourceObj[1].Play();
				teachedm=false;
			}
		}
	}
	public void tuFD(){
		for(int i=0;i<scaleProp.Length;i++){
			if(levelId==i){
				Vector3 vectorInfo=new Vector3(1f,1f,1f);
				TweenScale.Begin(scaleProp[i],0.3f,vectorInfo);
			}else{
				Vector3 vectorInfo=new Vector3(0.3f,0.3f,0.3f);
				TweenScale.Begin(scaleProp[i],0.3f,vectorInfo);
			}
		}
	}
//	左切屏
	public void ceshizuo(){
		// Same step as a rightward swipe, without touch input.
		levelId--;
		if (levelId < 0) {
			levelId = 0;
			tuFD();
		}else{
			movePropObj ();
			tuFD();
		}
		AudioSourceObj[1].Play();
	}
//	右切屏
	public void ceshiyou(){
		levelId++;
		if (levelId > scaleProp.Length-1) {
			levelId = scaleProp.Length-1;
			tuFD();
		}else{
			movePropObj ();
			tuFD();
		}
		AudioSourceObj[1].Play();
	}


//	开关
	public void guankai(){
		// A stored 0 sets the clips to 0.7 and both sources to 1, and 1 mutes them; any other
		// value changes nothing.
		if(PlayerPrefs.GetInt("sound")==0){
			for(int i=0;i<shengyin.Length;i++){
				shengyin[i].volume=0.7f;
			}
			AudioSourceObj[0].volume=1;
			AudioSourceObj[1].volume=1;
		}else if(PlayerPrefs.GetInt("sound")==1){
			for(int i=0;i<shengyin.Length;i++){
				shengyin[i].volume=0;
			}
			AudioSourceObj[0].volume=0;
			AudioSourceObj[1].volume=0;
		}
	}
//	分则显示说明
	public void showzi(){
		// Runs each frame; a levelId outside 0 to 7 leaves the previous text.
		switch(levelId){
		case 0:
			zi.text="Oasis tower Hotel Dubai,it is said ther leader is here.";
			break;
		case 1:
			zi.text="Defense so tighly,it seems there is no mistake.";
			break;
		case 2:
			zi.text="They may have already noticed,I must speeds up.";
			break;
		case 3:
			zi.text="That seems to be their captain,maybe he knows their leader in which room.";
			break;
		case 4:
			zi.text="The confession was this room,check it.";
			break;
		case 5:
			zi.text="So many armed forces.";
			break;
		case 6:
			zi.text="Feel closer to their leader.";
			break;
		case 7:
			zi.text="Is this the leader who collusion wiht the Colonel.";
			break;
		}
	}
	public void chongzhi(){
		// suotu needs at least eight entries; the locks of levels not set to 1 stay as placed in
		// the scene.
		if(PlayerPrefs.GetInt("Level0")==1){
			suotu[0].gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level1")==1){
			suotu[1].gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level2")==1){
			suotu[2].gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level3")==1){
			suotu[3].gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level4")==1){
			suotu[4].gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level5")==1){
			suotu[5].gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level6")==1){
			suotu[6].gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level7")==1){
			suotu[7].gameObject.SetActive(false);
		}
	}
}
