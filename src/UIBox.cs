using UnityEngine;

/// <summary>
/// Treasure boxes of the account screen; the account screen stops the opened ones from replaying.
/// </summary>
public class UIBox : MonoBehaviour
{
    public static UIBox instance;
    //已打开的宝箱
    public GameObject[] Open_BoxObj;

    void Awake()
    {
        instance = this;
    }

    public GameObject[] getOpen_BoxObj()
    {
        return Open_BoxObj;
    }
}
