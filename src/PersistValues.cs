/*
 * Holds the mission and treasure data and their source strings, and declares handlers for music
 * volume, effect volume and crystal changes. Static events can only be raised from within this
 * class.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersistValues : MonoBehaviour
{
    public static PersistValues self;
    public string missionItemString;
    public string treasureItemString;
    public List<MissionItem> missionItems;
    public List<TreasureItem> treasureItems;
    public delegate void VolumnHandler (float vol);
    public delegate void CrystalHandler (int _val);
    public static event VolumnHandler musicEvent;
    public static event VolumnHandler effectEvent;
    public static event CrystalHandler crystalEvent;
}
