/*
 * Builds, animates and tears down the background of the current field map, chosen by
 * Global.GetFieldParam().FldMap as an eIdx value, and answers static questions about map-jump
 * lines. A StateFuncs machine registered in Awake first runs Setup, which creates one PackedSprite
 * per part listed in FieldMapParts, the collision prefab and any map-specific extras. Setup2 then
 * records each sprite's original four vertices, and the machine waits in Ready until DoStart
 * switches to Main. Main moves and deforms parts every frame from the camera's position ratio,
 * drives the timed props (seal, ea002 sprites, trains, elevator doors, river and fish-tank UV
 * scrolls, fish on FldMap 41) and switches collision on or off. MapChange destroys the sprites and
 * collision object built for the old map and returns to Setup, so IsMapChangeEnd turns true once
 * the new map reaches Ready. The nested Piranha, Train and TrainMgr classes own their own sprites
 * and are stepped from this component's per-frame calls.
 */
using UnityEngine;
using System;

public partial class FieldMap : MonoBehaviour
{
	//============================================================
	//!	定数
	//============================================================

	//============================================================
	//! 列挙
	//============================================================
	public enum eIdx					// マップインデックス
	{
		/// <summary>
		/// Normal field maps take the values 0 to 43, so NORMAL_MAX is 44, the same as the length
		/// of cNo; IdxToNo therefore returns FieldDef.eNo.NUM for every value from NORMAL_MAX on.
		/// FldMap numbers compared elsewhere in this class are these values, e.g. 23 is we005 and
		/// 41 is ex004.
		/// </summary>
		ce001 = 0,
		ce002,
		ce003,
		ce004,
		no001,
		no002,
		no003,
		no004,
		no005,
		no006,
		no007,
		no008,
		no009,
		no010,
		ea001,
		ea002,
		ea003,
		so001,
		so002,
		we001,
		we002,
		we003,
		we004,
		we005,
		mk001,
		mk002,
		mk003,
		mk004,
		mk005,
		mk006,
		mk007,
		mk008,
		mk009,
		mk010,
		mk011,
		mk012,
		mk013,
		mk014,
		ex001,
		ex002,
		ex003,
		ex004,
		ex005,
		ex006,
		NORMAL_MAX,


		/// <summary>
		/// ex106 shares the value 44 with NORMAL_MAX, so this second block runs from 44 (ex106) to
		/// 69 (mk015) and IMD_MAX is 70.
		/// </summary>
		ex106=NORMAL_MAX,
		ce101,
		so003,
		sh015,

		ev001,
		ev002,
		ev003,
		ev004,
		ev005,
		sh001,
		sh002,
		sh003,
		sh004,
		sh005,
		sh006,
		sh007,
		sh008,
		sh009,
		sh010,
		sh011,
		sh012,
		sh013,
		sh014,
		sh114,

		ce004noHati,

		mk015,
		IMD_MAX,
		
		/// <summary>
		/// ShopStart and ShopCe002 equal IMD_MAX (70) and the shop entries run up to ShopMax at 89;
		/// the jump code treats any destination at or above IMD_MAX as a shop entrance rather than
		/// a map.
		/// </summary>
		ShopStart=IMD_MAX,
		ShopCe002=ShopStart,
		ShopCe004,
		ShopNo001,
		ShopNo002,
		ShopNo003,
		ShopNo004,
		ShopNo005,
		ShopNo006Up,
		ShopNo006Down,
		ShopNo008,
		ShopNo009,
		ShopNo010,

		ShopEa003L,
		ShopEa003R,
		
		ShopWe001L,
		ShopWe001M,
		ShopWe001R,

		ShopWe003,
		ShopWe004,

		ShopMax
	}

	//============================================================
	//! 定義
	//============================================================
	private const int	WE005_WIDTH		= 765;
	/// <summary>
	/// Horizontal and vertical step, in field pixels, of the 3×3 grid of we005 sprites laid out by
	/// cWe005_Sprite_Offset around the player.
	/// </summary>
	private const int	WE005_HEIGHT	= 383;

    /// <summary>
    /// Number of fish built on FldMap 41 (ex004). Seq_Fld_isPiranhaHit splits them into two groups
    /// of 32, and Piranha.Update divides a roll of 0 to 127 by it to get 0 or 1.
    /// </summary>
    private const int PIRANHA_MAX = 64;

    /// <summary>
    /// Count of river strips on FldMap 39 (ex002) and of fish-tank quads on FldMap 41; the arrays
    /// built in River_Entry and FishTank_Entry use these sizes.
    /// </summary>
    private const int RIVER_MAX = 8;
    private const int FISHTANK_MAX = 3;

    /// <summary>
    /// Seconds the elevator doors take to open; LoopElevator scales the opening width by elapsed
    /// time over this value and stops once the timer exceeds it.
    /// </summary>
    private const float cElevatorWait = 1.35f;

    private const int TRAIN_MAX = 8;

    //============================================================
	//! クラス
	//============================================================
	public enum PIRANHA_ANM 
	{
        /// <summary>
        /// Values start at 15 and are passed straight to PlayAnim as animation indices, so RIGHT to
        /// RIGHTDOWN2LEFTDOWN are 15 to 23. S_getFlipAnm depends on this order: 15–17 are the
        /// horizontal set, 18–20 the up set and 21–23 the down set.
        /// </summary>
        RIGHT = 15,
        LEFT,
        LEFT2RIGHT,
        RIGHTUP,
        LEFTUP,
        RIGHTUP2LEFTUP,
        RIGHTDOWN,
        LEFTDOWN,
        RIGHTDOWN2LEFTDOWN
    };

    /// <summary>
    /// One swimming fish on FldMap 41. It owns a sprite and steps along its heading each frame.
    /// Every 12 frames it re-aims at the player, turns away from other fish of its group and picks
    /// a facing or turning animation from the new angle.
    /// </summary>
    public class Piranha
    {
        public PackedSprite mSprite;
        public PIRANHA_ANM mAnm;
        /// <summary>
        /// Position in field coordinates, converted each frame to world space at depth 9.700001 by
        /// FieldManager.FieldToWorldPos.
        /// </summary>
        public Vector2 mDispPos;
        public Vector2 mDstPos;
        public int mI;
        /// <summary>
        /// Frames left before the next re-aim; counts down in Update and is reset to 12 when it
        /// reaches 0.
        /// </summary>
        public int mCnt;
        /// <summary>
        /// Heading in degrees; Ang_Move wraps it into 0–360 before each step.
        /// </summary>
        public float mAng;
        public bool mIsMove;
        /// <summary>
        /// Index in the piranha array, used by Seq_Fld_isPiranhaHit to skip this fish and to pick
        /// its group.
        /// </summary>
        public int mIdx;
        /// <summary>
        /// Three tint colours; the constructor picks one with Random.Range(0,3), which returns 0, 1
        /// or 2.
        /// </summary>
        Color[] color = new Color[] { 
            new Color( 0.38709676f,0.48387095f,0.48387095f,1.0f),
            new Color( 0.38709676f,0.41935483f,0.41935483f,1.0f),
            new Color( 0.5483871f,0.61290324f,0.61290324f,1.0f) };

        // コンストラクタ
        public Piranha( int inIdx )
        {
            // Sets a random position, a staggered first re-aim delay and a heading toward the
            // player. It then creates the sprite, places it at depth 9.700001 with a 1.5 scale and
            // starts the animation matching that heading.
            mIdx = inIdx;
	        mI = inIdx;
            mAnm = PIRANHA_ANM.RIGHT;
            // The start point is drawn from 0–903 by 0–756 field pixels.
            mDispPos.x = UnityEngine.Random.Range( 0.0f,903.0f);
            mDispPos.y = UnityEngine.Random.Range( 0.0f,756.0f);
            // Integer Random.Range(0,120) gives 0–119, and dividing by 10 gives 0–11 frames, so
            // fish created together do not all re-aim on the same frame.
            mCnt = UnityEngine.Random.Range( 0,120)/10;//への字の抑制
            // S_getAng reads the player position from Global, so the field parameters must already
            // hold it when fish are created.
            mAng = S_getAng();
            mIsMove = true;
	
	        // スプライトデータを毎回インスタンス生成
            mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/BG/BG_Field/ex004fu"), Vector3.zero, Quaternion.identity);
            mSprite.CalcCamera = CalcCamera.GetCamera;
	        mSprite.useGUILayout = false;
	        mSprite.transform.position = FieldManager.FieldToWorldPos( mDispPos,9.700001f);
			mSprite.transform.localScale = new Vector3( 1.5f,1.5f,1.0f);
	
	        // デフォルトは非表示
	        mSprite.Hide( false );
	
	        // アニメメーション初期化
	        mAnm = S_getAnmFromDir( mAng);
	        // mAnm was overwritten just above with the direction animation, replacing the RIGHT
	        // value set earlier.
	        mSprite.PlayAnim( (int)mAnm);
	        mSprite.SetColor( color[ UnityEngine.Random.Range( 0,3)]);
        }
        
        // デストラクタ
        public void Term()
        {
	        // スプライトデータを削除する
	        if( mSprite != null )
	        {
		        // Destroys the sprite's GameObject and clears the reference, so a second call does
		        // nothing.
		        GameObject.Destroy( mSprite.gameObject );
		        mSprite = null;
	        }
        }
        
        // 角度による移動関数
        private void Ang_Move()
        {
	        // Wraps the heading into 0–360, then advances 3 field pixels along it; at 90° the step
	        // is (0, +3), at 180° it is (−3, 0).
	        while( mAng <   0.0f ){	mAng += 360.0f;	}
	        while( mAng > 360.0f ){	mAng -= 360.0f;	}
	        mDispPos.x += Mathf.Cos( mAng*Mathf.Deg2Rad)*(1.0f)*3.0f;
	        mDispPos.y += Mathf.Sin( mAng*Mathf.Deg2Rad)*(1.0f)*3.0f;
        }
        
        // 角度から向きのアニメを指定
        private PIRANHA_ANM S_getAnmFromDir( float inAng )
        {
	        // Wraps the angle into 0–360, then picks a facing from fixed bands: below 22.5 or from
	        // 337.5 RIGHT, 22.5–90 RIGHTDOWN, 90–157.5 LEFTDOWN, 157.5–202.5 LEFT, 202.5–270
	        // LEFTUP, 270–337.5 RIGHTUP. For example −100° becomes 260° and gives LEFTUP.
	        for( ;inAng <   0.0f; inAng += 360.0f ){}
	        for( ;inAng > 360.0f; inAng -= 360.0f ){}
	        if( inAng <  22.5f ){	return PIRANHA_ANM.RIGHT;		}
	        if( inAng <  90.0f ){	return PIRANHA_ANM.RIGHTDOWN;	}
	        if( inAng < 157.5f ){	return PIRANHA_ANM.LEFTDOWN;	}
	        if( inAng < 202.5f ){	return PIRANHA_ANM.LEFT;		}
	        if( inAng < 270.0f ){	return PIRANHA_ANM.LEFTUP;		}
	        if( inAng < 337.5f ){	return PIRANHA_ANM.RIGHTUP;		}
	        return PIRANHA_ANM.RIGHT;
        }
        
        // 中央との角度を計算
        private float S_getAng()
        {
	        // Returns the angle from this fish to the player's field position in degrees; Atan2
	        // yields −180 to 180, and callers wrap it as needed.
	        Vector2 av;
	
	        av = Global.GetFieldParam().PlayerPos - mDispPos;
	        return Mathf.Atan2( av.y,av.x) * Mathf.Rad2Deg;
        }
        
        // 反射用のアニメ
        private PIRANHA_ANM S_getFlipAnm()
        {
	        // Picks the turning animation of the group the current animation belongs to. Values up
	        // to LEFT2RIGHT (15–17) give LEFT2RIGHT, values up to RIGHTUP2LEFTUP (18–20) give
	        // RIGHTUP2LEFTUP, and the rest give RIGHTDOWN2LEFTDOWN.
	        if( mAnm <= PIRANHA_ANM.LEFT2RIGHT )	{	return PIRANHA_ANM.LEFT2RIGHT;			}
	        if( mAnm <= PIRANHA_ANM.RIGHTUP2LEFTUP ){	return PIRANHA_ANM.RIGHTUP2LEFTUP;		}
			return PIRANHA_ANM.RIGHTDOWN2LEFTDOWN;
        }
        
        // 更新
        public void Update()
        {
	        // While mCnt is nonzero the fish just keeps stepping along its heading. When it
	        // reaches 0 the fish re-aims at the player, tries to step without landing on another
	        // fish of its group, and selects a new animation.
	        if( mCnt != 0 )
	        {
		        mCnt--;
		        if( mIsMove )
		        {
			        Ang_Move();
		        }
	        }
	        else
	        {
		        Vector2 av;
		        PIRANHA_ANM anm;
		        float angOld;
		        float ang2;

		        // Keeps the pre-move position so a step that overlaps another fish can be undone.
		        av = mDispPos;
		        // The next re-aim happens after 12 more frames.
		        mCnt = 12;
		        angOld = mAng;
		
		        mAng = S_getAng();
		        // Random.Range(0,128) returns 0–127; divided by 64 it is 0 for 0–63 and 1 for
		        // 64–127, so each turn direction is chosen for half the rolls. The chosen 0–45°
		        // turn is added after each blocked step.
		        if( UnityEngine.Random.Range( 0,128)/PIRANHA_MAX != 0 )
		        {
			        ang2 = UnityEngine.Random.Range( 0.0f,45.0f );
		        }
		        else
		        {
			        ang2 = -UnityEngine.Random.Range( 0.0f,45.0f );
		        }
		        // Up to four attempts, each stepping 3 pixels. On a hit the position is restored
		        // and the heading turned by ang2; otherwise the loop stops and the step is kept.
		        // If all four hit, the fish stays where it was, with its heading turned four
		        // times.
		        for( int i = 0; i < 4; i++ )
		        {
			        Ang_Move();
			        if( FieldMap.instance.Seq_Fld_isPiranhaHit( mIdx,mDispPos ) )
			        {
				        mDispPos = av;
				        mAng += ang2;
			        }
			        else
			        {
				        break;
			        }
		        }

		        anm = PIRANHA_ANM.RIGHT;
		        // SMOOTH_angGap returns a signed difference, so the turn animation is chosen only
		        // when the new heading is at least 67.5° past the old one in the positive
		        // direction; any other change uses the direction animation.
		        if( SMOOTH_angGap( mAng, angOld ) >= 67.5f )
		        {
			        anm = S_getFlipAnm();
		        }
		        else
		        {
			        mIsMove = true;
			        anm = S_getAnmFromDir( mAng );
		        }
		        // PlayAnim is called only when the animation index changes, so a running animation
		        // is not restarted every 12 frames.
		        if( mAnm != anm )
		        {
			        mAnm = anm;
			        mSprite.PlayAnim( (int)mAnm );
		        }
	        }
	        // Runs every frame, after both the plain step and the re-aim branch, to keep the
	        // sprite on mDispPos.
	        mSprite.transform.position = FieldManager.FieldToWorldPos( mDispPos,9.700001f);
        }
        
        // 角度の最短差 a-b を求める
        public float SMOOTH_angGap(float a, float b)
        {
    	    // Wraps both angles into 0–360, then folds a−b into the range −180 to 180. For a=350,
    	    // b=10 the raw 340 becomes −20; for a=10, b=350 the raw −340 becomes 20.
    	    for( ;a <   0.0f; a += 360.0f ){	}
	        for( ;a > 360.0f; a -= 360.0f ){	}
	        for( ;b <   0.0f; b += 360.0f ){	}
	        for( ;b > 360.0f; b -= 360.0f ){	}
    	
	        if( a-b <= -180.0f ){	return a-b+360;	}
	        if( a-b >=  180.0f ){	return a-b-360;	}
	        return a-b;
        }
    };

    //============================================================
    #region 電車
	public class Train
	{
		/// <summary>
		/// One car of a train line: its sprite, the animation index it plays, its distance along
		/// the TrainMgr line in field pixels (the unit of TrainMgr.mLen) and its depth.
		/// </summary>
		public int mIdx;
		public PackedSprite mSprite;
		public int mAnmIdx;

		// 0->1へ移動する電車
		// 距離0/10時点である編成の先端位置
		public float mStartLen;
		// 現在の編成の先端位置(0-1)
		public float mCurLen;
		/// <summary>
		/// Depth passed to FieldToWorldPos when the manager places this car.
		/// </summary>
		public float mPri;


		/// <summary>
		/// Creates the car's sprite hidden; it is shown and animated only when Start is called.
		/// </summary>
		public Train(int inIdx,string inPath,int inAnmIdx,float inStartLen,float inPri)
		{
			mIdx = inIdx;
			mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource(inPath), Vector3.zero, Quaternion.identity);
			mSprite.CalcCamera = CalcCamera.GetCamera;
			mSprite.useGUILayout = false;

			// デフォルトは非表示
			mSprite.Hide( true );

			// 編成の長さ
			mStartLen = inStartLen;
			// mCurLen starts at the resting distance, and Start puts it back there before each
			// run.
			mCurLen = mStartLen;

			// アニメデータ
			mAnmIdx = inAnmIdx;

			// プライオリティ
			mPri = inPri;
		}
		
		public void Term()
		{
	        // スプライトデータを削除する
	        if( mSprite != null )
	        {
		        // Destroys the sprite's GameObject and clears the reference, so a repeated Term
		        // does nothing.
		        GameObject.Destroy( mSprite.gameObject );
		        mSprite = null;
	        }
		}

		/// <summary>
		/// Shows the sprite, restarts its animation and moves the car back to its resting distance;
		/// TrainMgr.Start then places it.
		/// </summary>
		public void Start()
		{
			mSprite.Hide( false );
			mSprite.PlayAnim( mAnmIdx );
			mCurLen = mStartLen;
		}

		public void Stop()
		{
			mSprite.Hide( true );
		}

