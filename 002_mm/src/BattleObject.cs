/*
 * Holds the state and per-frame rules shared by battle participants: bit flags, HP and stat rates,
 * status ailments, timers, a one-slot request, and simple physics where ZOffset is height above
 * ground and positive Gravity is fall speed. Awake resets all of it. Start then fetches the
 * BattleManager and calls the subclass's DoStart, so methods that read BattleManagerObject need
 * Start to have run. UpdatePhysics also runs UpdateInertia, UpdateStatus ticks ailments and
 * timers, and UpdateDrawSet drives the shadow, the flash and sprite placement, using the
 * per-object material made in SetReferenceSprite.
 */
using UnityEngine;
using System;

public abstract class BattleObject : MonoBehaviour
{
	public enum eBattleObjectDir
	{
		LEFT,
		RIGHT,
	};

	public enum eBattleObjectType
	{
		NONE,
		PLAYER,
		ENEMY,
		OBSTACLE,
	}

	public enum eRequestType
	{
		NONE,
		DAMAGE,
		BLOW,
		DEAD,
		CATCH,
		THROW,
		SPECIAL,
		DODGE,
		LEVELUP,
		GUARD,
	};

	/// <summary>
	/// Bit flags combined into the int Flag. SHADOW_OFF sits in the sign bit, which is why it
	/// needs the unchecked cast.
	/// </summary>
	public enum eFlag
	{
		NONE					= 0,
		TOUCH					= 1 << 0,				// タッチ中
		DAMAGE					= 1 << 1,				// ダメージを受けた
		DEAD					= 1 << 2,				// お亡くなりになった
		GUARD					= 1 << 3,				// ガード中
		IGNORE					= 1 << 4,				// ダメージ無効
		TARGET_OFF				= 1 << 5,				// ターゲットを外す
		DODGE					= 1 << 6,				// 回避中
		CATCH					= 1 << 9,				// キャッチされた
		THROW					= 1 << 10,				// ぶん投げられた
		DMG_FLASH				= 1 << 12,				// 被弾演出
		DMG_FATAL				= 1 << 13,				// 瀕死演出有効
		DMG_BLOW					= 1 << 14,			// 強制ノックバック中
		ATK_THROW				= 1 << 15,				// 投げ
		ATK_FAIL				= 1 << 16,				// 投げ失敗
		SURE_BLOW				= 1 << 17,				// ガード判定から弾き飛ばし
		WAIT_DOLL				= 1 << 18,				// こはる人形が当たる位置で待機中
		NEKUIGNORE				= 1 << 19,				// ねくいの暗闇攻撃無効
		PARTNERIGNORE			= 1 << 20,				// 仲間状態
		DMG_PARTNER				= 1 << 21,				// 仲間による攻撃受けている
		GAUGE_BS					= 1 << 27,				// BSゲージ回収を行う
		CLIP_OFF					= 1 << 28,				// クリップを外す
		HITEFF_OFF				= 1 << 29,				// HITエフェクトを無しにする
		HITBACK_OFF				= 1 << 30,				// ヒットバックを無しにする
		SHADOW_OFF				= unchecked((int)0x80000000),	// 影を無しにする

		PASTWALL				= 1 << 7,				// 壁を抜ける
		VANISH					= 1 << 8,				// 消えた
		/// <summary>
		/// REMOVE and VANISH are one bit, so setting, clearing or testing either acts on both
		/// names.
		/// </summary>
		REMOVE					= VANISH,
		SLEEP					= 1 << 11,
		UNDER					= 1 << 22,
		FRONT_LOCK				= 1 << 23,
		PIERCE					= 1 << 24,
		BREAK					= 1 << 25,
		STAIN					= 1 << 26,

		// Other names the callers use for the flags above.
		BLOW					= DMG_BLOW,
		INVALID					= IGNORE,
		DYING					= DMG_FATAL,
		DESTROY					= DEAD,

		// Only read, set by no code, and no bit is left for them: they test as never set.
		OUT_CAMERA				= NONE,
		NEW_RANGE_ATTACK		= NONE,
		INVALID_OBJWORD			= NONE,
		ATTACK					= NONE,
		SIDE					= NONE,

