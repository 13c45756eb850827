/*
 * Blinks a touch hint by swapping the click sprite between "touch_down" and "touch" every timeGap
 * seconds.
 */
using UnityEngine;

public class UIClickDown : MonoBehaviour {
    public float timeGap;
    public UISprite click;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
       if(enabled){
            // With timeGap 0.5 and 1.2 seconds elapsed before this frame, 1.2 / 0.5 = 2.4
            // truncates to 2, which is even, so "touch_down" shows; from 1.5 seconds on it is
            // "touch".
            int temp = (int)((Time.realtimeSinceStartup - Time.deltaTime) / timeGap);
            if (temp % 2 == 0)
            {
                if (click.spriteName != "touch_down")
                {
                    click.spriteName = "touch_down";
                }
            }
            else
            {
                if (click.spriteName != "touch")
                {
                    click.spriteName = "touch";
                }   
            }
       }
	}
}
