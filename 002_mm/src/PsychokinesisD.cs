/*
 * Lets the player drag a touched object around the screen, hold it in the air and damage with it
 * while it moves fast. GetIsBootPsychic checks the current drag touch and, when booting, stores
 * the object in mDragObject. DoInitTask then shows the touch effect and enters Catch. The states
 * run in order: Catch shakes and lifts the object, Stay holds it until the finger moves far
 * enough, Move makes it follow the finger and builds throw power, and Clip slides it back inside
 * the field when it is let go outside. UpdateTask spends psychic power every frame outside Clip
 * and ends the task on release, on lost grip or when power runs out.
 */
#define RELEASE

public class PsychokinesisD : PsychicsBase {


	/// <summary>
	/// 把持キー
	/// </summary>
	private const float cCatchFrame = 10f / 60;

	/// <summary>
	/// 移動キー
	/// </summary>
	private const float cMoveFrame = 10f / 60;

	/// <summary>
	/// クリップキー
	/// </summary>
	private const float cClipFrame = 16f / 60;


	/// <summary>
	/// 把持する時に、画面の見た目と食い違う距離
	/// </summary>
	private const float cCatchOffsetZ = 72;

	/// <summary>
	/// cStayという状態からcMoveという状態まで切り替わる距離の閾値を指定。
	/// sqrtを処理するのは重いので、
	/// 距離を調べる時は閾値とベクトルの長さをそれぞれ２乗して比較する。
	/// </summary>
	private const float cStayToHoldMoveLenght = 12;



	/// <summary>
	/// 上に行き過ぎたオブジェクトを消す時の余白
	/// </summary>
	private const float cClipUpperMargin = 96;



	/// <summary>
	/// 投げるパワーを減らす時の係数
	/// </summary>
	private const float cReduceThrowPower = 1f / 60;

	/// <summary>
	/// 投げるパワーを増やす時の係数
	/// </summary>
	private const float cThrowPowerCoefficient = 0.1f;

	/// <summary>
	/// 投げるパワーの最大値
	/// </summary>
	private const float cThrowPowerMax = 5.0f;

	/// <summary>
	/// 敵にダメージを与えるのに必要な投げるパワーの値
	/// </summary>
	private const float cThrowPowerAttack = 1.0f;


	/// <summary>
	/// バッジ[サイコキネシスＤ]のエフェクトで使用するスプライトの描画アニメID
	/// </summary>
	private enum eAnimID {
		Front = 1,										// [前景]オブジェクトを包むエフェクトを表示する
		Back = 0,										// [後景]オブジェクトを包むエフェクトを表示する

		Drag_AbleAnim = 35,								// ドラッグ操作ができるタイミングのアニメ
	}



	/// <summary>
	/// 前景エフェクト
	/// </summary>
	private AnimSprite mFrontEffect = null;

	/// <summary>
	/// 後景エフェクト
	/// </summary>
	private AnimSprite mBackEffect = null;

	/// <summary>
	/// 触れたエフェクト
	/// </summary>
	private AnimSprite mTouchEffect = null;



	/// <summary>
	/// ドラッグしているオブジェクト
	/// </summary>
	private BattleObject mDragObject = null;

	/// <summary>
	/// 汎用的タイマー
	/// </summary>
	private float mTimer = 0;

	/// <summary>
	/// 目標位置
	/// </summary>
	private UnityEngine.Vector2 mAimPosition;

	/// <summary>
	/// 目標へのベクトル
	/// </summary>
	private UnityEngine.Vector2 mAimVector;

	/// <summary>
	/// タッチ状態が正常
	/// </summary>
	private bool mIsDragFix = false;



	/// <summary>
	/// Throw power built up in Move. Func_MoveInit resets it to 0, Move keeps it within
	/// 0..cThrowPowerMax, and above cThrowPowerAttack the dragged object deals damage.
	/// </summary>
	private float mThrowPower;


	/// <summary>
	/// BattleCameraへ参照しやすいようにするプロパティ
	/// </summary>
	private BattleCamera BattleCameraObject {
		get;
		set;
	}


