// Stand-in for the sprite and button plug-in: the animated sprite the game's prefabs carry.
using UnityEngine;

public class PackedSprite : AutoSpriteBase
{
	// The sprite on the prefab at a Resources path; a prefab with no sprite on it gets a blank one.
	public static PackedSprite LoadFromResource( string path )
	{
		GameObject prefab = Resources.Load( path, typeof( GameObject ) ) as GameObject;
		if( prefab == null ) {
			return null;
		}
		PackedSprite sprite = prefab.GetComponent<PackedSprite>();
		if( sprite == null ) {
			sprite = prefab.AddComponent<PackedSprite>();
		}
		return sprite;
	}
}
