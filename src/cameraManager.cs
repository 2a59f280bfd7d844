using UnityEngine;

/// <summary>
/// Switches between the main camera and the scope camera, and handles scope zoom by mouse on
/// Windows or by touch zones on Android.
/// </summary>
public class cameraManager : MonoBehaviour {
	//camera management:1. Shooting mode
	public GameObject cameramanagerself;

	//positioning of camera parent script
	public 	static cameraManager cameramanager;
	//by default the main map
	public 	Camera 			mianCamera;
	//shot mode
	public 	Camera 		secondaryCamera;
	//pan the camera
	public 	Camera   		heiping;
	//open gun mode mapping
	public GameObject 	checkModeMap;
	//PAUSE region
	public  Rect       			zantingqu;
	//shooting mouse region
	public  Rect       			shootScope;
	//focal length region
	public  Rect       			focalLengthScope;
	//the android began from the hour
	public  Vector3    androidBeganDownV;
	//1.move 2.shoot3pause on android
	public  int    			androidInt;

	//zoom maximum
	public   float 			jiazaijiaoju;
	//tap closing on the point of launch
	public 	Vector3 				j;
	//1. move the second map speed
	public 	float 			cameraMoveSpeed;
	//open camera zoom until flag
	public bool 				cameraZoom;
	//zoom threshold
	public 	float 			jijuzhi;
	//cameraspeed
	public float				secondaryCameraMoveSpeed;

	public GameObject 		cameraPointManagerObj;

