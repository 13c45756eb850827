/*
 * Drops one pooled pickup at a randomly chosen child drop point when Initalization is called. With
 * isCreateScroll set, the scroll prefab follows the task manager's current scroll colour;
 * otherwise a roll against rate_percentage decides whether anything drops, and GetItemName picks
 * the prefab from the skillType threshold table. OnDisable pools the spawned item if something is
 * still parented at its drop point and clears the scroll flag, so the flag must be set again
 * before each Initalization.
 */
using UnityEngine;

// 道具创建控制脚本
public class ItemListener : MonoBehaviour {

	#region Instance Field
    [HideInInspector]
    public bool isCreateScroll = false;
    private GameObject curItem;
    private int pos_id;

    /// <summary>
    /// 掉落几率
    /// </summary>
    public int rate_percentage = 50;

    /// <summary>
    /// 创建道具集合
    /// </summary>
    public SkillType[] skillType;
	#endregion


    #region Method
    /// <summary>
    /// 创建道具
    /// </summary>
    public void Initalization()
    {
        // The upper bound is exclusive, so any child can be chosen; CreateItem needs at least one
        // child to exist.
        pos_id = Random.Range(0, transform.GetChildCount());

        if (isCreateScroll == true)
        {
            if (Player.self.taskManager.GetCurrentScrollType() == TaskManager.ScrollType.Type_Scroll_Green)
            {
                CreateItem(pos_id, "Scroll1");
            }
            else if (Player.self.taskManager.GetCurrentScrollType() == TaskManager.ScrollType.Type_Scroll_Blue)
            {
                CreateItem(pos_id, "Scroll2");
            }
            else
            {
                CreateItem(pos_id, "Scroll3");
            }
        }
        else
        {
            // With the default 50, rolls 0 to 49 drop an item; a rate of 0 never drops and 100
            // always does.
            if (Random.Range(0, 100) < rate_percentage)
            {
                CreateItem(pos_id);
            }
        }
    }

    private void CreateItem(int pos_id, string name = null)
    {
        Transform dropPoint = transform.GetChild(pos_id);
        curItem= ObjectPool.self.getObject(name == null ? GetItemName() : name);

        // Parenting and then resetting the local transform puts the item exactly on the drop point
        // at unit scale.
        curItem.transform.parent = dropPoint;
        curItem.transform.localPosition = Vector3.zero;
        curItem.transform.localRotation = Quaternion.identity;
        curItem.transform.localScale = Vector3.one;
        curItem.SetActive(true);
    }

    private string GetItemName()
    {
        int percentage = Random.Range(0, 100);
        SkillType picked = null;

        for (int i = 0; i < skillType.Length; i++)
        {
            // Entries must be in ascending order of percentage: with 30, 60, 100, a roll of 45
            // picks the second; a roll at or above every entry picks none.
            if (skillType[i].percentage > percentage)
            {
                picked = skillType[i];
                break;
            }
        }

        if (picked == null)
            return null;

        switch (picked.itemType)
        {
            case SkillType.ItemsType.Type_Mysterybox:
                {
                    return "MysteryBox";
                }

            case SkillType.ItemsType.Type_Stone_Blue:
                {
                    return "bluefushi";
                }

            case SkillType.ItemsType.Type_Stone_Cyan:
                {
                    return "cyanfushi";
                }

            case SkillType.ItemsType.Type_Stone_Green:
                {
                    return "greendfushi";
                }

            case SkillType.ItemsType.Type_Stone_Red:
                {
                    return "redfushi";
                }

            case SkillType.ItemsType.Type_Stone_Yellow:
                {
                    return "yellowdfushi";
                }
        }

        return null;
    }

    void OnDisable()
    {
        // Only pools the item while the chosen drop point still has a child.
        if (curItem != null && transform.GetChild(pos_id).childCount > 0) 
        {
            ObjectPool.self.addObject(curItem);
            curItem = null;
        }
        isCreateScroll = false;
    }

    [System.Serializable]
    public class SkillType
    {
        public enum ItemsType
        {
            Type_Mysterybox,
            Type_Stone_Red,
            Type_Stone_Green,
            Type_Stone_Cyan,
            Type_Stone_Yellow,
            Type_Stone_Blue,
        }

        public ItemsType itemType;
        public int percentage;
    }
	#endregion
}
