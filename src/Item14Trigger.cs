/*
 * Holds an empty trigger-entry handler; contact with it does nothing.
 */
using UnityEngine;

//boss降至25%血量后，即使两人全死亡，30秒内必定追加一人
public class Item14Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {

    }
    #endregion
}
