/*
 * Loads UI assets through Resources. Prefabs are instantiated, optionally renamed, activated and
 * parented under a root. Sprites and textures are loaded by path, with a warning when they are
 * missing. Sprite atlases are loaded on first request and cached by name in the atlases
 * dictionary. LoadSpriteFromAtlas reads that cache through GetAtlas, and ClearAtlases prunes it
 * down to names that start with "Main".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class UIAssetManager
{
	/// <summary>
	/// Cache of loaded atlases, keyed by the name passed to Resources.Load; entries stay until
	/// ClearAtlases removes them.
	/// </summary>
	private readonly Dictionary<string, SpriteAtlas> atlases = new Dictionary<string, SpriteAtlas>();

	public T InstantiatePrefab<T>(string prefabPath, Transform root = null,
		string cloneSuffixReplacement = null, bool persianTextsFix = true) where T : Component
	{
		T prefab = Resources.Load<T>(prefabPath);

		return InstantiatePrefab(prefab, root,
			cloneSuffixReplacement, persianTextsFix);
	}

	public T InstantiatePrefab<T>(T prefab, Transform root,
		string cloneSuffixReplacement = null, bool persianTextsFix = true) where T : Component
	{
		// instantiate prefab
		T result = UnityEngine.Object.Instantiate(prefab) as T;
		// Unity names instances "<name>(Clone)"; for example, replacement "_1" turns
		// "Button(Clone)" into "Button_1".
		if (cloneSuffixReplacement != null)
		{
			result.name = result.name.Replace("(Clone)", cloneSuffixReplacement);
		}

		// activate it
		result.gameObject.SetActive(true);
		// set parent
		result.transform.SetParent(root, false);

		// Fix texts
		if (persianTextsFix)
		{
			result.gameObject.FixMultilineTexts(true);
		}

		return result;
	}

	public GameObject LoadPrefab(string name)
	{
		return Resources.Load<GameObject>(name);
	}

	public Sprite LoadSprite(string name, bool suppressWarning=false)
	{
		Sprite sprite = null;

		// A null or empty name skips the load entirely and still logs the warning unless it is
		// suppressed.
		if (!String.IsNullOrEmpty(name))
		{
			sprite = Resources.Load<Sprite>(name);
		}

		if (sprite == null && !suppressWarning)
		{
			Debug.LogWarning("Sprite " + name + " not found!");
		}

		return sprite;
	}

	public Texture2D LoadTexture2D(string name)
	{
		Texture2D texture = null;

		if (!String.IsNullOrEmpty(name))
		{
			texture = Resources.Load<Texture2D>(name);
		}

		if (texture == null)
		{
			Debug.LogWarning("Texture2D " + name + " not found!");
		}

		return texture;
	}

	public Sprite LoadSpriteFromAtlas(string spriteName, string atlasName = "Main")
	{
		var atlas = GetAtlas(atlasName);
		    if (atlas == null)
		    {
		        return null;
		    }

	    Sprite sprite;
	    try
	    {
	         // An exception from GetSprite is logged and reported as null, the same result as a
	         // missing sprite.
	         sprite = atlas.GetSprite(spriteName);
        }
	    catch (Exception ex)
	    {
	        Debug.LogWarning("atlas.GetSprite exception: " + ex);
            return null;
        }
		
		if (sprite == null)
		{
			Debug.LogWarning("Sprite : " + spriteName + ", not found in atlas: " + atlasName);
		}
		return sprite;
	}

	public void ClearAtlases()
	{
		if (atlases == null)
		{
			return;
		}

		// Keys are collected first because removing entries from a Dictionary while enumerating it
		// throws.
		var toRemove = new List<string>();

		foreach (var pair in atlases)
		{
			if (!pair.Key.StartsWith("Main"))
			{
				toRemove.Add(pair.Key);
			}
		}

		foreach (var key in toRemove)
		{
			if (atlases.ContainsKey(key))
			{
				atlases.Remove(key);
			}
		}
	}

	private SpriteAtlas GetAtlas(string atlasName)
	{
		SpriteAtlas atlas;

		if (atlases.TryGetValue(atlasName, out atlas))
		{
			return atlas;
		}

		atlas = Resources.Load<SpriteAtlas>(atlasName);
		if (atlas == null)
		{
			Debug.LogWarning("UI Asset Manager. atlas not found - " + atlasName);
			return null;
		}
		// Only successful loads are cached, so a missing atlas is looked up again on every call.
		atlases[atlasName] = atlas;

		return atlas;
	}

}