		// Only set and cleared by the enemies, read by no code: no bit is left for them either.
		IGNORE_SPECIAL			= NONE,
		ATTACK_SAFETY			= NONE,
		HITSTOP_2				= NONE,
		SCR_ENM_ZOFS			= NONE,
		NO_DROPITEM				= NONE,
	}

	/// <summary>
	/// Steps of a psychic's Phase count in the player's states: start motion, action, end.
	/// </summary>
	public enum ePhase
	{
		START,
		BATTLE,
		END,
	}

	public enum eAilmentsType
	{
		None,
		DamageOnTime,
		AttackDown,
		DefenceDown,
		Stun,
	}
	/// <summary>
	/// Per-attack values; AttackUp and AttackDown start at 100, the same value Awake gives the
	/// object's own rates.
	/// </summary>
	public class AttackParam
	{
		public AttackParam()
		{
			Power = 0;
			AttackUp = 100;
			AttackDown = 100;
			IsAttackAura = false;
			IsLossRessObject = false;
			AdditionalType = DamageParam.eAdditionalStatus.None;
			ReSizeAttack = Vector3.zero;
		}
		public int Power{ get; set; }				//!< 威力
		public int ComboFrame{ get; set; }
		public int AttackUp{ get; set; }			//!< 攻撃力上昇率
		public int AttackDown{ get; set; }			//!< 攻撃力低下率
		public bool IsAttackAura{ get; set; }		//!< 攻撃が吸収される。
		public DamageParam.eAdditionalStatus AdditionalType{ get; set; }
		public bool IsLossRessObject{ get; set; }	//!< 攻撃がリスの実で削れるかどうか
		public Vector3 ReSizeAttack{ get; set; }	//!< 攻撃の大きさをどうするか(Zに大きさを入れる
		/// <summary>
		/// Returns a new instance with the listed properties copied; ReSizeAttack is a struct, so
		/// the copy's vector is independent of the source.
		/// </summary>
		public AttackParam CopyParam()
		{
			return new AttackParam(){
				Power = this.Power,
				AttackUp = this.AttackUp,
				AttackDown = this.AttackDown,
				IsAttackAura = this.IsAttackAura,
				IsLossRessObject = this.IsLossRessObject,
				AdditionalType = this.AdditionalType,
				ReSizeAttack = this.ReSizeAttack,
			};
		}
	}
	/// <summary>
	/// ClearParam resets only IsAttack: DamageSrc, DamageID and AttackParam keep their last values,
	/// so IsAttack is what tells whether SetParam has run since the last clear.
	/// </summary>
	public class ThrowParam
	{
		public ThrowParam()
		{
			ClearParam();
		}

		public bool IsAttack{ get; set; }					//!<攻撃かの判定有無
		public BattleDamage.eDamageSrc DamageSrc{ get; set; }		//!< ダメージ判定の送り元
		public DamageParam.eDamageID DamageID{ get; set; }		//!< ダメージ判定のID
		public AttackParam AttackParam{ get; set; }

		/// <summary>
		/// Stores the given AttackParam reference itself, so later changes to that object show
		/// through here.
		/// </summary>
		public void SetParam( BattleDamage.eDamageSrc inDamageSrc, DamageParam.eDamageID inDamageID, AttackParam inAttackParam )
		{
			IsAttack = true;
			DamageSrc = inDamageSrc;
			DamageID = inDamageID;
			AttackParam = inAttackParam;
		}

		public void ClearParam()
		{
			IsAttack = false;
		}
	}
	
	//!< 被弾情報構造体
	public class DamageInfo
	{
		public DamageInfo()
		{

		}
	}
	////////////////////////////////////////////////////////////////////
	// プロパティ★
	// バトルマネージャ
	protected BattleManager BattleManagerObject { get; private set; }
	// シーンロード中
	protected bool IsSceneLoading { get; set; }
	// 起動完了
	public bool IsStartup{ get; set; }

	// コリジョン情報
	public BattleCollision.CollisionItem CollisionInfo{ get; set; }
	// ステート情報
	protected StateFuncs State{ get; set; }
	// 影
	public ObjectShadow Shadow{ get; set; }
	// 親オブジェクト
	public BattleObject ParentObject{ get; set; }
	// フラグ情報
	protected int Flag{ get; set; }

