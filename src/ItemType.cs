/// <summary>
/// In-run items. The value indexes ItemsFactory's 5 timers and models, and value + 1 is the row in
/// UIReadData.tools_cons (row 0 is the gift pack), as UIGameTools does with its INDEX_* + 1.
/// </summary>
public enum ItemType
{
	ITEM_PROTECT = 0,
	ITEM_DOUBLEATTACK = 1,
	ITEM_ADDBLOOD = 2,
	ITEM_MUSTKILL = 3,
	ITEM_SHAPECHANGED = 4
}
