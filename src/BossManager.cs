/*
 * Holds a static handle for global access and hides the reverse boss on Reset.
 */
using UnityEngine;

public class BossManager : MonoBehaviour
{
	public GameObject storyEnemy;
	public static BossManager self;
	public GameObject reverseBoss;
	void Awake(){
		self = this;
	}
	public void Reset(){
		// The normal attack is switched off before the boss object itself.
		ReverseEnemy rv=reverseBoss.GetComponent<ReverseEnemy>();
		rv.normalAttack.SetActive(false);
		rv.gameObject.SetActive(false);
	}
}
