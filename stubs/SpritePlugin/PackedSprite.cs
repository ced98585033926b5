// Stand-in for the sprite and button plug-in: the animated sprite the game's prefabs carry.
using UnityEngine;

public class PackedSprite : AutoSpriteBase
{
	// The sprite on the prefab at a Resources path; a prefab with no sprite on it gets a blank one, with the
	// animations a text file beside the prefab (its name and ".anims") lists, one a line in index order: the
	// animation's name, its end action and, if its blank plays another count than the plug-in's, its frames.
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
		if( sprite.animations.Count == 0 ) {
			TextAsset anims = Resources.Load( path + ".anims", typeof( TextAsset ) ) as TextAsset;
			foreach( string line in anims.text.Split( new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries ) ) {
				string[] words = line.Trim().Split( ' ' );
				TextureAnimationInstance anim = new TextureAnimationInstance();
				anim.name = words[0];
				anim.onAnimEnd = (AnimationInstance.ANIM_END_ACTION)System.Enum.Parse( typeof( AnimationInstance.ANIM_END_ACTION ), words[1] );
				if( words.Length > 2 ) {
					anim.blankFrameCount = int.Parse( words[2] );
				}
				sprite.animations.Add( anim );
			}
		}
		return sprite;
	}
}
