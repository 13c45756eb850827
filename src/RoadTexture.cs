/*
 * At Awake, for each entry with a texture, sets _MainTex on the renderer's shared material at that
 * index, changing every object that shares it.
 */
using UnityEngine;
using System;

public class RoadTexture : MonoBehaviour {
	[Serializable]
	public class TextureData{
		public int index;
		public Texture texture;
	}
	public TextureData[] textureData;

	void Awake(){
		foreach (var textureInfo in textureData) {
			if(textureInfo.texture != null){
				transform.renderer.sharedMaterials[textureInfo.index].SetTexture("_MainTex", textureInfo.texture);
			}
		}
	}
}
