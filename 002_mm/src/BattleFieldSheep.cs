/// <summary>
/// Adds weather to a battle field: a scrolling translucent rain overlay, eight rain-effect frames
/// shown one per update in a loop, and random lightning flashes that swap the base background for a
/// lightning sprite. DoStart builds all of these sprites hidden, computes a camera aim centre from
/// the clip field and starts a two-state machine in Direct. Update drives that machine only after
/// start and while not paused. Direct waits for preparation and the ready task to finish, then
/// enables lightning and moves to Main, which also adjusts the camera aim offset each update.
/// SetSpecial pauses and resumes the weather and rain sound, and DisableEffectSheepField shuts it
/// all down at battle end.
/// </summary>
public class BattleFieldSheep : BattleField
{
	private enum eRainAnimID
	{
		eRain = 14
	}

	/// <summary>
	/// Lowest camera aim offset; UpdateSheepFieldCamera blends between -192 and -120.
	/// </summary>
	private const float cSheepFieldAimOffsetY = -192f;

	/// <summary>
	/// Bounds, in texture offset units per second, for the rain's horizontal drift speed;
	/// UpdateRain picks the sign at random.
	/// </summary>
	private const float cHorizonAddMin = 0.006f;

	private const float cHorizonAddMax = 0.29999998f;

	private const float cVerticalSpeed = 1f;

	/// <summary>
	/// Seconds between drift speed changes are drawn from this range.
	/// </summary>
	private const float cRainFrameMin = 0.5f;

	private const float cRainFrameMax = 4f;

	/// <summary>
	/// Number of rain-effect frames, matching the eight textures loaded in DoStart and the wrap in
	/// UpdateRainEffect.
	/// </summary>
	private const int cRainEffectNum = 8;

	private BattleManager BattleManagerObject
	{
		get;
		set;
	}

	private StateFuncs State
	{
		get;
		set;
	}

	private UnityEngine.Vector2 CenterPosition
	{
		get;
		set;
	}

	/// <summary>
	/// Clip top at the horizontal centre of the clip field; CenterPosition.y lies midway between
	/// this value and ClipDown.
	/// </summary>
	private float CenterYMin
	{
		get;
		set;
	}

	private float CenterHeight
	{
		get;
		set;
	}

	public bool IsActiveLightning
	{
		get;
		set;
	}

	/// <summary>
	/// Seconds the current lightning phase lasts; LightningFrame counts up to it.
	/// </summary>
	private float LightningFrameLimit
	{
		get;
		set;
	}

	private float LightningFrame
	{
		get;
		set;
	}

	private UnityEngine.Material LightningMaterial
	{
		get;
		set;
	}

	private UnityEngine.Texture LightningTexture
	{
		get;
		set;
	}

	private Sprite LightningSprite
	{
		get;
		set;
	}

	public bool IsActiveRain
	{
		get;
		set;
	}

	private UnityEngine.Material RainMaterial
	{
		get;
		set;
	}

	private UnityEngine.Texture RainTexture
	{
		get;
		set;
	}

	private Sprite RainSprite
	{
		get;
		set;
	}

	private UnityEngine.Vector2 RainOffset
	{
		get;
		set;
	}

	private float RainVertical
	{
		get;
		set;
	}

	private float RainHorizon
	{
		get;
		set;
	}

	/// <summary>
	/// Horizontal drift speed in texture offset units per second, replaced every RainFrameLimit
	/// seconds.
	/// </summary>
	private float RainHorizonAdd
	{
		get;
		set;
	}

	private float RainFrame
	{
		get;
		set;
	}

	private float RainFrameLimit
	{
		get;
		set;
	}

	private UnityEngine.Material[] RainEffectMaterialList
	{
		get;
		set;
	}

	private UnityEngine.Texture[] RainEffectTextureList
	{
		get;
		set;
	}

	private Sprite[] RainEffectSpriteList
	{
		get;
		set;
	}

	/// <summary>
	/// Index of the rain-effect frame now shown, or -1 when the cycle has been reset.
	/// </summary>
	private int RainAnimCount
	{
		get;
		set;
	}

	/// <summary>
	/// Once set by DisableEffectSheepField, SetSpecial has no effect.
	/// </summary>
	private bool IsBattleEnd
	{
		get;
		set;
	}

	private SoundObject RainSE
	{
		get;
		set;
	}

