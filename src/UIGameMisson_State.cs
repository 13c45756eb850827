using System;

/// <summary>
/// An in-run task and whether it was finished (UIReadData.gameMissionsList).
/// </summary>
[Serializable]
public class UIGameMisson_State
{
	public UIGameMisson mission;
	public bool isComplete;
}
