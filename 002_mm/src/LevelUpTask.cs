/*
 * Three battle display tasks built on TaskBase, each taking its sprites from the battle manager's
 * sprite prefab and updated each frame by the task manager. LevelUpTask shows a level-up banner
 * and pole effect on the player and requests level-up damage display every frame while active.
 * SlashDrawTask draws the slash guide stroke and plays a sound chosen by its length under a shared
 * static cooldown. TouchDrawTask draws a marker that follows the touch and changes animation with
 * the current touch command. During a special state, both touch tasks hide their sprite and skip
 * the rest of their update.
 */
using UnityEngine;

/// <summary>
/// レベルアップタスク
/// </summary>
public class LevelUpTask : TaskBase {
	/// <summary>
	/// アニメ番号
	/// </summary>
	private enum eAnimID {
		LevelUp = 0,
		PoleEffect = 1,
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public LevelUpTask() : base( "LevelUpTask" ) {
		// Sprites are built once and left inactive until EntryLevelUpTask shows them and adds the
		// task.
		BattlePlayerObject = BattlePlayer.GetBattlePlayer;
		SpritePrefab SPR = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo PREFAB = SPR.AddSpritePrefab( "LevelUp", "UI/Touch/LevelUp" );

		LevelWord = new AnimSprite( PREFAB.CreateSprite( Vector3.zero ) );
		PoleEffect = new AnimSprite( PREFAB.CreateSprite( Vector3.zero ) );
		// Registered as time-stop sprites here and unregistered only in ReleaseTexture.
		BattleUtility.AddTimeStopSprite( LevelWord.Sprite );
		BattleUtility.AddTimeStopSprite( PoleEffect.Sprite );

		LevelWord.Priority = 47.0f;
		PoleEffect.Sprite.transform.localScale = new Vector3( 1.5f, 4.5f, 1.5f );
		SetAttackParam = new BattleObject.AttackParam();
		SetAttackParam.Power			= 0;
		SetAttackParam.ComboFrame		= 0;
		// AttackUp and AttackDown stay at 100; only Power changes, in EntryLevelUpTask.
		SetAttackParam.AttackUp			= 100;
		SetAttackParam.AttackDown		= 100;
		LevelWord.SetActive( false );
		PoleEffect.SetActive( false );
	}

	/// <summary>
	/// 後始末
	/// </summary>
	public void ReleaseTexture() {
		// The task has no DoFinishTask, so the sprites outlive RemoveTask until this is called;
		// afterwards both are null and the task must not be entered or updated again.
		BattleUtility.RemoveTimeStopSprite( LevelWord.Sprite );
		BattleUtility.RemoveTimeStopSprite( PoleEffect.Sprite );
		LevelWord.DeleteSprite();
		LevelWord = null;
		PoleEffect.DeleteSprite();
		PoleEffect = null;
	}

	/// <summary>
	/// タスク起動法 
	/// </summary>
	public override void DoInitTask() {
		// Plays at PoleEffect's position, which EntryLevelUpTask sets before it adds the task.
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_boy_levelup, PoleEffect.Position );
	}

