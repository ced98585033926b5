/*
 * Runs a rub-triggered electric ability centred on the rub position captured at boot. DoInitTask
 * shows the body and background sprites and enters Appear. When the appear animation ends, Charge
 * drains the gauge every frame, fades in and scales the background, and damages at the centre. It
 * also emits converging sparks every 0.1 s and raises the charge level while the rub continues.
 * Hide releases the player's psychic handle, plays the hide animation and removes the task when
 * that animation ends. SetBodyElement picks the per-level spark animation IDs that the
 * ConvergentEffectTask delegates read when each ray is created and updated.
 */
using UnityEngine;

public class DischargeRub : PsychicsBase
{
	// ********************************************
	//  enum 
	// ********************************************
	private enum eAnimID
	{
		//火花
		Back					= 0,
		BodyAppear				= 2,
		BodySparkLoopLv1		= 4,
		BodySparkLoopLv2		= 5,
		BodySparkLoopLv3		= 5,
		BodySparkLoopLv4		= 5,
		BodySparkHide			= 3,

		/// <summary>
		/// SparkSlantLv1 and SparkLv1 share index 1, so at level 0 the base and tilt animations are
		/// the same clip, and DelegateEntryFunc compares against these raw values.
		/// </summary>
		SparkSlantLv1			= 1,
		SparkSlantLv2			= 6,
		SparkSlantLv3			= 7,
		SparkSlantLv4			= 8,

		SparkLv1				= 1,
		SparkLv2				= 6,
		SparkLv3				= 9,
		SparkLv4				= 10,
	};

	// ********************************************
	//  const 
	// ********************************************
	private const float			cSetIdleFrame			= 0.5f;		//!< 入力無し時、終了までのフレーム数
	/// <summary>
	/// Seconds of rubbing needed per level; 10/24 is about 0.417 s, so going from level 0 to the
	/// cap of 3 takes about 1.25 s of rubbing.
	/// </summary>
	private const float			cSetInputFrame			= (10.0f/24.0f);	//!< 入力数で更に充電レベルが上がる間隔
	private const float			cBackBaseScale			= 2.1f;		//!< 背景補正
	private const float			cBackChargeScale		= 0.2f;		//!< 背景加算補正
	/// <summary>
	/// Alpha step per 1/60 s frame. Multiplied by 60 * deltaTime it gives about 0.387 per second,
	/// so the background reaches cBackMaxAlpha in about 1.33 s and fades back out at the same rate.
	/// </summary>
	private const float			cBackAddAlpha			= 0.006451613f;//!< 背景の増減アルファ加算量
	private const float			cBackMaxAlpha			= 0.516129f;	//!< 背景の最大アルファ
	/// <summary>
	/// Also the charge level cap, so ChargeLevel stays within 0..3 and matches the four cases in
	/// SetBodyElement.
	/// </summary>
	private const int			cMaxSpark				= 3;		//!< 体から生成されるスパーク最大数
	private const int			cMaxDegree				= 8;		//!< スパークが拡散する最大数
	private const float			cSetSparkDelay			= 0.1f;		//!< スパーク生成間隔

	private const float			cSparkLength			= 108.0f;	//!< スパークの長さ

	/**
	* @brief	コンストラクタ
	*/
	public DischargeRub( BattleBadge inParentBadge ) : base( "DischargeRub", inParentBadge )
	{
		// アクションタイプの設定
		PsychicAction = BattleBadge.eActionType.PSYCHICS_FLOAT;

		// 指定の能力を使用中にこなすと楽になるタッチをEnableとしておく
		BattleTouch.eEtcCommandType	psyTouch  = BattleTouch.eEtcCommandType.Rub;

		// Enables the rub touch command for this badge's slot.
		PlayerObject.BattleTouch.SetTouchEnableCommand(ParentBadge.Slot,psyTouch);

		// リソースの作成
		SpritePrefab		lPrefab				= BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo	lPrefabInfo	= lPrefab.AddSpritePrefab("ElectricGen", "Player/psychics/BtlPsy_ElectricGen" );
		ParentBadge.CreateBadgeSprite( lPrefabInfo );

		// Both sprites start hidden and inactive and are registered with the time-stop list;
		// ReleaseTexture removes them from that list before deleting them.
		ElementSprite						= new AnimSprite( lPrefabInfo.CreateSprite( Vector3.zero ) );
		ElementSprite.Hide( true );
		ElementSprite.SetActive( false );
		BattleUtility.AddTimeStopSprite( ElementSprite.Sprite );

		BackSprite							= new AnimSprite( lPrefabInfo.CreateSprite( Vector3.zero ) );
		BackSprite.Hide( true );
		BackSprite.SetActive( false );
		BattleUtility.AddTimeStopSprite( BackSprite.Sprite );

		// エフェクトの作成
		ConvergentTask						= new ConvergentEffectTask( null, lPrefabInfo, cMaxSpark, cMaxDegree );
		ConvergentTask.EntryDelegate		= DelegateEntryFunc;
		ConvergentTask.UpdateDelegate		= DelegateUpdateFunc;

		// 状態遷移関数を追加
		State.Add( new StateFuncs.StateFuncBase( "Appear", Func_Appear,null ) );
		State.Add( new StateFuncs.StateFuncBase( "Charge", Func_Charge,null ) );
		State.Add( new StateFuncs.StateFuncBase( "Hide", Func_Hide, Func_HideInit ) );
	}