	/// <summary>
	/// コンストラクタ
	/// </summary>
	public PsychokinesisD( BattleBadge inParentBadge ) : base( "PsychokinesisD", inParentBadge ) {
		// 参照を調べておく
		BattleCameraObject = BattleCamera.GetBattleCamera;

		// サイコキネシスは浮くタイプのアクション
		PsychicAction = BattleBadge.eActionType.PSYCHICS_FLOAT;


		// 描画に必要なデータ群を生成
		SpritePrefab lBattlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo lPsychokinesisPrefab = lBattlePrefab.AddSpritePrefab( "Psychokinesis", "Player/psychics/BtlPsy_Psychokinesis" );
		ParentBadge.CreateBadgeSprite( lPsychokinesisPrefab );

		// エフェクトを生成
		mFrontEffect = new AnimSprite( lPsychokinesisPrefab.CreateSprite( UnityEngine.Vector2.zero ) );
		mBackEffect = new AnimSprite( lPsychokinesisPrefab.CreateSprite( UnityEngine.Vector2.zero ) );
		// Both effects start hidden and inactive. Func_Stay_Init shows them and DoFinishTask hides
		// them again.
		mFrontEffect.Hide( true );
		mBackEffect.Hide( true );
		mFrontEffect.SetActive( false );
		mBackEffect.SetActive( false );

		// 時間停止に登録
		BattleUtility.AddTimeStopSprite( mFrontEffect.Sprite );
		BattleUtility.AddTimeStopSprite( mBackEffect.Sprite );


		// タッチエフェクトを生成
		mTouchEffect = new AnimSprite( lBattlePrefab.CreateSprite( "Touch", UnityEngine.Vector3.zero ) );
		// The touch marker is drawn at double size in x and y.
		mTouchEffect.transform.localScale = new UnityEngine.Vector3( 2, 2, 1 );
		mTouchEffect.Hide( true );
		mTouchEffect.SetActive( false );

		// 時間停止に登録
		BattleUtility.AddTimeStopSprite( mTouchEffect.Sprite );



		// 状態関数を登録
		State.Add( new StateFuncs.StateFuncBase( "Catch", Func_Catch ) );
		State.Add( new StateFuncs.StateFuncBase( "Stay", Func_Stay, Func_Stay_Init ) );
		State.Add( new StateFuncs.StateFuncBase( "Move", Func_Move, Func_MoveInit ) );
		State.Add( new StateFuncs.StateFuncBase( "Clip", Func_Clip, Func_ClipInit ) );
	}


	/// <summary>
	///	テクスチャの開放
	/// </summary>
	public override void ReleaseTexture() {
		// 時間停止から外す
		BattleUtility.RemoveTimeStopSprite( mFrontEffect.Sprite );

		// エフェクトの破棄
		mFrontEffect.DeleteSprite();
		// ReleaseTexture leaves the effect fields null, so it has to come after the last
		// UpdateTask or DoFinishTask that uses them.
		mFrontEffect = null;


		// 時間停止から外す
		BattleUtility.RemoveTimeStopSprite( mBackEffect.Sprite );

		// エフェクトの破棄
		mBackEffect.DeleteSprite();
		mBackEffect = null;


		// 時間停止から外す
		BattleUtility.RemoveTimeStopSprite( mTouchEffect.Sprite );

		// タッチエフェクトの破棄
		mTouchEffect.DeleteSprite();
		mTouchEffect = null;

	}


	/// <summary>
	/// タスクが起動するかどうかを調べる
	/// </summary>
	public override bool GetIsBootPsychic( bool inIsBoot ) {
		// タッチから起動するタイプのため、タッチコマンドがドラッグ以外の場合には起動しない
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG ) {
			// Only the DRAG touch command can boot this psychic.
			return false;
		}

		// 操作しているのがプレイヤーの場合には起動しない
		if( PlayerObject.BattleTouch.GetIsTouchPlayer() ) {
			return false;
		}

		// ドラッグのターゲットオブジェクトの存在判定
		BattleObject lTouchObject = PlayerObject.BattleTouch.TouchCurrentObject;
		if( lTouchObject == null ) {
			return false;
		}

