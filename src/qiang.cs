/*
 * Spawns the qiangguang effect at one of two anchor points in weizhi, each method using one fixed
 * index.
 */
using UnityEngine;

public class qiang : MonoBehaviour {

	public GameObject[] weizhi;
	void Start () {
	
	}
	

	void Update () {
	
	}

	public void qiangguang(){
		Instantiate (EffectsManager.effectsManager.qiangguang, weizhi[0].transform.position, Quaternion.identity);

	}
	public void xiaobing(){
		Instantiate (EffectsManager.effectsManager.qiangguang, weizhi[1].transform.position, Quaternion.identity);

	}
}
