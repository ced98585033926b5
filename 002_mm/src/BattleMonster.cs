/*
 * Drives one enemy monster in battle and manages the two enemy worlds, UG and RG, that hold all
 * monsters. Per instance, SetInitParam fills stats from the parameter table and DoStart sets up
 * the shadow, sync and physics state. Update then runs each frame, with optional delegates hooked
 * in before, instead of and after the default position step. The static half keeps one World and
 * one FactoryParam per world, plus a list indexed by WORLD_ID. EntryGroup tears both worlds down
 * and rebuilds them from an entry table, and EnableWorld and ChangeWorld switch which world is
 * active, visible and collidable.
 */
using UnityEngine;
using System.Collections;
using mm;

public partial class BattleMonster : BattleObject
{
	// ---------------------------------------------
	// public
	// ---------------------------------------------
	public enum WORLD_ID
	{
		/// <summary>
		/// The values are used as indices into mEnemyWorldList, so their order must match the order
		/// in which EntryGroup adds the worlds (UG first, then RG).
		/// </summary>
		UG = 0,
		RG,

		MAX,
	};

	// ---------------------------------------------
	// protected
	// ---------------------------------------------
	protected System.Action mUpdateAction       = null;
	protected System.Action mUpdatePostAction   = null;
	protected System.Action mStartAction        = null;
	protected System.Action<bool> mVisibleAction = null;
	protected System.Action mPositionAction     = null;
	protected System.Action<bool> mWorldChangeAction   = null;
	
	// 影サイズ
	protected ObjectShadow.eShadowSize mShadowSize = ObjectShadow.eShadowSize.NONE;
	
	// 同期タイマー
	protected float mSyncFrame = 0.0f;
	
	// 同期フラグ
	protected bool mIsSynchro = false;
	
	// 物理可否
	protected bool mPhysics;
	
	// 個別パラム
	protected Params.Param mParam = null;
	
	// モンスターID
	protected EMonster mMonsterId;
	// モンスターのバージョン
	protected int mMonsterVersion;
	
	// 個別モンスター
	protected Monster mMonster = null;

	// ----------------------------------------------
	// モンスターパラメータ
	// ----------------------------------------------

	// 魂レベル
	public int Exp
	{
		get;
		set;
	}

	// BP値
	public int BP
	{
		get;
		set;
	}
	
	// 斬属性耐性
	public int RegSla
	{
		get;
		set;
	}

	// 心属性耐性
	public int RegPsy
	{
		get;
		set;
	}
	
	// 捕獲耐性
	public bool RegCatch
	{
		get;
		set;
	}
	
	// 吹っ飛ばし耐性
	public bool RegBlow
	{
		get;
		set;
	}
	
	// 転倒耐性
	public bool RegSlip
	{
		get;
		set;
	}
	
	// スタン耐性
	public bool RegStun
	{
		get;
		set;
	}
	
	// 攻撃力ダウン耐性
	public bool RegAtkdown
	{
		get;
		set;
	}
	
	// 防御力ダウン耐性
	public bool RegDefdown
	{
		get;
		set;
	}

	// 前進禁止
	public bool RegForward
	{
		get;
		set;
	}
	
	// 後退禁止
	public bool RegBack
	{
		get;
		set;
	}
	
	// ボス対象
	public bool RegBoss
	{
		get;
		set;
	}

	// 禁忌化対象
	public bool RegTaboo
	{
		get;
		set;
	}

	// 一方向化対象
	public bool RegOneSide
	{
		get;
		set;
	}

	// 両方向化対象
	public bool RegBothSide
	{
		get;
		set;
	}

	// 行動頻度
	public int Frq
	{
		get;
		set;
	}
	
	// 行動頻度ランダム
	public int FrqRnd
	{
		get;
		set;
	}

	// 攻撃時行動頻度
	public int FrqAtk
	{
		get;
		set;
	}
	
	// 移動速度
	public int Agi
	{
		get;
		set;
	}

	// 移動速度ランダム
	public int AgiRnd
	{
		get;
		set;
	}

	// 攻撃時移動速度
	public int AgiAtk
	{
		get;
		set;
	}

	// ----------------------------------------------
	
