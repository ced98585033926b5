/*
 * A boomerang shot skill that fires when the player slashes and leaves glow afterimages. The
 * constructor picks the bullet type by psychics rank and sizes the bullet pool from the rank value
 * PSYCHICS_1. It also builds a glow pool three times that size and a muzzle flash, and registers
 * the Start, Main and End states. DoInitTask takes the player's psychics handle and arms the Start
 * countdown, and UpdateTask runs the state machine and the flash every frame. Each shot goes
 * through ShotProcess, which launches one bullet per muzzle from the idle pool and spends psychic
 * energy. Each bullet's delegate draws glow sprites from the glow pool, and Main keeps the skill
 * open for 0.5 s after every shot.
 */
using UnityEngine;

public class PatrolShotS : PsychicsBase
{
	//----------------------------------------
	/// サイキックパトロールショットの情報
	//----------------------------------------
	public class PatrolShotTParam
	{
		/// <summary>
		/// Only the bullet type differs between rows. The number of muzzles comes from the rank
		/// value instead.
		/// </summary>
		public PatrolShotTParam( BulleteShotChild.eBulleteType inType )
		{
			Type = inType;
		}
		//拡散ショットの種類
		public BulleteShotChild.eBulleteType	Type{set; get;}
	};

	//----------------------------------------
	//定数
	//----------------------------------------
	//拡散ショットの生成上限数
	private const int 		cChildSpriteMax = 5;
	//最初の攻撃射出間隔
	private const float		cIntervalSetFrame = 1.0f / 12.0f;
	//攻撃終了時間
	private const float		cEndSetFrame = 0.2f;
	//次の射撃までの硬直時間
	private const float		cWaitSetFrame = 0.5f;
	//射撃の拡散度
	private const float		cSpreadDiff = 22.5f;

	//----------------------------------------
	//変数
	//----------------------------------------
	//マズルファイアーアニメ
	private AnimSprite					mMuzzleFlash;
	//次の射出間隔
	private float						mIntervalFrame;
	//拡散ショット子のリスト
	private BulleteShotChild.BulletShotChildTask[]	mChildTaskList;
	//グローエフェクトのリスト
	private PsychicsBlurEffectTask[]	mBlurList;

	//----------------------------------------
	//プロパティ
	//----------------------------------------
	//自身の射撃情報
	private PatrolShotTParam ShotParam{set; get;}
	
	//合わせるべきパラメータの値
	private static PatrolShotTParam[]	sPatrolShotTParamTable =
	{
		//パトロールショットＳ
		new PatrolShotTParam( BulleteShotChild.eBulleteType.BOOMERANG_S ),
		//オシャレなエキサイトショット
		new PatrolShotTParam( BulleteShotChild.eBulleteType.BOOMERANG_S ),
		//オシャレなエキサイトショットＤ
		new PatrolShotTParam( BulleteShotChild.eBulleteType.BOOMERANG_S_ANOTHER ),
	};

