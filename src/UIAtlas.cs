/*
 * Stores an atlas's sprites and builds a name-to-sprite dictionary lazily on the first getSprite
 * call, through parser. Once built, the map is reused until parser(true) discards it, so changes
 * to sprites are not seen before that.
 */
#pragma warning disable 1591
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UIAtlas : MonoBehaviour
{
	public string atlasPath;
	public string atlasName;
	public Sprite[] sprites;
	public Dictionary<string, Sprite> sprite_map;

	public string getLowAtlasName()
	{
		if (string.IsNullOrEmpty(atlasName))
		{
			return string.Empty;
		}
		return atlasName.ToLower();
	}

	public void Dispose()
	{
	}

	public bool haveValue()
	{
		if (this.sprites == null)
		{
			return false;
		}

		for (int i = 0, n = this.sprites.Length; i < n; i++)
		{
			if (this.sprites[i] != null)
			{
				return true;
			}
		}
		return false;
	}

	public void parser(bool force = false)
	{
		if (force)
		{
			this.sprite_map = null;
		}

		if (this.sprite_map != null || this.sprites == null)
		{
			return;
		}
		this.sprite_map = new Dictionary<string, Sprite>();
		for (int i = 0, n = this.sprites.Length; i < n; i++)
		{
			if (this.sprites[i] != null)
			{
				// When two sprites share a name, the first one is kept and the clash is logged.
				if (!this.sprite_map.ContainsKey(sprites[i].name))
				{
					this.sprite_map.Add(this.sprites[i].name, this.sprites[i]);
				}
				else
				{
					SandyDebug.loadLog("atlas same ", this.atlasName, this.atlasPath);
				}

			}
		}
	}

	public Sprite getSprite(string nm)
	{
		if (string.IsNullOrEmpty(nm))
		{
			return null;
		}

		// Builds the map on first use; a null sprites array leaves it null, so the lookup returns
		// null.
		this.parser();
		if (this.sprite_map != null && this.sprite_map.ContainsKey(nm))
		{
			return this.sprite_map[nm];
		}

		return null;
	}
}
