/// <summary>
/// Builds four background sprites for a battle field and lets callers swap between two pairs of
/// them. EntryBattleFieldParam registers the instance as the current field, loads parameter set 0
/// and clears IsStartEnd. DoStart then creates the materials, textures and sprites and sets
/// IsStartEnd. Indices 0 and 1 of the three parallel arrays hold the visible layers. Indices 2 and
/// 3 hold hidden alternates that reuse the same parameter sets and depths. ChangeTimeStop, also
/// reached through the static SetTimeStop, toggles which pair is active, and RemoveField destroys
/// all four sprites and the field object.
/// </summary>
public class BattleFieldKitanigi : BattleField
{
	/// <summary>
	/// Names the slots of the three parallel arrays; Max equals their length of 4.
	/// </summary>
	private enum eFieldBGID
	{
		BaseField = 0,
		AlphaField = 1,
		BaseStop = 2,
		AlphaStop = 3,
		Max = 4
	}

	private UnityEngine.Material[] BGMaterialList
	{
		get;
		set;
	}

	private UnityEngine.Texture[] BGTextureList
	{
		get;
		set;
	}

	private Sprite[] BGSpriteList
	{
		get;
		set;
	}

	protected override void DoStart()
	{
		this.BGMaterialList = new UnityEngine.Material[4];
		this.BGTextureList = new UnityEngine.Texture[4];
		this.BGSpriteList = new Sprite[4];
		UnityEngine.Material material = UnityEngine.Resources.Load("Materials/BG/BGMaterial", typeof(UnityEngine.Material)) as UnityEngine.Material;
		// Each slot gets its own copy of the loaded material, so assigning mainTexture below
		// changes neither the loaded resource nor the other slots.
		this.BGMaterialList[0] = new UnityEngine.Material(material);
		UnityEngine.Material material2 = UnityEngine.Resources.Load("Materials/BG/BGAlphaMaterial", typeof(UnityEngine.Material)) as UnityEngine.Material;
		this.BGMaterialList[1] = new UnityEngine.Material(material2);
		for (int i = 0; i < 2; i++)
		{
			BattleField.BattleFieldParam battleFieldKitanigiParam = BattleField.BattleFieldParam.GetBattleFieldKitanigiParam(i);
			this.BGTextureList[i] = (UnityEngine.Resources.Load("Textures/BG/" + battleFieldKitanigiParam.Name, typeof(UnityEngine.Texture)) as UnityEngine.Texture);
			this.BGMaterialList[i].mainTexture = this.BGTextureList[i];
			// World width is the world size of the texture width scaled by ScreenSize.x over that
			// width; e.g. a 1024-pixel texture with ScreenSize.x of 512 gets half of
			// PixelSizeToWorldSize(1024).
			float xSize = CalcCamera.PixelSizeToWorldSize(this.BGTextureList[i].width) * battleFieldKitanigiParam.ScreenSize.x / (float)this.BGTextureList[i].width;
			float ySize = CalcCamera.PixelSizeToWorldSize(this.BGTextureList[i].height) * battleFieldKitanigiParam.ScreenSize.y / (float)this.BGTextureList[i].height;
			// Depth 99 minus the index puts layer 0 at 99 and layer 1 at 98, so the two layers
			// never share a depth.
			this.BGSpriteList[i] = Sprite.Create("BGSprite" + i, CalcCamera.ScreenToGlobal(battleFieldKitanigiParam.ScreenCenter, 99f - 1f * (float)i));
			this.BGSpriteList[i].Setup(xSize, ySize, UnityEngine.Vector2.zero, new UnityEngine.Vector2((float)this.BGTextureList[i].width, (float)this.BGTextureList[i].height), this.BGMaterialList[i]);
			this.BGSpriteList[i].anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
			this.BGSpriteList[i].CalcCamera = CalcCamera.GetCamera;
		}
		// The alternate slots copy the same two base materials, so slot 2 blends like slot 0 and
		// slot 3 like slot 1.
		this.BGMaterialList[2] = new UnityEngine.Material(material);
		this.BGMaterialList[3] = new UnityEngine.Material(material2);
		string[] array = new string[]
		{
			"bs_ex004su0_sp_1152_960",
			"bs_ex004su1_sp_1152_960"
		};
		for (int j = 0; j < 2; j++)
		{
			// The alternates reuse parameter sets 0 and 1 and the depths 99 and 98, so each covers
			// exactly the area of the layer it replaces.
			BattleField.BattleFieldParam battleFieldKitanigiParam2 = BattleField.BattleFieldParam.GetBattleFieldKitanigiParam(j);
			this.BGTextureList[j + 2] = (UnityEngine.Resources.Load("Textures/BG/" + array[j], typeof(UnityEngine.Texture)) as UnityEngine.Texture);
			this.BGMaterialList[j + 2].mainTexture = this.BGTextureList[j + 2];
			float xSize2 = CalcCamera.PixelSizeToWorldSize(this.BGTextureList[j + 2].width) * battleFieldKitanigiParam2.ScreenSize.x / (float)this.BGTextureList[j + 2].width;
			float ySize2 = CalcCamera.PixelSizeToWorldSize(this.BGTextureList[j + 2].height) * battleFieldKitanigiParam2.ScreenSize.y / (float)this.BGTextureList[j + 2].height;
			this.BGSpriteList[j + 2] = Sprite.Create("BGSprite" + j, CalcCamera.ScreenToGlobal(battleFieldKitanigiParam2.ScreenCenter, 99f - 1f * (float)j));
			this.BGSpriteList[j + 2].Setup(xSize2, ySize2, UnityEngine.Vector2.zero, new UnityEngine.Vector2((float)this.BGTextureList[j + 2].width, (float)this.BGTextureList[j + 2].height), this.BGMaterialList[j + 2]);
			this.BGSpriteList[j + 2].anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
			this.BGSpriteList[j + 2].CalcCamera = CalcCamera.GetCamera;
			// Alternates start both hidden and with inactive objects; ChangeTimeStop reverses both
			// when it shows them.
			this.BGSpriteList[j + 2].Hide(true);
			this.BGSpriteList[j + 2].gameObject.active = false;
		}
		this.BattleCameraObject = BattleCamera.GetBattleCamera;
		// The first argument is 100 minus the battle camera's local z, e.g. a z of -10 gives 110;
		// the second is the clip width converted to world units.
		SoundManager.SetDistance3DSE(100f + -BattleCamera.GetBattleCamera.camera.transform.localPosition.z, CalcCamera.PixelSizeToWorldSize(this.FieldParamData.ClipField.ClipWidth));
		// Set last, so anything checking IsStartEnd sees it only after all four sprites exist.
		this.IsStartEnd = true;
	}

