using UnityEngine;

public class EffectsDelete : MonoBehaviour {
	
	public float effectsDeleteTime;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		effectsDelete(effectsDeleteTime);
	}

    /// <summary>
    /// Removes the whole object after i seconds, counted from this call.
    /// </summary>
    public void effectsDelete(float i)
	{
		Destroy(this.gameObject, i);
	}
}