	/// <summary>
	/// Set only by GetIsBootPsychic at boot, then used as the sprite position, the body damage
	/// point and the spark origin.
	/// </summary>
	private Vector2				CenterPosition						{ get; set; }	//!<円心位置
	private AnimSprite			ElementSprite						{ get; set; }	//!<エレメント本体のスプライト
	private AnimSprite			BackSprite							{ get; set; }	//!<背景スプライト
	private float				IdleFrame							{ get; set; }	//!<待機時間
	private float				InputFrame							{ get; set; }	//!<入力時間
	private int					ChargeLevel							{ get; set; }	//!<充電済みのレベル
	private float				SparkDelay							{ get; set; }	//!<スパーク生成用のディレイ

	/// <summary>
	/// Chosen per level by SetBodyElement and read by EntryChildSpark and DelegateEntryFunc.
	/// </summary>
	private int					SparkBaseAnimID						{ get; set; }	//!<スパーク生成アニメ
	private int					SparkTiltAnimID						{ get; set; }	//!<スパーク生成アニメ

	private ConvergentEffectTask ConvergentTask						{ get; set; }

	private SoundObject			GenerateSE							{ get; set; }	//!<起動時のSE

	/**
	* @brief	テクスチャ破棄
	*/
	public override void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite( ElementSprite.Sprite );
		ElementSprite.DeleteSprite();
		ElementSprite	= null;

		BattleUtility.RemoveTimeStopSprite( BackSprite.Sprite );
		BackSprite.DeleteSprite();
		BackSprite		= null;

