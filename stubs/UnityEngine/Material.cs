// Part of the plain stand-in for the Unity engine: a blank material that keeps the textures set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		// Where the main texture starts (UV offset).
		public Vector2 mainTextureOffset;

		public Material() { }

		// A copy of another material, as Renderer.material makes for its own use.
		public Material(Material source)
		{
			name = source.name;
			mainTextureOffset = source.mainTextureOffset;
			foreach (KeyValuePair<string, Texture> t in source.textures) textures[t.Key] = t.Value;
		}

		// The texture the shader calls "_MainTex".
		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}
	}
}
