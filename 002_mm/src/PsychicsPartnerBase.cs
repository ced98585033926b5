/*
 * Shared base for a partner's special move: it computes attack power from partner and ability
 * parameters and drives the effects around the partner sprite. A subclass hands over its sprite
 * through SetEffectSprite and builds the pooled blur tasks with CreateBlurEffect and the ray
 * effects with CreateSplashEffect. ChangeDimensionEffect then swaps the partner's material and
 * emits frame rays and a distortion. UpdateChangeDimensionEffect flashes the shader on each call,
 * and ClearDimensionEffect or FinishPartnerPsychics restores it. SyncSplashEffectEntry sends rays
 * from a hit object, each steered to a UI position by its own SplashSynchroInfo state machine.
 */
using System;

/// <summary>
/// 必殺技(パートナー)基底クラス
/// </summary>
public abstract class PsychicsPartnerBase : PsychicsBase
{
	/// <summary>
	/// 分散エフェクト数
	/// </summary>
	protected const int cSplashEffectNum = 36;
	/// <summary>
	/// 分散エフェクトの最低速度
	/// </summary>
	private const float cSplashSpeedMin = 18f;
	/// <summary>
	/// 分散エフェクトの最大速度
	/// </summary>
	private const float cSplashSpeedMax = 54f;
	/// <summary>
	/// 分散エフェクトの最大射出範囲
	/// </summary>
	private const int cSplashMaxDegree = 32;
	/// <summary>
	/// 1回射出の最大単位値
	/// </summary>
	private const int cSplashMaxSpeedCount = 20;
	/// <summary>
	/// 移動開始までのブートアニメーション時間(Frame)
	/// </summary>
	protected const float cMoveBootFrame = 4.0f;
	/// <summary>
	/// デフォルトの引力係数
	/// </summary>
	public const float cGravityCofDefault = 0.75f;
	/// <summary>
	/// 攻撃ボイスが鳴らない時間
	/// </summary>
	private const float cIdleAttackVoice = 0.75f;
	/// <summary>
	/// ブラーエフェクト枚数
	/// </summary>
	private const int cBlurEffectNum = 10;
	/// <summary>
	/// ブラーエフェクト1枚の表示時間(Frame)
	/// </summary>
	public const float cBlurEffectFrame = 1.0f / 60.0f;
	
	/// <summary>
	/// 攻撃ボイスの再生をする
	/// </summary>
	/// <param name="inIsFinish">フィニッシュか通常か</param>
	protected abstract void PlayAttackVoice(bool inIsFinish);
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="inName">名称</param>
	/// <param name="inParentBadge">親となるバッジクラス</param>
	public PsychicsPartnerBase(string inName, BattleBadge inParentBadge) :
		base(inName, inParentBadge)
	{
		PsychicAction = BattleBadge.eActionType.NONE;
		// ボス前で必殺技が使用可能になった場合、
		// 地面付近での使用を禁止する場合に設定する
		IsLandOnly = false;
		
		// 成歩堂攻撃力取得
		PartnerBaseAttack = ParameterUtility.GetPartnerBattleBaseParam(BattleManagerObject.BattlePartner, true);
		// 攻撃力アビリティを加味する
		if ( BattleAbility.GetBattleAbility.IsEnableAbilityPartner( AbilityParam.eExecuteType.ATK_UP ) )
		{
			// The ability value is truncated to int before it is added to the base attack.
			PartnerBaseAttack += (int)BattleAbility.GetBattleAbility.GetAbilityParamPartner( AbilityParam.eExecuteType.ATK_UP );
		}
		
		// ストッカー数
		ComboStekkerNum = 0;
		
		// These stay null until CreateSplashEffect or ChangeDimensionEffect fills them;
		// SyncSplashEffectEntry checks SplashEffect for null.
		SplashEffect = null;
		FrameEffect = null;
		SplashSynchroInfoList = null;
		RadialDistortionObject = null;
		
		// エフェクト用マテリアル取得
		EffectMaterial = new UnityEngine.Material( UnityEngine.Resources.Load("Materials/Shader/Mobile.Particles.Additive") as UnityEngine.Material );
		// About (0.016, 0.082, 0.344, 0.598) as RGBA; used both for blur tasks and as the
		// colour-mask tint.
		BlurColor = new UnityEngine.Color( 1f/64f, 21f/256f, 88f/256f, 153f/256f );
		
		// バッジ登場エフェクト
		SpritePrefab BattlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo PrefabInfo = BattlePrefab.FindSpritePrefab( "Touch" );
		// The "Touch" prefab sprite shown by StartSplashEffectEntry when the partner frames in.
		PsychicInEffect = new AnimSprite( PrefabInfo.CreateSprite(UnityEngine.Vector3.zero) );
		PsychicInEffect.Hide( true );
		BattleUtility.AddTimeStopSprite( PsychicInEffect.Sprite );
		
		SpriteMesh Sprite = (SpriteMesh)PsychicInEffect.Sprite.spriteMesh;
		InBaseShader = Sprite.material.shader;
		// Gives this sprite its own material copy, so the later shader change in
		// StartSplashEffectEntry does not touch the shared material.
		InBaseMaterial = new UnityEngine.Material( Sprite.material );
		InBaseMaterial.CopyPropertiesFromMaterial( Sprite.material );
		Sprite.material = InBaseMaterial;
	}
	
