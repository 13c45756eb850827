/*
 * Swaps materials on each listed object between the old and new sets of the MaterialsInfo named
 * after it, using the new set during a natural disaster.
 */
using UnityEngine;

public class MaterialsChanged : MonoBehaviour {
	
	public GameObject[]  parent;
	
	public void SetNaturalDisaster(bool isDisaster)
	{
		for(int i=0;i<parent.Length;i++)
		{
			MaterialsInfo mi = ObjectPool.self.GetMaterialsInfo(parent[i]);
			ChangeMaterials(mi,parent[i],isDisaster);
		}
	}
	
	private void ChangeMaterials(MaterialsInfo info,GameObject parent,bool isDisater)
	{
		// Only the object and its direct children change; deeper descendants keep their materials.
		if(parent.renderer!=null && parent.renderer.sharedMaterials!=null)
			parent.renderer.sharedMaterials = isDisater?info.newMaterial:info.oldMaterial;
		for(int j=0;j<parent.transform.childCount;j++)
		{
			Transform child = parent.transform.GetChild(j);
			if(child.renderer!=null && child.renderer.sharedMaterials!=null)
				child.renderer.sharedMaterials = isDisater?info.newMaterial:info.oldMaterial;
		}
	}
}
