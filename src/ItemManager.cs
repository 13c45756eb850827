using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The item catalogue by id; counts are kept per id like ConsumerItem's.
/// </summary>
public class ItemManager : MonoBehaviour
{
    public static ItemManager instance;

    // The catalogue as set in the inspector.
    public Item[] items;
    public Dictionary<string, Item> ItemDic = new Dictionary<string, Item>();

    void Awake()
    {
        instance = this;
        foreach (Item item in items) ItemDic[item.itemId] = item;
    }

    // Null for an id the catalogue does not hold.
    public Item GetItemById(string itemId)
    {
        Item item;
        ItemDic.TryGetValue(itemId, out item);
        return item;
    }

    public void AddItem(string itemId, int count)
    {
        ConsumerItem.AddAmountById(itemId, count);
    }
}
