/*
 * Receives trigger entries with a handler that takes no action.
 */
using UnityEngine;

//时间冻结
public class Item05Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {

    }
    #endregion
}
