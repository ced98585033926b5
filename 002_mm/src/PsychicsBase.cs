/*
 * Abstract base task for each psychic ability. It ties the ability to its source badge, the battle
 * player and a rank parameter row, and owns the AttackParam that PsychicUtility's damage helpers
 * pass to BattleDamage. Subclasses answer GetIsBootPsychic. BootInitPsychics must run before
 * attacks so that power and combo values are filled from the badge and player.
 */
using UnityEngine;

// 超能力クラス.
public abstract class PsychicsBase : TaskBase
{
	///////////////////////////
	// メンバ変数
	///////////////////////////
	
	// 発動元バッジ.
	public BattleBadge 						ParentBadge { get; set; }
	
	// 超能力ランクパラメータ.
	public PsychicsRankParam.PsychicsRankData RankParam { get; set; }
	
	// プレイヤー.
	public	BattlePlayer					PlayerObject{ get; set; }
	
	// コンボ数.
	public int 								ComboCount { get; set; }
	public int 								ComboMax { get; set; }

	// グラウンド化.
	public bool								IsLandOnly{ get; set; }
	
	///////////////////////////
	///////////////////////////
	protected BattleBadge.eActionType 		mPsychicAction;
	protected BattleObject.AttackParam 		mAttackParam;
	
	// バトルマネージャ
	protected BattleManager					BattleManagerObject{ get; set; }

	///////////////////////////
	// エフェクトハンドル
	// キャンセル用
	///////////////////////////
	public int PsychicsHandle {get; set;}
	
	///////////////////////////
	// プロパティ
	///////////////////////////
	// バトル中アクションタイプ.
	public BattleBadge.eActionType PsychicAction
	{
		get{ return(mPsychicAction);}
		set{ mPsychicAction=value;}
	}
	
	// 攻撃情報.
	public BattleObject.AttackParam AttackParam
	{
		get{ return(mAttackParam);}
	}
	
	///////////////////////////
	// パブリック関数
	///////////////////////////
	// 初期化.
	public PsychicsBase( string inName, BattleBadge inParentBadge ) : base( inName + "_" + inParentBadge.Param.NameID + "_" + inParentBadge.BadgeIndex )
	{
		// The task name is built as name_NameID_BadgeIndex; PsychicsManager's exclusions compare
		// against names in this form.
		BattleManagerObject = BattleManager.GetBattleManager;

		ParentBadge = inParentBadge;

		// プレイヤー.
		PlayerObject = BattlePlayer.GetBattlePlayer;

		RankParam = PsychicsRankParam.GetPsychicsRankParam( ParentBadge.Param.PsychicsID, ParentBadge.Param.PsychicsRank );
		
		mAttackParam = new BattleObject.AttackParam();
		IsLandOnly = false;
		// Starts at -1 before any effect handle is stored.
		PsychicsHandle = -1;
	}
	public virtual void ReleaseTexture()
	{
	}
	
	public abstract bool GetIsBootPsychic( bool inIsBoot );

	// 発動前の初期設定
	public virtual void BootInitPsychics()
	{
		// 初期値設定.
		ComboCount		= 0;
		ComboMax		= ParentBadge.Param.ComboMax;
		
		int thCalcAttack = ParentBadge.Param.GetCalcAttack( ParentBadge.Level );

		// Power is the player's base attack plus the badge's level-based attack, for example 50 +
		// 30 = 80; a pig noise battle then forces it to 0.
		mAttackParam.Power		= PlayerObject.BaseAttack + thCalcAttack;
		mAttackParam.ComboFrame	= ParentBadge.Param.ComboTime;
		mAttackParam.AttackUp = 100;
		mAttackParam.AttackDown = PlayerObject.AttackDown;
		
		// ブタさんノイズバトルならダメージ０
		if( ParentBadge.CheckPigNoizeBattle() == true )
		{
			mAttackParam.Power		= 0;
		}
	}
	public virtual void SetSpecial( bool inIsSpecial )
	{
	}
	/// <summary>
	/// Booting is allowed in any ailment state except Stun.
	/// </summary>
	public virtual bool GetIsBootStun()
	{
	    if(PlayerObject.AilmentsStatus != BattleObject.eAilmentsType.Stun )
		{
			return true;
		}
		
		return false;
	}
	public virtual bool IsCheckLandOnly()
	{
		// 地面限定なら空中.
		if( IsLandOnly == true && PlayerObject.ZOffset > 0.0f && PlayerObject.IsBind == false )
		{
			// Fails only when land-only is set, the player is above ground (ZOffset > 0) and not
			// bound.
			return false;
		}

		return true;
	}
	public virtual bool GetIsCancelPsychics()
	{
		// バッジが無効なら中止.
		if( ParentBadge.GetIsActive() == false )
		{
			return true;
		}

		// プレイヤー毎.
		if( PlayerObject.GetIsCancelPsychics() == true )
		{
			return true;
		}
		
		return false;
	}
	
	// 何か発動中かどうか.
	public bool GetIsBusyTask()
	{
		// Busy means the task manager does not report this task as enabled.
		return !BattleManagerObject.PsychicsTaskManager.IsEnableTask( this );
	}
}
