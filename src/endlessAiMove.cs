/*
 * Walks an endless-mode enemy around a fixed loop of waypoints, pausing at each one.
 * initializeaiMove must run before Update reaches moveState. It collects the waypoints named
 * childName00, childName01 and so on under moveParent, puts the enemy on the first, reads its
 * speed from endlessAiProperty and finds the object named kandian to face. moveState then cycles
 * aimoveStateOneAction through eight steps: stand facing kandian for 4 seconds, run to the next
 * point, and so on, visiting points 1, 2, 1 and back to 0. dongzuob records which clip was last
 * started, so each clip is started once per step instead of every frame.
 */
using UnityEngine;

public enum endlessAimoveState { aimoveStateTwo }

public class endlessAiMove : MonoBehaviour {

    public endlessAimoveState endlessaimoveState;

    public float moveSpeed;
    public GameObject moveParent;
    public Transform[] moveCoord;
    public string childName;

    public GameObject[] weizhi;

    /// <summary>
    /// The step in the loop: even values stand and face kandian, odd values run. Values with no
    /// branch, such as the -2 that endlessAiProperty sets on death, stop all movement and animation
    /// changes.
    /// </summary>
    public int aimoveStateOneAction = 0;
    /// <summary>
    /// Seconds spent in the current standing step; cleared on reaching each point, so every stand
    /// lasts just over 4 seconds.
    /// </summary>
    public float aimoveStateOneTime = 0;

    public float aimoveStateThreeInt;

    public int curveAimoveStateThreeInt;

