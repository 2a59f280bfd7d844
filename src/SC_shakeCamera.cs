using UnityEngine;

/// <summary>
/// Shakes the story battle's view for 0.56 s after each shakeCamera call: the main camera while the
/// scope is closed, the scope camera while it is open. It sits on the cameraManager object.
/// </summary>
public class SC_shakeCamera : MonoBehaviour {

	public static SC_shakeCamera scShakeCamera;
	public Camera cam;
	public Camera secondaryCam;
	public bool isshakeCamera=false;
	float shakeTime=-0.56f;
	float frameTime=0.03f;
	float fps=20;
	float shakeDelta=0.05f;

	void Start () {
		cam=gameObject.GetComponent<cameraManager>().mianCamera;
		secondaryCam=gameObject.GetComponent<cameraManager>().secondaryCamera;
		scShakeCamera=this;
	}

	void Update () {
		if(gameManager.gamemanager.gamestate==gameState.sniperModeClose){
			waggle(cam);
		}else if(gameManager.gamemanager.gamestate==gameState.sniperModeOpen){
			waggle(secondaryCam);
		}else{
			cam.rect=new Rect(0,0,1,1);
			secondaryCam.rect=new Rect(0,0,1,1);
		}
	}

	//	抖动镜头，时间到后恢复
	public void waggle(Camera c){
		if(isshakeCamera){
			shakeTime+=Time.deltaTime;
			if(shakeTime>=0f){
				c.rect=new Rect(0,0,1,1);
				shakeTime=-0.56f;
				isshakeCamera=false;
			}else{
				frameTime+=Time.deltaTime;
				if(frameTime>1.0f/fps){
					frameTime=0f;
					c.rect=new Rect(shakeDelta*(-0.5f+Random.value),shakeDelta*(-0.5f+Random.value),1,1);
				}
			}
		}
	}

	public void shakeCamera(){
		isshakeCamera=true;
	}
}