		ConvergentTask.ReleaseTexture();
		ConvergentTask	= null;
	}

	/**
	* @brief	中で使用する状態関数
	*/
	private void Func_Appear()
	{
		// The cost is scaled by 60 * deltaTime, so it is a per-second rate at any frame rate.
		// Cancelling here skips Hide, so the handle is released and the task removed directly.
		if( GetIsCancelPsychics() == true ||  ParentBadge.UsePsychics( (60f) * Time.deltaTime ) == 0 )
		{
			PlayerObject.UnSetUsePsychics( PsychicsHandle );
			RemoveTask();
			return;
		}

		// Once the appear animation ends, charging starts at level 0 with fresh timers.
		if( ElementSprite.IsAnimating() == false )
		{
			ChargeLevel	= 0;
			SetBodyElement();
			State.SetState( "Charge" );
		}
	}

	private void Func_Charge()
	{
		// Leaving through Hide lets Func_HideInit release the handle and play the hide animation.
		if( GetIsCancelPsychics() == true ||  ParentBadge.UsePsychics() == 0 )
		{
			State.SetState( "Hide" );
			return;
		}

		// 背景スプライトを更新する
		UpdateBackSprite();

		// プレイヤーにダメージ処理を入れる
		PsychicUtility.DamageDisplay( this, DamageParam.eDamageID.ELECTRICGEN_K_BODY, CenterPosition );

		// スパークの生成
		EntryChildSpark();

		// InputFrame counts down only while rubbing and IdleFrame only while not rubbing.
		// SetBodyElement refills both on each level change, so 0.5 s of accumulated non-rub time
		// since the last level change ends the ability.
		if( PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.RUB )
		{
			// スパーク系の処理
			InputFrame		-= Time.deltaTime;

			// フレーム数によってレベルアップ
			if( ChargeLevel < cMaxSpark && InputFrame <= 0.0f )
			{
				++ChargeLevel;
				SetBodyElement();
			}
		}
		else
		{
			IdleFrame	-= Time.deltaTime;
			if( IdleFrame <= 0.0f )
			{
				State.SetState( "Hide" );
			}
		}
	}

	/// <summary>
	/// Releases the player's use handle on entry, so Hide only plays out the visuals.
	/// </summary>
	private void Func_HideInit()
	{
		PlayerObject.UnSetUsePsychics( PsychicsHandle );

		ElementSprite.PlayAnimation( (int)eAnimID.BodySparkHide );
	}

	private void Func_Hide()
	{
		// 背景スプライトのアルファ値を調整
		Color	lCol	= BackSprite.Color;
		// Fades the background at the same rate it faded in, clamped at 0. The task ends when the
		// hide animation stops, whether or not the fade has finished.
		if( lCol.a > 0.0f )
		{
			lCol.a -= cBackAddAlpha * 60.0f * Time.deltaTime;
			if( lCol.a <= 0.0f )
			{
				lCol.a	= 0.0f;
			}
			BackSprite.Color = lCol;
		}

		if( ElementSprite.IsAnimating() == false )
		{
			RemoveTask();
		}
	}

	/**
	* @brief	充電レベルによる体の変更
	*/
	private void SetBodyElement()
	{
		// Resets the timers; a SparkDelay of 0 makes the next EntryChildSpark emit immediately.
		IdleFrame				= cSetIdleFrame;
		InputFrame				= cSetInputFrame;
		SparkDelay				= 0.0f;

		// スパーク生成アニメの設定変更。見る目を強くする為にレベルによって段違いの見た目にする
		int	lSparkAnimID	= (int)eAnimID.BodySparkLoopLv1;
		// A ChargeLevel outside 0..3 keeps the previous spark IDs and falls back to the level-1
		// body loop.
		switch( ChargeLevel )
		{
		case 0:
			SparkBaseAnimID		= (int)eAnimID.SparkLv1;
			SparkTiltAnimID		= (int)eAnimID.SparkSlantLv1;
			lSparkAnimID		= (int)eAnimID.BodySparkLoopLv1;
			break;
		case 1:
			SparkBaseAnimID		= (int)eAnimID.SparkLv2;
			SparkTiltAnimID		= (int)eAnimID.SparkSlantLv2;
			lSparkAnimID		= (int)eAnimID.BodySparkLoopLv2;
			break;
		case 2:
			SparkBaseAnimID		= (int)eAnimID.SparkLv3;
			SparkTiltAnimID		= (int)eAnimID.SparkSlantLv3;
			lSparkAnimID		= (int)eAnimID.BodySparkLoopLv3;
			break;
		case 3:
			SparkBaseAnimID		= (int)eAnimID.SparkLv4;
			SparkTiltAnimID		= (int)eAnimID.SparkSlantLv4;
			lSparkAnimID		= (int)eAnimID.BodySparkLoopLv4;
			break;
		}
		ElementSprite.PlayAnimation( lSparkAnimID );
	}

	/**
	* @brief	背景スプライト更新
	*/
	private void UpdateBackSprite()
	{
		// スケールからまずは処理するかな。スケールはレベルによって現在の状態と目標値とを増減を行って補正をかける。
		float	lScaleValue			= cBackBaseScale + ( cBackChargeScale * ChargeLevel );

		// 背景の透明度を調整する
		Color	lCol				= BackSprite.Color;
		// Scale is 2.1 plus 0.2 per level, for example 2.7 at level 3, and is applied directly
		// each frame. Alpha climbs toward 0.516 and is clamped there.
		if( lCol.a < cBackMaxAlpha )
		{
			lCol.a	+= cBackAddAlpha * 60.0f * Time.deltaTime;
			if( lCol.a >= cBackMaxAlpha )
			{
				lCol.a	= cBackMaxAlpha;
			}
			BackSprite.Color	= lCol;
		}

		// スケールの反映
		BackSprite.transform.localScale	= new Vector3( lScaleValue, lScaleValue, 1.0f );
	}

	/**
	* @brief	スパーク生成
	*/
	private void EntryChildSpark()
	{
		// Counts down by frame time and emits one spark ray plus the shot SE every 0.1 s.
		SparkDelay		-= Time.deltaTime;
		if( SparkDelay <= 0.0f )
		{
			SparkDelay	= cSetSparkDelay;
			ConvergentTask.EntryConvergentEffect( SparkBaseAnimID, CenterPosition, -0.0001f );
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_egenerate_shot01_01, ElementSprite.Position );
		}
	}
	/**
	* @brief	スパーク生成デリゲートファンク
	*/
	private void DelegateEntryFunc( ConvergentEffectTask.ConvergentRay inSpark )
	{
		float			lRotateDegree	= 0.0f;
		AnimSprite		lEffectSprite	= inSpark.EffectSprite;

		// Level 0 rays turn 90 degrees and level 1 rays 45 degrees. From level 2 on, only odd
		// directions switch to the tilted animation and turn 45 degrees; even ones keep their
		// default. The angle is added to the sprite's current Z rotation.
		if( SparkBaseAnimID == (int)eAnimID.SparkLv1 )
		{
			lRotateDegree	= 90.0f;
		}
		else if( SparkBaseAnimID == (int)eAnimID.SparkLv2 )
		{
			lRotateDegree	= 45.0f;
		}
		else if( ( inSpark.SetDegree % 2 ) != 0 )
		{
			lEffectSprite.PlayAnimation( SparkTiltAnimID );
			lRotateDegree	= 45.0f;
		}

		if( lRotateDegree > 0.0f )
		{
			Vector3	lAngle	= lEffectSprite.transform.rotation.eulerAngles;
			lAngle.z			+= lRotateDegree;
			lEffectSprite.transform.rotation	= Quaternion.Euler( lAngle );
		}
	}
	/**
	* @brief	スパーク拡散生成デリゲートファンク
	*/
	private void DelegateUpdateFunc( ConvergentEffectTask.ConvergentRay inSpark )
	{
		// 拡散スパークに対してダメージ判定を行う
		if( IsFinish == true )
		{
			return;
		}
		// Rays in their idle phase deal no damage, and nothing is hit once the task has finished.
		if( inSpark.IsIdleProcess == true )
		{
			return;
		}

		// ダメージ座標の設定
		// 原点を起点に角度分移動した座標で距離から発生するので、其処から必要な数値を計算
		float	lDegree;
		Vector2	lDamagePosition;
		// Each ray direction is 360/8 = 45 degrees times SetDegree, and the damage point sits 108
		// units along it. For SetDegree 2 (90 degrees) cos is 0 and sin is 1, so the point is
		// CenterPosition with y reduced by 108.
		lDegree					= ( 360.0f / cMaxDegree ) * inSpark.SetDegree;
		lDamagePosition			= CenterPosition;
		lDamagePosition.x		+= Mathf.Cos( lDegree * Mathf.Deg2Rad ) * cSparkLength;
		lDamagePosition.y		-= Mathf.Sin( lDegree * Mathf.Deg2Rad ) * cSparkLength;
		PsychicUtility.DamageDisplay( this, DamageParam.eDamageID.ELECTRICGEN_K_SPARK, lDamagePosition );
	}

	public override void UpdateTask()
	{
		State.Update();
	}

	public override void DoInitTask()
	{
		// Takes the use handle first; Func_Appear or Func_HideInit releases it later.
		PsychicsHandle					= PlayerObject.SetUsePsychics();

		PlayerObject.SetLookDir( CenterPosition );

		// 先にリクエストを出しておかないと良く分からない場所に生成されたりするので（タイムスケールによる変動が起きるかもしれない）
		// 事前に存在はしておきます
		ConvergentTask.EntryRequestTask();

		// The body and background are placed at -0.0001 and +0.0001 around this priority, so their
		// draw order is fixed.
		float	lPriority		= 46.9f;

		// エレメントのセッティング
		ElementSprite.SetActive( true );
		ElementSprite.SetShow( true );
		ElementSprite.PlayAnimation( (int)eAnimID.BodyAppear, true );
		ElementSprite.transform.position	= CalcCamera.ScreenToGlobal( CenterPosition, lPriority - 0.0001f );

		GenerateSE						= BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_egenerate_boot01_01, ElementSprite.Position );

		// 背景スプライトのセッティング
		BackSprite.SetActive( true );
		BackSprite.SetShow( true );
		BackSprite.PlayAnimation( (int)eAnimID.Back, true );
		BackSprite.transform.position		= CalcCamera.ScreenToGlobal( CenterPosition, lPriority + 0.0001f );
		// The background starts fully transparent so UpdateBackSprite can fade it in.
		BackSprite.Color					= new Color( 1.0f, 1.0f, 1.0f, 0.0f );

		ParentBadge.UseFlash();

		// 初期ステートはAppearから
		State.SetState( "Appear" );
	}

	public override void DoFinishTask()
	{
		ConvergentTask.RemoveRequestTask();

		// The boot SE is set to auto-destroy and stopped before the reference is dropped.
		if( GenerateSE != null )
		{
			GenerateSE.IsAutoDestroy	= true;
			GenerateSE.Stop();
			GenerateSE					= null;
		}

		ElementSprite.Hide( true );
		ElementSprite.SetActive( false );

		BackSprite.Hide( true );
		BackSprite.SetActive( false );
	}

	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// Boots only on a rub. The rub position is captured only when inIsBoot is true, so a plain
		// availability check leaves CenterPosition untouched.
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.RUB )
		{
			return false;
		}

		if( inIsBoot == true )
		{
			CenterPosition			= CalcCamera.TouchToScreen( PlayerObject.BattleTouch.RubPos );
		}
		return true;
	}
}