	public System.Action UpdateAction
	{
		// The delegate hooks are write-only and may be left null; every call site checks for null
		// before invoking.
		set { mUpdateAction = value; }
	}
	
	public System.Action UpdatePostAction
	{
		set { mUpdatePostAction = value; }
	}
	
	public System.Action StartAction
	{
		set { mStartAction = value; }
	}
	
	public System.Action<bool> VisibleAction
	{
		set { mVisibleAction = value; }
	}
	
	public System.Action PositionAction
	{
		set { mPositionAction = value; }
	}
	
	public System.Action<bool> WorldChangeAction
	{
		set { mWorldChangeAction = value; }
	}
	
	/// <summary>
	/// DoStart reads this value to build the shadow, so setting it after DoStart has no effect
	/// until DoStart runs again.
	/// </summary>
	public ObjectShadow.eShadowSize ShadowSize
	{
		set { mShadowSize = value; }
	}
	
	/// <summary>
	/// The sign carries meaning: UpdateSyncFrame counts a positive value down and a negative value
	/// up, and clears IsSynchro when it crosses zero.
	/// </summary>
	public float SyncFrame
	{
		get { return mSyncFrame; }
		set { mSyncFrame = value; }
	}
	
	public bool IsSynchro
	{
		get { return mIsSynchro; }
		set { mIsSynchro = value; }
	}

	public Params.Param Param
	{
		get{ return mParam; }
		set{ mParam = value; }
	}
	
	public EMonster MonsterId
	{
		get{ return mMonsterId; }
		set{ mMonsterId = value; }
	}
	
	public int MonsterVersion
	{
		get{ return mMonsterVersion; }
		set{ mMonsterVersion = value; }
	}
	
	public Monster Monster
	{
		get{ return mMonster; }
		set{ mMonster = value; }
	}

	// 攻撃パラメータ
	public AttackParam Atk
	{
		get;
		set;
	}

	// ----------------------------------------------
	
	// 敵モンスター設定
	public void SetInitParam()
	{
		// Requires mParam to be set and every field it reads to parse, or int.Parse/float.Parse
		// throws. Sizes are scaled by 3, so ColH "10" gives Height 30.
		Height				= float.Parse( mParam[ Params.Member.ColH ] ) * 3.0f;
		Thick				= float.Parse( mParam[ Params.Member.ColW ] ) * 3.0f;
		Gravity				= 0.0f;
		// Heavier monsters slide more freely: Weight 100 gives 0.95 - 0.025 = 0.925.
		Fric				= 0.95f - 0.00025f * float.Parse( mParam[ Params.Member.Weight ] );
		AttackUp			= int.Parse( mParam[ Params.Member.Atk ] );
		DefenceUp			= int.Parse( mParam[ Params.Member.Def ] );
		RevThrow			= int.Parse( mParam[ Params.Member.Throw ] );
		MaxHP				= int.Parse( mParam[ Params.Member.Hitpnt ] );
		HP					= MaxHP;
		// MarkY is negated, so a positive table value moves the mark upward on screen (Unity's y
		// points up).
		MarkOffset			= new Vector2( float.Parse( mParam[ Params.Member.MarkX ] ) * 3.0f,
										  -float.Parse( mParam[ Params.Member.MarkY ] ) * 3.0f );

		int temp			= int.Parse( mParam[ Params.Member.SizW ] );
		// Buckets the width into shadow sizes 1–6 by inclusive upper bounds 8/12/16/24/48. For
		// example, SizW 20 is over 16 but at most 24, giving 4; anything over 48 gives 6.
		ShadowSize			= (ObjectShadow.eShadowSize)( temp <= 8 ? 1 : temp <= 12 ? 2 : temp <= 16 ? 3 : temp <= 24 ? 4 : temp <= 48 ? 5 : 6 );
		
		// ----

		Exp					= int.Parse( mParam[ Params.Member.Exp ] );
		BP					= int.Parse( mParam[ Params.Member.BP ] );
		RegSla				= int.Parse( mParam[ Params.Member.RegSla ] );
		RegPsy				= int.Parse( mParam[ Params.Member.RegPsy ] );
		
		// Any nonzero value counts as true, so "2" sets the resistance just as "1" does.
		RegCatch			= ( int.Parse( mParam[ Params.Member.Catch ] ) == 0 ) ? false : true;
		RegBlow				= ( int.Parse( mParam[ Params.Member.Blow ] ) == 0 ) ? false : true;
		RegSlip				= ( int.Parse( mParam[ Params.Member.Slip ] ) == 0 ) ? false : true;
		RegStun				= ( int.Parse( mParam[ Params.Member.Stun ] ) == 0 ) ? false : true;
		RegAtkdown			= ( int.Parse( mParam[ Params.Member.Atkdown ] ) == 0 ) ? false : true;
		RegDefdown			= ( int.Parse( mParam[ Params.Member.Defdown ] ) == 0 ) ? false : true;
		
		RegForward			= ( int.Parse( mParam[ Params.Member.Forward ] ) == 0 ) ? false : true;
		RegBack				= ( int.Parse( mParam[ Params.Member.Back ] ) == 0 ) ? false : true;
		RegTaboo			= ( int.Parse( mParam[ Params.Member.Taboo ] ) == 0 ) ? false : true;
		RegBoss				= ( int.Parse( mParam[ Params.Member.Boss ] ) == 0 ) ? false : true;
		RegOneSide			= ( int.Parse( mParam[ Params.Member.OneSide ] ) == 0 ) ? false : true;
		RegBothSide			= ( int.Parse( mParam[ Params.Member.BothSide ] ) == 0 ) ? false : true;
		
		Frq					= int.Parse( mParam[ Params.Member.Frq ] );
		FrqRnd				= int.Parse( mParam[ Params.Member.FrqRnd ] );
		FrqAtk				= int.Parse( mParam[ Params.Member.FrqAtk ] );
		Agi					= int.Parse( mParam[ Params.Member.Agi ] );
		AgiRnd				= int.Parse( mParam[ Params.Member.AgiRnd ] );
		AgiAtk				= int.Parse( mParam[ Params.Member.AgiAtk ] );

		// ----

		Atk					= new AttackParam();
	}

