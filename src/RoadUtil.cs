/*
 * Describes a placed road section: m_start and m_end mark its entry and exit, and the following
 * section attaches at m_end's position and rotation. isRoadUsed is set by RoadTriggerUtil, and the
 * Show calls forward to the ObjectUtil fetched in Awake.
 */
using UnityEngine;

public class RoadUtil : MonoBehaviour {
	public delegate void RecycleObjects();
	public RecycleObjects m_recycleObjectDelegate;
	
	// 起点和尾点
	public Transform m_start;
	public Transform m_end;
	
	//objects
	private ObjectUtil objUtil;

	public bool isRoadUsed;
	void Awake () {
		objUtil = GetComponent<ObjectUtil> ();
	}

	void Start () {
		m_recycleObjectDelegate += new RecycleObjects (recycle);
	}

	public Vector3 translateToParentPosition(Vector3 v) {
		// Gives the root position that puts m_start at v. For example, root (0,0,0), start (0,0,2)
		// and v (10,0,0) give (10,0,-2).
		return v - m_start.position + transform.position;
	}

	public Vector3 getNextPosition() {
		return m_end.position;
	}

	public Quaternion getNextRotation() {
		return m_end.rotation;
	}

	// 刷新金币显示
	public void ShowCoin(bool show) {
		objUtil.ShowCoins (show);
	}

	// 刷新技能显示
	public void ShowSkill(bool show) {
		objUtil.ShowSkill (show);
	}

	public void ShowBoss(int id){
		objUtil.ShowBoss (id);
	}

	public void ShowSnowBall(){
		objUtil.ShowSnowBall ();
	}

	public void ShowTreasure(bool show) {
		objUtil.ShowTreasure (show);
	}

	public void ShowSafe(){
		objUtil.ShowSafe ();
	}

	public void ShowTrap(){
		objUtil.ShowTrap ();
	}

	private void recycle() {
	}
}