	// 死亡しているかどうか
	public bool IsDead { get { return IsFlag( eFlag.DEAD ); } }
	// 掴まれているかどうか
	public bool IsCatch { get { return IsFlag( eFlag.CATCH ); } }
	// 投げられているかどうか
	public bool IsThrow { get { return IsFlag( eFlag.THROW ); } }
	//! 特殊な撃破かどうか
	public bool IsSpecialDefeat { get; set; }
	// フラグ操作
	public bool IsFlag( eFlag inFlag ){	return ( (Flag & (int)inFlag) != 0 );	}
	/// <summary>
	/// Example: with Flag 6 (DAMAGE and DEAD), DeleteFlag(DEAD) leaves 2, and IsFlag(DEAD) then
	/// returns false.
	/// </summary>
	public void SetFlag( eFlag inFlag ){ Flag |= (int)inFlag; }
	public void DeleteFlag( eFlag inFlag ){	Flag &= ~(int)inFlag; }
	public void ClearFlag(){ Flag = 0; }

	// リクエスト情報(Enterできなくなる間はリクエストに対応できる
	public eRequestType Request{ get; protected set; }

	private bool mIsHitStop;
	/// <summary>
	/// True while the manager is paused as well as during a set hit stop; before Start assigns
	/// BattleManagerObject it returns false even if mIsHitStop is set.
	/// </summary>
	public bool IsHitStop
	{
		get
		{
			if( BattleManagerObject != null )
				return mIsHitStop || BattleManagerObject.IsPause;
			else
				return false;
		}
		protected set{ mIsHitStop = value; }
	}
	public PsychicUtility.ePsychicCatchPriority PsychicCatchPriority{ get; set; }
	public eBattleObjectType Type { get; protected set; }
	public eBattleObjectDir Dir { get; set; }
	// 縦幅
	public float Height { get; set; }
	// 横幅
	public float Thick { get; set; }
	// 現在の重力
	public float Gravity { get; set; }
	// 空気抵抗
	public float AirRes { get; set; }
	const float cObjectPriorityBase = 20f;
	// 摩擦係数
	private float mFric;
	/// <summary>
	/// Only the upper bound is clamped, because UpdateInertia multiplies the grounded velocity by
	/// this each frame and a factor over 1 would make it grow.
	/// </summary>
	public float Fric
	{
		get{ return mFric; }
		set{			
			if(value > 1f)
				value = 1f;
			mFric = value;
		}
	}
	// 反発係数
	public float Bound { get; set; }
	// リバース投げ回数
	public int RevThrow { get; set; }
	// 慣性ベクトル
	public Vector2 InertiaVector { get; set; }
	// 重力加算係数
	public float GravityCof { get; set; }
	// 全オブジェクトが持つパラメータ
	static public float cObjectGravityMax = 15f;

	// The lanes of an enemy's fiber (mm.Fiber): its main step, its current process, its drawing.
	public const int PIPELINE_MAIN = 0;
	public const int PIPELINE_PROC = 1;
	public const int PIPELINE_DRAW = 2;
	private int mHP;
	/// <summary>
	/// Clamped to 0..MaxHP on every set, e.g. with MaxHP 500, 600 stores 500 and -10 stores 0;
	/// MaxHP must be assigned first, since while it is 0 every value becomes 0.
	/// </summary>
	public int HP{
		get{ return mHP; }
		set
		{
			int val = value;
			if( val < 0 )
				val = 0;
			if( val > MaxHP ) 
				val = MaxHP; 
			mHP = val; 
		}
	}
	public int MaxHP{ get; set; }			//!< 最大HP
	public int BaseAttack{ get; set; }		//!< 基礎・攻撃力
	public int BaseDefence{ get; set; }		//!< 基礎・防御力
	public int AttackUp{ get; set; }		//!< 攻撃力上昇率
	public int AttackDown{ get; set; }		//!< 攻撃力低下率
	public int DefenceUp{ get; set; }		//!< 防御力上昇率
	public int DefenceDown{ get; set; }		//!< 防御力低下率
	public float InvalidFrame{ get; set; }	//!< 無敵時間
	public float InvalidFramePartner{ get; set; }	//!< 味方・無敵時間
	////////////////////////////////////////////////////////////////////
	// ダメージ情報★
	public Vector2 DamageSrcPos{ get; set; }
	public ThrowParam ThrowInfo{ get; set; }
	// 異常状態
	public eAilmentsType AilmentsStatus { get; set; }
	public float AilmentsFrame { get; set; }
	public int DamageOnTime { get; set; }
	public float DamageOnTimeFrame { get; set; }

