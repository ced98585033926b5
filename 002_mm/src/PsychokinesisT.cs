/*
 * Lets the player catch one or more objects and then tap a point to throw them there. Booting
 * needs a touched catchable object and an idle child among the eight PsychokinesisTChildTask
 * instances made up front. Each caught object gets its own child, which is added to the psychics
 * task manager. CatchWait moves straight to Catch. In Catch, taps on further objects add children,
 * a tap on empty ground sets TargetPosition, and when the timer runs out ThrowWait waits for that
 * tap. Wait shows the lock-on cursor until EntryChildNum is zero. Each child is built with a
 * reference to this task, whose public properties hold the throw target and flags.
 */
#define RELEASE

using UnityEngine;

public class PsychokinesisT : PsychicsBase {


	/// <summary>
	/// 使用する最大子タスク数　ランクＣの場合に使用する可能性あり
	/// </summary>
	private const int cPsychokinesisChildTaskMax = 8;


	/// <summary>
	/// バッジ[サイコキネシスＴ]のエフェクトで使用するスプライトの描画アニメID
	/// </summary>
	private enum eLockOnAnimID {
		LockOnStart = 38,								// ロックオン開始フレームのアニメID
		LockOn = 37,									// ロックオン中で描画するアニメID
	}



	/// <summary>
	/// 投げる時に指定の位置からのオフセットを持たせる
	/// </summary>
	private const float cTargetOffsetZ = 72;




	/// <summary>
	/// BattleCamera へ参照しやすいようにするプロパティ
	/// </summary>
	private BattleCamera BattleCameraObject {
		get;
		set;
	}


	/// <summary>
	/// 現在生きている子タスク数
	/// </summary>
	public int EntryChildNum {
		// This class only resets EntryChildNum in DoInitTask and tests it for zero to end the
		// task.
		get;
		set;
	}

	/// <summary>
	/// ターゲット位置指定時にキャンセルしたフラグ
	/// </summary>
	public bool IsCancel {
		get;
		set;
	}

	/// <summary>
	/// 投げる指定時に決定したフラグ
	/// </summary>
	public bool IsThrow {
		get;
		set;
	}


	/// <summary>
	/// 把持が始まるまでカウントするフレームカウンタ
	/// </summary>
	private float CatchStartFrame {
		get;
		set;
	}



	/// <summary>
	/// 投げる指定の位置
	/// </summary>
	public Vector2 TargetPosition {
		get;
		set;
	}

	/// <summary>
	/// 投げる指定時の高度
	/// </summary>
	public float TargetOffsetZ {
		get;
		set;
	}


	/// <summary>
	/// ターゲットになっているオブジェクトの参照
	/// </summary>
	private BattleObject TargetObject {
		get;
		set;
	}


	/// <summary>
	/// サイコキネシスＴを行うための子タスクリスト
	/// </summary>
	private PsychokinesisTChildTask[] mChildTaskList {
		get;
		set;
	}


	/// <summary>
	/// オブジェクトを狙っていることを表すロックオンカーソル
	/// </summary>
	private AnimSprite LockOnCursor {
		get;
		set;
	}


	/// <summary>
	/// コンストラクタ
	/// </summary>
	public PsychokinesisT( BattleBadge inParentBadge ) : base( "PsychokinesisT", inParentBadge ) {
		// 参照を調べておく
		BattleCameraObject = BattleCamera.GetBattleCamera;

		// サイコキネシスは浮くタイプのアクション
		PsychicAction = BattleBadge.eActionType.PSYCHICS_FLOAT;


		// 描画に必要なデータ群を生成
		SpritePrefab lBattlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo lPsychokinesisPrefab = lBattlePrefab.AddSpritePrefab( "Psychokinesis", "Player/psychics/BtlPsy_Psychokinesis" );
		ParentBadge.CreateBadgeSprite( lPsychokinesisPrefab );


		// ロックオンカーソルを生成しておく
		LockOnCursor = new AnimSprite( lBattlePrefab.CreateSprite( "Touch", Vector3.zero ) );
		LockOnCursor.Hide( true );
		LockOnCursor.SetActive( false );

		// 時間停止に登録
		BattleUtility.AddTimeStopSprite( LockOnCursor.Sprite );


		// 子タスク生成
		mChildTaskList = new PsychokinesisTChildTask[cPsychokinesisChildTaskMax];
		// At most eight objects can be held at once, one per child.
		for( int lCount = 0; lCount < cPsychokinesisChildTaskMax; lCount++ ) {
			mChildTaskList[lCount] = new PsychokinesisTChildTask( this, lPsychokinesisPrefab );
		}


		// 状態関数を登録
		State.Add( new StateFuncs.StateFuncBase( "CatchWait", Func_CatchWait ) );
		State.Add( new StateFuncs.StateFuncBase( "Catch", Func_Catch ) );
		State.Add( new StateFuncs.StateFuncBase( "ThrowWait", Func_ThrowWait ) );
		State.Add( new StateFuncs.StateFuncBase( "Wait", Func_Wait, Func_WaitInit ) );
	}


