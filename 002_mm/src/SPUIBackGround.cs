/*
 * Builds one background sprite from a texture chosen by eBGType and sizes it to a 960 by 720 pixel
 * screen area. Destroy hides and frees it and does nothing on a second call.
 */
using UnityEngine;

public class SPUIBackGround
{
	private Texture mBGTexture;
	private Material mBGMaterial;
	private Sprite mBGSprite;
    private float worldMaxZ;
	private eBGType mBGType;

    private SPBTexture spTex;

    public SPUIBackGround ( float zOffset, eBGType inBGType )
	{
		mBGSprite = null;
		
		mBGType = inBGType;
		
		worldMaxZ = EventUtility.WgtToPri(EventDef.SORT.TOUCH_EVENT_MIN);
		
		Material baseBGMaterial = Resources.Load("Materials/BG/BGAlphaMaterial", typeof(Material)) as Material;
		
		// A new material is made from the loaded one, so setting mainTexture below leaves the
		// loaded material unchanged.
		mBGMaterial = new Material(baseBGMaterial);

        // Hati selects one texture and every other type selects the other.
        string bgFileName = (mBGType == eBGType.Hati) ? "T_eve02" : "T_eve01";

		mBGTexture = Resources.Load("Textures/BG/" + bgFileName, typeof(Texture)) as Texture;
		
		mBGMaterial.mainTexture = mBGTexture;
		
		mBGSprite = Sprite.Create( "SPUI_BackGround", Vector3.zero );
		
        float mainScreenWidthPixel = 960.0f;
        float mainScreenHeightPixel = 720.0f;

        // Scales the world size of the texture's width by 960/width, giving the world size of 960
        // pixels whatever the texture width is; e.g. a 1024 wide texture gives the world size of
        // 1024 pixels times 0.9375.
        float spriteWidth = CalcCamera.PixelSizeToWorldSize(mBGTexture.width) * mainScreenWidthPixel / mBGTexture.width;
        float spriteHeight = CalcCamera.PixelSizeToWorldSize(mBGTexture.height) * mainScreenHeightPixel / mBGTexture.height;

		mBGSprite.Setup(
            spriteWidth,
            spriteHeight,
			new Vector2(0.0f, 0.0f),
			new Vector2(mBGTexture.width, mBGTexture.height),
			mBGMaterial
		);
		
		mBGSprite.CalcCamera = CalcCamera.GetCamera;
		mBGSprite.anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
		
		// With the upper-left anchor this point is the sprite's top-left corner, 40 above the
		// field origin plus the shared offset.
		mBGSprite.transform.position = EventUtility.FieldToWorldPos(new Vector2(0.0f, -40.0f + EventHati.instance.mCalcOfset), zOffset);
		
		mBGSprite.Hide(false);
	}
	
	public void Destroy()
	{
		if (mBGSprite != null)
        {
			mBGSprite.Hide(true);
			mBGSprite.Delete();
			GameObject.Destroy(mBGSprite.gameObject);
            mBGSprite = null;
        }
	}
	
	public enum eBGType
	{
		Hati,
		Shinigami
	}
}