	//========================================
	/// <summary>
	/// コンストラクタ
	/// <param name="inParentBadge">親のバッジ</param>
	/// <returns>なし</returns>
	//========================================
	public PatrolShotS( BattleBadge inParentBadge ) : base( "PatrolShotS", inParentBadge )
	{
		//実際にしたかどうかをシステムが判断する場合
		//サイキックのスキルの種類
		PsychicAction = BattleBadge.eActionType.PSYCHICS_SHOT;
		//陸専用かどうか
		IsLandOnly = true;

		//バトルマネージャーの情報
		BattleManager BManager = BattleManager.GetBattleManager;
		// The flash, the bullets and the glow sprites are all built from this one prefab entry.
		SpritePrefab BtlPrefab = BManager.BattlePrefab;
		SpritePrefab.PrefabInfo NormalShotPrefab = 
			BtlPrefab.AddSpritePrefab( "BulletShot","Player/psychics/BtlPsy_ShockWave" );
		
		//攻撃エフェクトのスプライト
		ParentBadge.CreateBadgeSprite( NormalShotPrefab );

		//自身のレアリティに応じたパラメータを取得
		ShotParam = sPatrolShotTParamTable[(int)ParentBadge.Param.PsychicsRank];

		//弾の発射数
		BulleteShotChild.eBulleteType NormalShotType = ShotParam.Type;
		// The pool holds five bullets per muzzle, so a rank value of 3 gives 15. The value is cast
		// to int, so any fraction is dropped.
		int ChildMaxNum = cChildSpriteMax * (int)RankParam.RankValue[(int)PsychicsRankParam.PsychicsRankData.eRankValueType.PSYCHICS_1];
		//弾の数だけ配列を作る
		mChildTaskList = new BulleteShotChild.BulletShotChildTask[ChildMaxNum];
		for( int i = 0; i < ChildMaxNum; ++i ){
			// Every bullet gets DelegateBlurFunc, so every bullet draws on the shared glow pool.
			mChildTaskList[i] = new BulleteShotChild.BulletShotChildTask( this, NormalShotPrefab, NormalShotType );
			//グロー効果の生成
			mChildTaskList[i].EtcDelegate = new BulleteShotChild.BulletShotChildTask.BulleteShotChildDelegateFunc( DelegateBlurFunc );
		}

		//グロー用の数だけ
		mBlurList = new PsychicsBlurEffectTask[ChildMaxNum * 3];
		// There are three glow sprites per pooled bullet, so a pool of 15 bullets gets 45 glow
		// sprites.
		for( int i = 0; i < ChildMaxNum * 3; ++i ){
			mBlurList[i] = new PsychicsBlurEffectTask( NormalShotPrefab );
		}

		//マズルの炎を生成
		mMuzzleFlash = new AnimSprite(NormalShotPrefab.CreateSprite( Vector2.zero ));
		//通常、非表示にしておく
		mMuzzleFlash.Hide(true);
		// The flash stays hidden and inactive until SetMuzzleFire shows it for a shot.
		mMuzzleFlash.SetActive( false );
		//時間停止処理化
		BattleUtility.AddTimeStopSprite(mMuzzleFlash.Sprite);

		//処理ステートの追加
		State.Add( new StateFuncs.StateFuncBase( "Start", Func_Start )  );
		// SetState looks states up by these names, so the strings must match.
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
		// This undoes the constructor's registration before deleting the sprite. Afterwards all
		// three fields are null, so UpdateTask and DoFinishTask must not run again.
		BattleUtility.RemoveTimeStopSprite(mMuzzleFlash.Sprite);
		mMuzzleFlash.DeleteSprite();
		mMuzzleFlash = null;

		foreach( BulleteShotChild.BulletShotChildTask Child in mChildTaskList ){
			Child.ReleaseTexture();
		}
		mChildTaskList = null;

		// The glow sprites are released after the bullets that feed them.
		foreach( PsychicsBlurEffectTask Child in mBlurList ){
			Child.ReleaseTexture();
		}
		mBlurList = null;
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
		// The first shot fires about 1/12 s after DoInitTask sets the countdown.
		if( mIntervalFrame <= 0.0f ){
			//自身の向きの取得
			//ここでSlash位置を取得
			Vector2 ShotVec = PlayerObject.BattleTouch.TouchToScreenPos;
			// The player turns toward the touch point so the bullets and the flash follow the
			// slash.
			PlayerObject.SetLookDir( ShotVec );

			//弾丸子供生成
			if( ShotProcess() == 0 ){
				//これで攻撃終了ならば、エンドへ
					mIntervalFrame = cEndSetFrame;
					// A return of 0 from ShotProcess, which passes on UsePsychics, stops firing,
					// and End then waits 0.2 s.
					State.SetState( "End" );
			}
			else{
				//これで攻撃終了でなければフローを切り替え
				mIntervalFrame = cWaitSetFrame;
				// Main gets 0.5 s to see another slash before the skill ends.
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
		// If no slash comes inside the window, the task is removed at once and the End delay is
		// skipped.
		if( mIntervalFrame <= 0.0f ){
			RemoveTask();
		}
		else{
			//スラッシュが行われたとき
			if( PlayerObject.BattleTouch.GetSlashObject( BattleObject.eBattleObjectType.PLAYER ) != null ){
				// Each new slash turns the player toward the touch point, fires, and restarts the
				// 0.5 s window.
				Vector2 ShotVec = PlayerObject.BattleTouch.TouchToScreenPos;
				PlayerObject.SetLookDir( ShotVec );

				//弾丸子供生成
				if( ShotProcess() == 0 ){
					//これで攻撃終了ならば、エンドへ
					mIntervalFrame = cEndSetFrame;
					State.SetState( "End" );
				}
				else{
					//これで攻撃終了でなければフローを切り替え
					mIntervalFrame = cWaitSetFrame;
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
		// The muzzle count is read on every shot, from the same rank value that sized the pool.
		int MuzzleNum = (int)RankParam.RankValue[(int)PsychicsRankParam.PsychicsRankData.eRankValueType.PSYCHICS_1];
					
		//射撃タイプが拡散ならば
		BulleteShotChild.BulletShotChildTask.BulletShotCreateParam ShotParam = 
			BulleteShotChild.BulletShotChildTask.BulletShotCreateParam.PatrolShotSCreate
			( PlayerObject, this.ShotParam.Type );

		//射出本数数だけは扇形はダメ
		ShotParam.Vector = Utility.Vector2AddRotate( ShotParam.Vector, -cSpreadDiff * (MuzzleNum / 2) );
		//最初の弾は音を鳴らす
		ShotParam.IsInitSE = true;
		
		//射撃数分攻撃
		for( int i=0; i < MuzzleNum; ++i ){
			//弾丸子供生成
			foreach( BulleteShotChild.BulletShotChildTask Child in mChildTaskList ){
				// Each pass launches at most one bullet from the first idle pool entry. If none is
				// idle, the bullet is dropped and the vector is not turned. The start vector is
				// turned back by cSpreadDiff times MuzzleNum / 2 (integer division), so one muzzle
				// gets no offset and two or three muzzles get one cSpreadDiff step. Each launched
				// bullet then turns the vector forward by 18.281528.
				if( Child.IsProcessIdle == true ){
					// Only the first bullet launched carries IsInitSE as true, because it is
					// cleared after each launch.
					Child.ProcessStart( ShotParam );
					//角度を動かす
					ShotParam.Vector = Utility.Vector2AddRotate( ShotParam.Vector, 18.281528f );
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
		mMuzzleFlash.SetActive( true );
		mMuzzleFlash.SetShow( true );
		// The muzzle animation is chosen from the row's bullet type.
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
		// This is called every frame. Once the animation stops, the flash is hidden; until then it
		// follows the player.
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
		// player's depth.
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
		// This runs after the state update, so a flash started this frame is positioned on the
		// same frame.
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
		// The handle is kept so DoFinishTask can return it.
		PsychicsHandle = PlayerObject.SetUsePsychics( );
		// This must be set before the first State.Update, because Func_Start counts it down.
		mIntervalFrame = cIntervalSetFrame;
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
		// The flash is hidden first, then the handle taken in DoInitTask is released.
		PlayerObject.UnSetUsePsychics( PsychicsHandle );
	}

	//========================================
	/// <summary>
	/// グロー効果の生成
	/// <param name="inSrcChild">親の拡散弾の情報</param>
	/// <returns>なし</returns>
	//========================================
	private void DelegateBlurFunc( BulleteShotChild.BulletShotChildTask inSrcChild )
	{
		//８回に一回生成
		bool IsCreateChild = false;
		// A glow is made only when the bullet's StateCount is a multiple of 8. For example, counts
		// 0, 8 and 16 make one, and counts 1 to 7 do not.
		if( inSrcChild.StateCount % 8 == 0 ){
			IsCreateChild = true;
		}
	
		//グロー成分生成
		if( IsCreateChild == true ){
			foreach( PsychicsBlurEffectTask Child in mBlurList ){
				// The first idle glow sprite is used. If all are busy, no glow is made this time.
				if( Child.IsProcessIdle == true ){
					//弾のスプライトのコピーを行う
					Child.ProcessStart( inSrcChild.BulleteSprite, Color.white );
					// The glow copies the bullet's current sprite in white and is then registered
					// with the psychics task manager.
					BattleManagerObject.PsychicsTaskManager.AddTask( Child );
					break;
				}
			}
		}
	}
}
