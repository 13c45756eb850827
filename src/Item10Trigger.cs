/*
 * Its trigger-entry callback is empty; entering the trigger does nothing.
 */
using UnityEngine;

//必杀技充能瞬间加满
public class Item10Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {

    }
    #endregion
}