	// 開始処理
	public override void DoStart()
	{
		// Every monster started here is an enemy facing left.
		Type	= eBattleObjectType.ENEMY;
		Dir		= eBattleObjectDir.LEFT;
				
		// The start hook runs before the shadow is created, so it can still change mShadowSize
		// through the ShadowSize setter.
		if( mStartAction != null )
		{
			mStartAction();
		}

		// 影生成
		if( mShadowSize != ObjectShadow.eShadowSize.NONE )
		{
			// The shadow is created hidden; SetShow or ShowShadow must make it visible.
			Shadow = new ObjectShadow( mShadowSize );
			Shadow.SetShow( false );
		}

		// 同期タイマー初期化
		mSyncFrame = 0.0f;
		
		// 同期フラグ初期化
		mIsSynchro = false;
		
		// 物理初期化
		mPhysics = true;
	}
	
	// 開放
	public void Release()
	{
		// The shadow is hidden before it is released, and the reference is cleared so the null
		// checks elsewhere skip it afterwards.
		if( Shadow != null )
		{
			Shadow.SetShow( false );
			Shadow.ReleaseShadow();
		}
		Shadow = null;
	}
	
	// 定時処理
	public virtual void Update()
	{
		// ノイズの更新
		UpdateNoise();
		
		// ヒットストップ中はスキップ
		if( IsHitStop )
		{
			// Noise keeps animating during hit stop, but movement, physics, status, sync and hooks
			// all freeze.
			return;
		}

		if( mUpdateAction != null )
		{
			mUpdateAction();
		}

		// When a position hook is set it fully replaces collision push-back and the DrawPosition
		// update, so the hook must maintain DrawPosition itself.
		if( mPositionAction != null )
		{
			mPositionAction();
		}
		else
		{
			// コリジョン更新
			if( CollisionInfo != null )
			{
				CollisionInfo.UpdateCollisoin( ScreenPosition, ZOffset );
				if( CollisionInfo.IsHit )
				{
					// Monster IDs from ENM070_SKT_R through ENM073_WLF_R inclusive are not pushed
					// back by collisions.
					if( ( (int)MonsterId <  (int)EMonster.ENM070_SKT_R ) ||
						( (int)MonsterId >  (int)EMonster.ENM073_WLF_R ) )
					{
						// Moves by half the collision result per frame, so the overlap resolves
						// over successive frames.
						ScreenPosition += CollisionInfo.Result / 2.0f;
					}
				}
			}
			// The draw position is lifted by ZOffset, while the shadow below follows
			// ScreenPosition.
			DrawPosition = new Vector2( ScreenPosition.x, ScreenPosition.y - ZOffset );
		}
		
		// 物理反映
		if( mPhysics ){ UpdatePhysics(); }

		// ステータス更新
		UpdateStatus();
		
		// 同期タイマー更新
		UpdateSyncFrame();

		// 影の処理
		if( Shadow != null )
		{
			Shadow.UpdateShadow( ScreenPosition );
		}

		// The post hook runs last, after physics, status, sync and shadow have all been updated
		// for this frame.
		if( mUpdatePostAction != null )
		{
			mUpdatePostAction();
		}
	}