	/// <summary>
	/// Both read the StateFuncs created in Awake.
	/// </summary>
	public float StateFrame { get{ return State.Timer; } }
	public int StateCount { get{ return State.Count; } }

	// 被弾硬直中
	public float PainFrame{ get; set; }

	// 各データ
	public Vector2 ScreenPosition { get; set; }
	public float ZOffset { get; set; }
	public float Priority { get; set; }

	// 表示用
	public Vector2 MarkOffset { get; set; }
	public Vector2 DrawPosition { get; set; }

	// 参照用スプライト
	protected AnimSprite ReferenceSprite { get; set; }

	// 一時マテリアル
	protected Material TempMaterial { get; set; }
	// 一時シェーダ
	protected Shader BaseShader { get; set; }

	// ダメージフラッシュ
	protected float FlashFrame { get; set; }
	// ダメージフラッシュカウント
	protected int FlashCount { get; set; }

	////////////////////////////////////////////////////////////////////
	// ゲッターセッター★
	// 重力の最大（＋方向
	public float ObjectGravityMax { get { return cObjectGravityMax; } }

	protected BattleObject()
	{}

	////////////////////////////////////////////////////////////////////
	// 親が準備完了してから実行したい処理はDoStartに記入して下さい。
	////////////////////////////////////////////////////////////////////

	// 重力計算
	public void UpdatePhysics()
	{
		// 60fpsに合うための計算
		var toFpsRatio = 60 * Time.deltaTime;

		// ゲーム内オブジェクトの重力
		ZOffset -= Gravity * toFpsRatio;
		// While airborne the fall speed grows by GravityCof per 60fps frame up to the cap; e.g.
		// ZOffset 10, Gravity 2, GravityCof 0.75 at exactly 60fps gives ZOffset 8 and Gravity
		// 2.75.
		if( ZOffset > 0f )
		{
			// 重力＜最大重力
			Gravity += GravityCof * toFpsRatio;
			if( Gravity > ObjectGravityMax )
				Gravity = ObjectGravityMax;
		}
		// 地上にいたら
		else if( ZOffset < 0f )
		{
			// On passing below ground, height snaps to 0 and the speed is reversed and scaled by
			// Bound; e.g. Gravity 10, Bound 0.5 gives -5, which lifts the object, while Gravity 4
			// gives -2, under 3, so it stops. Exactly 0 height takes neither branch.
			ZOffset = 0;
			Gravity *= - Bound;
			float CancelSpeed = 3;
			if ( Mathf.Abs(Gravity) < CancelSpeed )
				Gravity = 0;
		}
		// Inertia runs after the vertical step, so its ground friction sees this frame's ZOffset.
		UpdateInertia();
	}
	// 慣性移動計算
	public void UpdateInertia()
	{
		// 60fpsに合うための計算
		var toFpsRatio = 60 * Time.deltaTime;

		// 移動計算
		ScreenPosition += InertiaVector * toFpsRatio;

		// During a forced knockback the object still moves, but its inertia is neither slowed nor
		// reduced by friction.
		if( IsFlag( eFlag.DMG_BLOW ) )
			return;

		var vec = InertiaVector;

		// 慣性の減衰
		var reduceSpeed = AirRes * toFpsRatio;

		// Each axis is pulled toward zero by the same amount and never crosses it; e.g. AirRes 0.3
		// at 60fps turns x 1.0 into 0.7 and x 0.2 into 0.
		if( vec.x > 0 )
		{
			vec.x -= reduceSpeed;
			if( vec.x <= 0 ) vec.x = 0;
		}
		else if( vec.x < 0 )
		{
			vec.x += reduceSpeed;
			if( vec.x >= 0 ) vec.x = 0;
		}

		if( vec.y > 0 )
		{
			vec.y -= reduceSpeed;
			if( vec.y <= 0 ) vec.y = 0;
		}
		else if( vec.y < 0 )
		{
			vec.y += reduceSpeed;
			if( vec.y >= 0 ) vec.y = 0;
		}

		// 着地中なら摩擦の影響を受ける
		if( ZOffset <= 0 ) vec *= Fric;

		InertiaVector = vec;

	}