	protected override void DoStart()
	{
		base.DoStart();
		this.BattleManagerObject = BattleManager.GetBattleManager;
		this.IsBattleEnd = false;
		this.IsActiveLightning = false;
		this.LightningFrameLimit = 0f;
		this.LightningFrame = 0f;
		UnityEngine.Material material = UnityEngine.Resources.Load("Materials/BG/BGAlphaMaterial", typeof(UnityEngine.Material)) as UnityEngine.Material;
		this.RainMaterial = new UnityEngine.Material(material);
		this.RainTexture = (UnityEngine.Resources.Load("Textures/BG/bs_so003su_rain", typeof(UnityEngine.Texture)) as UnityEngine.Texture);
		this.RainMaterial.mainTexture = this.RainTexture;
		// Uses the same world sizing as the background: the texture's world size scaled by
		// ScreenSize over its pixel size.
		float xSize = CalcCamera.PixelSizeToWorldSize(this.RainTexture.width) * this.FieldParamData.ScreenSize.x / (float)this.RainTexture.width;
		float ySize = CalcCamera.PixelSizeToWorldSize(this.RainTexture.height) * this.FieldParamData.ScreenSize.y / (float)this.RainTexture.height;
		this.RainSprite = Sprite.Create("BGRain", CalcCamera.ScreenToGlobal(this.FieldParamData.ScreenCenter, 48f));
		this.RainSprite.CalcCamera = CalcCamera.GetCamera;
		// The pixel dimensions reduce to ScreenSize itself, since the texture size cancels out.
		this.RainSprite.Setup(xSize, ySize, UnityEngine.Vector2.zero, new UnityEngine.Vector2((float)this.RainTexture.width * this.FieldParamData.ScreenSize.x / (float)this.RainTexture.width, (float)this.RainTexture.height * this.FieldParamData.ScreenSize.y / (float)this.RainTexture.height), this.RainMaterial);
		this.RainSprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
		this.RainSprite.Color = new UnityEngine.Color(1f, 1f, 1f, 0.25f);
		this.RainSprite.Hide(true);
		this.RainEffectMaterialList = new UnityEngine.Material[8];
		this.RainEffectTextureList = new UnityEngine.Texture[8];
		this.RainEffectSpriteList = new Sprite[8];
		for (int i = 0; i < 8; i++)
		{
			// Each frame gets its own copy of the alpha material because each holds a different
			// texture.
			this.RainEffectMaterialList[i] = new UnityEngine.Material(material);
			this.RainEffectTextureList[i] = (UnityEngine.Resources.Load("Textures/BG/Boss04_rain_0" + (i + 1), typeof(UnityEngine.Texture)) as UnityEngine.Texture);
			this.RainEffectMaterialList[i].mainTexture = this.RainEffectTextureList[i];
		}
		// Two vertices get alpha 0.1 and two are opaque white, so each rain-effect sprite fades
		// across its quad.
		UnityEngine.Color[] cos = new UnityEngine.Color[]
		{
			new UnityEngine.Color(1f, 1f, 1f, 0.1f),
			UnityEngine.Color.white,
			UnityEngine.Color.white,
			new UnityEngine.Color(1f, 1f, 1f, 0.1f)
		};
		// Pixel height of the clip field at x = 0 plus 30; e.g. ClipTop(0) of 200 and ClipDown of
		// 600 give 430. The effect sprites use this height instead of ScreenSize.y.
		float num = this.FieldParamData.ClipField.ClipDown - this.FieldParamData.ClipField.ClipTop(0f);
		num += 30f;
		// Sizes taken from frame 0 are applied to all eight frames.
		float num2 = (float)this.RainEffectTextureList[0].width;
		float num3 = (float)this.RainEffectTextureList[0].height;
		float xSize2 = CalcCamera.PixelSizeToWorldSize(num2) * this.FieldParamData.ScreenSize.x / num2;
		float ySize2 = CalcCamera.PixelSizeToWorldSize(num3) * num / num3;
		for (int j = 0; j < 8; j++)
		{
			// All eight sprites share one position and depth; UpdateRainEffect unhides one at a
			// time.
			this.RainEffectSpriteList[j] = Sprite.Create("BGRain", CalcCamera.ScreenToGlobal(this.FieldParamData.ScreenCenter, 98.99999f));
			this.RainEffectSpriteList[j].CalcCamera = CalcCamera.GetCamera;
			this.RainEffectSpriteList[j].Setup(xSize2, ySize2, UnityEngine.Vector2.zero, new UnityEngine.Vector2(num2 * this.FieldParamData.ScreenSize.x / num2, num3 * num / num3), this.RainEffectMaterialList[j]);
			this.RainEffectSpriteList[j].anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
			this.RainEffectSpriteList[j].Hide(true);
			this.RainEffectSpriteList[j].SetVertexColors(cos);
		}
		this.LightningMaterial = new UnityEngine.Material(material);
		this.LightningTexture = (UnityEngine.Resources.Load("Textures/BG/bs_so003su_f_704_544", typeof(UnityEngine.Texture)) as UnityEngine.Texture);
		this.LightningMaterial.mainTexture = this.LightningTexture;
		float xSize3 = CalcCamera.PixelSizeToWorldSize(this.LightningTexture.width) * this.FieldParamData.ScreenSize.x / (float)this.LightningTexture.width;
		float ySize3 = CalcCamera.PixelSizeToWorldSize(this.LightningTexture.height) * this.FieldParamData.ScreenSize.y / (float)this.LightningTexture.height;
		this.LightningSprite = Sprite.Create("BGSprite", CalcCamera.ScreenToGlobal(this.FieldParamData.ScreenCenter, 99f));
		this.LightningSprite.Setup(xSize3, ySize3, UnityEngine.Vector2.zero, new UnityEngine.Vector2((float)this.LightningTexture.width, (float)this.LightningTexture.height), this.LightningMaterial);
		this.LightningSprite.anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
		this.LightningSprite.CalcCamera = CalcCamera.GetCamera;
		this.LightningSprite.Hide(true);
		this.RainOffset = UnityEngine.Vector2.zero;
		this.RainHorizonAdd = 0f;
		this.RainFrame = 0f;
		this.RainFrameLimit = 0f;
		this.IsActiveRain = true;
		this.RainSE = null;
		// -1 makes the first UpdateRainEffect skip the hide and show frame 0.
		this.RainAnimCount = -1;
		// The aim centre sits at the horizontal middle of the clip field, midway between the clip
		// top at that x and ClipDown; e.g. a top of 100 and a ClipDown of 500 give a y of 300.
		float num4 = this.FieldParamData.ClipField.ClipLeft + this.FieldParamData.ClipField.ClipWidth / 2f;
		this.CenterYMin = this.FieldParamData.ClipField.ClipTop(num4);
		this.CenterHeight = this.FieldParamData.ClipField.ClipDown - this.CenterYMin;
		this.CenterPosition = new UnityEngine.Vector2(num4, this.CenterYMin + this.CenterHeight / 2f);
		this.State = new StateFuncs();
		this.State.Add(new StateFuncs.StateFuncBase("Direct", new StateFuncs.dStateFunc(this.Func_Direct), null));
		this.State.Add(new StateFuncs.StateFuncBase("Main", new StateFuncs.dStateFunc(this.Func_Main), null));
		// Starts in Direct, so lightning stays off until the battle is ready or a special begins.
		this.State.SetState("Direct");
	}

