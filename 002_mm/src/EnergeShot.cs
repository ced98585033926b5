/*
 * A psychic shot skill that fires bullets when the player slashes. The constructor picks a
 * parameter row by the badge's psychics rank, builds a fixed pool of bullet child tasks and a
 * muzzle-flash sprite, and registers the Start, Main and End states. DoInitTask takes the player's
 * psychics handle and arms the Start countdown, and UpdateTask then runs the state machine and the
 * flash every frame. Each shot goes through ShotProcess, which launches idle pooled bullets, shows
 * the flash and spends psychic energy. Main keeps the skill alive for 0.5 s after each shot,
 * either for another slash or, on semi-auto rows, for up to two automatic follow-ups. Thunder
 * bullets split into two more bullets through a delegate.
 */
using UnityEngine;

public class EnergeShot : PsychicsBase
{
	//----------------------------------------
	/// エネルゲシュートの情報
	//----------------------------------------
	public class EnergeShotParam
	{
		/// <summary>
		/// Each row sets the bullet type, the number of bullets one shot launches, whether they
		/// pierce, whether the fan rotation in ShotProcess is skipped (IsRandomWay), and whether
		/// Main fires automatic follow-up shots.
		/// </summary>
		public EnergeShotParam( BulleteShotChild.eBulleteType inType,
		                        int		 inShotNum,
		                        bool	 inIsThrough,
		                        bool	 inIsRandomWay,
		                        bool	 inIsSemiAuto )
		{
			Type = inType;
			ShotNum = inShotNum;
			IsThrough = inIsThrough;
			IsRandomWay = inIsRandomWay;
			IsSemiAuto = inIsSemiAuto;
		}
		//拡散ショットの種類
		public BulleteShotChild.eBulleteType	Type{set; get;}
		//ショットを貫通させるか
		public bool		IsThrough{set; get;}
		//ショットの射出数
		public int		ShotNum{set; get;}
		//ランダム射撃かどうか
		public bool		IsRandomWay{set; get;}
		//半自動ショットをするかどうか
		public bool		IsSemiAuto{set; get;}
	};

	//----------------------------------------
	//定数
	//----------------------------------------
	//拡散ショットの生成上限数
	private const int 		cChildSpriteMax = 18;
	//最初の攻撃射出間隔
	private const float		cIntervalSetFrame = 1.0f / 12.0f;
	//攻撃終了時間
	private const float		cEndSetFrame = 0.2f;
	//次の射撃までの硬直時間
	private const float		cWaitSetFrame = 0.5f;
	//半自動攻撃の最大回数
	private const int		cSemiAutoMax = 2;
	//半自動の射撃間隔
	private const float		cSemiAutoFrame = 1.0f / 6.0f;

	//----------------------------------------
	//変数
	//----------------------------------------
	//マズルファイアーアニメ
	private AnimSprite				mMuzzleFlash;
	//次の射出間隔
	private float					mIntervalFrame;
	//拡散ショット子のリスト
	private BulleteShotChild.BulletShotChildTask[]	mChildTaskList;

	//----------------------------------------
	//プロパティ部
	//----------------------------------------
	//半自動ショットの回数カウント
	private int SemiAutoShotNum{set; get;}
	//半自動中の射撃間隔
	private float SemiAutoIntervalFrame{set; get;}
	//自身のショット数
	private EnergeShotParam ShotParam{set; get;}
	