		// タッチ開始時に当たったオブジェクトと違うのなら起動しない
		if( lTouchObject != PlayerObject.BattleTouch.TouchTriggerObject ) {
			// The object under the finger now must be the one hit when the touch began, so sliding
			// onto an object from elsewhere does not catch it.
			return false;
		}


		// ランクが[Ｃ]以外の場合には、障害物しか動かせない制限が付く
		if( ParentBadge.Param.PsychicsRank != BadgeParam.ePsychicsRank.C &&
			lTouchObject.Type != BattleObject.eBattleObjectType.OBSTACLE ) {
			// At rank C any catchable object can be moved. At other ranks only OBSTACLE objects
			// can.
			return false;
		}


		// つかめないオブジェクトは発動しない
		if(! PsychicUtility.IsCheckCatchObject( lTouchObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS ) ) {
			return false;
		}


		// すべてのチェックをクリアしたのなら、ブートさせる
		if( inIsBoot ) {
			mDragObject = PlayerObject.BattleTouch.TouchCurrentObject;
		}
		return true;
	}


	/// <summary>
	/// 補正を行ったタッチ座標を求める
	/// </summary>
	private UnityEngine.Vector2 GetConvTouchPosition() {
		UnityEngine.Vector2 lTouchPosition = PlayerObject.BattleTouch.TouchToScreenPos;

		// オブジェクトを指で隠している分、上にずらす(ずらし幅にも頑張った式が入っている)
		lTouchPosition.y -= ( -mDragObject.Height + PlayerObject.BattleTouch.ObjectDepth ) / 2;
		return lTouchPosition;
	}



