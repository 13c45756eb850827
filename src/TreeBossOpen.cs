/*
 * Plays the boss and camera intro clips from the start whenever the object is enabled and, once
 * the longer clip's length has elapsed, invokes the registered OnBossEvent callback once and
 * clears it.
 */
using UnityEngine;

public class TreeBossOpen : MonoBehaviour
{


    #region Instance Field

    public Animation cameraAni;
    public Animation bossAni;

    public delegate void BossEvent();

    private BossEvent bossEvent;
    private float totalTime;
    private float curTime;
    #endregion

    #region Method

    void Awake()
    {
        float bossLength = bossAni[bossAni.clip.name].length;
        float cameraLength = cameraAni[cameraAni.clip.name].length;
        // A 3 second boss clip and a 4.5 second camera clip give 4.5.
        totalTime = Mathf.Max(bossLength, cameraLength);
    }

    void Update()
    {
        if (curTime < totalTime)
        {
            curTime += Time.deltaTime;
        }
        else if(bossEvent != null)
        {
            bossEvent();
            // Cleared after the call, so a callback must be registered again for the next enable.
            bossEvent = null;
        }

    }

    #endregion

    #region Event Method
    void OnEnable()
    {
        if (bossAni.isPlaying)
        {
            bossAni.Stop();
        }
        bossAni.Play(bossAni.clip.name);

        if (cameraAni.isPlaying)
        {
            cameraAni.Stop();
        }
        cameraAni.Play(cameraAni.clip.name);

        curTime = 0f;
    }



    #endregion

    #region Set & Get

    public BossEvent OnBossEvent
    {
        get { return bossEvent; }
        set { bossEvent = value; }
    }

    #endregion
}
