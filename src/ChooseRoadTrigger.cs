/*
 * At a fork, records a left or right choice the player makes inside the trigger and applies it on
 * exit. Each press is consumed by resetting the choice to none, and picking a side that differs
 * from the current one turns off automatic choice. Without a manual pick, road index 0 takes left,
 * 1 takes a random side and any other value takes right. Only the left branch moves the player
 * onto a new spline, and its camera shift is negated.
 */
using UnityEngine;

public class ChooseRoadTrigger : MonoBehaviour {
	
	void OnTriggerEnter(){
		autoChoose = true;
		curSpline = null;
		Player.self.SetChooseRoad(ChooseRoad.none);
	}
	
	void OnTriggerStay(){
		if(Player.self.m_chooseRoad == ChooseRoad.left)
		{
			Player.self.SetChooseRoad(ChooseRoad.none);
			if(curSpline != leftSpline)
			{
				autoChoose = false;
				curSpline = leftSpline;
			}
		}
		else if(Player.self.m_chooseRoad == ChooseRoad.right)
		{
			Player.self.SetChooseRoad(ChooseRoad.none);
			if(curSpline != rightSpline)
			{
				autoChoose = false;
				curSpline = rightSpline;
			}
		}
	}
	public SplineController leftSpline;
	public SplineController rightSpline;
	private SplineController curSpline;
	private float startShift;
	public float shift = -40;
	public float height = 10;
	public float distance = 20;
	void OnTriggerExit(){
		if(autoChoose)
		{
			if(Player.self.roadIndex == 0)
				curSpline = leftSpline;
			else if(Player.self.roadIndex == 1)
				curSpline = Random.Range(0,2) == 1?leftSpline : rightSpline;
			else
				curSpline = rightSpline;
		}
		if(curSpline == leftSpline)
		{
			Player.self.EnterNaviFromAnotherNavi(leftSpline);
			SetCameraMove(-shift,height,distance);
		}else
			SetCameraMove(shift,height,distance);
	}
	void SetCameraMove(float shift,float height,float distance)
	{
		smoothfollow.self.targetShift = shift;
		smoothfollow.self.targetHeight = height;
		smoothfollow.self.targetDistance = distance;
	}
	
	
	
	 private bool autoChoose = true;
}