	// 持ち越しダメージ
	public void UpdateDamageOnTime()
	{
		// During a special sequence or once the battle result is set, the timer does not advance
		// and no damage lands.
		if( BattleManagerObject.IsSpecial() ) return;
		if( BattleManagerObject.IsSetBattleEndResult() ) return;

		// DamageOnTimeFrame counts seconds, so ticks land about every 3 seconds; SetStatusAilments
		// starts it at 3 so the first tick comes on the next call. With IGNORE set, the tick is
		// used up but deals nothing.
		if ( DamageOnTimeFrame >= 3f )
		{
			DamageOnTimeFrame = 0;

			int damage = DamageOnTime;

			if ( IsFlag( eFlag.IGNORE ) ) return;

			if ( Type == eBattleObjectType.PLAYER )
			{
				// The amount is negated because these are gain calls.
				BattleManagerObject.GainPlayerHP( -damage );
				PopNumberTask.EntryPlayerDamage( this, damage );
			}
			else
			{
				BattleManagerObject.GainEnemyHP( this, -damage );
				PopNumberTask.EntryEnemyNumber( this, damage, PopNumberTask.eColor.Normal, PopNumberTask.eAttribute.None );
			}
			// Only a tick that leaves HP at 0 sets DMG_FATAL and calls SetDead.
			if ( HP == 0 )
			{
				SetFlag( eFlag.DMG_FATAL );
				SetDead();
			}
		}
		else
		{
			DamageOnTimeFrame += Time.deltaTime;
		}
	}
	// 状態異常更新
	public void UpdateStatus()
	{

		// 持ち越しのみ時間更新かける
		if ( AilmentsFrame > 0f )
		{
			// Only DamageOnTime needs a per-frame step; every ailment ends when AilmentsFrame runs
			// out, and ClearStatusAilments restores the rates.
			if ( AilmentsStatus == eAilmentsType.DamageOnTime )
				UpdateDamageOnTime();
			AilmentsFrame -= Time.deltaTime;
			if ( AilmentsFrame <= 0f )
				ClearStatusAilments();
		}

		if (PainFrame > 0f)
		{
			PainFrame -= Time.deltaTime;
			// Timers snap to 0 once less than one 60fps frame remains, so a tiny remainder does
			// not keep the greater-than-zero checks true for another frame.
			if (PainFrame < 1f / 60f)
				PainFrame = 0;
		}
		if ( InvalidFrame > 0f )
		{
			InvalidFrame -= Time.deltaTime;
			if(InvalidFrame < 1f / 60f)
				InvalidFrame = 0;
		}
		if ( InvalidFramePartner > 0f )
		{
			InvalidFramePartner -= Time.deltaTime;
			if(InvalidFramePartner < 1f / 60f)
				InvalidFramePartner = 0;
		}
	}

	// 相手の方向を向く
	public void SetLookDir( Vector2 inTargetPos )
	{
		// Equal x chooses LEFT.
		if ( inTargetPos.x > ScreenPosition.x )
			Dir = eBattleObjectDir.RIGHT;
		else
			Dir = eBattleObjectDir.LEFT;
	}

	// 参照スプライトを設定し、一時マテリアルを作成する
	protected virtual void SetReferenceSprite( AnimSprite inFromSprite )
	{
		// The mesh gets its own Material copy, so the flash's shader and color changes touch only
		// this object; BaseShader keeps the original shader for the flash toggle and reset.
		ReferenceSprite = inFromSprite;
		var spriteMesh = (SpriteMesh)ReferenceSprite.Sprite.spriteMesh;
		BaseShader = spriteMesh.material.shader;
		TempMaterial = new Material( spriteMesh.material );
		TempMaterial.CopyPropertiesFromMaterial( spriteMesh.material );
		spriteMesh.material = TempMaterial;
	}

