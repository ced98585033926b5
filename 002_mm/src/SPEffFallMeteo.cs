/*
 * Builds one meteor sprite on a copy of the BG alpha material, choosing the RG meteo texture for
 * the partner and the UG one otherwise.
 */
using UnityEngine;

public class SPEffFallMeteo
{
	private const float mZOff = 70f;

	private bool mIsPartner;
	private Material mMaterial;
	private Texture mTexture;
	private Sprite MeteoSprite { get; set; }
	private string FileName {
		get {
			return (!mIsPartner ? "11_UG_0_2" : "11_RG_0_2");
		}
	}
	private Rect rect;

	public SPEffFallMeteo (bool inIsPartner)
	{
		mIsPartner = inIsPartner;

		rect = BattleCamera.GetBattleCamera.CameraDrawRect;

		Material material = (Resources.Load ("Materials/BG/BGAlphaMaterial", typeof(Material)) as Material);
		// Copying the loaded material lets this sprite set its own main texture without changing
		// the shared asset.
		mMaterial = new Material (material);
		mTexture = (Resources.Load ("Textures/BG/" + FileName, typeof(Texture)) as Texture);
		mMaterial.mainTexture = mTexture;

		// Placed at the camera draw rect's (xMin, yMax) point at depth 70 and anchored
		// bottom-left, drawing a 1024×1024 texture region.
		MeteoSprite = Sprite.Create (FileName, CalcCamera.ScreenToGlobal (new Vector2 (rect.xMin, rect.yMax), mZOff), Quaternion.identity);
		MeteoSprite.CalcCamera = CalcCamera.GetCamera;
		MeteoSprite.Setup (512f, 512f, Vector2.zero, new Vector2 (1024f, 1024f), mMaterial);
		MeteoSprite.autoResize = true;
		MeteoSprite.pixelPerfect = true;
		MeteoSprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT;
		MeteoSprite.Hide (false);
	}

	public void update ()
	{
	}
}