	/// <summary>
	///	テクスチャの開放
	/// </summary>
	public override void ReleaseTexture() {
		// 時間停止から外す
		BattleUtility.RemoveTimeStopSprite( LockOnCursor.Sprite );

		// ロックオンスプライトの破棄
		LockOnCursor.DeleteSprite();
		LockOnCursor = null;



		// The children's textures are released along with the cursor.
		foreach( PsychokinesisTChildTask lChildTask in mChildTaskList ) {
			lChildTask.ReleaseTexture();
		}

		// 子タスクの破棄
		mChildTaskList = null;
	}


	/// <summary>
	/// タスクが起動するかどうかを調べる
	/// </summary>
	public override bool GetIsBootPsychic( bool inIsBoot ) {
		// ターゲットとなるオブジェクトの参照を探しておく
		BattleObject lTouchObject = GetTouchObject();


		// ターゲットとなるオブジェクトの参照がない
		if( lTouchObject == null ) {
			return false;
		}

		// 把持できないオブジェクトとして登録されているのなら起動しない
		if(! PsychicUtility.IsCheckCatchObject( lTouchObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS ) ) {
			return false;
		}

		// 空いている子があるかを判定しておく
		bool lIsUsingChild = false;


		// 未使用かどうかの判定を行う
		foreach( PsychokinesisTChildTask lChild in mChildTaskList ) {
			// One idle child is enough to boot.
			if( lChild.IsProcessIdle == true ) {
				lIsUsingChild = true;
				break;
			}
		}


		// 空いている子がないのなら発動しないようにする
		if( ! lIsUsingChild ) {
			return false;
		}



		// ターゲットとなるオブジェクトの参照を取っておく
		if( inIsBoot ) {
			TargetObject = lTouchObject;
		}


		return true;
	}



	/// <summary>
	/// 優先度が設定されて処理開始する時に一度だけコールされる
	/// </summary>
	public override void DoInitTask() {
		// 通れたのなら発動フラグを立てて、アクションの種類を報告する
		PsychicsHandle = PlayerObject.SetUsePsychics();


		// フラッシュを報告
		ParentBadge.UseFlash();


		// The catch window lasts RankValue[0] frames' worth of seconds, for example 90 gives 1.5
		// s.
		CatchStartFrame = RankParam.RankValue[0] / 60f;


		// 位置指定ができる判定を切っておく
		IsThrow = false;
		IsCancel = false;


		// 現在生きている子タスク数を初期化
		EntryChildNum = 0;


		//	ターゲットになっているオブジェクトに子タスクを形成
		AddChildTask( TargetObject );


		// おなじオブジェクトでロックオンしてしまわないように、操作判定を終了
		PlayerObject.BattleTouch.ClearTouchObject();

		// カメラオブジェクトを最初のターゲットへ向けておく
		BattleCameraObject.AimCamera( TargetObject.DrawPosition );


		// 優先度を取った最初のフレームに指定してある状態へ遷移
		State.SetState( "CatchWait" );
	}

	/// <summary>
	/// 優先度が切られる時に一度だけコールされる
	/// </summary>
	public override void DoFinishTask() {
		TargetObject = null;


		// ロックオンカーソルを無効にする
		LockOnCursor.Hide( true );
		LockOnCursor.SetActive( false );


		// 発動フラグを戻して、アクションの種類を報告する
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
	}

	/// <summary>
	/// 正しいプロセスを通ったのなら毎フレーム呼ばれる
	/// </summary>
	public override void UpdateTask() {
		// The first frame, in CatchWait, is free. After that each frame spends 60 * deltaTime, and
		// the task ends with IsCancel set on a cancel or when UsePsychics returns exactly 0.
		if( State.GetStateName() != "CatchWait" ) {
			// キャンセルされたか、ＨＰが尽きたのなら
			if( GetIsCancelPsychics() || ParentBadge.UsePsychics(60 * Time.deltaTime) == 0f ) {
				IsCancel = true;

				// タッチ操作がなくなっていたら制御を終えておく
				RemoveTask();
				return;
			}
		}


		// 状態更新
		State.Update();
	}



#region 状態関数

	/// <summary>
	/// 子が操作可能になる状態なので、状態を切り替える
	/// </summary>
	private void Func_CatchWait() {
		// Catch 状態にする
		State.SetState( "Catch" );
	}