	protected override void RemoveField()
	{
		UnityEngine.Object.Destroy(this.RainSprite.gameObject);
		this.RainSprite = null;
		this.RainMaterial.mainTexture = null;
		this.RainMaterial = null;
		this.RainTexture = null;
		for (int i = 0; i < 8; i++)
		{
			UnityEngine.Object.Destroy(this.RainEffectSpriteList[i].gameObject);
			this.RainEffectSpriteList[i] = null;
			this.RainEffectMaterialList[i].mainTexture = null;
			this.RainEffectMaterialList[i] = null;
			this.RainEffectTextureList[i] = null;
		}
		UnityEngine.Object.Destroy(this.LightningSprite.gameObject);
		this.LightningSprite = null;
		this.LightningMaterial.mainTexture = null;
		this.LightningMaterial = null;
		this.LightningTexture = null;
		if (this.RainSE != null)
		{
			this.RainSE.IsAutoDestroy = true;
			this.RainSE.Stop();
			this.RainSE = null;
		}
		// Base cleanup runs last, after the weather sprites and sound are released.
		base.RemoveField();
	}

	public override void EntryBattleFieldParam()
	{
		BattleField.mBattleField = this;
		this.FieldParamData = BattleField.BattleFieldParam.GetBattleFieldSheepParam();
		this.IsStartEnd = false;
	}

	private void Func_Direct()
	{
		// A special moves straight to Main without enabling lightning and skips this update's
		// rain.
		if (this.BattleManagerObject.IsSpecial())
		{
			this.State.SetState("Main");
			return;
		}
		// Lightning turns on only once preparation is over and the ready task has finished; rain
		// keeps updating either way.
		if (!this.BattleManagerObject.IsPreparation && this.BattleManagerObject.BattleReadyTask.IsFinish)
		{
			this.IsActiveLightning = true;
			this.State.SetState("Main");
		}
		this.UpdateRain();
	}