	/// <summary>
	/// 成歩堂基本基礎値
	/// </summary>
	public int PartnerBaseAttack { get; set; }
	/// <summary>
	/// 膜浄ゲージ回復数の解放数
	/// </summary>
	protected int ComboStekkerNum { get; set; }
	/// <summary>
	/// 攻撃ボイス再生までの残りFrame
	/// </summary>
	protected float SEAttackFrame { get; set; }
	/// <summary>
	/// カメラ制御クラス
	/// </summary>
	protected BattleCamera BattleCameraObject { get; set; }
	/// <summary>
	/// エフェクトマネージャー
	/// </summary>
	protected BattleEffectManager BattleEffectObject { get; set; }
	
	/// <summary>
	/// スクリーン位置
	/// </summary>
	public UnityEngine.Vector2 ScreenPosition { get; set; }
	/// <summary>
	/// 奥行
	/// </summary>
	public float ZOffset { get; set; }
	/// <summary>
	/// 描画位置
	/// </summary>
	public UnityEngine.Vector2 DrawPosition { get; set; }
	/// <summary>
	/// 参照スプライト
	/// </summary>
	protected PackedSprite ReferenceSprite { get; set; }
	/// <summary>
	/// エフェクト用マテリアル
	/// </summary>
	protected UnityEngine.Material EffectMaterial { get; set; }
	/// <summary>
	/// バッジエフェクト用マテリアル
	/// </summary>
	protected UnityEngine.Material PartnerMaterial { get; set; }
	/// <summary>
	/// バッジ切り替えマテリアル
	/// </summary>
	protected UnityEngine.Material ColorMaskMaterial { get; set; }
	/// <summary>
	/// 現在のシェーダー
	/// </summary>
	protected UnityEngine.Shader BaseShader { get; set; }
	/// <summary>
	/// 次元移動エフェクトが発動しているか？
	/// </summary>
	protected bool IsDimensionEffect { get; set; }
	/// <summary>
	/// 点滅カウンタ
	/// </summary>
	protected int FlashCount { get; set; }
	/// <summary>
	/// ブラーエフェクトリスト
	/// </summary>
	protected PartnerBlurEffectTask[] BlurList { get; set; }
	/// <summary>
	/// ブラーフラグ
	/// </summary>
	protected bool IsBlur { get; set; }
	/// <summary>
	/// ブラー時間
	/// </summary>
	protected float BlurFrame { get; set; }
	/// <summary>
	/// ブラー色
	/// </summary>
	protected UnityEngine.Color BlurColor { get; set; }
	/// <summary>
	/// 枠エフェクト
	/// </summary>
	protected ConvergentEffectTask FrameEffect { get; set; }
	/// <summary>
	/// 分散エフェクト
	/// </summary>
	protected ConvergentEffectTask SplashEffect { get; set; }
	/// <summary>
	/// 収束関係からアニメーションが開始される行
	/// </summary>
	protected int SplashAnimStartIndex { get; set; }
	/// <summary>
	/// Created by ChangeDimensionEffect on non-low-FPS targets and destroyed by DoSetSpecial when
	/// special mode starts.
	/// </summary>
	private RadialDistortion_Mesh RadialDistortionObject { get; set; }
	/// <summary>
	/// 同期エフェクトのデータリスト
	/// </summary>
	private SplashSynchroInfo[] SplashSynchroInfoList { get; set; }
	
	/// <summary>
	/// バッジ発動エフェクト
	/// </summary>
	protected AnimSprite PsychicInEffect { get; set; }
	/// <summary>
	/// 初期マテリアル
	/// </summary>
	protected UnityEngine.Material InBaseMaterial { get; set; }
	/// <summary>
	/// 初期シェーダー
	/// </summary>
	protected UnityEngine.Shader InBaseShader { get; set; }
		