	// 影非表示
	public void HideShadow()
	{
		if( Shadow != null )
		{
			Shadow.SetShow( false );
		}
	}
	
	// 影表示
	public void ShowShadow()
	{
		if( Shadow != null )
		{
			Shadow.SetShow( true );
		}
	}
	
	// 影表示切り替え
	public void DispShadow( bool inShadow )
	{
		if( Shadow != null )
		{
			Shadow.SetShow( inShadow );
		}
	}
	
	// 有効無効切り替え
	public override void EnableObject( bool inIsEnable, bool inIsShow )
	{
		if( mVisibleAction != null )
		{
			mVisibleAction( inIsShow );
		}
		// The visibility hook fires before the base enable logic runs.
		base.EnableObject( inIsEnable, inIsShow );
	}
	
	// 特殊状態切り替え
	public override void SpecialObject( bool inIsSpecial )
	{
		// Passing false does nothing, so the special request is never withdrawn here.
		if( inIsSpecial == true )
		{
			SetRequest( eRequestType.SPECIAL );
		}
	}
	
	// 見えるかどうかの設定
	public override void SetShow( bool inIsShow )
	{
		// Does not call the base SetShow; visibility is delegated entirely to the hook and the
		// shadow.
		if( mVisibleAction != null )
		{
			mVisibleAction( inIsShow );
		}
		if( Shadow != null )
		{
			DispShadow( inIsShow );
		}
	}
	
	// ---------------------------------------------
	// 特殊処理
	// ---------------------------------------------

	// 物理ステータス設定
	public void SetPhysics( bool isPhysics )
	{
		mPhysics = isPhysics;
	}
	
	// 物理ステータス取得
	public bool IsPhysics()
	{
		return mPhysics;
	}
	
	// 物理有効化
	public void EnablePhysics()
	{
		mPhysics = true;
	}
	
	// 物理無効化
	public void DisablePhysics()
	{
		mPhysics = false;
	}
	
	// ---------------------------------------------
	// private
	// ---------------------------------------------
	
	// 時間同期フレームの減算
	private void UpdateSyncFrame()
	{
		// 時間操作していないならここで処理終了
		if( mSyncFrame == 0.0f )
		{
			// Zero means no time sync is in effect, so IsSynchro is left untouched.
			return;
		}
		
		// 時間同期フレームが正なら減らす
		if( mSyncFrame > 0.0f )
		{
			// Overshoot is clamped. For example, 0.05 minus a delta of 0.1 gives -0.05, which
			// becomes 0 and ends the sync.
			mSyncFrame -= Time.deltaTime;
			if( mSyncFrame < 0.0f )
			{
				mSyncFrame = 0.0f;
				mIsSynchro = false;
			}
		}
		
		// 時間同期フレームが負なら増やす
		else
		{
			mSyncFrame += Time.deltaTime;
			if( mSyncFrame > 0.0f )
			{
				mSyncFrame = 0.0f;
				mIsSynchro = false;
			}
		}
	}
	