	// スプライトの更新
	protected virtual void UpdateDrawSet()
	{
		// The shadow follows even without a sprite; everything after this needs ReferenceSprite
		// and TempMaterial.
		if ( Shadow != null )
			Shadow.UpdateShadow( ScreenPosition );

		if ( ReferenceSprite == null )
			return;

		// DMG_FLASH is a one-shot trigger: it is cleared here and turned into a 0.2-second flash.
		if ( IsFlag(eFlag.DMG_FLASH) )
		{
			DeleteFlag( eFlag.DMG_FLASH );
			SetFlashSprite( 0.2f );
		}
		UpdateFlashSprite();

		var pos = transform.position;
		// The transform's x and y are kept, and z is replaced by Priority.
		pos.z = Priority;
		if(ReferenceSprite != null)
		{
			ReferenceSprite.Position = pos;
			bool isInverse = false;
			if ( Dir == eBattleObjectDir.RIGHT )
				isInverse = true;
			ReferenceSprite.SetFlipMode( isInverse );
		}
	}
	// ダメージを受けたときの白一色のフラッシュ
	protected virtual void SetFlashSprite( float inFlashFrame )
	{
		// FlashCount restarts at 0, so the first update (count 1, odd) switches to the manager's
		// text shader.
		TempMaterial.shader = BaseShader;
		TempMaterial.color = BattleDraw.cFlashColor;

		FlashFrame = inFlashFrame;
		FlashCount = 0;
	}
	// フラッシュ更新
	protected virtual void UpdateFlashSprite()
	{
		// While stopped the shader is left unchanged, and while paused or stopped the time does
		// not run down.
		if ( FlashFrame == 0f ) return;

		if ( !BattleManagerObject.IsStop )
		{
			FlashCount++;

			// 2回に1回輝度付与を切り替える
			if ( FlashCount % 2 == 0 )
				TempMaterial.shader = BaseShader;
			else
				TempMaterial.shader = BattleManagerObject.TextShaderMaterial.shader;
		}

		if ( !BattleManagerObject.IsPause && !BattleManagerObject.IsStop )
		{
			FlashFrame -= Time.deltaTime;
			if ( FlashFrame <= 0f )
				ResetFlashSprite();
		}
	}
	// フラッシュリセット
	protected virtual void ResetFlashSprite()
	{
		// Undoes SetFlashSprite: base shader, white color, counters cleared.
		TempMaterial.shader = BaseShader;
		TempMaterial.color = Color.white;
		FlashCount = 0;
		FlashFrame = 0f;
	}
	// 移動ベクトル計算
	public Vector2 CalcMoveVector( Vector2 inTargetPos, float inSpeed )
	{
		// The step has length inSpeed times deltaTime toward the target; if the target equals
		// ScreenPosition, normalized is zero and so is the result.
		return ( inTargetPos - ScreenPosition ).normalized * inSpeed * Time.deltaTime;
	}

	// リクエスト要求
	public void SetRequest( eRequestType inRequest )
	{
		// A dead object keeps its current request and ignores new ones.
		if ( IsDead )
		{
			// なにもしない
		}
		else
			Request = inRequest;
	}
	// リクエスト取得
	public eRequestType GetRequest()
	{
		// Reading consumes the request, so a second call before any new SetRequest returns NONE.
		eRequestType retType = Request;
		Request = eRequestType.NONE;
		
		return retType;
	}

