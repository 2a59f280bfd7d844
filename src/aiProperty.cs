using UnityEngine;

/// <summary>
/// Per-enemy health, reward and death handling. It also shows the aim marker while the scope is
/// closed.
/// </summary>
public class aiProperty : MonoBehaviour {
	//headshot sign
	public bool  isHeadshot;
	//AIduration
	public int  aiBlood; 
	//AI speed
	public float  aiSpeed;
	//platform designates the call
	public int bossbiaozhi;


	//to judge AI death only count code
	private bool kaiguanJiSuanAiBloodDelete;
	//distinguish between ordinary or claser
	public int   fenzhiInt;
	//Whether AI to die
	private bool siwangbool;
	//death time
	private float siwangTime;
	//death mode type
	public GameObject siwangwuti;
	//the action when died on stage
	public string zuodong1;
	//AI bullseye control
	public GameObject  AIcursor;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		//see whether to open AI bullseye control code stand by
		showAIcursor();
		//whether to die disappears after judgment time set
		siwang();
	}
	//AI tale of blood
	public void aiBloodDelete(GameObject obj,string zuodong)
	{
		//blood judgment state
		
		jisuanAiBloodDelete(obj,zuodong );
	}
	//statistics according to the state of the system to death
	public void jisuanAiBloodDelete(GameObject obj,string zuodong)
	{
		// This latch makes the death animation, the headshot count and the pass counter run once
		// per enemy, even if more hits arrive.
		if(!kaiguanJiSuanAiBloodDelete)
		{
			//on the instructions to stop AI death action
			obj.GetComponent<aiMove>().aimoveStateOneAction=(-2);
			//played the AI is dead
			dongzuoManager.dongzuomanager.AIplay(obj,zuodong);
			//headshot bullet kills the current number of people
			if(isHeadshot)
			{
				playerManager.playermanager.headshotNumber++;
				//headshot the status restoration
				isHeadshot=false;
			}
			// Decrements without going below zero; with 0 it stays 0.
			if(gameManager.gamemanager.curveLevelPassNumber>=1)
			{
				gameManager.gamemanager.curveLevelPassNumber--;
			}
			else
			{
				gameManager.gamemanager.curveLevelPassNumber=0;
			}
			kaiguanJiSuanAiBloodDelete=true;
		}
		//statistical AI killed the corresponding number of
		if(enemyManager.enemymanager.sceneAiNumber<=2)
		{
			enemyManager.enemymanager.sceneAiNumber=0;
		}
		else
		{
			enemyManager.enemymanager.sceneAiNumber--;
		}
		//blood judgment according to the state of the system
		if(bossbiaozhi==1)
		{
			// The reward comes from boss flag and fenzhiInt: boss pays 200 gold and 20 time for
			// type 0, or 100 and 10 for type 1; others pay 50 and 5 or 20 and 2. Setting fenzhiInt
			// to -1 pays each enemy only once.
			if(fenzhiInt==0)
			{
				//added gold
				playerManager.playermanager.gold+=200;
				//reality AI wasted time is reduced
				gameManager.gamemanager.timeAlgorithmNamber-=20;
				fenzhiInt=-1;
			}
			else if(fenzhiInt==1)
			{
				//added gold
				playerManager.playermanager.gold+=100;
				//reality AI wasted time is reduced
				gameManager.gamemanager.timeAlgorithmNamber-=10;
				fenzhiInt=-1;
			}
		
		}
		else
		{
			if(fenzhiInt==0)
			{
				//added gold
				playerManager.playermanager.gold+=50;
				//reality AI wasted time is reduced
				gameManager.gamemanager.timeAlgorithmNamber-=5;
				fenzhiInt=-1;
			}
			else if(fenzhiInt==1)
			{
				//added gold
				playerManager.playermanager.gold+=20;
				//reality AI wasted time is reduced
				gameManager.gamemanager.timeAlgorithmNamber-=2;
				fenzhiInt=-1;
			}

		}

		//AI started the judgment of death disappears death code
		siwangbool=true;
	}
	//time to complete death and died AI model remove
	public void siwang()
	{
		// The object is destroyed 1 second after the death clip ends; for example, a 2.5 s clip is
		// removed past 3.5 s.
		if(siwangbool)
		{
			//record time to die
			siwangTime+=Time.deltaTime;
			//death time to reach the purpose of action
			if(siwangTime>siwangwuti.transform.FindChild("man1").GetComponent<Animation>()[zuodong1].clip.length+1)
			{
				//delete object death
				Destroy(siwangwuti);
			}
		}
	}
	//AI open or close cursor
	public void showAIcursor()
	{
		//see if the enemy bullseye control shows that there is not any
		if(gameManager.gamemanager.gamestate!=gameState.sniperModeOpen)
		{
			// The marker faces the main camera and shows only while the scope is not open.
			AIcursor.SetActive(true);
			AIcursor.transform.LookAt(cameraManager.cameramanager.mianCamera.transform.position);

		}
		else
		{
			AIcursor.SetActive(false);

		}
	}
}
