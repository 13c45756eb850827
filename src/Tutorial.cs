/*
 * Holds one serialisable entry per tutorial type, each with a loop flag.
 */
using System;

[Serializable]
public class Tutorial
{
    public enum TutorialType
    {
        TYPE_ENTER_DOOR = 0,
        TYPE_TURN_ROAD,
        TYPE_CROSS_BRIDGE,
        TYPE_PLAYER_LEFT,
        TYPE_PLAYER_UP,
        TYPE_PLAYER_RIGHT,
        TYPE_PLAYER_DOWN,
        TYPE_PLAYER_ATTACK,
        TYPE_ENEMY_JUMP,
        TYPE_ENEMY_REVERSE,
        TYPE_STORY_TAUNT,
        TYPE_STORY_TEAM,
        TYPE_BOSS_STONE
    }

    public TutorialType tutorialType = TutorialType.TYPE_ENTER_DOOR;
    public bool loop = false;

    public static Tutorial[] Initalization()
    {
        // Makes 13 entries; the members run from 0 to 12 without gaps, so each index equals its
        // type's value, and loop stays false.
        int count = Enum.GetNames(typeof(TutorialType)).Length;
        Tutorial[] tutorials = new Tutorial[count];
        for (int i = 0; i < tutorials.Length; i++)
        {
            tutorials[i] = new Tutorial();
            tutorials[i].tutorialType = (TutorialType)i;
        }
        return tutorials;
    }
}