	// ノイズの更新
	public void UpdateNoise()
	{
		// The noise freezes while the battle manager is paused.
		if( BattleManager.GetBattleManager.IsPause ){ return; }

		if( mMonster == null || mMonster.mNoise == null || mMonster.mNoiseMaterial == null )
		{
			return;
		}
		if( mMonster.mNoise.IsShow() == true )
		{
			// Random.Range with integer bounds excludes 10000, so each offset component lies in
			// [0, 0.9999].
			Vector2 vec = new Vector2( (float)UnityEngine.Random.Range( 0, 10000 ) / 10000.0f,
									   (float)UnityEngine.Random.Range( 0, 10000 ) / 10000.0f );
			mMonster.mNoiseMaterial.SetTextureOffset( "_NoiseTex", vec );
		}
	}

	// ---------------------------------------------
	// static
	// ---------------------------------------------
	public static EMonsterSet MonsterSet
	{
		get { return mMonsterSet; }
	}
	public static WORLD_ID CurrentWorldID
	{
		get { return mCurrentEnemyWorldId; }
	}

	// ---------------------------------------------

	// エントリーグループ処理
	public static void EntryGroup( EMonsterSet inGroupNo )
	{
		// Workers are removed from MonsterManager while mEnemyWorldList still holds the old
		// worlds, because RemoveWorld looks them up by index before the list is cleared.
		ENM000.ResetENM000();
		ENM001.ResetENM001();
		RemoveWorld( WORLD_ID.UG );
		RemoveWorld( WORLD_ID.RG );

		mCurrentEnemyWorldId = WORLD_ID.UG;

		mEnemyWorldList.Clear();
		mWorldParamUG.MonsterList.Clear();
		mWorldParamRG.MonsterList.Clear();

		if( mWorldUG != null )
		{
			mWorldUG.Kill();
			mWorldUG = null;
		}

		if( mWorldRG != null )
		{
			mWorldRG.Kill();
			mWorldRG = null;
		}
		

		// The requested number is stored before it is clamped, so MonsterSet can hold a value the
		// table lookup did not use.
		mMonsterSet = inGroupNo;

		if( (int)inGroupNo > (int)EMonsterSet.MAX )
		{
			inGroupNo = EMonsterSet.START;
		}

		// エントリーテーブル呼び出し
		EntryGroupTable( inGroupNo );

		// Only the UG parameter list is filled by the entry table; RG starts empty and is filled
		// later through AddMonster.
		mWorldUG = World.Factory( mWorldParamUG );
		mEnemyWorldList.Add( mWorldUG );

		mWorldRG = World.Factory( mWorldParamRG );
		mEnemyWorldList.Add( mWorldRG );

		AddWorld( WORLD_ID.UG );
		AddWorld( WORLD_ID.RG );

		// A new group always starts with UG active and shown, and RG inactive and hidden.
		EnableWorld( WORLD_ID.UG, true, true );
		EnableWorld( WORLD_ID.RG, false, false );
	}

	// エントリーグループデータを呼び出す
	public static void EntryGroupTable( EMonsterSet inGroupNo )
	{
		EntryData entry = new EntryData();
		int level		= (int)inGroupNo;

		int i;
		bool bossflag	= false;
		bool random		= false;
		float times		= 0.0f;
		int total		= 0;
		int num			= 0;

		// ボスエントリーフラグの確認
		for( i=0; entry.EntryGroupData[level][i].id != (EMonster)(-1); i++ )
		{
			if( !bossflag )
				bossflag = entry.EntryGroupData[level][i].boss;
		}
		
		// After the loop, i indexes that terminating row, whose rnd field holds the
		// random-placement flag for the whole group.
		random = entry.EntryGroupData[level][i].rnd;
		
		for( i=0; entry.EntryGroupData[level][i].id != (EMonster)(-1); i++ )
		{
			Params.Param param;
			Vector2 pos;
			EMonster mntid	= entry.EntryGroupData[level][i].id;
			int posid		= entry.EntryGroupData[level][i].pos;
			pos				= entry.EntryPosData[posid];
			
			param = MonsterManager.Instance.Param[(int)mntid];
			
			// 総撃破時間、総撃破スコアの計算
			if( bossflag ) 
			{
				if( entry.EntryGroupData[level][i].boss )
				{
					times += float.Parse( param[ Params.Member.Time ] );
					total += int.Parse( param[ Params.Member.Score ] );
				}
			} 
			else 
			{
				if( mntid != (EMonster)(-1) )
				{
					times += float.Parse( param[ Params.Member.Time ] );
					total += int.Parse( param[ Params.Member.Score ] );
				}
			}
			
			// ランダム配置フラグ=ONなら、50％で左右変化させる
			if( random && UnityEngine.Random.Range( 0, 2 ) != 0 ) 
			{
				pos.x = -entry.EntryPosData[posid].x;
			}
			
			mWorldParamUG.SetMonster( Monster.Factory( mntid, pos.x, pos.y ) );
			
			num++;
		}

		// 評価用パラメータを保存
		BattleParam.AddEnemyRankParam(	times, total );
	}

