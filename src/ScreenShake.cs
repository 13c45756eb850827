/*
 * Shakes a camera by moving its viewport rect. StartEffect jitters the rect randomly at a fixed
 * rate until Reset is called. StartUpDownEffect slides it up and back down once and then resets
 * itself. Start records the rect and frame time that Reset restores, so it must run before either
 * effect.
 */
using UnityEngine;

public class ScreenShake : MonoBehaviour {
	public static ScreenShake self;
	public Camera cam;
	public float fps = 20.0f;
    public float frameTime = 0.03f;
	
	public float shakeDelta = 0.005f;
	
	bool isShakeCamera = false;
	bool isShakeCameraUpDown = false;
	float initFrameTime = 0;
	
	public float downTime = 0.5f;
	public float upTime = 0.5f;
	public float offset = 2;
	Rect initRect;
	
	float curDownTime;
	float curUpTime;
	
	void Start(){
		self = this;
		initFrameTime = frameTime;
		initRect = cam.rect;
	}
	
	void Update () {
		if(isShakeCamera){
			frameTime += Time.deltaTime;
			// With fps 20 the rect changes at most once every 0.05 s, regardless of frame rate.
			if (frameTime > 1.0/fps) {
                frameTime = 0;
                // Each offset is uniform in the range minus to plus shakeDelta; width and height
                // stay 1.
                cam.rect = new Rect(shakeDelta*(-1+2*Random.value),shakeDelta*(-1+2*Random.value),1,1);
            }
		} else if(isShakeCameraUpDown){
			float per = 0;
			if(curDownTime < downTime){
				curDownTime += Time.deltaTime;
				// Example: downTime 0.5 and offset 2 make per rise to 1 by 0.5 s, clamped there if
				// the frame overshoots, then fall linearly to 0 over upTime.
				per = curDownTime*offset;
				if(curDownTime >= downTime)
					per = downTime*offset;
			}
			else if(curUpTime < upTime){
				curUpTime += Time.deltaTime;
				per = downTime*offset*(1 - curUpTime/upTime);
			} else {
				Reset();
				return;
			}
			
			cam.rect = new Rect(0,shakeDelta*per,1,1);
		}
	}
	
	public void StartEffect(){
		isShakeCamera = true;
		frameTime = initFrameTime;
	}
	
	public void StartUpDownEffect(){
		isShakeCameraUpDown = true;
		curUpTime = 0;
		curDownTime = 0;
	}
	
	public void Reset(){
		isShakeCamera = false;
		isShakeCameraUpDown = false;
		cam.rect = initRect;
		frameTime = initFrameTime;
	}

}
