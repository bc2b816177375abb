// Stand-in for 2D Toolkit's sprite classes (tk2dSpriteCollectionData, tk2dSprite,
// tk2dStaticSpriteBatcher): nothing is drawn, a sprite only holds which name of its collection it
// shows, its colour and its scale.
using System;
using UnityEngine;

/// <summary>
/// The names of the sprites a collection holds; a sprite id is an index into them.
/// </summary>
public class tk2dSpriteCollectionData
{
	public string[] spriteNames;

	public tk2dSpriteCollectionData(params string[] names) { spriteNames = names; }
}

[RequireComponent(typeof(Renderer))]
public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection;
	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	/// <summary>
	/// The index of the name in this sprite's collection; a name that is not there is logged and
	/// gives 0.
	/// </summary>
	public int GetSpriteIdByName(string name)
	{
		int id = collection == null ? -1 : Array.IndexOf(collection.spriteNames, name);
		if (id >= 0) return id;
		Debug.LogError("sprite \"" + name + "\" is not in the collection of " + gameObject.name);
		return 0;
	}

	public string spriteName { get { return collection == null || spriteId < 0 || spriteId >= collection.spriteNames.Length ? "" : collection.spriteNames[spriteId]; } }
}

/// <summary>
/// No batch is built here: the child sprites show as they are.
/// </summary>
public class tk2dStaticSpriteBatcher : MonoBehaviour
{
	public void Build()
	{
	}
}