	/// <summary>
	/// 位置更新
	/// </summary>
	void UpdatePosition() {
		Vector2 Pos = BattlePlayerObject.ScreenPosition;
		Pos.y -= 0.0f;

		LevelWord.Position = CalcCamera.ScreenToGlobal( Pos, LevelWord.Priority );
		// Keeps the pole a tiny priority step from the player so it sorts beside the player's
		// sprite, while the banner keeps its fixed 47.
		PoleEffect.Priority = BattlePlayerObject.Priority + 0.00001f;
		PoleEffect.Position = CalcCamera.ScreenToGlobal( Pos, PoleEffect.Priority );
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	public override void UpdateTask() {
		// Damage display is requested every frame while the banner is active; once LevelWord is
		// inactive, the task removes itself.
		if ( LevelWord.IsActive() ) {
			BattleDamage.DisplayDamage(
				BattleDamage.eDamageSrc.PLAYER, DamageParam.eDamageID.LVUP_UG,
				SetAttackParam, BattlePlayerObject.ScreenPosition );
			UpdatePosition();
		} else {
			RemoveTask();
		}
	}

	/// <summary>
	/// タスク起動
	/// </summary>
	public void EntryLevelUpTask() {
		// Power is taken from the player's base attack at entry and is not read again per frame.
		SetAttackParam.Power		= BattlePlayerObject.BaseAttack;
		LevelWord.SetActive( true );
		LevelWord.SetShow( true );
		LevelWord.PlayAnimation( (int)eAnimID.LevelUp, true );
		PoleEffect.SetActive( true );
		PoleEffect.SetShow( true );
		PoleEffect.PlayAnimation( (int)eAnimID.PoleEffect, true );
		UpdatePosition();
		// UpdatePosition runs before AddTask so the sprites, and the sound in DoInitTask, start at
		// the player.
		BattleManager.GetBattleManager.BattleTaskManager.AddTask( this );
	}

	//--------------- 非公開メンバ -----------------
	private AnimSprite		LevelWord			{ get; set; }	// レベルアップ文字
	private AnimSprite		PoleEffect			{ get; set; }	// ポールエフェクト
	private BattlePlayer	BattlePlayerObject	{ get; set; }	// バトルプレイヤーのインスタンス
	private BattleObject.AttackParam	SetAttackParam	{ get; set; }	// 攻撃力設定用
}

/// <summary>
/// なぞりパスを描くタスク
/// </summary>
public class SlashDrawTask : TaskBase {
	/// <summary>
	/// アニメ番号
	/// </summary>
	private enum eAnimID {
		Btl_U_Guide_Slush = 31,
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="inBattleTouch">管理しているなぞりクラス</param>
	public SlashDrawTask( BattleTouch inBattleTouch ) : base( "SlashDrawTask" ) {
		// The sprite starts hidden and inactive; EntryCheck shows it while the touch command is
		// SLASH.
		mBattleTouch = inBattleTouch;

		SpritePrefab spriteManager = BattleManager.GetBattleManager.BattlePrefab;

		mSlashSprite = new AnimSprite( spriteManager.CreateSprite( "Touch", Vector3.zero, "Btl_U_Guide_Slush" ) );
		mSlashSprite.Hide( true );
		mSlashSprite.SetActive( false );

		SlashSE = null;
		sSlashSEDisableFrame = 0.0f;

		TouchCamera = BattleCamera.GetBattleCamera.GetTouchCamera();
	}


	//--------- プライベートメンバ ---------