    /// <summary>
    /// 0 means the run clip was last started, or nothing yet; 1 means the standing clip. The
    /// standing branch checks for 0 and the running branch for 1, so each switch plays its clip
    /// once.
    /// </summary>
    int dongzuob = 0;
    /// <summary>
    /// Looked up by name once in initializeaiMove; every standing step faces this object.
    /// </summary>
    GameObject kd;
	// Use this for initialization
	void Start () {
	}
    ///<summary>
    ///初始化敌人移动
    ///</summary>
    public void initializeaiMove()
    {
        registration();
        fixedDot();
        moveSpeed = this.gameObject.GetComponent<endlessAiProperty>().aiSpeed;
        kd = GameObject.Find("kandian");
    }
	// Update is called once per frame
	void Update () {
        moveState(); 
	}
    ///<summary>
    ///注册节点
    ///</summary>
    public void registration()
    {
        // Points are looked up by name, not by child order, so the children need consecutive
        // two-digit suffixes from 00. The loop reads indices 0, 1 and 2, so at least three points
        // are needed.
        moveCoord = new Transform[moveParent.transform.childCount] ;
        for (int i = 0; i < moveParent.transform.childCount; i++)
        {
            moveCoord[i] = moveParent.transform.FindChild(childName + string.Format("{0:D2}",i));
        }
    }
    ///<summary>
    ///固定点击
    ///</summary>
    public void fixedDot()
    {
        // The enemy starts on point 0, which is also where the loop ends before it repeats.
        this.gameObject.transform.position = moveCoord[0].position;
    }
    ///<summary>
    ///移动运动状态
    ///</summary>
    public void moveState()
    {
        if (endlessaimoveState == endlessAimoveState.aimoveStateTwo)
        {
            if (aimoveStateOneAction == 0)
            {
                // Turns the whole enemy toward kandian on every standing frame.
                this.transform.LookAt(kd.transform.position);
                aimoveStateOneTime += Time.deltaTime;
                // After more than 4 seconds the step moves on to running. The standing clip keeps
                // playing until the running branch calls AIplay, which stops it.
                if (aimoveStateOneTime > 4)
                {
                    aimoveStateOneAction = 1;
                }
                else
                {
                    if (dongzuob == 0)
                    {
                        endlessMotionManager.endlessmotionManager.AIplay(this.gameObject, "zhanlisheji");
                        dongzuob = 1;
                    }
                }
            }
            else if (aimoveStateOneAction == 1)
            {
                // The model child is set back to the parent's origin and rotation while running,
                // so it moves exactly as LookAt and Translate steer the parent.
                this.transform.FindChild("man1").localPosition = new Vector3(0f, 0f, 0f);
                this.transform.FindChild("man1").localRotation = Quaternion.Euler(0, 0, 0);
                this.transform.LookAt(moveCoord[1]);
                // Arrival counts once the enemy is within 1.0 units. Translate along local z after
                // LookAt heads straight for the point at moveSpeed units per second. For example,
                // at speed 4 and 10 units away, it arrives after about 2.25 s.
                if (Vector3.Distance(this.transform.position, moveCoord[1].position) < 1.0f)
                {
                    aimoveStateOneTime = 0;
                    aimoveStateOneAction = 2;
                }
                else
                {
                    this.gameObject.transform.Translate(0, 0, moveSpeed * Time.deltaTime);
                    if (dongzuob == 1)
                    {
                        endlessMotionManager.endlessmotionManager.AIplay(this.gameObject, "pao");
                        dongzuob = 0;
                    }
                }
            }
            else if (aimoveStateOneAction == 2)
            {
                // Second stand, at point 1; same rules as step 0.
                this.transform.LookAt(kd.transform.position);
                aimoveStateOneTime += Time.deltaTime;
                if (aimoveStateOneTime > 4)
                {
                    aimoveStateOneAction = 3;
                }
                else
                {
                    if (dongzuob == 0)
                    {
                        endlessMotionManager.endlessmotionManager.AIplay(this.gameObject, "zhanlisheji");
                        dongzuob = 1;
                    }
                }
            }
            else if (aimoveStateOneAction == 3)
            {
                this.transform.FindChild("man1").localPosition = new Vector3(0f, 0f, 0f);
                this.transform.FindChild("man1").localRotation = Quaternion.Euler(0, 0, 0);
                // Second run, from point 1 to point 2.
                this.transform.LookAt(moveCoord[2]);
                if (Vector3.Distance(this.transform.position, moveCoord[2].position) < 1.0f)
                {
                    aimoveStateOneTime = 0;
                    aimoveStateOneAction = 4;
                }
                else
                {
                    this.gameObject.transform.Translate(0, 0, moveSpeed * Time.deltaTime);
                    if (dongzuob == 1)
                    {
                        endlessMotionManager.endlessmotionManager.AIplay(this.gameObject, "pao");
                        dongzuob = 0;
                    }
                }
            }
            else if (aimoveStateOneAction == 4)
            {
                // Third stand, at point 2.
                this.transform.LookAt(kd.transform.position);
                aimoveStateOneTime += Time.deltaTime;
                if (aimoveStateOneTime > 4)
                {
                    aimoveStateOneAction = 5;
                }
                else
                {
                    if (dongzuob == 0)
                    {
                        endlessMotionManager.endlessmotionManager.AIplay(this.gameObject, "zhanlisheji");
                        dongzuob = 1;
                    }
                }
            }
            else if (aimoveStateOneAction == 5)
            {
                this.transform.FindChild("man1").localPosition = new Vector3(0f, 0f, 0f);
                this.transform.FindChild("man1").localRotation = Quaternion.Euler(0, 0, 0);
                // Third run, back from point 2 to point 1.
                this.transform.LookAt(moveCoord[1]);
                if (Vector3.Distance(this.transform.position, moveCoord[1].position) < 1.0f)
                {
                    aimoveStateOneTime = 0;
                    aimoveStateOneAction = 6;
                }
                else
                {
                    this.gameObject.transform.Translate(0, 0, moveSpeed * Time.deltaTime);
                    if (dongzuob == 1)
                    {
                        endlessMotionManager.endlessmotionManager.AIplay(this.gameObject, "pao");
                        dongzuob = 0;
                    }
                }
            }
            else if (aimoveStateOneAction == 6)
            {
                // Fourth stand, at point 1 again.
                this.transform.LookAt(kd.transform.position);
                aimoveStateOneTime += Time.deltaTime;
                if (aimoveStateOneTime > 4)
                {
                    aimoveStateOneAction = 7;
                }
                else
                {
                    if (dongzuob == 0)
                    {
                        endlessMotionManager.endlessmotionManager.AIplay(this.gameObject, "zhanlisheji");
                        dongzuob = 1;
                    }
                }
            }
            else if (aimoveStateOneAction == 7)
            {
                this.transform.FindChild("man1").localPosition = new Vector3(0f, 0f, 0f);
                this.transform.FindChild("man1").localRotation = Quaternion.Euler(0, 0, 0);
                // Last run returns to point 0 and sets the step back to 0, so the loop starts over
                // with a stand.
                this.transform.LookAt(moveCoord[0]);
                if (Vector3.Distance(this.transform.position, moveCoord[0].position) < 1.0f)
                {
                    aimoveStateOneTime = 0;
                    aimoveStateOneAction = 0;
                }
                else
                {
                    this.gameObject.transform.Translate(0, 0, moveSpeed * Time.deltaTime);
                    if (dongzuob == 1)
                    {
                        endlessMotionManager.endlessmotionManager.AIplay(this.gameObject, "pao");
                        dongzuob = 0;
                    }
                }
            }
        }
    }
}