	public override void EntryBattleFieldParam()
	{
		BattleField.mBattleField = this;
		this.FieldParamData = BattleField.BattleFieldParam.GetBattleFieldKitanigiParam(0);
		ObjectShadow.SetShadowAlpha(this.FieldParamData.ShadowAlpha);
		// Stays false until DoStart finishes.
		this.IsStartEnd = false;
	}

	protected override void RemoveField()
	{
		// Every slot is dereferenced, so DoStart must have filled all four before this runs.
		for (int i = 0; i < 4; i++)
		{
			UnityEngine.Object.Destroy(this.BGSpriteList[i].gameObject);
			this.BGSpriteList[i] = null;
			this.BGMaterialList[i].mainTexture = null;
			this.BGMaterialList[i] = null;
			this.BGTextureList[i] = null;
		}
		this.BGSpriteList = null;
		this.BGMaterialList = null;
		this.BGTextureList = null;
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void ChangeTimeStop(bool inIsStop)
	{
		// The normal pair is deactivated, and each alternate object is activated before
		// Hide(false) is called on it.
		if (inIsStop)
		{
			for (int i = 0; i < 2; i++)
			{
				this.BGSpriteList[i].Hide(false);
				this.BGSpriteList[i].gameObject.active = false;
				this.BGSpriteList[i + 2].gameObject.active = true;
				this.BGSpriteList[i + 2].Hide(false);
			}
		}
		else
		{
			// Reverse swap: the alternates are turned off and the normal pair back on, in the same
			// order.
			for (int j = 0; j < 2; j++)
			{
				this.BGSpriteList[j + 2].Hide(false);
				this.BGSpriteList[j + 2].gameObject.active = false;
				this.BGSpriteList[j].gameObject.active = true;
				this.BGSpriteList[j].Hide(false);
			}
		}
	}

	public static void SetTimeStop(bool inIsStop)
	{
		// Precondition: the current field must be a BattleFieldKitanigi, because the cast result
		// is used without a check.
		BattleFieldKitanigi battleFieldKitanigi = BattleField.GetBattleField as BattleFieldKitanigi;
		battleFieldKitanigi.ChangeTimeStop(inIsStop);
	}
}
