/*
 * Grows its object to full scale in 0.3 s and holds it until 0.8 s, then shrinks it to 0.1 and
 * destroys it 1.2 s after Start.
 */
using UnityEngine;
using System.Collections;

public class uiHeadshot : MonoBehaviour {

	void Start () {
		StartCoroutine("donghuaAndshanchu");
	}
	
	void Update () {
	
	}
	public IEnumerator donghuaAndshanchu(){
		TweenScale.Begin(gameObject,0.3f,new Vector3(1,1,1));
		yield return new WaitForSeconds(0.8f);
		TweenScale.Begin(gameObject,0.3f,new Vector3(0.1f,0.1f,0.1f));
		yield return new WaitForSeconds(0.4f);
		Destroy (gameObject);
	}
}
