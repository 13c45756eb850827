/*
 * A serializable road-segment entry that holds a type and a count. It offers checks that group the
 * types and maps each type to a level number.
 */
using System;

[Serializable]
public class RoadConfig
{
    public enum RoadType
    {
        Type_Tutorial_Forest = 0,
        Type_Tutorial_Snowfield = 1,
        Type_Forest_Normal = 2,//【】森林普通
        Type_Forest_Disaster = 3,//【】森林灾难
        Type_Forest_Reward = 4,//【】森林奖励
        Type_Road_Snowfield = 5,//【】冰川
        Type_Road_Palace = 6,
        Type_Boss_Stone = 7,
        Type_Boss_Move = 8,
        Type_Boss_Tree = 9
    }
    public RoadType roadType;
    public int roadCount;

    /// <summary>
    /// Only the stone and tree bosses count here; Type_Boss_Move is excluded.
    /// </summary>
    public bool IsBossRoad()
    {
        return roadType == RoadType.Type_Boss_Stone || roadType == RoadType.Type_Boss_Tree;
    }

    public bool IsTutorialRoad()
    {
        return roadType == RoadType.Type_Tutorial_Forest || roadType == RoadType.Type_Tutorial_Snowfield;
    }

    public bool IsForestDisaster()
    {
        return roadType == RoadType.Type_Forest_Disaster;
    }

    public bool IsForestReward()
    {
        return roadType == RoadType.Type_Forest_Reward;
    }

    public bool IsBossStone()
    {
        return roadType == RoadType.Type_Boss_Stone;
    }

    public bool IsBossMove()
    {
        return roadType == RoadType.Type_Boss_Move;
    }

    public bool IsBossTree()
    {
        return roadType == RoadType.Type_Boss_Tree;
    }

    /// <summary>
    /// Both snowfield types give 4, palace gives 3, and every other type, including forest, boss
    /// and tutorial forest, falls back to 6.
    /// </summary>
    public int GetRoadLevel()
    {
        int ret = 6;
        switch (roadType)
        {
            case RoadType.Type_Tutorial_Snowfield:
            case RoadType.Type_Road_Snowfield:
                ret = 4;
                break;
            case RoadType.Type_Road_Palace:
                ret = 3;
                break;
            default:
                break;
        }
        return ret;
    }
}
