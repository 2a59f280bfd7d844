/*
 * Switches between the main camera and a zoomed scope camera in endless mode, and reads mouse or
 * touch input for the switch. In sniperModeClose, a click, or on Android a touch that ends while
 * zantingID is not 1, opens the scope. It aims the secondary camera at what the tap hits and sets
 * sniperModeOpen. In sniperModeOpen, a click, or on Android a tap that ends where it began outside
 * the fire and zoom areas, closes it again. While the scope is open, cameraMove eases the field of
 * view down, and vertical drags shift it by a zoom offset. section lays out the screen areas per
 * platform in Start.
 */
using UnityEngine;

public class endlessCameraManager : MonoBehaviour {

    public static endlessCameraManager endlesscameraManager;
    //摄像机管理自身
    public GameObject cameramanagerself;
    ///<summary>
    ///主摄像机
    ///</summary>
    public Camera mianCamera;
    ///<summary>
    ///辅助摄像机
    ///</summary>
    public Camera secondaryCamera;
    public Camera heiping;
    public GameObject checkModeMap;
    /// <summary>
    /// Screen rectangles in pixels, with the origin at the bottom-left as Input.mousePosition and
    /// touch positions use; filled by section.
    /// </summary>
    public Rect zantingqu;
    public Rect shootScope;
    public Rect focalLengthScope;
    /// <summary>
    /// Screen position where the tracked touch began; both the drag zoom and the tap-to-close test
    /// compare against it.
    /// </summary>
    public Vector3 androidBeganDownV;
    /// <summary>
    /// Mode of the current touch in scope view: 2 after a touch starts in shootScope, which enables
    /// drag zoom; 0 after one starts elsewhere, which enables tap to close. The pause touch sets 4.
    /// </summary>
    public int androidInt;

    /// <summary>
    /// Upper limit for jijuzhi.
    /// </summary>
    public float jiazaijiaoju;

    /// <summary>
    /// Target that secondaryCameraMoveSpeed eases toward in cameraMove; it is lowered to match when
    /// it is not below that value.
    /// </summary>
    public float cameraMoveSpeed = 0;
    //摄像机推
    public bool cameraZoom = false;

    /// <summary>
    /// Offset added to the scope camera's field of view; drags keep it between 0 and jiazaijiaoju.
    /// </summary>
    public float jijuzhi;
    /// <summary>
    /// Base field of view of the scope camera; repetitionSecondaryCameraMoveSpeed sets it to 30.
    /// </summary>
    public float secondaryCameraMoveSpeed;

    public GameObject cameraPointManagerObj;
    public GameObject gameManagerObbj;

    // Use this for initialization
    void Start () {
        cameramanagerself = this.gameObject;
        endlesscameraManager = this;
        // The rectangles are laid out before the first Update reads input, and the scope camera
        // starts at the main camera's pose.
        section();
        initialcamera();
	}
    ///<summary>
    ///分区
    ///</summary>
    public void section()
    {
        // For example, on a 1920 by 1080 Android screen: shootScope is the left quarter up to 810
        // px high, and focalLengthScope is the right quarter up to 270 px high. zantingqu starts
        // at 810 px on the left quarter and reaches past the top of the screen. Other platforms
        // keep whatever the fields already hold.
        if (Application.platform == RuntimePlatform.Android)
        {
            shootScope = new Rect(0, 0, Screen.width * 0.25f, Screen.height * 0.75f);
            focalLengthScope = new Rect(Screen.width * 0.75f, 0, Screen.width * 0.25f, Screen.height * 0.25f);
            zantingqu = new Rect(0, Screen.height * 0.75f, Screen.width * 0.25f, Screen.height);
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // In the editor, shootScope and zantingqu are the same bottom-right quarter rectangle,
            // which is 1440, 810, 480, 270 on a 1920 by 1080 screen, and focalLengthScope is a
            // left strip.
            shootScope = new Rect(Screen.width - Screen.width * 0.25f, Screen.height * 0.75f, Screen.width * 0.25f, Screen.height * 0.25f);
            focalLengthScope = new Rect(0, Screen.height * 0.25f, Screen.width * 0.17f, Screen.height * 0.75f);
            zantingqu = new Rect(Screen.width - Screen.width * 0.25f, Screen.height * 0.75f, Screen.width * 0.25f, Screen.height * 0.25f);
        }
    }