	// ---------------------------------------------

	// ワールド追加
	public static void AddWorld( WORLD_ID inWorldId )
	{
		MonsterManager.Instance.Add( mEnemyWorldList[ (int)inWorldId ] as World );
	}
	
	// ワールド除外
	public static void RemoveWorld( WORLD_ID inWorldId )
	{
		// Removal only happens when both worlds are present, so the first EntryGroup call, made
		// before any worlds exist, skips it.
		if( mEnemyWorldList.Count == 2 )
		{
			MonsterManager.Instance.Remove( mEnemyWorldList[ (int)inWorldId ] as World );
		}
	}
	
	// ---------------------------------------------

	// モンスターをセットする
	public static void SetMonster( WORLD_ID inWorldId, Monster inMonster )
	{
		// Entry point for adding a monster after setup; it gives the same result as AddMonster.
		AddMonster( inWorldId, inMonster );
	}
	
	// モンスターを追加する
	public static void AddMonster( WORLD_ID inWorldId, Monster inMonster )
	{
		// Any ID other than UG goes to RG.
		if( inWorldId == WORLD_ID.UG )
		{
			mWorldParamUG.SetMonster( inMonster );
			mWorldUG.AttachChild( inMonster );
		}
		else
		{
			mWorldParamRG.SetMonster( inMonster );
			mWorldRG.AttachChild( inMonster );
		}
		// Initialize runs only after the monster is registered in the parameter list and attached
		// to the world.
		inMonster.Initialize();
	}
	
	// モンスターを除外する
	public static void RemoveMonster( WORLD_ID inWorldId, Monster inMonster )
	{
		if( inWorldId == WORLD_ID.UG )
		{
			mWorldParamUG.RemoveMonster( inMonster );
			mWorldUG.DetachChild( inMonster );
		}
		else
		{
			mWorldParamRG.RemoveMonster( inMonster );
			mWorldRG.DetachChild( inMonster );
		}
		// Release runs after the monster is detached, so its world no longer holds it.
		inMonster.Release();
	}

	// ---------------------------------------------

