using UnityEngine;

//宝箱脚本,魂球也用的此脚本
public class MysteryBox : MonoBehaviour
{

    /// <summary>
    /// 装备
    /// </summary>
    public bool haveEquip = false;

}
