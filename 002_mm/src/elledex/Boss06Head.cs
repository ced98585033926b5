/*
 * Controls one of four head parts of BOSS06, picked by the part ID given at construction. The part
 * ID sets its version, facing, start offset and the row used in the animation table. In the Top
 * world, S_ProcIdle waits a frequency-based interval and then asks S_SelectAttack for a pattern.
 * That choice is laser or shot depending on where the player is, with an occasional bind shot
 * gated by static BOSS06 fields that all heads share. Sprite B is loaded separately and drawn with
 * its own copied material, and OnDamage and UpdateDamageFlash switch that material's shader to
 * flash. Effect rent and return calls are passed on to the parent boss.
 */
using mm;
using UnityEngine;
using elledex;

namespace elledex
{

public class Boss06Head : BOSS06
{
	/// <summary>
	/// These are indices into mSpriteList. Max is the number of sprites.
	/// </summary>
	private enum eAnimSpriteID
	{
		AnimA = 0,
		AnimB,
		Max,
	}

	private enum eAnimAID
	{
		Boss06_U_00_l00_0 = 0,
		Boss06_U_00_l01_0,
		Boss06_U_00_r00_0,
		Boss06_U_00_r01_0,
	}
	
	private enum eAnimBID
	{
		Boss06_U_10_l00_0 = 0,
		Boss06_U_10_l00_1,
		Boss06_U_10_l01_0,
		Boss06_U_10_l01_1,
		Boss06_U_10_r00_0,
		Boss06_U_10_r00_1,
		Boss06_U_10_r01_0,
		Boss06_U_10_r01_1,
	}
	
	protected override void SetAnimation( eVirtualAnimID inAnimID )
	{
		if( ReferenceSprite != null )
		{
			ReferenceSprite.SetShow( false );
		}
		
		// The row is (int)PartsID, so rows follow ePartsID order. Column 0 is used for Idle, and
		// columns 1 and 2 for the two shot frames.
		int[,] animIDList = new int[,]
		{
			// Idle, Attack0, Attack1
			{ (int)eAnimAID.Boss06_U_00_l00_0, (int)eAnimBID.Boss06_U_10_l00_0, (int)eAnimBID.Boss06_U_10_l00_1 },
			{ (int)eAnimAID.Boss06_U_00_r01_0, (int)eAnimBID.Boss06_U_10_r01_0, (int)eAnimBID.Boss06_U_10_r01_1 },
			{ (int)eAnimAID.Boss06_U_00_l01_0, (int)eAnimBID.Boss06_U_10_l01_0, (int)eAnimBID.Boss06_U_10_l01_1 },
			{ (int)eAnimAID.Boss06_U_00_r00_0, (int)eAnimBID.Boss06_U_10_r00_0, (int)eAnimBID.Boss06_U_10_r00_1 },
		};
		
		// Any other ID hides the current reference sprite without showing a new one, but still
		// records VirtualAnimID.
		switch( inAnimID )
		{
		case eVirtualAnimID.Idle:    SetAnimSprite( mSpriteList[ (int)eAnimSpriteID.AnimA ], animIDList[ (int)PartsID, 0 ] );   break;
		case eVirtualAnimID.AttackShot_0: SetAnimSprite( mSpriteList[ (int)eAnimSpriteID.AnimB ], animIDList[ (int)PartsID, 1 ] );   break;
		case eVirtualAnimID.AttackShot_1: SetAnimSprite( mSpriteList[ (int)eAnimSpriteID.AnimB ], animIDList[ (int)PartsID, 2 ] );   break;
		}
		
		VirtualAnimID = inAnimID;
	}

	
	// ボス親
	private BOSS06 ParentBoss { get; set; }

	private BOSS06.ePartsID PartsID { get; set; }


	/// <summary>
	/// inPartsID is cast without a range check. An out-of-range value would fail when indexing the
	/// tables in SetAnimation and S_FuncInit.
	/// </summary>
	public Boss06Head( int paramId, float inX, float inY, BOSS06 inParentBoss, int inPartsID ) : base( paramId, inX, inY )
	{
		ParentBoss = inParentBoss;
		PartsID = (BOSS06.ePartsID)inPartsID;
	}

	public override void OnInitialize()
	{
		base.OnInitialize();
		
		mBattleMonster.PositionAction    = UpdatePosition;
		mBattleMonster.WorldChangeAction = WorldChange;
		// A null UpdateAction leaves per-frame logic to this class's procs.
		mBattleMonster.UpdateAction      = null;

		mBattleMonster.ScreenPosition = Vector2.zero;
		mBattleMonster.ZOffset        = 0.0f;

	}
	
