using UnityEngine;

/// <summary>
/// Psychic ShockWave
/// </summary>
/// <remarks>
/// ｎ番目のチュートリアルか色違い敵を大きく回避させた決め技です<br/>
/// 以下のステップで作ってください<br/>
/// ①ステートを設定。デフォルトではWait・Effect　２種類ありますが、必要に応じてもう一種類ほど増やす予定<br/>
/// Waitステートはリリースのときの遅延までの時間（技名が出してる時間）とか、エフェクトの開始タイミングなど調整して下さいな。<br/>
/// Effectステートはいくつかエフェクトがあるなら、スロット番号（今は０～１）を増やしてください。<br/>
/// IsEndPsychics()に攻撃完了までの時間、それとエフェクトを出さなくても終了するりりーすエフェクトがあるならばその経過時間を足し合わしたものを<br/>
/// 設定します。攻撃が完了したらスプライトを全部消えるように設定するけど、無値（ん～わすれた）エフェクトに余裕を与えないと<br/>
/// スプライトが削除されるので、設定しましょう。 <br/>
/// CanselPsychicsの記述がありますが、これは技が終了したときに引数にtrueを渡すのと同じ意味です。<br/>
/// なので、忘れずに記入。<br/>
/// ※絶対に設定しなければいけないのはIsEndPsychics()と、GetIsBootPsychic()<br/>
/// ②通常の更新処理がUpdateTaskで行われています。<br/>
/// 技の開始,終了はここでガリガリ記述します。<br/>
/// 例）技名表示スプライトなど。ポーズ時処理はeachfunctionに飛ばすようにいたしました<br/>
/// エフェクト処理は前の技同様にEffect.csのスプライトを２8つ用意して、SlotIndexに対応したSlushEffectを呼び出して制御してます。<br/>
/// ③グラフィック容量確認<br/>
/// </remarks>
public class ShockWave : SwordBase
{
	/// <summary>
	/// 切り上げか切り下げかを判定するenum
	/// </summary>
	public enum eSlashType
	{
		/// <summary>
		/// 未設定
		/// </summary>
		NONE,

		/// <summary>
		/// スライドした
		/// </summary>
		SLIDE,

		/// <summary>
		/// 切り上げ(下から上に切った)
		/// </summary>
		UPPER,

		/// <summary>
		/// 切り下げ(上から下に切った)
		/// </summary>
		LOWER,
	}

	/// <summary>
	/// キャンセルフレーム
	/// </summary>
	private const float	cCancelFrame			= ( 10f/60f );
	/// <summary>
	/// 攻撃判定フレーム
	/// </summary>
	private const float	cAttackFrame			= ( 10f/60f );
	/// <summary>
	/// ターゲット補正時間
	/// </summary>
	private const float	cTargetCorrectionFrame	= ( 8f/60f );
	/// <summary>
	/// 表示最大数
	/// </summary>
	private const	int	cEffectMax				= 3;
	/// <summary>
	/// 攻撃判定オフセットX
	/// </summary>
	private const float	cAttackOffsetX			= 108f;
	/// <summary>
	/// 攻撃判定オフセットZ
	/// </summary>
	private const float	cAttackOffsetZ			= 96f;

	/// <summary>
	/// Posの上下左右で長い方の線で判定する
	/// </summary>
	private eSlashType	mSlashType;
	/// <summary>
	/// 接触開始点
	/// </summary>
	private Vector2		mStartPos;
	/// <summary>
	/// 接触終了点
	/// </summary>
	private Vector2		mEndPos;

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
	public ShockWave( BattleBadge inParentBadge ) : base("ShockWave", inParentBadge, cEffectMax)
	{
		PsychicAction			= BattleBadge.eActionType.PSYCHICS_SLASH;
		TargetCorrectionFrame	= cTargetCorrectionFrame;
	}

	/// <summary>
	/// 切りのタイプの一時保存用
	/// </summary>
	/// <value>The type of the temp.</value>
	private eSlashType	TempType { get; set; }

	/// <summary>
	/// 始点座標と終点座標から、切りのタイプを抽出する
	/// </summary>
	/// <returns>切りのタイプ</returns>
	private eSlashType GetSlashType()
	{
		eSlashType SlashType	= eSlashType.NONE;
		// The type is SLIDE when horizontal travel is strictly larger. On a tie the vertical
		// direction decides.
		if( Mathf.Abs( mStartPos.x - mEndPos.x) > Mathf.Abs( mStartPos.y - mEndPos.y ) )
		{
			// Ｘ軸の移動量のほうが大きい
			SlashType				= eSlashType.SLIDE;
		}
		else if( mStartPos.y < mEndPos.y )
		{
			// 切り下げ(上から下に移動した)
			SlashType				= eSlashType.LOWER;
		}
		else
		{
			// 切り上げ(下から上に移動した)
			SlashType				= eSlashType.UPPER;
		}

		return SlashType;
	}

