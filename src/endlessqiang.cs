/*
 * Spawns the muzzle-flash effect qiangguang at one of the marker objects in weizhi. The two
 * methods differ only in which marker they use, index 0 or index 1.
 */
using UnityEngine;

public class endlessqiang : MonoBehaviour
{
		public GameObject[] weizhi;

		void Start ()
		{
		
		}
		
		void Update ()
		{
		
		}

		public void qiangguang ()
		{
				Instantiate (endlessEffectsManager.endlesseffectsManager.qiangguang, weizhi [0].transform.position, Quaternion.identity);
		}

		public void xiaobing ()
		{
				Instantiate (endlessEffectsManager.endlesseffectsManager.qiangguang, weizhi [1].transform.position, Quaternion.identity);

		}
	
}
