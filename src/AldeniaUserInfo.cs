/*
 * Serializable record of one leaderboard entry (nickname, id, score text, rank, local-player
 * flag), with a debug log helper.
 */
using System;
using UnityEngine;

[Serializable]
public class AldeniaUserInfo
{
    public string nickName = "--";
    public string userId = string.Empty;
    public string score = "0";
    public int rank;
    public bool mySelf;

    public AldeniaUserInfo() { }

    public void LogShow()
    {
        Debug.Log("nickName:" + nickName + " userId:" + userId + " rank:" + rank + " score:" + score);
    }
}
