/*
 * Plays a four-character banner animation whenever LTUIInterface raises its flag. Start records
 * the rest positions of the children Yi, Ji, Bi and Sha, and Update polls the flag every frame.
 * The coroutine shows the characters one after another, each shrinking from five times size to
 * normal while sliding 80 units left. It then hides all four and puts them back at the recorded
 * positions. reset does the same hiding and restoring at once.
 */
using UnityEngine;
using System.Collections;

public class UI_yijibiSha : MonoBehaviour {

	public GameObject YiJiBiSha;
	public static UI_yijibiSha instance;

	private Vector3 Yi_p;
	private Vector3 Ji_p;
	private Vector3 Bi_p;
	private Vector3 Sha_p;

	/// <summary>
	/// Wait between showing a character and starting its scale and slide tweens.
	/// </summary>
	public float YJBS_AppearTime = 0f;
    /// <summary>
    /// 完整出现后停留时间
    /// </summary>
    public float YJBS_delayTime = 2f;
    /// <summary>
    /// 分阶段出现延迟时间
    /// </summary>
    public float YJBS_ComeOutTime = 0.05f;

	void Start () {
		instance = this;	
		StopCoroutine("CoroutineYiJiBiSha");
		GameObject Yi = YiJiBiSha.transform.FindChild("Yi").gameObject;
		GameObject Ji = YiJiBiSha.transform.FindChild("Ji").gameObject;
		GameObject Bi = YiJiBiSha.transform.FindChild("Bi").gameObject;
		GameObject Sha = YiJiBiSha.transform.FindChild("Sha").gameObject;

		Yi_p = Yi.transform.localPosition;
		Ji_p = Ji.transform.localPosition;
		Bi_p = Bi.transform.localPosition;
		Sha_p = Sha.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	
		CheckYiJiBiSha ();
	}

	private void CheckYiJiBiSha(){
		// This is polled every frame. The flag is cleared right away, so one raise starts exactly
		// one run; a run still showing is stopped first.
		bool YiJiBiShaReady = LTUIInterface.instance.GetYiJiBiSha ();
		if (YiJiBiShaReady) {
			UIgameEffect.instance.reset();
			LTUIInterface.instance.SetYiJiBiSha(false);
			
			StopCoroutine("CoroutineYiJiBiSha");
			// Starting by name is what lets StopCoroutine with the same string stop an earlier
			// run.
			StartCoroutine("CoroutineYiJiBiSha", YiJiBiSha);
		}
	}

	IEnumerator CoroutineYiJiBiSha(GameObject YJBS_Obj){
		GameObject Yi = YJBS_Obj.transform.FindChild("Yi").gameObject;
		GameObject Ji = YJBS_Obj.transform.FindChild("Ji").gameObject;
		GameObject Bi = YJBS_Obj.transform.FindChild("Bi").gameObject;
		GameObject Sha = YJBS_Obj.transform.FindChild("Sha").gameObject;

		// These locals hide the fields and copy them: the coroutine restores the start positions
		// recorded in Start, even when it starts while an earlier run has the characters shifted.
		Vector3 Yi_p = this.Yi_p;
		Vector3 Ji_p = this.Ji_p;
		Vector3 Bi_p = this.Bi_p;
		Vector3 Sha_p = this.Sha_p;

		//缩放
		Yi.transform.localScale = 5* Vector3.one;
		Ji.transform.localScale = 5* Vector3.one;
		Bi.transform.localScale = 5* Vector3.one;
		Sha.transform.localScale = 5* Vector3.one;

		// 统一动画时间
		float tw_time = 0.08f;
		
		Yi.SetActive (true);
		yield return new WaitForSeconds(YJBS_AppearTime);
		TweenScale Yi_twsl = TweenScale.Begin (Yi, tw_time, Vector3.one);
		TweenPosition Yi_twpt = TweenPosition.Begin (Yi, tw_time, new Vector3 (Yi_p.x - 80, Yi_p.y, Yi_p.z));

		yield return new WaitForSeconds(YJBS_ComeOutTime);
		Ji.SetActive (true);
		yield return new WaitForSeconds(YJBS_AppearTime);
		TweenScale Ji_twsl = TweenScale.Begin (Ji, tw_time, Vector3.one);
		TweenPosition Ji_twpt = TweenPosition.Begin (Ji, tw_time, new Vector3 (Ji_p.x - 80, Ji_p.y, Ji_p.z));

		yield return new WaitForSeconds(YJBS_ComeOutTime);
		Bi.SetActive (true);		
		yield return new WaitForSeconds(YJBS_AppearTime);
		TweenScale Bi_twsl = TweenScale.Begin (Bi, tw_time, Vector3.one);
		TweenPosition Bi_twpt = TweenPosition.Begin (Bi, tw_time, new Vector3 (Bi_p.x - 80, Bi_p.y, Bi_p.z));

		yield return new WaitForSeconds(YJBS_ComeOutTime);
		Sha.SetActive (true);
		yield return new WaitForSeconds(YJBS_AppearTime);
		TweenScale Sha_twsl = TweenScale.Begin (Sha, tw_time, Vector3.one);
		TweenPosition Sha_twpt = TweenPosition.Begin (Sha, tw_time, new Vector3 (Sha_p.x - 80, Sha_p.y, Sha_p.z));

		// With the defaults, characters appear at 0, 0.05, 0.1 and 0.15 seconds, and this wait
		// ends at 0.15 + 2 + 0.05 = 2.2 seconds, when all four are hidden.
		yield return new WaitForSeconds(YJBS_delayTime + YJBS_ComeOutTime);
		Yi.SetActive (false);
		Ji.SetActive (false);
		Bi.SetActive (false);
		Sha.SetActive (false);
		// 还原位置
		Yi.transform.localPosition = Yi_p;
		Ji.transform.localPosition = Ji_p;
		Bi.transform.localPosition = Bi_p;
		Sha.transform.localPosition = Sha_p;
	}
	// 隐藏并还原位置
	public void reset(){
		// Children are looked up by name again, so YiJiBiSha must keep children named Yi, Ji, Bi
		// and Sha.
		GameObject Yi = YiJiBiSha.transform.FindChild("Yi").gameObject;
		GameObject Ji = YiJiBiSha.transform.FindChild("Ji").gameObject;
		GameObject Bi = YiJiBiSha.transform.FindChild("Bi").gameObject;
		GameObject Sha = YiJiBiSha.transform.FindChild("Sha").gameObject;
		Yi.SetActive (false);
		Ji.SetActive (false);
		Bi.SetActive (false);
		Sha.SetActive (false);
		Yi.transform.localPosition = Yi_p;
		Ji.transform.localPosition = Ji_p;
		Bi.transform.localPosition = Bi_p;
		Sha.transform.localPosition = Sha_p;
	}
}
