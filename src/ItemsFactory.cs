/*
 * Keeps a remaining-time timer per item type in itemLastTime, indexed by the ItemType value, and
 * shows each slot's model only while its timer is positive. UseItem runs CheckUseItem first, then
 * either starts the heal effect or sets the timer from the tools table; Update counts the timers
 * down except while the game is paused. Awake publishes the instance through the static factory
 * field that other components call.
 */
using UnityEngine;

//道具工厂，管理道具使用情况
public class ItemsFactory : MonoBehaviour
{

    public const int ITEM_COUNT = 5;

	#region Instance Field
    public static ItemsFactory factory;
    public GameObject[] models = new GameObject[ITEM_COUNT];

    private float[] itemLastTime = new float[ITEM_COUNT];
    #endregion


    #region Method

    void Awake()
    {
        factory = this;
    }
    #endregion


    #region Update

    void Update()
    {
        if(Player.self.CheckGamePause())
            return;

        for (int i = 0; i < itemLastTime.Length; i++)
        {
            if (itemLastTime[i] > 0)
            {
                itemLastTime[i] -= Time.deltaTime;
                if (itemLastTime[i] <= 0)
                {
                    // Clamps overshoot: 0.01 left with a 0.016 frame would give -0.006, stored as
                    // 0.
                    itemLastTime[i] = 0;
                }
            }

            if (models[i] != null)
            {
                if (itemLastTime[i] <= 0)
                {
                    if (models[i].activeSelf)
                    {
                        models[i].SetActive(false);
                    }
                }
                else
                {
                    if (!models[i].activeSelf)
                    {
                        models[i].SetActive(true);
                    }
                }
            }
        }
    }
    
    //显示时调用
    public void Reset()
    {
        for (int i = 0; i < itemLastTime.Length; i++)
        {
            itemLastTime[i] = 0;

            if (models[i] != null)
            {
                if (models[i].activeSelf)
                    models[i].SetActive(false);
            }
        }
    }

    //检测道具是否开启
    public bool CheckItemsUsed()
    {
        for (int i = 0; i < itemLastTime.Length; i++)
        {
            if (itemLastTime[i] > 0)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsItemInvisible()
    {
        return CheckAItemUsed(ItemType.ITEM_PROTECT) || CheckAItemUsed(ItemType.ITEM_SHAPECHANGED);
    }

    public bool CheckAItemUsed(ItemType itemType)
    {
            // The item type's value must be below ITEM_COUNT, or the array index throws.
            if (itemLastTime[(int)itemType] > 0)
            {
                return true;
            }

        return false;
    }

    public void UseItem(ItemType itemType, bool isBuy)
    {
        if (CheckUseItem(itemType) == false)
        {
            return;
        }

        if (itemType == ItemType.ITEM_ADDBLOOD)
        {
            // 添加自动回血的特效逻辑
            var effect = Player.self.commonSkill[5].effect;
            effect.SetActive(true);
            PlayerBloodManager pbm = effect.GetComponent<PlayerBloodManager>();
            // The tools table is offset by one: item type value 0 reads entry 1.
            pbm.addBlood = UIReadData.instance.tools_cons[(int)itemType + 1].toolsUseTime;
            pbm.OnStart();
            // Returning here leaves this item's timer untouched, so CheckAItemUsed does not report
            // it.
            return;
        }
        else if (itemType == ItemType.ITEM_MUSTKILL)
        {
            //一级必杀技自动释放一次
            SuperSkill.self.RotateIn(-1);
        }
        // Overwrites rather than adds: 3 seconds left and a 10 second duration give 10.
        itemLastTime[(int)itemType] = UIReadData.instance.tools_cons[(int)itemType + 1].toolsUseTime;
    }

    public bool CheckUseItem(ItemType itemType)
    {
        // A dead player can use no item.
        if (Player.self.m_playerState == PlayerState.dead)
        {
            return false;
        }

        //如果是变身
        if (itemType == ItemType.ITEM_SHAPECHANGED)
        {
            // Shape change is refused while a skill is playing.
            return !Player.self.skillManager.playSkill;
        }
        else if(itemType == ItemType.ITEM_MUSTKILL)
        {
            return SuperSkill.self.CheckUseSuperSkill();   
        }

        return true;
    }

    public float GetItemValue(ItemType itemType)
    {
        return itemLastTime[(int)itemType];
    }

    public void SetItemValue(ItemType itemType, float value)
    {
        // No clamping; a positive value turns that slot's model, if any, on at the next unpaused
        // Update.
        itemLastTime[(int)itemType] = value;
    }
    #endregion
}
