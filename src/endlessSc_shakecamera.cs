/*
 * Makes the viewport of the main or scope camera jitter for a short burst after shakeCamera sets
 * the flag. Which camera shakes depends on whether the scope is open. In any other state, both
 * viewports are reset to full screen. A burst lasts 0.56 seconds, because shakeTime counts up from
 * -0.56 to 0, after which the shake values are reset and the flag is cleared.
 */
using UnityEngine;

public class endlessSc_shakecamera : MonoBehaviour
{
		float shakeTime = 0;

		float frameTime = 0;

		public Camera cam;
		public Camera secondaryCam;

		float fps = 20;

		float shakeDelta = 0.005f;
		
		public bool isshakeCamera = false;
	
		public static endlessSc_shakecamera endlesssc_shakecamera;

		void Start ()
		{
				// Requires an endlessCameraManager on the same object to supply both cameras.
				cam = gameObject.GetComponent<endlessCameraManager>().mianCamera;
				secondaryCam = gameObject.GetComponent<endlessCameraManager>().secondaryCamera;
				endlesssc_shakecamera = this;
				initialSC_shakeCamera ();
		}

		public void initialSC_shakeCamera ()
		{
				// These values are the starting point of a burst and are restored when each burst
				// ends.
				shakeTime = -0.56f;
				fps = 20;
				frameTime = 0.03f;
				shakeDelta = 0.05f;
		}

		// Update is called once per frame
		void Update ()
		{
				if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeClose) {
						waggleArithmetic ();
				} else if (endlessGameManager.endlessgameManager.endlessgameState == endlessGameState.sniperModeOpen) {
						waggleArithmetic1 ();
				} else {
						// Keeps both viewports full while the game is not in a sniper state, so no
						// offset is left behind.
						cam.rect = new Rect (0, 0, 1, 1);
						secondaryCam.rect = new Rect (0, 0, 1, 1);
				}
		}

		public void waggleArithmetic ()
		{
				if (isshakeCamera) {
						shakeTime += Time.deltaTime;
						if (shakeTime >= 0f) {
								cam.rect = new Rect (0, 0, 1, 1);
								shakeTime = -0.56f;
								fps = 20;
								frameTime = 0.03f;
								shakeDelta = 0.05f;
								isshakeCamera = false;
						} else {
								frameTime += Time.deltaTime;
								// At 20 fps a new offset is chosen every 0.05 seconds. Because
								// frameTime starts at 0.03, the first offset comes after about
								// 0.02 seconds.
								if (frameTime > 1.0 / fps) {
										frameTime = 0f;
										// Offsets fall between -0.025 and 0.025 of the screen,
										// since shakeDelta is 0.05 and Random.value lies between 0
										// and 1.
										cam.rect = new Rect (shakeDelta * (-0.5f + Random.value),
							shakeDelta * (-0.5f + Random.value), 1, 1);
								}
						}
				}
		}

		/// <summary>
		/// Same burst as waggleArithmetic, but applied to the scope camera while the scope is open.
		/// </summary>
		public void waggleArithmetic1 ()
		{
				if (isshakeCamera) {
						shakeTime += Time.deltaTime;
						if (shakeTime >= 0f) {
								secondaryCam.rect = new Rect (0, 0, 1, 1);
								shakeTime = -0.56f;
								fps = 20;
								frameTime = 0.03f;
								shakeDelta = 0.05f;
								isshakeCamera = false;
						} else {
								frameTime += Time.deltaTime;
								if (frameTime > 1.0 / fps) {
										frameTime = 0f;
										secondaryCam.rect = new Rect (shakeDelta * (-0.5f + Random.value),
							shakeDelta * (-0.5f + Random.value), 1, 1);
								}
						}
				}
		}

		public void shakeCamera ()
		{
				isshakeCamera = true;
		}

}
