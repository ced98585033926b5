// Stand-in for the sprite and button plug-in: a plain sprite showing one part of a texture.
using UnityEngine;

/// <summary>
/// Puts a sprite on a new GameObject; Setup makes UVs by dividing its pixel rectangle by texture
/// size.
/// </summary>
public class Sprite : SpriteBase
{
	public Vector2 lowerLeftPixel;
	public Vector2 pixelDimensions;

	public static Sprite Create( string name, Vector3 pos )
	{
		return Create( name, pos, Quaternion.identity );
	}

	public static Sprite Create( string name, Vector3 pos, Quaternion rotation )
	{
		GameObject go = new GameObject( name );
		go.transform.position = pos;
		go.transform.rotation = rotation;
		return go.AddComponent<Sprite>();
	}

	public void Setup( float w, float h, Vector2 lowerleftPixel, Vector2 pixeldimensions, Material material )
	{
		lowerLeftPixel = lowerleftPixel;
		pixelDimensions = pixeldimensions;
		spriteMesh.material = material;
		SetSize( w, h );
		Texture tex = material != null ? material.mainTexture : null;
		if( tex != null && tex.width > 0 && tex.height > 0 ) {
			spriteMesh.uvRect = new Rect( lowerleftPixel.x / tex.width, lowerleftPixel.y / tex.height, pixeldimensions.x / tex.width, pixeldimensions.y / tex.height );
		}
	}
}