	public GameObject 		gameManagerObbj;
	// Use this for initialization
	void Start () {
		// The static instance is set in Start, not Awake, so other scripts reading it in their own
		// Start may find it unset.
		cameramanagerself=gameObject;
		//positioning of the camera parent script
		cameramanager=this;
		//paused area of mouse mobile events (developed district)
		section ();
	}
	//zones: define the area of a function UN
	public void section()
	{
		//here only mobile inadvertently opened the application code
		if(Application.platform == RuntimePlatform.Android)
		{
			//open the developed region
			shootScope=new	 Rect(0,0,Screen.width*0.08f,Screen.height*0.75f);
			//Zoom area android
			focalLengthScope=new Rect(Screen.width*0.75f,0,Screen.width*0.25f,Screen.height*0.25f);
			//open PAUSE on Android
			zantingqu=new Rect(0,Screen.height*0.75f,Screen.width*0.17f,Screen.height);
			
		}
		//here mouse to open code
		else if(Application.platform==RuntimePlatform.WindowsPlayer)
		{
		}
	}
	// Update is called once per frame
	void Update () {
		//open and switch called camera code
		cameraSwitchover();
		//in the open gun mode camera to get close loop
		if(gameManager.gamemanager.gamestate==gameState.sniperModeOpen)
		{
			//pan the camera codes
			cameraMove();
		}
	}
	//opened and switch called camera code
	public void cameraSwitchover()
	{

		if(gameManager.gamemanager.gamestate==gameState.sniperModeOpen)//the mirror opened, click on  and switch to the screen
		{
			if(Application.platform == RuntimePlatform.WindowsPlayer)
			{
				// Clicks in the pause zone must not close the scope.
				if (zantingqu.Contains (Input.mousePosition)) {
					return;
				}
				if(Input.GetMouseButtonDown(0))
				{
					//shot the sound off
					yinxiaoManager.yinxiaomanager.kaijing();
					checkModeMap.SetActive(false);//set the flag show whether the mirror mode map is active
					mianCamera.gameObject.SetActive(true);//turn on the screen
					secondaryCamera.gameObject.SetActive(false);//Shut down the mirror mode
					heiping.gameObject.SetActive(false);//Shut down the mirror Mode Map
					repetitionSecondaryCameraMoveSpeed();//preserved the speed of recovery of the mirror mode camera moving zoom ability
					//open gun mode camera status is set to exit this status switches
					gameManager.gamemanager.gamestate=gameState.sniperModeClose;
				}
			}
			else if(Application.platform == RuntimePlatform.Android)
			{
				//count the number of touch the screen the members <the second>> 0)
				if(Input.touchCount>0)
				{
					//when the first touch the screen is called began press criteria take turns waiting for code to perform functions for (phaseBegan);
					if(Input.GetTouch(0).phase==TouchPhase.Began)
					{
						// A touch in the zoom corner fires only when shejikaiguan is 2; the drag
						// zone and plain taps are told apart for the later Moved and Ended phases.
						if(focalLengthScope.Contains(Input.GetTouch(0).position))
						{
							//zoom UI off the other possibility of actuation hand
							if(playerManager.playermanager.shejikaiguan==2)
							{
								playerManager.playermanager.shejisuanfa();
							}
						}
						//the first is to call touch the developed district
						else if(shootScope.Contains (Input.GetTouch(0).position))
						{
							//remember to for the first hour
							androidBeganDownV=Input.GetTouch(0).position;
							//there's also a 1 to 2 development
							androidInt=2;

						}
						//taps and drag this code for the first hour to record in a normal open region
						else
						{
							//remember to for the first hour
							androidBeganDownV=Input.GetTouch(0).position;
							//take place at 1moveandroid
							androidInt=0;
						}

					}
					
					
				}
				//android touch the screen after a mobile moving code
				if(Input.touchCount>0)
				{
					//take place at the first hour to follow for the code coordinates
					if(Input.GetTouch(0).phase==TouchPhase.Moved)
					{
						// A vertical drag of more than 20 pixels from the start point in the zoom
						// strip changes zoom by 0.1 each frame it holds, clamped to
						// 0..jiazaijiaoju. Dragging down lowers jijuzhi, which widens the field of
						// view.
						Vector3 	movedPosition=Input.GetTouch(0).position;
						//developed region referred to only have to start from the open gap zone, but also consider the shooting state on code
						if(androidInt==2)//the android coordinates dropped sites moving down 20 pixel far-sightedness
						{
							//the first hour when mobile down until it reaches to the pixel far-sighted decreased
							if(androidBeganDownV.y-movedPosition.y >20)
							{
								//the cameraview Angle becomes smaller
								jijuzhi-=0.1f;
								if(jijuzhi<=0)
								{
									jijuzhi=0;
								}
							}
							//when from the bottom up for the first hour onto the mobile phone coordinates dropped 20 pixels points far-sighted augment
							if(androidBeganDownV.y-movedPosition.y<-20)
							{
								//took place and the camera becomes Angle is in increasing order
								jijuzhi+=0.1f;
								if(jijuzhi>=jiazaijiaoju)
								{
									jijuzhi=jiazaijiaoju;
								}
							}
						}
					}
				}
				//gesture moving android touch screen release when calling the code
				if(Input.touchCount>0)
				{
					//take place at bounced from the third code
					if(Input.GetTouch(0).phase==TouchPhase.Ended)
					{
						//take place at the first hour to support the code for a new coordinates
						Vector3 endedPosition=Input.GetTouch(0).position;
						//when for the first hour to a bullet in a hour normal region developed district cluster with no signs of shifting for ebay if you want to open the code
						if(androidInt==0)
						{
							//when the distance for the first hour of action is 0, open gun mode away to the bullet
							if(Vector3.Distance (endedPosition,androidBeganDownV)==0)
							{
								//shot the sound off
								yinxiaoManager.yinxiaomanager.kaijing();
								checkModeMap.SetActive(false);//set the flag show whether the mirror mode map is active
								mianCamera.gameObject.SetActive(true);//turn on the screen
								secondaryCamera.gameObject.SetActive(false);//Shut down the mirror mode
								heiping.gameObject.SetActive(false);//Shut down the mirror Mode Map
								UIManager.uiManager.zhujiemian.SetActive(true);
								gameManager.gamemanager.gamestate=gameState.sniperModeClose;
							}
						}
						//did not show the flag when the first hour and developed district to give up in advance
						else if(androidInt==2)
						{

						}
					}
					
				}
				//count the number of touch the screen mainly to prevent the finger touch the screen is a
				if(Input.touchCount>1)
				{
					//when the first touch the screen is called began press criteria take turns waiting for code to perform functions for (phaseBegan);
					if(Input.GetTouch(1).phase==TouchPhase.Began)
					{
						// A second finger can fire or start a zoom drag while the first keeps
						// aiming.
						if(focalLengthScope.Contains(Input.GetTouch(1).position))
						{
							//zoom UI off the other possibility of actuation hand
							if(playerManager.playermanager.shejikaiguan==2)
							{
								playerManager.playermanager.shejisuanfa();
							}
						}
						//the first is to call touch the developed district
						else if(shootScope.Contains (Input.GetTouch(1).position))
						{
							//remember to for the first hour
							androidBeganDownV=Input.GetTouch(1).position;
							//there's also a 1 to 2 development
							androidInt=2;
							
						}
					}
					
					
				}
			}
		}
		else if(gameManager.gamemanager.gamestate==gameState.sniperModeClose)//When the sight, click on switch to the mirror image
		{
			if(Application.platform == RuntimePlatform.WindowsPlayer)
			{
				if(Input.GetMouseButtonDown(0))
				{
					cameraZoom=true;//saiin the open gun mode of camera tappan close loop
					checkModeMap.SetActive(true);//set the flag show the mirror mode
					dianzhuanhuan(Input.mousePosition);//the camera launch view Angle
					//shot the sound open
					yinxiaoManager.yinxiaomanager.kaijing();
					mianCamera.gameObject.SetActive(false);//Shut down the screen
					secondaryCamera.gameObject.SetActive(true);//turn on the mirror mode
					heiping.gameObject.SetActive(false);
					//enter flag into the lens after the recording of the current state
					gameManager.gamemanager.gamestate=gameState.sniperModeOpen;
				}

			}
			else if(Application.platform==RuntimePlatform.Android)
			{
				//count the number of touch the screen mainly to prevent the finger touch the screen is a
				if(Input.touchCount>0)
				{
					//when the first touch the screen is called began press criteria take turns waiting for code to perform functions for (phaseBegan);
					if(Input.GetTouch(0).phase==TouchPhase.Began)
					{
						//start the first hour for verification into the PAUSE button width code
						if(zantingqu.Contains (Input.GetTouch(0).position))
						{
							// Pausing stops time with timeScale 0 and sets pauseId, which stops
							// the Ended handler below from reopening the scope.
							Adunion4Unity.Instance.showInterstitialAd("gamepause");
							yinxiaoManager.yinxiaomanager.anniuzanting();
							UIManager.uiManager.pauseId=1;
							UIManager.uiManager.zhujiemian.SetActive(false);
							UIManager.uiManager.zantingjiemian.SetActive(true);
							Time.timeScale=0;
							androidInt=4;
							gameManager.gamemanager.gamestate=gameState.gamePause;

						}
						else
						{
							// Touches outside the pause zone return here, so on the Began frame
							// only the pause check runs.
							return;
						}
					}
					
					
				}
				//gesture moving android touch screen release when calling the code
				if(Input.touchCount>0)
				{
					//take place at bounced from the third code
					if(Input.GetTouch(0).phase==TouchPhase.Ended)
					{
						// While paused, a finger lift must not enter the scope.
						if(UIManager.uiManager.pauseId==1)
						{
							return;
						}
						repetitionSecondaryCameraMoveSpeed();//preserved the speed of recovery of the mirror mode camera moving zoom ability

						//shot mode turn on the camera zoom
						cameraZoom=true;
						checkModeMap.SetActive(true);//set the flag show the mirror mode
						mianCamera.gameObject.SetActive(false);//Shut down the screen
						secondaryCamera.gameObject.SetActive(true);//turn on the mirror mode
						heiping.gameObject.SetActive(false);
						UIManager.uiManager.zhujiemian.SetActive(false);
						dianzhuanhuan(Input.GetTouch(0).position);//the camera launch view Angle
						yinxiaoManager.yinxiaomanager.kaijing();
						//enter flag into the lens after the recording of the current state
						gameManager.gamemanager.gamestate=gameState.sniperModeOpen;
					}
					
				}
			}


		}
	}
	//point switch visual code
	public void dianzhuanhuan(Vector3 p)
	{
		// The scope aims at what the main-camera ray through the click hits within 1500 units;
		// with no hit, it keeps its previous rotation.
		Ray 	ray=mianCamera.ScreenPointToRay(p);
		j=p;
		//an abnormal length of visual distance much more logical than a point of code
		RaycastHit[] 		hit=Physics.RaycastAll(ray,1500);
		//1hit is to take the length of an array greater than 0
		if(hit.Length>0)
		{
			// RaycastAll does not sort its results, so hit[0] is not always the nearest hit.
			secondaryCamera.transform.rotation=Quaternion.LookRotation(hit[0].point-mianCamera.transform.position);
		}
	}
	//mobile camera code
	public void cameraMove()
	{
		//turn on the camera zoom state
		if(cameraZoom)
		{
			// Eases secondaryCameraMoveSpeed toward cameraMoveSpeed: 20% of the gap per frame when
			// above it, 50% when below. For example, 90 toward 30 becomes 78 on the first frame.
			secondaryCameraMoveSpeed-=(secondaryCameraMoveSpeed-cameraMoveSpeed)*(cameraMoveSpeed<secondaryCameraMoveSpeed?0.2f:0.5f);
			//after judgment cameraMoveSpeedsecondaryCameraMoveSpeed equal after signs no longer zoom new camera status of
			if(cameraMoveSpeed>=secondaryCameraMoveSpeed)
			{
				cameraMoveSpeed=secondaryCameraMoveSpeed;
			}
			// The field of view is the eased value minus jijuzhi, so a larger jijuzhi zooms in
			// further.
			secondaryCamera.fieldOfView=secondaryCameraMoveSpeed-jijuzhi;
		}
	}
	//preserved the speed of recovery of the mirror mode camera moving zoom ability
	public void repetitionSecondaryCameraMoveSpeed()
	{
		// Resets the scope to a 90-degree view so each opening starts zoomed out and eases in
		// again.
		secondaryCameraMoveSpeed=90;
		secondaryCamera.fieldOfView=secondaryCameraMoveSpeed;

	}
	//set the flag show the mirror mode map turn map
	public void resetMianCamera()
	{
		checkModeMap.SetActive(false);//set the flag show the mirror mode
		mianCamera.gameObject.SetActive(true);//turn on the screen
		secondaryCamera.gameObject.SetActive(false);//Shut down the mirror mode
		heiping.gameObject.SetActive(false);//Shut down the mirror Mode Map
	}
	//initialize the camera in each level
	public void initialcamera()
	{
		//show switch camera zoom to zero
		cameraZoom=false;
		//initialize the camera and you can always return to the original position after open the gun
		secondaryCamera.transform.position=mianCamera.transform.position;
		//initialize camera point of view of the
		secondaryCamera.transform.rotation=mianCamera.transform.rotation;


	}
}
