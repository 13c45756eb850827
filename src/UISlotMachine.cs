/*
 * Animates a three-icon vertical slot reel that speeds up, slows down and then stops. Callers set
 * the target sprite with setTargetName, call Reset, then call setEnable(true). Each FixedUpdate
 * first pushes the speed negative until it reaches -MaxSpeed, then brings it back toward zero, and
 * scrolls every icon down by that speed, wrapping icons from the bottom to the top. When the speed
 * reaches zero, the parent is hidden, the icons return to their slots and spinning stops.
 */
using UnityEngine;

public class UISlotMachine : MonoBehaviour {
	/// <summary>
	/// Awake sets this, so it holds the last instance to awake.
	/// </summary>
	public static UISlotMachine self;
	private float iconGap=116;
	private GameObject child0;
	private GameObject child1;
	private GameObject child2;

	private Vector3 child_p1;
	private Vector3 child_p2;
	private Vector3 child_p3;

	public float BasicspeedUp_Ay;
	public float BasicspeedDown_Ay;

	private string targetName;
	private bool isbackturn;

	private float speedDown_ay;
	private float speedUp_ay;

	private float cur_Speed;
	public float MaxSpeed;
	public bool Enabel;

	string[] itemall = new string[]{"1heroskill1","1heroskill2","2heroskill1","2heroskill2","3heroskill1",
		"3heroskill2","4heroskill1","4heroskill2","skillall1","skillall2"};
	void Awake(){
		self = this;
	}
	// Use this for initialization
	void Start () {
		child0 = transform.gameObject.transform.FindChild("icon0").gameObject;
		child1 = transform.gameObject.transform.FindChild("icon1").gameObject;
		child2 = transform.gameObject.transform.FindChild("icon2").gameObject;
		child_p1 = new Vector3 (0,iconGap,0);
		child_p2 = new Vector3 (0,0,0);
		child_p3 = new Vector3 (0,-iconGap,0);

		speedDown_ay = BasicspeedDown_Ay;
		speedUp_ay = BasicspeedUp_Ay;
		isbackturn = false;
	}

	public void setEnable(bool enable){
		Enabel = enable;
	}

	/// <summary>
	/// Call this before enabling again. After a spin, cur_Speed is at or above zero and isbackturn
	/// is true, so the next FixedUpdate would stop the reel at once.
	/// </summary>
	public void Reset(){
		isbackturn = false;
		cur_Speed = 0;
		this.transform.parent.gameObject.SetActive(true);
	}
	public void setTargetName(string name){
		targetName = name;
	}

	void FixedUpdate () {
		if (Enabel) {
			if(cur_Speed <= -MaxSpeed){
				isbackturn = true;
			}
			if(!isbackturn){
				cur_Speed -= speedDown_ay * 50 * Time.deltaTime;
			}
			else{
				cur_Speed += speedUp_ay * 50 * Time.deltaTime;
			}

			// The remainder keeps the sign of cur_Speed and keeps each step under one gap; for
			// example, -130 gives -14.
			float newY = cur_Speed % iconGap;

			Vector3 pos = child0.transform.localPosition;
			pos.y += newY;
			pos.y += newY;
			pos.y += newY;
			child0.transform.localPosition = pos;
			// An icon below -232 wraps to the top and keeps its overshoot, so -240 becomes 116 - 8
			// = 108.
			if(pos.y < child_p3.y - iconGap){
				pos.y = child_p1.y + (pos.y - (child_p3.y - iconGap));
				child0.transform.localPosition = pos;
				child0.GetComponent<UISprite>().spriteName = itemall[Random.Range(0,itemall.Length)] ;
			}

			pos = child1.transform.localPosition;
			pos.y += newY;
			pos.y += newY;
			pos.y += newY;
			child1.transform.localPosition = pos;
			if(pos.y < child_p3.y - iconGap){
				pos.y = child_p1.y + (pos.y - (child_p3.y - iconGap));
				child1.transform.localPosition = pos;
				// The middle icon takes the target sprite only while the speed is at least two
				// thirds of MaxSpeed.
				if(-cur_Speed >= MaxSpeed*2f/3f){
					child1.GetComponent<UISprite>().spriteName = targetName ;
				}
			}

			pos = child2.transform.localPosition;
			pos.y += newY;
			pos.y += newY;
			pos.y += newY;
			child2.transform.localPosition = pos;
			if(pos.y < child_p3.y - iconGap){
				pos.y = child_p1.y + (pos.y - (child_p3.y - iconGap));
				child2.transform.localPosition = pos;
				child2.GetComponent<UISprite>().spriteName = itemall[Random.Range(0,itemall.Length)];
			}

			if(cur_Speed >=0){
				this.transform.parent.gameObject.SetActive(false);

				child0.transform.localPosition = child_p1;
				child1.transform.localPosition = child_p2;
				child2.transform.localPosition = child_p3;
				Enabel = false;
			}
		}
	}

}
