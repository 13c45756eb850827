/*
 * Builds and recycles the running road as pooled segments. StartInitRoads resets the generator and
 * runs initRoads, which pools every live segment and places the first one at startPoint.
 * TriggerEnd, given a segment's end marker, has createRoad place the next segment at that
 * segment's end. createRoad asks RoadManager for road infos, takes the first, pulls its prefab
 * from ObjectPool by tag, positions it, turns on its features and resets its contents, then lets
 * the segment build onward from the remaining infos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapManager : MonoBehaviour {

	public static MapManager self;
	
	public Transform startPoint;

	public GameObject scene;
	
	/// <summary>
	/// Filled by RoadManager.generateNextRoad inside each createRoad and emptied again when that
	/// call ends.
	/// </summary>
	List<NewRoadInfo> roadInfos;
	
	
	/// <summary>
	/// Live segments in placement order; index 0 is the oldest and is recycled first.
	/// </summary>
	List<GameObject> curRoads;
		
	List<GameObject> allRoads;

	StreetUtil curStreetUtil;
	
	private int itemCount;
	
	
	void Awake() {
		
		self = this;
		
		curRoads = new List<GameObject>();

		roadInfos = new List<NewRoadInfo>();
		
		allRoads = new List<GameObject>();
	}
	

	public void StartInitRoads()
	{
		RoadManager.self.reset();
		roadInfos.Clear();
		itemCount = 0;
		StartCoroutine(initRoads());
	}
	
	IEnumerator initRoads() 
	{
		
		// Each segment finishes its own recycling before its enemies and the segment return to the
		// pool, oldest first.
		while (curRoads.Count > 0)
		{
			_roadObj = curRoads[0];
			_roadSu = _roadObj.GetComponent<StreetUtil>();
			yield return StartCoroutine(_roadSu.recycleRoads());
			RecycleEnemys(_roadObj);
			ObjectPool.self.addObject(_roadObj);
			curRoads.RemoveAt(0);
		}
		
		Vector3 _loc = startPoint.position;

		Quaternion _rot = startPoint.rotation;

		yield return StartCoroutine(createRoad(_loc, _rot));
	}
	
	IEnumerator createRoad(Vector3 _loc, Quaternion _rot) 
	{
		// Recycles the oldest segment first, so no more than two are ever live after the add. It is
		// taken off the list before the wait and held in a local, so a call overlapping this one
		// neither recycles it again nor pools another segment in its place.
		if (curRoads.Count >= 2)
		{
			GameObject oldRoad = curRoads[0];
			curRoads.RemoveAt(0);
			_roadSu = oldRoad.GetComponent<StreetUtil>();
			yield return StartCoroutine(_roadSu.recycleRoads());
			RecycleEnemys(oldRoad);
			ObjectPool.self.addObject(oldRoad);
		}
		RoadManager.self.generateNextRoad(roadInfos);
		
		// Only the first generated info is placed here; the rest go to the new segment's
		// createNextRoad below.
		NewRoadInfo nri = roadInfos[0];
		
		roadInfos.RemoveAt(0);
		print(nri.Tag);
		_roadObj = ObjectPool.self.getObject(nri.Tag);
		_roadSu = _roadObj.GetComponent<StreetUtil>();
		_ru = _roadSu.myRoadUtil;
		// Marks the segment as unused, which makes ResetAllEnemyOnPlayerRevive include it.
		_ru.isRoadUsed = false;
		_roadObj.transform.rotation = _rot;
		_roadObj.transform.position = _ru.translateToParentPosition(_loc);
		_roadObj.SetActive(true);
		_ru.ShowCoin(nri.ShowCoin);
		_ru.ShowSkill(nri.ShowSkill);
		_ru.ShowBoss(nri.BossId);
		_ru.ShowSnowBall();
		_ru.ShowTreasure(nri.ShowTreasure);
		_ru.ShowSafe();
		_ru.ShowTrap();
		ResetEnemyInRoadObject(_roadObj,nri);
		// Added before createNextRoad, so the new segment counts toward the two-segment limit on
		// the next call.
		curRoads.Add(_roadObj);
		yield return StartCoroutine(_roadSu.createNextRoad(roadInfos));
		roadInfos.Clear();
	}
	//刷新场景内对象的逻辑
	public void ResetEnemyInRoadObject(GameObject road,NewRoadInfo nri)
	{
		if(nri.IsScrollLevel)
		{
			ItemListener scrollListener = road.GetComponentInChildren<ItemListener>();
			scrollListener.isCreateScroll = true;
		}
			
		
		// The "Enemy" and "Decoration" children are optional; enemies are reactivated, moved to
		// their start position and given the info's level, and decorations return to standing.
		Transform enemy = road.transform.FindChild("Enemy");
		if(enemy!=null)
		{
			int childNum = enemy.childCount;
			for(int i=0;i<childNum;i++)
			{
				enemy.GetChild(i).gameObject.SetActive(true);
				EnemyManager em = enemy.GetChild(i).GetComponent<EnemyManager>();
				em.transform.localPosition = em.startPosition;
				em.SetNewEnemyLevel(nri.EnemyLevel);
			}
		}
		
		Transform decoration = road.transform.FindChild("Decoration");
		if(decoration!=null)
		{
			int childNum = decoration.childCount;
			for(int i=0;i<childNum;i++)
			{
				Decoration dc = decoration.GetChild(i).GetComponent<Decoration>();
				dc.Reset();
			}
		}
		
		
		// Slide enemies are found even when inactive and are all disabled; bridge triggers are
		// reset only when active.
		SlideEnemy[] ses = road.GetComponentsInChildren<SlideEnemy>(true);
		for(int i=0;i<ses.Length;i++)
		{
			ses[i].DisablePrefab();
		}
		
		BridgeTrigger[] bts = road.GetComponentsInChildren<BridgeTrigger>();
		for(int i=0;i<bts.Length;i++)
		{
			bts[i].Reset();
		}
		// Rises by one for each placed segment and returns to 0 whenever a segment carries an
		// ItemListener.
		itemCount++;
		ItemListener itemListener = road.GetComponentInChildren<ItemListener>();
		
		if(itemListener !=null)
		{
			itemListener.Initalization();
			itemCount = 0;
		}
		
		ObstructManager of = road.GetComponentInChildren<ObstructManager>();
		if (of != null)
		{
			of.Reset();
		}
		// Reparenting under scene is what lets ResetAllEnemyOnPlayerRevive find the segment.
		road.transform.parent = scene.transform;
		
		
		MaterialsChanged mc = road.GetComponent<MaterialsChanged>();
		if(mc != null)
		{
			mc.SetNaturalDisaster(RoadManager.self.showDisaster);
		}
		// Segments with this tag place the reverse boss at their "cab" child, with its normal
		// attack hidden.
		if(road.CompareTag("scene7_norma_cab01"))
		{
			Transform brickPoint = road.transform.FindChild("cab");
			BossManager.self.reverseBoss.transform.position = brickPoint.position;
			BossManager.self.reverseBoss.transform.rotation = brickPoint.rotation;
			BossManager.self.reverseBoss.SetActive(true);
			ReverseEnemy re = BossManager.self.reverseBoss.GetComponent<ReverseEnemy>();
			re.normalAttack.SetActive(false);
		}
	}

	//将道具回收入池
	public void RecycleEnemys(GameObject road) {

		Transform enemy = road.transform.FindChild("Enemy");
		if(enemy!=null)
		{
			int childNum = enemy.childCount;
			for(int i=0;i<childNum;i++)
			{
				EnemyManager em = enemy.GetChild(i).GetComponent<EnemyManager>();
				em.Recycle();
			}
		}
	}

	/// <summary>
	/// Only children of scene whose RoadUtil is still unused get their enemies and snowballs reset;
	/// children without a RoadUtil are skipped.
	/// </summary>
	public void ResetAllEnemyOnPlayerRevive()
	{
		for(int i=0;i<scene.transform.childCount;i++)
		{
			Transform road = scene.transform.GetChild(i);
			RoadUtil ru = road.GetComponent<RoadUtil>();
			if(ru!=null && !ru.isRoadUsed)
			{
				Transform enemy = road.transform.FindChild("Enemy");
				if(enemy!=null)
				{
					int childNum = enemy.childCount;
					for(int j=0;j<childNum;j++)
					{
						EnemyManager em = enemy.GetChild(j).GetComponent<EnemyManager>();
						em.ResetOnPlayerRevive();
					}
				}
				ObjectUtil ou = road.GetComponent<ObjectUtil>();
				if(ou.snowBall!=null)
				{
					for(int j=0;j<ou.snowBall.Length;j++)
					{
						SnowRotate sn = ou.snowBall[j].GetComponent<SnowRotate>();
						sn.Reset();
					}
				}
			}
		}
	}

	/// <summary>
	/// Disabling the collider keeps the marker from firing twice; the street is extended unless it
	/// is already triggered or is not a street.
	/// </summary>
	public void TriggerEnd(GameObject other) {
		other.collider.enabled = false;
		_name = other.name;
		if (_name.Equals("start_cab"))
		{
			_index = 1;
		}
		else 
		{
			// Other names need an integer from the fourth character on, so "abc12" gives 12;
			// anything else makes int.Parse throw.
			_index = int.Parse(_name.Substring(3));
		}

		_su = GetRoadInScene(other, typeof(StreetUtil)) as StreetUtil;
		if(Player.self.startRoad.gameObject.activeSelf)
		{
			Player.self.startRoad.gameObject.SetActive(false);
		}
		if (_su.IsTriggered() || !_su.isStreet) return;
		_su.TriggerRoad(_index);
		_newLocation = _su.GetEndLocation();
		_newRot = _su.GetEndRotation();
		StartCoroutine(createRoad(_newLocation, _newRot));
	}
	

	
	/// <summary>
	/// Searches upward from the grandparent, skipping the object and its parent, and returns the
	/// first ancestor with a component of the matching type name, or null.
	/// </summary>
	public static UnityEngine.Object GetRoadInScene(GameObject gameObject, System.Type type) {
		Transform p = gameObject.transform.parent;
		if (p == null)
		{
			return null;
		}
		while (p != null)
		{
			p = p.parent;
			if (p == null) return null;
			Object component = p.GetComponent(type.Name);
			if (component != null) return component;
		}
		return null;
	}
	
	GameObject _roadObj;
	
	StreetUtil _roadSu;
	
	RoadUtil _ru;

	string _name;
	
	int _index;
	
	StreetUtil _su;
	
	Vector3 _newLocation;
	
	Quaternion _newRot;
	
}
