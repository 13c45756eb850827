/*
 * Pairs an object name with its normal and disaster material arrays.
 */
using UnityEngine;

[System.Serializable]
public class MaterialsInfo {

	public string parent;

	public Material[] oldMaterial;
	
	public Material[] newMaterial;

	public MaterialsInfo()
	{}
	
}
