/*
 * Serializable per-level record of hit points, experience and scene count, listed in
 * EnemyAttribute.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EnemyLevel
{
		public int hitPoint;//血量
		public int experience;
		public int sceneCount;
}
