/*
 * Makes a flat-colour sprite centred on the battle camera's drawing rectangle. Its texture is a
 * single pixel on a private copy of a material loaded from Resources; ChangeColor rewrites that
 * pixel, and changeRect resizes the sprite.
 */
using UnityEngine;

public class SPBSimpleTexture
{
	Texture2D FlushTexture { get; set; }
	Material FlushMaterial { get; set; }
    private Rect rect;
    private Sprite FlushSprite;


    public Sprite Sprite
    {
        get{return FlushSprite;}
    }

    public SPBSimpleTexture(string shaderName,Color inColor , float offsetZ)
    {
        FlushTexture = new Texture2D(1,1);
        FlushTexture.SetPixel(0,0,inColor);
        // Apply uploads the changed pixel; without it the GPU copy would keep its old contents.
        FlushTexture.Apply();
        var loadObj = Resources.Load("Materials/Shader/"+shaderName, typeof(Material));
        Material mat = loadObj as Material;
        // The loaded material is copied, so changing this texture leaves the shared asset
        // unchanged.
        FlushMaterial = new Material(mat);

        rect = BattleCamera.GetBattleCamera.CameraDrawRect;
        FlushSprite = global::Sprite.Create("FlushBack",CalcCamera.ScreenToGlobal(rect.center,offsetZ));
        FlushSprite.Hide(true);
        FlushSprite.CalcCamera = CalcCamera.GetCamera;
        FlushSprite.Setup(2048, 1520, Vector2.zero,new Vector2(1024,rect.height), FlushMaterial);
        FlushSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
        FlushSprite.transform.position = CalcCamera.ScreenToGlobal(rect.center, offsetZ);
        // The pixel is overwritten with white before the texture is assigned, so the visible
        // colour comes from the last ChangeColor call.
        FlushTexture.SetPixel(0, 0, new Color(1, 1, 1, 1));
        FlushTexture.Apply();
        FlushMaterial.mainTexture = FlushTexture;
    }

	public void Hide(bool b)
	{
		FlushSprite.Hide(b);
	}
	
	public void ChangeColor(Color inColor)
	{
		FlushTexture.SetPixel(0,0,inColor);
		FlushTexture.Apply();
		FlushMaterial.mainTexture = FlushTexture;
	}
	
	public void Destroy()
	{
		// Guarded by the sprite reference, so a second call does nothing.
		if (FlushSprite != null) {
			FlushSprite.Delete ();
            UnityEngine.Object.Destroy(FlushSprite.gameObject);
			FlushSprite = null;
			FlushMaterial.mainTexture = null;
			FlushMaterial = null;
			FlushTexture = null;
		}
	}

    public void changeRect(float width, float height)
    {
        // Pixel sizes are converted to world units before the sprite is rebuilt, and the scale is
        // reset to 1 so that the new size is not multiplied.
        float w = CalcCamera.PixelSizeToWorldSize(width);
        float h = CalcCamera.PixelSizeToWorldSize(height);
        FlushSprite.Setup(w, h, Vector2.zero, new Vector2(1024, 1024), FlushMaterial);
        FlushSprite.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