	private void Func_Main()
	{
		// Removes the offset applied on the last update, so the new offset is computed from the
		// unshifted aim rather than accumulating.
		UnityEngine.Vector2 aimPosition = this.BattleCameraObject.AimPosition;
		aimPosition.y -= this.BattleCameraObject.AimOffsetY;
		this.BattleCameraObject.AimOffsetY = this.UpdateSheepFieldCamera(aimPosition);
		this.UpdateLightningEffect();
		this.UpdateRain();
	}

	public override void Update()
	{
		// Nothing runs before start has finished or after DisableEffectSheepField clears
		// IsStartEnd.
		if (!this.IsStartEnd)
		{
			return;
		}
		// While paused, no timer or scroll advances, since each moves only by deltaTime when
		// updated.
		if (this.BattleManagerObject.IsPause)
		{
			return;
		}
		base.Update();
		this.State.Update();
	}

	private float UpdateSheepFieldCamera(UnityEngine.Vector2 inAimPosition)
	{
		UnityEngine.Vector2 vector = inAimPosition;
		// An aim point past the centre in y gets the fixed -120 offset.
		if (vector.y > this.CenterPosition.y)
		{
			return -120f;
		}
		float num = this.CenterPosition.y - this.CenterYMin;
		// The blend factor is the aim's distance from the centre over the centre's distance to
		// CenterYMin. With a centre y of 300 and CenterYMin of 100, an aim y of 200 gives 0.5 and
		// an aim y of 100 gives 1; an aim beyond CenterYMin gives more than 1.
		float num2 = (this.CenterPosition.y - vector.y) / num;
		return Utility.Smooth(-192f, -120f, num2);
	}

