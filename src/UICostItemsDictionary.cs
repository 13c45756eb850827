using System.Collections.Generic;

/// <summary>
/// The items used up in this run, by id, sent with the play log.
/// </summary>
public static class UICostItemsDictionary
{
    public static Dictionary<string, Item> CostItemList = new Dictionary<string, Item>();
}