#region State

	/// <summary>
	/// オブジェクトを把持する
	/// </summary>
	private void Func_Catch() {
		// タッチコマンドがドラッグでない
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG ) {
			// 把持を開始したオブジェクトをドロップさせる
			PsychicUtility.ReleaseCatchObject( mDragObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS );

			RemoveTask();
			return;
		}

		// 最初のフレームの場合には、把持を開始して、定位置をポインタのいる位置にする
		if( mTimer <= 0 ) {
			// 把持を行おうとして、優先順位が負けたのならキャンセルする
			if(! PsychicUtility.SetCatchObject( mDragObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS ) ) {
				RemoveTask();
				return;
			}

			mAimPosition = mDragObject.ScreenPosition;

			mTimer = cCatchFrame;
		}


		// 第１キー：３Ｄ表記を無視して、画面上での描画位置を定位置から揺らす (タイマ－が残っているのなら)
		if( mTimer > 0 ) {
			UnityEngine.Vector2 lOffset = mAimPosition;
			// The x offset is +4 while State.Count % 4 is 0 or 1 and -4 while it is 2 or 3, so the
			// object jitters around mAimPosition every two counts.
			if( ( State.Count % 4 ) <= 1 ) {
				lOffset.x += 4;
			}
			else {
				lOffset.x -= 4;
			}
			mDragObject.ScreenPosition = lOffset;



			// 第２キー：オブジェクトのＬｅｖｅｌを画面に対して平行になるように、かつ手前に浮くようにオフセットをかける
			mDragObject.ZOffset += cCatchOffsetZ * 6 * UnityEngine.Time.deltaTime;


			// 重力の影響化を抜ける
			mDragObject.Gravity = 0;


			// タイマーを経過させておく (時間にしないとフレームレートが変わった時に困るため)
			mTimer -= 1 * UnityEngine.Time.deltaTime;
		}


		// 第３キー：元々の表示とは違った位置への移動を終えて、定位置に戻していたら移動状態に遷移
		if( mTimer <= 0 ) {
			// The last Catch frame still leaves the object 4 to one side. Stay puts it back on
			// mAimPosition.
			State.SetState( "Stay" );
		}
	}



	/// <summary>
	/// オブジェクトを把持して留めている状態
	/// </summary>
	private void Func_Stay_Init() {
		// 前景エフェクトを有効にする
		mFrontEffect.SetActive( true );
		mFrontEffect.PlayAnimation( (int)eAnimID.Front, true );
		mFrontEffect.SetShow( true );

		// 後景エフェクトを有効にする
		mBackEffect.SetActive( true );
		mBackEffect.PlayAnimation( (int)eAnimID.Back, true );
		mBackEffect.SetShow( true );
	}

	/// <summary>
	/// オブジェクトを把持して留めている状態
	/// </summary>
	private void Func_Stay() {
		// タッチコマンドがドラッグでない
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG ) {
			// 把持を開始したオブジェクトをドロップさせる
			PsychicUtility.ReleaseCatchObject( mDragObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS );

			RemoveTask();
			return;
		}

		// オブジェクトを定位置に留める
		mDragObject.ScreenPosition = mAimPosition;
		mDragObject.ZOffset = cCatchOffsetZ;


		// オブジェクトの重力を切る
		mDragObject.Gravity = 0;

		// 触れた座標と直近タッチポイントから動かそうとしている判定
		if( PlayerObject.BattleTouch.TriggerScreenVector.sqrMagnitude >= cStayToHoldMoveLenght * cStayToHoldMoveLenght ) {
			State.SetState( "Move" );
		}
	}



	/// <summary>
	/// 動かしている時の状態
	/// </summary>
	private void Func_MoveInit() {
		// フィックス状態を初期化
		mIsDragFix = false;

		// mTimer is reused here as the length of the smoothed follow at the start of Move, 10/60
		// s.
		mTimer = cMoveFrame;

		// 投げる時のパワーを初期化する
		mThrowPower = 0;
	}

	/// <summary>
	/// 動かしている時の状態
	/// </summary>
	private void Func_Move() {
		// This is the position before this frame's move. It decides whether the release happened
		// outside the field.
		UnityEngine.Vector2 lBeforePosition = mDragObject.DrawPosition;

		// DRAG and RUB both keep the object in hand. Any other command counts as letting go.
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG &&
			PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.RUB ) {

			// フィールドからはみ出して放されたのなら、クリップ用の新しい状態に遷移
			if( BattleField.GetBattleField.IsFieldOver( lBeforePosition, mDragObject.Thick, mDragObject.Thick / 2 ) ) {
				State.SetState( "Clip" );
			}
			else {
				// 把持を開始したオブジェクトをドロップさせる
				PsychicUtility.ReleaseCatchObject( mDragObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS );

				RemoveTask();
				return;
			}
		}

		// タッチコマンドがドラッグの場合の処理
		UnityEngine.Vector2 lTouchPosition = GetConvTouchPosition();

		// 最初のフレームの場合には、補正を掛けた移動を行って、違和感を解消する
		mTimer -= UnityEngine.Time.deltaTime;
		if( mTimer > 0 ) {
			UnityEngine.Vector2 lDis = lTouchPosition - mDragObject.ScreenPosition;
			// During smoothing the object covers 6 * deltaTime of the gap to the finger. At 60 fps
			// that is one tenth, so a 100 px gap closes by 10 px this frame.
			lTouchPosition = mDragObject.ScreenPosition + lDis * 6 * UnityEngine.Time.deltaTime;
		}
		else {
			// Once smoothing is over the drag counts as settled, and only then can IsUpperClipFree
			// drop the object.
			mIsDragFix = true;
		}


		// オブジェクトをポインタの位置へ移動させる。速度の上限値はない。
		mDragObject.ScreenPosition = lTouchPosition;
		mDragObject.ZOffset = cCatchOffsetZ;
		mDragObject.Gravity = 0;


		// プレイヤーの向きを変える
		PlayerObject.SetLookDir( lTouchPosition );

		// カメラをポインタへ寄せる
		BattleCameraObject.AimCamera( lTouchPosition );


		// オブジェクトがフィールドの上に行ってしまっている
		if( BattleField.GetBattleField.IsFieldOverMoveUp( mDragObject.ScreenPosition, mDragObject.Thick / 2 ) ) {
			// 上に行き過ぎないようにクリップする
			mDragObject.ScreenPosition = BattleField.GetBattleField.ClipObjectVertical( mDragObject.ScreenPosition, mDragObject.Thick / 2 );

			// クリップ時の上が開いている判定
			if( IsUpperClipFree() ) {
				// 把持を開始したオブジェクトをドロップさせる
				PsychicUtility.ReleaseCatchObject( mDragObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS );

				RemoveTask();
				return;
			}
		}

		// 減る分のパワーを減らす
		mThrowPower -= ( 1 / cReduceThrowPower ) * UnityEngine.Time.deltaTime;
		if( mThrowPower < 0 ) {
			mThrowPower = 0;
		}

		// 増える分のパワーを増やす
		mThrowPower += PlayerObject.BattleTouch.DragVector.magnitude * cThrowPowerCoefficient;
		// Example: power 3 decays to 2 at 1/60 s, and a drag of 5 adds 0.5, giving 2.5. A drag of
		// 40 would add 4 and be capped at 5.
		if( mThrowPower > cThrowPowerMax ) {
			mThrowPower = cThrowPowerMax;
		}

		// ダメージを与えるだけのパワーが溜まっていればダメージを与える
		if( mThrowPower > cThrowPowerAttack ) {
			// Damage is requested on every frame that power stays above 1, not once per throw.
			PsychicUtility.DamagePhysics( this, mDragObject, DamageParam.eDamageID.PHYCOKINESIS_D );
		}
	}



	/// <summary>
	/// フィールドの外にクリップさせる時の状態
	/// </summary>
	private void Func_ClipInit() {
		mTimer = cClipFrame;

		// The target is the nearest allowed spot for an object of size (Thick, Thick / 2).
		// mAimVector is the whole distance to cover during Clip.
		mAimPosition = BattleField.GetBattleField.ClipObjectPosition( mDragObject.ScreenPosition, new UnityEngine.Vector2( mDragObject.Thick, mDragObject.Thick / 2 ) );
		mAimVector = mAimPosition - mDragObject.ScreenPosition;
	}

	/// <summary>
	/// フィールドの外にクリップさせる時の状態
	/// </summary>
	private void Func_Clip() {
		// タイマーを経過させる
		mTimer -= UnityEngine.Time.deltaTime;


		// 外に出ないように移動させる
		mDragObject.ScreenPosition += mAimVector * ( 1 / cClipFrame ) * UnityEngine.Time.deltaTime;

		// 時間が過ぎたのならオブジェクトを投げる
		if( mTimer <= 0 ) {
			// Each frame moves mAimVector / cClipFrame * deltaTime. Over 16/60 s that adds up to
			// about mAimVector, for example 2 px per frame over 16 frames for (0, -32) at 60 fps.
			// Snapping to mAimPosition removes what deltaTime leaves over.
			mDragObject.ScreenPosition = mAimPosition;

			// 把持を開始したオブジェクトをドロップさせる
			PsychicUtility.ReleaseCatchObject( mDragObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS );

			RemoveTask();
		}
	}


	/// <summary>
	/// クリップ時の上が開いている判定
	/// </summary>
	private bool IsUpperClipFree() {
		// Stays false unless the drag has settled and the finger is far enough below the object.
		bool lIsUpperClipFree = false;


		// タッチ移動がフィックスしている時だけ判定を行う
		if( mIsDragFix ) {
			// タッチ座標を取得する
			UnityEngine.Vector2 lTouchPosition = GetConvTouchPosition();


			// オブジェクトの枠の下のラインと、掴んでいるすぐ下にある指との距離が一定以上なら上が開いている判定
			if( ( mDragObject.DrawPosition.y - mDragObject.Height - cClipUpperMargin ) > lTouchPosition.y ) {
				// Example: DrawPosition.y 400 and Height 50 give 400 - 50 - 96 = 254, so a finger
				// at y 200 counts as free above.
				return true;
			}
		}


		return lIsUpperClipFree;
	}

