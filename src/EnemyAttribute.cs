/*
 * Exposes the last-awakened instance statically as self, holding per-level enemy records.
 */
using UnityEngine;

public class EnemyAttribute : MonoBehaviour
{
		public static EnemyAttribute self;
		public EnemyLevel[] enemyLevel;
	
		void Awake ()
		{
				self = this;
		}	
}