	// ワールドを有効にする
	public static void EnableWorld( WORLD_ID inWorldId, bool inIsEnable, bool inIsShow )
	{
		World world = mEnemyWorldList[ (int)inWorldId ] as World;
		// The world's Active flag is set before its monsters are updated, whatever state they are
		// in.
		world.Active = inIsEnable;
		
		if( inWorldId == WORLD_ID.UG )
		{
			foreach( Monster mnt in mWorldParamUG.MonsterList )
			{
				BattleMonster mntptr = mnt.BattleMonster;
				
				// Living monsters follow inIsShow. Dead ones are always ignored, lose collision
				// and are hidden, even when the world is being shown.
				if( !mnt.TestFlag( Monster.Flag.Dead ) )
				{
					if( mntptr != null )
					{
						if( inIsShow )
						{
							// 判定を無視させない場合は表示上の切り替えだけ行う
							mntptr.DeleteFlag( eFlag.IGNORE );
						}
						else
						{
							// 判定させない場合は判定自体を無視するようにし、判定リストから外す
							mntptr.SetFlag( eFlag.IGNORE );
							// Hidden monsters are taken out of collision through their collision
							// settings; the IGNORE flag alone does not remove them.
							if( mntptr.CollisionInfo != null )
							{
								// Enableで該当レイヤーから削除することはできないので、コリジョンの設定を変えて削除する
								mntptr.CollisionInfo.DisableCollision();
							}
						}
						// A world-change hook, when set, replaces the default SetShow call.
						if( mntptr.mWorldChangeAction != null )
						{
							mntptr.mWorldChangeAction( inIsShow );
						}
						else
						{
							mntptr.SetShow( inIsShow );
						}
					}
				}
				else
				{
					if( mntptr != null )
					{
						mntptr.SetFlag( eFlag.IGNORE );
						if( mntptr.CollisionInfo != null )
						{
							// Enableで該当レイヤーから削除することはできないので、コリジョンの設定を変えて削除する
							mntptr.CollisionInfo.DisableCollision();
						}
						if( mntptr.mWorldChangeAction != null )
						{
							mntptr.mWorldChangeAction( false );
						}
						else
						{
							mntptr.SetShow( false );
						}
					}
				}
			}
		}
		else
		{
			// Mirrors the UG branch using the RG parameter list.
			foreach( Monster mnt in mWorldParamRG.MonsterList )
			{
				BattleMonster mntptr = mnt.BattleMonster;
				
				if( !mnt.TestFlag( Monster.Flag.Dead ) )
				{
					if( mntptr != null )
					{
						if( inIsShow )
						{
							// 判定を無視させない場合は表示上の切り替えだけ行う
							mntptr.DeleteFlag( eFlag.IGNORE );
						}
						else
						{
							// 判定させない場合は判定自体を無視するようにし、判定リストから外す
							mntptr.SetFlag( eFlag.IGNORE );
							if( mntptr.CollisionInfo != null )
							{
								// Enableで該当レイヤーから削除することはできないので、コリジョンの設定を変えて削除する
								mntptr.CollisionInfo.DisableCollision();
							}
						}
						if( mntptr.mWorldChangeAction != null )
						{
							mntptr.mWorldChangeAction( inIsShow );
						}
						else
						{
							mntptr.SetShow( inIsShow );
						}
					}
				}
				else
				{
					if( mntptr != null )
					{
						mntptr.SetFlag( eFlag.IGNORE );
						if( mntptr.CollisionInfo != null )
						{
							// Enableで該当レイヤーから削除することはできないので、コリジョンの設定を変えて削除する
							mntptr.CollisionInfo.DisableCollision();
						}
						if( mntptr.mWorldChangeAction != null ){
							mntptr.mWorldChangeAction( false );
						}else{
							mntptr.SetShow( false );
						}
					}
				}
			}
		}
	}
	
	// ワールドを切り替える
	public static void ChangeWorld( WORLD_ID inWorldId )
	{
		// UGかRGが違うとき
		if( mCurrentEnemyWorldId != inWorldId )
		{
			EnableWorld( mCurrentEnemyWorldId, false, false );
			EnableWorld( inWorldId, true, true );
			
			mCurrentEnemyWorldId = inWorldId;
		}
	}
	
	// ---------------------------------------------

	// ワールド情報をクリアする
	public static void ClearWorld()
	{
		if( mWorldUG != null )
		{
			// Releases each world's fiber manager, then clears MonsterManager's, and finally calls
			// the resets on ENM000 and ENM001.
			mWorldUG.FiberManager.Release();
		}
		if( mWorldRG != null )
		{
			mWorldRG.FiberManager.Release();
		}
		
		MonsterManager.Instance.FiberManager.Clear();
		
		ENM000.ResetENM000();
		ENM001.ResetENM001();
	}
	
	// ---------------------------------------------
	static public  ArrayList mEnemyWorldList = null;
	/// <summary>
	/// UG is at index 0 and RG at index 1, matching WORLD_ID; it is rebuilt by EntryGroup.
	/// </summary>
	static public  WORLD_ID mCurrentEnemyWorldId;
	
	/// <summary>
	/// Each world's factory parameters hold its MonsterList, which EnableWorld iterates and
	/// AddMonster and RemoveMonster maintain.
	/// </summary>
	static public World.FactoryParam	mWorldParamUG = null;
	static public World.FactoryParam	mWorldParamRG = null;
	static public World					mWorldUG = null;
	static public World					mWorldRG = null;
	
	static public EMonsterSet			mMonsterSet;
}
