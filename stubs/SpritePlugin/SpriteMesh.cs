// Stand-in for the sprite and button plug-in: the mesh a sprite is drawn with (material, texture, UVs, corners).
using UnityEngine;

public class SpriteMesh
{
	private SpriteRoot mSprite;
	private Material mMaterial;

	public Rect uvRect = new Rect( 0f, 0f, 1f, 1f );
	public Vector3[] vertices = new Vector3[4];
	public Color[] colors;

	public SpriteMesh( SpriteRoot sprite )
	{
		mSprite = sprite;
		Rebuild();
	}

	public bool IsOf( SpriteRoot sprite )
	{
		return mSprite == sprite;
	}

	public SpriteMesh CopyFor( SpriteRoot sprite )
	{
		SpriteMesh copy = new SpriteMesh( sprite );
		copy.mMaterial = mMaterial;
		copy.uvRect = uvRect;
		copy.vertices = (Vector3[])vertices.Clone();
		copy.colors = colors != null ? (Color[])colors.Clone() : null;
		return copy;
	}

	public Material material
	{
		get
		{
			if( mMaterial == null ) {
				Renderer r = mSprite.GetComponent<Renderer>();
				if( r != null ) {
					mMaterial = r.material;
				}
			}
			return mMaterial;
		}
		set
		{
			mMaterial = value;
			// The sprite draws through its object's renderer, which holds the material.
			Renderer r = mSprite.GetComponent<Renderer>();
			if( r == null ) {
				r = mSprite.gameObject.AddComponent<MeshRenderer>();
			}
			r.sharedMaterial = value;
		}
	}

	public Texture texture
	{
		get { return material != null ? material.mainTexture : null; }
	}

	// Takes the corners as they now stand; nothing is drawn, so they are only kept.
	public void UpdateVerts()
	{
	}

	// Puts the four corners back on the sprite's rectangle: upper left, lower left, lower right, upper right.
	public void Rebuild()
	{
		Rect r = mSprite.LocalRect();
		vertices[0] = new Vector3( r.xMin, r.yMax, 0f );
		vertices[1] = new Vector3( r.xMin, r.yMin, 0f );
		vertices[2] = new Vector3( r.xMax, r.yMin, 0f );
		vertices[3] = new Vector3( r.xMax, r.yMax, 0f );
	}
}
