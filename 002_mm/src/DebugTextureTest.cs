/*
 * Debug menu for observing texture memory. One button loads a background texture into a copied
 * material and builds a sprite from it. A second instantiates animated sprites from a prefab, and
 * a third destroys both and drops the references. Each handler ends with
 * Resources.UnloadUnusedAssets and GC.Collect, so memory readings taken after a press reflect only
 * what the menu still references. The create handlers do nothing while their objects exist, so
 * repeated presses do not stack.
 */
using System;
using UnityEngine;

/// <summary>
/// テクスチャテスト
/// </summary>
public class DebugTextureTest : DebugMenuObject
{
	public DebugTextureTest(DebugMenu inParentMenu) : base (inParentMenu)
	{
		TextureMemuList = new DebugRootList("テクスチャメモリテスト");
		TextureMemuList.IsItemName = false;
		
		DebugButtonBase MakeTexture = new DebugButtonBase("生成");
		MakeTexture.ButtonPressFunc = CraeteDelegate;
		TextureMemuList.ButtonList.Add(MakeTexture);
		
		DebugButtonBase MakeTexture2 = new DebugButtonBase("生成2");
		MakeTexture2.ButtonPressFunc = Craete2Delegate;
		TextureMemuList.ButtonList.Add(MakeTexture2);
		
		DebugButtonBase ReleaseTexture = new DebugButtonBase("開放");
		ReleaseTexture.ButtonPressFunc = ReleaseDelegate;
		TextureMemuList.ButtonList.Add(ReleaseTexture);
	}
	
	/// <summary>
	/// テクスチャメモリテスト
	/// </summary>
	private DebugRootList TextureMemuList {get;set;}

	/// <summary>
	/// テスト用スプライト 負荷
	/// </summary>
	private AnimSprite[] SpriteTestList {get;set;}
	
	/// <summary>
	/// テストロードマテリアル
	/// </summary>
	private Material BGMaterial {get;set;}
	
	/// <summary>
	/// テストロードスプライト
	/// </summary>
	private Sprite BGSprite {get;set;}

	/// <summary>
	/// テストロードテクスチャ
	/// </summary>
	private Texture BGTexture {get;set;}
	
	
	private SprayParticle Spray {get;set;}
	
	/// <summary>
	/// テスト用スプライトホールド
	/// </summary>
	class TestSpriteHold
	{
		public TestSpriteHold()
		{
			// The instantiated sprite lives in the scene until ClearSprite destroys its
			// GameObject. Dropping the holder alone leaves it there.
			TestSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/Player/NEKU"));
			TestSprite.Hide(false);
			TestSprite.pixelPerfect = true;
			TestSprite.autoResize = true;
			TestSprite.CalcCamera = CalcCamera.GetCamera;
			TestSprite.transform.localPosition = new Vector3(0.0f, -100.0f, -5.0f);
			TestSprite.PlayAnim(0);
		}
		public PackedSprite TestSprite {get;set;}
		
		/// <summary>
		/// テスト用スプライトクリア
		/// </summary>
		public void ClearSprite()
		{
			GameObject.Destroy(TestSprite.gameObject);
			TestSprite = null;
		}
	}
	
	bool CraeteDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		// Already created: return without loading again, so textures are not duplicated.
		if (BGSprite != null)
		{
			return false;
		}
		
		// new Material copies the loaded material, so assigning mainTexture below changes only
		// this copy, not the shared asset.
		BGMaterial = new Material((Resources.Load("Materials/BG/BGAlphaMaterial", typeof(Material)) as Material));
		BGTexture = Resources.Load("Debug/EVE_PC0", typeof(Texture)) as Texture;
		
		BGMaterial.mainTexture = BGTexture;
		
		// Each side is the world size of its pixel count, scaled by 1152 over that count. For a
		// 576-pixel-wide texture the width is PixelSizeToWorldSize(576) times 2.
		float Width = CalcCamera.PixelSizeToWorldSize(BGTexture.width) * 1152.0f / BGTexture.width;
		float Height = CalcCamera.PixelSizeToWorldSize(BGTexture.height) * 1152.0f / BGTexture.height;
		
		BGSprite = Sprite.Create("BGSprite", CalcCamera.ScreenToGlobal(Vector2.zero, 99.0f));
		BGSprite.Setup(Width, Height, Vector2.zero, new Vector2(BGTexture.width, BGTexture.height), BGMaterial);
		BGSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
		BGSprite.transform.localPosition = new Vector3(0.0f, 150.0f, 100.0f);

		Resources.UnloadUnusedAssets();
		GC.Collect();

		return false;
	}
	
	bool Craete2Delegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		if (SpriteTestList != null)
		{
			return false;
		}
		
		PackedSprite TempPrefab = PackedSprite.LoadFromResource("Prefabs/Event/EVE_PC0");
		// With one element, sprite 0 sits at (0, 150, 100) and plays animation 1. A larger array
		// would step each further sprite 2 units right and one animation number up.
		SpriteTestList = new AnimSprite[1];
		for (int i=0; i < SpriteTestList.Length; ++i)
		{
			SpriteTestList[i] = new AnimSprite(PackedSprite.Instantiate(TempPrefab, Vector3.zero, Quaternion.identity));
			SpriteTestList[i].Sprite.CalcCamera = CalcCamera.GetCamera;
			SpriteTestList[i].Sprite.transform.localPosition = new Vector3(0.0f + 2.0f * i, 150.0f, 100.0f);
			SpriteTestList[i].PlayAnimation(i + 1, true);
		}

		Resources.UnloadUnusedAssets();
		GC.Collect();
		return false;
	}

	bool ReleaseDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		if (BGSprite != null)
		{
			GameObject.Destroy(BGSprite.gameObject);
			BGSprite = null;
			BGTexture = null;
			// Clearing mainTexture drops the copied material's reference to the texture so
			// UnloadUnusedAssets below can free it. The material itself stays assigned.
			BGMaterial.mainTexture = null;
		}
		
		if (SpriteTestList != null)
		{
			for (int i=0; i < SpriteTestList.Length; ++i)
			{
				SpriteTestList[i].DeleteSprite();
			}
			// Nulling the array reopens Craete2Delegate's guard, so the next press builds a fresh
			// set.
			SpriteTestList = null;
		}

		Resources.UnloadUnusedAssets();
		GC.Collect();
		return false;
	}
	
	bool Release2Delegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		Resources.UnloadUnusedAssets();
		return false;
	}
		
	public override void InitDebugMenu()
	{
	}
	
	public override void UpdateDebugMenu ()
	{
		// 左上の原点に合わせ下部にはみ出す
		Rect RootListMaxArea = new Rect(0.0f, 30, 960, 1080);
		TextureMemuList.OnGUIDraw(RootListMaxArea);
	}

	/// <summary>
	/// 設定メニュー
	/// </summary>
	public override void SetParamMenu ()
	{
	}
}
