using UnityEngine;

public class EffectsManager : MonoBehaviour {
	
	public static EffectsManager effectsManager;
	public GameObject penxue ;
    public GameObject danHeng ;
	public GameObject qiangguang ;
	// Use this for initialization
	void Start () {
        // Set in Start, so other scripts that read it earlier see null.
        effectsManager = this;
	}

    // Update is called once per frame
    void Update () {
	
	}
}