		/// <summary>
		/// Hides the sprite while paused and shows it again otherwise; position is not changed.
		/// </summary>
		public void Pause(bool inIsPause)
		{
			mSprite.Hide( inIsPause );
		}


	};

	/// <summary>
	/// Runs eight cars along a straight field-space line from inStartPos to inEndPos, scaling each
	/// car between inStartScale and inEndScale by its distance so the train grows or shrinks as it
	/// travels. mPriFlag picks the direction: above 0 the cars start past the end and move toward
	/// the start, otherwise they start at the start and move toward the end. mState is 0 while idle
	/// and 1 while running.
	/// </summary>
	public class TrainMgr
	{
		Train[] mTrain;
		Vector2 mStartPos;
		Vector2 mMoveVec;
		Vector2 mNormVec;
		float mLen;//動く距離
		float mStartScale;
		float mEndScale;
		float mSubScale;
		float mPri;
		int mPriFlag;
		
		// 1編成の幅
		float mWidth;

		int mState;

		// さしあたって同じ速度でおくる
		float mSpeed;

		/// <summary>
		/// Precomputes direction, length and scale span, then builds the eight cars with resting
		/// distances spaced by the car width scaled at each car's own distance.
		/// </summary>
		public TrainMgr( string inPath,int inAnmIdx,float inPri,int inPriFlag,Vector2 inStartPos,Vector2 inEndPos,float inStartScale,float inEndScale,float inWidth,float inSpeed)
		{
			// スタート位置
			mStartPos = inStartPos;

			// 移動ベクトル
			mMoveVec = inEndPos - inStartPos;

			// 移動方向
			mNormVec = mMoveVec.normalized;

			// スケール
			mStartScale = inStartScale;
			mEndScale = inEndScale;
			// The scale at distance len is len/mLen × mSubScale + mStartScale, a straight blend
			// from the start scale at 0 to the end scale at mLen.
			mSubScale = mEndScale - mStartScale;
			
			// 電車の幅
			mWidth = inWidth;

			// 速度
			mSpeed = inSpeed;

			// プライオリティ
			mPri = inPri;

			// 手前か奥か
			mPriFlag = inPriFlag;

			// 移動距離
			mLen = mMoveVec.magnitude;

			// Eight cars, the count the loops in the constructor, Term, SetScanColor, Start and
			// Update all use.
			mTrain = new Train[8];
			float startLen = 0;
			// With mPriFlag above 0 the first car rests at the far end and later cars rest further
			// beyond it; otherwise the first car rests at distance 0.
			if( mPriFlag > 0 )
			{
				startLen = mLen;
			}
			for( int i = 0; i < 8; i ++ )
			{
				// Each later car is 0.01 lower in depth, so the cars keep a fixed draw order among
				// themselves.
				mTrain[i] = new Train( i,inPath,inAnmIdx,startLen,mPri + i * ( -0.01f ) );

				// スケール計算
				float rate = startLen / mLen;
				float scale = rate * mSubScale + mStartScale;
	
				// 幅計算
				startLen += mWidth * scale;
			}
			
			// Idle until Start is called.
			mState = 0;
		}

		/// <summary>
		/// Releases every car's sprite and clears mTrain, so the manager must not be started,
		/// updated or tinted after this.
		/// </summary>
		public void Term()
		{
			for( int i = 0; i < 8; i ++ )
			{
				if( mTrain[i] != null )
				{
					mTrain[i].Term();
				}
			}
			mTrain = null;
		}

		public void SetScanColor( Color inColor )
		{
			for( int i = 0; i < 8; i ++ )
			{
				mTrain[i].mSprite.SetColor( inColor );
			}
		}

		/// <summary>
		/// Resets every car, then places each at its resting distance with its distance-based scale
		/// before switching to the running state, so the first frame already shows the cars in
		/// position.
		/// </summary>
		public void Start()
		{
			for( int i = 0; i < 8; i ++ )
			{
				mTrain[i].Start();
			}
			
			// 位置
			for( int i = 0; i < 8; i ++ )
			{
				float len = mTrain[i].mCurLen;
				Vector2 moveVec = mNormVec * len;
				moveVec = mStartPos + moveVec;
				float rate = len / mLen;
				float scale = rate * mSubScale + mStartScale;
				
				mTrain[i].mSprite.transform.position = FieldManager.FieldToWorldPos( moveVec,mTrain[i].mPri);
				mTrain[i].mSprite.transform.localScale = new Vector3( scale,scale,1.0f);
			}

			// Update only moves cars while mState is 1.
			mState = 1;
		}
		
		public void ScanMode( bool inIsScan )
		{
		}
		
		/// <summary>
		/// Does nothing while idle. Otherwise each car moves by deltaTime × mSpeed × its current
		/// scale, so larger cars cover more field distance per second. The car is then repositioned
		/// and rescaled from its new distance.
		/// </summary>
		public void Update()
		{
			if( mState == 0 )
			{
				return;
			}

			float speed = Time.deltaTime * mSpeed;
			
			// 位置
			for( int i = 0; i < 8; i ++ )
			{
				float len = mTrain[i].mCurLen;
				float rate = len / mLen;
				float scale = rate * mSubScale + mStartScale;
				// Example: with mSpeed 500, a 1/60 s frame and scale 2, the car moves about 16.7
				// field pixels.
				float subLen = speed * scale;
				if( mPriFlag > 0 )
				{
					mTrain[i].mCurLen -= subLen;
				}
				else
				{
					mTrain[i].mCurLen += subLen;
				}
				len = mTrain[i].mCurLen;

				rate = len / mLen;
				scale = rate * mSubScale + mStartScale;


				Vector2 moveVec = mNormVec * len;
				moveVec = mStartPos + moveVec;

				mTrain[i].mSprite.transform.position = FieldManager.FieldToWorldPos( moveVec,mTrain[i].mPri);
				mTrain[i].mSprite.transform.localScale = new Vector3( scale,scale,1.0f);
			}
			
			
			// The run ends when the first car passes the far end while moving forward (mPriFlag
			// below 0), or drops below 0 while moving back (mPriFlag above 0). All cars are then
			// hidden and the manager goes idle.
			if(
				( ( mTrain[0].mCurLen > mLen )&&( mPriFlag <  0 ) ) ||
				  ( ( mTrain[0].mCurLen < 0   )&&( mPriFlag > 0 ) ) )
			{
				for( int i = 0; i < 8; i ++ )
				{
					mTrain[i].Stop();
				}
				mState = 0;
			}

		}
		
		/// <summary>
		/// True before the first Start and after each finished run; FieldMap's train updates poll
		/// it to restart the wait timer.
		/// </summary>
		public bool IsIdle()
		{
			return mState == 0;
		}
	};

	#endregion

	//============================================================
	//! static変数
	//============================================================
	static FieldMap	mFieldMap	= null;

	/// <summary>
	/// Offsets of the 3×3 we005 grid from its centre, top row first; index 4 is the centre (0,0),
	/// which Setup gives a different animation.
	/// </summary>
	static readonly Vector2[] cWe005_Sprite_Offset = new Vector2[]
	{
		new Vector2( -WE005_WIDTH,WE005_HEIGHT),
		new Vector2( 0,WE005_HEIGHT),
		new Vector2( WE005_WIDTH,WE005_HEIGHT),

		new Vector2( -WE005_WIDTH,0),
		new Vector2( 0,0),
		new Vector2( WE005_WIDTH,0),

		new Vector2( -WE005_WIDTH,-WE005_HEIGHT),
		new Vector2( 0,-WE005_HEIGHT),
		new Vector2( WE005_WIDTH,-WE005_HEIGHT)
	};

    /// <summary>
    /// Field-space path of the we001 sprite on FldMap 19; State_Main moves it from start to end
    /// over 6 seconds.
    /// </summary>
    private readonly Vector2 We001_StartPos = new Vector2( -648.0f,-50.0f);
    private readonly Vector2 We001_EndPos   = new Vector2( 3286.0f,-300.0f);
    
    /// <summary>
    /// Paths of the two ea002 sprites on FldMap 15: the first crosses left to right in 4 seconds,
    /// the second right to left in 3 seconds.
    /// </summary>
    private readonly Vector2 Ea002_01_StartPos = new Vector2( -800.0f,240.0f);
    private readonly Vector2 Ea002_01_EndPos   = new Vector2( 1600.0f,240.0f);
    
    private readonly Vector2 Ea002_02_StartPos = new Vector2( 1600.0f,245.0f);
    private readonly Vector2 Ea002_02_EndPos   = new Vector2( -1700.0f,245.0f);

	/// <summary>
	/// Maps an eIdx value, used as the index, to a FieldDef.eNo. The 44 entries cover ce001 to
	/// ex006, and the no007 and mk014 positions hold eNo.NUM.
	/// </summary>
	private static FieldDef.eNo[] cNo =new FieldDef.eNo[] {
	FieldDef.eNo.CE001FU,
	FieldDef.eNo.CE002FU,
	FieldDef.eNo.CE003FU,
	FieldDef.eNo.CE004FU,
	FieldDef.eNo.NO001FU,
	FieldDef.eNo.NO002FU,
	FieldDef.eNo.NO003FU,
	FieldDef.eNo.NO004FU,
	FieldDef.eNo.NO005FU,
	FieldDef.eNo.NO006FU,
    FieldDef.eNo.NUM,//007fuの欠番
	FieldDef.eNo.NO008FU,
	FieldDef.eNo.NO009FU,
	FieldDef.eNo.NO010FU,
	FieldDef.eNo.EA001FU,
	FieldDef.eNo.EA002FU,
	FieldDef.eNo.EA003FU,
	FieldDef.eNo.SO001FU,
	FieldDef.eNo.SO002FU,
	FieldDef.eNo.WE001FU,
	FieldDef.eNo.WE002FU,
	FieldDef.eNo.WE003FU,
	FieldDef.eNo.WE004FU,
	FieldDef.eNo.WE005FU,
	FieldDef.eNo.MK001FU,
	FieldDef.eNo.MK002FU,
	FieldDef.eNo.MK003FU,
	FieldDef.eNo.MK004FU,
	FieldDef.eNo.MK005FU,
	FieldDef.eNo.MK006FU,
	FieldDef.eNo.MK007FU,
	FieldDef.eNo.MK008FU,
	FieldDef.eNo.MK009FU,
	FieldDef.eNo.MK010FU,
	FieldDef.eNo.MK011FU,
	FieldDef.eNo.MK012FU,
	FieldDef.eNo.MK013FU,
    FieldDef.eNo.NUM,
	FieldDef.eNo.EX001FU,
	FieldDef.eNo.EX002FU,
	FieldDef.eNo.EX003FU,
	FieldDef.eNo.EX004FU,
	FieldDef.eNo.EX005FU,
	FieldDef.eNo.EX006FU};

	/// <summary>
	/// Prefab-name suffixes indexed by a trend ranking. The brand loaders append the chosen entry
	/// to the cm prefab path and fall back to index 0 when the ranking is past the end of the
	/// table.
	/// </summary>
	private static readonly string[] _a_tbl = new string[] {
		"12", "06", "10", "11", "02", "08", "01", "03", "09", "05", "04", "07", "13" };

	//============================================================
	//! メンバ変数
	//============================================================
	private int				mPartsNum; //パーツの数

	/// <summary>
	/// One sprite per map part, sized by mPartsNum in State_Setup; most arrays below share that
	/// size and index.
	/// </summary>
	private	PackedSprite[]		mSprite;
	private Material[]			mMaterial;
	/// <summary>
	/// Original four vertices of each part, captured in State_Setup2 before any deformation;
	/// UpdateParts_Trans rebuilds vertices from these each frame, so offsets never accumulate.
	/// </summary>
	private Vector3[,]			mOrgVertices;
	
	/// <summary>
	/// Base field position of each part from FieldMapParts; movement offsets are added to it every
	/// Main frame.
	/// </summary>
	private Vector2[]		mOrgPos;
	private Rect			mUvs;

	// アニメ関連データ
	private Vector2[]		mHorizMoveVec;//X軸移動量
	/// <summary>
	/// Per-part end-minus-start movement spans; the start values themselves are read again from
	/// FieldMapParts in UpdateParts_MoveHoriz and UpdateParts_MoveVert.
	/// </summary>
	private Vector2[]		mVertMoveVec;//Y軸移動量
	
	/// <summary>
	/// For each corner and axis, a Dist vector (end minus start) and a 0 vector (start) from
	/// FieldMapParts, both in field pixels; UpdateParts_Trans converts them to world units each
	/// frame.
	/// </summary>
	private Vector2[]		mHorizTransTopLeftDistVec;
	private Vector2[]		mHorizTransTopLeft0Vec;

	private Vector2[]		mHorizTransTopRightDistVec;
	private Vector2[]		mHorizTransTopRight0Vec;

	private Vector2[]		mHorizTransBottomLeftDistVec;
	private Vector2[]		mHorizTransBottomLeft0Vec;

	private Vector2[]		mHorizTransBottomRightDistVec;
	private Vector2[]		mHorizTransBottomRight0Vec;

	private Vector2[]		mVertTransTopLeftDistVec;
	private Vector2[]		mVertTransTopLeft0Vec;

	private Vector2[]		mVertTransTopRightDistVec;
	private Vector2[]		mVertTransTopRight0Vec;

	private Vector2[]		mVertTransBottomLeftDistVec;
	private Vector2[]		mVertTransBottomLeft0Vec;

	private Vector2[]		mVertTransBottomRightDistVec;
	private Vector2[]		mVertTransBottomRight0Vec;

	

	/// <summary>
	/// Per-part switches set in State_Setup. Each is true when any of the four table values for
	/// that movement or corner deformation is nonzero, so a part with all zeros is never moved or
	/// deformed.
	/// </summary>
	private bool[]			mIsMoveHoriz;//X軸移動
	private bool[]			mIsMoveVert;//Y軸移動

	private bool[]			mIsHorizTransTopLeft;
	private bool[]			mIsHorizTransTopRight;
	private bool[]			mIsHorizTransBottomLeft;
	private bool[]			mIsHorizTransBottomRight;
	
	private bool[]			mIsVertTransTopLeft;
	private bool[]			mIsVertTransTopRight;
	private bool[]			mIsVertTransBottomLeft;
	private bool[]			mIsVertTransBottomRight;

	// 一時データ
	private Vector2			mTmpVec;

	/// <summary>
	/// Set by ScanMode; while true the we001 and ea002 timers in State_Main are frozen.
	/// </summary>
	private bool mIsScan;

	/// <summary>
	/// Nine sprites of the we005 grid on FldMap 23, or null on other maps.
	/// </summary>
	private PackedSprite[]	mWe005_Sprite;

	/// <summary>
	/// Elevator door animation state: the first of the two door part indices, the elevator index
	/// passed to AnimElevator, a running flag, elapsed seconds and the doors' positions when the
	/// animation started.
	/// </summary>
	private int				mElevatorAnimIdx = -1;
	private int				mElevatorIdx = -1;
	private bool			mIsAnimElevator;
	private float			mElevatorTimer;
	private Vector3			mElevatorLeftPos = Vector3.zero;
	private Vector3			mElevatorRightPos = Vector3.zero;

	/// <summary>
	/// Extra sprites laid over particular parts, each with its own four captured vertices so
	/// UpdateParts_TransEx can apply that part's deformation to it; all are null unless their map
	/// is loaded.
	/// </summary>
	private PackedSprite 	mCe001_06_Sprite;
	private Vector3[]		mCe001_06_OrgVertices;
	
	private PackedSprite 	mCe001_07_Sprite;
	private Vector3[]		mCe001_07_OrgVertices;
	
	private PackedSprite 	mCe001_04_Sprite;
	private Vector3[]		mCe001_04_OrgVertices;

	// 世界一周レースマップ繁栄状態スプライト（CE002）
	private PackedSprite	mCe002_Sprite;
	private Vector3[]		mCe002_OrgVertices;

	// 世界一周レースマップ繁栄状態スプライト（CE003）
	private PackedSprite	mCe003_Sprite;
	private Vector3[]		mCe003_OrgVertices;

	// 百貨店マップNO.2繁栄状態スプライト
	private PackedSprite	mNo002_Sprite;
	private Vector3[]		mNo002_OrgVertices;


	// 百貨店マップNO.10繁栄状態スプライト
	private PackedSprite	mNo010_Sprite;
	private Vector3[]		mNo010_OrgVertices;
	
	// 水族館マップWE001のアザラシスプライト
	private PackedSprite	mWe001_Sprite;
	/// <summary>
	/// we001 cycle: in state 0 the sprite waits hidden for mWe001_Time seconds, and in state 1 it
	/// crosses the screen for 6 seconds.
	/// </summary>
	private float			mWe001_Time;
	private int				mWe001_State;

	/// <summary>
	/// The same two-state wait-and-cross cycle as we001, kept separately for each ea002 sprite.
	/// </summary>
	private PackedSprite	mEa002_01_Sprite;
	private PackedSprite	mEa002_02_Sprite;
	private float			mEa002_01_Time;
	private float			mEa002_02_Time;
	private int				mEa002_01_State;
	private int				mEa002_02_State;


	/// <summary>
	/// Set by Hide; while true State_Main skips moving and deforming the parts.
	/// </summary>
	private bool			mIsHide;

	// 電車管理
	TrainMgr[]				mTrainMgr;
	/// <summary>
	/// Per-line state (0 waiting, 1 running) and seconds left to wait, for the two TrainMgr lines
	/// of FldMap 14 or 13.
	/// </summary>
	private int[]			mTrainState = new int[2];
	private float[]			mTrainTime = new float[2];


	/// <summary>
	/// Instantiated collision prefab; State_Main moves it along x to switch collision on or off.
	/// </summary>
	private	GameObject mCollisionObject;		//!< col prefab
	private Vector3	   mCollisionPos;

	/// <summary>
	/// State machine stepped from Update; states are registered by name in Awake.
	/// </summary>
	private	StateFuncs	mStateFunc;

	/// <summary>
	/// 64 fish on FldMap 41, null otherwise.
	/// </summary>
	private Piranha[] piranha;

	/// <summary>
	/// Eight river strips on FldMap 39, each with its own material copy, texture and scrolled UV
	/// rectangle.
	/// </summary>
	private Sprite[] mRiverSprite;
    private Material[] mRiverMat;
    private Texture[]  mRiverTex;
    private Rect[]     mRiverUVs;

    /// <summary>
    /// Three fish-tank quads on FldMap 41, built like the river strips.
    /// </summary>
    private Sprite[] mFishTankSprite;
    private Material[] mFishTankMat;
    private Texture[]  mFishTankTex;
    private Rect[]     mFishTankUVs;
    /// <summary>
    /// Custom quad corners in field pixels for each tank, scaled by 1.5 in FishTank_Setup2; tanks 0
    /// and 1 are slanted, and tank 2 is a plain 238 by 139 rectangle.
    /// </summary>
    Vector2[][] cFishTankVertices = new Vector2[][]
    {
        new Vector2[]{ 
            new Vector2( 0,469),
            new Vector2( 0,   0),
            new Vector2( 78,154),
            new Vector2( 78,479)},
        new Vector2[]{ 
            new Vector2( 0,469),
            new Vector2( 0,154),
            new Vector2( 78,   0),
            new Vector2( 78,479)},
        new Vector2[]{ 
            new Vector2(   0,139),
            new Vector2(   0,  0),
            new Vector2( 238,  0),
            new Vector2( 238,139)},
    };
	
	//############################################################
	//! 参照
	//############################################################

	//============================================================
	//! プロパティ
	//============================================================

	//============================================================
	//! static関数
	//============================================================
	public static FieldMap instance
	{
		// Set in Awake to the last FieldMap that woke; null until then.
		get{ return mFieldMap; }
	}


	//============================================================
	//! MonoBehaviourコールバック
	//============================================================
	void Awake()
	{
		// Registers the six named states; Setup, Setup2, Main and Term have init callbacks, while
		// Ready and Idle do not.
		mFieldMap = this;

		mStateFunc = new StateFuncs();
		
		// 状態を設定
		mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", State_Setup, State_Setup_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Setup2", State_Setup2, State_Setup2_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", State_Ready, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main", State_Main, State_Main_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Term", State_Term, State_Term_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", State_Idle, null));
	}

	//============================================================
	void Start()
	{
		// フィールド初期化
		mIsHide = false;
		// Clears every optional sprite reference and timer so the null checks used throughout see
		// a fresh map, then enters Setup.
		mWe005_Sprite			= null;

		mCe001_06_Sprite		= null;
		mCe001_06_OrgVertices	= null;
		
		mCe001_07_Sprite		= null;
		mCe001_07_OrgVertices	= null;

		mCe001_04_Sprite		= null;
		mCe001_04_OrgVertices	= null;
		
		mCe002_Sprite			= null;
		mCe002_OrgVertices		= null;
		
		mCe003_Sprite			= null;
		mCe003_OrgVertices		= null;

		mNo002_Sprite			= null;
		mNo002_OrgVertices		= null;

		mNo010_Sprite			= null;
		mNo010_OrgVertices		= null;

		mWe001_Sprite			= null;
		mWe001_State			= 0;
		mWe001_Time				= 0;
		
		mEa002_01_Sprite			= null;
		mEa002_02_Sprite			= null;
		mEa002_01_Time			= 0;
		mEa002_02_Time			= 0;
		mEa002_01_State			= 0;
		mEa002_02_State			= 0;

		mIsScan					= false;
		mStateFunc.SetState("Setup");
	}

	//============================================================
	void Update()
	{
		// All per-frame work goes through the current state's function.
		mStateFunc.Update();
	}

	//============================================================
	//! public メンバ関数
	//============================================================
	//------------------------------------------------------------
	//! セットアップ終了判定
	//------------------------------------------------------------
	public bool IsSetupEnd()
	{
		// True only while waiting in Ready, after Setup2 has captured the vertices; it turns false
		// again once DoStart switches to Main.
		return (mStateFunc.GetStateName() == "Ready");
	}

	//------------------------------------------------------------
	//! スタート
	//------------------------------------------------------------
	public void DoStart()
	{
		// Starts the per-frame animation. Callers are expected to wait for IsSetupEnd first,
		// because Main reads the vertices captured in Setup2.
		mStateFunc.SetState("Main");
	}

	//------------------------------------------------------------
	//! 終了処理
	//------------------------------------------------------------
	public void Term()
	{
		// Destroys the part sprites, clears the material array and enters Idle directly, so
		// IsTermEnd is true as soon as this returns.
		for( int i = 0; i < mPartsNum; i ++ )
		{
			// スプライトデータを削除する
			Destroy(mSprite[i].gameObject);
			mSprite[i]   = null;
			mMaterial[i] = null;
		}

		mMaterial = null;
		mStateFunc.SetState("Idle");
	}

	//------------------------------------------------------------
	//! 終了終端判定
	//------------------------------------------------------------
	public bool IsTermEnd()
	{
		return (mStateFunc.GetStateName() == "Idle");
	}

	//============================================================
	//! ステート関数
	//============================================================
	//------------------------------------------------------------
	//! セットアップ初期化
	//------------------------------------------------------------
	private void State_Setup_Init()
	{
		// Parts are shown by default; Hide can switch this later.
		mIsHide = false;
	}

	//------------------------------------------------------------
	//! セットアップ
	//------------------------------------------------------------
	private void State_Setup()
	{
		// FldMap is an eIdx value; IdxToNo turns it into the FieldDef.eNo number used by
		// FieldMapParts, FieldDef and the collision path.
		int mapNo = (int)IdxToNo((FieldMap.eIdx)Global.GetFieldParam().FldMap);

		// パーツの数を取得
		mPartsNum = FieldMapParts.GetPartsNum(mapNo);
		
		// パーツ数のデータを確保
		mSprite			= new PackedSprite[mPartsNum];
		// All per-part arrays are reallocated on each Setup, so a change to a map with a different
		// part count starts from arrays of the right size.
		mMaterial		= new Material[mPartsNum];
		mOrgVertices	= new Vector3[mPartsNum, 4];
		
		mOrgPos			= new Vector2[mPartsNum];

		mHorizMoveVec			= new Vector2[mPartsNum];
		mVertMoveVec			= new Vector2[mPartsNum];
		
		mHorizTransTopLeftDistVec	= new Vector2[mPartsNum];
		mHorizTransTopLeft0Vec		= new Vector2[mPartsNum];

		mHorizTransTopRightDistVec	= new Vector2[mPartsNum];
		mHorizTransTopRight0Vec		= new Vector2[mPartsNum];

		mHorizTransBottomLeftDistVec	= new Vector2[mPartsNum];
		mHorizTransBottomLeft0Vec		= new Vector2[mPartsNum];

		mHorizTransBottomRightDistVec	= new Vector2[mPartsNum];
		mHorizTransBottomRight0Vec		= new Vector2[mPartsNum];
		
		mVertTransTopLeftDistVec	= new Vector2[mPartsNum];
		mVertTransTopLeft0Vec		= new Vector2[mPartsNum];

		mVertTransTopRightDistVec	= new Vector2[mPartsNum];
		mVertTransTopRight0Vec		= new Vector2[mPartsNum];

		mVertTransBottomLeftDistVec	= new Vector2[mPartsNum];
		mVertTransBottomLeft0Vec		= new Vector2[mPartsNum];

		mVertTransBottomRightDistVec	= new Vector2[mPartsNum];
		mVertTransBottomRight0Vec		= new Vector2[mPartsNum];

		mTmpVec = new Vector2(0.0f, 0.0f);

		mIsMoveHoriz		= new bool[mPartsNum];
		mIsMoveVert			= new bool[mPartsNum];

		mIsHorizTransTopLeft		= new bool[mPartsNum];
		mIsHorizTransTopRight		= new bool[mPartsNum];
		mIsHorizTransBottomLeft		= new bool[mPartsNum];
		mIsHorizTransBottomRight	= new bool[mPartsNum];
		
		mIsVertTransTopLeft			= new bool[mPartsNum];
		mIsVertTransTopRight		= new bool[mPartsNum];
		mIsVertTransBottomLeft		= new bool[mPartsNum];
		mIsVertTransBottomRight		= new bool[mPartsNum];

		// The optional sprites are cleared again here because Setup also runs after MapChange, not
		// only after Start.
		mWe005_Sprite = null;
		
		mCe001_06_Sprite		= null;
		mCe001_06_OrgVertices	= null;
		
		mCe001_07_Sprite		= null;
		mCe001_07_OrgVertices	= null;
		
		mCe001_04_Sprite		= null;
		mCe001_04_OrgVertices	= null;
		
		mCe002_Sprite			= null;
		mCe002_OrgVertices		= null;
		
		mCe003_Sprite			= null;
		mCe003_OrgVertices		= null;

		mNo002_Sprite			= null;
		mNo002_OrgVertices		= null;

		mNo010_Sprite			= null;
		mNo010_OrgVertices		= null;
		
		mWe001_Sprite			= null;
		mWe001_State			= 0;
		mWe001_Time				= 0;
		
		mEa002_01_Sprite			= null;
		mEa002_02_Sprite			= null;
		mEa002_01_Time			= 0;
		mEa002_02_Time			= 0;
		mEa002_01_State			= 0;
		mEa002_02_State			= 0;
		

		for( int i = 0; i < mPartsNum; i ++ )
		{
			// プレハブパーツ読込み
			float pri = FieldMapParts.GetPri(mapNo, i);
			// Each part's world position uses depth pri × −10, the same rule State_Main uses when
			// it moves the part.
			mOrgPos[i]			= FieldMapParts.GetPos(mapNo, i);
			Vector3 avPos		= FieldManager.FieldToWorldPos(mOrgPos[i], pri * (-10.0f) );

			// The prefab name is the map's FieldDef number. Parts with a prefab number of 1, 2 or
			// 3 append _a, _b or _c, and number 0 uses the plain name.
			string prefabName	= "Prefabs/BG/BG_Field/" + FieldDef.GetNumber(mapNo);

			// プレハブ名の接尾辞
			if (FieldMapParts.GetPrefabNo(mapNo, i) != 0)
			{
				string[] abl = { "a", "b", "c" };
				prefabName += "_" + abl[FieldMapParts.GetPrefabNo(mapNo, i) - 1];
			}
			
			// スプライトデータを毎回インスタンス生成
	        mSprite[i] = PackedSprite.Instantiate(
							PackedSprite.LoadFromResource(
							prefabName),
							avPos ,
							Quaternion.identity);
	        mSprite[i].CalcCamera = CalcCamera.GetCamera;
	        mSprite[i].useGUILayout = false;
			
			// デフォルト非表示
			if (Global.GetFieldParam().isDrawBG)
			{	// 表示
				// Parts are created hidden when isDrawBG is off.
				mSprite[i].Hide(false);
			}
			else
			{	// 非表示
				mSprite[i].Hide(true);
			}
			
			// アニメセット
			string animName = FieldDef.GetNumber(mapNo) + "_" + FieldMapParts.GetName(mapNo, i);

			// 英語の場合はNeoの文字がつく
			bool isNeon = false;
			// In English, parts 3 and 5 on FldMap 8 and parts 8 and 11 on FldMap 19 play an
			// animation whose name ends in _N instead of the plain one.
			if( Global.LanguageType == Global.eLanguageType.EN )
			{
				// 忍者
				if (Global.GetFieldParam().FldMap == 8)
				{
					if( ( i == 5 )||( i == 3 ) )
					{	// オバケ、ヒゲ
						isNeon = true;
					}
				}

				// キユラライトデパート
				if (Global.GetFieldParam().FldMap == 19)
				{
					if( ( i == 8 )||( i == 11 ) )
					{
						isNeon = true;
					}
				}
			}

			if( isNeon )
			{
				animName += "_N";
			}

	        // The animation name is the map number, an underscore and the part's name from
	        // FieldMapParts, plus _N when it was selected above.
	        mSprite[i].PlayAnim(animName);
			
			// 横で動かす（吊り橋など）
			mHorizMoveVec[i] = new Vector2(
				(float)(FieldMapParts.GetHorizMoveX1(mapNo, i) - FieldMapParts.GetHorizMoveX0(mapNo, i)),
				(float)(FieldMapParts.GetHorizMoveY1(mapNo, i) - FieldMapParts.GetHorizMoveY0(mapNo, i)));

			// The movement span is end minus start; UpdateParts_MoveHoriz adds the start value
			// plus the span scaled by the camera ratio. Example: X0 10 and X1 50 give a span of
			// 40, so at ratio 0.5 the offset is 30.
			mIsMoveHoriz[i] = (FieldMapParts.GetHorizMoveX0(mapNo, i) != 0 || FieldMapParts.GetHorizMoveX1(mapNo, i) != 0 ||
							   FieldMapParts.GetHorizMoveY0(mapNo, i) != 0 || FieldMapParts.GetHorizMoveY1(mapNo, i) != 0 ) ? true : false;

			// 縦で動かす（エレベーターなど）
			mVertMoveVec[i] = new Vector2(
				(float)(FieldMapParts.GetVertMoveX1(mapNo, i) - FieldMapParts.GetVertMoveX0(mapNo, i)),
				(float)(FieldMapParts.GetVertMoveY1(mapNo, i) - FieldMapParts.GetVertMoveY0(mapNo, i)));

			mIsMoveVert[i] = (FieldMapParts.GetVertMoveX0(mapNo, i) != 0 || FieldMapParts.GetVertMoveX1(mapNo, i) != 0 ||
							  FieldMapParts.GetVertMoveY0(mapNo, i) != 0 || FieldMapParts.GetVertMoveY1(mapNo, i) != 0 ) ? true : false;
			
			
			// 横で左上から変形する
			mIsHorizTransTopLeft[i] = (FieldMapParts.GetHorizTransTopLeftX0(mapNo, i) != 0 || FieldMapParts.GetHorizTransTopLeftX1(mapNo, i) != 0 ||
									   FieldMapParts.GetHorizTransTopLeftY0(mapNo, i) != 0 || FieldMapParts.GetHorizTransTopLeftY1(mapNo, i) != 0 ) ? true : false;

			// 横で右上から変形する
			mIsHorizTransTopRight[i] = (FieldMapParts.GetHorizTransTopRightX0(mapNo, i) != 0 || FieldMapParts.GetHorizTransTopRightX1(mapNo, i) != 0 ||
									    FieldMapParts.GetHorizTransTopRightY0(mapNo, i) != 0 || FieldMapParts.GetHorizTransTopRightY1(mapNo, i) != 0 ) ? true : false;
			
			// 横で左下から変形する
			mIsHorizTransBottomLeft[i] = (FieldMapParts.GetHorizTransBottomLeftX0(mapNo, i) != 0 || FieldMapParts.GetHorizTransBottomLeftX1(mapNo, i) != 0 ||
									      FieldMapParts.GetHorizTransBottomLeftY0(mapNo, i) != 0 || FieldMapParts.GetHorizTransBottomLeftY1(mapNo, i) != 0 ) ? true : false;

			// 横で右下から変形する
			mIsHorizTransBottomRight[i] = (FieldMapParts.GetHorizTransBottomRightX0(mapNo, i) != 0 || FieldMapParts.GetHorizTransBottomRightX1(mapNo, i) != 0 ||
									       FieldMapParts.GetHorizTransBottomRightY0(mapNo, i) != 0 || FieldMapParts.GetHorizTransBottomRightY1(mapNo, i) != 0 ) ? true : false;
			
			// 縦で左上から変形する
			mIsVertTransTopLeft[i] = (FieldMapParts.GetVertTransTopLeftX0(mapNo, i) != 0 || FieldMapParts.GetVertTransTopLeftX1(mapNo, i) != 0 ||
									  FieldMapParts.GetVertTransTopLeftY0(mapNo, i) != 0 || FieldMapParts.GetVertTransTopLeftY1(mapNo, i) != 0 ) ? true : false;

			// 縦で右上から変形する
			mIsVertTransTopRight[i] = (FieldMapParts.GetVertTransTopRightX0(mapNo, i) != 0 || FieldMapParts.GetVertTransTopRightX1(mapNo, i) != 0 ||
									   FieldMapParts.GetVertTransTopRightY0(mapNo, i) != 0 || FieldMapParts.GetVertTransTopRightY1(mapNo, i) != 0 ) ? true : false;
			
			// 縦で左下から変形する
			mIsVertTransBottomLeft[i] = (FieldMapParts.GetVertTransBottomLeftX0(mapNo, i) != 0 || FieldMapParts.GetVertTransBottomLeftX1(mapNo, i) != 0 ||
									     FieldMapParts.GetVertTransBottomLeftY0(mapNo, i) != 0 || FieldMapParts.GetVertTransBottomLeftY1(mapNo, i) != 0 ) ? true : false;

			// 縦で右下から変形する
			mIsVertTransBottomRight[i] = (FieldMapParts.GetVertTransBottomRightX0(mapNo, i) != 0 || FieldMapParts.GetVertTransBottomRightX1(mapNo, i) != 0 ||
									      FieldMapParts.GetVertTransBottomRightY0(mapNo, i) != 0 || FieldMapParts.GetVertTransBottomRightY1(mapNo, i) != 0 ) ? true : false;

			// 移動量計算
			mHorizTransTopLeftDistVec[i] = new Vector2(
				(float)(FieldMapParts.GetHorizTransTopLeftX1(mapNo, i) - FieldMapParts.GetHorizTransTopLeftX0(mapNo, i)),
				(float)(FieldMapParts.GetHorizTransTopLeftY1(mapNo, i) - FieldMapParts.GetHorizTransTopLeftY0(mapNo, i)));
			// Start corners are kept separately because UpdateParts_Trans adds them unscaled,
			// while only the span is scaled by the camera ratio.
			mHorizTransTopLeft0Vec[i] = new Vector2(
				(float)FieldMapParts.GetHorizTransTopLeftX0(mapNo, i),
				(float)FieldMapParts.GetHorizTransTopLeftY0(mapNo, i));

			mVertTransTopLeftDistVec[i] = new Vector2(
				(float)(FieldMapParts.GetVertTransTopLeftX1(mapNo, i) - FieldMapParts.GetVertTransTopLeftX0(mapNo, i)),
				(float)(FieldMapParts.GetVertTransTopLeftY1(mapNo, i) - FieldMapParts.GetVertTransTopLeftY0(mapNo, i)));
			mVertTransTopLeft0Vec[i] = new Vector2(
				(float)FieldMapParts.GetVertTransTopLeftX0(mapNo, i),
				(float)FieldMapParts.GetVertTransTopLeftY0(mapNo, i));

			
			mHorizTransTopRightDistVec[i] = new Vector2(
				(float)(FieldMapParts.GetHorizTransTopRightX1(mapNo, i) - FieldMapParts.GetHorizTransTopRightX0(mapNo, i)),
				(float)(FieldMapParts.GetHorizTransTopRightY1(mapNo, i) - FieldMapParts.GetHorizTransTopRightY0(mapNo, i)));
			mHorizTransTopRight0Vec[i] = new Vector2(
				(float)FieldMapParts.GetHorizTransTopRightX0(mapNo, i),
				(float)FieldMapParts.GetHorizTransTopRightY0(mapNo, i));

			mVertTransTopRightDistVec[i] = new Vector2(
				(float)(FieldMapParts.GetVertTransTopRightX1(mapNo, i) - FieldMapParts.GetVertTransTopRightX0(mapNo, i)),
				(float)(FieldMapParts.GetVertTransTopRightY1(mapNo, i) - FieldMapParts.GetVertTransTopRightY0(mapNo, i)));
			mVertTransTopRight0Vec[i] = new Vector2(
				(float)FieldMapParts.GetVertTransTopRightX0(mapNo, i),
				(float)FieldMapParts.GetVertTransTopRightY0(mapNo, i));

			
			mHorizTransBottomLeftDistVec[i] = new Vector2(
				(float)(FieldMapParts.GetHorizTransBottomLeftX1(mapNo, i) - FieldMapParts.GetHorizTransBottomLeftX0(mapNo, i)),
				(float)(FieldMapParts.GetHorizTransBottomLeftY1(mapNo, i) - FieldMapParts.GetHorizTransBottomLeftY0(mapNo, i)));
			mHorizTransBottomLeft0Vec[i] = new Vector2(
				(float)FieldMapParts.GetHorizTransBottomLeftX0(mapNo, i),
				(float)FieldMapParts.GetHorizTransBottomLeftY0(mapNo, i));

			mVertTransBottomLeftDistVec[i] = new Vector2(
				(float)(FieldMapParts.GetVertTransBottomLeftX1(mapNo, i) - FieldMapParts.GetVertTransBottomLeftX0(mapNo, i)),
				(float)(FieldMapParts.GetVertTransBottomLeftY1(mapNo, i) - FieldMapParts.GetVertTransBottomLeftY0(mapNo, i)));
			mVertTransBottomLeft0Vec[i] = new Vector2(
				(float)FieldMapParts.GetVertTransBottomLeftX0(mapNo, i),
				(float)FieldMapParts.GetVertTransBottomLeftY0(mapNo, i));

			
			mHorizTransBottomRightDistVec[i] = new Vector2(
				(float)(FieldMapParts.GetHorizTransBottomRightX1(mapNo, i) - FieldMapParts.GetHorizTransBottomRightX0(mapNo, i)),
				(float)(FieldMapParts.GetHorizTransBottomRightY1(mapNo, i) - FieldMapParts.GetHorizTransBottomRightY0(mapNo, i)));
			mHorizTransBottomRight0Vec[i] = new Vector2(
				(float)FieldMapParts.GetHorizTransBottomRightX0(mapNo, i),
				(float)FieldMapParts.GetHorizTransBottomRightY0(mapNo, i));

			mVertTransBottomRightDistVec[i] = new Vector2(
				(float)(FieldMapParts.GetVertTransBottomRightX1(mapNo, i) - FieldMapParts.GetVertTransBottomRightX0(mapNo, i)),
				(float)(FieldMapParts.GetVertTransBottomRightY1(mapNo, i) - FieldMapParts.GetVertTransBottomRightY0(mapNo, i)));
			mVertTransBottomRight0Vec[i] = new Vector2(
				(float)FieldMapParts.GetVertTransBottomRightX0(mapNo, i),
				(float)FieldMapParts.GetVertTransBottomRightY0(mapNo, i));
		}

		// World size of one field pixel, used to scale the collision prefab and to size the ground
		// box.
		float m = CalcCamera.PixelSizeToWorldSize(1.0f);

		// 衝突判定ジオメトリのロード
		String path = FieldDef.GetNumber(mapNo);
		// Map numbers 24 to 35 reuse the collision prefab of number 23, and number 37 loads the
		// _02 variant once the EX002_BRIDGE flag is set.
		if( ( mapNo >= 24 )&&( mapNo <= 35 ) )
		{
			path = FieldDef.GetNumber(23);
		}
		if( ( mapNo == 37 )&&( Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.EX002_BRIDGE ) ) )
		{
			path += "_02";
		}
		// Loads Prefabs/BG/BG_Field_Col/ plus the path chosen above and casts the instance to
		// GameObject.
		mCollisionObject	= Instantiate( Resources.Load( "Prefabs/BG/BG_Field_Col/" + path), Vector3.zero, Quaternion.identity) as GameObject;
		// Scaled by 150 pixel units and rotated −90° on x and 180° on y; its position is rewritten
		// every Main frame.
		mCollisionObject.transform.localScale = new Vector3( 150*m, 150*m, 150*m);
		mCollisionPos = new Vector3( 0,0,0);
		mCollisionObject.transform.position = mCollisionPos;
		mCollisionObject.transform.eulerAngles = new Vector3( -90,180,0);

		// The ground under the collision mesh: the player frame the map data gives, its top at height 0.
		Rect groundFrame = FieldDef.GetPlayerFrame( mapNo );
		// Example: a frame at x 0, y 0 that is 900 wide and 600 high gives a box 900·m by 600·m
		// centred at x 450·m, y −0.5, z 300·m, so its top face, one unit thick, sits at height 0.
		GameObject ground = new GameObject( "Ground" );
		BoxCollider groundBox = ground.AddComponent<BoxCollider>();
		groundBox.size = new Vector3( groundFrame.width*m, 1, groundFrame.height*m );
		ground.transform.position = new Vector3( ( groundFrame.x + groundFrame.width/2 )*m, -0.5f, ( groundFrame.y + groundFrame.height/2 )*m );
		// Setting the parent keeps the box's world position. From then on it follows the collision
		// object, so State_Main's move to x 10000 takes the ground away too, and MapChange
		// destroys it along with the collision object.
		ground.transform.parent = mCollisionObject.transform;
		
		// 追加パーツロード
		
		// コンビニ繁栄状態スプライト
		if (Global.GetFieldParam().FldMap == 0)
		{
			// Only one of these map-specific blocks runs, chosen by FldMap: 0, 1, 2, 5 and 13 load
			// overlay sprites, 23 the aquarium grid, 3 picks an animation, 19 the seal and a sign
			// animation, 39 hides the bridge, and 15 builds the two ea002 sprites.
			S_getCe001Brand();
		}
		else
		// 増築されたコンビニ
		if (Global.GetFieldParam().FldMap == 1)
		{
			S_getCe002Brand();
		}
		else
		if (Global.GetFieldParam().FldMap == 2)
		{
			S_getCe003Brand();
		}
		else
		// デパート繁栄状態スプライト
		if (Global.GetFieldParam().FldMap == 5)
		{
			S_getNo002Brand();
		}
		else
		// NO.10アーケードデパート
		if (Global.GetFieldParam().FldMap == 13)
		{
			S_getNo010Brand();
		}
		else
		// 水族館
		if (Global.GetFieldParam().FldMap == 23)
		{
			// The nine grid sprites share one prefab and are anchored at their centres; State_Main
			// keeps them around the player.
			mWe005_Sprite = new PackedSprite[9];
			for( int i = 0; i < 9; i ++ )
			{
				// スプライトデータを毎回インスタンス生成
				mWe005_Sprite[i] = PackedSprite.Instantiate(
									PackedSprite.LoadFromResource("Prefabs/BG/BG_Field/we005fu"),
									Vector3.zero ,
									Quaternion.identity);
				mWe005_Sprite[i].CalcCamera = CalcCamera.GetCamera;
				mWe005_Sprite[i].Hide( false );
				// The centre cell (index 4) plays animation 6, and the eight surrounding cells
				// play animation 7.
				if( i == 4 )
				{
					mWe005_Sprite[i].PlayAnim( 6 );
				}
				else
				{
					mWe005_Sprite[i].PlayAnim( 7 );
				}
				mWe005_Sprite[i].SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
			}
		}
		else
		if (Global.GetFieldParam().FldMap == 3)
		{
			// Part 10 plays animation 10, 11 with HATI_NOISE, or 12 with NOHATI; NOHATI is tested
			// first, so it wins when both flags are set.
			int anmIdx = 0;
			if( Global.GetFieldParam().GetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.NOHATI ) )
			{
				anmIdx = 2;
			}
			else
			if( Global.GetFieldParam().GetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATI_NOISE ) )
			{
				anmIdx = 1;
			}
			mSprite[10].PlayAnim( 10 + anmIdx );
		}
		else
		if (Global.GetFieldParam().FldMap == 19)
		{
			// The we001 sprite starts hidden with a 1–3 second wait before its first crossing.
			mWe001_Sprite = PackedSprite.Instantiate(
									PackedSprite.LoadFromResource("Prefabs/BG/BG_Field/we001fu_a"),
									Vector3.zero ,
									Quaternion.identity);
			mWe001_Sprite.CalcCamera = CalcCamera.GetCamera;
			mWe001_Sprite.Hide( true );
			mWe001_State = 0;
			mWe001_Time = UnityEngine.Random.Range( 1.0f,3.0f);
			
			// Part 8 plays animation 8, 14 in English, and 13 whenever DARKRAMEN_CLOSE is set,
			// whatever the language; this replaces the animation chosen for part 8 in the part
			// loop.
			int animNum = 8;
			if( Global.LanguageType == Global.eLanguageType.EN )
			{
				animNum = 14;
			}
			if( Global.GetFieldParam().GetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.DARKRAMEN_CLOSE ) )
			{
				animNum = 13;
			}
			mSprite[8].PlayAnim(animNum);
		}
		else
		if (Global.GetFieldParam().FldMap == 39)
		{
			// Part 12 stays hidden until EX002_BRIDGE is set; Hide repeats this check after
			// showing parts.
			if( !Global.GetFieldParam().GetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.EX002_BRIDGE ) )
			{
				mSprite[12].Hide(true);
			}
		}
		else
		if (Global.GetFieldParam().FldMap == 15)
		{
			// Two hidden copies of the ea002 prefab with independent timers.
			mEa002_01_Sprite = PackedSprite.Instantiate(
									PackedSprite.LoadFromResource("Prefabs/BG/BG_Field/ea002fu"),
									Vector3.zero ,
									Quaternion.identity);
			mEa002_01_Sprite.CalcCamera = CalcCamera.GetCamera;
			mEa002_01_Sprite.Hide( true );

			mEa002_02_Sprite = PackedSprite.Instantiate(
									PackedSprite.LoadFromResource("Prefabs/BG/BG_Field/ea002fu"),
									Vector3.zero ,
									Quaternion.identity);
			mEa002_02_Sprite.CalcCamera = CalcCamera.GetCamera;
			mEa002_02_Sprite.Hide( true );

			mEa002_01_State = 0;
			mEa002_02_State = 0;
			// Random.Range with equal bounds returns that bound, so the first sprite starts at
			// once and the second after 1 second.
			mEa002_01_Time = UnityEngine.Random.Range( 0.0f,0.0f );
			mEa002_02_Time = UnityEngine.Random.Range( 1.0f,1.0f );
		}

		// Each of these returns at once unless FldMap matches its own map, so all of them can be
		// called for every map.
		Piranha_Entry_All();
		River_Entry();
		FishTank_Entry();
		Train_ea001_Entry();
		Train_no010_Entry();

		// Moves on so vertex capture runs in the Setup2 state.
		mStateFunc.SetState("Setup2");
	}

	//------------------------------------------------------------
	//! セットアップ2初期化
	//------------------------------------------------------------
	private void State_Setup2_Init()
	{
	}

	/// <summary>
	/// Tints every sprite this component currently owns. Each optional group is checked for null
	/// first, so the call works on any map once Setup has run.
	/// </summary>
	public void SetScanColor( Color inColor )
	{
		for( int i = 0; i < mPartsNum; i ++ )
		{
			mSprite[i].SetColor( inColor );
		}

		if(mWe005_Sprite != null )
		{
			// 追加パーツロード
			
			// 水族館
			for( int i = 0; i < 9; i ++ )
			{
				mWe005_Sprite[i].SetColor( inColor );
			}
		}

		if( mCe001_06_Sprite != null )
		{
			mCe001_06_Sprite.SetColor( inColor );
		}
		
		if( mCe001_07_Sprite != null )
		{
			mCe001_07_Sprite.SetColor( inColor );
		}

		if( mCe001_04_Sprite != null )
		{
			mCe001_04_Sprite.SetColor( inColor );
		}

		if( mCe002_Sprite != null )
		{
			mCe002_Sprite.SetColor( inColor );
		}

		if( mCe003_Sprite != null )
		{
			mCe003_Sprite.SetColor( inColor );
		}

		if( mNo002_Sprite != null )
		{
			mNo002_Sprite.SetColor( inColor );
		}

		if( mNo010_Sprite != null )
		{
			mNo010_Sprite.SetColor( inColor );
		}

		if( mWe001_Sprite != null )
		{
			mWe001_Sprite.SetColor( inColor );
		}
		
		if( mEa002_01_Sprite != null )
		{
			mEa002_01_Sprite.SetColor( inColor );
		}
		
		if( mEa002_02_Sprite != null )
		{
			mEa002_02_Sprite.SetColor( inColor );
		}

		// River and tank arrays exist only on FldMap 39 and 41, so the null checks skip them
		// elsewhere.
		if( mRiverSprite != null )
		{
			for( int i = 0; i < RIVER_MAX; i ++ )
			{
				mRiverSprite[i].SetColor( inColor );
			}
		}

		if( mFishTankSprite != null )
		{
			for( int i = 0; i < FISHTANK_MAX; i ++ )
			{
				mFishTankSprite[i].SetColor( inColor );
			}
		}

		// The train array holds two managers whenever it exists, on FldMap 14 or 13.
		if( mTrainMgr != null )
		{
			for( int i = 0; i < 2; i ++ )
			{
				mTrainMgr[i].SetScanColor( inColor );
			}
		}

	}

	//------------------------------------------------------------
	//! セットアップ2
	//------------------------------------------------------------
	private void State_Setup2()
	{
		// Copies each part's four current vertices into mOrgVertices. This must happen after Setup
		// created the sprites and before Main starts deforming them.
		for( int i = 0; i < mPartsNum; i ++ )
		{
			// Spriteの頂点ポインタを取得
			Vector3[] verts = mSprite[i].GetVertices();
			
			// データ初期化（画像の時点で下の方は表示しない）
			for( int j = 0; j < 4; j ++)
			{
				mOrgVertices[i, j] = verts[j];
			}
		}

		// コンビニ繁栄状態スプライト
		if (Global.GetFieldParam().FldMap == 0)
		{
			// Each overlay gets an animation-frame delegate that reapplies its base part's
			// deformation, and its vertices are captured like the parts above.
			mCe001_06_Sprite.SetAnimFrameDelegate( animFrameDelegate_Ce001_06);
			Vector3[] verts = mCe001_06_Sprite.GetVertices();
			for( int i = 0; i < 4; i ++ )
			{
				mCe001_06_OrgVertices[i] = verts[i];
			}
			
			if( mCe001_07_Sprite )
			{
				mCe001_07_Sprite.SetAnimFrameDelegate( animFrameDelegate_Ce001_07);
				verts = mCe001_07_Sprite.GetVertices();
				for( int i = 0; i < 4; i ++ )
				{
					mCe001_07_OrgVertices[i] = verts[i];
				}
			}

			if( mCe001_04_Sprite )
			{
				mCe001_04_Sprite.SetAnimFrameDelegate( animFrameDelegate_Ce001_04);
				verts = mCe001_04_Sprite.GetVertices();
				for( int i = 0; i < 4; i ++ )
				{
					mCe001_04_OrgVertices[i] = verts[i];
				}
			}
		}
		else
		// 増築されたコンビニ
		if (Global.GetFieldParam().FldMap == 1)
		{
			if( mCe002_Sprite )
			{
				mCe002_Sprite.SetAnimFrameDelegate( animFrameDelegate_Ce002);
				Vector3[] verts = mCe002_Sprite.GetVertices();
				for( int i = 0; i < 4; i ++ )
				{
					mCe002_OrgVertices[i] = verts[i];
				}
			}
		}
		else
		if (Global.GetFieldParam().FldMap == 2)
		{
			if( mCe003_Sprite )
			{
				mCe003_Sprite.SetAnimFrameDelegate( animFrameDelegate_Ce003);
				Vector3[] verts = mCe003_Sprite.GetVertices();
				for( int i = 0; i < 4; i ++ )
				{
					mCe003_OrgVertices[i] = verts[i];
				}
			}
		}
		else
		// デパート繁栄状態スプライト
		if (Global.GetFieldParam().FldMap == 5)
		{
			if( mNo002_Sprite )
			{
				mNo002_Sprite.SetAnimFrameDelegate( animFrameDelegate_No002);
				Vector3[] verts = mNo002_Sprite.GetVertices();
				for( int i = 0; i < 4; i ++ )
				{
					mNo002_OrgVertices[i] = verts[i];
				}
			}
		}
		else
		// NO.10アーケードデパート
		if (Global.GetFieldParam().FldMap == 13)
		{
			if( mNo010_Sprite )
			{
				mNo010_Sprite.SetAnimFrameDelegate( animFrameDelegate_No010);
				Vector3[] verts = mNo010_Sprite.GetVertices();
				for( int i = 0; i < 4; i ++ )
				{
					mNo010_OrgVertices[i] = verts[i];
				}
			}
		}

		// The river and fish-tank quads get their custom corner positions here, after their
		// sprites exist.
		River_Setup2();
		FishTank_Setup2();

		// Ready is the state IsSetupEnd and IsMapChangeEnd wait for.
		mStateFunc.SetState("Ready");
	}

	//------------------------------------------------------------
	//! レディ
	//------------------------------------------------------------
	private void State_Ready()
	{
	}

	//------------------------------------------------------------
	//! メイン初期化
	//------------------------------------------------------------
	private void State_Main_Init()
	{
	}

	//------------------------------------------------------------
	//! メイン
	//------------------------------------------------------------
	private void State_Main()
	{
		// パーツの数を取得
		int mapNo = (int)IdxToNo((FieldMap.eIdx)Global.GetFieldParam().FldMap);
		
		// FldMap 24 to 36 skip part movement and deformation entirely, and mIsHide skips them on
		// other maps.
		if( ( Global.GetFieldParam().FldMap >= 24 )&&( Global.GetFieldParam().FldMap <= 36 ) )
		{
			// 水族館の中
		}
		else
		if(!mIsHide )
		{
			// For each part, the horizontal and vertical movement offsets are summed into mTmpVec
			// and the base position is added. The sprite is then placed at depth pri × −10 and its
			// corners are deformed.
			for( int i = 0; i < mPartsNum; i ++ )
			{
				// デフォルト
				mTmpVec.x = 0.0f;
				mTmpVec.y = 0.0f;
				
				// Ｘ軸移動
				UpdateParts_MoveHoriz(i, ref mTmpVec);
				
				// Ｙ軸移動
				UpdateParts_MoveVert(i, ref mTmpVec);
				
				// Offsets are relative to the part's base position from FieldMapParts.
				mTmpVec.x += mOrgPos[i].x;
				mTmpVec.y += mOrgPos[i].y;

				// 位置更新
				float pri = FieldMapParts.GetPri(mapNo, i);
				mSprite[i].transform.position = FieldManager.FieldToWorldPos( mTmpVec,(pri * ( -10.0f ) ) );

				// 変形更新
				UpdateParts_Trans(i);
			}
		}

		// ここから特殊処理
		if (Global.GetFieldParam().FldMap == 0)
		{	// for コンビニ
			if( mCe001_06_Sprite != null )
			{
				// Overlays follow their base part's position with z lowered by 0.01 and take that
				// part's deformation: parts 6, 7 and 4 on FldMap 0, part 8 on 5, part 9 on 13,
				// part 4 on 1 and part 15 on 2.
				mCe001_06_Sprite.transform.position = new Vector3(
					mSprite[6].transform.position.x,
					mSprite[6].transform.position.y,
					mSprite[6].transform.position.z - 0.01f
				);
				UpdateParts_TransEx( mCe001_06_Sprite, mCe001_06_OrgVertices,6);
			}
			
			if( mCe001_07_Sprite != null )
			{
				mCe001_07_Sprite.transform.position = new Vector3(
					mSprite[7].transform.position.x,
					mSprite[7].transform.position.y,
					mSprite[7].transform.position.z - 0.01f
				);
				UpdateParts_TransEx( mCe001_07_Sprite, mCe001_07_OrgVertices,7);
			}
			
			if( mCe001_04_Sprite != null )
			{
				mCe001_04_Sprite.transform.position = new Vector3(
					mSprite[4].transform.position.x,
					mSprite[4].transform.position.y,
					mSprite[4].transform.position.z - 0.01f
				);
				UpdateParts_TransEx( mCe001_04_Sprite, mCe001_04_OrgVertices,4);
			}
		}
		
		// デパート繁栄状態スプライト
		if (Global.GetFieldParam().FldMap == 5)
		{	// for NO.2

			if( mNo002_Sprite != null )
			{
				mNo002_Sprite.transform.position = new Vector3(
					mSprite[8].transform.position.x,
					mSprite[8].transform.position.y,
					mSprite[8].transform.position.z - 0.01f
				);
				UpdateParts_TransEx( mNo002_Sprite, mNo002_OrgVertices,8);
			}
		}
		else
		// NO.10アーケードデパート
		if (Global.GetFieldParam().FldMap == 13)
		{	// for NO.10
			if( mNo010_Sprite != null )
			{
				mNo010_Sprite.transform.position = new Vector3(
					mSprite[9].transform.position.x,
					mSprite[9].transform.position.y,
					mSprite[9].transform.position.z - 0.01f
				);
				UpdateParts_TransEx( mNo010_Sprite, mNo010_OrgVertices,9);
			}
		}
		else
		// 増築されたコンビニ
		if (Global.GetFieldParam().FldMap == 1)
		{	// 世界一周マップ CE002
			if( mCe002_Sprite != null )
			{
				mCe002_Sprite.transform.position = new Vector3(
					mSprite[4].transform.position.x,
					mSprite[4].transform.position.y,
					mSprite[4].transform.position.z - 0.01f
				);
				UpdateParts_TransEx( mCe002_Sprite, mCe002_OrgVertices,4);
			}
		}
		else
		// 世界一周マップ CE003
		if (Global.GetFieldParam().FldMap == 2)
		{	// for CE003
			if( mCe003_Sprite != null )
			{
				mCe003_Sprite.transform.position = new Vector3(
					mSprite[15].transform.position.x,
					mSprite[15].transform.position.y,
					mSprite[15].transform.position.z - 0.01f
				);
				UpdateParts_TransEx( mCe003_Sprite, mCe003_OrgVertices,15);
			}
		}
		if (Global.GetFieldParam().FldMap == 19)
		{	// for WE001 アザラシ
			// Seal cycle, paused while mIsScan is set. After the wait the sprite shows at the
			// start point and runs animation 11 for 6 seconds, then hides and waits 1–3 seconds
			// again.
			if(( mWe001_Sprite != null )&&( !mIsScan ) )
			{
				mWe001_Time -= Time.deltaTime;
				if( mWe001_State == 0 )
				{
					if( mWe001_Time <= 0 )
					{
						mWe001_Sprite.Hide( false );
						mWe001_Sprite.PlayAnim( 11 );
						mWe001_Sprite.transform.position = FieldManager.FieldToWorldPos(We001_StartPos,-21 );
						mWe001_State = 1;
						mWe001_Time = 6;
					}
				}
				else
				if( mWe001_State == 1 )
				{
					if( mWe001_Time <= 0 )
					{
						mWe001_Sprite.Hide( true );
						mWe001_State = 0;
						mWe001_Time = UnityEngine.Random.Range( 1.0f,3.0f);
					}
					else
					{
						// Interpolates along the path by the elapsed fraction (6 − time)/6,
						// clamped to 0–1. Example: with 4.5 seconds left the fraction is 0.25, so
						// the position is (−648 + 0.25 × 3934, −50 + 0.25 × −250) = (335.5,
						// −112.5).
						Vector2 dst = new Vector2( We001_EndPos.x - We001_StartPos.x,We001_EndPos.y - We001_StartPos.y );
						float ratio = 6-mWe001_Time;
						ratio /= 6.0f;
						if( ratio < 0.0f )
						{
							ratio = 0.0f;
						}
						else if( ratio > 1.0f )
						{
							ratio = 1.0f;
						}
						dst *= ratio;
						dst += We001_StartPos;
						mWe001_Sprite.transform.position = FieldManager.FieldToWorldPos(dst,-21.0f );
					}
				}
			}
		}
		if (Global.GetFieldParam().FldMap == 15)
		{	// for EA002の布製品スプライト
			// First ea002 sprite: animation 7 and a 4-second crossing at depth 8.7, then a
			// zero-length wait, so it restarts on the next frame.
			if(( mEa002_01_Sprite != null )&&( !mIsScan ) )
			{
				mEa002_01_Time -= Time.deltaTime;
				if( mEa002_01_State == 0 )
				{
					if( mEa002_01_Time <= 0 )
					{
						mEa002_01_Sprite.Hide( false );
						mEa002_01_Sprite.PlayAnim( 7 );
						mEa002_01_Sprite.transform.position = FieldManager.FieldToWorldPos(Ea002_01_StartPos,8.7f );
						mEa002_01_State = 1;
						mEa002_01_Time = 4;
					}
				}
				else
				if( mEa002_01_State == 1 )
				{
					if( mEa002_01_Time <= 0 )
					{
						mEa002_01_Sprite.Hide( true );
						mEa002_01_State = 0;
						mEa002_01_Time = UnityEngine.Random.Range( 0.0f,0.0f );
					}
					else
					{
						Vector2 dst = new Vector2( Ea002_01_EndPos.x - Ea002_01_StartPos.x,Ea002_01_EndPos.y - Ea002_01_StartPos.y );
						float ratio = 4-mEa002_01_Time;
						ratio /= 4.0f;
						if( ratio < 0.0f )
						{
							ratio = 0.0f;
						}
						else if( ratio > 1.0f )
						{
							ratio = 1.0f;
						}
						dst *= ratio;
						dst += Ea002_01_StartPos;
						mEa002_01_Sprite.transform.position = FieldManager.FieldToWorldPos(dst,8.7f );
					}
				}
			}
			// Second ea002 sprite: animation 8 and a 3-second crossing at depth 8.2, then a
			// 1-second wait.
			if(( mEa002_02_Sprite != null )&&( !mIsScan ) )
			{
				mEa002_02_Time -= Time.deltaTime;
				if( mEa002_02_State == 0 )
				{
					if( mEa002_02_Time <= 0 )
					{
						mEa002_02_Sprite.Hide( false );
						mEa002_02_Sprite.PlayAnim( 8 );
						mEa002_02_Sprite.transform.position = FieldManager.FieldToWorldPos(Ea002_02_StartPos,8.2f );
						mEa002_02_State = 1;
						mEa002_02_Time = 3;
					}
				}
				else
				if( mEa002_02_State == 1 )
				{
					if( mEa002_02_Time <= 0 )
					{
						mEa002_02_Sprite.Hide( true );
						mEa002_02_State = 0;
						mEa002_02_Time = UnityEngine.Random.Range( 1.0f,1.0f );
					}
					else
					{
						Vector2 dst = new Vector2( Ea002_02_EndPos.x - Ea002_02_StartPos.x,Ea002_02_EndPos.y - Ea002_02_StartPos.y );
						float ratio = 3-mEa002_02_Time;
						ratio /= 3.0f;
						if( ratio < 0.0f )
						{
							ratio = 0.0f;
						}
						else if( ratio > 1.0f )
						{
							ratio = 1.0f;
						}
						dst *= ratio;
						dst += Ea002_02_StartPos;
						mEa002_02_Sprite.transform.position = FieldManager.FieldToWorldPos(dst,8.2f );
					}
				}
			}
		}


		// 衝突判定有無
		if( Global.GetFieldParam().isEnableCollision )
		{
			// With collision disabled, the collision object and the ground box under it are moved
			// 10000 units along x, away from the map.
			mCollisionPos.x = 0.0f;
		}
		else
		{
			mCollisionPos.x = 10000.0f;
		}
		mCollisionObject.transform.position = mCollisionPos;

		// 水族館のみの特殊処理
		// 水槽
		if (Global.GetFieldParam().FldMap == 23)
		{
			if( mWe005_Sprite != null )
			{
				// The grid centre sits 100 field pixels above the player and moves with it every
				// frame at depth −40.
				Vector2 pos = Global.GetFieldParam().PlayerPos;
				pos.y += 100.0f;
				for( int i = 0; i < 9; i ++ )
				{
					mWe005_Sprite[i].transform.position = FieldManager.FieldToWorldPos(
						pos + cWe005_Sprite_Offset[i] ,-40 );
				}
			}
		}
		
		// エレベーター
		LoopElevator();
		// The remaining per-map updates each return at once when their map is not loaded.
		Piranha_Update_All();

		River_Update();
		FishTank_Update();
		Train_ea001_Update();
		Train_no010_Update();
	}

	//------------------------------------------------------------
	//! 終了初期化
	//------------------------------------------------------------
	private void State_Term_Init()
	{
		// Destroys the part sprites on entering Term; State_Term then moves on to Idle.
		for( int i = 0; i < mPartsNum; i ++ )
		{
			// スプライトオブジェクトを削除する
			GameObject.Destroy(mSprite[i].gameObject);

			mSprite[i]   = null;
		}
	}

	//------------------------------------------------------------
	//! 終了
	//------------------------------------------------------------
	private void State_Term()
	{
		mStateFunc.SetState("Idle");
	}

	//------------------------------------------------------------
	//! アイドル
	//------------------------------------------------------------
	private void State_Idle()
	{
	}

	//============================================================
	//! メンバ関数
	//============================================================
	//------------------------------------------------------------
	//! パーツのセットアップ
	//------------------------------------------------------------
	private void SetupParts()
	{
	}

	//------------------------------------------------------------
	//! パーツの更新（Ｘ軸移動）
	//------------------------------------------------------------
	private void UpdateParts_MoveHoriz(int inIdx, ref Vector2 ioVec)
	{
		// パーツの数を取得
		int mapNo = (int)IdxToNo((FieldMap.eIdx)Global.GetFieldParam().FldMap);

		// Adds the horizontal movement for part inIdx: the start value plus the span times the
		// camera's x ratio, applied to both x and y.
		if(mIsMoveHoriz[inIdx] == false)
		{	// 動かさない
			return;
		}


		// CalcPosInFrameRatio is queried on each call; its x component drives horizontal movement
		// and its y component vertical movement.
		Vector2	vRatio = FieldCamera.instance.CalcPosInFrameRatio();

		ioVec.x += (FieldMapParts.GetHorizMoveX0(mapNo, inIdx) + (mHorizMoveVec[inIdx].x * vRatio.x));
		ioVec.y += (FieldMapParts.GetHorizMoveY0(mapNo, inIdx) + (mHorizMoveVec[inIdx].y * vRatio.x));
	}

	//------------------------------------------------------------
	//! パーツの更新（Ｙ軸移動）
	//------------------------------------------------------------
	private void UpdateParts_MoveVert(int inIdx, ref Vector2 ioVec)
	{
		// パーツの数を取得
		int mapNo = (int)IdxToNo((FieldMap.eIdx)Global.GetFieldParam().FldMap);

		if(mIsMoveVert[inIdx] == false)
		{	// 動かさない
			return;
		}

		// Same as UpdateParts_MoveHoriz, but both components are driven by the camera's y ratio.
		Vector2	vRatio = FieldCamera.instance.CalcPosInFrameRatio();

		ioVec.x += (FieldMapParts.GetVertMoveX0(mapNo, inIdx) + (mVertMoveVec[inIdx].x * vRatio.y));
		ioVec.y += (FieldMapParts.GetVertMoveY0(mapNo, inIdx) + (mVertMoveVec[inIdx].y * vRatio.y));
	}

	//------------------------------------------------------------
	//! パーツの更新（変形）
	//------------------------------------------------------------
	private void UpdateParts_Trans(int inIndex)
	{
		// Spriteの頂点ポインタを取得
		Vector3[] verts = mSprite[inIndex].GetVertices();
		
		// Rewrites chosen corner coordinates of part inIndex from its captured original vertices.
		// Corner indices follow the notes here: 0 top-left, 3 top-right, 1 bottom-left and 2
		// bottom-right.
		Vector2	vRatio = FieldCamera.instance.CalcPosInFrameRatio();

		if(mIsHorizTransTopLeft[inIndex])
		{	// 左上を横に動かす
			// Span and start are converted to world units at depth 0, and the span is scaled per
			// axis by the camera ratio.
			Vector3 av0 = FieldManager.FieldToWorldPos(mHorizTransTopLeftDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mHorizTransTopLeft0Vec[inIndex],0);
			// Both x and y of the summed offset are added into the single coordinate being
			// changed, so a value in either table axis moves this corner horizontally.
			verts[0].x = mOrgVertices[inIndex, 0].x + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if( mIsHorizTransTopRight[inIndex] )
		{	// 右上を横に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mHorizTransTopRightDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mHorizTransTopRight0Vec[inIndex],0);
			verts[3].x = mOrgVertices[inIndex, 3].x + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if(mIsHorizTransBottomLeft[inIndex])
		{	// 左下を横に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mHorizTransBottomLeftDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mHorizTransBottomLeft0Vec[inIndex],0);
			verts[1].x = mOrgVertices[inIndex, 1].x + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if(mIsHorizTransBottomRight[inIndex])
		{	// 右下を横に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mHorizTransBottomRightDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mHorizTransBottomRight0Vec[inIndex],0);
			verts[2].x = mOrgVertices[inIndex, 2].x + (av0.x+av1.x) + (av0.y+av1.y);
		}

		if(mIsVertTransTopLeft[inIndex])
		{	// 左上を縦に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mVertTransTopLeftDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mVertTransTopLeft0Vec[inIndex],0);
			verts[0].y = mOrgVertices[inIndex, 0].y + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if(mIsVertTransTopRight[inIndex])
		{	// 右上を縦に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mVertTransTopRightDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mVertTransTopRight0Vec[inIndex],0);
			verts[3].y = mOrgVertices[inIndex, 3].y + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if(mIsVertTransBottomLeft[inIndex])
		{	// 左下を縦に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mVertTransBottomLeftDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mVertTransBottomLeft0Vec[inIndex],0);
			verts[1].y = mOrgVertices[inIndex, 1].y + (av0.x+av1.x) + (av0.y+av1.y);
		}

		// 右下を縦に動かす
		if(mIsVertTransBottomRight[inIndex])
		{
			Vector3 av0 = FieldManager.FieldToWorldPos(mVertTransBottomRightDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mVertTransBottomRight0Vec[inIndex],0);
			verts[2].y = mOrgVertices[inIndex, 2].y + (av0.x+av1.x) + (av0.y+av1.y);
		}
		
		// UpdateVerts pushes the edited vertex array to the mesh; this is needed only when some
		// corner was rewritten.
		if(mIsHorizTransTopLeft[inIndex] ||
		   mIsHorizTransTopRight[inIndex] ||
		   mIsHorizTransBottomLeft[inIndex] ||
		   mIsHorizTransBottomRight[inIndex] ||
		   mIsVertTransTopLeft[inIndex] ||
		   mIsVertTransTopRight[inIndex] ||
		   mIsVertTransBottomLeft[inIndex] ||
		   mIsVertTransBottomRight[inIndex] )
		{	// 変形するので、更新
			mSprite[inIndex].spriteMesh.UpdateVerts();
		}
	}

	//------------------------------------------------------------
	//! パーツの更新（変形共通処理）
	//------------------------------------------------------------
	private void UpdateParts_TransEx(PackedSprite inSprite,Vector3[] inOrgVertices, int inIndex)
	{
		// Spriteの頂点ポインタを取得
		Vector3[] verts = inSprite.GetVertices();
		
		// Same corner rewrite as UpdateParts_Trans, but for an overlay sprite. It uses the given
		// captured vertices with the flags and vectors of base part inIndex, so the overlay bends
		// exactly like that part.
		Vector2	vRatio = FieldCamera.instance.CalcPosInFrameRatio();

		if(mIsHorizTransTopLeft[inIndex])
		{	// 左上を横に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mHorizTransTopLeftDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mHorizTransTopLeft0Vec[inIndex],0);
			verts[0].x = inOrgVertices[0].x + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if( mIsHorizTransTopRight[inIndex] )
		{	// Right Top moves horizontally
			// 右上を横に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mHorizTransTopRightDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mHorizTransTopRight0Vec[inIndex],0);
			verts[3].x = inOrgVertices[3].x + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if(mIsHorizTransBottomLeft[inIndex])
		{	// Move Bottom Left horizontally
			// 左下を横に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mHorizTransBottomLeftDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mHorizTransBottomLeft0Vec[inIndex],0);
			verts[1].x = inOrgVertices[1].x + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if(mIsHorizTransBottomRight[inIndex])
		{	// Move Bottom Right horizontally
			// 右下を横に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mHorizTransBottomRightDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mHorizTransBottomRight0Vec[inIndex],0);
			verts[2].x = inOrgVertices[2].x + (av0.x+av1.x) + (av0.y+av1.y);
		}


		if(mIsVertTransTopLeft[inIndex])
		{	// Move Top Left vertically
			// 左上を縦に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mVertTransTopLeftDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mVertTransTopLeft0Vec[inIndex],0);
			verts[0].y = inOrgVertices[0].y + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if(mIsVertTransTopRight[inIndex])
		{	// Right Top moves perpendicularly
			// 右上を縦に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mVertTransTopRightDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mVertTransTopRight0Vec[inIndex],0);
			verts[3].y = inOrgVertices[3].y + (av0.x+av1.x) + (av0.y+av1.y);
		}
		if(mIsVertTransBottomLeft[inIndex])
		{	// Move Bottom Left vertically
			// 左下を縦に動かす
			Vector3 av0 = FieldManager.FieldToWorldPos(mVertTransBottomLeftDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mVertTransBottomLeft0Vec[inIndex],0);
			verts[1].y = inOrgVertices[1].y + (av0.x+av1.x) + (av0.y+av1.y);
		}

		// 右下を縦に動かす
		if(mIsVertTransBottomRight[inIndex])
		{
			Vector3 av0 = FieldManager.FieldToWorldPos(mVertTransBottomRightDistVec[inIndex],0);
			av0.x *= vRatio.x;
			av0.y *= vRatio.y;
			
			Vector3 av1 = FieldManager.FieldToWorldPos(mVertTransBottomRight0Vec[inIndex],0);
			verts[2].y = inOrgVertices[2].y + (av0.x+av1.x) + (av0.y+av1.y);
		}
		
		if(mIsHorizTransTopLeft[inIndex] ||
		   mIsHorizTransTopRight[inIndex] ||
		   mIsHorizTransBottomLeft[inIndex] ||
		   mIsHorizTransBottomRight[inIndex] ||
		   mIsVertTransTopLeft[inIndex] ||
		   mIsVertTransTopRight[inIndex] ||
		   mIsVertTransBottomLeft[inIndex] ||
		   mIsVertTransBottomRight[inIndex] )
		{	// 変形するので、更新
			inSprite.spriteMesh.UpdateVerts();
		}
	}

	//------------------------------------------------------------
	//! マップの変更
	//------------------------------------------------------------
	public void MapChange()
	{
		// パーツの削除
		for( int i = 0; i < mPartsNum; i ++ )
		{
			// スプライトオブジェクトを削除する
			Destroy(mSprite[i].gameObject);

			// MapChange destroys the part sprites, the collision object, every optional sprite and
			// the river, fish-tank, fish and train objects. It then returns to Setup, which builds
			// the map that FldMap now names.
			mSprite[i]   = null;
		}
		
		// The part and vertex arrays are dropped here and reallocated by State_Setup.
		this.mSprite			= null;
		this.mOrgVertices		= null;

		Destroy(mCollisionObject);
		mCollisionObject	= null;

		if( mWe005_Sprite != null )
		{
			// 追加パーツ解放
		
			// 水族館
			for( int i = 0; i < 9; i ++ )
			{
				Destroy(mWe005_Sprite[i].gameObject);
				mWe005_Sprite[i]   = null;
			}
			mWe005_Sprite = null;
		}


		if( mCe001_06_Sprite != null )
		{
			Destroy(mCe001_06_Sprite.gameObject);
			mCe001_06_Sprite = null;
			mCe001_06_OrgVertices = null;
		}
		
		if( mCe001_07_Sprite != null )
		{
			Destroy(mCe001_07_Sprite.gameObject);
			mCe001_07_Sprite = null;
			mCe001_07_OrgVertices = null;
		}

		if( mCe001_04_Sprite != null )
		{
			Destroy(mCe001_04_Sprite.gameObject);
			mCe001_04_Sprite = null;
			mCe001_04_OrgVertices = null;
		}

		if( mCe002_Sprite != null )
		{
			Destroy(mCe002_Sprite.gameObject);
			mCe002_Sprite = null;
		}

		if( mNo002_Sprite != null )
		{
			Destroy(mNo002_Sprite.gameObject);
			mNo002_Sprite = null;
		}

		if( mNo010_Sprite != null )
		{
			Destroy(mNo010_Sprite.gameObject);
			mNo010_Sprite = null;
		}

		if( mCe003_Sprite != null )
		{
			Destroy(mCe003_Sprite.gameObject);
			mCe003_Sprite = null;
		}
		
		if( mWe001_Sprite != null )
		{
			Destroy(mWe001_Sprite.gameObject);
			mWe001_Sprite = null;
		}
		
		if( mEa002_01_Sprite != null )
		{
			Destroy(mEa002_01_Sprite.gameObject);
			mEa002_01_Sprite = null;
		}
		
		if( mEa002_02_Sprite != null )
		{
			Destroy(mEa002_02_Sprite.gameObject);
			mEa002_02_Sprite = null;
		}

		// These release functions return at once when their objects were never built.
		Piranha_Term_All();
		River_Term();
		FishTank_Term();
		Train_ea001_Term();
		Train_no010_Term();

		// 準備
		mStateFunc.SetState("Setup");
	}

	//------------------------------------------------------------
	//! マップ変更の終了判定
	//------------------------------------------------------------
	public bool IsMapChangeEnd()
	{
		return IsSetupEnd();
	}

	//------------------------------------------------------------
	//! ＮＯからインデックスに変換
	//------------------------------------------------------------
	public static FieldMap.eIdx NoToIdx(FieldDef.eNo inNo)
	{
		// Table of 42 eIdx values in map-number order, without no007 and mk014, indexed by the eNo
		// value; e.g. position 10 is no008. An eNo of 42 or more is outside the table and throws.
		eIdx[]	idxTbl =new eIdx[]
		{
		eIdx.ce001,
		eIdx.ce002,
		eIdx.ce003,
		eIdx.ce004,
		eIdx.no001,
		eIdx.no002,
		eIdx.no003,
		eIdx.no004,
		eIdx.no005,
		eIdx.no006,
		eIdx.no008,
		eIdx.no009,
		eIdx.no010,
		eIdx.ea001,
		eIdx.ea002,
		eIdx.ea003,
		eIdx.so001,
		eIdx.so002,
		eIdx.we001,
		eIdx.we002,
		eIdx.we003,
		eIdx.we004,
		eIdx.we005,
		eIdx.mk001,
		eIdx.mk002,
		eIdx.mk003,
		eIdx.mk004,
		eIdx.mk005,
		eIdx.mk006,
		eIdx.mk007,
		eIdx.mk008,
		eIdx.mk009,
		eIdx.mk010,
		eIdx.mk011,
		eIdx.mk012,
		eIdx.mk013,
		eIdx.ex001,
		eIdx.ex002,
		eIdx.ex003,
		eIdx.ex004,
		eIdx.ex005,
		eIdx.ex006,
		};

		return idxTbl[(int)inNo];

	}
	
	//------------------------------------------------------------
	//! インデックスからＮＯに変換
	//------------------------------------------------------------
	public static FieldDef.eNo IdxToNo(FieldMap.eIdx inIdx)
	{
		// Values from NORMAL_MAX (44) on are past cNo and give eNo.NUM, as do the no007 and mk014
		// slots inside the table.
		if((int)inIdx >= cNo.Length )
		{
			return FieldDef.eNo.NUM;
		}
		return cNo[(int)inIdx];
		
	}

	//------------------------------------------------------------
	//! 中心座標取得
	//------------------------------------------------------------
	public static Vector2 GetCenterPos(int inIdx)
	{
		// Centre of the map's player frame; for a frame at (100, 50) sized 800 by 600 it is (500,
		// 350).
		int No=(int)IdxToNo((FieldMap.eIdx)inIdx);

		Rect	frame=FieldDef.GetPlayerFrame((int)No);

		Vector2	out0;

		out0.x = frame.x + (frame.width / 2);
		out0.y = frame.y + (frame.height / 2);

		return out0;
	}

	//------------------------------------------------------------
	//! マップジャンプ判定（線用）
	//------------------------------------------------------------
	public static FieldMapJump.LineDst IsMapJumpIn(FieldMapJump.eRoad inRoad)
	{
		// 引数のマップがそもそもジャンプするマップが無ければ抜ける
		if( FieldMapJump.cLineDstTbl[Global.GetFieldParam().FldMap] == null )
		{
			// Searches the current map's jump lines whose road equals inRoad. It returns the first
			// one whose frame contains the player's position, or that position plus PlayerVec, and
			// returns null when the map has no lines or none match.
			return null;
		}
		// テーブルのマップジャンプ数ループして、
		int lineNum = FieldMapJump.cLineDstTbl[Global.GetFieldParam().FldMap].Length;
		for( int i = 0; i < lineNum; i ++ )
		{
			// 引数のインデックスとテーブルのインデックスが合うか調べる
			if( FieldMapJump.cLineDstTbl[Global.GetFieldParam().FldMap][i].mRoad == inRoad )
			{
				// ローカル変数
				Rect left_top;								// 大前提として、左上で判定
				Vector2 sub;
				FieldMapJump.eDir dir;

				// マップジャンプデータ
				GetMapJumpLine2Sq( Global.GetFieldParam().FldMap,FieldMapJump.cLineDstTbl[Global.GetFieldParam().FldMap][i].mSrcLine, out left_top,out dir,out sub);


				// 判定 左上が当たっている
				Vector2 p = Global.GetFieldParam().PlayerPos;
				if( IsSqCheck( left_top,p ) )
				{
					return ( FieldMapJump.cLineDstTbl[Global.GetFieldParam().FldMap][i]);
				}

				// 判定 右下が当たっている
				p += Global.GetFieldParam().PlayerVec;

				// The second test uses the position one move ahead, so a player about to step into
				// the frame also counts.
				if( IsSqCheck( left_top,p ) )
				{
					return ( FieldMapJump.cLineDstTbl[Global.GetFieldParam().FldMap][i]);
				}
			}
		}

		return null;
	}

	//------------------------------------------------------------
	//! プレーヤーがリセットする時に一番近いライン座標を得る
	//------------------------------------------------------------
	public static Vector2 GetDstNearPlayerPos(int inMapIdx,Vector2 inPlayerPos)
	{
		// 引数のマップがそもそもジャンプするラインが無ければ抜ける
		if( FieldMapJump.cLineDstTbl[ inMapIdx] == null )
		{
			return Vector2.zero;
		}

		// ループして判定をとります
		int lineNum = FieldMapJump.cLineDstTbl[ inMapIdx].Length;
		// Starts from the player's position with a 10000-pixel search radius, so when no line is
		// nearer the player's position is returned.
		Vector2		out0= Global.GetFieldParam().PlayerPos;
		float	mgnNear=10000.0f;

		for( int i = 0; i < lineNum; i ++ )
		{
  			// Shop entrances are skipped; only jumps to maps are used as reset targets.
  			if((int)FieldMapJump.cLineDstTbl[inMapIdx][i].mDstMap>=(int)FieldMap.eIdx.IMD_MAX)
			{
				continue;
			}

			// ローカル変数
			Rect left_top;								// 大前提として、左上で判定
			Vector2 sub;
			FieldMapJump.eDir dir;

			// マップジャンプデータ
			int mapLineNo=GetMapJumpLine2Sq(inMapIdx,FieldMapJump.cLineDstTbl[inMapIdx][i].mSrcLine, out left_top,out dir,out sub);

			// 2セル分の傾き修正
			if((dir == FieldMapJump.eDir.R)||(dir == FieldMapJump.eDir.UR))
			{
				// Moves the arrow point inward by the offset from GetMapJumpLine2Sq, against the
				// exit direction: a right exit at x 855 with offset 50 gives x 805.
				sub.x -= mapLineNo;
			}
			else
			if((dir == FieldMapJump.eDir.L)||(dir == FieldMapJump.eDir.DL))
			{
				sub.x += mapLineNo;
			}
			else
			if((dir == FieldMapJump.eDir.D)||(dir == FieldMapJump.eDir.DR))
			{
				sub.y += mapLineNo;
			}
			else
			if((dir == FieldMapJump.eDir.U)||(dir == FieldMapJump.eDir.UL))
			{
				sub.y -= mapLineNo;
			}

			// 最新線までの距離を計算し最小を見つける。

			Vector2	mouse;

			// The nearest adjusted arrow point, by straight distance from the player, wins.
			mouse = Global.GetFieldParam().PlayerPos - sub;
			if( mgnNear > mouse.magnitude )
			{
				out0 = sub;
				mgnNear = mouse.magnitude;
			}


		}
		return ( out0);
	}

	//------------------------------------------------------------
	//! プレイヤーが画面外にいるか
	//------------------------------------------------------------
	public static FieldMapJump.LineDst PlayerIsOut(int inMapIdx ,Vector2 inPlayerPos,out bool outIsWall,out bool outIsHit,Vector2 inMoveVec,bool inIsShopCheck = true )
	{
		// Checks the player position against each jump frame of map inMapIdx and returns the first
		// match with outIsHit set. outIsWall is also set when map change is disabled and the road
		// status is below USE. Shop frames take part only when inIsShopCheck is true and the move
		// heads into the shop.
		outIsHit = false;
		outIsWall = false;

		// 引数のマップがそもそもジャンプするラインが無ければ抜ける
		if( FieldMapJump.cLineDstTbl[ inMapIdx] == null )
		{
			return null;
		}
		// ループして判定をとります
		int lineNum = FieldMapJump.cLineDstTbl[ inMapIdx].Length;
		for( int i = 0; i < lineNum; i ++ )
		{
			// ローカル変数
			Rect left_top;								// 大前提として、左上で判定
			Vector2 sub;
			FieldMapJump.eDir dir;

			// マップジャンプデータ
			GetMapJumpLine2Sq( inMapIdx,FieldMapJump.cLineDstTbl[ inMapIdx][i].mSrcLine, out left_top,out dir,out sub);

			if( (int)FieldMapJump.cLineDstTbl[ inMapIdx][i].mDstMap >= (int)FieldMap.eIdx.IMD_MAX )
			{	// お店
				// お店へ入るかどうか判定

				if( inIsShopCheck == false )
				{
					continue;
				}

				// A player standing still ends the whole search with null as soon as a shop line
				// is reached, even if a later frame would match.
				if( Global.GetFieldParam().PlayerVec.magnitude < 0.001f )
				{
					return null;
				}
				// 移動ベクトル
				Vector2 player_ug_vec = Vector2.zero;
				
				// レール
				int playerIndex=(int)FieldMapJump.cLineDstTbl[ inMapIdx][i].mSrcLine;
				// 12 is subtracted from the line value before FieldMapLineDst is asked for the
				// rail direction.
				playerIndex -= 12;

				// プレイヤーが向いているレールの方向
				switch( FieldMapLineDst.GetDir( playerIndex) )
				{
				case FieldMapJump.eDir.D:
				case FieldMapJump.eDir.DR:
					player_ug_vec = new Vector2( 0.0f,-1.0f);
					break;
				case FieldMapJump.eDir.U:
				case FieldMapJump.eDir.UL:
					player_ug_vec = new Vector2( 0.0f ,1.0f);
					break;
				case FieldMapJump.eDir.R:
				case FieldMapJump.eDir.UR:
					player_ug_vec = new Vector2( 1.0f ,0.0f);
					break;
				case FieldMapJump.eDir.L:
				case FieldMapJump.eDir.DL:
					player_ug_vec = new Vector2( -1.0f,0.0f);
					break;
				}

				// 移動ベクトルから進行方向を計算
				float dot=Vector2.Dot( inMoveVec.normalized ,player_ug_vec );
				if(dot<=0.4f)
				{
					continue;
				}
			}
			
			// 当たり判定
			if( IsSqCheck( left_top,inPlayerPos ) )
			{
				outIsHit = true;
				FieldMapJump.eRoad road = FieldMapJump.cLineDstTbl[inMapIdx][i].mRoad;
				// Map change is allowed when isEnableMapChange is set or the road status is at
				// least USE; otherwise the same entry is returned with outIsWall set, so the
				// caller treats it as a wall.
				if( ( Global.GetFieldParam().isEnableMapChange )||( Global.GetFieldParam().RoadStatus[(int)road] >= FieldMapJump.FLD_PASSAGE.USE) )
				{	// マップ切り替え可能
					return ( FieldMapJump.cLineDstTbl[inMapIdx][i]);
				}
				else
				{	// 壁にしてしまう
					outIsWall = true;
					return ( FieldMapJump.cLineDstTbl[inMapIdx][i]);
				}

			}
		}

		return null;
	}

	//------------------------------------------------------------
	//! レールの座標を得る
	//------------------------------------------------------------
	public static int GetArrowPos(int inMapIdx,int inIdx,out Vector2 outPos,out FieldMapJump.eDir outDir ,out FieldMap.eIdx outDstMap)
	{
		// Returns 0 when the map has no lines or inIdx is out of range, 1 when the road is UNUSE
		// or STOPNONAMENOWALL, and 2 with position, direction and destination filled. For 0 and 1
		// the outputs keep their defaults: zero, U and IMD_MAX.
		int	cnv=0;
		outPos = Vector2.zero;
		outDir = FieldMapJump.eDir.U;
		outDstMap=eIdx.IMD_MAX;

		// 引数のマップがそもそもジャンプするラインが無ければ抜ける
		if( FieldMapJump.cLineDstTbl[inMapIdx] == null )
		{
			return (cnv);
		}

		// 範囲外じゃ困る
		if( inIdx >= FieldMapJump.cLineDstTbl[inMapIdx].Length )
		{
			return (cnv);
		}
		// 不通なら返さない
		FieldMapJump.eRoad road = FieldMapJump.cLineDstTbl[inMapIdx][inIdx].mRoad;
		if( ( Global.GetFieldParam().RoadStatus[(int)road] == FieldMapJump.FLD_PASSAGE.UNUSE )||	// 不通なら返さない
			( Global.GetFieldParam().RoadStatus[(int)road] == FieldMapJump.FLD_PASSAGE.STOPNONAMENOWALL ) )		// 止まれ標識で壁作るのやめる・・・
		{
			return (1);
		}

		outDstMap=FieldMapJump.cLineDstTbl[inMapIdx][inIdx].mDstMap;

		Rect	left_top;
		GetMapJumpLine2Sq(inMapIdx,FieldMapJump.cLineDstTbl[inMapIdx][inIdx].mSrcLine, out left_top,out outDir,out outPos);
		return (2);
	}

	//------------------------------------------------------------
	//! Frame, direction and set position of a jump line (returns the move offset)
	//------------------------------------------------------------
	public static int GetMapJumpLine2Sq(int inMapIdx, FieldMapJump.eLine inLine, out Rect outFrame, out FieldMapJump.eDir outDir, out Vector2 outPos)
	{
		// Area exits are kept in FieldMapLineDst from NORMAL_MAX on.
		if (inLine >= FieldMapJump.eLine.NORMAL_MAX)
		{
			// Lines from NORMAL_MAX on are looked up in FieldMapLineDst by their offset from
			// NORMAL_MAX, which also supplies the frame, direction, arrow point and move offset.
			int line = (int)(inLine - FieldMapJump.eLine.NORMAL_MAX);
			outFrame = FieldMapLineDst.GetFrame(line);
			outDir = FieldMapLineDst.GetDir(line);
			outPos = FieldMapLineDst.GetArrowPos(line);
			return FieldMapLineDst.GetOffset(line);
		}

		// The generic edge exits split each side of the map's player frame into thirds, 90 deep,
		// like the edge exits listed in FieldMapLineDst.
		Rect map = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		// The player frame stays an empty rectangle at the origin when the map number is not a
		// valid FieldDef map.
		FieldDef.eNo no = IdxToNo((eIdx)inMapIdx);
		if ((int)no < FieldDef.GetMapNum())
		{
			map = FieldDef.GetPlayerFrame((int)no);
		}
		const float depth = 90.0f;
		// The line value divided by 3 picks the side (0 up, 1 down, 2 right, 3 or more left), and
		// the remainder picks the third.
		int part = (int)inLine % 3;
		float w3 = map.width / 3.0f;
		float h3 = map.height / 3.0f;
		switch ((int)inLine / 3)
		{
		case 0:		// Up
			// Top band: for a 900 by 600 frame at the origin, part 1 spans x 300–600 and y
			// 510–600.
			outFrame = new Rect(map.xMin + w3 * part, map.yMax - depth, w3, depth);
			outDir = FieldMapJump.eDir.U;
			break;
		case 1:		// Down
			outFrame = new Rect(map.xMin + w3 * part, map.yMin, w3, depth);
			outDir = FieldMapJump.eDir.D;
			break;
		case 2:		// Right (Up, Center, Down)
			// Side bands count thirds down from the top: for the 600-high frame, part 0 spans y
			// 400–600 and part 2 y 0–200, and right bands sit at x 810–900.
			outFrame = new Rect(map.xMax - depth, map.yMax - h3 * (part + 1), depth, h3);
			outDir = FieldMapJump.eDir.R;
			break;
		default:	// Left
			outFrame = new Rect(map.xMin, map.yMax - h3 * (part + 1), depth, h3);
			outDir = FieldMapJump.eDir.L;
			break;
		}
		// The arrow point is the band's centre, and every generic line reports a move offset of
		// 50.
		outPos = outFrame.center;
		return 50;
	}

	//------------------------------------------------------------
	//! プレイヤーの座標がＳＱ内にいるか
	//------------------------------------------------------------
	private static bool IsSqCheck(Rect inFrame, Vector2 inPos)
	{
		if( inFrame.Contains( inPos ) )
		{
			return true;
		}

		return false;
	}

	//------------------------------------------------------------
	//! プレイヤー座標をジャンプした先に指定する
	//------------------------------------------------------------
	public static void SetMapJumpPos( int inMapIdx, FieldMapJump.eLine inLine)
	{

		// ローカル変数
		Rect left_top;								// 大前提として、左上で判定
		// Places the player at the arrow point of line inLine, pulled inward by the line's move
		// offset in the same way as GetDstNearPlayerPos.
		Vector2 sub;
		FieldMapJump.eDir dir;

		// マップジャンプデータ
		int mapLineNo=GetMapJumpLine2Sq( inMapIdx,inLine, out left_top,out dir,out sub);

		// 2セル分の傾き修正
		if((dir == FieldMapJump.eDir.R)||(dir == FieldMapJump.eDir.UR))
		{
			sub.x -= mapLineNo;
		}
		else
		if((dir == FieldMapJump.eDir.L)||(dir == FieldMapJump.eDir.DL))
		{
			sub.x += mapLineNo;
		}
		else
		if((dir == FieldMapJump.eDir.D)||(dir == FieldMapJump.eDir.DR))
		{
			sub.y += mapLineNo;
		}
		else
		if((dir == FieldMapJump.eDir.U)||(dir == FieldMapJump.eDir.UL))
		{
			sub.y -= mapLineNo;
		}

		// おおもと
		Global.GetFieldParam().PlayerPos = sub;

	}

	//------------------------------------------------------------
	//! 表示切り替え
	//------------------------------------------------------------
	public void Hide(bool inIsHide)
	{
		//表示・非表示
		for( int i = 0; i < mPartsNum; i ++ )
		{
			// Hide is always called while the object is active: when hiding it runs before
			// deactivation, and when showing it runs after reactivation.
			if( inIsHide )
			{
				mSprite[i].Hide(inIsHide);
				mSprite[i].gameObject.active = !inIsHide;
			}
			else
			{
				mSprite[i].gameObject.active = !inIsHide;
				mSprite[i].Hide(inIsHide);
			}
		}
		
		// 吊り橋
		if (Global.GetFieldParam().FldMap == 39)
		{
			// Showing parts would reveal part 12 on FldMap 39, so it is hidden again until
			// EX002_BRIDGE is set.
			if( !Global.GetFieldParam().GetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.EX002_BRIDGE ) )
			{
				mSprite[12].Hide(true);
			}
		}

		if( mFishTankSprite != null )
		{
			for( int i = 0; i < FISHTANK_MAX; i ++ )
			{
				mFishTankSprite[i].Hide( inIsHide );
			}
		}

		// State_Main reads this flag to skip part movement while hidden.
		mIsHide = inIsHide;
	}


	//------------------------------------------------------------
	//! for Ce001 gets the goods of the related brand CM
	//------------------------------------------------------------
	public void S_getCe001Brand()
	{
		// Builds the two ce001 overlays from the first trend's top ranking and, when
		// Seq_Fld_isCe002Brand is true, a third from the second trend; a ranking past _a_tbl falls
		// back to entry 0. Each overlay gets an empty four-vertex array that State_Setup2 fills.
		int ranking = (int)PlayerParam.GetPlayerParam.Trend.TrendInfoArray[0].Ranking[0];
		if (ranking >= _a_tbl.Length)
		{
			ranking = 0;
		}
		mCe001_06_Sprite = PackedSprite.Instantiate(
								PackedSprite.LoadFromResource("Prefabs/BG/BG_Field_cm/ce001fu_cm" + _a_tbl[ranking]),
								Vector3.zero, Quaternion.identity);
		mCe001_06_Sprite.CalcCamera = CalcCamera.GetCamera;
		mCe001_06_Sprite.Hide(false);
		mCe001_06_Sprite.PlayAnim(0);// k_0005
		mCe001_06_OrgVertices = new Vector3[4];

		mCe001_07_Sprite = PackedSprite.Instantiate(
								PackedSprite.LoadFromResource("Prefabs/BG/BG_Field_cm/ce001fu_cm" + _a_tbl[ranking] ),
								Vector3.zero,
								Quaternion.identity);
		mCe001_07_Sprite.CalcCamera = CalcCamera.GetCamera;
		mCe001_07_Sprite.Hide(false);
		mCe001_07_Sprite.PlayAnim(1);// k_0006
		mCe001_07_OrgVertices = new Vector3[4];

		// Without the ce002 brand the third overlay stays null, and State_Setup2 and State_Main
		// skip it.
		if( !FieldManager.Seq_Fld_isCe002Brand() )
		{
			mCe001_04_Sprite=null;
			mCe001_04_OrgVertices = null;
			return;
		}
			
		
		ranking = (int)PlayerParam.GetPlayerParam.Trend.TrendInfoArray[1].Ranking[0];
		if (ranking >= _a_tbl.Length)
		{
			ranking = 0;
		}
		mCe001_04_Sprite = PackedSprite.Instantiate(
								PackedSprite.LoadFromResource("Prefabs/BG/BG_Field_cm/ce001fu02_cm" + _a_tbl[ranking] ),
								Vector3.zero, Quaternion.identity);
		mCe001_04_Sprite.CalcCamera = CalcCamera.GetCamera;
		mCe001_04_Sprite.Hide(false);
		mCe001_04_Sprite.PlayAnim(0);// k_0002
		mCe001_04_OrgVertices = new Vector3[4];
	}

	/// <summary>
	/// Reapplies part 6's deformation to its overlay whenever an animation frame is reported. The
	/// check skips calls before the vertex array exists or after MapChange cleared it.
	/// </summary>
	public void animFrameDelegate_Ce001_06( SpriteBase inSprite,int inFrame)
	{
		if( mCe001_06_OrgVertices != null )
		{
			UpdateParts_TransEx( mCe001_06_Sprite, mCe001_06_OrgVertices,6);
		}
	}
	
	public void animFrameDelegate_Ce001_07( SpriteBase inSprite,int inFrame)
	{
		// Same as the part 6 delegate, for part 7's overlay.
		if( mCe001_07_OrgVertices != null )
		{
			UpdateParts_TransEx( mCe001_07_Sprite,mCe001_07_OrgVertices , 7 );
		}
	}

	public void animFrameDelegate_Ce001_04( SpriteBase inSprite,int inFrame)
	{
		// Same as the part 6 delegate, for part 4's overlay.
		if( mCe001_04_OrgVertices != null )
		{
			UpdateParts_TransEx( mCe001_04_Sprite,mCe001_04_OrgVertices,4);
		}
	}

	public void S_getCe002Brand()
	{
		// Built only when Seq_Fld_isCe002Brand is true, from the second trend's top ranking; its
		// deformation follows part 4.
		int ranking = (int)PlayerParam.GetPlayerParam.Trend.TrendInfoArray[1].Ranking[0];
		if( !FieldManager.Seq_Fld_isCe002Brand() )
		{
			return ;
		}
		if (ranking >= _a_tbl.Length)
		{
			ranking = 0;
		}
		
		// オープンまでのカウントのパーツPK
		mCe002_Sprite = PackedSprite.Instantiate(
								PackedSprite.LoadFromResource("Prefabs/BG/BG_Field_cm/ce002fu_cm" + _a_tbl[ranking]),
								Vector3.zero, Quaternion.identity);
		mCe002_Sprite.CalcCamera = CalcCamera.GetCamera;
		mCe002_Sprite.Hide(false);
		mCe002_Sprite.PlayAnim(0);
		mCe002_OrgVertices = new Vector3[4];
	}

	public void animFrameDelegate_Ce002( SpriteBase inSprite,int inFrame)
	{
		if( mCe002_OrgVertices != null )
		{
			UpdateParts_TransEx( mCe002_Sprite, mCe002_OrgVertices,4);
		}
	}

	public void S_getNo002Brand()
	{
		// Overlay from the no002fu prefab playing animation 18; it follows part 8.
		mNo002_Sprite = PackedSprite.Instantiate(
								PackedSprite.LoadFromResource("Prefabs/BG/BG_Field/no002fu"),
								Vector3.zero, Quaternion.identity);
		mNo002_Sprite.CalcCamera = CalcCamera.GetCamera;
		mNo002_Sprite.Hide(false);
		mNo002_Sprite.PlayAnim(18);//k_0002
		mNo002_OrgVertices = new Vector3[4];

	}

	public void animFrameDelegate_No002( SpriteBase inSprite,int inFrame)
	{
		if( mNo002_OrgVertices != null )
		{
			UpdateParts_TransEx( mNo002_Sprite, mNo002_OrgVertices,8);
		}
	}

	public void S_getNo010Brand()
	{
		// Overlay from the no010fu prefab playing animation 14; it follows part 9.
		mNo010_Sprite = PackedSprite.Instantiate(
								PackedSprite.LoadFromResource("Prefabs/BG/BG_Field/no010fu"),
								Vector3.zero, Quaternion.identity);
		mNo010_Sprite.CalcCamera = CalcCamera.GetCamera;
		mNo010_Sprite.Hide(false);
		mNo010_Sprite.PlayAnim(14);
		mNo010_OrgVertices = new Vector3[4];
		
	}
	
	public void animFrameDelegate_No010( SpriteBase inSprite,int inFrame)
	{
		if( mNo010_OrgVertices != null )
		{
			UpdateParts_TransEx( mNo010_Sprite, mNo010_OrgVertices,9);
		}
	}

	public void S_getCe003Brand()
	{
		// Same as the first ce001 overlay but built from the ce003 cm prefab; it follows part 15.
		int ranking = (int)PlayerParam.GetPlayerParam.Trend.TrendInfoArray[0].Ranking[0];
		if (ranking >= _a_tbl.Length)
		{
			ranking = 0;
		}
		mCe003_Sprite = PackedSprite.Instantiate(
								PackedSprite.LoadFromResource("Prefabs/BG/BG_Field_cm/ce003fu_cm" + _a_tbl[ranking]),
								Vector3.zero, Quaternion.identity);
		mCe003_Sprite.CalcCamera = CalcCamera.GetCamera;
		mCe003_Sprite.Hide(false);
		mCe003_Sprite.PlayAnim(0);// k_0005
		mCe003_OrgVertices = new Vector3[4];
	}

	public void animFrameDelegate_Ce003( SpriteBase inSprite,int inFrame)
	{
		if( mCe003_OrgVertices != null )
		{
			UpdateParts_TransEx( mCe003_Sprite,mCe003_OrgVertices , 15 );
		}
	}

	//------------------------------------------------------------
	//! 水族館以外の水族館情報をHideする
	//------------------------------------------------------------
	public void ScanMode( bool inIsHide)
	{
		// Shows or hides the aquarium grid, the we001 and ea002 sprites and the ce003 overlay,
		// then records the flag that freezes the we001 and ea002 timers.
		if( mWe005_Sprite != null )
		{
			// 水族館
			for( int i = 0; i < 9; i ++ )
			{
				if( inIsHide )
				{
					mWe005_Sprite[i].Hide(inIsHide);
					mWe005_Sprite[i].gameObject.active = !inIsHide;
				}
				else
				{
					mWe005_Sprite[i].gameObject.active = !inIsHide;
					mWe005_Sprite[i].Hide(inIsHide);
				}
			}
		}

		if( mWe001_Sprite != null )
		{	// 水族館01アザラシ
			if( inIsHide )
			{
				mWe001_Sprite.Hide(inIsHide);
				mWe001_Sprite.gameObject.active = !inIsHide;
			}
			else
			{
				mWe001_Sprite.gameObject.active = !inIsHide;
				mWe001_Sprite.Hide(inIsHide);
			}
		}
		
		if( mEa002_01_Sprite != null )
		{	// デパート02トマト
			if( inIsHide )
			{
				mEa002_01_Sprite.Hide(inIsHide);
				mEa002_01_Sprite.gameObject.active = !inIsHide;
			}
			else
			{
				mEa002_01_Sprite.gameObject.active = !inIsHide;
				mEa002_01_Sprite.Hide(inIsHide);
			}
		}
		
		if( mEa002_02_Sprite != null )
		{	// デパート02チラシ
			if( inIsHide )
			{
				mEa002_02_Sprite.Hide(inIsHide);
				mEa002_02_Sprite.gameObject.active = !inIsHide;
			}
			else
			{
				mEa002_02_Sprite.gameObject.active = !inIsHide;
				mEa002_02_Sprite.Hide(inIsHide);
			}
		}
		
		if( mCe003_Sprite != null )
		{
			if( inIsHide )
			{
				mCe003_Sprite.Hide(inIsHide);
				mCe003_Sprite.gameObject.active = !inIsHide;
			}
			else
			{
				mCe003_Sprite.gameObject.active = !inIsHide;
				mCe003_Sprite.Hide(inIsHide);
			}
		}

		// While this is true, State_Main stops advancing the we001 and ea002 cycles.
		mIsScan = inIsHide;
	}

	// スキャンモードで作られている場合は表示消す処理はしない

	public void AllHide( bool inIsHide )
	{
		// Does nothing unless isScanMapHide is set; otherwise only the part sprites are toggled.
		if( !Global.GetFieldParam().isScanMapHide )
		{
			return;
        }

		// 中身を表示
		for( int i = 0; i < mPartsNum; i ++ )
		{
			mSprite[i].Hide(inIsHide);
		}
	}


	void Piranha_Entry_All()
	{
		// Fish exist only on FldMap 41 (ex004).
		if (Global.GetFieldParam().FldMap != 41)
		{
			return;
		}
		

		piranha = new Piranha[PIRANHA_MAX];
		for( int i = 0;i < PIRANHA_MAX;i ++ )
		{
			piranha[i] = new Piranha( i );
		}
	}

	/// <summary>
	/// Returns at once when no fish were built.
	/// </summary>
	void Piranha_Term_All()
	{
		if( piranha == null )
		{
			return;
		}


		for( int i = 0;i < PIRANHA_MAX;i ++ )
		{
			piranha[i].Term();
			piranha[i] = null;
		}
		piranha = null;
	}


	void Piranha_Update_All()
	{
        // Updates all 64 fish; piranha is filled by Piranha_Entry_All whenever FldMap is 41.
        if (Global.GetFieldParam().FldMap != 41)
        {
			return;
        }

		// 全更新
		for( int i = 0;i < PIRANHA_MAX;i ++ )
		{
			piranha[i].Update();
		}
	}

	/*------------------------------------------------------------------------------
	タイトル   :飛び跳ねるさかな の当たり判定座標(x,y)
	引数       :inPos		判定する座標
	戻り値     :Boolean		当たってる - true
					当たってない - false
	------------------------------------------------------------------------------*/
	bool TaskFldPiranha_isHit( Piranha inPiranha,Vector2 inPos )
	{
		float	ug;

		bool	isHit=false;

		// Square hit box 96 field pixels across (48 on each side), centred on the fish; points
		// exactly on the edge do not count.
		if(inPiranha.mDispPos.x - 96/2 < inPos.x && inPos.x < inPiranha.mDispPos.x + 96/2 &&
		   inPiranha.mDispPos.y - 96/2 < inPos.y && inPos.y < inPiranha.mDispPos.y + 96/2)
		{	// 当たってる
			isHit = true;
		}

		return isHit;
	}


	public bool Seq_Fld_isPiranhaHit( int index,Vector2 inPos )
	{
		int	st;
		int ed;

		// Fish 0–31 are checked only against 0–31 and fish 32–63 only against 32–63, and each fish
		// skips itself.
		if( index < 32 )
		{
			st = 0;
			ed = 32;
		}
		else
		{
			st = 32;
			ed = PIRANHA_MAX;
		}

		for( int i = st; i < ed; i ++ )
		{
			// 自分自身は除外
			if( ( i != index )&&( TaskFldPiranha_isHit( piranha[i], inPos ) ) )
			{	// 当たってます
				return true;
			}
		}

		return false;
	}


	void River_Entry()
	{
		// The river on FldMap 39 replaces parts 1 to 8, which are hidden, with eight strips built
		// from FieldMapObjParam sizes, UV rectangles, positions and depths.
		if( Global.GetFieldParam().FldMap != 39 )
		{
			return;
		}

		// 通常のを消す
		for( int i = 1; i < 9; i ++ )
		{
			mSprite[i].Hide( true );
		}

        // Create sprite data every time
        // スプライトデータを毎回インスタンス生成
        mRiverSprite = new Sprite[RIVER_MAX];
        mRiverTex = new Texture[RIVER_MAX];
        mRiverMat = new Material[RIVER_MAX];
        mRiverUVs = new Rect[RIVER_MAX];

        String[] riverTex = new String[] {
            "ex002fu_001",
            "ex002fu_002",
            "ex002fu_003",
            "ex002fu_004",
            "ex002fu_005",
            "ex002fu_006",
            "ex002fu_007",
            "ex002fu_008",
        };

        for (int i = 0; i < RIVER_MAX; i++)
        {
            // Each strip gets its own copy of the alpha material, so textures and UVs can differ
            // per strip.
            mRiverMat[i] = new Material(Resources.Load("Materials/BG/BGAlphaMaterial") as Material);
            
            mRiverTex[i] = (Texture)Resources.Load("Textures/BG/Field/" + riverTex[i] , typeof(Texture));
            mRiverMat[i].mainTexture = mRiverTex[i];

            // スプライトの大きさは（縦、横）を指定してSetup
			mRiverSprite[i] = Sprite.Create("RiverSprite" + i, Vector3.zero);
            // Sizes are converted from pixels to world units, and the anchor is bottom-left.
            mRiverSprite[i].Setup( CalcCamera.PixelSizeToWorldSize(FieldMapObjParam.cRiverSize[i].x), CalcCamera.PixelSizeToWorldSize(FieldMapObjParam.cRiverSize[i].y), Vector2.zero, FieldMapObjParam.cRiverUV[i], mRiverMat[i]);
            mRiverSprite[i].CalcCamera = CalcCamera.GetCamera;
            mRiverSprite[i].anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT;
			mRiverSprite[i].Hide(false);

            // Depth follows the parts' rule of pri × −10.
            mRiverSprite[i].transform.position = FieldManager.FieldToWorldPos( FieldMapObjParam.cRiverPos[i], FieldMapObjParam.cRiverPri[i] * (-10.0f));
            // Starting UV rectangle, kept so River_Update can shift it each frame.
            mRiverUVs[i] = mRiverSprite[i].GetUVs();
        }

	}

	void River_Setup2()
	{
		if( Global.GetFieldParam().FldMap != 39 )
		{
			return;
		}
        // Overwrites each strip's corners with the pixel positions in
        // FieldMapObjParam.cRiverVertices, then refreshes the mesh and its UVs.
        for (int i = 0; i < RIVER_MAX; i++)
        {
			// 頂点位置の変更
            Vector3[] pVertex = mRiverSprite[i].GetVertices();
            for (int j = 0; j < 4; j++)
            {
                pVertex[j].x = CalcCamera.PixelSizeToWorldSize(FieldMapObjParam.cRiverVertices[i][j].x);
                pVertex[j].y = CalcCamera.PixelSizeToWorldSize(FieldMapObjParam.cRiverVertices[i][j].y);
            }

            mRiverSprite[i].spriteMesh.UpdateVerts();

			// Redraw with adjusted UV
			// 修正した UV に合わせて再描画
			mRiverSprite[i].UpdateUVs();
        }
	}


	void River_Update()
	{
		if( Global.GetFieldParam().FldMap != 39 )
		{
			return;
		}

		for(int i = 0; i < RIVER_MAX; i++)
		{
			// Both edges move by the same speed × deltaTime, so the rectangle keeps its height and
			// the texture scrolls vertically at that rate per second.
			mRiverUVs[i].yMin += FieldMapObjParam.cRiverUVSpeed[i]*Time.deltaTime;
			mRiverUVs[i].yMax += FieldMapObjParam.cRiverUVSpeed[i]*Time.deltaTime;

			mRiverSprite[i].SetUVs(mRiverUVs[i]);
		}
	}

	void River_Term()
	{
        if (mRiverSprite == null)
        {
			return;
        }

        // Destroys each strip and drops its texture and material references.
        for (int i = 0; i < RIVER_MAX; i++)
        {
			// スプライトオブジェクトを削除する
			GameObject.Destroy(mRiverSprite[i].gameObject);
			mRiverSprite[i] = null;
			mRiverTex[i] = null;
			mRiverMat[i].mainTexture = null;
			mRiverMat[i] = null;
		}
        mRiverSprite = null;
        mRiverMat = null;
        mRiverTex = null;
	}


	void FishTank_Entry()
	{
		// Tanks use a 1.5 scale: tank 0 at (0, 441) and tank 1 at (813, 441) are 78 by 469 pixels
		// before scaling, and tank 2 at (288, 873) is 238 by 139.
		if( Global.GetFieldParam().FldMap != 41 )
		{
			return;
		}

        // Create sprite data every time
        // スプライトデータを毎回インスタンス生成
        mFishTankSprite = new Sprite[FISHTANK_MAX];
        mFishTankTex = new Texture[FISHTANK_MAX];
        mFishTankMat = new Material[FISHTANK_MAX];
        mFishTankUVs = new Rect[FISHTANK_MAX];

		Vector2[] fishTankSize = new Vector2[]
		{
			new Vector2( 78,469),
			new Vector2( 78,469),
			new Vector2(238,139)
		};
		Vector2[] fishTankPos = new Vector2[]
		{
			new Vector2(   0,441),
			new Vector2( 813,441),
			new Vector2( 288,873)
		};

        String[] fishTankTex = new String[] {
            "ex004fu_014",
            "ex004fu_015",
            "ex004fu_016",
        };
		float[] fishTankPri = new float[]
		{
			0.67f,
			0.67f,
			-0.87f
		};
        for (int i = 0; i < FISHTANK_MAX; i++)
        {
            mFishTankMat[i] = new Material(Resources.Load("Materials/BG/BGAlphaMaterial") as Material);
            
            mFishTankTex[i] = (Texture)Resources.Load("Textures/BG/Field/" + fishTankTex[i] , typeof(Texture));
            mFishTankMat[i].mainTexture = mFishTankTex[i];

            // スプライトの大きさは（縦、横）を指定してSetup
			mFishTankSprite[i] = Sprite.Create("FishTankSprite" + i, Vector3.zero);
            mFishTankSprite[i].Setup( CalcCamera.PixelSizeToWorldSize(fishTankSize[i].x*1.5f), CalcCamera.PixelSizeToWorldSize(fishTankSize[i].y*1.5f), Vector2.zero, new Vector2( 256,128 ), mFishTankMat[i]);
            mFishTankSprite[i].CalcCamera = CalcCamera.GetCamera;
            mFishTankSprite[i].anchor = SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT;
			mFishTankSprite[i].Hide(false);

            // Depth is pri × −10, so tanks 0 and 1 get −6.7 and tank 2 gets 8.7.
            mFishTankSprite[i].transform.position = FieldManager.FieldToWorldPos( fishTankPos[ i ], fishTankPri[i] * (-10.0f));
            mFishTankUVs[i] = mFishTankSprite[i].GetUVs();
        }

	}

	void FishTank_Setup2()
	{
		if( Global.GetFieldParam().FldMap != 41 )
		{
			return;
		}
        for (int i = 0; i < FISHTANK_MAX; i++)
        {
            Vector3[] pVertex = mFishTankSprite[i].GetVertices();
            for (int j = 0; j < 4; j++)
            {
                // Corners are scaled by 1.5 before conversion; tank 0's (78, 154) becomes (117,
                // 231) pixels.
                pVertex[j].x = CalcCamera.PixelSizeToWorldSize(cFishTankVertices[i][j].x*1.5f);
                pVertex[j].y = CalcCamera.PixelSizeToWorldSize(cFishTankVertices[i][j].y*1.5f);
            }
            mFishTankSprite[i].spriteMesh.UpdateVerts();
		}
	}

	void FishTank_Update()
	{
		if( Global.GetFieldParam().FldMap != 41 )
		{
			return;
		}
		for(int i = 0; i < FISHTANK_MAX; i++)
		{
			// All tanks scroll vertically by 0.2 UV units per second.
			mFishTankUVs[i].yMin += 0.2f*Time.deltaTime;
			mFishTankUVs[i].yMax += 0.2f*Time.deltaTime;

			mFishTankSprite[i].SetUVs(mFishTankUVs[i]);
		}
	}

	void FishTank_Term()
	{
        if (mFishTankSprite == null)
        {
			return;
        }

        // Destroys each tank sprite and drops its texture and material references.
        for (int i = 0; i < FISHTANK_MAX; i++)
        {
			// スプライトオブジェクトを削除する
			GameObject.Destroy(mFishTankSprite[i].gameObject);
			mFishTankSprite[i] = null;
			mFishTankTex[i] = null;
			mFishTankMat[i].mainTexture = null;
			mFishTankMat[i] = null;
		}
        mFishTankSprite = null;
        mFishTankMat = null;
        mFishTankTex = null;
	}

	//============================================================
	//! その他処理
	//============================================================
	//アニメさせたいエレベーターのインデックスと上下どっちかを渡す
	public void AnimElevator(int inIdx)
	{
        // Starts the door animation of elevator inIdx; on FldMap 36 index 1 is ignored. The left
        // door is part inIdx × 2 + add, and the right door is the next part.
        if (inIdx == 1 && Global.GetFieldParam().FldMap == 36)
        {	// 下りの無いエレベーターで下りが指定されている
            return;
		}

		mIsAnimElevator = true;
		mElevatorIdx = inIdx;

		int add = 10;
		// add is 9 on FldMap 25 or lower and on 36, otherwise 10. Example: index 1 on FldMap 30
		// uses parts 12 and 13, and index 0 on FldMap 24 uses parts 9 and 10.
		if( ( Global.GetFieldParam().FldMap <= 25 )||
			( Global.GetFieldParam().FldMap == 36 )	)
		{	// キツキツエレベータは一個少なくする
			add = 9;
		}

		mElevatorAnimIdx = (inIdx*2)+add;
		mElevatorTimer = 0;

		// Door positions at the start; LoopElevator offsets from these rather than from the
		// current position.
		mElevatorLeftPos = mSprite[mElevatorAnimIdx].transform.position;
		mElevatorRightPos = mSprite[mElevatorAnimIdx+1].transform.position;
	}

	void LoopElevator()
	{
		if(!mIsAnimElevator)
		{
			return;
		}

		// Runs while mIsAnimElevator is set and ends once the timer passes cElevatorWait.
		mElevatorTimer += Time.deltaTime;
		if(mElevatorTimer>cElevatorWait)
		{
			mIsAnimElevator = false;
			return;
		}

		Vector3 l,r;
		l = mElevatorLeftPos;
		r = mElevatorRightPos;


		// 左右の開き幅
		float wid = 90;
		if( mElevatorIdx == 1 )
		{	// エレベーターインデックスが１はキツキツエレベータなので、少し開くようにする
			wid = 130;
		}

		// 上下情報で振り分ける。
		float e = mElevatorTimer/cElevatorWait;
		e *= wid;
		if( mElevatorIdx == 2 )
		{
			l.x += CalcCamera.PixelSizeToWorldSize(e);
			r.x -= CalcCamera.PixelSizeToWorldSize(e);
		}
		else
		{
			l.x -= CalcCamera.PixelSizeToWorldSize(e);
			r.x += CalcCamera.PixelSizeToWorldSize(e);
		}

		mSprite[mElevatorAnimIdx].transform.position = l;
		mSprite[mElevatorAnimIdx+1].transform.position = r;

		// ドアに合わせて横のガラスを、開く速度に合わせて広げる処理
		// 横ガラス広げ処理、開く幅に合わせて速度UP
		if(mElevatorIdx == 0)
		{
			// Also shifts vertices 1 and 2 of each door by a fixed rate per second in world units
			// (22 for index 0, 40 for index 1, 17 otherwise), added to the current vertex array
			// each frame.
			Vector3[] verts = mSprite[mElevatorAnimIdx].GetVertices();
			verts[1].x -= 22 * Time.deltaTime;
			verts[2].x -= 22 * Time.deltaTime;
			verts = mSprite[mElevatorAnimIdx+1].GetVertices();
			verts[1].x += 22 * Time.deltaTime;
			verts[2].x += 22 * Time.deltaTime;
		}
		else
		if(mElevatorIdx == 1)
		{
			Vector3[] verts = mSprite[mElevatorAnimIdx].GetVertices();
			verts[1].x -= 40 * Time.deltaTime;
			verts[2].x -= 40 * Time.deltaTime;
			verts = mSprite[mElevatorAnimIdx+1].GetVertices();
			verts[1].x += 40 * Time.deltaTime;
			verts[2].x += 40 * Time.deltaTime;
		}
		else
		{
			Vector3[] verts = mSprite[mElevatorAnimIdx+1].GetVertices();
			verts[1].x -= 17 * Time.deltaTime;
			verts[2].x -= 17 * Time.deltaTime;
			verts = mSprite[mElevatorAnimIdx].GetVertices();
			verts[1].x += 17 * Time.deltaTime;
			verts[2].x += 17 * Time.deltaTime;
		}
		// Pushes the edited vertices to both door meshes.
		mSprite[mElevatorAnimIdx].spriteMesh.UpdateVerts();
		mSprite[mElevatorAnimIdx+1].spriteMesh.UpdateVerts();
	}

	public bool IsEndAnimElevator()
	{
		// True when no door animation is running.
		return (!mIsAnimElevator) ;
	}


	//############################################################
	//! 電車
	//############################################################
	public void Train_ea001_Entry()
	{
		if( Global.GetFieldParam().FldMap != 14 )
		{
			return;
		}

		mTrainState[0] = mTrainState[1] = 0;

		mTrainMgr = new TrainMgr[2];

		mTrainMgr[0] = new TrainMgr( "Prefabs/BG/BG_Field/ea001fu", 8, 6.5f, -1, new Vector2(-672.5f, 345.5f), new Vector2(2770f, 105f), 0.045f , 4.305f , 340f, 500.0f);
		mTrainMgr[1] = new TrainMgr( "Prefabs/BG/BG_Field/ea001fu", 8, 6.6f,  1, new Vector2(-422f, 365.5f), new Vector2(1770f, 155f), 0.001f , 3.4f , 340f, 500.0f);

		mTrainTime[0] = 40.0f;
		mTrainTime[1] = 20.0f;
	}

	public void Train_ea001_Update()
	{
		if( Global.GetFieldParam().FldMap != 14 )
		{
			return;
		}

		for( int i = 0; i < 2; i ++ )
		{
			// Per line: state 0 counts down and starts the run when the timer goes negative; state
			// 1 waits for the manager to go idle, then resets the wait to 40 seconds.
			switch( mTrainState[i] )
			{
			case 0:
				mTrainTime[i] -= Time.deltaTime;
				if( mTrainTime[i] < 0 )
				{
					mTrainTime[i] = 0;
					mTrainState[i] = 1;
					mTrainMgr[i].Start();
				}
				break;
			case 1:
				if( mTrainMgr[i].IsIdle() )
				{
					if( i == 0 )
					{
						mTrainTime[i] = 40.0f;
					}
					else
					{
						mTrainTime[i] = 40.0f;
					}
					mTrainState[i] = 0;
				}
				break;
			}

			// Update is called every frame in both states and returns at once while the manager is
			// idle.
			mTrainMgr[i].Update();
		}
	}
	
	public void Train_ea001_Term()
	{
        // Also releases FldMap 13's lines, because both maps store their managers in mTrainMgr.
        if (mTrainMgr == null)
        {
			return;
        }

		if( mTrainMgr[0] != null )
		{
			mTrainMgr[0].Term();
			mTrainMgr[0] = null;
		}

		if( mTrainMgr[1] != null )
		{
			mTrainMgr[1].Term();
			mTrainMgr[1] = null;
		}

		mTrainMgr = null;
	}

	public void Train_no010_Entry()
	{
		// for NO.10
		if (Global.GetFieldParam().FldMap != 13)
		{
			return;
		}

		// FldMap 13 (no010) lines use fixed scales (1.5 and 1.05, the same at both ends) and
		// speeds of 200 and 280, with a car width of 65.
		mTrainState[0] = mTrainState[1] = 0;

		mTrainMgr = new TrainMgr[2];

		// インスタンス生成
		mTrainMgr[0] = new TrainMgr( "Prefabs/BG/BG_Field/no010fu", 15, 8.7f, -1, new Vector2(-790f, 984f), new Vector2(585f, 1044f), 1.5f , 1.5f , 65f, 200.0f);
		mTrainMgr[1] = new TrainMgr( "Prefabs/BG/BG_Field/no010fu", 15, 8.8f, 1, new Vector2(-690f, 994f), new Vector2(585f, 1054f), 1.05f, 1.05f, 65f, 280.0f);

		mTrainTime[0] = 1.0f;
		mTrainTime[1] = 21.0f;
	}

	public void Train_no010_Update()
	{
		if( Global.GetFieldParam().FldMap != 13 )
		{
			return;
		}

		for( int i = 0; i < 2; i ++ )
		{
			switch( mTrainState[i] )
			{
			case 0:
				mTrainTime[i] -= Time.deltaTime;
				if( mTrainTime[i] < 0 )
				{
					mTrainTime[i] = 0;
					mTrainState[i] = 1;
					mTrainMgr[i].Start();
				}
				break;
			case 1:
				if( mTrainMgr[i].IsIdle() )
				{
					if( i == 0 )
					{
						mTrainTime[i] = 50.0f;
					}
					else
					{
						mTrainTime[i] = 50.0f;
					}
					mTrainState[i] = 0;
				}
				break;
			}

			mTrainMgr[i].Update();
		}
	}
	
	public void Train_no010_Term()
	{
        // Releases the same mTrainMgr array as Train_ea001_Term; whichever is called second finds
        // it null and returns.
        if (mTrainMgr == null)
        {
			return;
        }

		if( mTrainMgr[0] != null )
		{
			mTrainMgr[0].Term();
			mTrainMgr[0] = null;
		}

		if( mTrainMgr[1] != null )
		{
			mTrainMgr[1].Term();
			mTrainMgr[1] = null;
		}

		mTrainMgr = null;
	}

}