	public override void OnStart()
	{
		// A PartsID outside these four cases leaves mVersion and Dir as they were.
		switch( PartsID )
		{
		case BOSS06.ePartsID.HeadLU: mVersion = 1; mBattleMonster.Dir = BattleObject.eBattleObjectDir.RIGHT; break;
		case BOSS06.ePartsID.HeadRU: mVersion = 2; mBattleMonster.Dir = BattleObject.eBattleObjectDir.LEFT;  break;
		case BOSS06.ePartsID.HeadLD: mVersion = 3; mBattleMonster.Dir = BattleObject.eBattleObjectDir.RIGHT; break;
		case BOSS06.ePartsID.HeadRD: mVersion = 4; mBattleMonster.Dir = BattleObject.eBattleObjectDir.LEFT;  break;
		}
		SetVersion( mVersion );
		
		base.OnStart( "Prefabs/Boss/Boss06u_a" );
		AttackParam = new BattleObject.AttackParam();
		SpecialState = BOSS06.eSpecialState.Normal_1;

		// スプライトリスト 
		mSpriteList = new AnimSprite[ (int)eAnimSpriteID.Max ];
		mSpriteList[ (int)eAnimSpriteID.AnimA ] = Sprite;
		
		// ロード
		PackedSprite resource = (PackedSprite)PackedSprite.LoadFromResource( "Prefabs/Boss/Boss06u_b" );
		mSpriteList[ (int)eAnimSpriteID.AnimB ] = new AnimSprite( (PackedSprite)PackedSprite.Instantiate( resource, Vector3.zero, Quaternion.identity ) );

		// 非表示
		for( int i = 0; i < (int)eAnimSpriteID.Max; ++i )
		{
			mSpriteList[ i ].SetShow( false );
			mSpriteList[ i ].Sprite.CalcCamera = CalcCamera.GetCamera;
			
			// Only the sprite this class creates, index 1, is added to MonsterManager. Index 0 is
			// the base Sprite.
			if( i > 0 )
			{
				MonsterManager.Instance.AddSprite( mSpriteList[ i ] );
			}

		}

		// メテリアルをコピー
		CopyMaterial = new Material[ (int)eAnimSpriteID.Max - 1 ];
		for( int i = 0; i < (int)eAnimSpriteID.Max - 1; ++i )
		{
			SpriteMesh mesh = (SpriteMesh)mSpriteList[ i + 1 ].Sprite.spriteMesh;
			CopyMaterial[ i ] = new Material( mesh.material );
			CopyMaterial[ i ].CopyPropertiesFromMaterial( mesh.material );
			mesh.material = CopyMaterial[ i ];
		}
	}
	
	public override void OnDamage()
	{
		mNextState = StateDamage;
		base.OnDamage();
		
		// 色をもとに戻す
		SpriteMesh mesh = (SpriteMesh)mSpriteList[ (int)eAnimSpriteID.AnimB ].Sprite.spriteMesh;
		mesh.material = CopyMaterial[ 0 ];
		CopyMaterial[ 0 ].shader = mDefaultShader;
		mSpriteList[ (int)eAnimSpriteID.AnimB ].Sprite.SetColor( new Color( 1.0f, 1.0f, 1.0f ) );

	}

	protected override void S_ProcIdle()
	{
		// 世界が違えば処理終了
		if( global::BattleMonster.CurrentWorldID != global::BattleMonster.eWorldID.Top )
		{
			return;
		}
		
		if( Timer == 0.0f )
		{
			// アイドル
			SetAnimation( eVirtualAnimID.Idle );
			
			// Limit is the frequency value divided by 60, so it is treated as frames and converted
			// to seconds.
			Limit = BtlEnm_GetFrq() / 60.0f;
		}
		Timer += Time.deltaTime;

		if( Timer >= Limit )
		{
			if( BtlEnm_IsFrqAtk() )
			{
				// 攻撃選択
				BOSS06.eAttackPattern atkPattern = S_SelectAttack();
				S_SetNextAttackProc( atkPattern );
			}
			else
			{
				// Restarting at Time.deltaTime rather than 0 keeps the Timer == 0 branch from
				// running again and resetting the Idle animation.
				Timer = Time.deltaTime;
				Limit = BtlEnm_GetFrq() / 60.0f;
			}
		}
	}

	private const float cCrossAttackLaserDist = 132.0f;
	private const float cSideAttackLaserDist  = 132.0f;
	/// <summary>
	/// This is the percent chance (0 to 99 roll) of turning a bind-eligible choice into a bind
	/// shot.
	/// </summary>
	private const int cBindShotRatio = 15;
	