	/// <summary>
	/// コンボのキャンセルを判定
	/// </summary>
	public bool GetIsComboCancel()
	{
		// A combo may be cancelled once 10 / 60 s of the current state have passed.
		return ( PlayerObject.StateFrame >= cCancelFrame );
	}

	/// <summary>
	/// コンボ数加算
	/// </summary>
	public void ComboInc()
	{
		SwordCombo++;
		IsAttack	= true;
	}

	/// <summary>
	/// 攻撃開始かどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is attack; otherwise, <c>false</c>.</returns>
	public bool GetIsAttack()
	{
		if( IsAttack && PlayerObject.StateFrame >= cAttackFrame )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// モーション補正
	/// </summary>
	public void UpdateMotionCorrection()
	{
		if( !PlayerObject.IsAnimationPlaying )
		{
			return;
		}

		Vector3	TempVector			= PlayerObject.AnimaionPosition;
		if (PlayerObject.Dir != BattleObject.eBattleObjectDir.LEFT)
		{
			TempVector.x = -TempVector.x;
		}

		Vector2 TempPos;
		TempPos.x					= TempVector.x;
		TempPos.y					= TempVector.y;

		PlayerObject.ScreenPosition	+= TempPos;
		PlayerObject.ZOffset		+= TempVector.z;
		// Gravity is zeroed so the root motion alone drives the movement.
		PlayerObject.Gravity		= 0f;
	}

	/// <summary>
	/// ヒット判定
	/// </summary>
	public void UpdateAttack()
	{
		if ( GetIsAttack() )
		{
			// IsAttack is cleared before the hit, so each ComboInc or init triggers a single hit.
			IsAttack		= false;
			ComboAttack( DamageParam.eDamageID.SWORD_00, DamageParam.eDamageID.SWORD_FIN, cAttackOffsetX, cAttackOffsetZ );
		}
	}

	/// <summary>
	/// サイキックス起動判定
	/// </summary>
	/// <returns><c>true</c> if this instance is boot psychic the specified inIsBoot; otherwise, <c>false</c>.</returns>
	/// <param name="inIsBoot">If set to <c>true</c> in is boot.</param>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		BattleObject EnemyObject	= PlayerObject.BattleTouch.GetSlashObject( BattleObject.eBattleObjectType.ENEMY );
		if( EnemyObject == null )
		{
			return false;
		}

		if( inIsBoot )
		{
			mStartPos	= PlayerObject.BattleTouch.TriggerToScreenPos;
			mEndPos		= PlayerObject.BattleTouch.TouchToScreenPos;
			TargetObject	= EnemyObject;
			mSlashType		= GetSlashType();
			PlayerObject.Psychics	= this;
		}
		return true;
	}

	/// <summary>
	/// サイキックス発動中の処理
	/// </summary>
	public override void UpdateTask()
	{
		bool isChange	= false;
		if( PlayerObject.GetIsUsePsychics( PsychicsHandle ) == false || PlayerObject.GetIsCancelPsychics() )
		{
			if( PlayerObject.GetIsCancelPsychics() )
			{
				EndEffect();
			}
			RemoveTask();
			return;
		}

		// The frame of the boot is skipped so the touch that started the skill is not read again
		// as a new slash.
		if( PlayerObject.StateCount == 0 )		// 起動直後なのでここで処理を終わらす。
		{
			return;
		}

		if( PlayerObject.BattleTouch.GetIsSlashObject( TargetObject ) ) 
		{
			isChange	= true;
		}

		else
		{
			BattleObject EnemyObject	= PlayerObject.BattleTouch.GetSlashObject( BattleObject.eBattleObjectType.ENEMY );
			if( EnemyObject != null )
			{
				TargetObject	= EnemyObject;
				isChange		= true;
			}
		}

		// 座標が変更された場合は、新しく攻撃処理と終了判定をやりなおす
		if( isChange )
		{
			mStartPos	= PlayerObject.BattleTouch.TriggerToScreenPos;
			mEndPos		= PlayerObject.BattleTouch.TouchToScreenPos;
			mSlashType		= GetSlashType();
			// Each new slash queues another command with the new slash type, which continues the
			// combo.
			PlayerObject.CommandReserve.EntryCommand( this, TargetObject , (int)mSlashType );
		}
	}

	public override void DoInitTask()
	{
		PsychicsHandle	= PlayerObject.SetUsePsychics();

		IsAttack		= true;
		PlayerObject.CommandReserve.EntryCommand( this, TargetObject , (int)mSlashType );
		TargetProgressFrame		= TargetCorrectionFrame;
	}

	public override void DoFinishTask()
	{
		TargetObject					= null;
	}
}
