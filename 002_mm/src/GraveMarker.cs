using UnityEngine;

/// <summary>
/// Psychics:GraveMarker
/// </summary>
/// <remarks>
/// エアリアルリィと同じようなムーブの決め技です<br/>
/// 以下のステップで作ってください<br/>
/// ①ステートを設定。デフォルトではWait・Effect　２種類ありますが、必要に応じてもう一種類ほど増やす予定<br/>
/// Waitステートはリリースのときの遅延までの時間（技名が出してる時間）とか、エフェクトの開始タイミングなど調整して下さいな。<br/>
/// Effectステートはいくつかエフェクトがあるなら、スロット番号（今は０～１）を増やしてください。<br/>
/// IsEndPsychics()に攻撃完了までの時間、それとエフェクトを出さなくても終了するりりーすエフェクトがあるならばその経過時間を足し合わしたものを<br/>
/// 設定します。攻撃が完了したらスプライトを全部消えるように設定するけど、無値（ん～わすれた）エフェクトに余裕を与えないと<br/>
/// スプライトが削除されるので、設定しましょう。 <br/>
/// CanselPsychicsの記述がありますが、これは技が終了したときに引数にtrueを渡すのと同じ意味です。<br/>
/// なので、忘れずに記入。<br/>
/// ※絶対に設定しなければいけないのはIsEndPsychics()<br/>
/// ②通常の更新処理がUpdateTaskで行われています。<br/>
/// 技の開始,終了はここでガリガリ記述します。<br/>
/// 例）技名表示スプライトなど。ポーズ時処理はeachfunctionに飛ばすようにいたしました<br/>
/// エフェクト処理は前の技同様にEffect.csのスプライトを２8つ用意して、SlotIndexに対応したSlushEffectを呼び出して制御してます。<br/>
/// ポーズ処理はEachFunctionに任せているので、お手数おかけしますが、記述してください<br/>
/// ③グラフィック容量確認<br/>
/// </remarks>
public class GraveMarker : SwordBase
{
	/// <summary>
	/// エフェクト数
	/// </summary>
	private const	int		cEffectNum				= 2;

	/// <summary>
	/// 攻撃完了時間
	/// </summary>
	private const float cEndPsychicsFrame			= 28f/60f;

	/// <summary>
	/// 攻撃発生時間
	/// </summary>
	private const float cAttackStartFrame			= 16f/60f;
	/// <summary>
	/// 攻撃終了時間
	/// </summary>
	private const float cAttackEndFrame				= 28f/60f;
	/// <summary>
	/// 加算フレームカウント
	/// </summary>
	private const float	cFallFrameCount				= 28f/60f;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <remarks>
	/// コンストラクタで必要なグラフィック・サウンドの読み込みもします<br/>
	/// コンパイラには警告出ますが new child() が非同期に働くことで、この段階で追加したスプライトなどが管理されなくなってしまいます。<br/>
	/// だからこの段階でスプライト等を作成いたします。<br/>
	/// 今はとりあえずの方法です。<br/>
	/// 渡される引数<br/>
	/// inParentBadge：親バッジ<br/>
	/// </remarks>
	public GraveMarker( BattleBadge inParentBadge ) : base("GraveMarker", inParentBadge, cEffectNum)
	{
		PsychicAction	= BattleBadge.eActionType.PSYCHICS_FALL;
	}

	/// <summary>
	/// ターゲットの高さ
	/// </summary>
	/// <value>The target offset z.</value>
	public float	TargetOffsetZ	{ get { return 288f; } }

	/// <summary>
	/// スタートの高さ
	/// </summary>
	/// <value>The start offset z.</value>
	public float	StartOffsetZ	{ get; set; }


	private bool IsPlaySE { get; set; }


	/// <summary>
	/// サイキックス起動判定
	/// </summary>
	/// <returns><c>true</c> if this instance is boot psychic the specified inIsBoot; otherwise, <c>false</c>.</returns>
	/// <param name="inIsBoot">If set to <c>true</c> in is boot.</param>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// The skill boots only on a downward slash that crosses an enemy. The target is stored
		// only when inIsBoot is true, so probing has no side effects.
		BattleObject EnemyObject	= PlayerObject.BattleTouch.GetSlashObject( BattleObject.eBattleObjectType.ENEMY );
		if( EnemyObject == null )
		{
			return false;
		}
		if( PsychicUtility.IsSlashDir( PlayerObject.BattleTouch.SlashVector , PsychicUtility.ePsychicsSlashDir.Under ) == false )
		{
			return false;
		}

		if( inIsBoot )
		{
			TargetObject	= EnemyObject;
		}
		return true;
	}

	/// <summary>
	/// サイキックスの発動が終了するかどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is end psyschics; otherwise, <c>false</c>.</returns>
	public override bool IsEndPsyschics()
	{
		// The skill ends at 28 / 60 s, which matches cAttackEndFrame.
		if( PlayerObject.StateFrame >= cEndPsychicsFrame )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 振り
	/// </summary>
	public void UpdateAttack()
	{
		// The hit is active during [16 / 60, 28 / 60) s, and the hit box is placed 72 below the
		// player's current Z offset.
		if( ( PlayerObject.StateFrame < cAttackStartFrame ) || ( PlayerObject.StateFrame >= cAttackEndFrame ) )
		{
			return;
		}


		Vector2 AttackOffset			= PlayerObject.CalcAttackOffset( 0.0f );
		float	ZOffset					= PlayerObject.ZOffset - 72f;

		BattleDamage.LocateDamage( BattleDamage.eDamageSrc.PLAYER, DamageParam.eDamageID.SWORD_04, AttackParam, AttackOffset, ZOffset );
	}

	/// <summary>
	/// プレイヤーのムーブ遷移関数
	/// </summary>
	public void UpdateMove()
	{
		// IsPlaySE is reset when the skill starts, so the stab sound plays once on each use.
		if( IsPlaySE == false && PlayerObject.StateFrame >= cAttackStartFrame )
		{
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_downstab_stab01_02 , PlayerObject.NekuSprite.Position );
			IsPlaySE	= true;
		}

		// Gravity is held at zero until the attack ends, so the fall comes only from the ZOffset
		// interpolation.
		if( PlayerObject.StateFrame < cAttackEndFrame )
		{
			PlayerObject.Gravity		= 0f;
		}

		BattleCamera.GetBattleCamera.AimCamera( PlayerObject.ScreenPosition );

		if( ( PlayerObject.StateFrame < cAttackStartFrame ) || ( PlayerObject.StateFrame >= cAttackEndFrame ) )
		{
			return;
		}

		// Rate runs from about 0.57 to 1 during the attack window, so ZOffset eases toward
		// StartOffsetZ rather than starting at 0.
		float Rate = PlayerObject.StateFrame / cAttackEndFrame;
		PlayerObject.ZOffset = Utility.Smooth( 0 , StartOffsetZ , Rate );
	}

	public override void DoInitTask()
	{
		PlayerObject.Psychics	= this;
		PsychicsHandle			= PlayerObject.SetUsePsychics();
		IsPlaySE				= false;
	}

	public override void DoFinishTask()
	{
		TargetObject							= null;
	}
}
