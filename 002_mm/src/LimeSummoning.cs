/*
 * Summons a lime that drops from the battle camera's left edge toward the touched point, tries one
 * damage hit there and flies off again. Its position is kept as a horizontal x and a height above
 * the touched y. Each frame, after the state runs, UpdatePosition turns that into a drawn point
 * and a shadow on the ground line. The states run Fall, Attack, then either Hit and HitReturn or
 * straight to Return, which removes the task once the lime leaves the screen. A static flag allows
 * only one lime at a time, and it boots only on a click.
 */
using UnityEngine;

/*--ファイル概要---------------------------------------

ライム召喚サイキック

-----------------------------------------------------*/
/// <summary>
/// ライム召喚サイキック
/// </summary>
public class LimeSummoning : PsychicsBase
{
	/// <summary>
	/// アニメーションID
	/// </summary>
	private enum eAnimID
	{
		Fall,
		Return,
		Attack,
		AttackReturn,
	}

	/// <summary>
	/// Height above the ground line where the fall ends; cStartOffsetZ is the starting height and
	/// cFallLimit (12) the snap radius.
	/// </summary>
	private const float cTargetOffsetZ = 24.0f;
	private const float cStartOffsetZ = 96.0f;
	private const float cFallLimit = cTargetOffsetZ / 2.0f;
	/// <summary>
	/// Extra room past the screen's right edge before a returning lime is removed.
	/// </summary>
	private const float cCheckWidth = 192.0f;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="inParentBadge">親バッジハンドル</param>
	public LimeSummoning( BattleBadge inParentBadge ) : base( "LimeSummoning", inParentBadge )
	{
		IsBootSummoning = false;
		PsychicAction = BattleBadge.eActionType.PSYCHICS_SHOT;
		BattleCameraObject = BattleCamera.GetBattleCamera;

		// スプライトのプリロード
		SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo prefabInfo = prefab.AddSpritePrefab( "LimeSummoning", "Player/psychics/BtlPsy_Lime" );
		// バッジスプライト生成
		ParentBadge.CreateBadgeSprite( prefabInfo );

		// ライムスプライト初期化
		LimeSprite = new AnimSprite( prefabInfo.CreateSprite( Vector2.zero ) );
		LimeSprite.Hide( true );
		LimeSprite.SetActive( false );
		BattleUtility.AddTimeStopSprite( LimeSprite.Sprite );

		// 影生成
		Shadow = new ObjectShadow( ObjectShadow.eShadowSize.SMALL );
		Shadow.SetShow( false );

		// ステイトの追加
		State.Add( new StateFuncs.StateFuncBase( "Fall", Func_Fall ) );
		State.Add( new StateFuncs.StateFuncBase( "Attack", Func_Attack ) );
		State.Add( new StateFuncs.StateFuncBase( "Hit", Func_Hit ) );
		State.Add( new StateFuncs.StateFuncBase( "HitReturn", Func_HitReturn ) );
		State.Add( new StateFuncs.StateFuncBase( "Return", Func_Return ) );
	}

	/// <summary>
	/// 召喚起動フラグ
	/// </summary>
	private static bool IsBootSummoning
	{
		// Static, so across all instances only one lime can be out at a time; set in DoInitTask
		// and cleared in DoFinishTask.
		get; set;
	}

	/// <summary>
	/// バトルカメラ
	/// </summary>
	private BattleCamera BattleCameraObject
	{
		get; set;
	}

	/// <summary>
	/// 目的位置
	/// </summary>
	private Vector2 TargetPosition
	{
		get; set;
	}

	/// <summary>
	/// 目的Zオフセット
	/// </summary>
	private float TargetZOffset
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
	/// 開始位置Y
	/// </summary>
	private float PositionY
	{
		// The ground line is the touched y; ScreenPosition.y is a height above it, and the lime is
		// drawn at PositionY minus that height.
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
	/// 速度
	/// </summary>
	private float Speed
	{
		get; set;
	}

	/// <summary>
	/// ライムスプライト
	/// </summary>
	private AnimSprite LimeSprite
	{
		get; set;
	}

	/// <summary>
	/// 影スプライト
	/// </summary>
	private ObjectShadow Shadow
	{
		get; set;
	}

	/// <summary>
	/// SE再生管理
	/// </summary>
	private bool IsPlaySE
	{
		get; set;
	}

	/// <summary>
	/// テクスチャ開放
	/// </summary>
	public override void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite( LimeSprite.Sprite );
		LimeSprite.DeleteSprite();
		LimeSprite = null;
		Shadow.ReleaseShadow();
		Shadow = null;
	}

