/*
 * Drives a charged sword psychic. It starts only on a fresh drag that begins on the player;
 * DoInitTask then resets the charge values, starts the charge sound and the convergent effects,
 * and enters the Charge state. UpdateTask runs the state machine each frame until the psychic
 * handle is released or cancelled. Charge raises the level over time and moves to ChargeMax at one
 * second, which then counts down a short idle window. Releasing the finger in either state scales
 * the attack power and queues the attack command with ChargeLevel. UpdateMove and UpdateAttack are
 * timed by PlayerObject.StateFrame.
 */
using UnityEngine;

/// <summary>
/// Psychic マッシブスマッシュ
/// </summary>
public class MassiveSmash : SwordBase
{

	/// <summary>
	/// Percent multipliers used by SetAttackPower: charge power 0 keeps 10% of the power, 1 keeps
	/// 20% and 2 keeps 50%. For example, a power of 120 at charge power 0 becomes 120 * 10 / 100 =
	/// 12.
	/// </summary>
	private const	int		PowerCofLV1 = 10; // チャージ倍率は大体で出してます。
	private const	int		PowerCofLV2 = 20;
	private const	int		PowerCofLV3 = 50;

	/// <summary>
	/// プッシュ判定フレーム時間
	/// </summary>
	private const float	cPushCheckFrame		= (14f/60f);
	/// <summary>
	/// マックスチャージアニメ待機時間。ボタン押してない場合
	/// </summary>
	private const float cMaxChargeIdleFrame	= (21f/60f);
	/// <summary>
	/// チャージ3アニメフレーム
	/// </summary>
	private const float cChargeLV3Frame		= (60f/60f);
	/// <summary>
	/// チャージ2アニメフレーム
	/// </summary>
	private const float cChargeLV2Frame		= (60f/90f);
	/// <summary>
	/// チャージ1アニメフレーム
	/// </summary>
	private const float cChargeLV1Frame		= (60f/180f);

	/// <summary>
	/// エフェクト数
	/// </summary>
	private const	int	cEffectNum			= 2;

	/// <summary>
	/// 加算重力カウント
	/// </summary>
	private const	int	cGravityCount		= 22;
	/// <summary>
	/// プレイヤーの移動開始時間
	/// </summary>
	private const	float	cMoveStartFrame		= 10f/60f;
	/// <summary>
	/// プレイヤーの移動終了時間
	/// </summary>
	private const	float	cMoveEndFrame		= 28/60f;
	/// <summary>
	/// 攻撃発生時間
	/// </summary>
	private const	float	cAttackStartFrame	= 31/60f;
	/// <summary>
	/// 攻撃終了時間
	/// </summary>
	private const	float	cAttackEndFrame		= 41/60f;
	/// <summary>
	/// エフェクト表示までのディレイ
	/// </summary>
	private const float	cSetEffectDelay		= 0.1f;
	/// <summary>
	/// 攻撃判定中心のオフセットX
	/// </summary>
	private const float	cAttackOffsetX		= 192f;
	/// <summary>
	/// 攻撃判定中心のオフセットZ
	/// </summary>
	private const float	cAttackOffsetZ		= 192f;
	/// <summary>
	/// 移動速度
	/// </summary>
	private const float	cSpeed				= 6f;

	/// <summary>
	/// 収束エフェクト同時出数上限値
	/// </summary>
	private const int ConvergentEffectNum		= 8;

