/*
 * Drifts labels one at a time. Each pushed label waits in driftingPool under its key. The current
 * label rises 100 units while fading from 1 to 0.1 over Drift_time. When its position tween ends,
 * PositionOver destroys it and starts a random waiting label, so labels run in random order rather
 * than push order.
 */
using UnityEngine;
using System.Collections.Generic;

public class UtilsDfriftingWord : MonoBehaviour
{
	public static UtilsDfriftingWord self;
	public float Drift_time = 2.0f;
	Dictionary<string, UILabel> driftingPool = new Dictionary<string, UILabel>();
	string curKey = string.Empty;
	// Use this for initialization
	void Start ()
	{
		self = this;
	}
	public void ReMoveAll()
	{
		
	}
	public void RemoveAllWords(){
		int count = driftingPool.Keys.Count;
		if(count>0){
			// Only the keys "0" to "9" are cleared; labels under any other key stay in the pool.
			for(int i=0;i<10;i++){
				if(driftingPool.ContainsKey("" + i)){
					UILabel lbl = driftingPool["" + i];
					if(lbl!=null)
						GameObject.Destroy(lbl.gameObject);
					driftingPool.Remove("" + i);
				}
			}
		}
	}
	public void pushLabel(string key_ID,UILabel obj)
	{
		// A repeated key is ignored and the first label under it stays.
		if(driftingPool.ContainsKey(key_ID))
			return;
		obj.alpha = 1;
		driftingPool.Add(key_ID,obj);
		// Only the push that fills an empty pool starts the chain; later pushes wait for
		// PositionOver to pick them.
		if(driftingPool.Count == 1)
		{
			curKey = key_ID;
			Vector3 temp = obj.transform.localPosition;
			
			TweenPosition twp = TweenPosition.Begin(obj.gameObject,Drift_time ,new Vector3(temp.x,temp.y + 100,temp.z));

			// The label must already carry a TweenAlpha component, since none is added here.
			TweenAlpha twa = obj.gameObject.GetComponent<TweenAlpha>();
			twa.Reset();
			twa.from = 1;
			twa.to = 0.1f;
			twa.duration = Drift_time;
			twa.PlayForward();

			twp.callWhenFinished = "PositionOver";
			twp.eventReceiver = gameObject;
			obj.gameObject.SetActive(true);
		}
	}

	public void PositionOver()
	{
		if(driftingPool.ContainsKey(curKey))
		{
			UILabel tempLabel = driftingPool[curKey];
			GameObject.Destroy(tempLabel.gameObject);
			driftingPool.Remove(curKey);
			curKey = string.Empty;
		}
		
		int count = driftingPool.Keys.Count;
		if(count <= 0) return;
		string[] temp = new string[count];
		int i = 0;
		foreach(string key in driftingPool.Keys)
		{
			temp[i] = key;
			i++;
		}
		int id_n = Random.Range(0,temp.Length);
		curKey = temp[id_n];
		
		GameObject obj = driftingPool[curKey].gameObject;
		
		
		Vector3 temp1 = obj.transform.localPosition;
		
		TweenPosition twp = TweenPosition.Begin(obj,Drift_time ,new Vector3(temp1.x,temp1.y + 100,temp1.z));
		
		TweenAlpha twa = obj.gameObject.GetComponent<TweenAlpha>();
		twa.Reset();
		twa.from = 1;
		twa.to = 0.1f;
		twa.duration = Drift_time;
		twa.PlayForward();
		
		twp.callWhenFinished = "PositionOver";
		twp.eventReceiver = gameObject;
		obj.SetActive(true);
	}
}
