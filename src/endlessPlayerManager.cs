/*
 * Holds the player's gun, ammo, kills, gold and life, and runs scope aiming and firing. Each
 * Update aims the scope object secondaryC while scoped, runs the firing cycle in both sniper
 * states and checks for death. shejikaiguan drives the cycle. In state 2, shoot waits for the "i"
 * key, spends a round and moves to 1. State 1 waits shejitiaozheng seconds and goes back to 2, or
 * to 3 if the clip is empty. State 3 reloads one round at a time, then goes back to 2. Hits are
 * resolved by raycast, and jisuansheji applies damage, gold and time bonuses.
 */
using UnityEngine;

public class endlessPlayerManager : MonoBehaviour
{
		public static endlessPlayerManager endlessplayerManager;
		
		public GameObject secondaryC;												//隶属镜子
		
		public GameObject mianCM;													//枪体
		
		public Vector3 jingtouMove;												//镜头位置

		public int zidantiaozheng; 												//需要进行调整的
	
		public int zidanCurve;													//弹夹弹量
		
		private float shejitime;													//射击时间
	
		public float shejitiaozheng;												//射击所用时间
		
		public float zddhtime;													//换弹时间
	
		private float t;															//暂用计数
	
		public float zidanIntervalAdjust;											//子弹之间的时间
	
		/// <summary>
		/// Starts at 2, so the gun can fire as soon as a sniper state begins.
		/// </summary>
		public int shejikaiguan=2;												//射击开关 当为1 判断子弹够不够 为2射击 为3换弹
	
		private GameObject CurveAIobj;
	
		public int oneselfAttack;													//自身攻击力
	
		public int kill;															//击杀
	
		public int grade;															//页面显示的得分
	
		public int life;															//生命

		public int gold;															//金币
		
		public int lifeMax;															//最大的生命

		void Start ()
		{
				endlessplayerManager = this;
				zidanjiazai ();
		}
		
		void Update ()
		{
				kongzhi ();
				
				if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeOpen || endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeClose)
						shejideng ();
	
