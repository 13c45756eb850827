/*
 * Provides an empty trigger-entry callback, so contact has no effect.
 */
using UnityEngine;

//boss血量初始化至75%
public class Item11Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {

    }
    #endregion
}
