/*
 * Any trigger entry asks the shared factory to start the protect item, unpurchased.
 */
using UnityEngine;

//护罩
public class Item04Trigger : MonoBehaviour
{
    #region Method

    #endregion


    #region Event Method
    void OnTriggerEnter()
    {
            ItemsFactory.factory.UseItem(ItemType.ITEM_PROTECT, false);
    }
    #endregion
}