    void OnGUI()
    {
    }
    void Update () {
        // Input is handled before the zoom step, so a tap that opens the scope also gets its first
        // zoom step in the same frame.
        cameraSwitchover();
        if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeOpen)
        {
            cameraMove();
        }
	}
    ///<summary>
    ///摄像机移动
    ///</summary>
    public void cameraMove()
    {
        // cameraZoom is set on every opening and cleared by initialcamera, so nothing changes
        // while it is false.
        if (cameraZoom)
        {
            // Closes 20% of the gap per frame while secondaryCameraMoveSpeed is higher. From 30
            // toward 0, the base goes 24, 19.2, 15.36 and keeps shrinking, and the field of view
            // approaches jijuzhi. When the target is at or above the base, the base rises by half
            // the gap and the target is then lowered to match it, so the two meet.
            secondaryCameraMoveSpeed -= (secondaryCameraMoveSpeed - cameraMoveSpeed) * ((cameraMoveSpeed < secondaryCameraMoveSpeed) ? 0.2f : 0.5f);

            if (cameraMoveSpeed >= secondaryCameraMoveSpeed)
            {
                cameraMoveSpeed = secondaryCameraMoveSpeed;
            }
            secondaryCamera.fieldOfView = secondaryCameraMoveSpeed + jijuzhi;
        }
    }


    /// <summary>
    /// 瞄准镜与主摄像机切换
    /// </summary>
    public void cameraSwitchover()
    {
        if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeOpen)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                // Clicks inside zantingqu are ignored in the scope view in the editor; a click
                // anywhere else closes the scope.
                if (zantingqu.Contains(Input.mousePosition))
                {
                    return;
                }
                if (Input.GetMouseButtonDown(0))
                {
                    endlessMusicManager.endlessmusicManager.kaijing();
                    checkModeMap.SetActive(false);
                    mianCamera.gameObject.SetActive(true);
                    secondaryCamera.gameObject.SetActive(false);
                    heiping.gameObject.SetActive(false);
                    // The field of view is reset on closing here, so the next editor opening
                    // starts its zoom from 30.
                    repetitionSecondaryCameraMoveSpeed();
                    endlessGameManager.endlessgameManager.endlessgameState = endlessGameState.sniperModeClose;
                }
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.touchCount > 0)
                {
                    // Each touch's start picks its role: in focalLengthScope it calls shejisuanfa
                    // when shejikaiguan is 2, in shootScope it starts drag zoom, and anywhere else
                    // it arms tap to close.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                            if(focalLengthScope.Contains(Input.GetTouch(0).position)){
                            if(endlessPlayerManager.endlessplayerManager.shejikaiguan==2){
                        endlessPlayerManager.endlessplayerManager.shejisuanfa();
                            }
                    }else if (shootScope.Contains(Input.GetTouch(0).position))
                        {
                            androidBeganDownV = Input.GetTouch(0).position;
                            androidInt = 2;
                        }else{
                            androidBeganDownV=Input.GetTouch(0).position;
                            androidInt=0;
                        }
                    }
                }
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        Vector3 wayMobile=Input.GetTouch(0).position;
                       
                            if (androidInt == 2)
                            {
                                // Unity's screen y grows upward, so this branch means the finger
                                // moved more than 20 px down from where it began. Each moved frame
                                // then lowers jijuzhi by 0.12, narrowing the field of view. The
                                // value can pass 0 by less than 0.12 for one frame before it is
                                // set to 0.
                                if (androidBeganDownV.y - wayMobile.y > 20)
                                {
                                    if (jijuzhi > 0)
                                    {
                                        jijuzhi -= 0.12f;
                                    }
                                    else
                                    {
                                        jijuzhi = 0;
                                    }
                                }
                                // Moving more than 20 px up raises jijuzhi by 0.12 per moved
                                // frame, up to jiazaijiaoju, in the same way.
                                if (androidBeganDownV.y - wayMobile.y < -20)
                                {
                                    if (jijuzhi < jiazaijiaoju)
                                    {
                                        jijuzhi += 0.12f;
                                    }
                                    else
                                    {
                                        jijuzhi = jiazaijiaoju;
                                    }
                                }
                            }
                        
                    }
                }
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        Vector3 wayMobile=Input.GetTouch(0).position;
                        if(androidInt==0){
                        // Only a touch that ends exactly where it began closes the scope; any
                        // drift, or a touch that started a zoom drag, leaves it open.
                        if (Vector3.Distance(wayMobile, androidBeganDownV) == 0)
                        {
                            endlessMusicManager.endlessmusicManager.kaijing();
                           checkModeMap.SetActive(false);
    mianCamera.gameObject.SetActive(true);
    secondaryCamera.gameObject.SetActive(false);
    heiping.gameObject.SetActive(false);
                    // The main interface is shown again when the scope closes on Android, matching
                    // the touch that hides it when the scope opens.
                    endlessUIManager.endlessUiManager.zhujiemian.SetActive(true);
                    endlessGameManager.endlessgameManager.endlessgameState = endlessGameState.sniperModeClose;
                        }
                        }else if(androidInt==2){
                            
                        }
                    }
                }
                    // A second finger can fire or start a zoom drag like the first one, but a
                    // second finger outside both areas does nothing.
                    if (Input.touchCount > 1)
                    {
                        if (Input.GetTouch(1).phase == TouchPhase.Began)
                        {
                            if (focalLengthScope.Contains(Input.GetTouch(1).position))
                            {
                                if (endlessPlayerManager.endlessplayerManager.shejikaiguan == 2)
                                {
                                    endlessPlayerManager.endlessplayerManager.shejisuanfa();
                                }
                            }
                            else if (shootScope.Contains(Input.GetTouch(1).position))
                            {
                                androidBeganDownV = Input.GetTouch(1).position;
                                androidInt = 2;
                            }
                        }
                    }
            }
        }
        else if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeClose)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                // In the editor, any click opens the scope; there is no pause area check in this
                // state.
                if (Input.GetMouseButtonDown(0))
                {
                    cameraZoom = true;
                    checkModeMap.SetActive(true);
                    dianzhuanhuan(Input.mousePosition);
                    mianCamera.gameObject.SetActive(false);
                    secondaryCamera.gameObject.SetActive(true);
                    heiping.gameObject.SetActive(false);
                    endlessGameManager.endlessgameManager.endlessgameState = endlessGameState.sniperModeOpen;
                }
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        // A touch that starts in the pause area requests an interstitial ad, shows
                        // the pause screen, freezes time and switches to gamePause, where neither
                        // branch of this method runs.
                        if (zantingqu.Contains(Input.GetTouch(0).position))
                        {
                            Adunion4Unity.Instance.showInterstitialAd("gamepause");
                            endlessMusicManager.endlessmusicManager.anniuzanting();
                            endlessUIManager.endlessUiManager.zantingID = 1;
                            endlessUIManager.endlessUiManager.zhujiemian.SetActive(false);
                            endlessUIManager.endlessUiManager.zantingjiemian.SetActive(true);
                            Time.timeScale = 0;
                            androidInt = 4;
                            endlessGameManager.endlessgameManager.endlessgameState = endlessGameState.gamePause;
                        }
                    }
                }
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        // The pause touch has just set zantingID to 1, so its release does not
                        // open the scope; any other released touch does.
                        if (endlessUIManager.endlessUiManager.zantingID != 1)
                        {

                            // The zoom restarts from a 30 degree field of view each time the scope
                            // opens on Android.
                            repetitionSecondaryCameraMoveSpeed();
                            cameraZoom = true;
                            checkModeMap.SetActive(true);
                            mianCamera.gameObject.SetActive(false);
                            secondaryCamera.gameObject.SetActive(true);
                            heiping.gameObject.SetActive(false);
                            endlessUIManager.endlessUiManager.zhujiemian.SetActive(false);
                            // Aims at the release position, not the start of the touch.
                            dianzhuanhuan(Input.GetTouch(0).position);
                            endlessMusicManager.endlessmusicManager.kaijing();
                            endlessGameManager.endlessgameManager.endlessgameState = endlessGameState.sniperModeOpen;
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 点击转换函数
    /// </summary>
    public void dianzhuanhuan(Vector3 p)
    {
        Ray ray = mianCamera.ScreenPointToRay(p);
        RaycastHit[] hit;
        // Only colliders within 1500 units of the main camera are considered.
        hit = Physics.RaycastAll(ray, 1500);     //获取与ray区域所有碰撞体
        if (hit.Length > 0)
        {
            // The scope camera is turned along the line from the main camera's position to the
            // first hit point. If nothing is hit, the scope keeps its previous rotation.
            secondaryCamera.transform.rotation = Quaternion.LookRotation(hit[0].point - mianCamera.transform.position); //根据射线 碰撞到的 点作为参考点， 和 照相机的的位置 设置 角度
        }
    }

    public void repetitionSecondaryCameraMoveSpeed()
    {
        // 30 is the base field of view the zoom in cameraMove starts from.
        secondaryCameraMoveSpeed = 30;
        secondaryCamera.fieldOfView = secondaryCameraMoveSpeed;
    }
    #region 重置主摄像机
    ///<summary>
    ///重置主摄像机
    ///</summary>
    public void resetMianCamera()
    {
        // Returns to the plain main view without changing the game state or the zoom values;
        // callers set the state themselves.
        checkModeMap.SetActive(false);
        mianCamera.gameObject.SetActive(true);
        secondaryCamera.gameObject.SetActive(false);
        heiping.gameObject.SetActive(false);
    }
    #endregion
    #region 摄像机初始化
    ///<summary>
    ///摄像机初始化
    ///</summary>
    public void initialcamera()
    {
        // Stops cameraMove until the scope is next opened. The scope camera is placed on the main
        // camera, so aiming from the main camera's position in dianzhuanhuan points the scope at
        // the hit.
        cameraZoom = false;
        secondaryCamera.transform.position = mianCamera.transform.position;
        secondaryCamera.transform.rotation = mianCamera.transform.rotation;
    }

    #endregion
}