	/// <summary>
	/// エントリできるかどうかを判定し、エントリする
	/// </summary>
	private void EntryCheck() {
		// Runs every frame; while the command is SLASH it restarts the animation and resets alpha
		// to 1, so the fade in UpdateTask only progresses after the slash ends.
		if ( mBattleTouch.TouchCommand != BattleTouch.eTouchCommand.SLASH ) {
			SlashSE = null;
			return;
		}

		mSlashSprite.SetActive( true );
		mSlashSprite.SetShow( true );
		mSlashSprite.PlayAnimation( (int)eAnimID.Btl_U_Guide_Slush, true );
		mSlashSprite.Color = new Color( 1, 1, 1, 1 );

		Vector2 TouchPos = (Vector2)mBattleTouch.TriggerPos;
		Vector2 Vec = mBattleTouch.TriggerScreenVector;
		// The trigger position is turned into world space through the touch camera, then z is
		// pinned at 45.
		Vector3 Pos = TouchCamera.ScreenToWorldPoint( (Vector3)TouchPos );
		// Length is the drag's screen length over 120, capped at 5. For example, 360 gives 3 and
		// the medium sound, 600 or more gives 5 and the large one, and under 300 gives the small
		// one.
		float Len = mBattleTouch.TriggerScreenVector.magnitude / 120.0f;
		if ( Len > 5 ) {
			Len = 5;
		}

		Pos.z = 45.0f;
		Vec.Normalize();
		mSlashSprite.transform.position = Pos;
		// Rotated about z by the drag's angle measured from the y axis and stretched along y by
		// Len.
		mSlashSprite.transform.rotation = Quaternion.Euler( 0, 0, Mathf.Rad2Deg * Mathf.Atan2( Vec.x, Vec.y ) );
		mSlashSprite.transform.localScale = new Vector3( 1.0f, Len, 1.0f );

		// A sound is picked by length only while none is held and the cooldown has run out;
		// SlashSE is cleared when the slash command ends and in DoFinishTask.
		if ( SlashSE == null && sSlashSEDisableFrame == 0.0f ) {
			if ( Len >= 5.0f ) {
				SlashSE = BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_peneffectL, mSlashSprite.transform.position );
			} else if ( Len >= 2.5f ) {
				SlashSE = BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_peneffectM, mSlashSprite.transform.position );
			} else {
				SlashSE = BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_peneffectS, mSlashSprite.transform.position );
			}
		}
	}

	public override void UpdateTask() {
		// While special, returns before the cooldown ticks, so the cooldown pauses instead of
		// running down.
		if ( BattleManager.GetBattleManager.IsSpecial() ) {
			if ( mSlashSprite.IsShow() ) {
				mSlashSprite.Hide( true );
				mSlashSprite.SetActive( false );
			}
			return;
		}

		if ( sSlashSEDisableFrame > 0.0f ) {
			sSlashSEDisableFrame -= Time.deltaTime;
			// Clamped to exactly 0 because EntryCheck plays a sound only when the cooldown equals
			// 0.
			if ( sSlashSEDisableFrame < 0.0f ) {
				sSlashSEDisableFrame = 0.0f;
			}
		}

		EntryCheck();
		if ( mSlashSprite.IsActive() ) {
			// Hidden as soon as the animation stops, whatever alpha remains.
			if ( !mSlashSprite.IsAnimating() ) {
				mSlashSprite.Hide( true );
				mSlashSprite.SetActive( false );
			} else {
				Color WorkColor = mSlashSprite.Color;
				// Alpha falls from 1 to 0 in 7/30 of a second, about 0.23 s, then stays at 0.
				WorkColor.a -= 4.285714f/* 30.0f/7.0f */ * Time.deltaTime;
				if ( WorkColor.a < 0 ) {
					WorkColor.a = 0;
				}
				mSlashSprite.Color = WorkColor;
			}
		}
	}

	public override void DoFinishTask() {
		// Resets the static cooldown, which every SlashDrawTask shares.
		sSlashSEDisableFrame = 0.0f;
		SlashSE = null;

		if ( mSlashSprite == null ) {
			return;
		}

		mSlashSprite.DeleteSprite();
		mSlashSprite = null;
	}

	//--------- なぞり軌跡のSEを再生させない処理 ---------


	/// <summary>
	/// なぞり軌跡のSEを再生させないようにする
	/// </summary>
	public static void SetSlashSEDisable() {
		// Takes effect only while the player's current touch command is SLASH; it sets the shared
		// cooldown to about 0.133 s, 8 frames at 60 fps.
		if ( BattlePlayer.GetBattlePlayer.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.SLASH ) {
			return;
		}
		sSlashSEDisableFrame = cSetSlashSEDisableFrame;
	}

	private AnimSprite mSlashSprite;
	private BattleTouch mBattleTouch;

	/// <summary>
	/// SE
	/// </summary>
	private SoundObject SlashSE { get; set; }
	/// <summary>
	/// SEが再生できるまでの残りフレーム
	/// </summary>
	private static float sSlashSEDisableFrame { get; set; }
	/// <summary>
	/// SEが禁止される時間
	/// </summary>
	private const float cSetSlashSEDisableFrame = 0.13333333333333333333333333333333f;
	/// <summary>
	/// タッチ座標算出用カメラ
	/// </summary>
	private Camera TouchCamera { get; set; }
}

/// <summary>
/// タッチ表示用のタスク
/// </summary>
public class TouchDrawTask : TaskBase {
	/// <summary>
	/// アニメ番号
	/// </summary>
	private enum eAnimID {
		Btl_U_Guide_Neutral	= 22,
		Btl_U_Guide_Charging = 26,
		Btl_U_Guide_Charged	= 27,
		Btl_U_Guide_DragStart = 28,
		Btl_U_Guide_DragNow	= 29,
		Btl_U_Guide_DragEnd	= 30,
	}



	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="inBattleTouch">管理しているBattleTouchクラス</param>
	public TouchDrawTask( BattleTouch inBattleTouch ) : base( "TouchDrawTask" ) {
		TouchCamera = BattleCamera.GetBattleCamera.GetTouchCamera();
		mBattleTouch = inBattleTouch;
		mDispCommand = BattleTouch.eTouchCommand.NONE;

		SpritePrefab spriteManager = BattleManager.GetBattleManager.BattlePrefab;

		mTargetSprite = new AnimSprite( spriteManager.CreateSprite( "Touch", Vector3.zero ) );
		mTargetSprite.Hide( true );
		mTargetSprite.SetActive( false );

		// Hold and Drag run each frame through State.Update; SwitchTouchCommand chooses between
		// them and clears the state for commands it does not handle.
		State.Add( new StateFuncs.StateFuncBase( "Hold", Func_Hold, null ) );
		State.Add( new StateFuncs.StateFuncBase( "Drag", Func_Drag, null ) );
	}

