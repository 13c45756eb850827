/*
 * Returns a pooled blood effect to ObjectPool once its longest child particle duration has passed.
 */
using UnityEngine;

public class BloodEffect : MonoBehaviour {
	float maxDuration;
	float curTime;

	void Awake(){
		ParticleSystem[] ps = transform.GetComponentsInChildren<ParticleSystem>();
		// This needs at least one child ParticleSystem, or indexing ps[0] throws.
		maxDuration = ps[0].duration;
		for(int i=1; i <ps.Length; i++){
			maxDuration = Mathf.Max(maxDuration, ps[i].duration);
		}
	}

	void OnEnable(){
		curTime = 0;
	}

	void Update(){
		if(curTime < maxDuration){
			curTime += Time.deltaTime;
		}else{
			ObjectPool.self.addObject(gameObject);
		}

	}
}
