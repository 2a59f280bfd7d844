/*
 * Holds an enemy's stats in endless mode and handles its death and its direction marker.
 * jisuanAiBloodDelete, reached through aiBloodDelete, stops the enemy's movement, plays the given
 * clip once, lowers the scene's enemy count and starts a timer. siwang then destroys siwangwuti
 * one second after the zuodong1 clip would have finished. biaozhi shows the marker, turned toward
 * the main camera, while the scope is closed and hides it while the scope is open.
 */
using UnityEngine;

public class endlessAiProperty : MonoBehaviour {

    public int aiBlood;
    public float aiSpeed;
    /// <summary>
    /// 0 means not a boss and 1 means a boss.
    /// </summary>
    public int bossbiaozhi;//当为0的时候不是boss,当为1的时候是boss

    bool kaiguanJiSuanAiBloodDelete = false;

    public int fenzhiInt;

    public GameObject siwangwuti;

    float shanchuguan;
    bool siwangbool = false;
    float siwangTime;
    public string zuodong1;

    public GameObject biaozhiwu;

	// Use this for initialization
	void Start () {

	}

    // Update is called once per frame
    void Update()
    {
        siwang();
        biaozhi();
    }
    ///<summary>
    ///AI血量减少
    ///</summary>
    public void aiBloodDelete(GameObject obj,string zuodong)
    {
        jisuanAiBloodDelete(obj,zuodong);
    }
    ///<summary>
    ///计算AI血量,并判断怪死没死
    ///</summary>
    public void jisuanAiBloodDelete(GameObject obj,string zuodong)
    {
        // The guard covers only the clip and the movement stop; the enemy count below is lowered
        // on every call.
        if (!kaiguanJiSuanAiBloodDelete)
        {
            // -2 matches no step in endlessAiMove.moveState, so the enemy stops walking where it
            // is.
            obj.GetComponent<endlessAiMove>().aimoveStateOneAction = -2;
            obj.transform.FindChild("man1").GetComponent<Animation>().Play(zuodong);
            kaiguanJiSuanAiBloodDelete = true;
        }
        // The count never goes below zero: at 0 or less it is set to 0 instead of being lowered.
        if (endlessEnemyManager.endlessenemyManager.sceneAiNumber <= 0)
        {
            endlessEnemyManager.endlessenemyManager.sceneAiNumber = 0;
        }
        else
        {
            endlessEnemyManager.endlessenemyManager.sceneAiNumber -= 1;
        }
        siwangbool = true;
    }
    ///<summary>
    ///怪物死亡 
    ///</summary>
    public void siwang()
    {
        if (siwangbool)
        {
            siwangTime += Time.deltaTime;
            // The timer is measured against zuodong1, not the clip passed to jisuanAiBloodDelete.
            // For example, a 2.5 s clip means removal once more than 3.5 s have passed.
            if (siwangTime > siwangwuti.transform.FindChild("man1").GetComponent<Animation>()[zuodong1].clip.length + 1)
            {
                Destroy(siwangwuti);
            }
        }
    }
    ///<summary>
    ///标志物体方向
    ///</summary>

    public void biaozhi()
    {
        // Other game states leave the marker as it was.
        if(endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeClose)
        {
            biaozhiwu.SetActive(true);
            biaozhiwu.transform.LookAt(endlessCameraManager.endlesscameraManager.mianCamera.transform.position);

        }else if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeOpen)
        {
            biaozhiwu.SetActive(false); 
        }
    }
}