	private void Func_Hold() {
		// Once the charging animation ends, Charged plays, and it is replayed whenever it stops.
		if ( !mTargetSprite.IsAnimating() ) {
			mTargetSprite.PlayAnimation( (int)eAnimID.Btl_U_Guide_Charged );
		}
	}

	private void Func_Drag() {
		mTargetSprite.SetActive( true );
		// Both rub frame and count under a third of their thresholds gives DragStart, both under
		// the full thresholds gives DragNow, otherwise DragEnd. For example, with thresholds of 30
		// frames and 9 counts, frame 5 and count 2 give Start, and frame 15 and count 2 give Now.
		if ( mBattleTouch.RubFrame < mBattleTouch.RubCheckFrame / 3.0f &&
			mBattleTouch.RubCount < mBattleTouch.RubCheckCount / 3
		) {
			mTargetSprite.PlayAnimation( (int)eAnimID.Btl_U_Guide_DragStart );
		} else if ( mBattleTouch.RubFrame < mBattleTouch.RubCheckFrame &&
			mBattleTouch.RubCount < mBattleTouch.RubCheckCount
		) {
			mTargetSprite.PlayAnimation( (int)eAnimID.Btl_U_Guide_DragNow );
		} else {
			mTargetSprite.PlayAnimation( (int)eAnimID.Btl_U_Guide_DragEnd );
		}
		mTargetSprite.SetShow( true );
	}

	/// <summary>
	/// タッチコマンド切り替え
	/// </summary>
	private void SwitchTouchCommand() {
		// Acts only when the command changes, so animations started here are not restarted every
		// frame.
		if ( mDispCommand == mBattleTouch.TouchCommand ) {
			return;
		}

		mDispCommand = mBattleTouch.TouchCommand;
		switch ( mDispCommand ) {
			case BattleTouch.eTouchCommand.PUSH:
				mTargetSprite.SetActive( true );
				mTargetSprite.PlayAnimation( (int)eAnimID.Btl_U_Guide_Charging );
				mTargetSprite.SetShow( true );
				State.SetState( "Hold" );
				break;

			case BattleTouch.eTouchCommand.DRAG:
			case BattleTouch.eTouchCommand.RUB:
				State.SetState( "Drag" );
				break;

			// NEUTRAL changes the animation but leaves the state machine as it was.
			case BattleTouch.eTouchCommand.NEUTRAL:
				mTargetSprite.SetActive( true );
				mTargetSprite.PlayAnimation( (int)eAnimID.Btl_U_Guide_Neutral );
				mTargetSprite.SetShow( true );
				break;
			default:
				mTargetSprite.SetShow( false );
				mTargetSprite.SetActive( false );
				State.SetState( null );
				break;
		}
	}

	public override void UpdateTask() {
		// While special, hides the sprite and skips both the command switch and the state update.
		if ( BattleManager.GetBattleManager.IsSpecial() ) {
			if ( mTargetSprite.IsShow() ) {
				mTargetSprite.Hide( true );
				mTargetSprite.SetActive( false );
			}
			return;
		}
		
		SwitchTouchCommand();
		State.Update();

		if ( mTargetSprite.IsShow() ) {
			// Follows the live touch position only while shown, with z pinned at 45 like the slash
			// stroke.
			Vector3 Pos = TouchCamera.ScreenToWorldPoint( mBattleTouch.TouchPos );
			Pos.z = 45.0f;
			mTargetSprite.transform.position = Pos;
		}
	}

	public override void DoFinishTask() {
		// Returns early once the sprite has already been deleted and set to null.
		if ( mTargetSprite == null ) {
			return;
		}

		mTargetSprite.DeleteSprite();
		mTargetSprite = null;
	}

	private AnimSprite mTargetSprite;
	private BattleTouch mBattleTouch;
	private BattleTouch.eTouchCommand mDispCommand;

	private Camera TouchCamera { get; set; }
}
