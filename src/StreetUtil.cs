/*
 * Builds two parallel copies of a road sequence, one from side1 and optionally one from side2, by
 * chaining pooled road pieces end to end, one piece per frame. TriggerRoad picks which copy is
 * current, and GetEndLocation and GetEndRotation report where that copy's last piece ends so the
 * next road can join it. recycleRoads returns every piece to the pool, also one per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StreetUtil : MonoBehaviour {
    public RoadUtil myRoadUtil;
    public Transform side1;
    public Transform side2;

    private RoadUtil curRoadUtil;
    private List<GameObject> roads1;
    private List<GameObject> roads2;
    private List<GameObject> curRoads;
    public bool isStreet;

	// Use this for initialization
    void Awake()
    {
        roads1 = new List<GameObject>();
        roads2 = new List<GameObject>();
       
        curRoads = null;
    }
    public Vector3 GetEndLocation()
    {
        // curRoads must already be set by TriggerRoad and hold at least one piece.
        int lastIndex = curRoads.Count - 1;
        return curRoads[lastIndex].GetComponent<RoadUtil>().getNextPosition();
    }

    public Quaternion GetEndRotation()
    {
        int lastIndex = curRoads.Count - 1;
        return curRoads[lastIndex].GetComponent<RoadUtil>().getNextRotation();
    }

    public IEnumerator createNextRoad(List<NewRoadInfo> _infos)
    {
        // isStreet turns true at once, before the first yield, while the pieces are still being
        // built.
        isStreet = true;
        yield return 1;
        Vector3 _loc = side1.position;
        Quaternion _rot = side1.rotation;
        GameObject go;
        foreach (NewRoadInfo nri in _infos)
        {
            Debug.Log("tag = " + nri.Tag);
            go = ObjectPool.self.getObject(nri.Tag);            
            curRoadUtil = go.GetComponent<RoadUtil>();
            curRoadUtil.isRoadUsed = false;
            go.transform.rotation = _rot;
            // Each piece is positioned so its own start meets the previous end; its exit point and
            // rotation then become the next piece's start.
            go.transform.position = curRoadUtil.translateToParentPosition(_loc);
            _loc = curRoadUtil.getNextPosition();
            _rot = curRoadUtil.getNextRotation();
            go.SetActive(true);

            curRoadUtil.ShowCoin(nri.ShowCoin);
            curRoadUtil.ShowSkill(nri.ShowSkill);
            curRoadUtil.ShowBoss(nri.BossId);
            curRoadUtil.ShowSnowBall();
            curRoadUtil.ShowTreasure(nri.ShowTreasure);
            curRoadUtil.ShowSafe();
            curRoadUtil.ShowTrap();
            MapManager.self.ResetEnemyInRoadObject(go, nri);
            roads1.Add(go);
            yield return 1;
        }
        // The second copy is optional; without side2, roads2 stays empty.
        if (side2 != null)
        {

            _loc = side2.position;
            _rot = side2.rotation;

            foreach (NewRoadInfo nri in _infos)
            {
                print(nri.Tag);
                go = ObjectPool.self.getObject(nri.Tag);
                curRoadUtil = go.GetComponent<RoadUtil>();
                curRoadUtil.isRoadUsed = false;
                go.transform.rotation = _rot;
                go.transform.position = curRoadUtil.translateToParentPosition(_loc);
                _loc = curRoadUtil.getNextPosition();
                _rot = curRoadUtil.getNextRotation();
                go.SetActive(true);
                curRoadUtil.ShowCoin(nri.ShowCoin);
                curRoadUtil.ShowSnowBall();
                curRoadUtil.ShowSkill(nri.ShowSkill);
                curRoadUtil.ShowBoss(nri.BossId);
                curRoadUtil.ShowTreasure(nri.ShowTreasure);
                curRoadUtil.ShowSafe();
                curRoadUtil.ShowTrap();
                MapManager.self.ResetEnemyInRoadObject(go, nri);
                roads2.Add(go);
                yield return 1;
            }
        }

    }

    public void TriggerRoad(int _index)
    {
        // Index 1 selects the side1 copy; any other value selects side2's.
        if (_index == 1)
        {
            curRoads = roads1;
        }
        else
        {
            curRoads = roads2;
        }
    }

    public bool IsTriggered() {
        return curRoads != null;
    }

    public IEnumerator recycleRoads()
    {
        // The current copy is cleared first, so IsTriggered reports false while recycling is still
        // in progress.
        curRoads = null;
        isStreet = false;
        foreach (GameObject go in roads1)
        {
            MapManager.self.RecycleEnemys(go);
            ObjectPool.self.addObject(go);
            yield return 1;
        }
        roads1.Clear();
        foreach (GameObject go in roads2)
        {
            MapManager.self.RecycleEnemys(go);
            ObjectPool.self.addObject(go);
            yield return 1;
        }
        roads2.Clear(); 
        yield return 0;
    }
}
