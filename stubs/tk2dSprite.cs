// Stand-in of 2D Toolkit's sprite, not its code: the art is not here, so a sprite is its colour and
// the name of its current sprite definition.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f);

	public tk2dSpriteDefinition CurrentSprite { get; private set; }

	/// <summary>Makes the named sprite the current one.</summary>
	public void SetSprite(string name)
	{
		CurrentSprite = new tk2dSpriteDefinition { name = name };
	}
}

public class tk2dSpriteDefinition
{
	public string name;
}
