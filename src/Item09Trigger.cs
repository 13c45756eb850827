/*
 * Handles trigger entries with an empty method, so contact has no effect.
 */
using UnityEngine;

//boss降至50%血量后，即使两人全死亡，时长继续累加，且道具使用时，增加时长接着重置道具使用时长
public class Item09Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {

    }
    #endregion
}