	public override void ScrollStart()
	{
		UnityEngine.Vector2 screenCenter = this.FieldParamData.ScreenCenter;
		UnityEngine.Vector2 screenSize = this.FieldParamData.ScreenSize;
		UnityEngine.Vector2 cameraWidthHeight = this.BattleCameraObject.GetCameraWidthHeight();
		// The follow target's y is ScreenCenter.y minus ScreenSize.y minus the camera height.
		UnityEngine.Vector2 endPosition = new UnityEngine.Vector2(480f, screenCenter.y - screenSize.y - cameraWidthHeight.y);
		// Sets the aim offset for the fixed start point (480, 320) before following begins.
		this.BattleCameraObject.AimOffsetY = this.UpdateSheepFieldCamera(new UnityEngine.Vector2(480f, 320f));
		this.BattleCameraObject.SetFollowMode(endPosition, new UnityEngine.Vector2(480f, 320f), 3f);
		// The returned sound is kept so SetSpecial, DisableEffectSheepField and RemoveField can
		// stop it.
		this.RainSE = BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_B004_rain);
	}

	public override void SetSpecial(bool inIsSpecial)
	{
		if (this.IsBattleEnd)
		{
			return;
		}
		if (inIsSpecial)
		{
			// Turning the special on stops the rain sound and hides the overlay and every
			// rain-effect frame.
			if (this.RainSE != null)
			{
				this.RainSE.Stop();
				this.RainSE = null;
			}
			this.IsActiveRain = false;
			this.IsActiveLightning = false;
			this.RainSprite.Hide(true);
			Sprite[] rainEffectSpriteList = this.RainEffectSpriteList;
			for (int i = 0; i < rainEffectSpriteList.Length; i++)
			{
				Sprite s = rainEffectSpriteList[i];
				s.Hide(true);
			}
		}
		else
		{
			// Turning the special off restarts the rain sound and resets RainAnimCount, so the
			// frame cycle restarts at 0 without hiding a stale index.
			this.RainSE = BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_B004_rain);
			this.RainSprite.Hide(false);
			this.IsActiveRain = true;
			this.IsActiveLightning = true;
			this.RainAnimCount = -1;
		}
	}

	private void UpdateLightningEffect()
	{
		if (!this.IsActiveLightning)
		{
			return;
		}
		bool flag = false;
		// The current state comes from the boss instance when one exists; otherwise it counts as
		// off, so every toggle without a boss turns the flash on.
		if (mm.BOSS04.Instance != null)
		{
			flag = mm.BOSS04.Instance.IsLightningEffect;
		}
		// After DoStart both values are 0, so the first toggle happens on the second update.
		if (this.LightningFrame > this.LightningFrameLimit)
		{
			flag = !flag;
			if (mm.BOSS04.Instance != null)
			{
				mm.BOSS04.Instance.IsLightningEffect = flag;
			}
			this.LightningFrame = 0f;
			if (flag)
			{
				// A flash lasts 1/60 to 0.05 seconds and overlays white at alpha 0.0625 to 0.3125.
				// That overlay fades to transparent over 0.133 to 0.267 seconds.
				this.LightningFrameLimit = UnityEngine.Random.Range(1f / 60f, 0.05f);
				Global.CameraFade.SetScreenOverlayColor(new UnityEngine.Color(1f, 1f, 1f, UnityEngine.Random.Range(0.0625f, 0.3125f)));
				Global.CameraFade.StartFade(new UnityEngine.Color(1f, 1f, 1f, 0f), UnityEngine.Random.Range(0.13333334f, 0.26666668f));
				this.ChangeLightningBG(true);
				BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_B004_thunder01);
			}
			else
			{
				this.ChangeLightningBG(false);
				// Integer Random.Range excludes its upper bound, so this is an even choice between
				// a short gap of 0.05 to 0.33 seconds and a long one of 2 to 5 seconds.
				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					this.LightningFrameLimit = UnityEngine.Random.Range(0.05f, 0.333333343f);
				}
				else
				{
					this.LightningFrameLimit = UnityEngine.Random.Range(2f, 5f);
				}
			}
		}
		this.LightningFrame += UnityEngine.Time.deltaTime;
	}

	public void ChangeLightningBG(bool inIsLightning)
	{
		// The base background and the lightning sprite are shown one at a time, never both.
		this.BGSprite.Hide(inIsLightning);
		this.LightningSprite.Hide(!inIsLightning);
	}

	private void UpdateRain()
	{
		// Overlay visibility follows IsActiveRain on every update.
		this.RainSprite.Hide(!this.IsActiveRain);
		if (!this.IsActiveRain)
		{
			return;
		}
		this.UpdateRainEffect();
		UnityEngine.Vector2 rainOffset = this.RainOffset;
		// Vertical scroll advances 1 offset unit per second whenever rain is active; horizontal
		// drift runs only once the battle is ready.
		this.RainVertical += 1f * UnityEngine.Time.deltaTime;
		rainOffset.y = this.RainVertical;
		if (!this.BattleManagerObject.IsPreparation && this.BattleManagerObject.BattleReadyTask.IsFinish)
		{
			if (this.RainFrame > this.RainFrameLimit)
			{
				this.RainFrame = 0f;
				// Every 0.5 to 4 seconds a new drift speed of 0.006 to 0.3 is drawn with a random
				// sign; e.g. 0.12 at 60 updates per second moves the offset by 0.002 per update.
				this.RainFrameLimit = UnityEngine.Random.Range(0.5f, 4f);
				this.RainHorizonAdd = UnityEngine.Random.Range(cHorizonAddMin, cHorizonAddMax);
				if (UnityEngine.Random.Range(0, 2) == 1)
				{
					this.RainHorizonAdd = -this.RainHorizonAdd;
				}
			}
			this.RainHorizon += this.RainHorizonAdd * UnityEngine.Time.deltaTime;
			rainOffset.x = this.RainHorizon;
			this.RainFrame += UnityEngine.Time.deltaTime;
		}
		this.RainOffset = rainOffset;
		// Scrolling changes the texture offset of the overlay's material; the sprite itself does
		// not move.
		this.RainMaterial.SetTextureOffset("_MainTex", rainOffset);
	}

	private void UpdateRainEffect()
	{
		// Hides the previous frame, advances by one, wraps from 7 to 0 and then shows the new
		// frame, so the frames cycle one per update.
		if (this.RainAnimCount >= 0)
		{
			this.RainEffectSpriteList[this.RainAnimCount].Hide(true);
		}
		this.RainAnimCount++;
		if (this.RainAnimCount >= 8)
		{
			this.RainAnimCount = 0;
		}
		this.RainEffectSpriteList[this.RainAnimCount].Hide(false);
	}

	public void DisableEffectSheepField(bool inIsDead)
	{
		// Clearing IsStartEnd halts Update and with it the state machine; IsBattleEnd makes later
		// SetSpecial calls do nothing.
		this.IsBattleEnd = true;
		this.IsStartEnd = false;
		this.IsActiveRain = false;
		this.IsActiveLightning = false;
		// Restores the base background in case a flash was showing.
		this.BGSprite.Hide(false);
		this.LightningSprite.Hide(true);
		this.RainSprite.Hide(true);
		Sprite[] rainEffectSpriteList = this.RainEffectSpriteList;
		for (int i = 0; i < rainEffectSpriteList.Length; i++)
		{
			Sprite s = rainEffectSpriteList[i];
			s.Hide(true);
		}
		// The rain sound stops here only when inIsDead is true; otherwise it keeps playing until
		// RemoveField.
		if (inIsDead && this.RainSE != null)
		{
			this.RainSE.Stop();
		}
	}
}
