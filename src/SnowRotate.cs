/*
 * Rolls a ball along its local backward direction once IsScrollBall is set, spinning its first
 * child about the left axis at the rate worked out in Awake. The ball deactivates itself once none
 * of its renderers is visible, and Reset reactivates it at the local position and rotation
 * captured in Awake.
 */
using UnityEngine;

//雪球翻滚
public class SnowRotate : MonoBehaviour
{

    #region Instance Field

    private float rotateSpeed; //翻滚速度
    public float moveSpeed = 100f;//移动速度

    private Transform trans; //自身的位置和大小
    private Transform child; //子物体

    private bool isScrollBall; // 开启被发射出去的滚动效果

    private Vector3 initPosition;
    private Quaternion rotate;

    private Renderer[] renderers;

    #endregion

    #region Method
    void Awake()
    {
        //根据矩阵的x轴的圆周来计算rotateSpeed
        float r = this.GetComponent<Collider>().bounds.extents.x;
        // Uses the collider's x extent at Awake. Example: moveSpeed 100 and r 1 give about 5730.
        // An r of 0 gives an infinite speed.
        rotateSpeed = moveSpeed * 180 / (r * Mathf.PI);

        trans = transform;
        // Needs at least one child; the spin is applied to it, not to the ball.
        child = transform.GetChild(0);

        initPosition = transform.localPosition;
        rotate = transform.localRotation;

        // Collected once, so renderers added later are not checked for visibility.
        renderers = GetComponentsInChildren<Renderer>();
    }
    
    void Update()
    {
        if (isScrollBall)
        {
            child.RotateAroundLocal(Vector3.left, Time.deltaTime * rotateSpeed);
            trans.Translate(-Vector3.forward * Time.deltaTime * moveSpeed);

            // A ball that starts off screen is switched off on its first rolling frame.
            if (!CheckRenderersVisible())
            {
                isScrollBall = false;
                gameObject.SetActive(false);
            }
        }
    }

    public bool IsScrollBall
    {
        set
        {
            isScrollBall = value;
        }
    }

    public void Reset()
    {
        gameObject.SetActive(true);
        isScrollBall = false;
        transform.localPosition = initPosition;
        transform.localRotation = rotate;
    }

    private bool CheckRenderersVisible()
    {
        foreach (Renderer ren in renderers)
        {
            if (ren != null && ren.isVisible)
            {
                return true;
            }
        }

        return false;
    }
	#endregion
}
