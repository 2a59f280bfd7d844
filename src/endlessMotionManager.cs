/*
 * Plays or stops a named animation clip on the child "man1" of the given enemy object.
 */
using UnityEngine;

public class endlessMotionManager : MonoBehaviour
{
		public static endlessMotionManager endlessmotionManager;

		void Start ()
		{
				endlessmotionManager = this;
		}
		
		void Update ()
		{
		
		}

		/// <summary>
		/// 播放动画
		/// </summary>
		public void AIplay (GameObject Obj, string str)
		{
				// Stopping every clip first makes Play restart the clip even if it is already
				// running.
				Obj.transform.FindChild ("man1").GetComponent<Animation> ().Stop ();
				Obj.transform.FindChild ("man1").GetComponent<Animation> ().Play (str);
		}

		public void AIstop (GameObject Obj, string str)
		{
				Obj.transform.FindChild ("man1").GetComponent<Animation> ().Stop (str);
		}
}