	/// <summary>
	/// 落下ステイト
	/// </summary>
	private void Func_Fall()
	{
		Vector2 preDistance = TargetPosition - ScreenPosition;

		// 移動進行
		Vector2 attacMove = MoveVector * ( Speed * 60.0f * Time.deltaTime );
		// Arrival happens within 12 units or when this frame's step would reach past the target.
		// The lime then snaps to the target, so Attack always sees the exact target height.
		if( preDistance.sqrMagnitude <= cFallLimit * cFallLimit || preDistance.magnitude <= attacMove.magnitude )
		{
			ScreenPosition = TargetPosition;
			State.SetState( "Attack" );
		}
		else
		{
			ScreenPosition += attacMove;
		}

		// The flight sound plays once, on the first frame the lime is inside the display;
		// DoInitTask resets IsPlaySE.
		if( IsPlaySE == false && ! PsychicUtility.IsCheckDisplayOut( ScreenPosition, 0.0f ) )
		{
			IsPlaySE = true;
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_rhyme_fly01_02, LimeSprite.Position );
		}
	}

	/// <summary>
	/// アタックステイト
	/// </summary>
	private void Func_Attack()
	{
		Vector2 temp = new Vector2( ScreenPosition.x ,PositionY);
		Vector2 pos = new Vector2(temp.x, temp.y);
		float height = ScreenPosition.y;
		// The damage point is on the ground line at the lime's x, with the current height (24
		// after the fall) passed separately; it is tested once per entry into Attack.
		BattleDamage.eResult tempResult = PsychicUtility.DamageLocate( this, DamageParam.eDamageID.LIME_T, pos, height );

		// ダメージ判定同時にモーションに対するステイト移行
		if( tempResult == BattleDamage.eResult.HIT )
		{
			LimeSprite.PlayAnimation( (int)eAnimID.Attack );

			State.SetState( "Hit" );
		}
		else
		{
			// Negating y turns the descent into a climb and keeps the horizontal direction, so
			// (0.9, -0.2) becomes (0.9, 0.2).
			Vector2 tvttemp = new Vector2( MoveVector.x,- MoveVector.y);
			MoveVector = tvttemp;
			LimeSprite.PlayAnimation( (int)eAnimID.Return );
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_rhyme_fly01_03, LimeSprite.Position );
			State.SetState( "Return" );
		}
	}

	/// <summary>
	/// ヒットステイト
	/// </summary>
	private void Func_Hit()
	{
		// Waits for the Attack animation, then plays AttackReturn; HitReturn waits for that before
		// flying off the same way a miss does.
		if( LimeSprite.IsAnimating() == false )
		{
			LimeSprite.PlayAnimation( (int)eAnimID.AttackReturn );

			State.SetState( "HitReturn" );
		}
	}

	/// <summary>
	/// ヒットリターンステイト
	/// </summary>
	private void Func_HitReturn()
	{
		if( LimeSprite.IsAnimating() == false )
		{
			Vector2 tvttemp = new Vector2(MoveVector.x , -MoveVector.y);
			MoveVector = tvttemp;
			LimeSprite.PlayAnimation( (int)eAnimID.Return );
			BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_rhyme_fly01_03, LimeSprite.Position );

			State.SetState( "Return" );
		}
	}

	/// <summary>
	/// 帰還ステイト
	/// </summary>
	private void Func_Return()
	{
		// 移動進行
		ScreenPosition += MoveVector * ( Speed * 60.0f * Time.deltaTime );

		// 消滅判定
		Vector2 temp = new Vector2(ScreenPosition.x,-ScreenPosition.y);
		// Uses the same drawn position as UpdatePosition; the task is removed once the lime is 192
		// units past the right edge or its drawn y goes below screenRect.yMin.
		temp.y += PositionY;
		Rect screenRect = BattleField.GetBattleField.GetScreenRect();
		if( screenRect.xMax + cCheckWidth < temp.x || screenRect.yMin > temp.y )
		{
			RemoveTask();
		}
	}

	/// <summary>
	/// タスク処理
	/// </summary>
	public override void UpdateTask()
	{
		// ステイト更新
		State.Update();

		// 位置更新
		UpdatePosition();
	}

	/// <summary>
	/// 位置更新
	/// </summary>
	private void UpdatePosition()
	{
		// 描画位置=本体
		Vector2 temp = new Vector2(ScreenPosition.x,-ScreenPosition.y);
		temp.y += PositionY;
		Vector2 drawPosition = new Vector2(temp.x, temp.y);
		// Priority follows the drawn point, set a hair below an object's value at the same point.
		LimeSprite.Priority = BattleObject.CalcDrawPriority( drawPosition ) - 0.0001f;
		LimeSprite.transform.position = CalcCamera.ScreenToGlobal( drawPosition, LimeSprite.Priority );
		// 影は画面下で固定
		temp = new Vector2( drawPosition.x, PositionY );
		// The shadow stays on the ground line at the lime's x, whatever its height.
		Shadow.UpdateShadow( temp );
	}

	/// <summary>
	/// タスク初期化
	/// </summary>
	public override void DoInitTask()
	{
		// 始動
		IsBootSummoning = true;
		PsychicsHandle = PlayerObject.SetUsePsychics();

		// プレイヤーランク取得
		Speed = RankParam.RankValue[0] * 3.0f;

		// 初期位置セット
		TargetPosition = PlayerObject.BattleTouch.TouchToScreenPos;
		// PositionY keeps the touched y as the ground line; Speed above is applied per 1/60 s
		// through 60 * Time.deltaTime in both flight states.
		PositionY = TargetPosition.y;
		Vector2 tempStartPosition = TargetPosition;
		tempStartPosition.x = BattleCameraObject.CameraDrawRect.xMin;
		tempStartPosition.y = cStartOffsetZ;
		ScreenPosition = tempStartPosition;
		Vector2 tempVector = TargetPosition;
		tempVector.y = cTargetOffsetZ;
		TargetPosition = tempVector;
		// Example: a touch at (400, 300) gives PositionY 300, start (CameraDrawRect.xMin, 96) and
		// target (400, 24), so the lime is first drawn at y 204 and lands drawn at y 276; the
		// normalized vector fixes the fall direction.
		MoveVector = TargetPosition - ScreenPosition;
		MoveVector = MoveVector.normalized;

		// ライム表示
		LimeSprite.SetActive( true );
		LimeSprite.SetShow( true );
		LimeSprite.PlayAnimation( (int)eAnimID.Fall, true );
		// 影表示
		Shadow.SetShow( true );
		// 位置設定
		UpdatePosition();

		PlayerObject.SetLookDir( PlayerObject.BattleTouch.TouchToScreenPos );
		ParentBadge.UseFlash();
		// The parent badge is consumed at boot, before any hit is known.
		ParentBadge.UsePsychics();

		// SE再生
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_rhyme_fly01_01, LimeSprite.Position );
		IsPlaySE = false;

		// 落下ステイトへ移行
		State.SetState( "Fall" );
	}

	/// <summary>
	/// タスク終了処理
	/// </summary>
	public override void DoFinishTask()
	{
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
		LimeSprite.Hide( true );
		LimeSprite.SetActive( false );

		// 影非表示
		Shadow.SetShow( false );

		IsBootSummoning = false;
	}

	/// <summary>
	/// サイキック起動チェック
	/// </summary>
	/// <param name="inIsBoot">起動フラグ</param>
	/// <returns>起動の場合はtrue</returns>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// フラグが立っているか
		if( IsBootSummoning == true )
		{
			// Only a click boots it, and never while another lime is out.
			return false;
		}

		// クリック時のみ起動
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.CLICK )
		{
			return false;
		}

		return true;
	}
}