	/// <summary>
	/// つかんで投げる準備を行っている状態
	/// </summary>
	private void Func_Catch() {
		// 投げ指定までのタイマー処理
		CatchStartFrame -= Time.deltaTime;
		// When the catch window ends no more objects can be added. ThrowWait only waits for the
		// target tap.
		if( CatchStartFrame <= 0 ) {
			State.SetState( "ThrowWait" );
			return;
		}


		// タッチ操作とそれによる投げ、つかんでいるオブジェクトの追加判定
		if( PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.CLICK ) {
			Vector2 lTargetPosition = PlayerObject.BattleTouch.TouchToScreenPos;
			BattleCameraObject.AimCamera( lTargetPosition );


			// A tapped object goes through AddChildTask, which starts a child only if one is idle
			// and ProcessStart succeeds.
			BattleObject lTouchObject = GetTouchObject();

			// オブジェクトを新たにつかんだ判定
			if( lTouchObject != null ) {
				AddChildTask( lTouchObject );

				// つかんだら位置指定までのカウントをリセット
				CatchStartFrame = RankParam.RankValue[0] / 60f;
			}
			else {
				// 投げる指定の位置を指定
				TargetPosition = lTargetPosition;
				// Targets are given the same fixed height offset, 72, whether chosen in Catch or
				// in ThrowWait.
				TargetOffsetZ = cTargetOffsetZ;

				// 位置指定できたフラグを立てる
				IsThrow = true;

				// 待機状態へ遷移
				State.SetState( "Wait" );
				return;
			}
		}


		// 子オブジェクトの存在数を調べて、ゼロになっていたら終了
		if( EntryChildNum == 0 ) {
			// The task ends once no children remain.
			RemoveTask();
		}
	}



	/// <summary>
	/// 投げる指定をする状態
	/// </summary>
	private void Func_ThrowWait() {
		// クリックされたらその位置を投げる位置にする
		if( PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.CLICK ) {
			Vector2 lTargetPosition = PlayerObject.BattleTouch.TouchToScreenPos;
			BattleCameraObject.AimCamera( lTargetPosition );



			// 投げる指定の位置を指定
			TargetPosition = lTargetPosition;
			TargetOffsetZ = cTargetOffsetZ;

			// 投げる位置指定時点で位置は指定できた判定にする
			IsThrow = true;

			// 待機状態へ遷移
			State.SetState( "Wait" );
			return;
		}


		// 子オブジェクトの存在数を調べて、ゼロになっていたら終了
		if( EntryChildNum == 0 ) {
			RemoveTask();
		}
	}



	/// <summary>
	/// ターゲットロックオン後に待機する処理
	/// </summary>
	private void Func_WaitInit() {
		// ロックオンカーソル
		LockOnCursor.SetActive( true );
		// The start animation plays first, and Func_Wait switches to the steady LockOn animation
		// when it stops.
		LockOnCursor.PlayAnimation( (int)eLockOnAnimID.LockOnStart, true );
		LockOnCursor.SetShow( true );


		// ロックオンエフェクト座標位置設定
		UnityEngine.Vector3 lCalcPosition = CalcCamera.ScreenToGlobal( TargetPosition );

		// ロックオンのサウンドを鳴らす
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_psycokinesis03_03, lCalcPosition );


		// 表示する深さを指定
		lCalcPosition.z = 45;
		// The sound uses the computed position, and only the cursor is pushed to depth 45.
		LockOnCursor.transform.position = lCalcPosition;
	}

	/// <summary>
	/// ターゲットロックオン後に待機する処理
	/// </summary>
	private void Func_Wait() {
		// ロックオンカーソルアニメーション切り替え判定
		if(! LockOnCursor.IsAnimating() ) {
			LockOnCursor.PlayAnimation( (int)eLockOnAnimID.LockOn );
		}


		// 子オブジェクトの存在数を調べて、ゼロになっていたら終了
		if( EntryChildNum == 0 ) {
			RemoveTask();
		}
	}

#endregion



	/// <summary>
	/// 子タスクを加える
	/// </summary>
	private void AddChildTask( BattleObject inTargetObject ) {
		// 未使用の子を見つけだす
		foreach( PsychokinesisTChildTask lChildTask in mChildTaskList ) {
			// Only the first idle child is tried. If its ProcessStart fails the loop still stops,
			// so nothing is added.
			if( lChildTask.IsProcessIdle == true ) {
				// 子タスクの処理を開始して、開始できたら追加
				if( lChildTask.ProcessStart( inTargetObject ) ) {
					BattleManagerObject.PsychicsTaskManager.AddTask( lChildTask );
				}
				break;
			}
		}
	}

	/// <summary>
	/// タッチされたオブジェクトを取得する
	/// </summary>
	private BattleObject GetTouchObject() {
		BattleObject lObstacle = PlayerObject.BattleTouch.GetTouchObject( BattleObject.eBattleObjectType.OBSTACLE );
		BattleObject lThirdPerson = PlayerObject.BattleTouch.GetTouchObject( BattleObject.eBattleObjectType.ENEMY );


		// ランクが[Ｃ]以外の場合には、第３者をターゲット対象から外す
		if( ParentBadge.Param.PsychicsRank != BadgeParam.ePsychicsRank.C ) {
			// Enemies can be targets only at rank C.
			lThirdPerson = null;
		}


		// An obstacle is preferred when both are touched.
		if( lObstacle != null ) {
			return lObstacle;
		}
		else if( lThirdPerson != null ) {
			return lThirdPerson;
		}
		else {
			return null;
		}
	}

}