	/// <summary>
	/// テクスチャを開放する
	/// </summary>
	public override void ReleaseTexture()
	{
		// Dereferences every material, ray effect, blur task and synchro entry without null
		// checks, so SetEffectSprite, CreateBlurEffect and CreateSplashEffect must all have run
		// first.
		base.ReleaseTexture();
		
		EffectMaterial.mainTexture = null;
		EffectMaterial = null;
		PartnerMaterial.mainTexture = null;
		PartnerMaterial = null;
		ColorMaskMaterial.mainTexture = null;
		ColorMaskMaterial = null;
		BaseShader = null;
		InBaseMaterial.mainTexture = null;
		InBaseMaterial = null;
		InBaseShader = null;
		FrameEffect.ReleaseTexture();
		SplashEffect.ReleaseTexture();
		
		for ( int i=0; i<cBlurEffectNum; ++i )
		{
			BlurList[i].ReleaseTexture();
		}
		BlurList = null;
		
		for ( int i=0; i<cSplashEffectNum; ++i )
		{
			SplashSynchroInfoList[i].ReleaseTexture();
		}
		SplashSynchroInfoList = null;
		BattleUtility.RemoveTimeStopSprite( PsychicInEffect.Sprite );
		PsychicInEffect.DeleteSprite();
		PsychicInEffect = null;
		
		ReferenceSprite = null;
	}
	
