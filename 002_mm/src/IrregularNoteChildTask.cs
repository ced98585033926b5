/*
 * Moves one pooled bullet sprite around the four stacked badges of its parent
 * PsychicsIrregularNote. ProcessStart finds the touched badge's index in the parent's
 * QuadrupleBadgeList, places the bullet there, consumes all four badges and enters Burst. Burst
 * waits for the current animation and advances the target index modulo 4. It either removes the
 * task once the index is back at the start, or enters Move, which steers the bullet straight at
 * the target badge and returns to Burst on arrival. UpdateTask flashes the badges, runs the state,
 * redraws the sprite and calls PsychicUtility.DamageDisplay at the bullet's screen position every
 * frame.
 */
using UnityEngine;

/*--ファイル概要---------------------------------------

イレギュラーノート子タスク

-----------------------------------------------------*/
/// <summary>
/// アイレギュラーノート子タスク
/// </summary>
public class IrregularNoteChildTask : TaskBase
{
	/// <summary>
	/// アニメーションID
	/// </summary>
	private enum eAnimID
	{
		Init,
		Shot,
		Burst,
	}

	/// <summary>
	/// Distance moved per frame at 60 fps, since Func_Move multiplies it by 60 * Time.deltaTime; at
	/// deltaTime 1/60 a step is 30 units, the same as the arrival radius.
	/// </summary>
	private const float cSpeed = 30.0f;

	/// <summary>
	/// UIカメラオブジェクト
	/// </summary>
	private UICamera UICameraObject
	{
		get; set;
	}

	/// <summary>
	/// バトルカメラオブジェクト
	/// </summary>
	private BattleCamera BattleCameraObject
	{
		get; set;
	}

	/// <summary>
	/// 親サイキック
	/// </summary>
	private PsychicsIrregularNote ParentPsychics
	{
		get; set;
	}

	/// <summary>
	/// 開始バッジのインデックス
	/// </summary>
	private int StartBadgeIndex
	{
		get; set;
	}

	/// <summary>
	/// 目的バッジのインデックス
	/// </summary>
	private int TargetBadgeIndex
	{
		get; set;
	}

	/// <summary>
	/// 弾スプライト
	/// </summary>
	private AnimSprite BulleteSprite
	{
		get; set;
	}

	/// <summary>
	/// 移動ベクトル
	/// </summary>
	private Vector2 MoveVector
	{
		get; set;
	}

	/// <summary>
	/// 画面位置
	/// </summary>
	private Vector2 ScreenPosition
	{
		get; set;
	}

	/// <summary>
	/// 処理待機
	/// </summary>
	public bool IsProcessIdle
	{
		// False from ProcessStart until DoFinishTask; the parent psychic starts only a child that
		// reports true here.
		get; set;
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="inParentPsychics">サイキックハンドル</param>
	public IrregularNoteChildTask( PsychicsIrregularNote inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo ) : base( "IrregularNoteChild" )
	{
		// 初期設定
		IsProcessIdle = true;
		ParentPsychics = inParentPsychics;
		UICameraObject = UICamera.GetUICamera();
		BattleCameraObject = BattleCamera.GetBattleCamera;

		// 弾スプライト初期化
		BulleteSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
		// Kept hidden and inactive until ProcessStart shows it; ReleaseTexture undoes the
		// time-stop registration.
		BulleteSprite.Hide( true );
		BulleteSprite.SetActive( false );
		BattleUtility.AddTimeStopSprite( BulleteSprite.Sprite );

		// ステイトの追加
		State.Add( new StateFuncs.StateFuncBase( "Burst", Func_Burst ) );
		State.Add( new StateFuncs.StateFuncBase( "Move", Func_Move ) );
	}

	/// <summary>
	/// テクスチャ破棄
	/// </summary>
	public void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite( BulleteSprite.Sprite );
		BulleteSprite.DeleteSprite();
		BulleteSprite = null;
	}

