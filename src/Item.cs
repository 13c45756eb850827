/*
 * Serializable record of an item id, a name and an integer quantity.
 */
using System;

[Serializable]
public class Item
{
	public string itemId;
	public string itemName;
	public int quantity;
}