				playEmptyBlood ();
		}
		
		void OnGUI ()
		{
		}
	
		/// <summary>
		/// 控制移动
		/// </summary>
		public void kongzhi ()
		{
				if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeOpen) {
		
						// In the editor, the WASD keys turn the scope at 5 degrees per second
						// without angle limits.
						if (Application.platform == RuntimePlatform.WindowsEditor) {
								if (Input.GetKey ("a")) {
										secondaryC.transform.Rotate (0, -5 * Time.deltaTime, 0);
								}
				
								if (Input.GetKey ("d")) {
										secondaryC.transform.Rotate (0, 5 * Time.deltaTime, 0);
								}
				
								if (Input.GetKey ("w")) {
										secondaryC.transform.Rotate (-5 * Time.deltaTime, 0, 0);
								}
				
								if (Input.GetKey ("s")) {
										secondaryC.transform.Rotate (5 * Time.deltaTime, 0, 0);
								}
						}
		
						
						else if (Application.platform == RuntimePlatform.Android) {
								// A new touch sets the reference point. Each moved frame is then
								// measured against the previous frame's position.
								if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) {
										jingtouMove = Input.GetTouch (0).position;
								}
	
								if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeOpen) {
										// Dragging only aims while endlessCameraManager.androidInt
										// is 0.
										if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved && endlessCameraManager.endlesscameraManager.androidInt == 0) {
						
												// A move of more than one pixel turns the scope. The
												// turn only happens while the angle is inside its
												// bounds: pitch between 9.4 and 40, and yaw between
												// 160 and 220. The last step can therefore pass a
												// bound slightly.
												if (Input.GetTouch (0).position.y - jingtouMove.y > 1) {										
														if (secondaryC.transform.localEulerAngles.x > 9.4)//9.4
																secondaryC.transform.Rotate (-5 * Time.deltaTime, 0, 0);
												}
						
												if (Input.GetTouch (0).position.y - jingtouMove.y < -1) {
														if (secondaryC.transform.localEulerAngles.x < 40)//40
																secondaryC.transform.Rotate (5 * Time.deltaTime, 0, 0);
												}
						
												if (Input.GetTouch (0).position.x - jingtouMove.x > 1) {
														if (secondaryC.transform.localEulerAngles.y < (180 + 40))//220
																secondaryC.transform.Rotate (0, 7 * Time.deltaTime, 0);
												}
						
												if (Input.GetTouch (0).position.x - jingtouMove.x < -1) {
														if (secondaryC.transform.localEulerAngles.y > (180 - 20))//160
																secondaryC.transform.Rotate (0, -7 * Time.deltaTime, 0);
												}
					
												// The reference is moved to the current touch so
												// that the next frame reacts only to new movement.
												jingtouMove.y = Input.GetTouch (0).position.y;
														jingtouMove.x = Input.GetTouch (0).position.x;
								
												
										
										}
								}
						}
				}
		}
	
		/// <summary>
		/// 子弹开始
		/// </summary>
		public void zidanjiazai ()
		{
				// Fills the magazine to the capacity set from the saved clip size.
				zidanCurve = zidantiaozheng;
		}
		/// <summary>
		/// 射击时的函数
		/// </summary>
		public void shejideng ()
		{	
				// State 1 is the cooldown between shots. For example, with shejitiaozheng at 1.4,
				// the gun is ready again after 1.4 seconds of frames.
				if (shejikaiguan == 1) {
						if (zidanCurve > 0) {
								shejitime += Time.deltaTime;
								if (shejitime > shejitiaozheng) {
						
										shejitime = 0;
										shejikaiguan = 2;
								}
						} else
								shejikaiguan = 3;
			
				} else if (shejikaiguan == 2) {
						shoot ();
				} else if (shejikaiguan == 3) {
						zidandonghuan ();
				}
		}
	
		/// <summary>
		/// 枪的初始化
		/// </summary>
		public void resetZidan ()
		{
			// Clears the cooldown, makes the gun ready to fire and refills the magazine.
			shejitime = 0;
			
			shejikaiguan = 2;
		
			zidanjiazai ();
		}
		
		/// <summary>
		/// 子弹换类
		/// </summary>
		public void zidandonghuan ()
		{	
				
				// Adds one round every zidanIntervalAdjust / 5 seconds. For example, 0.25 / 5 =
				// 0.05, so 8 rounds take about 0.4 seconds. One more interval then passes before
				// the gun is ready.
				if (zidanCurve < zidantiaozheng) {
						t += Time.deltaTime;
						if (t > zidanIntervalAdjust / 5) {
								// Plays the reload clip once for each round added.
								endlessMusicManager.endlessmusicManager.shengyin [3].GetComponent<AudioSource> ().Play ();
								zidanCurve++;
								t = 0;
						}
			
				} else if (zidanCurve == zidantiaozheng) {
						t += Time.deltaTime;
						if (t > zidanIntervalAdjust / 5) {
								shejikaiguan = 2;
				
								t = 0;
						}			
				}
		}
	
		/// <summary>
		/// shebiao
		/// </summary>
		public void shoot ()
		{		
	
				// A round is spent on each press, whether or not the ray hits.
				if (Input.GetKeyDown ("i")) {
						RaycastHit hit;
				
			
						if (Physics.Raycast (secondaryC.transform.position, secondaryC.transform.TransformDirection (Vector3.forward) * 2000, out hit)) {
								// The head collider "tou" sits eight levels below the enemy root
								// and the body collider "shen" sits five levels below, so the
								// parent chain reaches the object that carries endlessAiMove.
								// Damage only applies while that enemy is in aimoveStateTwo.
								if (hit.transform.name == "tou") {
										CurveAIobj = hit.transform.parent.parent.parent.parent.parent.parent.parent.parent.gameObject;
					
										if (CurveAIobj.GetComponent<endlessAiMove> ().endlessaimoveState == endlessAimoveState.aimoveStateTwo) {
												// A headshot deals a flat 200 damage and passes -1
												// as the death value.
												jisuansheji (CurveAIobj, 200, hit, "zhanlibaotou", -1, "tou");
										}
					
								} else if (hit.transform.name == "shen") {
										CurveAIobj = hit.transform.parent.parent.parent.parent.parent.gameObject;

										if (CurveAIobj.GetComponent<endlessAiMove> ().endlessaimoveState == endlessAimoveState.aimoveStateTwo) {
												// A body hit deals the gun's damage and passes 0 as
												// the death value.
												jisuansheji (CurveAIobj, oneselfAttack, hit, "zhanlisiwang", 0, "shen");
										}
								} else {
										// Any other surface gets an impact mark turned to face
										// along the surface normal.
										GameObject DanHeng = Instantiate (endlessEffectsManager.endlesseffectsManager.danHeng, hit.point, Quaternion.identity)as GameObject;
										
										DanHeng.name = "danheng";
					
										DanHeng.transform.rotation = Quaternion.FromToRotation (Vector3.forward, hit.normal);
								
								}
			
						}
				
						zidanCurve--;
			
						shejikaiguan = 1;
				}
		}
	
		/// <summary>
		/// Only an enemy with health above zero is affected, so a dead enemy pays out no second
		/// reward. For example, health 20 hit for 30 drops to -10 and counts as a kill.
		/// </summary>
		public void jisuansheji (GameObject obj, int diaoxue, RaycastHit tr, string hitPoint, int shuzi, string part)
		{
				if (obj.GetComponent<endlessAiProperty> ().aiBlood > 0) {
			
						obj.GetComponent<endlessAiProperty> ().aiBlood -= diaoxue;
			
			
						if (obj.GetComponent<endlessAiProperty> ().aiBlood <= 0) {
								// The dead enemy's move point goes back into the free pool for
								// later spawns.
								endlessMovePointManager.endlessmovePointManager.movepointobjectList.Add (obj.GetComponent<endlessAiMove> ().moveParent);
				
								kill++;
				
								if (part == "tou") {
										endlessMusicManager.endlessmusicManager.shengyin [4].GetComponent<AudioSource> ().Play ();
										
										endlessUIManager.endlessUiManager.showHeadshot ();

										endlessplayerManager.gold += 10;

										// Lowering elapsed time adds time to the countdown: 10
										// seconds for a headshot and 5 for a body kill.
										endlessGameManager.endlessgameManager.timeAlgorithmNamber -= 10;
								}	else if (part == "shen") {
										endlessplayerManager.gold += 5;

					
										endlessGameManager.endlessgameManager.timeAlgorithmNamber -= 5;
								}

				
								// Hands the death value, the death animation name and the enemy
								// object to endlessAiProperty.
								obj.GetComponent<endlessAiProperty> ().fenzhiInt = shuzi;
				
								obj.GetComponent<endlessAiProperty> ().aiBloodDelete (obj, hitPoint);
				
								obj.GetComponent<endlessAiProperty> ().siwangwuti = obj;
								obj.GetComponent<endlessAiProperty> ().zuodong1 = hitPoint;
						}
			
						// The blood effect is spawned on every hit to a living enemy, whether or
						// not it dies.
						Instantiate (endlessEffectsManager.endlesseffectsManager.penxue, tr.point, Quaternion.identity);
			
			
			
				}
		}
		
		void OnDrawGizmos ()
		{
				Gizmos.color = Color.red;
				// Draws the aiming ray in the editor Scene view.
				Gizmos.DrawRay (secondaryC.transform.position, secondaryC.transform.TransformDirection (Vector3.forward) * 2000);
		}
		

		/// <summary>
		/// Resolves a shot like shoot but without waiting for a key. The gunshot clip plays only
		/// when the ray hits something.
		/// </summary>
		public void shejisuanfa ()
		{
				RaycastHit hit;
						
			
				if (Physics.Raycast (secondaryC.transform.position, secondaryC.transform.TransformDirection (Vector3.forward) * 2000, out hit)) {
						endlessMusicManager.endlessmusicManager.shengyin [2].GetComponent<AudioSource> ().Play ();
									
								if (hit.transform.name == "tou") {
										CurveAIobj = hit.transform.parent.parent.parent.parent.parent.parent.parent.parent.gameObject;
						
										if (CurveAIobj.GetComponent<endlessAiMove> ().endlessaimoveState == endlessAimoveState.aimoveStateTwo) {
												jisuansheji (CurveAIobj, 200, hit, "zhanlibaotou", -1, "tou");
										}
						
								} else if (hit.transform.name == "shen") {
										CurveAIobj = hit.transform.parent.parent.parent.parent.parent.gameObject;
					
										if (CurveAIobj.GetComponent<endlessAiMove> ().endlessaimoveState == endlessAimoveState.aimoveStateTwo) {
												jisuansheji (CurveAIobj, oneselfAttack, hit, "zhanlisiwang", 0, "shen");
										}
								} else {
										GameObject DanHeng = Instantiate (endlessEffectsManager.endlesseffectsManager.danHeng, hit.point, Quaternion.identity)as GameObject;
					
										DanHeng.name = "danheng";
					
										DanHeng.transform.rotation = Quaternion.FromToRotation (Vector3.forward, hit.normal);
					
										
								}
			
				}
				// As in shoot, a round is spent whether or not the ray hits.
				zidanCurve--;
			
				shejikaiguan = 1;
			
		}
		

		
		public void playEmptyBlood ()
		{
				// Runs every frame until it sets gameOver, which also stops the timer-based end in
				// endlessGameManager from firing, so the run's gold is added to the save once.
				if (life <= 0 && endlessGameManager.endlessgameManager.endlessgameState != endlessGameState.gameOver) {
						PlayerPrefs.SetInt ("gold", PlayerPrefs.GetInt ("gold") + endlessPlayerManager.endlessplayerManager.gold);

						// Clamped so that the health readouts never show a negative value.
						life = 0;

						endlessEnemyManager.endlessenemyManager.deleteEnemy ();
						
						endlessUIManager.endlessUiManager.showjiesuan ();
						
						
						endlessGameManager.endlessgameManager.endlessgameState = endlessGameState.gameOver;
						
				}
		}

		/// <summary>
		/// 重制阿凡达
		/// </summary>
		public void resetPlayerManager ()
		{
				kill = 0;
				gold = 0;
				// Max life is read from the saved "blood" value. If that value is 0, the next
				// Update's death check ends the run.
				lifeMax = PlayerPrefs.GetInt ("blood");
				life = lifeMax;
		}
	
	
}
