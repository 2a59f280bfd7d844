/*
 * Spawns enemy waves under the fuwuti parent, giving each enemy its own move point and health that
 * grows with the wave number boci. Spawning takes points from endlessMovePointManager's shared
 * list and removes each one it hands out. Update watches sceneAiNumber. When the count is zero
 * outside gameOver and gamePause, upAiNumber waits just over two seconds, then raises boci and
 * spawns a full new wave. chongzhiEnemy refills the point list before respawning, so a restart
 * starts from wave 0.
 */
using UnityEngine;

public class endlessEnemyManager : MonoBehaviour
{
		public static endlessEnemyManager endlessenemyManager;

		public GameObject[] generalEnemyObj;


		public GameObject fuwuti;												//载体

		public int initialsceneAiNumber = 3;

		public int sceneAiNumber;												//每波AI个数

		private float aiRefreshTime;												//设置时间

		public float aiRefreshIntervalTime;											//制造间隔

		public int sceneAiNumberMax;												//上线个数

		public int zongshengcheng;													//总共已经生成的次数

		public int boci;															//记录玩家处于哪波AI

		void Start ()
		{
				endlessenemyManager = this;
		}
		
		// Update is called once per frame
		void Update ()
		{
				if (endlessGameManager.endlessgameManager.endlessgameState != endlessGameState.gameOver && endlessGameManager.endlessgameManager.endlessgameState != endlessGameState.gamePause)
						if (sceneAiNumber == 0)//现场
								upAiNumber ();
				//AI的提升
		}

		/// <summary>
		/// 初始化 创建怪物
		/// </summary>
		public void initialCreateGeneralEnemy ()
		{
				// Each spawned enemy takes one move point, so the point list must hold at least
				// sceneAiNumberMax entries. Indexing into an empty list throws.
				for (int i = 0; i < sceneAiNumberMax; i++) {
						sceneAiNumber++;

						int gunxingAI = Random.Range (0, generalEnemyObj.Length);

						GameObject gameobj = Instantiate (generalEnemyObj [gunxingAI], generalEnemyObj [gunxingAI].transform.position, Quaternion.identity)as GameObject;

						// sceneAiNumber is raised first, so names run AI1, AI2 and so on up to the
						// wave size.
						gameobj.name = "AI" + sceneAiNumber;

						gameobj.transform.parent = fuwuti.transform;

						judgemoveParent (gameobj);

						// Health is 10 + 5 per wave. For example, wave 0 gives 10 and wave 2 gives
						// 20.
						gameobj.GetComponent<endlessAiProperty> ().aiBlood = 10 + 5 * boci;
						//AI的血量
						gameobj.GetComponent<endlessAiMove> ().initializeaiMove ();
				}
		}

		/// <summary>
		/// 判断移动方向 移动点.
		/// </summary>
		public void judgemoveParent (GameObject obj)
		{
				// The integer Random.Range excludes its upper bound, so any index in the current
				// list can be picked.
				int pointIndex = Random.Range (0, endlessMovePointManager.endlessmovePointManager.movepointobjectList.Count);

				obj.GetComponent<endlessAiMove> ().moveParent = endlessMovePointManager.endlessmovePointManager.movepointobjectList [pointIndex];

				obj.GetComponent<endlessAiProperty> ().aiSpeed = 10;

				// The point is removed so that two live enemies never share it. jisuansheji adds
				// it back when the enemy dies.
				endlessMovePointManager.endlessmovePointManager.movepointobjectList.RemoveAt (pointIndex);
		}

		/// <summary>
		/// 增加AI
		/// </summary>
		public void upAiNumber ()
		{
				aiRefreshTime += Time.deltaTime;

				// The timer only advances while Update calls this method, which is while the wave
				// count is zero.
				if (aiRefreshTime > 2f) {
						boci++;
						// The count is reset before spawning because initialCreateGeneralEnemy
						// counts up from its current value.
						sceneAiNumber = 0;

						initialCreateGeneralEnemy ();

						aiRefreshTime = 0f;
				}
		}

		public void chongzhiEnemy ()
		{
				// The point list is rebuilt first, since spawning removes points from it.
				endlessMovePointManager.endlessmovePointManager.chongzhiMovePointManager ();
				sceneAiNumber = 0;
				boci = 0;

				initialCreateGeneralEnemy ();
		}

		public void deleteEnemy ()
		{
				// Collects every endlessAiMove under fuwuti so that each enemy's root object can
				// be destroyed.
				endlessAiMove[] endlessaimove = fuwuti.GetComponentsInChildren<endlessAiMove> ();

				for (int i = 0; i < fuwuti.transform.childCount; i++) {
						Destroy (endlessaimove [i].gameObject);
				}
		}
}