	// 死亡状態へ
	public virtual void SetDead()
	{
		// mHP is written directly, skipping the setter's clamp. SetRequest must come before
		// SetFlag(DEAD): once DEAD is set, SetRequest ignores everything and the DEAD request
		// would be lost.
		mHP = 0;
		SetRequest( eRequestType.DEAD );
		SetFlag( eFlag.DEAD );
	}
	// 異常リセット
	public void ClearStatusAilments()
	{
		// DamageOnTimeFrame is left as is; SetStatusAilments sets it again when a new DamageOnTime
		// starts.
		AilmentsStatus = eAilmentsType.None;
		AilmentsFrame = 0f;
		DamageOnTime = 0;
		DefenceDown = 100;
		AttackDown = 100;
	}
	// 状態異常セット
	public void SetStatusAilments( eAilmentsType inType, int inFrameCount, int inValue )
	{
		// prev is read before overwriting, so the status pop appears only when no ailment was
		// active.
		eAilmentsType prev = AilmentsStatus;
		AilmentsStatus = inType;
		// inFrameCount is in 60fps frames; e.g. 180 gives 3 seconds.
		AilmentsFrame = inFrameCount / 60.0f;
		// Only the new type's field is set; a rate from an earlier ailment, such as AttackDown,
		// stays until ClearStatusAilments.
		switch ( inType )
		{
		case eAilmentsType.AttackDown:
			AttackDown = inValue;
			break;
		case eAilmentsType.DefenceDown:
			DefenceDown = inValue;
			break;
		case eAilmentsType.DamageOnTime:
			// inValue is a percent of MaxHP per tick, rounded down; e.g. MaxHP 1000 and 5 give 50.
			DamageOnTime = Mathf.FloorToInt( ( MaxHP * inValue ) / 100f );
			DamageOnTimeFrame = 3f;
			break;
		default:
			break;
		}

		if( prev == eAilmentsType.None )
			PopStatusAilmentsTask.EntryPopStatusAilments( this );
	}

	// Zの座標からプライオリティに変換するフォーミュラ
	public static float CalcDrawPriority( Vector2 inDrawPosition )
	{
		const float addAdjust = 51f;
		const float cUIObjecDrawSubPriority = 0.001f;
		// Larger y gives a smaller value: y 0 gives 51, y 1000 gives 50.
		return( addAdjust - ( inDrawPosition.y * cUIObjecDrawSubPriority ) );
	}

	//! 現在の体勢から線分に当たっているかどうかを調べる
	public bool IsSlashCheck( Vector2 inStartScreen, Vector2 inEndScreen )
	{	
		// The box spans Thick on each side of DrawPosition.x and y from DrawPosition.y - Height to
		// DrawPosition.y.
		var centerRect = new Rect( DrawPosition.x - Thick, DrawPosition.y - Height, Thick *2 ,Height );
		// If both segment ends lie beyond the same side of the box, the segment cannot meet it.
		if( centerRect.xMin > inStartScreen.x && centerRect.xMin > inEndScreen.x ) return false;
		if( centerRect.xMax < inStartScreen.x && centerRect.xMax < inEndScreen.x ) return false;
		if( centerRect.yMin > inStartScreen.y && centerRect.yMin > inEndScreen.y ) return false;
		if( centerRect.yMax < inStartScreen.y && centerRect.yMax < inEndScreen.y ) return false;

		// A segment strictly inside the box crosses no edge, so it is accepted before the edge
		// tests.
		if( ( centerRect.xMin < Mathf.Min( inStartScreen.x,inEndScreen.x ) && Mathf.Max( inStartScreen.x,inEndScreen.x ) < centerRect.xMax ) &&
			( centerRect.yMin < Mathf.Min( inStartScreen.y,inEndScreen.y ) && Mathf.Max( inStartScreen.y,inEndScreen.y ) < centerRect.yMax ) ) return true;

		// Otherwise a hit needs a crossing with one of the four edges.
		if( Utility.IsCrossLine( inStartScreen, inEndScreen, new Vector2( centerRect.xMin,centerRect.yMin ), new Vector2( centerRect.xMax,centerRect.yMin ) ) ) return true;
		if( Utility.IsCrossLine( inStartScreen, inEndScreen, new Vector2( centerRect.xMin,centerRect.yMax ), new Vector2( centerRect.xMax,centerRect.yMax ) ) ) return true;
		if( Utility.IsCrossLine( inStartScreen, inEndScreen, new Vector2( centerRect.xMin,centerRect.yMin ), new Vector2( centerRect.xMin,centerRect.yMax ) ) ) return true;
		if( Utility.IsCrossLine( inStartScreen, inEndScreen, new Vector2( centerRect.xMax,centerRect.yMin ), new Vector2( centerRect.xMax,centerRect.yMax ) ) ) return true;

		return false;
	}

