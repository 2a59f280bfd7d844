using UnityEngine;

public class endlessEffectsManager : MonoBehaviour {

    /// <summary>
    /// Set in Start, like the other managers, so it is null before then.
    /// </summary>
    public static endlessEffectsManager endlesseffectsManager;
    #region 特效
    public GameObject penxue;
    public GameObject danHeng;
    public GameObject qiangguang;
    #endregion
    // Use this for initialization
    void Start () {
        endlesseffectsManager = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
