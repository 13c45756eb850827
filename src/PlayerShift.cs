/*
 * Spreads a horizontal shift of totalDistance over totalAnimationTime on a decelerating curve and
 * hands out each frame's step as deltaDistance. It also plays occasional random run clips.
 * StartShift begins a shift, and Update must be called every frame to advance it. RandomRunLogic
 * drives the idle timer and the random clip, and a running shift cancels that clip. Reset clears
 * the elapsed time and the last distance.
 */
using UnityEngine;

//专门处理水平移动的脚本(内有相关的动画逻辑)
public class PlayerShift {
    private float totalTime;
    private float totalDistance;
    private float preDistance;

    public float deltaDistance;
    public float curDistance;
    private float curAnimationTime;
    private float totalAnimationTime;
    public bool showAnimation;

    public bool showRandomAction;
    private float curActionTime;
    private float totalActionTime;
    private float curSpaceTime;
    private float totalSpaceTime;

    /// <summary>
    /// The totalTime passed here only matters until the first StartShift, which overwrites it with
    /// the animation time.
    /// </summary>
    public PlayerShift(float totalTime) {
        this.totalTime = totalTime;
        Reset();
    }
    public void Reset() {
        preDistance = 0;
        curDistance = 0;
        curAnimationTime = 0;

        ResetActionTime();
    }
    public void StartShift(float totalDistance, float totalAnimationTime) {
        this.totalDistance = totalDistance;
        this.totalAnimationTime = totalAnimationTime;
        totalTime = totalAnimationTime;

        showAnimation = true;
    }
    public void Update() {
        AnimationLogic();

        // Constant deceleration from speed 2D/T down to zero covers exactly D by t = T. For D = 3
        // and T = 0.5, the speed starts at 12 with acceleration -24, so at t = 0.25 the distance
        // is 3 - 0.75 = 2.25.
        float distance = GetInitSpeed() * curAnimationTime + GetAccelerate() * Mathf.Pow(curAnimationTime, 2) / 2;
        if (!showAnimation) {
            // Once time is up, the exact target replaces the curve, so the frame that passes T
            // still lands on totalDistance and the deltas add up to it.
            distance = totalDistance;
        }

        // Callers move by this per-frame difference, which is zero once the shift has ended.
        deltaDistance = distance - preDistance;

        preDistance = distance;
    }

    private void AnimationLogic() {
        if (curAnimationTime < totalAnimationTime) {
            curAnimationTime += Time.deltaTime;
        }
        if (curAnimationTime >= totalAnimationTime) {
            showAnimation = false;
        }
    }

    // 初始速度
    private float GetInitSpeed() {
        return 2.0f * totalDistance / totalTime;
    }

    // 加速度
    private float GetAccelerate() {
        return -GetInitSpeed() / totalTime;
    }

    private void ResetActionTime() {
        curSpaceTime = 0;
        totalSpaceTime = Random.Range(5.0f, 10.0f);
    }

    public void RandomRunLogic() {
        ModelControl modelControl = Player.self.modelControl;
        // The idle timer only grows while the current run clip keeps playing, and any other clip
        // restarts it, so a random clip needs 5 to 10 seconds of unbroken running.
        if (curSpaceTime < totalSpaceTime) {
            if (!modelControl.ani.IsPlaying(modelControl.runName[modelControl.RunIndex])) {
                curSpaceTime = 0;
            }
            else {
                curSpaceTime += Time.deltaTime;
            }
        }
        else {
            if (modelControl.ani.IsPlaying(modelControl.runName[modelControl.RunIndex])) {
                showRandomAction = true;
                curActionTime = 0;

                if (modelControl.randomRunName.Length > 0) {
                    // With int bounds, Random.Range excludes the maximum, so every index of
                    // randomRunName can be picked, and the action lasts as long as that clip.
                    int id = Random.Range(0, modelControl.randomRunName.Length);
                    totalActionTime = modelControl.ani[modelControl.randomRunName[id]].length;
                    modelControl.ani.CrossFade(modelControl.randomRunName[id]);
                }
            }

            // A new 5 to 10 second wait is drawn after each threshold, whether or not a clip was
            // played.
            ResetActionTime();
        }

        RandomAnimationLogic();
    }
    private void RandomAnimationLogic() {
        if (showRandomAction) {
            // A jump, attack, locking skill or slide, or a lane shift in progress, cancels the random
            // action without cross-fading back to the run clip.
            if (Player.self.CheckDoingAction() || showAnimation) {
                showRandomAction = false;
                return;
            }

            curActionTime += Time.deltaTime;
            // When the clip's length has passed, the run clip for the current RunIndex is faded
            // back in.
            if (curActionTime >= totalActionTime) {
                showRandomAction = false;
                Player.self.modelControl.ani.CrossFade(Player.self.modelControl.runName[Player.self.modelControl.RunIndex]);
            }
        }
    }
}