	/// <summary>
	/// チャージ時のアニメNo
	/// </summary>
	private enum eAnimID
	{
		/// <summary>
		/// チャージレベル１
		/// </summary>
		Level1		= 62,
		/// <summary>
		/// チャージレベル２
		/// </summary>
		Level2		= 63,
		/// <summary>
		/// チャージレベル３
		/// </summary>
		Level3		= 64,
		/// <summary>
		/// チャージレベルMax状態
		/// </summary>
		LevelMax	= 65,
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <remarks>
	/// コンストラクタで必要なグラフィック・サウンドの読み込みもします<br/>
	/// コンパイラには警告出ますが new child() が非同期に働くことで、この段階で追加したスプライトなどが管理されなくなってしまいます。<br/>
	/// だからこの段階でスプライト等を作成いたします。<br/>
	/// 渡される引数<br/>
	/// inParentBadge：親バッジ<br/>
	/// </remarks>
	public MassiveSmash( BattleBadge inParentBadge ) : base("MassiveSmash", inParentBadge, cEffectNum)
	{
		PsychicAction	= BattleBadge.eActionType.PSYCHICS_SMASH;

		// テクスチャー読み込み
		SpritePrefab BattlePrefab				= BattleManager.GetBattleManager.BattlePrefab;
		// This one prefab feeds both the max-charge sprite and the convergent effect task.
		SpritePrefab.PrefabInfo StockPrefabInfo	= BattlePrefab.AddSpritePrefab( "Sword", "Player/psychics/BtlPsy_P0_Slush" );

		// Created hidden and inactive; SetChargeEffectMax shows it only when the charge reaches
		// its maximum.
		ChargeMaxEffect		= new AnimSprite(StockPrefabInfo.CreateSprite(Vector3.zero));
		ChargeMaxEffect.Hide(true);
		ChargeMaxEffect.SetActive(false);

		// Registered with the time-stop sprite list here, and ReleaseTexture removes it again
		// before deleting the sprite.
		BattleUtility.AddTimeStopSprite(ChargeMaxEffect.Sprite);

		// Up to ConvergentEffectNum (8) effects at once; the last argument is twice that value
		// (16).
		ConvergentTask = new ConvergentEffectTask( PlayerObject , StockPrefabInfo , ConvergentEffectNum , ConvergentEffectNum * 2 );

		// States are entered by name. DoInitTask enters Charge, Func_Charge enters ChargeMax, and
		// setting the state to null stops both.
		State.Add( new StateFuncs.StateFuncBase( "Charge" , Func_Charge , null ) );
		State.Add( new StateFuncs.StateFuncBase( "ChargeMax" , Func_ChargeMax , null ) );
	}

	/// <summary>
	/// 経過時間
	/// </summary>
	/// <value>The state frame.</value>
	private float ChargeFrame { get; set; }
	/// <summary>
	/// チャージレベル
	/// </summary>
	/// <value>The charge level.</value>
	private int ChargeLevel { get; set; }
	/// <summary>
	/// チャージ倍率
	/// </summary>
	/// <value>The charge power.</value>
	private int ChargePower { get; set; }
	/// <summary>
	/// プレイヤーが落差移動したかどうか
	/// </summary>
	private bool IsJump { get; set; }
	/// <summary>
	/// エフェクト表示までのディレイ
	/// </summary>
	private float EffectDelay { get; set; }
	/// <summary>
	/// 収束エフェクトタスク
	/// </summary>
	private ConvergentEffectTask ConvergentTask { get; set; }
	/// <summary>
	/// マックスチャージエフェクト
	/// </summary>
	private AnimSprite ChargeMaxEffect { get; set; }

	/// <summary>
	/// Holds the charge sound started in DoInitTask so that Func_Charge can stop it when the finger
	/// is released.
	/// </summary>
	private SoundObject SESoundObject { get; set; }

	/// <summary>
	/// リソース解放
	/// </summary>
	public override void ReleaseTexture()
	{
		base.ReleaseTexture();
		
		// The sprite is removed from the time-stop list before it is deleted. Both references are
		// then nulled, so a second call would dereference null.
		BattleUtility.RemoveTimeStopSprite(ChargeMaxEffect.Sprite);
		ChargeMaxEffect.DeleteSprite();
		ChargeMaxEffect	= null;

		ConvergentTask.ReleaseTexture();
		ConvergentTask	= null;
	}

