// A small stand-in for NGUI's UIGrid, written from the game's callers: holds its cell width.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
}