	////////////////////////////////////////////////////////////////////
	// イベント通知関数★
	// 起動完了通知
	public virtual void DoStart()
	{}
	// オブジェクト起動時
	public virtual void Awake()
	{
		// 固有パラメータ
		Fric = 1;
		AirRes = 0.3f;
		Thick = 15f;
		GravityCof = 0.75f;

		// 共通パラメータ
		Gravity = 0;
		InertiaVector = Vector2.zero;
		InvalidFrame = 0;
		InvalidFramePartner = 0;
		PainFrame = 0;
		ScreenPosition = Vector2.zero;
		DrawPosition = Vector2.zero;
		ZOffset = 0;
		MarkOffset = Vector2.zero;
		
		BaseDefence = 0;
		BaseAttack = 0;
		// 100 is also what ClearStatusAilments restores AttackDown and DefenceDown to.
		DefenceDown = AttackDown = AttackUp = DefenceUp = 100;

		// ステータス系の初期化
		AilmentsStatus = eAilmentsType.None;
		AilmentsFrame = 0;
		DamageOnTime = 0;

		IsSpecialDefeat = false;
		Shadow = null;
		ReferenceSprite = null;
		ParentObject = null;
		ThrowInfo = new ThrowParam();

		// State, Flag and Request exist only after this runs, so an override of Awake must call
		// this base version.
		State = new StateFuncs();
		Flag = 0;
		Request = eRequestType.NONE;
		IsHitStop = false;

		// IsSceneLoading stays true from Awake until Start, and IsStartup turns true only after
		// DoStart returns.
		IsSceneLoading = true;
		IsStartup = false;
	}

	// オブジェクト開始時
	public void Start()
	{
		IsSceneLoading = false;

		// マネージャ取得
		BattleManagerObject = BattleManager.GetBattleManager;

		// 継承先の実装クラスが呼ばれる
		DoStart();

		IsStartup = true;
	}

	// オブジェクト有効化処理
	virtual public void EnableObject( bool inIsEnable, bool inIsShow )
	{
		// コリジョンを有効化する
		if( inIsEnable == false )
			CollisionInfo.DisableCollision();
		else
			CollisionInfo.EnabelCollision();

		// 表示の切り替え
		if( Shadow != null )
			Shadow.SetShow( inIsShow );
	}
	virtual public void SpecialObject( bool inIsSpecial )
	{
		// Hides the shadow during a special; the sprite is left as it is, unlike SetShow.
		bool shadowEnable = ! inIsSpecial;

		// 影の有効無効を設定
		if( Shadow != null )
			Shadow.SetShow( shadowEnable );
	}
	// 表示を置き換える処理
	virtual public void SetShow( bool inIsShow )
	{
		if( ReferenceSprite != null )
			ReferenceSprite.SetShow( inIsShow );
		if( Shadow != null )
			Shadow.SetShow( inIsShow );
	}
	
	// タイムストップ相当状態
	virtual public void SetHitStop( bool inIsHitStop )
	{
		// IsHitStop reads true during pause as well, whatever is set here.
		IsHitStop = inIsHitStop;
	}
	
	// 描画と当たり判定を含むオブジェクト削除
	virtual public void RemoveObject()
	{
		// 参照中情報を解放する
		if( ReferenceSprite != null )
		{
			// The sprite and shadow are released and collision is disabled before Destroy, which
			// Unity carries out at the end of the frame.
			ReferenceSprite.DeleteSprite();
			ReferenceSprite = null;
			TempMaterial = null;
		}
		if( Shadow != null )
		{
			Shadow.ReleaseShadow();
			Shadow = null;
		}
		// コリジョンを無しにする
		if( CollisionInfo != null )
			CollisionInfo.DisableCollision();
		
		// ゲームオブジェクト削除
		Destroy( gameObject );
	}
	
	// 表示中かどうか
	public bool IsReferenceShow()
	{
		if( ReferenceSprite != null )
			return ReferenceSprite.IsShow();
		else
			return false;
	}

	// 重さを求める
	public static float SetCountGravity( int inCount, float inGravityCof)
	{
		// Returns minus the mean of inGravityCof * i for i from 0 to inCount - 1; e.g. 4 and 0.75
		// give 0.75*(0+1+2+3) = 4.5, divided by 4, so -1.125. With inCount 0 the loop is skipped
		// and 0/0 gives NaN.
		float sumGravity = 0;
		
		for (int i = 0;i < inCount;i++)
		{
			sumGravity += inGravityCof * i;
		}
		
		return -(sumGravity / inCount);
	}
}