	/// <summary>
	/// プッシュ判定を調べる
	/// </summary>
	private bool IsMassiveSmashPushCheck()
	{
		if ( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG )
		{
			return false;
		}

		if( PlayerObject.BattleTouch.GetIsTouchPlayer() == false )
		{
			return false;
		}

		// Boots only if the press began within the last 14/60 s (about 0.23 s). For example, with
		// a push at time 10.0, a check at 10.2 passes and a check at 10.3 fails.
		if( PlayerObject.BattleTouch.PushTime <= ( Time.time - cPushCheckFrame ) )
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// チャージ処理
	/// </summary>
	/// <remarks>
	/// 収束エフェクト更新と、経過時間の計測をしています。<br/>
	/// ボタンを離したときと、一定時間になったときStateをChargeMaxに設定し<br/>
	/// チャージマックスステートへ移行ます<br/>
	/// </remarks>
	private void Func_Charge()
	{
		UpdateConvergent();
		ChargeFrame += Time.deltaTime;


		// The thresholds are about 0.33 s for level 1, 0.67 s for level 2 and 1 s for max. At 60
		// fps, 25 frames (about 0.42 s) give ChargeLevel 1 and 45 frames (0.75 s) give 2. On
		// reaching max, ChargeFrame is reused as a 21/60 s countdown for Func_ChargeMax.
		if( ChargeFrame >= cChargeLV3Frame )
		{
			ChargePower		= 3;
			SetChargeEffectMax();
			ChargeFrame		= cMaxChargeIdleFrame;
			State.SetState("ChargeMax");
		}
		else if( ChargeFrame > cChargeLV2Frame )
		{
			ChargeLevel		= 2;
			ChargePower		= 2;
		}
		else if( ChargeFrame > cChargeLV1Frame )
		{
			ChargeLevel		= 1;
			ChargePower		= 1;
		}

		// 指が離れたら攻撃
		if ( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG )
		{
			if( SESoundObject != null )
			{
				SESoundObject.Stop();
			}
			// The release check runs after the level update, so the level reached on this frame is
			// the one that counts. Power is scaled before the command is queued.
			SetAttackPower(ChargePower);
			PlayerObject.CommandReserve.EntryCommand( this, PlayerObject, ChargeLevel );
			State.SetState(null);
		}
	}

	private void Func_ChargeMax()
	{
		// Counts down from 21/60 s. The attack fires on release or when the count reaches zero,
		// which is about 21 frames at 60 fps.
		ChargeFrame	-= Time.deltaTime;

		// 指が離れたら攻撃
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG || ChargeFrame <= 0 )
		{
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_hvsword_tame01_02 , PlayerObject.NekuSprite.Position );

			SetAttackPower(3);
			PlayerObject.CommandReserve.EntryCommand( this, PlayerObject, ChargeLevel );
			State.SetState(null);
		}
	}

	private void SetAttackPower( int inChargePower )
	{
		switch(inChargePower)
		{
		case 0: // = LV1
			AttackParam.Power	= (AttackParam.Power * PowerCofLV1 / 100);
			break;
		case 1: // = LV2
			AttackParam.Power	= (AttackParam.Power * PowerCofLV2 / 100);
			break;
		case 2: // = LV3
			AttackParam.Power	= (AttackParam.Power * PowerCofLV3 / 100);
			break;
		}
	}

	/// <summary>
	/// 収束エフェクトの表示
	/// </summary>
	/// <remarks>
	/// 動いているだけなので、大量に流したいなら、引いてくる数を調節してください。
	/// </remarks>
	private void UpdateConvergent()
	{
		// A new convergent effect is entered each time this delay runs out, that is, once per 0.1
		// s of charging.
		EffectDelay	-= Time.deltaTime;
		if( EffectDelay <= 0.0f )
		{
			EffectDelay						= cSetEffectDelay;

			// The animation follows the charge level: level 0 plays 62, level 1 plays 63, and
			// level 2 or above is clamped to 64 (Level3).
			int	 iRand						= 62 + ChargeLevel;
			if( iRand > (int)eAnimID.Level3 )
			{
				iRand						= (int)eAnimID.Level3;
			}

			Vector2 vEffectPos	 = new Vector2( 0f , PlayerObject.MarkOffset.y );
			ConvergentTask.EntryConvergentAlphaEffect( iRand, vEffectPos , 0f, 0f , 0.9f , 0f , 0f , -0.0001f );
		}
	}