	//合わせるべきパラメータの値
	private static EnergeShotParam[]	sEnergeShotParamTable =
	{
		//ライトボルトフォー
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_N_ARROW,    1, true,  false, false ),
		//ライトボルトエイト
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_N_DIAMOND,  3, false, false, false ),
		//ライトボルトイレブン
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_N_DIAMOND,  3, false, false, true ),
		//スマッシュサンダー
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_THUNDER, 	1, false,  false, false ),
		//エナジーアロー
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_N_ARROW,	3, true,  false, false ),
		//エナジーアローＤ
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_N_ARROW,	3, true,  false, true ),
		//ライトスパークダガー
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_N_DAGGER,   4, true,  true, false ),
		//ロストエナジーショット
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_BOMB_S,		1, true,  false, false ),
		//スパークストライク
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_DARK_SLIP,	1, false, false, false ),
		//ライトボルトテン
		new EnergeShotParam( BulleteShotChild.eBulleteType.STRAIGHT_N_DIAMOND_ANOTHER,	2, false, true, true ),
	};

	//========================================
	/// <summary>
	/// コンストラクタ
	/// <param name="inParentBadge">親のバッジ</param>
	/// <returns>なし</returns>
	//========================================
	public EnergeShot( BattleBadge inParentBadge ) : base( "EnergeShot", inParentBadge )
	{
		//実際にしたかどうかをシステムが判断する場合
		//サイキックのスキルの種類
		PsychicAction = BattleBadge.eActionType.PSYCHICS_SHOT;
		//陸専用かどうか
		IsLandOnly = true;

		//バトルマネージャーの情報
		BattleManager BManager = BattleManager.GetBattleManager;
		// The muzzle flash and every pooled bullet are built from this one prefab entry, and the
		// same entry is also passed to the badge sprite.
		SpritePrefab BtlPrefab = BManager.BattlePrefab;
		SpritePrefab.PrefabInfo EnergeShotPrefab = 
			BtlPrefab.AddSpritePrefab( "BulletShot","Player/psychics/BtlPsy_ShockWave" );
		
		//攻撃エフェクトのスプライト
		ParentBadge.CreateBadgeSprite( EnergeShotPrefab );

		//自身のレアリティに応じたパラメータを取得
		ShotParam = sEnergeShotParamTable[(int)ParentBadge.Param.PsychicsRank];

		//弾の発射数
		BulleteShotChild.eBulleteType EnergeShotType = ShotParam.Type;
		// The pool is sized once here and never grows: 18 bullets per bullet of a shot, so a
		// ShotNum of 3 gives 54 pooled children.
		int ChildMaxNum = cChildSpriteMax * ( ShotParam.ShotNum );
		// Each thunder bullet can launch two more bullets through DelegateThunderFunc, so the pool
		// is doubled; for example, ShotNum 1 gives 18 * 1 * 2 = 36.
		if( EnergeShotType == BulleteShotChild.eBulleteType.STRAIGHT_THUNDER ){
			ChildMaxNum *= 2;
		}

		//弾の数だけ配列を作る
		mChildTaskList = new BulleteShotChild.BulletShotChildTask[ChildMaxNum];
		for( int i = 0; i < ChildMaxNum; ++i ){
			// Every child has this task as its owner and uses the row's one bullet type. Only
			// thunder rows get the splitting delegate.
			mChildTaskList[i] = new BulleteShotChild.BulletShotChildTask( this, EnergeShotPrefab, EnergeShotType );
			//サンダー方式の場合
			if( EnergeShotType == BulleteShotChild.eBulleteType.STRAIGHT_THUNDER ){
				//分裂する
				mChildTaskList[i].EtcDelegate = 
					new BulleteShotChild.BulletShotChildTask.BulleteShotChildDelegateFunc( DelegateThunderFunc );
			}
		}

		//マズルの炎を生成
		mMuzzleFlash = new AnimSprite(EnergeShotPrefab.CreateSprite( Vector2.zero ));
		//通常、非表示にしておく
		mMuzzleFlash.Hide(true);
		// The flash stays hidden and inactive until SetMuzzleFire shows it for a shot.
		mMuzzleFlash.SetActive( false );
		//時間停止処理化
		BattleUtility.AddTimeStopSprite(mMuzzleFlash.Sprite);

		//処理ステートの追加
		State.Add( new StateFuncs.StateFuncBase( "Start", Func_Start )  );
		// SetState looks states up by these names, so renaming one here also needs the matching
		// SetState strings changed.
		State.Add( new StateFuncs.StateFuncBase( "Main", Func_Main )    );
		State.Add( new StateFuncs.StateFuncBase( "End", Func_End )      );
	}
	
	//========================================
	/// <summary>
	/// テクスチャのリリース
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	public override void ReleaseTexture()
	{
		// The sprite is taken off the time-stop list before it is deleted, undoing the
		// constructor's registration. After this the flash and pool fields are null, so UpdateTask
		// and DoFinishTask must not run again.
		BattleUtility.RemoveTimeStopSprite(mMuzzleFlash.Sprite);
		mMuzzleFlash.DeleteSprite();
		mMuzzleFlash = null;

		foreach( BulleteShotChild.BulletShotChildTask Child in mChildTaskList ){
			Child.ReleaseTexture();
		}
		mChildTaskList = null;
	}
	
	//========================================
	/// <summary>
	/// 起動可能かどうかの進捗チェック
	/// <param name="なし"></param>
	/// <returns>bool bool型:起動するかどうか</returns>
	//========================================
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		//スラッシュの攻撃
		if( PlayerObject.BattleTouch.GetSlashObject( BattleObject.eBattleObjectType.PLAYER ) == null )
		{
			// Booting needs a current slash object for the player. The inIsBoot flag is not read.
			return false;
		}

		return true;
	}

	//========================================
	/// <summary>
	/// ステート:攻撃開始
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	private void Func_Start()
	{
		//射出間隔なので、時間が来たら次ステートへ
		mIntervalFrame -= Time.deltaTime;
		// The countdown starts from cIntervalSetFrame, which DoInitTask sets, so the first shot
		// fires about 1/12 s after activation.
		if( mIntervalFrame <= 0.0f ){
			//自身の向きの取得
			//ここでSlash位置を取得
			Vector2 ShotVec = PlayerObject.BattleTouch.TouchToScreenPos;
			// The aim is taken from the current touch point before firing, so the bullets and the
			// flash follow the slash.
			PlayerObject.SetLookDir( ShotVec );

			//弾丸子供生成
			if( ShotProcess() == 0 ){
				//これで攻撃終了ならば、エンドへ
					mIntervalFrame = cEndSetFrame;
					// A return of 0 from ShotProcess, which passes on UsePsychics, stops firing.
					// End then waits cEndSetFrame (0.2 s) before the task removes itself.
					State.SetState( "End" );
			}
			else{
				//これで攻撃終了でなければフローを切り替え
				mIntervalFrame = cWaitSetFrame;
				
				//半自動射撃の待機タイムの取得
				//カウントの初期化
				SemiAutoIntervalFrame = cSemiAutoFrame;
				// The count is cleared only here and in DoInitTask, because Main never clears it.
				// So at most cSemiAutoMax automatic shots follow in one activation.
				SemiAutoShotNum =0;
				
				// Main gets cWaitSetFrame (0.5 s) to see another shot before the skill times out.
				State.SetState( "Main" );
			}
		}
	}

	//========================================
	/// <summary>
	/// ステート:攻撃中
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	private void Func_Main()
	{
		//射出間隔なので、時間が来たら終了
		mIntervalFrame -= Time.deltaTime;
		// Both timers run together. The semi-auto timer (1/6 s) is shorter than the window (0.5
		// s), so an automatic shot comes due before the window closes.
		SemiAutoIntervalFrame -= Time.deltaTime;
		
		// If no shot comes inside the window, the task is removed at once and the End delay is
		// skipped.
		if( mIntervalFrame <= 0.0f ){
			RemoveTask();
		}
		else{
			// An automatic shot is checked first. A slash only fires when no automatic shot is due
			// this frame.
			bool IsShot = false;
			
			//半自動タイプの射撃ならば
			if( ShotParam.IsSemiAuto == true && SemiAutoShotNum < cSemiAutoMax && SemiAutoIntervalFrame <= 0.0f ){
				// Automatic shots keep the last look direction. For example, after a shot at time
				// t, a semi-auto row fires again at t+1/6 s and t+2/6 s, and the window then
				// closes at t+2/6+0.5 s unless a slash comes.
				IsShot = true;
				SemiAutoShotNum++;
			}
			else if( PlayerObject.BattleTouch.GetSlashObject( BattleObject.eBattleObjectType.PLAYER ) != null ){
				// Unlike the automatic branch, a slash turns the player toward the touch point
				// before firing.
				Vector2 ShotVec = PlayerObject.BattleTouch.TouchToScreenPos;
				PlayerObject.SetLookDir( ShotVec );
				IsShot = true;
			}
			
			// Any shot, automatic or slashed, resets both timers, so the window is always counted
			// from the latest shot.
			if( IsShot == true ){
				//弾丸子供生成
				if( ShotProcess() == 0 ){
					//これで攻撃終了ならば、エンドへ
					mIntervalFrame = cEndSetFrame;
					State.SetState( "End" );
				}
				else{
					//これで攻撃終了でなければフローを切り替え
					mIntervalFrame = cWaitSetFrame;
					SemiAutoIntervalFrame = cSemiAutoFrame;
				}
			}
		}
	}

	//========================================
	/// <summary>
	/// ステート:攻撃終了
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	private void Func_End()
	{
		//射出間隔なので、時間が来たら次ステートへ
		mIntervalFrame -= Time.deltaTime;
		// End only waits out its delay after the last shot, then removes the task.
		if( mIntervalFrame <= 0.0f ){
			RemoveTask();
		}
	}
	
	//========================================
	/// <summary>
	/// 攻撃の処理
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	private int ShotProcess()
	{
		//射撃タイプが拡散ならば
		BulleteShotChild.BulletShotChildTask.BulletShotCreateParam ShotParam = 
			BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.SlashShotCreate
			( PlayerObject, this.ShotParam.Type, this.ShotParam.IsThrough );
		
		//射出本数数だけは扇形はダメ
		if( this.ShotParam.IsRandomWay == false ){
			//半分ずらす
			ShotParam.Vector = Utility.Vector2AddRotate( ShotParam.Vector, -18.281528f * ( this.ShotParam.ShotNum / 2 ) );
		}
		
		//最初の弾は音を鳴らす
		ShotParam.IsInitSE = true;
		
		//拡散弾数分実行
		for( int i=0; i < this.ShotParam.ShotNum; ++i ){
			//弾丸子供生成
			foreach( BulleteShotChild.BulletShotChildTask Child in mChildTaskList ){
				// Each outer pass launches at most one bullet, using the first idle child in pool
				// order; the break ends the search. If no child is idle, that bullet is dropped
				// and the vector and sound flag stay as they were. Rows without IsRandomWay start
				// from a vector turned back by the step times ShotNum / 2 (integer division).
				// ShotNum 3 therefore fires at -1, 0 and +1 steps of 18.281528, and ShotNum 1
				// fires straight.
				if( Child.IsProcessIdle == true ){
					// Only the first bullet launched in a shot carries IsInitSE as true, because
					// it is cleared after each launch.
					Child.ProcessStart( ShotParam );
					//角度を動かす
					if( this.ShotParam.IsRandomWay == false ){
						// Random-way rows pass the same vector to every bullet of the shot.
						ShotParam.Vector = Utility.Vector2AddRotate( ShotParam.Vector, 18.281528f );
					}
					//次弾は音を鳴らさない
					ShotParam.IsInitSE = false;
					break;
				}
			}
		}
		
		//マズルの火をつける
		SetMuzzleFire();
		//パンチアニメ
		ParentBadge.UseFlash();
		//自身のサイキックエナジーを減らす
		return ParentBadge.UsePsychics();
	}

	//========================================
	/// <summary>
	/// マズルファイヤーの見た目
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	private void SetMuzzleFire()
	{
		// Each shot re-activates and shows the flash, then plays the muzzle animation that matches
		// the row's bullet type.
		mMuzzleFlash.SetActive( true );
		mMuzzleFlash.SetShow( true );
		mMuzzleFlash.PlayAnimation( BulleteShotChild.BulletShotChildTask.GetMuzzleAnimID(ShotParam.Type), true );
		
		// The flash is placed here so it sits at the muzzle on the frame of the shot.
		UpdateMuzzleFlashPos();
	}
	
	//========================================
	/// <summary>
	/// マズルファイヤーの見た目の描画
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	private void DrawMuzzleFire()
	{
		// UpdateTask calls this every frame. Once the animation stops, the flash is hidden; until
		// then it follows the player.
		if( mMuzzleFlash.IsAnimating() == false ){
			mMuzzleFlash.SetShow( false );
			mMuzzleFlash.SetActive( false );
		}
		else{
			UpdateMuzzleFlashPos();	
		}
	}

	//========================================
	/// <summary>
	/// マズルファイヤーの座標変更
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	private void UpdateMuzzleFlashPos()
	{
		Vector2 SrcPos = BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.ShotSrcPosition( PlayerObject );
		// The depth is the player's priority minus 0.0001, so the flash sits just apart from the
		// player's depth rather than sharing it.
		mMuzzleFlash.Position = CalcCamera.ScreenToGlobal( SrcPos, PlayerObject.Priority - 0.0001f );
		//左右の見た目によって向きを変える
		if( PlayerObject.Dir == BattleObject.eBattleObjectDir.RIGHT ){
			mMuzzleFlash.transform.rotation = Quaternion.Euler( 0.0f, 0.0f, 0.0f );
		}
		else{
			// When the player faces left, the flash is mirrored by a 180-degree turn about Y.
			mMuzzleFlash.transform.rotation = Quaternion.Euler( 0.0f, 180.0f, 0.0f );
		}
	}


	//========================================
	/// <summary>
	/// ステート:攻撃中
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	public override void UpdateTask()
	{
		// Cancellation is checked before the state runs, so a cancelled skill fires nothing on
		// that frame.
		if( GetIsCancelPsychics() == true ){
			RemoveTask();
			return;
		}

		State.Update();
		// This runs after the state update, so a flash started by this frame's shot is positioned
		// on the same frame.
		DrawMuzzleFire();
	}

	//========================================
	/// <summary>
	/// 使用開始
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	public override void DoInitTask()
	{
		// The handle is kept so DoFinishTask can return it through UnSetUsePsychics.
		PsychicsHandle = PlayerObject.SetUsePsychics( );
		// This must be set before the first State.Update, because Func_Start counts it down.
		mIntervalFrame = cIntervalSetFrame;

		//半自動の初期化（いつでも初期化しておけばどんな射出方法もできる）
		SemiAutoShotNum = 0;
		// Func_Start overwrites this before Main reads it.
		SemiAutoIntervalFrame = 0.0f;

		State.SetState( "Start" );
	}
	
	//========================================
	/// <summary>
	/// タスク削除
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	//========================================
	public override void DoFinishTask()
	{
		mMuzzleFlash.SetShow( false );
		mMuzzleFlash.SetActive( false );
		// The flash is hidden first so it does not stay on screen, then the handle taken in
		// DoInitTask is released.
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
	}
	
	
	//========================================
	/// <summary>
	/// サンダー方式の分裂
	/// <param name="inSrcChild">親の拡散弾の情報</param>
	/// <returns>なし</returns>
	//========================================
	private void DelegateThunderFunc( BulleteShotChild.BulletShotChildTask inSrcChild )
	{
		//傾きも、子と30度ほど変わる
		Vector2 SrcVector = Utility.Vector2AddRotate( inSrcChild.Vector, 33.75f );
		
		//子を生成する
		BulleteShotChild.BulletShotChildTask.BulletShotCreateParam ShotParam = 
			new BulleteShotChild.BulletShotChildTask.BulletShotCreateParam
			( 
				inSrcChild.Position, 
				inSrcChild.ZOffset, 
				SrcVector, 
				inSrcChild.Age + 1, 
				inSrcChild.IsThrough,
				0.0f,
				inSrcChild.ShotType,
				true );
		
		//弾丸子供生成
		foreach( BulleteShotChild.BulletShotChildTask Child in mChildTaskList ){
			// Two bullets are spawned from the source bullet's position, depth offset, pierce
			// setting and type. One is turned +33.75 and the other -33.75 from the source's
			// vector, and both have an age one above the source's. Each takes the first idle
			// child, and if none is idle that branch is skipped.
			if( Child.IsProcessIdle == true ){
				Child.ProcessStart( ShotParam );
				break;
			}
		}
			
		//左側
		ShotParam.Vector = Utility.Vector2AddRotate( inSrcChild.Vector, -33.75f );
		//左は音を鳴らさない
		ShotParam.IsInitSE = false;
        
		//弾丸子供生成
		foreach( BulleteShotChild.BulletShotChildTask Child in mChildTaskList ){
			// The left branch reuses the same parameter object, with only the vector changed and
			// the start sound cleared.
			if( Child.IsProcessIdle == true ){
				Child.ProcessStart( ShotParam );
				break;
			}
		}
	}
}
