/*
 * Finds camera waypoints under this object by child name: children named bigLevel00, bigLevel01
 * and so on, each holding smallLevelPoint00, smallLevelPoint01 and so on.
 * initialCameraPointManager fills both arrays, copies the current big level's small points into
 * lExtractCurveCameraPoint and places mainCamera on the first one. resetExtractCurveCameraPoint
 * rebuilds that list after bigLevelNumber changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class cameraPointManager : MonoBehaviour {

	public static cameraPointManager camerapointManager;

	public Transform[] bigLevelPoint;

	public int gameObjChildCount;

	public Transform[] smallLevelPoint;

	public GameObject mainCamera;
	
	public List<Transform> lExtractCurveCameraPoint = new List<Transform>();
	#region 游戏机制
	void Start () {
		camerapointManager = this;
	}
	public void initialCameraPointManager()
	{
		gameObjChildCount = this.gameObject.transform.childCount;
		extractCameraPoint();
		extractCurveCameraPoint();
		getInitialCameraPoint();
	}
	#region 游戏机制
	/// <summary>
	/// 提取大摄像机节点
	/// </summary>
	public void extractCameraPoint()
	{
			bigLevelPoint = new Transform[gameObjChildCount];
			for(int i = 0;i<gameObjChildCount;i++){
					// The {0:D2} format pads the index to two digits, so index 3 looks up
					// bigLevel03; the array is sized by child count but filled by name.
					bigLevelPoint[i]=this.gameObject.transform.FindChild("bigLevel"+string.Format("{0:D2}",i));
		}
	}
	/// <summary>
	/// 提取小摄像机节点
	/// </summary>
	public void extractCurveCameraPoint()
	{			
		smallLevelPoint = new Transform[bigLevelPoint[gameManager.gamemanager.bigLevelNumber].transform.childCount];
		for(int j = 0;j<bigLevelPoint[gameManager.gamemanager.bigLevelNumber].transform.childCount;j++)
		{
			smallLevelPoint[j]=bigLevelPoint[gameManager.gamemanager.bigLevelNumber].transform.
				FindChild("smallLevelPoint" + string.Format("{0:D2}",j));
		}
	   // This appends instead of replacing, so calling it twice without Clear would duplicate the
	   // points; resetExtractCurveCameraPoint clears the list first.
	   for(int i = 0;i<smallLevelPoint.Length;i++)
		{
			lExtractCurveCameraPoint.Add(smallLevelPoint[i]);
		}
	}
	/// <summary>
	/// 获取相机初始位置
	/// </summary>
	public void getInitialCameraPoint()
	{
		mainCamera.transform.position = lExtractCurveCameraPoint[0].position;
		mainCamera.transform.rotation = lExtractCurveCameraPoint[0].rotation;
	}
	/// <summary>
	/// 初始小摄像机节点
	/// </summary>

	public void resetExtractCurveCameraPoint()
	{
		lExtractCurveCameraPoint.Clear();
		extractCurveCameraPoint();
	}

	#endregion
	#endregion
}
