/*
 * Entering this trigger runs an empty handler and changes no state.
 */
using UnityEngine;

//生命值瞬间满格瞬移
public class Item13Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {

    }
    #endregion
}