#endregion State


	/// <summary>
	/// 正しいプロセスを通ったのなら毎フレーム呼ばれる
	/// </summary>
	public override void UpdateTask() {
		// クリップ状態ではない
		if( State.GetStateName() != "Clip" ) {
			// つかんだ状態から離したのならキャンセル
			if( GetIsCancelPsychics() ) {
				// Clip is exempt so the object can finish sliding back after the finger is lifted.
				PsychicUtility.ReleaseCatchObject( mDragObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS );

				RemoveTask();
				return;
			}
			else {			// つかみ続けている場合には、HPを消費させる
				ParentBadge.UseFlash();

				// Power is spent at 60 units per second, one per frame at 60 fps. A result of 0 or
				// less ends the task.
				float lRes = ParentBadge.UsePsychics( 60 * UnityEngine.Time.deltaTime );

				// ＨＰ消費の結果、ＨＰが尽きた場合にはエフェクトつきでオーラを終了させる
				if( lRes <= 0 ) {
					PsychicUtility.ReleaseCatchObject( mDragObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS );

					RemoveTask();
					return;
				}
			}
		}


		// 把持に失敗したら、キャンセルさせる
		if( State.GetStateName() != "Catch" &&
			! PsychicUtility.IsCatchObject( mDragObject, PsychicUtility.ePsychicCatchPriority.PSYCHOKINESIS ) ) {
			// Catch is exempt because SetCatchObject only runs on Catch's first frame. From then
			// on, losing the claim ends the task.
			RemoveTask();
			return;
		}



		// 状態更新
		State.Update();


		// If a state removed the task this frame, the effects are not moved again.
		if( ! IsFinish ) {
			// エフェクト位置を描画中のオブジェクトの後ろに調整
			if( mFrontEffect.IsShow() ) {
				UnityEngine.Vector2 lScreenPosition = mDragObject.DrawPosition;
				lScreenPosition.y += mDragObject.MarkOffset.y;	// 頂点座標の原点位置はスプライトの中心なので頂点まで上にずらす

				// 前景エフェクトはオブジェクトの手前に表示
				mFrontEffect.Priority = mDragObject.Priority - 0.0002f;

				// 後景エフェクトはオブジェクトの後ろに表示(プレイヤーよりは手前に)
				mBackEffect.Priority = mDragObject.Priority - 0.0001f;



				// Each effect's Priority doubles as the depth passed to ScreenToGlobal.
				mFrontEffect.transform.position = CalcCamera.ScreenToGlobal( lScreenPosition, mFrontEffect.Priority );
				mBackEffect.transform.position = CalcCamera.ScreenToGlobal( lScreenPosition, mBackEffect.Priority );


				// アニメーションが停止していたら再生
				if(! mFrontEffect.IsAnimating() ) {
					// The sound plays again each time the front animation has stopped and is
					// restarted.
					BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_psycokinesis02, mFrontEffect.Position);
					mFrontEffect.PlayAnimation( (int)eAnimID.Front, true );
				}
			}
		}
	}

	/// <summary>
	/// 優先度が設定されて処理開始する時に一度だけコールされる
	/// </summary>
	public override void DoInitTask() {
		// 通れたのなら発動フラグを立てて、アクションの種類を報告する
		PsychicsHandle = PlayerObject.SetUsePsychics();

		// タッチエフェクト準備
		mTouchEffect.SetActive( true );
		mTouchEffect.PlayAnimation( (int)eAnimID.Drag_AbleAnim, true );
		mTouchEffect.SetShow( true );

		// エフェクト表記位置設定
		UnityEngine.Vector3 lCalcPosition = CalcCamera.ScreenToGlobal( PlayerObject.BattleTouch.TouchToScreenPos );
		// The touch marker uses a fixed depth of 45.
		lCalcPosition.z = 45;
		mTouchEffect.transform.position = lCalcPosition;


		// Zero marks the first Catch frame, see Func_Catch.
		mTimer = 0;

		// まずは把持状態へ遷移で
		State.SetState( "Catch" );
	}

	/// <summary>
	/// 優先度が切られる時に一度だけコールされる
	/// </summary>
	public override void DoFinishTask() {
		// 掴んでいたオブジェクトの参照の参照を切る
		mDragObject = null;

		// 掴んだ判定を削除する
		PlayerObject.BattleTouch.ClearTouchObject();

		// エフェクトの演出を終える
		mFrontEffect.Hide( true );
		mFrontEffect.SetActive( false );
		mBackEffect.Hide( true );
		mBackEffect.SetActive( false );



		// 発動フラグを戻して、アクションの種類を報告する
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
	}

}
