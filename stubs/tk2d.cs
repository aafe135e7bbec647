// Stand-in for 2D Toolkit (tk2d): sprites that keep their colour, scale and sprite id in a
// collection of sprite names, an animator that only says whether it plays, the camera's zoom, and
// the button that sends its message with its own GameObject to its target when clicked.
using System;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSpriteCollectionData
{
	public tk2dSpriteDefinition[] spriteDefinitions;

	public tk2dSpriteCollectionData (params string[] names)
	{
		spriteDefinitions = Array.ConvertAll (names, n => new tk2dSpriteDefinition { name = n });
	}

	/// <summary>
	/// -1 where the collection has no sprite of that name.
	/// </summary>
	public int GetSpriteIdByName (string name)
	{
		return Array.FindIndex (spriteDefinitions, d => d.name == name);
	}
}

[RequireComponent (typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
	public Vector3 scale = new Vector3 (1, 1, 1);
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	public tk2dSpriteDefinition CurrentSprite { get { return Collection.spriteDefinitions [spriteId]; } }

	public void SetSprite (int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	public void SetSprite (string spriteName)
	{
		int id = Collection.GetSpriteIdByName (spriteName);
		if (id < 0)
			Debug.LogError ("SetSprite - Sprite not found in collection: " + spriteName);
		else
			spriteId = id;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing;

	public void Play ()
	{
		Playing = true;
	}

	public void Stop ()
	{
		Playing = false;
	}

	public void StopAndResetFrame ()
	{
		Playing = false;
	}
}

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1f;
}

/// <summary>
/// A click (press and release over its object, while it and its collider are enabled) sends
/// messageName with the button's GameObject to targetObject.
/// </summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	bool pressed;

	void OnMouseDown ()
	{
		pressed = true;
	}

	void OnMouseUp ()
	{
		if (pressed && Host.Hit () == gameObject)
			targetObject.SendMessage (messageName, gameObject);
		pressed = false;
	}
}
