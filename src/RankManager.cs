using UnityEngine;

/// <summary>
/// The local best score and best distance, kept in PlayerPrefs through MD5Code like the other saves.
/// </summary>
public class RankManager : MonoBehaviour
{
    public static RankManager instance;

    void Awake()
    {
        instance = this;
    }

    public int highestScore
    {
        get { return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("highestScore"), MD5Code.Encode("0")))); }
    }

    public int highestDistance
    {
        get { return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("highestDistance"), MD5Code.Encode("0")))); }
    }

    // Keeps the score only when it beats the best; true on a new best (the caller then uploads it).
    public bool SaveScore(int score)
    {
        if (score <= highestScore) return false;
        PlayerPrefs.SetString(MD5Code.Encode("highestScore"), MD5Code.Encode("" + score));
        return true;
    }

    public void SaveDistance(int distance)
    {
        if (distance <= highestDistance) return;
        PlayerPrefs.SetString(MD5Code.Encode("highestDistance"), MD5Code.Encode("" + distance));
    }
}
