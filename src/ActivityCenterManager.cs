using UnityEngine;

/// <summary>
/// How many of an item the player holds, as ItemManager.AddItem counts them.
/// </summary>
public class ActivityCenterManager : MonoBehaviour
{
    public static ActivityCenterManager instance;

    void Awake()
    {
        instance = this;
    }

    public int GetItemQuantity(string itemId)
    {
        return ConsumerItem.GetAmountById(itemId);
    }
}
