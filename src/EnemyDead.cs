/*
 * Empty component with no fields or methods beyond MonoBehaviour.
 */
using UnityEngine;

public class EnemyDead : MonoBehaviour
{
}
