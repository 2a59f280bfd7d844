using UnityEngine;

public enum aimoveState { aimoveStateOne, aimoveStateTwo, aibossMoveStateOne }

/// <summary>
/// Waypoint-driven enemy: each frame moveState steps a small state machine held in
/// aimoveStateOneAction, walking between moveCoord points and then looping guard poses. A value
/// outside the handled range, such as the -2 set on death, matches no branch, so the enemy stops
/// moving.
/// </summary>
public class aiMove : MonoBehaviour {

	//autorotate  motion transition sign
	private int dongzuob=1;
	//other script call setting up AI state
	public aimoveState aimovestate;
	//define AI move speed
	public float moveSpeed;
	//find coordinate point
	public GameObject moveParent;
	//storage coordinate point
	public Transform[] moveCoord;
	//find sub object for parent
	public string childName;
	//horizontal needs number of coordinate points
	public GameObject[] weizhi;
	//curve one for the first time the action movement
	public int aimoveStateOneAction;
	//curve one should stay in the time for the first time
	public float aimoveStateOneTime;
	//curve a special action on stage
	public float aimoveStateThreeInt;
	//curve a special action on stage
	public int curveAimoveStateThreeInt;
	//AI Boss attack actions
	public string bossAction;
	//AI Boss walk
	public string bossActionWalk;
	//define motion
	public string strMotion;
	// Use this for initialization
	void Start () {
	
	}
	//AI movement custom settings
	public void initializeaiMove()
	{
		// Order matters: fixedDot reads moveCoord[0], so registration must fill the array first.
		registration();
		fixedDot();
		// Speed is copied once here, so later changes to aiSpeed do not reach an enemy already
		// initialized.
		moveSpeed=gameObject.GetComponent<aiProperty>().aiSpeed;

	}
	// Update is called once per frame
	void Update () {
		// Runs every frame, including before initializeaiMove; until then moveCoord is unset and
		// any waypoint branch would fail.
		moveState();
	}
	//found move coordinate parent
	public void registration()
	{
		// The array is sized by the total child count, so every child is expected to follow the
		// numbered naming below.
		moveCoord=new Transform[moveParent.transform.childCount];

		for(int a=0;a<moveParent.transform.childCount;a++)
		{
			// Children are looked up by childName plus a two-digit index, e.g. index 3 gives
			// childName + "03". A child missing from that sequence leaves a null slot.
			moveCoord[a]=moveParent.transform.FindChild(childName+string.Format("{0:D2}",a));
		}
	}
	//fixed point
	public void fixedDot()
	{
		// Snaps the enemy onto the first waypoint so each route starts from the same place.
		gameObject.transform.position=moveCoord[0].position;
	}
	//according to different method for mobile AI
	public void moveState()
	{
		// State one: walk waypoints 1 to 3, then alternate two guard poses every 2 seconds. It
		// needs at least 4 waypoints.
		if(aimovestate==aimoveState.aimoveStateOne)
		{
			//two storey building a AI run
			if(aimoveStateOneAction==0)
			{
				//the first floor has two picture AI
				transform.LookAt (moveCoord [1]);
				// Arrival is within 1 unit rather than an exact match, because a frame step of
				// moveSpeed*deltaTime can overshoot the point.
				if(Vector3.Distance(transform.position,moveCoord[1].position)<1)
				{
					aimoveStateOneAction=1;
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					// dongzuob flips on each phase change, so each animation is started once per
					// phase instead of every frame. Each branch tests the value the previous phase
					// left behind.
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"pao");
						strMotion="pao";
						dongzuob=0;
					}
				}
			}//AI to the second floor
			else if(aimoveStateOneAction==1)
			{
				transform.LookAt(moveCoord[2]);
				if(Vector3.Distance(transform.position,moveCoord[2].position)<1)
				{
					aimoveStateOneAction=2;	
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==0)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"pao");
						strMotion="pao";
						dongzuob=1;
					}
				}
			}//AI on the journey stop
			else if(aimoveStateOneAction==2)
			{
				transform.LookAt(moveCoord[3]);
				if(Vector3.Distance(transform.position,moveCoord[3].position)<1)
				{
					aimoveStateOneAction=3;		
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"pao");
						strMotion="pao";
						dongzuob=0;
					}
				}
			}//guard ready to shoot player loop
			else if(aimoveStateOneAction==3)
			{
				// Only the "man1" child turns toward the player's "kd" point for the current small
				// level, while the body keeps its route heading.
				transform.FindChild("man1").LookAt(cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].FindChild("kd").position);
				
				aimoveStateOneTime += Time.deltaTime;
				if(aimoveStateOneTime>2)
				{
					// The timer is reset before switching, so states 3 and 4 each last just over 2
					// seconds in turn.
					aimoveStateOneTime=0;
					aimoveStateOneAction=4;	
				}
				else
				{
					if(dongzuob==0)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zhandun");
						
						strMotion="zhandun";
						dongzuob=1;
					}
				}
			}//guards do not shoot
			else if(aimoveStateOneAction==4)
			{
				transform.FindChild("man1").LookAt(cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].FindChild("kd").position);
				aimoveStateOneTime += Time.deltaTime;
				if(aimoveStateOneTime>2)
				{
					aimoveStateOneTime=0;
					aimoveStateOneAction=3;	
				}
				else
				{
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"dunzhan");
						strMotion="dunzhan";
						dongzuob=0;
					}
				}
			}
		}//AI curve motion tw
		else if(aimovestate==aimoveState.aimoveStateTwo)
		{
			//AI started from second floor
			if(aimoveStateOneAction==0)
			{
				transform.LookAt(moveCoord[1]);
				if(Vector3.Distance(transform.position,moveCoord[1].position)<1)
				{
					aimoveStateOneAction=1;
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zou");
						strMotion="zou";
						dongzuob=0;
					}
				}
			}
			//AI sixty-five run to the first floor
			else if(aimoveStateOneAction==1)
			{
				transform.LookAt(moveCoord[2]);
				if(Vector3.Distance(transform.position,moveCoord[2].position)<1)
				{
					aimoveStateOneAction=2;	
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==0)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zou");
						strMotion="zou";
						dongzuob=1;
					}
				}
			}//at the end of the journey
			else if(aimoveStateOneAction==2)
			{
				transform.LookAt(moveCoord[3]);
				if(Vector3.Distance(transform.position,moveCoord[3].position)<1)
				{
					aimoveStateOneAction=3;		
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zou");
						strMotion="zou";
						dongzuob=0;
					}
				}
			}//Guard question if the first floor has player
			else if(aimoveStateOneAction==3)
			{
				transform.FindChild("man1").LookAt(cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].FindChild("kd").position);
				aimoveStateOneTime += Time.deltaTime;
				// The timer is not reset here. State 4 clears it only on arrival, so state 5
				// starts its count from zero.
				if(aimoveStateOneTime>4)
				{
					aimoveStateOneAction=4;	
				}
				else
				{
					if(dongzuob==0)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zhanlisheji");
						strMotion="zhanlisheji";
						dongzuob=1;
					}
				}
			}//Guard to the second floor to see
			else if(aimoveStateOneAction==4)
			{
				// The "man1" aim offset is reset before walking, so the pose from aiming does not
				// skew the walk.
				transform.FindChild("man1").localPosition=new Vector3(0,0,0);
				transform.FindChild("man1").localRotation=Quaternion.Euler(0,0,0);
				transform.LookAt(moveCoord[4]);
				if(Vector3.Distance(transform.position,moveCoord[4].position)<1)
				{
					aimoveStateOneTime=0;
					aimoveStateOneAction=5;	
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zou");
						strMotion="zou";
						dongzuob=0;
					}
				}
			}//guarding on the second floor to ask if there's anyone
			else if(aimoveStateOneAction==5)
			{
				transform.FindChild("man1").LookAt(cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].FindChild("kd").position);
				aimoveStateOneTime += Time.deltaTime;
				if(aimoveStateOneTime>4)
				{
					aimoveStateOneAction=6;	
				}
				else
				{
					if(dongzuob==0)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zhanlisheji");
						strMotion="zhanlisheji";
						dongzuob=1;
					}
				}
			}//Guard to the third floor to see
			else if(aimoveStateOneAction==6)
			{
				transform.FindChild("man1").localPosition=new Vector3(0,0,0);
				transform.FindChild("man1").localRotation=Quaternion.Euler(0,0,0);
				transform.LookAt(moveCoord[5]);
				if(Vector3.Distance(transform.position,moveCoord[5].position)<1)
				{
					aimoveStateOneTime=0;
					aimoveStateOneAction=7;	
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zou");
						strMotion="zou";
						dongzuob=0;
					}
				}
			}//guarding in the third floor
			else if(aimoveStateOneAction==7)
			{
				transform.FindChild("man1").LookAt(cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].FindChild("kd").position);
				aimoveStateOneTime += Time.deltaTime;
				if(aimoveStateOneTime>4)
				{
					aimoveStateOneAction=8;	
				}
				else
				{
					if(dongzuob==0)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zhanlisheji");
						strMotion="zhanlisheji";
						dongzuob=1;
					}
				}
			}
			//Guard to the second floor
			else if(aimoveStateOneAction==8)
			{
				transform.FindChild("man1").localPosition=new Vector3(0,0,0);
				transform.FindChild("man1").localRotation=Quaternion.Euler(0,0,0);
				transform.LookAt(moveCoord[4]);
				if(Vector3.Distance(transform.position,moveCoord[4].position)<1)
				{
					aimoveStateOneTime=0;
					aimoveStateOneAction=9;	
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zou");
						strMotion="zou";
						dongzuob=0;
					}
				}
			}
			//guarding in the second floor
			else if(aimoveStateOneAction==9)
			{
				transform.FindChild("man1").LookAt(cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].FindChild("kd").position);
				aimoveStateOneTime += Time.deltaTime;
				if(aimoveStateOneTime>4)
				{
					aimoveStateOneAction=10;	
				}
				else
				{
					if(dongzuob==0)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zhanlisheji");
						strMotion="zhanlisheji";
						dongzuob=1;
					}
				}
			}//Guard to the first floor
			else if(aimoveStateOneAction==10)
			{
				transform.FindChild("man1").localPosition=new Vector3(0,0,0);
				transform.FindChild("man1").localRotation=Quaternion.Euler(0,0,0);
				transform.LookAt(moveCoord[3]);
				if(Vector3.Distance(transform.position,moveCoord[3].position)<1)
				{
					aimoveStateOneTime=0;
					// Returning to state 3 closes the patrol loop so it repeats.
					aimoveStateOneAction=3;	
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,"zou");
						strMotion="zou";
						dongzuob=0;
					}
				}
			}
		}
		//special moves
		else if(aimovestate==aimoveState.aibossMoveStateOne)
		{
			//two storey building a AI run
			if(aimoveStateOneAction==0)
			{
				//the first floor has two picture AI
				transform.LookAt (moveCoord [1]);
				if (Vector3.Distance (transform.position, moveCoord [1].position) < 1) {
					aimoveStateOneAction = 1;
				} else {
					gameObject.transform.Translate (0, 0, moveSpeed * Time.deltaTime);
					if (dongzuob == 1) {
						dongzuoManager.dongzuomanager.AIplay (gameObject, bossActionWalk);
						strMotion = bossActionWalk;
						dongzuob = 0;
					}
				}
			}//AI to the end of the journey
			else if(aimoveStateOneAction==1)
			{
				transform.LookAt(moveCoord[2]);
				if(Vector3.Distance(transform.position,moveCoord[2].position)<1)
				{
					aimoveStateOneAction=2;	
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if (dongzuob == 0) {
						dongzuoManager.dongzuomanager.AIplay (gameObject, bossActionWalk);
						strMotion = bossActionWalk;
						dongzuob = 1;
					}
				}
			}//AI into the AI loop state
			else if (aimoveStateOneAction == 2) {
				transform.LookAt (moveCoord [3]);
				if (Vector3.Distance (transform.position, moveCoord [3].position) < 1) {
					aimoveStateOneAction = 3;
				} else {
					gameObject.transform.Translate (0, 0, moveSpeed * Time.deltaTime);
					if (dongzuob == 1) {
						dongzuoManager.dongzuomanager.AIplay (gameObject, bossActionWalk);
						strMotion = bossActionWalk;
						dongzuob = 0;
					}
				}
			}
			//point three POINT FOUR five
			else if (aimoveStateOneAction == 3) {
				transform.FindChild("man1").LookAt(cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].FindChild("kd").position);
				aimoveStateOneTime += Time.deltaTime;
				if (aimoveStateOneTime > 4) {
					//running toward three points point four point five
					curveAimoveStateThreeInt=Random.Range(4,moveCoord.Length);
					aimoveStateOneTime = 0;
					aimoveStateOneAction = 4;
				} else {
					if (dongzuob == 0) {
						dongzuoManager.dongzuomanager.AIplay (gameObject, bossAction);
						strMotion = bossAction;
						dongzuob = 1;
					}
				}
			}
			//running toward three points point four point five
			else if(aimoveStateOneAction==4)
			{
				transform.FindChild("man1").localPosition=new Vector3(0,0,0);
				transform.FindChild("man1").localRotation=Quaternion.Euler(0,0,0);
				transform.LookAt(moveCoord[curveAimoveStateThreeInt]);
				if(Vector3.Distance(transform.position,moveCoord[curveAimoveStateThreeInt].position)<1)
				{
					aimoveStateOneTime=0;
					// dongzuob is forced to 0 so the attack animation in state 5 starts even when
					// the walk left the flag at 0.
					dongzuob=0;
					aimoveStateOneAction=5;	
				}
				else{
					gameObject.transform.Translate(0,0,moveSpeed*Time.deltaTime);
					if(dongzuob==1)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,bossActionWalk);
						strMotion=bossActionWalk;
						dongzuob=0;
					}
				}

			}
			//Guard three points point four point five
			else if(aimoveStateOneAction==5)
			{
				transform.FindChild("man1").LookAt(cameraPointManager.camerapointManager.smallLevelPoint[gameManager.gamemanager.littleLevelNumber].FindChild("kd").position);
				aimoveStateOneTime += Time.deltaTime;
				if(aimoveStateOneTime>4)
				{
					
					//three points point four point five
					if(curveAimoveStateThreeInt==4)
					{
						//four points to two points
						int pick=Random.Range(4,6);
						if(pick==4)
						{
							curveAimoveStateThreeInt=3;
						}
						else if(pick==5)
						{
							curveAimoveStateThreeInt=5;
						}
					}
					else if(curveAimoveStateThreeInt==5)
					{
						//point five three-point four
						int pick=Random.Range(3,5);
						if(pick==3)
						{
							curveAimoveStateThreeInt=3;
						}
						else if(pick==4)
						{
							curveAimoveStateThreeInt=4;
						}
					}
					else if(curveAimoveStateThreeInt==3)
					{
						//three points point four point five
						int pick=Random.Range(4,6);
						if(pick==4)
						{
							curveAimoveStateThreeInt=4;
						}
						else if(pick==5)
						{
							curveAimoveStateThreeInt=5;
						}
					}
					aimoveStateOneTime=0;
					aimoveStateOneAction=4;	
				}
				else
				{
					if(dongzuob==0)
					{
						dongzuoManager.dongzuomanager.AIplay(gameObject,bossAction);
						strMotion=bossAction;
						dongzuob=1;
					}
				}
			}
		}
	}
}
