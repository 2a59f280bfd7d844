/*
 * Runs the gun shop before battle. Start loads gold, blood and the saved stat levels from
 * PlayerPrefs and fills every label and bar. Buying a gun, blood or a stat upgrade subtracts from
 * money and writes "gold" and the changed key at once, then refreshes the affected display. The
 * arrows move gunID between 0 and 6 and redraw the picture, name, price and both stat bars.
 * playGame copies the chosen gun's stats to fixed keys before loading the scene that matches
 * "Mode".
 */
using UnityEngine;

public class xuanqiang : MonoBehaviour {
	
	/// <summary>
	/// Mirror of the "gold" key, loaded in Start and written back after each spend.
	/// </summary>
	private int money;			//玩家当前剩余金币
	public float bloodMax=300;	//最大上限
	public int curveblood=0;	//当前玩家的血量
	public UISprite uiblood;	//绑定进度条
	public UILabel uigold;		//金币剩余
	public GameObject[] gunPicture;	//循环7把枪
	public int gunID=0;			//当前的枪
	public UILabel uiCurveGunPrice;	//当前枪额价格
	public UISprite[] uiifGun;		//当前枪是否横许
	public UILabel uiGunName;		//枪得名字
	public int bloodPrice=1000;			//买血的价格
	/// <summary>
	/// Price by gunID, so gunID runs from 0 to 6; gun 0 costs 0.
	/// </summary>
	private int[] IntCurveGunPrice=new int[]{0,3000,5000,8000,10000,15000,30000};
	public UISprite[] silver;			//白银线		
	public UISprite[] golden;			//黄金线
	/// <summary>
	/// Maps a stat level from 1 to 8 to a bar fill at index level-1; level 4 gives 0.5.
	/// </summary>
	public float[] gunProperty=new float[]{0.12f,0.25f,0.36f,0.5f,0.62f,0.75f,0.87f,1f};	//枪性能的最大为1.0
	/// <summary>
	/// Per-gun caps; an upgrade stops once the current level equals its cap.
	/// </summary>
	public int[] curveGunDamageMax=new int[]{4,5,6,6,7,8,8};				//枪原来性能最大值		最大等级为8
	public int[] curveGunRateoffiMax=new int[]{7,8,6,7,8,6,8};
	public int[] curveGunReloadMax=new int[]{7,8,6,7,8,6,8};
	public int[] curveGunClipcapacityMax=new int[]{6,8,5,8,8,7,8};
	public int[] curveGunZoomMax=new int[]{5,4,6,7,6,8,8};
	
	/// <summary>
	/// These initial values are replaced in Start by initializeCurveGun with the saved levels.
	/// </summary>
	public int[] curveGunDamageMin=new int[]{2,3,4,3,4,5,5};				//枪当前性能值		最低等级为2
	public int[] curveGunRateoffiMin=new int[]{4,5,3,3,4,2,4};
	public int[] curveGunReloadMin=new int[]{3,5,3,3,4,2,3};
	public int[] curveGunClipcapacityMin=new int[]{3,4,2,4,5,3,4};
	public int[] curveGunZoomMin=new int[]{2,2,3,3,2,4,6};
	/// <summary>
	/// Upgrade prices in stat order: damage, rate, reload, clip, zoom. So damage costs 600 and zoom
	/// costs 200.
	/// </summary>
	public int[] propertyUpgradeMoney=new int[]{600,500,400,300,200};			//性能升级价格
	public AudioSource AudioSourceObj;
	public UIPlaySound[] shengyin;
	void Start () {
		// Must run before curveGunGolden, which reads the arrays this method loads.
		initializeCurveGun();
		gunID = 0;
		curveblood=PlayerPrefs.GetInt("blood");
		money=PlayerPrefs.GetInt("gold");
		curveGun ();
		gunName ();
		curveGunPrice ();
		curveGunSilver ();
		curveGunGolden ();
		showsgold ();
		bloodUpdate ();
		uiifgun ();
		guankai ();
	}
	
