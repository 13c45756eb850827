/*
 * Declares a trigger-entry handler whose body performs no work at all.
 */
using UnityEngine;

//boss血量初始化至50%
public class Item06Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {

    }
    #endregion
}
