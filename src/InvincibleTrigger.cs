/*
 * On any trigger entry, asks the shared item factory to start the protect item as a non-purchase
 * use, then deactivates its own object.
 */
using UnityEngine;

//无敌
public class InvincibleTrigger : MonoBehaviour
{
	#region Instance Field
	#endregion

	#region Method

	#endregion


	#region Init & Exit

    void Awake()
    {
    }
	
	#endregion

	#region Update
    #endregion

	#region Event Method

	void OnTriggerEnter()
    {
        ItemsFactory.factory.UseItem(ItemType.ITEM_PROTECT, false);
        gameObject.SetActive(false);
    }

	#endregion



	#region Set & Get
	#endregion

}