	// Update is called once per frame
	void Update () {
		// Polled each frame so the buy or owned control follows a purchase made by buyGun.
		uiifgun ();
	}
//	返回按钮，可以回到剧情模式或者无尽模式
	public void back(){
		// Mode 0 returns to level selection; Mode 1 returns to the start menu.
		if (PlayerPrefs.GetInt ("Mode") == 0) {
			Application.LoadLevel ("xuanLevel");
		} else if (PlayerPrefs.GetInt ("Mode") == 1) {
			Application.LoadLevel ("startgame");
		}
	}
//	玩家开始战斗，进入战斗界面
	public void playGame(){
		// Called before the ownership check, so the copied keys are written even when no scene
		// loads.
		saveGunProperty ();
		if (PlayerPrefs.GetInt ("Mode") == 0) {			//剧情模式
			if (PlayerPrefs.GetInt ("gun" + gunID) == 1) {		//玩家已经解锁枪才可以进入
				Application.LoadLevel ("scene1");
			}
		} else if (PlayerPrefs.GetInt ("Mode") == 1) {		//无尽模式
			if (PlayerPrefs.GetInt ("gun" + gunID) == 1) {		//玩家已经解锁枪才可以进入
				Application.LoadLevel ("wujin");
			}
		}
	}
//	玩家购买血量的上限
	public void bloodBuy(){
		// Each purchase adds 10, so from 290 one more buy reaches bloodMax, 300, and 295 would
		// reach 305.
		if (curveblood < bloodMax) {							//最大上限为300
			// With money at 2500 and a bloodPrice of 1000, a purchase leaves 1500 and adds 10
			// blood.
			if(money>=bloodPrice){						//当玩家的钱大于血量价格的时候才可以购买
				money-=bloodPrice;						//更新钱的信息
				PlayerPrefs.SetInt("gold",money);
				curveblood+=10;							//当前血量加10
				PlayerPrefs.SetInt("blood",curveblood);		//更新血量信息
				bloodUpdate();
				showsgold ();
			}
		}
	}
// 更新画面
	public void bloodUpdate(){									
		// curveblood converts to float for the division, so 150 out of 300 fills 0.5.
		uiblood.fillAmount = curveblood / bloodMax;
	}
//显示金币
	public void showsgold() {
		uigold.text = string.Empty + money;
	}
//玩家选择枪械的时候  左右切屏
	public void zuoGunSelect(){									//选择枪的时候   当前枪械的时候左切枪械
		// Clamped at 0; all displays are redrawn even when gunID does not change.
		if(gunID>0){
			gunID--;
		}else{
			gunID=0;
		}
		curveGun ();
		gunName ();
		curveGunPrice ();
		curveGunSilver ();
		curveGunGolden ();
	}
	public void youGunSelect(){
		// The upper bound of 6 matches the seven prices and names.
		if(gunID<6){
			gunID++;
		}else{
			gunID=6;
		}
		curveGun ();
		gunName ();
		curveGunPrice ();
		curveGunSilver ();
		curveGunGolden ();
	}
	public void curveGun(){
		for (int i = 0; i < gunPicture.Length; i++) {
			// Only the picture at gunID stays active.
			if (i == gunID) {
				gunPicture[i].SetActive(true);
			}else{
				gunPicture[i].SetActive(false);
			}
		}
	}
	public void curveGunPrice(){
		uiCurveGunPrice.text=IntCurveGunPrice[gunID]+string.Empty;
	}
	public void buyGun(){							//购买相应枪械
		// A successful buy sets "gun"+gunID to 1, which uiifgun, the upgrades and playGame check.
		if(money>=IntCurveGunPrice[gunID]){
			money-=IntCurveGunPrice[gunID];			//价格减
			PlayerPrefs.SetInt("gold",money);		//信息更新
			PlayerPrefs.SetInt("gun"+gunID,1);
			showsgold();
		}
	}
	public void uiifgun(){							// 测试当前枪是否含有，如果含有则显示装弹，否则显示购买类似
		// An unset key reads 0, so guns not yet bought show uiifGun[0] and owned ones show
		// uiifGun[1].
		if(PlayerPrefs.GetInt("gun"+gunID)==0){
			uiifGun[0].gameObject.SetActive(true);
			uiifGun[1].gameObject.SetActive(false);
		}else if(PlayerPrefs.GetInt("gun"+gunID)==1){
			uiifGun[1].gameObject.SetActive(true);
			uiifGun[0].gameObject.SetActive(false);
		}
	}
	public void gunName(){							//枪的名字
		switch(gunID){
		case 0:
			uiGunName.text="M21";
			break;
		case 1:
			uiGunName.text="SVD";
			break;
		case 2:
			uiGunName.text="PSG-1";
			break;
		case 3:
			uiGunName.text="M40";
			break;
		case 4:
			uiGunName.text="AS50";
			break;
		case 5:
			uiGunName.text="M82";
			break;
		case 6:
			uiGunName.text="EAGLE-EYE";
			break;
		}
	}
	public void initializeCurveGun(){				//已经升级过的数值还给Curve,显示数据的初始化
		// Keys are "gunProperty" plus gunID plus the stat index, so gunProperty31 is gun 3's rate
		// level. The upgrade methods write the same keys.
		curveGunDamageMin=new int[]{PlayerPrefs.GetInt("gunProperty00"),
									PlayerPrefs.GetInt("gunProperty10"),
									PlayerPrefs.GetInt("gunProperty20"),
									PlayerPrefs.GetInt("gunProperty30"),
									PlayerPrefs.GetInt("gunProperty40"),
									PlayerPrefs.GetInt("gunProperty50"),
									PlayerPrefs.GetInt("gunProperty60")
								};
		curveGunRateoffiMin=new int[]{PlayerPrefs.GetInt("gunProperty01"),
									 PlayerPrefs.GetInt("gunProperty11"),
									 PlayerPrefs.GetInt("gunProperty21"),
									 PlayerPrefs.GetInt("gunProperty31"),
									 PlayerPrefs.GetInt("gunProperty41"),
									 PlayerPrefs.GetInt("gunProperty51"),
									 PlayerPrefs.GetInt("gunProperty61")
								};
		curveGunReloadMin=new int[]{PlayerPrefs.GetInt("gunProperty02"),
									PlayerPrefs.GetInt("gunProperty12"),
									PlayerPrefs.GetInt("gunProperty22"),
									PlayerPrefs.GetInt("gunProperty32"),
									PlayerPrefs.GetInt("gunProperty42"),
									PlayerPrefs.GetInt("gunProperty52"),
									PlayerPrefs.GetInt("gunProperty62")
								};
		curveGunClipcapacityMin=new int[]{PlayerPrefs.GetInt("gunProperty03"),
										  PlayerPrefs.GetInt("gunProperty13"),
										  PlayerPrefs.GetInt("gunProperty23"),
										  PlayerPrefs.GetInt("gunProperty33"),
										  PlayerPrefs.GetInt("gunProperty43"),
										  PlayerPrefs.GetInt("gunProperty53"),
										  PlayerPrefs.GetInt("gunProperty63")
		};
		curveGunZoomMin=new int[]{PlayerPrefs.GetInt("gunProperty04"),
								  PlayerPrefs.GetInt("gunProperty14"),
								  PlayerPrefs.GetInt("gunProperty24"),
								  PlayerPrefs.GetInt("gunProperty34"),
								  PlayerPrefs.GetInt("gunProperty44"),
								  PlayerPrefs.GetInt("gunProperty54"),
								  PlayerPrefs.GetInt("gunProperty64")
		};
	}
	public void curveGunSilver(){					//当前枪最大数值线
		// Silver bars show each cap; gun 0's damage cap of 4 reads gunProperty[3], a 0.5 fill.
		silver[0].fillAmount=gunProperty[curveGunDamageMax[gunID]-1];
		silver[1].fillAmount=gunProperty[curveGunRateoffiMax[gunID]-1];
		silver[2].fillAmount=gunProperty[curveGunReloadMax[gunID]-1];
		silver[3].fillAmount=gunProperty[curveGunClipcapacityMax[gunID]-1];
		silver[4].fillAmount=gunProperty[curveGunZoomMax[gunID]-1];
	}
	public void curveGunGolden(){					//当前枪当前数值线
		// Golden bars show the current levels the same way and are redrawn after each upgrade.
		golden[0].fillAmount=gunProperty[curveGunDamageMin[gunID]-1];
		golden[1].fillAmount=gunProperty[curveGunRateoffiMin[gunID]-1];
		golden[2].fillAmount=gunProperty[curveGunReloadMin[gunID]-1];
		golden[3].fillAmount=gunProperty[curveGunClipcapacityMin[gunID]-1];
		golden[4].fillAmount=gunProperty[curveGunZoomMin[gunID]-1];
	}
	public void curveGunDamageUpgrade(){			//当前枪各项属性的提升
		// Requires the gun to be owned and its level to be below the cap. A damage upgrade costs
		// 600, raises for example level 3 to 4, and is saved under "gunProperty" plus gunID plus
		// "0".
		if(PlayerPrefs.GetInt("gun"+gunID)==1 && curveGunDamageMin[gunID]!=curveGunDamageMax[gunID]){			//当前枪已经拥有  并且当前枪不为最大值
			if(money>=propertyUpgradeMoney[0]){									//玩家金钱大于升级价格
				money-=propertyUpgradeMoney[0];									//玩家金钱减少
				PlayerPrefs.SetInt("gold",money);								//玩家信息更新
				curveGunDamageMin[gunID]+=1;									//当前枪增加一
				PlayerPrefs.SetInt("gunProperty"+gunID+"0",curveGunDamageMin[gunID]);	//更新当前枪的信息
				showsgold();
				curveGunGolden();
			}
		}
	}
	public void curveGunRateoffiUpgrade(){
		// Same pattern for rate, at price index 1 and key suffix 1. The reload, clip and zoom
		// methods below use indices and suffixes 2, 3 and 4.
		if(PlayerPrefs.GetInt("gun"+gunID)==1 && curveGunRateoffiMin[gunID]!=curveGunRateoffiMax[gunID]){			//已经拥有
			if(money>=propertyUpgradeMoney[1]){				//钱数大于升级价格
				money-=propertyUpgradeMoney[1];	
				PlayerPrefs.SetInt("gold",money);
				curveGunRateoffiMin[gunID]+=1;
				PlayerPrefs.SetInt("gunProperty"+gunID+"1",curveGunRateoffiMin[gunID]);
				showsgold();
				curveGunGolden();
			}
		}
	}
	public void curveGunReloadUpgrade(){
		if(PlayerPrefs.GetInt("gun"+gunID)==1 && curveGunReloadMin[gunID]!=curveGunReloadMax[gunID]){			//已经拥有
			if(money>=propertyUpgradeMoney[2]){				//钱数大于升级价格
				money-=propertyUpgradeMoney[2];	
				PlayerPrefs.SetInt("gold",money);
				curveGunReloadMin[gunID]+=1;
				PlayerPrefs.SetInt("gunProperty"+gunID+"2",curveGunReloadMin[gunID]);
				showsgold();
				curveGunGolden();
			}
		}
	}
	public void curveGunClipcapacityUpgrade(){
		if(PlayerPrefs.GetInt("gun"+gunID)==1 && curveGunClipcapacityMin[gunID]!=curveGunClipcapacityMax[gunID]){			//已经拥有
			if(money>=propertyUpgradeMoney[3]){				//钱数大于升级价格
				money-=propertyUpgradeMoney[3];	
				PlayerPrefs.SetInt("gold",money);
				curveGunClipcapacityMin[gunID]+=1;
				PlayerPrefs.SetInt("gunProperty"+gunID+"3",curveGunClipcapacityMin[gunID]);
				showsgold();
				curveGunGolden();
			}
		}
	}
	public void curveGunZoomUpgrade(){
		if(PlayerPrefs.GetInt("gun"+gunID)==1 && curveGunZoomMin[gunID]!=curveGunZoomMax[gunID]){			//已经拥有
			if(money>=propertyUpgradeMoney[4]){				//钱数大于升级价格
				money-=propertyUpgradeMoney[4];	
				PlayerPrefs.SetInt("gold",money);
				curveGunZoomMin[gunID]+=1;
				PlayerPrefs.SetInt("gunProperty"+gunID+"4",curveGunZoomMin[gunID]);
				showsgold();
				curveGunGolden();
			}
		}
	}
	public void saveGunProperty(){						//保存当前最新的枪的信息
		// Reads the stored levels rather than the arrays. It copies the selected gun's five levels
		// into keys that do not depend on gunID, and stores gunId itself.
		PlayerPrefs.SetInt ("gunPropertyDamage",PlayerPrefs.GetInt("gunProperty"+gunID+"0"));
		PlayerPrefs.SetInt ("gunPropertyRateoffi",PlayerPrefs.GetInt("gunProperty"+gunID+"1"));
		PlayerPrefs.SetInt ("gunPropertyReload",PlayerPrefs.GetInt("gunProperty"+gunID+"2"));
		PlayerPrefs.SetInt ("gunPropertyClipcapacity",PlayerPrefs.GetInt("gunProperty"+gunID+"3"));
		PlayerPrefs.SetInt ("gunPropertyZoom",PlayerPrefs.GetInt("gunProperty"+gunID+"4"));
		PlayerPrefs.SetInt ("gunId", gunID);
	}
	//	开关
	public void guankai(){
		// A stored 0 sets every UIPlaySound to 0.7 and the source to 1, and 1 mutes them; any
		// other value changes nothing.
		if(PlayerPrefs.GetInt("sound")==0){
			for(int i=0;i<shengyin.Length;i++){
				shengyin[i].volume=0.7f;
			}
			AudioSourceObj.volume=1;
		}else if(PlayerPrefs.GetInt("sound")==1){
			for(int i=0;i<shengyin.Length;i++){
				shengyin[i].volume=0;
			}
			AudioSourceObj.volume=0;
		}
	}
}