	protected override BOSS06.eAttackPattern S_SelectAttack()
	{
		// レーザー攻撃かバインド攻撃か
		var lenVector = BattlePlayer.GetBattlePlayer.ScreenPosition - mBattleMonster.ScreenPosition;

		// レーザー
		BOSS06.eAttackPattern retAtkPattern = BOSS06.eAttackPattern.Shot;

		// バインド
		bool isBindAttack = false;
		
		switch( PartsID )
		{
		case BOSS06.ePartsID.HeadLU:
		case BOSS06.ePartsID.HeadRU:
			{
				// Upper heads fire a laser when the player is near a diagonal. For example, dx=300
				// and dy=−250 give z=50, so laser; dx=400 and dy=50 give z=350, so bind is
				// possible.
				float z = Mathf.Abs( lenVector.x ) - Mathf.Abs( lenVector.y );
				if( Mathf.Abs( z ) <= cCrossAttackLaserDist )
				{
					retAtkPattern = BOSS06.eAttackPattern.Laser;
				}
				else
				{
					isBindAttack = true;
				}
			}
			break;
		
		case BOSS06.ePartsID.HeadLD:
		case BOSS06.ePartsID.HeadRD:
			{
				// Lower heads fire a laser when the player is within 132 units vertically.
				if( Mathf.Abs( lenVector.y ) <= cSideAttackLaserDist )
				{
					retAtkPattern = BOSS06.eAttackPattern.Laser;
				}
				else
				{
					isBindAttack = true;
				}
			}
			break;
		}
		
		// バインド攻撃を選択する処理
		if( isBindAttack && BOSS06.BindShotState == BOSS06.eBindShotState.None && !BOSS06.IsSetBindShot && !BOSS06.IsSwordBombShot && UnityEngine.Random.Range( 0, 100 ) < cBindShotRatio && BOSS06.BindWaitFrame <= 0.0f )
		{
			retAtkPattern = BOSS06.eAttackPattern.Bind;
			BOSS06.IsSetBindShot = true;
		}
		
		return retAtkPattern;
	}
	
	protected override void S_SetNextAttackProc( BOSS06.eAttackPattern inAttackPattern )
	{
		// Patterns not listed here leave the current proc unchanged.
		switch( inAttackPattern )
		{
		case BOSS06.eAttackPattern.Shot:   S_SetProc( S_ProcAttackShot );   break;
		case BOSS06.eAttackPattern.Bind:   S_SetProc( S_ProcAttackBind );   break;
		case BOSS06.eAttackPattern.Laser:  S_SetProc( S_ProcAttackLaser );  break;
		}
	}
	
	public override AnimSprite RentEffect()
	{
		return ParentBoss.RentEffect();
	}
	
	public override void ReturnEffect( AnimSprite inSprite )
	{
		ParentBoss.ReturnEffect( inSprite );
	}
	
	protected override void S_FuncInit()
	{
		mBattleMonster.DisablePhysics();
		BtlCol_Sleep( false );
		
		// 描画矩形情報を取る
		FieldDispRect = BattleField.GetBattleField.GetScreenRect();

		// The position is the field's top centre moved down by cIdleOffset, plus a per-part offset
		// chosen from dirs by PartsID.
		Vector2 Initpos = new Vector2( FieldDispRect.xMin + FieldDispRect.width / 2.0f, FieldDispRect.yMin + cIdleOffset );
		Vector2[] dirs = new Vector2[]{
			new Vector2( -252.0f, 64.0f + 128.0f ), // 左上
			new Vector2( 240.0f, 56.0f + 112.0f), // 右上
			new Vector2( -480.0f, 144.0f + 288.0f), // 左下
			new Vector2( 444.0f, 128.0f + 283.0f)  // 右下
		};
		
		mBattleMonster.ScreenPosition = Initpos + dirs[ (int)PartsID ];
		
		mBattleMonster.ZOffset = 0.0f;

		
		SetAnimation( eVirtualAnimID.Idle );
		S_FuncDraw();
		
		S_SetProc( S_ProcAppear );
	}

	protected override void UpdateDamageFlash()
	{
		// No flash is applied once the last request was DEAD.
		if( mLastRequest == BattleObject.eRequestType.DEAD )
		{
			return;
		}

		if( mBattleMonster.IsFlag( BattleObject.eFlag.DMG_FLASH ) == true )
		{
			CopyMaterial[ 0 ].color = BattleDraw.cFlashColor;
		}
		
		// beforeCheck notes whether a flash was running before the base update. Together with the
		// check below, this limits material changes to frames where a flash is running or has just
		// ended.
		bool beforeCheck = false;
		if( mFlashTime > 0.0f )
		{
			beforeCheck = true;
		}
		
		base.UpdateDamageFlash();

		if( mFlashTime <= 0.0f && beforeCheck == false )
		{
			return;
		}

		SpriteMesh mesh = (SpriteMesh)mSpriteList[ (int)eAnimSpriteID.AnimB ].Sprite.spriteMesh;
		mesh.material = CopyMaterial[ 0 ];
		// The shader alternates on mFlashCount parity to make sprite B blink.
		if( mFlashCount % 2 == 0 )
		{
			CopyMaterial[ 0 ].shader = mDefaultShader;
		}
		else
		{
			CopyMaterial[ 0 ].shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
		}
		 
		// When the flash has run out and there is no hit stop, sprite B goes back to the default
		// shader and white.
		if( mBattleMonster.IsHitStop == false && mFlashTime <= 0.0f )
		{
			// フラッシュを消去 
			SpriteMesh mesh2 = (SpriteMesh)mSpriteList[ (int)eAnimSpriteID.AnimB ].Sprite.spriteMesh;
			mesh2.material = CopyMaterial[ 0 ];
			CopyMaterial[ 0 ].shader = mDefaultShader;
			CopyMaterial[ 0 ].color = Color.white;
		}
		 
	}
	 

}
}
