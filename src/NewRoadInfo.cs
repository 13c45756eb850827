/*
 * Describes one road segment to place: Tag picks the pooled prefab, and the flags, boss id, enemy
 * level and scroll flag are read when the segment is shown and reset.
 */
using UnityEngine;

public class NewRoadInfo {

	private string tag;

	private Vector3 location;

	private Quaternion rot;

	/// <summary>
	/// Coins default to shown; skills, treasure and chests default to hidden.
	/// </summary>
	private bool showCoin = true;
	
	private bool showSkill = false;
	
	private bool showTreasure = false;
	
	private bool showChest = false;
	
	private string trapTag;
	
	/// <summary>
	/// Enemy level and boss id default to 0 and are passed unchanged to SetNewEnemyLevel and
	/// ShowBoss.
	/// </summary>
	private int enemyLevel = 0;
	
	private int createRoadCount;
	
	private int bossId;

	private bool isScrollLevel;
	
	public NewRoadInfo() {
		trapTag = null;
	}

	public Vector3 Location
	{
		set{location = value;}
		get{return location;}
	}
	
	public Quaternion Rot
	{
		set{rot = value;}
		get{return rot;}
	}
	
	public bool ShowCoin {
		set { showCoin = value; }
		get { return showCoin; }
	}

	public bool ShowSkill {
		set { showSkill = value; }
		
		get { return showSkill; }
	}

	public string Tag {
		set { tag = value; }
		get { return tag; }
	}
	
	public bool ShowTreasure {
		set { showTreasure = value; }
		
		get { return showTreasure; }
	}
	
	public bool ShowChest {
		set { showChest = value; }
		
		get { return showChest; }
	}

	public string TrapTag {
		set { trapTag = value; }
		get { return trapTag; }
	}
	
	public int EnemyLevel {
		set { enemyLevel = value; }
		
		get { return enemyLevel; }
	}
	
	public int CreateRoadCount {
		set { createRoadCount = value; }
		
		get { return createRoadCount; }
	}
	
	public int BossId {
		set { bossId = value; }
		
		get { return bossId; }
	}
	
	public bool IsScrollLevel {
		set{isScrollLevel = value;}
		get{return isScrollLevel;}
	}
}
