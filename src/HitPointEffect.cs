/*
 * Spawns hit-effect objects at this transform's pose and tracks them in a list. Each frame it
 * destroys those whose particle systems have all stopped and pins the rest to this object's z.
 * While the player is dead it clears them all instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class HitPointEffect : MonoBehaviour {

	public GameObject hitPoint;
	List<GameObject> list = new List<GameObject>();
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Player.self.m_playerState == PlayerState.dead){
			ClearAllParticles();
			return;
		}
		for(int i = 0;i<list.Count;i++){
			ParticleSystem[] particle = list[i].GetComponentsInChildren<ParticleSystem>();
			if(CheckParticlePlayEnd(particle)){
				Destroy(list[i]);
				list.RemoveAt(i);
				// Step back so the element that shifted into slot i is not skipped.
				i--;
			} else {
				Vector3 pos = list[i].transform.position;
				list[i].transform.position = new Vector3(pos.x,pos.y,transform.position.z);
			}
		}
	}
	
	public void Create () {
		GameObject obj = Instantiate(hitPoint) as GameObject;
		obj.transform.position = transform.position;
		obj.transform.rotation = transform.rotation;
		obj.transform.localScale = Vector3.one;
        obj.transform.parent = null;
		
		list.Add(obj);
	}
	
	/// <summary>
	/// Returns true when none is playing, so an object with no particle systems counts as finished
	/// on the next frame.
	/// </summary>
	bool CheckParticlePlayEnd(ParticleSystem[] particle){
		for(int i=0;i<particle.Length;i++){
			if(particle[i].isPlaying)
				return false;
		}
		return true;
	}
	
	public void ClearAllParticles(){
		while(list.Count>0){
			Destroy(list[0]);
			list.RemoveAt(0);
		}
	}
}
