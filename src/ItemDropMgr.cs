using UnityEngine;
using LitJson;

/// <summary>
/// Keeps what the server says about drops: the lottery odds (getPacksList's "probability") and
/// whether the limited-time puzzle pieces are on.
/// </summary>
public class ItemDropMgr : MonoBehaviour
{
    public static ItemDropMgr instance;

    public JsonData lottryProbebility;
    public bool puzzlePieceOpen;

    void Awake()
    {
        instance = this;
    }

    public void InitLottryProbebility(JsonData probebility)
    {
        lottryProbebility = probebility;
    }

    public void ServerCallback(bool open)
    {
        puzzlePieceOpen = open;
    }
}
