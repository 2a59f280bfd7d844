/*
 * Builds the pool of move points that enemies are sent to. qudian reads the children of gameObj
 * named point00, point01 and so on into an array, and fixedpoint appends them to
 * movepointobjectList. Other managers take points out of the list when spawning and put them back
 * on kills.
 */
using UnityEngine;
using System.Collections.Generic;

public class endlessMovePointManager : MonoBehaviour
{
		public static endlessMovePointManager endlessmovePointManager;

		private GameObject[] movepointobject;

		public GameObject gameObj;																//挂载移动命令

		/// <summary>
		/// Holds the points that are currently free. Enemy spawning removes entries and kills add
		/// them back.
		/// </summary>
		public List<GameObject> movepointobjectList = new List<GameObject> ();					//改变刷新的

		public string pointName = "point";

		void Start ()
		{
				endlessmovePointManager = this;
		}
		
		void Update ()
		{
		
		}

		/// <summary>
		/// 初始化移动路线
		/// </summary>
		public void initializeMovePointManager ()
		{
				qudian ();

				// fixedpoint appends without clearing, whereas chongzhiMovePointManager clears the
				// list first.
				fixedpoint ();
		}

		/// <summary>
		/// 初始化移动点集合
		/// </summary>
		public void initialMovepointobjectList ()
		{
				if (movepointobjectList != null)
						movepointobjectList.Clear ();
		}

		/// <summary>
		/// 固定点位
		/// </summary>
		public void fixedpoint ()
		{
				for (int i = 0; i < movepointobject.Length; i++) {
						movepointobjectList.Add (movepointobject [i]);
				}
		}

		/// <summary>
		/// 取点
		/// </summary>
		public void qudian ()
		{
				movepointobject = new GameObject[gameObj.transform.childCount];

				for (int i = 0; i < gameObj.transform.childCount; i++) {
						// Names come from the index with two digits. For example, 12 children are
						// looked up as point00 to point11. A missing name leaves FindChild with
						// nothing to return, and .gameObject then throws.
						movepointobject [i] = gameObj.transform.FindChild (pointName + string.Format ("{0:D2}", i)).gameObject;
				}
		}

		public void chongzhiMovePointManager ()
		{
				// The list is emptied first so that points still held by old enemies are not added
				// twice.
				if (movepointobjectList != null)
						movepointobjectList.Clear ();
	
				qudian ();
				fixedpoint ();
		}

}
