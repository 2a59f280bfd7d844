/*
 * Plays or stops named clips on the Animation of an object's child called man1, through a static
 * instance that Start sets.
 */
using UnityEngine;

public class dongzuoManager : MonoBehaviour {

	public static dongzuoManager dongzuomanager;

	// Use this for initialization
	void Start () {
		dongzuomanager = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void  AIplay(GameObject Obj,string str)
	{
		// Stopping all clips first makes Play start the clip from its beginning.
		Obj.transform.FindChild("man1").GetComponent<Animation>().Stop();
		Obj.transform.FindChild("man1").GetComponent<Animation>().Play(str);
	}
	public void AIstop(GameObject Obj,string str)
	{
		Obj.transform.FindChild("man1").GetComponent<Animation>().Stop(str);
	}
}
