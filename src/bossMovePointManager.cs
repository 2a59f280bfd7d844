using UnityEngine;

/// <summary>
/// Scene singleton, assigned in Start, so it is null for scripts that read it earlier.
/// </summary>
public class bossMovePointManager : MonoBehaviour {
	//locate important script code
	public static	bossMovePointManager 	bossmovePointManager;

	//special moves script
	public GameObject[] 				bossPointObj;
	// Use this for initialization
	void Start () {
		//locate important script code
		bossmovePointManager=this;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
