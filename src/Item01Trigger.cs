/*
 * Makes a coin pickup that, after ShowCoinEffect, flies in an arc along the player's axes for time
 * seconds and then homes onto the player. Touching it adds amount coins and plays the coin sound
 * when sound is on, then pools a flying coin or just deactivates a placed one.
 */
using UnityEngine;

//金币
public class Item01Trigger : MonoBehaviour
{

	#region Instance Field

	#endregion

	#region Method

    private AudioSource coinSound;

    //随机左右位置值
    public float shiftOffset = 5.0f;
    public float distanceOffset = -5.0f;

    private float startSpeed; //出场速度
    private float gravity;  //重力
    public float heightOffset = 10.0f;//高度值
    private float curTime;  //当前时间
    public float time = 0.5f; //显示时间

    private bool showEffect = false; //是否启动特效

    private Vector3 startPosition;
    private float shift; //左右偏移值

    public int amount = 1;// 金币数

    private float homingTime = 0f;

    void Awake()
    {
        coinSound = GameObject.Find("Music/sound_coin").GetComponent<AudioSource>();
    }

    //显示时调用
    public void Reset()
    {
        showEffect = false;
    }
    #endregion


    #region Update
    void Update()
    {
        if (showEffect)
        {
            // A flying coin goes straight back to the pool if the player dies or restarts.
            if (Player.self.m_playerState == PlayerState.dead || Player.self.isRestart)
            {
                ObjectPool.self.addObject(gameObject);
                return;
            }

            // Time is checked before it is advanced, so the last arc frame uses a curTime slightly
            // above time.
            if (curTime < time)
            {
                curTime += Time.deltaTime;
                Transform playerTransform = Player.self.transform;
                Vector3 dir = playerTransform.right * MoveShift() + playerTransform.up * MoveHeight() - playerTransform.forward * MoveDistance();
                transform.position = startPosition + dir;
            }
            else
            {
                homingTime += Time.deltaTime;
                // Lerp clamps its factor, so each frame closes homingTime of the remaining gap and
                // the coin snaps onto the player after one second.
                transform.position = Vector3.Lerp(transform.position, Player.self.transform.position, homingTime);
            }
        }
    }
    #endregion

    #region Other


    //获取左右位置偏移值
    private float MoveShift()
    {
        return shift * curTime / time;
    }

    //根据重力计算高度
    private float MoveHeight()
    {
        return (startSpeed * curTime) + (gravity * Mathf.Pow(curTime, 2) / 2);
    }

    //获取位置偏移值
    private float MoveDistance()
    {
        return distanceOffset * curTime / time;
    }
    #endregion

    #region Event Method

    void OnTriggerEnter()
    {
        Player.self.attribute.CurCoin += amount;
        if (LTUIInterface.instance.IsSoundOn)
        {
            coinSound.Play();
        }
        if (showEffect)
        {
            ObjectPool.self.addObject(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    #endregion

    public void ShowCoinEffect(Vector3 position, bool show)
    {
        showEffect = true;

        curTime = 0;
        homingTime = 0;
        // The arc starts from the coin's current position; the position argument only places the
        // hit effect.
        startPosition = transform.position;

        shift = Random.Range(-shiftOffset, shiftOffset);
        SetHeightArc();

        if (show == true)
        {
            GameObject effect = ObjectPool.self.getObject("blood_guai");
            effect.transform.position = position;
            effect.transform.localRotation = Quaternion.Euler(new Vector3(315f, 0, 0));
            effect.SetActive(true);
        }
    }

    private void SetHeightArc()
    {
        // The arc peaks at heightOffset halfway and is back to zero at time: heightOffset 10 and
        // time 0.5 give speed 80, gravity -320 and height 10 at 0.25.
        startSpeed = 4 * heightOffset / time;
        gravity = -2 * startSpeed / time;
    }
}