	/// <summary>
	/// バーストステイト
	/// </summary>
	private void Func_Burst()
	{
		// Waits for the Burst animation, started in ProcessStart or on arrival in Func_Move, to
		// finish before the next leg begins.
		if( BulleteSprite.IsAnimating() == true )
		{
			return;
		}

		// 目的バッジ切り替え
		TargetBadgeIndex = ( TargetBadgeIndex + 1 ) % 4;
		// 開始バッジまで到着したら終了
		if( TargetBadgeIndex == StartBadgeIndex )
		{
			// With StartBadgeIndex 2 the targets run 3, 0, 1 and then 2, so the bullet makes three
			// legs before the task removes itself.
			RemoveTask();
			return;
		}

		BulleteSprite.PlayAnimation( (int)eAnimID.Init );
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_badgebeam01, BulleteSprite.Position );
		State.SetState( "Move" );
	}

	/// <summary>
	/// 移動ステイト
	/// </summary>
	private void Func_Move()
	{
		if( BulleteSprite.IsAnimating() == false )
		{
			BulleteSprite.PlayAnimation( (int)eAnimID.Shot );
		}

		// 現在の目的位置と画面位置から進行ベクトル作成
		Vector2 targetPos = BadgeToScreenPosition( TargetBadgeIndex );
		MoveVector = targetPos - ScreenPosition;
		// 到着したらバーストへ移行
		if( MoveVector.sqrMagnitude < 30.0f * 30.0f )
		{
			// Snapping and zeroing MoveVector make the normalize-and-add below move nothing this
			// frame, and UpdatePosition keeps the last rotation because it skips a zero vector.
			ScreenPosition = targetPos;
			MoveVector = Vector2.zero;
			BulleteSprite.PlayAnimation( (int)eAnimID.Burst, true );

			State.SetState( "Burst" );
		}

		// 移動ベクトルを正規化し、速度をかけて加算する
		MoveVector = MoveVector.normalized;
		ScreenPosition += MoveVector * cSpeed * 60.0f * Time.deltaTime;
	}

	/// <summary>
	/// バッジ番号から画面位置取得
	/// </summary>
	/// <param name="inBadgeID">バッジ番号</param>
	private Vector2 BadgeToScreenPosition( int inBadgeID )
	{
		// バッジ位置をUIカメラ空間に、その位置を戦闘カメラ空間に投影し画面位置に変換
		Vector3 badgePos = ParentPsychics.QuadrupleBadgeList[inBadgeID].BadgePosition;
		// The badge is projected through the UI camera's viewport into the battle camera's world,
		// so the bullet drawn in battle space lines up with a badge shown by the UI camera.
		Vector2 temp = UICameraObject.GetCamera().WorldToViewportPoint( badgePos );
		badgePos = BattleCameraObject.GetCamera().ViewportToWorldPoint( temp );
		return CalcCamera.GlobalToScreen( (Vector2)badgePos );
	}

	/// <summary>
	/// 位置更新
	/// </summary>
	private void UpdatePosition()
	{
		// Rotation only changes while moving; y is negated before Atan2, so MoveVector (0, 1)
		// gives atan2(-1, 0) = -90 degrees.
		if( MoveVector != Vector2.zero )
		{
			// 位置が動いていれば向きを更新
			// ------※移動量からZ軸回転角度を算出----------------------
			float rotZ = Mathf.Atan2( -MoveVector.y, MoveVector.x ) * Mathf.Rad2Deg;
			// --------------------------------任意の角度を算出------
			BulleteSprite.transform.rotation = Quaternion.Euler( 0.0f, 0.0f, rotZ );
		}
		// 画面に変換して位置更新
		BulleteSprite.transform.position = CalcCamera.ScreenToGlobal( ScreenPosition, BulleteSprite.Priority );
	}

	/// <summary>
	/// 処理開始
	/// </summary>
	public void ProcessStart( BattleBadge inStartBadge )
	{
		// 開始バッジ設定
		IsProcessIdle = false;
		// If inStartBadge is not among the four, StartBadgeIndex keeps its previous value, which
		// is 0 for a new task.
		for( int i = 0; i < 4; i++ )
		{
			if( ParentPsychics.QuadrupleBadgeList[i] == inStartBadge )
			{
				StartBadgeIndex = i;
				break;
			}
		}

		// 初期始動
		TargetBadgeIndex = StartBadgeIndex;
		MoveVector = Vector2.zero;

		// 表示設定
		BulleteSprite.SetActive( true );
		// Starting in the Burst animation means Func_Burst first waits for it at the start badge
		// before the first leg.
		BulleteSprite.PlayAnimation( (int)eAnimID.Burst, true );
		BulleteSprite.SetShow( true );
		BulleteSprite.Priority = 46.9f;
		// 現在位置を画面位置に記録し表示
		ScreenPosition = BadgeToScreenPosition( TargetBadgeIndex );

		// SE再生
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_badge_push, inStartBadge.BadgeSprite.Position );

		// All four stacked badges are consumed by a single run.
		for( int i = 0; i < 4; i++ )
		{
			ParentPsychics.QuadrupleBadgeList[i].UsePsychics();
		}

		// 一度移動
		UpdatePosition();

		// ここまで来ると弾発射
		State.SetState( "Burst" );
	}

	/// <summary>
	/// タスク処理
	/// </summary>
	public override void UpdateTask()
	{
		// All four badges flash on every frame while the child runs.
		for( int i = 0; i < 4; i++ )
		{
			ParentPsychics.QuadrupleBadgeList[i].UseFlash();
		}

		// ステイト更新
		State.Update();
		// 位置更新
		UpdatePosition();
		// ダメージ表示
		PsychicUtility.DamageDisplay( ParentPsychics, DamageParam.eDamageID.BADGEFORMATION, ScreenPosition );
	}

	/// <summary>
	/// タスク終了処理
	/// </summary>
	public override void DoFinishTask()
	{
		IsProcessIdle = true;
		BulleteSprite.Hide( true );
		BulleteSprite.SetActive( false );
	}
}