	/// <summary>
	/// チャージマックスエフェクトの表示
	/// </summary>
	private void SetChargeEffectMax()
	{
		// Placed at the player's draw position raised by the mark offset, with a priority 0.0001
		// below the player's.
		Vector2 MarkPosition	= PlayerObject.DrawPosition;
		float MarkPriority		= PlayerObject.Priority;
		MarkPosition.y			+= PlayerObject.MarkOffset.y;

		ChargeMaxEffect.SetActive(true);
		ChargeMaxEffect.SetShow(true);
		ChargeMaxEffect.PlayAnimation( (int)eAnimID.LevelMax, true );
		ChargeMaxEffect.transform.position	= CalcCamera.ScreenToGlobal( MarkPosition, MarkPriority - 0.0001f );
	}

	/// <summary>
	/// 振るときのヒット判定
	/// </summary>
	public void UpdateAttack()
	{
		// Hits are placed from 31/60 s up to, but not including, 41/60 s of StateFrame. Each hit
		// sits 192 ahead of the player and 192 above it in Z.
		if( ( PlayerObject.StateFrame < cAttackStartFrame ) || ( PlayerObject.StateFrame >= cAttackEndFrame ) )
		{
			return;
		}

		Vector2 AttackOffset		= PlayerObject.CalcAttackOffset( cAttackOffsetX );
		float ZOffset				= PlayerObject.ZOffset + cAttackOffsetZ;

		BattleDamage.LocateDamage( BattleDamage.eDamageSrc.PLAYER, DamageParam.eDamageID.SWORD_07, AttackParam, AttackOffset, ZOffset );
	}

	/// <summary>
	/// プレイヤーのムーブ遷移関数
	/// </summary>
	public void UpdateMove()
	{
		// Gravity is set only once per use, when StateFrame first reaches 10/60 s; DoInitTask
		// clears IsJump again.
		if( IsJump == false && PlayerObject.StateFrame >= cMoveStartFrame )
		{
			PlayerObject.Gravity		= BattleObject.SetCountGravity( cGravityCount , PlayerObject.GravityCof );
			IsJump						= true;
		}


		if( ( PlayerObject.StateFrame >= cMoveStartFrame ) && PlayerObject.StateFrame < cMoveEndFrame )
		{
			Vector2 TargetVector	= Vector2.zero;

			if( PlayerObject.Dir == BattleObject.eBattleObjectDir.LEFT )
			{
				TargetVector.x				= -1f;
			}
			else
			{
				TargetVector.x				= 1f;
			}

			// Scaled to 60 fps. When deltaTime is 1/60, MoveCount is 1 and the player moves 6
			// units per frame. That is about 108 units over the 18 frames from 10/60 to 28/60 s,
			// to the left or right by facing.
			float MoveCount 			= 60f * Time.deltaTime;
			PlayerObject.ScreenPosition		+= TargetVector * cSpeed * MoveCount;
		}
	}

	/// <summary>
	/// サイキックス起動判定
	/// </summary>
	/// <returns><c>true</c> if this instance is boot psychic the specified inIsBoot; otherwise, <c>false</c>.</returns>
	/// <param name="inIsBoot">If set to <c>true</c> in is boot.</param>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		if( IsMassiveSmashPushCheck() == false )
		{
			return false;
		}

		return true;
	}

	public override void DoInitTask()
	{
		PlayerObject.Psychics	= this;
		PsychicsHandle			= PlayerObject.SetUsePsychics();

		// The convergent request is registered here and removed in DoFinishTask.
		ConvergentTask.EntryRequestTask();
		SESoundObject = BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_hvsword_tame01_01 , PlayerObject.NekuSprite.Position );

		ChargeFrame		= 0.0f;
		ChargeLevel		= 0;
		ChargePower		= 0;
		IsJump			= false;
		State.SetState("Charge");
	}

	public override void DoFinishTask()
	{
		TargetObject								= null;
		ConvergentTask.RemoveRequestTask();
	}

	/// <summary>
	/// サイキックス発動中の処理
	/// </summary>
	public override void UpdateTask()
	{
		// EndEffect runs only on a cancel; when the handle is no longer in use, the task is simply
		// removed.
		if( PlayerObject.GetIsUsePsychics( PsychicsHandle ) == false || PlayerObject.GetIsCancelPsychics() )
		{
			if( PlayerObject.GetIsCancelPsychics() )
			{
				EndEffect();
			}
			RemoveTask();
			return;
		}

		State.Update();
	}
}