	/// public: ここから仮装関数 --------------------------------------------------------
	/// <summary>
	/// ブートの初期化
	/// </summary>
	public override void BootInitPsychics()
	{
		ComboCount = 0;
		// ComboStekkerNum is 0 from the constructor unless a subclass changes it, so by default
		// ComboMax equals the badge's ComboMax.
		ComboMax = ParentBadge.Param.ComboMax + ComboStekkerNum;
		// Power below is the partner base plus this level-scaled badge attack, e.g. 30 + 50 = 80.
		int AttackBase = ParentBadge.Param.GetCalcAttack( ParentBadge.Level );
		// 攻撃力
		mAttackParam.Power = PartnerBaseAttack + AttackBase;
		// コンボ継続時間
		mAttackParam.ComboFrame = ParentBadge.Param.ComboTime;
		// 相手を攻撃した場合に上昇する値
		mAttackParam.AttackUp = 100;   // (x/100)
		// 相手に攻撃された場合に減少する値
		mAttackParam.AttackDown = 100;    // (x/100)
		
	}
	/// <summary>
	/// 必殺技を終わらせる
	/// </summary>
	protected void FinishPartnerPsychics()
	{
		// Must run while ReferenceSprite is still set, because ClearDimensionEffect writes to it
		// before it is nulled here.
		ClearDimensionEffect( false );
		SetBlur(false);
		PsychicInEffect.SetShow(false);
		ReferenceSprite = null;
	}
	/// <summary>
	/// ブートコマンド(仮装関数)
	/// </summary>
	/// <returns>ブート中はtrue</returns>
	public override bool GetIsBootStun()
	{
		return true;
	}
	/// <summary>
	/// プレイヤーから必殺技を中止させるときにコールされる(仮装関数)
	/// </summary>
	/// <returns>中止するときはtrue</returns>
	public override bool GetIsCancelPsychics()
	{
		// バッジ非表示になっていたら
		if (!ParentBadge.GetIsActive())
		{
			// 必殺タスクを終了させる
			return true;
		}
		// The move is cancelled if the badge is inactive or the player is dead; otherwise it
		// continues.
		if (PlayerObject.IsDead)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Pause, Slowによる物
	/// </summary>
	/// <param name="inIsSpecial">発動中はtrue</param>
	public override void SetSpecial(bool inIsSpecial)
	{
		DoSetSpecial(inIsSpecial);
	}
	/// <summary>
	/// booleanで動作が切り替わる奴
	/// </summary>
	/// <param name="inIsSpecial">発動中はtrue</param>
	protected void DoSetSpecial(bool inIsSpecial)
	{
		// パートナーを表示切替
		if ( ReferenceSprite != null )
		{
			// The partner sprite is hidden while special mode is on and shown again when it ends.
			ReferenceSprite.Hide( inIsSpecial );
		}
		PsychicInEffect.SetShow( false );
		// 歪みエフェクト解放
		if ( RadialDistortionObject != null && inIsSpecial )
		{
			// The distortion is destroyed only on entering special mode; leaving it keeps any
			// existing one.
			UnityEngine.Component.Destroy( RadialDistortionObject.gameObject );
			RadialDistortionObject = null;
		}
	}
	/// <summary>
	/// エフェクト表示用スプライトの取得
	/// </summary>
	/// <param name="inFromSprite"></param>
	protected void SetEffectSprite( PackedSprite inFromSprite )
	{
		SetReferenceSprite( inFromSprite );
		// Like the constructor, this copies the sprite's material so shader swaps affect only this
		// sprite, and it keeps the original shader in BaseShader for restoring.
		SpriteMesh Sprite = (SpriteMesh)ReferenceSprite.spriteMesh;
		BaseShader = Sprite.material.shader;
		PartnerMaterial = new UnityEngine.Material( Sprite.material );
		PartnerMaterial.CopyPropertiesFromMaterial( Sprite.material );
		Sprite.material = PartnerMaterial;
		ColorMaskMaterial = new UnityEngine.Material( BattleManager.GetBattleManager.ColorMaskMaterial );
	}
	/// <summary>
	/// 参照スプライトの取得
	/// </summary>
	/// <param name="inFromSprite"></param>
	protected void SetReferenceSprite( PackedSprite inFromSprite )
	{
		ReferenceSprite = inFromSprite;
	}
	
	/// <summary>
	/// カラーマスクに変更
	/// </summary>
	protected void SetDimensionEffect()
	{
		SpriteMesh Sprite = (SpriteMesh)ReferenceSprite.spriteMesh;
		// Draws the partner's texture through the colour-mask material tinted with BlurColor.
		ColorMaskMaterial.mainTexture = Sprite.texture;
		ColorMaskMaterial.SetColor( "_Color", BlurColor );
		Sprite.material = ColorMaskMaterial;
	}
	/// <summary>
	/// エフェクトの変更
	/// </summary>
	/// <param name="inIsFrameIn">フレームインの場合はtrue</param>
	protected void ChangeDimensionEffect( bool inIsFrameIn )
	{
		if ( inIsFrameIn )
		{
			// Blur is turned off when framing in; framing out leaves the blur flag as it is.
			SetBlur(false);
		}
		SpriteMesh Sprite = (SpriteMesh)ReferenceSprite.spriteMesh;
		Sprite.material = PartnerMaterial;
		PartnerMaterial.shader = BattleManagerObject.TextShaderMaterial.shader;
		FlashCount = 0;
		// Half alpha during the switch; UpdateChangeDimensionEffect then takes over the alpha.
		ReferenceSprite.Color = new UnityEngine.Color( 1f, 1f, 1f, 0.5f );
		
		if ( inIsFrameIn )
		{
			// Rays start 72 units above the partner's depth-adjusted screen position.
			StartSplashEffectEntry( ScreenPosition, ZOffset + 72f );
		}
		else
		{
			EndSplashEffectEntry( ScreenPosition, ZOffset + 72f );
		}
		
		// 低スペック端末以外
		if ( !Global.IsGetLowFPSTarget() )
		{
			// The same lifted point, after camera correction, becomes the centre of the radial
			// distortion.
			UnityEngine.Vector2 CameraPosition = ScreenPosition;
			CameraPosition.y -= ZOffset + 72f;
			CameraPosition = BattleCameraObject.FixDrawCamera( CameraPosition, 0f );
			UnityEngine.Vector3 FromPosition = CalcCamera.ScreenToGlobal( CameraPosition );
			
			if ( inIsFrameIn )
			{
				BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_partnerin );
				RadialDistortionObject = PostEffectMngr.EntryRadialDistortionExpansion( PostEffectMngr.WorldToScreenPosition( FromPosition ) );
				// Shrinks the distortion's starting width to 37.5% of the default.
				RadialDistortionObject.mStartWidth *= 0.375f;
				// Lets the distortion stop advancing while the battle is paused.
				RadialDistortionObject.mIsPauseDelegate = PauseDelegateFunction;
			}
			else
			{
				BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_partnerout );
				RadialDistortionObject = PostEffectMngr.EntryRadialDistortionReduction( PostEffectMngr.WorldToScreenPosition( FromPosition ) );
				RadialDistortionObject.mStartWidth *= 0.375f;
				RadialDistortionObject.mIsPauseDelegate = PauseDelegateFunction;
			}
		}
		else
		{
			if ( inIsFrameIn )
			{
				BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_partnerin );
			}
			else
			{
				BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_partnerout );
			}
		}
		
		SpriteBase Sprite2 = (SpriteBase)ReferenceSprite;
		// The partner's own animation stays frozen during the switch.
		Sprite2.SuperPauseAnim();
	}
	/// <summary>
	/// ポーズディレゲード
	/// </summary>
	/// <returns></returns>
	private bool PauseDelegateFunction()
	{
		return BattleManagerObject.IsPause;
	}
	/// <summary>
	/// 切り替わり点滅
	/// </summary>
	/// <param name="inSmoothFlash">点滅時のアルファ値</param>
	protected void UpdateChangeDimensionEffect( float inSmoothFlash )
	{
		FlashCount ++;
		// Alternates shaders on each call: odd counts use the text shader and even counts the
		// original. The first call after ChangeDimensionEffect keeps the text shader, and the
		// second call restores the base shader.
		if ( FlashCount % 2 == 0 )
		{
			PartnerMaterial.shader = BaseShader;
		}
		else
		{
			PartnerMaterial.shader = BattleManagerObject.TextShaderMaterial.shader;
		}
		ReferenceSprite.Color = new UnityEngine.Color( 1f, 1f, 1f, inSmoothFlash );
	}
	/// <summary>
	/// 次元移動エフェクト初期化
	/// </summary>
	protected void ClearDimensionEffect( bool inIsFrame )
	{
		// Restores the original shader and full opaque white, undoing ChangeDimensionEffect and
		// UpdateChangeDimensionEffect.
		PartnerMaterial.shader = BaseShader;
		FlashCount = 0;
		ReferenceSprite.Color = UnityEngine.Color.white;
	}
	
	/// <summary>
	/// ブラーエフェクトを作る
	/// </summary>
	/// <param name="inPrefabInfo">プレハブ</param>
	protected void CreateBlurEffect( SpritePrefab.PrefabInfo inPrefabInfo )
	{
		// エフェクト作成
		BlurList = new PartnerBlurEffectTask[cBlurEffectNum];
		for ( int i=0; i<cBlurEffectNum; ++i )
		{
			BlurList[i] = new PartnerBlurEffectTask( inPrefabInfo );
		}
	}
	/// <summary>
	/// ブラーフラグのセット
	/// </summary>
	/// <param name="inIsBlur">ブラーフラグ</param>
	protected void SetBlur( bool inIsBlur )
	{
		IsBlur = inIsBlur;
		if ( IsBlur )
		{
			// BlurFrame restarts only when blur is enabled; disabling keeps its last value.
			BlurFrame = 0f;
		}
	}
	/// <summary>
	/// ブラーエフェクトを作る
	/// </summary>
	/// <param name="inSprite">もとになるスプライト</param>
	public void SetBlurEffect( AnimSprite inSprite )
	{
		foreach ( PartnerBlurEffectTask EffectTask in BlurList )
		{
			// Uses the first idle task among the ten; if all are busy, no blur image is added for
			// this call.
			if ( EffectTask.IsProcessIdle )
			{
				EffectTask.ProcessStart( inSprite, BlurColor );
				BattleManagerObject.PsychicsTaskManager.AddTask( EffectTask );
				break;
			}
		}
	}
	
	/// <summary>
	/// 分散エフェクトの作成
	/// </summary>
	/// <param name="inPrefabInfo">プレハブ</param>
	protected void CreateSplashEffect( SpritePrefab.PrefabInfo inPrefabInfo, int inStartAnimID )
	{
		SpritePrefab BattlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo PrefabInfo = BattlePrefab.FindSpritePrefab( "BattleEffect" );
		SplashEffect = new ConvergentEffectTask( null, PrefabInfo, cSplashEffectNum, cSplashMaxDegree );
		// FrameEffect gets 18 rays, matching the 18 emitted by StartSplashEffectEntry and
		// EndSplashEffectEntry.
		FrameEffect = new ConvergentEffectTask( null, PrefabInfo, 18, cSplashMaxDegree );
		// Rows 7 to 11 are used, since the emit loops add 0 to 4 to this index.
		SplashAnimStartIndex = 7;
		SplashSynchroInfoList = new SplashSynchroInfo[cSplashEffectNum];
		
		ConvergentEffectTask.ConvergentRay[] ConvergentList = SplashEffect.GetConvergentRayList();
		for ( int i=0; i<cSplashEffectNum; ++i )
		{
			SplashSynchroInfoList[i] = new SplashSynchroInfo();
			// Each of the 36 rays gets its own material and a SplashSynchroInfo linked back
			// through ReferensObject, so the gauge delegates can find it. The ray list must hold
			// at least cSplashEffectNum entries.
			SplashSynchroInfoList[i].SetConvergentRay( ConvergentList[i], EffectMaterial.shader );
		}
	}
	/// <summary>
	/// 枠エフェクトの開始
	/// </summary>
	/// <param name="inScreenPosition">スクリーン位置</param>
	/// <param name="inZOffset">Z軸のズレ</param>
	protected void StartSplashEffectEntry( UnityEngine.Vector2 inScreenPosition, float inZOffset )
	{
		int[] SplashEffectNumTable;
		// cBlurEffectNum is 10, which falls to the default table: 3, 3, 3, 3 and 6 rays, 18 in
		// all.
		OutputSplashEffectNum( cBlurEffectNum, out SplashEffectNumTable );
		
		// 内側
		UnityEngine.Vector2 Center1 = inScreenPosition;
		Center1.y -= inZOffset;
		int Max = 5;
		int Counter = 0;
		for ( int i=0; i<Max; ++i )
		{
			for ( int j=0; j<SplashEffectNumTable[i]; ++j )
			{
				// The speed range is cSplashSpeedMin / 3 to cSplashSpeedMin, that is 6 to 18.
				float Speed = UnityEngine.Random.Range( cSplashSpeedMin / 3f, cSplashSpeedMin );
				FrameEffect.EntryConvergentAlphaEffect( SplashAnimStartIndex + i, Center1, Speed, 0f, 1f, -0.025f, 0f, 0f );
				Counter ++;
			}
		}
		
		UnityEngine.Vector2 Center2 = inScreenPosition;
		Center2.y -= inZOffset;
		PsychicInEffect.Position = CalcCamera.ScreenToGlobal( Center2, 47f );
		PsychicInEffect.PlayAnimation( 177, true );
		PsychicInEffect.SetShow( true );
		// The badge-entry sprite is drawn with the additive particle shader at 30% alpha.
		InBaseMaterial.shader = EffectMaterial.shader;
		PsychicInEffect.Color = new UnityEngine.Color( 1f, 1f, 1f, 0.3f );
	}
	/// <summary>
	/// 枠エフェクトの終了
	/// </summary>
	/// <param name="inScreenPosition">スクリーン位置</param>
	/// <param name="inZOffset">Z軸のズレ</param>
	protected void EndSplashEffectEntry( UnityEngine.Vector2 inScreenPosition, float inZOffset )
	{
		int[] SplashEffectNumTable;
		OutputSplashEffectNum( cBlurEffectNum, out SplashEffectNumTable );
		
		// 内側
		UnityEngine.Vector2 Center1 = inScreenPosition;
		Center1.y -= inZOffset;
		int Max = 5;
		int Counter = 0;
		for ( int i=0; i<Max; ++i )
		{
			for ( int j=0; j<SplashEffectNumTable[i]; ++j )
			{
				float Speed = UnityEngine.Random.Range( cSplashSpeedMin / 3f, cSplashSpeedMin );
				FrameEffect.EntryConvergentEffect( SplashAnimStartIndex + i, Center1, Speed, 0f, 256f, 0f );
				Counter ++;
			}
		}
	}
	/// <summary>
	/// 同期エフェクトを出す
	/// </summary>
	/// <param name="inObject">対象となるオブジェクト</param>
	public void SyncSplashEffectEntry( BattleObject inObject, int inSyncCounter, bool inIsNeku )
	{
		// No rays exist before CreateSplashEffect, so nothing plays.
		if ( SplashEffect == null )
		{
			return;
		}
		ConvergentEffectTask Effect = null;
		int AnimStartIndex = 0;
		
		// 成歩堂の場合
		Effect = SplashEffect;
		AnimStartIndex = SplashAnimStartIndex;
		BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_synchrohit );
		int[] SplashEffectNumTable;
		OutputSplashEffectNum( inSyncCounter, out SplashEffectNumTable );
		
		UnityEngine.Vector2 ScreenPosition = inObject.ScreenPosition;
		ScreenPosition.y -= inObject.ZOffset;
		// The mark offset is mirrored by facing. With x = 100 and MarkOffset.x = 20, a LEFT-facing
		// object gives 120, and any other facing gives 80.
		if ( inObject.Dir == BattleObject.eBattleObjectDir.LEFT )
		{
			ScreenPosition.x += inObject.MarkOffset.x;
		}
		else
		{
			ScreenPosition.x -= inObject.MarkOffset.x;
		}
		ScreenPosition.y += inObject.MarkOffset.y;
		
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_sync_absorption, CalcCamera.ScreenToGlobal( ScreenPosition ) );
		int Max = 5;
		int Counter = 0;
		// Assigned on each call so every new ray is initialised and updated through its
		// SplashSynchroInfo.
		Effect.EntryDelegate = SplashGaugeEntryDelegate;
		Effect.UpdateDelegate = SplashGaugeUpdateDelegate;
		for ( int i=0; i<Max; ++i )
		{
			for ( int j=0; j<SplashEffectNumTable[i]; ++j )
			{
				// These rays are faster than the frame rays: 18 to 54.
				float Speed = UnityEngine.Random.Range( cSplashSpeedMin, cSplashSpeedMax );
				Effect.EntryConvergentEffect( AnimStartIndex + i, ScreenPosition, Speed, 0f, 0f, 0f );
				Counter ++;
			}
		}
		
		// Re-arms the diffusion sound so that only the first ray of this burst to reach the target
		// plays it.
		SplashSynchroInfo.sIsPlayDiffusion = false;
	}
	/// <summary>
	/// 分散エフェクト量の出力
	/// </summary>
	/// <param name="inSyncCounter">目標値</param>
	/// <param name="outSplashTable">出力テーブル</param>
	private void OutputSplashEffectNum( int inSyncCounter, out int[] outSplashTable )
	{
		outSplashTable = new int[5];
		// Picks rays per animation row. Counts 1 and 2 give 0, 0, 2, 2, 3 (7 rays), 3 gives 1, 1,
		// 2, 2, 3 (9), 4 gives 1, 1, 2, 2, 4 (10), and any other value gives 3, 3, 3, 3, 6 (18).
		switch ( inSyncCounter )
		{
		case 2:
		case 1:
			outSplashTable[2] = 2;
			outSplashTable[3] = 2;
			outSplashTable[4] = 3;
			break;
		case 3:
			outSplashTable[0] = 1;
			outSplashTable[1] = 1;
			outSplashTable[2] = 2;
			outSplashTable[3] = 2;
			outSplashTable[4] += 3;
			break;
		case 4:
			outSplashTable[0] = 1;
			outSplashTable[1] = 1;
			outSplashTable[2] = 2;
			outSplashTable[3] = 2;
			outSplashTable[4] = 4;
			break;
		default:
			outSplashTable[0] = 3;
			outSplashTable[1] = 3;
			outSplashTable[2] = 3;
			outSplashTable[3] = 3;
			outSplashTable[4] = 6;
			break;
		}
	}
	/// <summary>
	/// コレクタビュー用ゲージエントリデリゲート
	/// </summary>
	/// <param name="inConvergent">収束レイ</param>
	public void SplashGaugeEntryDelegate( ConvergentEffectTask.ConvergentRay inConvergent )
	{
		// ReferensObject was set in SetConvergentRay; for a ray from another source the cast
		// yields null.
		SplashSynchroInfo SplashInfo = inConvergent.ReferensObject as SplashSynchroInfo;
		SplashInfo.InitSynchroInfo();
	}
	/// <summary>
	/// コレクタビュー用ゲージアップデートデリゲート
	/// </summary>
	/// <param name="inConvergent">収束レイ</param>
	public void SplashGaugeUpdateDelegate( ConvergentEffectTask.ConvergentRay inConvergent )
	{
		SplashSynchroInfo SplashInfo = inConvergent.ReferensObject as SplashSynchroInfo;
		SplashInfo.Update();
	}
	
	/// <summary>
	/// 攻撃時間判定
	/// </summary>
	protected void UpdateAttackVoice()
	{
		if ( SEAttackFrame > 0f )
		{
			// Counts down in seconds and clamps at 0, so SetAttackVoice can test for exactly zero.
			SEAttackFrame -= UnityEngine.Time.deltaTime;
			if ( SEAttackFrame <= 0f )
			{
				SEAttackFrame = 0f;
			}
		}
	}
	/// <summary>
	/// 攻撃時間設定
	/// </summary>
	protected void SetAttackVoice( bool inIsFinsh )
	{
		if ( inIsFinsh )
		{
			// Finish voices always play and do not touch the timer.
			PlayAttackVoice( true );
		}
		else
		{
			if ( SEAttackFrame > 0f )
			{
				return;
			}
			if ( SEAttackFrame == 0f )
			{
				// Normal voices play at most once per 0.75 seconds, provided UpdateAttackVoice
				// runs every frame.
				PlayAttackVoice( false );
				SEAttackFrame = cIdleAttackVoice;
			}
		}
	}
	
	/// <summary>
	/// パートナーのタイムストップ中のアニメーション制御を文字レベルに変更する
	/// </summary>
	/// <param name="inIsTimeStop">タイムストップ中の場合はTrue</param>
	public virtual void SetTimeStop( bool inIsTimeStop )
	{
	}
	
	/// <summary>
	/// 分散エフェクトの直線情報
	/// </summary>
	private class SplashSynchroInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SplashSynchroInfo()
		{
			// State 0 means the ray is idle, 1 waiting, 2 steering toward the UI target and 3
			// absorbing until the animation ends.
			State = 0;
			ALLLifeFrame = 0f;
		}
		/// <summary>
		/// 直線情報
		/// </summary>
		private ConvergentEffectTask.ConvergentRay EffectRay { get; set; }
		/// <summary>
		/// 状態番号
		/// </summary>
		public int State { get; set; }
		/// <summary>
		/// 状態切り替えFrame
		/// </summary>
		private float StateFrame { get; set; }
		/// <summary>
		/// 生存時間
		/// </summary>
		public float ALLLifeFrame { get; set; }
		/// <summary>
		/// マテリアル
		/// </summary>
		public UnityEngine.Material EffectMaterial { get; set; }
		/// <summary>
		/// Shared by all rays, so a single diffusion sound plays per burst.
		/// </summary>
		public static bool sIsPlayDiffusion { get; set; }
		
		/// <summary>
		/// テクスチャを開放する
		/// </summary>
		public void ReleaseTexture()
		{
			// The Unity object test is false both for null and for a destroyed material.
			if ( EffectMaterial )
			{
				EffectMaterial.mainTexture = null;
				EffectMaterial = null;
			}
			EffectRay = null;
		}
		/// <summary>
		/// 直線情報の取得
		/// </summary>
		/// <param name="inConvergent">直線情報</param>
		public void SetConvergentRay( ConvergentEffectTask.ConvergentRay inConvergent, UnityEngine.Shader inEffectShader )
		{
			SpriteMesh Sprite = (SpriteMesh)inConvergent.EffectSprite.Sprite.spriteMesh;
			EffectMaterial = new UnityEngine.Material( Sprite.material );
			EffectMaterial.CopyPropertiesFromMaterial( Sprite.material );
			Sprite.material = EffectMaterial;
			EffectMaterial.shader = inEffectShader;
			EffectRay = inConvergent;
			inConvergent.ReferensObject = this;
		}
		
		/// <summary>
		/// 同期情報の初期化
		/// </summary>
		public void InitSynchroInfo()
		{
			ALLLifeFrame = 0f;
			State = 1;
			// The wait is 2 to 6 frames at 60 fps, i.e. about 0.033 to 0.1 seconds.
			StateFrame = UnityEngine.Random.Range( 1f/60f*2f, 1f/60f*6f );
			EffectRay.IsEndVector = false;
			EffectRay.IsEndAnimation = false;
			EffectRay.EffectSprite.Sprite.transform.localScale = new UnityEngine.Vector3( 1.875f, 1.875f, 1f );
			((SpriteBase)EffectRay.EffectSprite.Sprite).SuperPauseAnim();
			EffectRay.EffectSprite.Color = new UnityEngine.Color( 1f, 1f, 1f, 1f );
		}
		
		/// <summary>
		/// 分散情報の更新
		/// </summary>
		public void Update()
		{
			ALLLifeFrame += UnityEngine.Time.deltaTime;
			switch ( State )
			{
			case 1:
				StateFrame -= UnityEngine.Time.deltaTime;
				if ( StateFrame < 0f )
				{
					State = 2;
				}
				break;
			
			case 2:
				{
					UnityEngine.Vector2 TargetPosition = SpecialBadgeUI.SyncBaseBattlePosition;
					UnityEngine.Vector2 ToVector = TargetPosition - (EffectRay.OffsetPosition + EffectRay.BaseOffset);
					// A squared comparison avoids a square root. The ray counts as arrived when it
					// is within one step of its speed.
					if ( ToVector.sqrMagnitude <= EffectRay.Speed * EffectRay.Speed )
					{
						if ( !sIsPlayDiffusion )
						{
							BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_sync_diffusion, UnityEngine.Camera.main.ViewportToWorldPoint( new UnityEngine.Vector3( 0.75f, 0f, 0f ) ) );
							sIsPlayDiffusion = true;
						}
						((AutoSpriteBase)EffectRay.EffectSprite.Sprite).SuperUnpauseAnim();
						State = 3;
					}
					else
					{
						ToVector.Normalize();
						
						// Turns 5% of the way toward the target on each update, giving a curved
						// path.
						EffectRay.Vector = UnityEngine.Vector2.Lerp( EffectRay.Vector, ToVector, 0.05f );
					}
				}
				break;
			
			case 3:
				{
					UnityEngine.Vector2 TargetPosition = SpecialBadgeUI.SyncBaseBattlePosition;
					EffectRay.Vector = TargetPosition - (EffectRay.OffsetPosition + EffectRay.BaseOffset);
					EffectRay.Vector = EffectRay.Vector.normalized;
					// Speed decays by 1/24 of itself each update, e.g. 24 becomes 23.
					EffectRay.Speed -= EffectRay.Speed / 24f;
					if ( EffectRay.Speed < 0f )
					{
						EffectRay.Speed = 0f;
					}
					if ( !EffectRay.EffectSprite.IsAnimating() )
					{
						// The ray is removed once its unpaused animation has finished, and the
						// entry goes back to idle.
						EffectRay.RemoveRay();
						State = 0;
					}
				}
				break;
			}
		}
	}
}
