/*
 * Component with an empty trigger-entry handler; touching it changes nothing.
 */
using UnityEngine;

//能量提前30秒
public class Item07Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {

    }
    #endregion
}
