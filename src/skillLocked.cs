/*
 * Component exposing a single heightLocked flag, which defaults to true.
 */
using UnityEngine;

public class SkillLocked : MonoBehaviour
{
	public bool heightLocked = true;
}
