/*
 * Shows and animates character bust-shot sprites during events, with one reusable handle per
 * character group. A caller converts a BUSTSHOT face value to a TASK slot, takes that slot's Hdl
 * from GetHdl, and then drives it with Create, SetDst, StartXFade, SetVib and SetOut. Each frame,
 * Update first advances a small state machine and then calls Update on every handle that exists.
 * Each handle eases its position toward a target over a frame count, adds shake, and runs a
 * crossfade. OutAll followed by polling IsOutAllEnd moves everything off screen, and Term destroys
 * the sprites.
 */
using System;//#1-2
using UnityEngine;

public class EventBustShot : MonoBehaviour
{
	private StateFuncs mStateFunc;
	
	/// <summary>
	/// Each handle subtracts its own offset from the sort depth. Each time GetHdl hands out a new
	/// or reactivated handle, this counter grows by 0.01, so the first handle gets 0, the next
	/// 0.01, and so on.
	/// </summary>
	private float		mPriAdd;							//!<優先順位微調整(同じ種類のプロパティの場合、遅くに出されたものが前)
	/// <summary>
	/// The order must match MAX_TABLE in S_get_BUSTSHOT_TASK and MIN_TABLE in BustShotToAnim,
	/// because a TASK value is used as the index into both. MAX sets the size of mHdl.
	/// </summary>
	public enum TASK
	{
		HERO,
		HEROIN,
		R,
		B,
		M01,
		RA,			//&L1-5
		H01,
		H02,
		H03,
		H04,
		S,
		M02,
		H03A,
		nr,
		NPC001,
		NPC002,
		NPC003,
		NPC004,
		NPC005,
		NPC006,
		NPC007,
		NPC008,
		NPC009,
		NPC010,
		NPC011,
		NPC012,
		NPC013,
		NPC014,
		NPC015,
		MINI01,
		MINI02,
		MINI03,
		MINI04,
		MINI05,
		MINI06,		//#1-1-s
		GPC010,
		END,
		MAX,
	    
	};
 
	/// <summary>
	/// Indexed by (int)TASK. A slot stays null until GetHdl is first called for that group.
	/// </summary>
	private Hdl[] mHdl;

	/// <summary>
	/// Set in Awake, so the most recently awakened component is the one that instance returns.
	/// </summary>
	private static EventBustShot mEventBustShot = null;
	public static EventBustShot instance 
	{
		get { return mEventBustShot; }
	}

	/// <summary>
	/// Setup moves to Ready on its first state update, so setup finishes on the first frame after
	/// Start.
	/// </summary>
	void Awake() 
	{
		mEventBustShot = this;
		
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", 	State_Setup, 	State_Setup_Init ));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", 	State_Ready, 	null				 ));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main", 	State_Main, 	State_Main_Init  ));
	}
	
	void Start  () 
	{
		mPriAdd = 0.0f;
		
		mHdl = new Hdl[ (int)TASK.MAX ];
		for(int i=0;i<(int)TASK.MAX;i++)
		{
			mHdl[i] = null;
		}

		mStateFunc.SetState("Setup");
	}
	
	void Update () 
	{
		// The state machine runs before the handles, so anything a state changes is seen by the
		// handles in the same frame.
		mStateFunc.Update();
		
		for(int i=0;i<(int)TASK.MAX;i++)
		{
			if( mHdl[i] != null )
			{
				mHdl[i].Update();
			}
		}
	}
	
	//動作準備完了判定
	public bool IsSetupEnd()
	{
		// Becomes true once State_Setup has run one update and switched to Ready.
		return ( mStateFunc.GetStateName() == "Ready" ) ? true : false;

	}

	private void State_Setup_Init()
	{
	}

	private void State_Setup()
	{
		mStateFunc.SetState("Ready");
		
	}

	private void State_Ready()
	{
	
	}
	

	private void State_Main_Init()
	{

	}

	private void State_Main() 
	{
		

	}

	//ヘッドの取得
	public Hdl GetHdl( EventDef.BUSTSHOT inFace )
	{
		// A handle that is still valid keeps its old offset. A new handle, or one that IsOut has
		// invalidated, gets the current counter, so it draws in front of handles shown earlier.
		int index = (int)S_get_BUSTSHOT_TASK( inFace );
		if( mHdl[index] == null )
		{
			mHdl[index] = new Hdl( (TASK)index, mPriAdd);
			mPriAdd+=0.01f;
		}
		else
		{
			if( mHdl[index].isValid == false )
			{
				mHdl[index].ResetPriAdd( mPriAdd );
				mPriAdd+=0.01f;
			}
		}
		return mHdl[index];
	}
	
	/// <summary>
	/// Returns null if GetHdl has never been called for this slot.
	/// </summary>
	public Hdl GetHdlWithTask( TASK inTask )
	{
		return mHdl[ (int)inTask ];
	}
	
	public  TASK S_get_BUSTSHOT_TASK(EventDef.BUSTSHOT inFace)
    {
        // Each entry is the exclusive upper bound of one character group, listed in TASK order.
        // For example, a face at or above HERO_MAX but below PARTNER_MAX gives index 1, which is
        // HEROIN.
        EventDef.BUSTSHOT[] MAX_TABLE =
        {
            EventDef.BUSTSHOT.     HERO_MAX,//# 主人公 
            EventDef.BUSTSHOT.     PARTNER_MAX,//# パートナー 
            EventDef.BUSTSHOT.     r_MAX, 
            EventDef.BUSTSHOT.     b_MAX, 
            EventDef.BUSTSHOT.     m01_MAX, 
            EventDef.BUSTSHOT.     ra_MAX, 
            EventDef.BUSTSHOT.     h01_MAX, 
            EventDef.BUSTSHOT.     h02_MAX, 
            EventDef.BUSTSHOT.     h03_MAX, 
            EventDef.BUSTSHOT.     h04_MAX, 
            EventDef.BUSTSHOT.     s_MAX, 
            EventDef.BUSTSHOT.     m02_MAX, 
            EventDef.BUSTSHOT.     h03a_MAX, 
            EventDef.BUSTSHOT.     nr_MAX,//# 1 
            EventDef.BUSTSHOT.     npc_001_MAX,	//PC0002					//&H4-12-s
            EventDef.BUSTSHOT.     npc_002_MAX,	//PC0003					//&H4-12-s
            EventDef.BUSTSHOT.     npc_003_MAX,	//PC0004					//&H4-12-s
            EventDef.BUSTSHOT.     npc_004_MAX,	//PC0005					//&H4-12-s
            EventDef.BUSTSHOT.     npc_005_MAX,	//PC0006					//&H4-12-s
            EventDef.BUSTSHOT.     npc_006_MAX,	//PC0007					//&H4-12-s
            EventDef.BUSTSHOT.     npc_007_MAX,	//PC0008					//&H4-12-s
            EventDef.BUSTSHOT.     npc_008_MAX,	//PC0009					//&H4-12-s
            EventDef.BUSTSHOT.     npc_009_MAX,	//PC0010					//&H4-12-s
            EventDef.BUSTSHOT.     npc_010_MAX,	//PC0011					//&H4-12-s
            EventDef.BUSTSHOT.     npc_011_MAX,	//PC0012					//&H4-12-s
            EventDef.BUSTSHOT.     npc_012_MAX,	//PC0013					//&H4-12-s
            EventDef.BUSTSHOT.     npc_013_MAX,	//PC0014					//&H4-12-s
            EventDef.BUSTSHOT.     npc_014_MAX,	//PC0015					//&H4-12-s
            EventDef.BUSTSHOT.     npc_015_MAX,
            EventDef.BUSTSHOT.     mini_001_MAX,	//EVC0000					//&H4-15-s
            EventDef.BUSTSHOT.     mini_002_MAX,	//EVC0001					//&H4-15-s
            EventDef.BUSTSHOT.     mini_003_MAX,	//EVC0002					//&H4-15-s
            EventDef.BUSTSHOT.     mini_004_MAX,	//EVC0003					//&H4-15-s
            EventDef.BUSTSHOT.     mini_005_MAX,	//EVC0004					//&H4-15-s
            EventDef.BUSTSHOT.     mini_006_MAX,	//EVC0005					//&H4-15-s
            EventDef.BUSTSHOT.	   gpc_010_MAX,   //PC0050//#2-20-2
            EventDef.BUSTSHOT.	   shop_031_02
        };
     
        int i = 0;
        for (; i < MAX_TABLE.Length; ++i)
        {
            if (inFace < MAX_TABLE[i] )
            {
                return (TASK)i;
            }
        }
        // Reached when no bound is greater than the face, and returns the table length as the
        // TASK.
        return (TASK)i;

    }
	//全部をOUTさせる
	public void OutAll()
	{
		for(int i=0;i<(int)TASK.MAX;i++)
		{
			if( mHdl[i] != null )
			{
				if( mHdl[i].IsOut() == false )
				{
					mHdl[i].SetOut( true, true );
				}
			}
		}
	}
	//全部をOUTしたかどうか
	public bool IsOutAllEnd()
	{
		// isValid is cleared only inside Hdl.IsOut, so this can become true only after IsOut has
		// been called again once the exit move has stopped, for example by calling OutAll again.
		bool ret = true;
		for(int i=0;i<(int)TASK.MAX;i++)
		{
			if( mHdl[i] != null )
			{
				if( mHdl[i].isValid == true )
				{
					ret = false;
				}
			}
		}
		return ret;

	}
	
	//終了
	public void Term()
	{
		for(int i=0;i<(int)TASK.MAX;i++)
		{
			if( mHdl[i] != null )
			{
				mHdl[i].Term();
			}
		}
	}

	/// <summary>
	/// One character's sprite. Positions are kept in field coordinates (design width 960) and
	/// converted to world space every frame.
	/// </summary>
	public class Hdl
	{
		/// <summary>
		/// Indexed by (int)TASK to choose the prefab that the constructor loads from
		/// Prefabs/Event/.
		/// </summary>
		private readonly string[] prefName = 
		{
			"EVE_PC0",
			"EVE_PC1",
			"EVE_PC2",
			"EVE_PC3",
			"EVE_EVC06",
			
			"EVE_EVC00",
			"EVE_EVC01",
			"EVE_EVC02",
			"EVE_EVC03",
			"EVE_EVC04",
			"EVE_EVC05",
			"EVE_EVC07",
			"EVE_EVC08",
			"EVE_EVC09",
			"EVE_NPC01",
			"EVE_NPC02",
			"EVE_NPC03",
			"EVE_NPC04",
			"EVE_NPC05",
			"EVE_NPC06",
			"EVE_NPC07",
			"EVE_NPC08",
			"EVE_NPC09",
			"EVE_NPC10",
			"EVE_NPC11",
			"EVE_NPC12",
			"EVE_NPC13",
			"EVE_NPC14",
			"EVE_NPC15",
			"EVE_GPC01",
			"EVE_GPC02",
			"EVE_GPC03",
			"EVE_GPC04",
			"EVE_GPC05",
			"EVE_GPC06",
			"EVE_GPC10" 
		};
		
		/// <summary>
		/// Set to true by Create and to false only when IsOut reports a finished exit.
		/// </summary>
		public bool	 isValid{get;private set;}
		public float GetDispX()
		{
			return mDispX;
		}

		private string TASKToObjName( TASK inTask )
		{
			return prefName[ (int)inTask ];
		}

		/// <summary>
		/// After this, Update returns at once because mSprite is null.
		/// </summary>
		public void Term()
		{
			if( mSprite != null )
			{
				GameObject.Destroy ( mSprite.gameObject );
				mSprite = null;
			}
		}
		private TASK		mTask;
		private PackedSprite	mSprite;
		private EventDef.BUSTSHOT	mBustShot;
		/// <summary>
		/// The sprite is instantiated immediately, but the handle stays invalid and the sprite
		/// keeps its prefab state until Create is called.
		/// </summary>
		public Hdl( TASK inTask, float inPriAdd )
		{
			mTask = inTask;
			isValid = false;
			
			mDispX 	= 0.0f;
			mDstY	= 0.0f;
			mStartX = 0.0f;
			mGoalX = 0.0f;
			mDispY 	= 0.0f;
			mDstY	= 0.0f;
			mCnt 	= 0;
			mIsFlip = false;
			
			mXFadeState = 0;
			mIsOutSuicide = false;
			mIsShake = false;
			mShakeCnt = 0;
			mShakeX = mShakeY = 0.0f;
			
			mIsToOut = false;
			
			mPriAdd = inPriAdd;
			
			mSprite = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource( "Prefabs/Event/" + TASKToObjName( inTask ) ),
				Vector3.zero,
				Quaternion.identity
			) as PackedSprite;
			
			//画角の違いで画面表示の位置が合わない問題回避
			//モード切替等で画角が変わった際にStart()は呼ばれないので、
			//ここでCamera取得コード仕込んでおくことで対処
			mSprite.CalcCamera = CalcCamera.GetCamera;
		}
		
		/// <summary>
		/// X values from -1021 to -1011 are screen slots translated by PosX2X, and all other X
		/// values are raw coordinates. The sprite slides from the source to the destination over
		/// inSpeed frames. The vertical target equals the start, so there is no vertical movement.
		/// For example, with inSrcX -1016 (x 480) and a camera 960 pixels wide, 480 is not less
		/// than 480, so the sprite is not flipped.
		/// </summary>
		public void Create(int inFace, int inSpeed, int inSrcX, int inSrcY, int inDstX, int inDstY)
		{
			isValid = true;
			mIsToOut = false;
			mCnt = inSpeed;
			
			Vector2 srcPos = new Vector2();
			srcPos.x = PosX2X( inSrcX );
			
			Rect Rect1 = EventCamera.instance.cameraObject.pixelRect;
			if( srcPos.x < Rect1.width / 2.0f )
			{
				mIsFlip = true;
			}
			else
			{
				mIsFlip = false;
			}
			srcPos.y = PosY2Y( inSrcY ) + 192.0f; //座標補正
			
			mStartX = srcPos.x;
			mGoalX = PosX2X( inDstX );
			mDispX = mStartX;
			mDstX = mGoalX;
			mDispY = srcPos.y;
			mDstY = mDispY;
			
			mXFadeState = 0;
			mIsOutSuicide = false;
			mWgt = EventDef.SORT.FLD_BUSTSHOT_NORMAL;
			mIsShake = false;
			mShakeCnt = 0;
			mShakeX = mShakeY = 0.0f;
			
			int animId = BustShotToAnim( inFace );
			mSprite.PlayAnim(animId);
			mSprite.Hide(false);
			// The depth is the sort weight minus this handle's offset, so a larger mPriAdd places
			// the sprite in front.
			mSprite.transform.position = EventUtility.FieldToWorldPos(srcPos, EventUtility.WgtToPri( mWgt ) - mPriAdd);
			mSprite.transform.eulerAngles = new Vector3(0,(( mIsFlip == false ) ? 0 : 180),0);
		}
		
		/// <summary>
		/// Fade-out frames, wait frames, and fade-in frames for StartXFade. SetOut and SetVib also
		/// use 20 as a move length.
		/// </summary>
		private const int cXFadeOutCnt = 20;
		private const int cXFadeWaitCnt = 3;
		private const int cXFadeInCnt = 12;
		/// <summary>
		/// Only the alpha channel changes during a crossfade.
		/// </summary>
		Color mXFadeColor 	= new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
		/// <summary>
		/// mDispX is the current x and mDstX is the x being eased toward. mStartX and mGoalX are
		/// the endpoints that IsOut compares and DispOpposite mirrors.
		/// </summary>
		private float mDispX;
		private float mDstX;
		private float mStartX;
		private float mGoalX;

		private float mDispY;
		private float mDstY;
		
		/// <summary>
		/// Frames left in the current move. Zero means stopped, and shake runs only while this is
		/// nonzero.
		/// </summary>
		private int mCnt;

		private bool mIsFlip;
		/// <summary>
		/// 0 means idle, 1 fading out, 2 waiting, 3 fading in, and 4 finished until isXFadeEnd
		/// resets it to 0.
		/// </summary>
		private int mXFadeState;
		private int mXFadeCnt;
		private int mXFadeNewAnm;
		private bool mIsOutSuicide;
		
		private EventDef.SORT mWgt;
		
		private bool mIsShake;
		private int mShakeCnt;
		private float mShakeX, mShakeY;
		
		private bool mIsToOut;
		
		private float mPriAdd;

		/// <summary>
		/// Each MIN_TABLE entry is the first face of a group, which is the previous group's MAX.
		/// The animation id is the face's offset within this handle's own group, so a face from
		/// another group gives an id outside that group's range.
		/// </summary>
		private int BustShotToAnim(int inFace)
		{
		    EventDef.BUSTSHOT[] MIN_TABLE =
		    {
		        EventDef.BUSTSHOT.g_001a,
		        EventDef.BUSTSHOT.     HERO_MAX,
		        EventDef.BUSTSHOT.     PARTNER_MAX,
		        EventDef.BUSTSHOT.     r_MAX, 
		        EventDef.BUSTSHOT.     b_MAX, 
		        EventDef.BUSTSHOT.     m01_MAX, 
		        EventDef.BUSTSHOT.     ra_MAX, 
		        EventDef.BUSTSHOT.     h01_MAX, 
		        EventDef.BUSTSHOT.     h02_MAX, 
		        EventDef.BUSTSHOT.     h03_MAX, 
		        EventDef.BUSTSHOT.     h04_MAX, 
		        EventDef.BUSTSHOT.     s_MAX, 
		        EventDef.BUSTSHOT.     m02_MAX, 
		        EventDef.BUSTSHOT.     h03a_MAX, 
		        EventDef.BUSTSHOT.     nr_MAX, 
		        EventDef.BUSTSHOT.     npc_001_MAX,
		        EventDef.BUSTSHOT.     npc_002_MAX,
		        EventDef.BUSTSHOT.     npc_003_MAX,
		        EventDef.BUSTSHOT.     npc_004_MAX,
		        EventDef.BUSTSHOT.     npc_005_MAX,
		        EventDef.BUSTSHOT.     npc_006_MAX,
		        EventDef.BUSTSHOT.     npc_007_MAX,
		        EventDef.BUSTSHOT.     npc_008_MAX,
		        EventDef.BUSTSHOT.     npc_009_MAX,
		        EventDef.BUSTSHOT.     npc_010_MAX,
		        EventDef.BUSTSHOT.     npc_011_MAX,
		        EventDef.BUSTSHOT.     npc_012_MAX,
		        EventDef.BUSTSHOT.     npc_013_MAX,
		        EventDef.BUSTSHOT.     npc_014_MAX,
		        EventDef.BUSTSHOT.     npc_015_MAX,
		        EventDef.BUSTSHOT.     mini_001_MAX,
		        EventDef.BUSTSHOT.     mini_002_MAX,
		        EventDef.BUSTSHOT.     mini_003_MAX,
		        EventDef.BUSTSHOT.     mini_004_MAX,
		        EventDef.BUSTSHOT.     mini_005_MAX,
		        EventDef.BUSTSHOT.     mini_006_MAX,
		        EventDef.BUSTSHOT.	   gpc_010_MAX   //#2-20-2
		    };
		    
		    // For example, a handle of task B (index 3) given face r_MAX + 2 plays animation 2.
		    return inFace - (int)MIN_TABLE[ (int)mTask ];

		}
		
		
		/// <summary>
		/// Switches the frame at once, without the crossfade that StartXFade gives.
		/// </summary>
		public void Change(EventDef.BUSTSHOT inFace, int inBGPri)
		{
			int animId = BustShotToAnim( (int)inFace );
			mSprite.PlayAnim(animId);
		}
		
		public void SetXFadeEnd()
		{
		}
		
		/// <summary>
		/// Only the target changes. mStartX and mGoalX are left alone, so IsOut and DispOpposite
		/// still use the values from Create.
		/// </summary>
		public void SetDst(int inDstX, int inDstY, int inSpeed)
		{
			mDstX = PosX2X(inDstX);
			mDstY = PosY2Y( inDstY ) + 192.0f; //座標補正
			mCnt = inSpeed;
		}
		
		const int    STD_WIDTH  = 960;			//!<設計上の画面幅(X座標)
		/// <summary>
		/// The first of 11 consecutive slot codes that PosX2X translates.
		/// </summary>
		const int	   LTLT_SHT_X = -1021 ;

		/// <summary>
		/// Codes -1021 to -1011 map to the table. -1021 maps to -360 (off screen to the left),
		/// -1016 to 480 (center), and -1011 to 1320 (off screen to the right). Any other value is
		/// returned unchanged as a coordinate.
		/// </summary>
		public static float PosX2X(int inPosX)
		{
			float[] POSTBL = 
			{
				-360,
				0,
				90,
				170,
				330,
				480,
				630,
				790,
				870,
				960,
				1320
			};
			
			if(LTLT_SHT_X <= inPosX && inPosX < LTLT_SHT_X+11)
			{
				return POSTBL[ inPosX-LTLT_SHT_X ];
			}
			return inPosX;
		}
		
        /// <summary>
        /// Y is an offset from the camera: pixel height times orthographic size divided by pixel
        /// width, minus 360. For example, with a 960x640 viewport and size 480, Y is 320 - 360 =
        /// -40, so code -1009 gives 170 - 40 + 22 = 152.
        /// </summary>
        float PosY2Y(int inPosY)
        {
            float Percent1 = EventCamera.instance.cameraObject.orthographicSize;
            Rect Rect1 = EventCamera.instance.cameraObject.pixelRect;
            float Y = Rect1.height * Percent1 / Rect1.width;
            Y = Y - 360.0f;

            float[] POSTBL = 
            {
                    80, //-1010
                    170,
                    300 // -1007
            };
            
            int Begin = -1010;
            int End = -1007;
            
            // End is exclusive, so only -1010 to -1008 use the table, and -1007 is treated as a
            // raw coordinate.
            if (inPosY < Begin || inPosY >= End)
            {
                return inPosY + Y + 22;
            }
            return POSTBL[inPosY - Begin] + Y + 22;
        }
		
		public void Flip()
		{
			mIsFlip = !mIsFlip;
			mSprite.transform.eulerAngles = new Vector3(0,(( mIsFlip == false ) ? 0 : 180),0);
		}
		
		
		/// <summary>
		/// Each frame runs in order: ease the position, write the transform, add shake on top, then
		/// advance the crossfade.
		/// </summary>
		public void Update()
		{
			if(mSprite == null)
			{
				return;
			}
			
			if( 0<mCnt)
			{
				if(EventManager.instance.isEventSkip())
				{
					// Forcing the count to 1 makes this the last step of the move, because the
					// decrement below brings it to 0.
					mCnt=1;
				}
				
				mDispX = EventUtility.SMOOTH_cnt2(mDispX, mDstX, mCnt);
				mDispY = EventUtility.SMOOTH_cnt2(mDispY, mDstY, mCnt);
				mCnt--;
				
				
			}
			Vector2 dispPos = new Vector2(mDispX, mDispY );
			
			
			// The base position is rewritten every frame, so the shake offset added below never
			// builds up.
			mSprite.transform.position = EventUtility.FieldToWorldPos(dispPos, EventUtility.WgtToPri( mWgt ) - mPriAdd);
	
			// A new offset is drawn every second frame. The int overload of Random.Range returns
			// -4 to 3, and scaling by 720/192 = 3.75 gives field offsets from -15 to 11.25.
			if( mCnt != 0 && mIsShake == true )
			{
				mShakeCnt++;
				if( (mShakeCnt % 2) == 0 )
				{
					mShakeX = UnityEngine.Random.Range(-4,4);
					mShakeY = UnityEngine.Random.Range(-4,4);
				}
				Vector3 pos = mSprite.transform.position;
				Vector3 tmp = EventUtility.FieldToWorldPos( new Vector2( mShakeX * ( 720.0f / 192.0f ), mShakeY * ( 720.0f / 192.0f )),0 );
				mSprite.transform.position = pos + tmp;
			}
			else
			{
				// Shake is cleared once the move count reaches 0, so SetVib on a stopped sprite
				// shakes for up to 20 frames.
				mIsShake = false;
			}			
			if( mXFadeState != 0 )
			{
				mXFadeCnt--;
				if(mXFadeCnt<0)
				{
					mXFadeCnt=0;
				}
			
				switch(mXFadeState)
				{
				// The count is decremented before alpha is computed, so the first frame shows
				// 19/20 = 0.95 and alpha reaches 0 on the twentieth frame.
				case 1:
					mXFadeColor.a = ((float)mXFadeCnt/cXFadeOutCnt);
					mSprite.SetColor(mXFadeColor);
					
					if(mXFadeCnt==0)
					{
						mXFadeCnt = cXFadeWaitCnt;
						mXFadeState=2;
					}
					break;
				// The new frame is swapped in only while the sprite is fully transparent, after
				// the wait.
				case 2:
					if(mXFadeCnt==0)
					{
						mSprite.PlayAnim( mXFadeNewAnm );
						
						mXFadeCnt = cXFadeInCnt;
						mXFadeState=3;
					}
					break;
				case 3:
					// Starting at 12 and decremented first, alpha goes from 1 - 11/20 = 0.45 up to
					// 1.0, and then the state is marked finished.
					mXFadeColor.a = 1.0f - ((float)mXFadeCnt/cXFadeOutCnt);
					mSprite.SetColor(mXFadeColor);
					
					if(mXFadeCnt==0)
					{
						mXFadeState=4;
					}
					break;
				case 4:
					break;
				}
			}
			
			if( mIsOutSuicide == true )
			{
			}
			
		}
		
		/// <summary>
		/// Calls made while an exit is already in progress are ignored. With inIsNotFlip true, a
		/// sprite at x 480 or more leaves to the right (code -1011, x 1320) and otherwise to the
		/// left (-360). With false, the directions are reversed.
		/// </summary>
		public void SetOut(bool inIsNotFlip, bool inIsOutSuicide)
		{
			if(mIsToOut){return;}
			mIsToOut = true;
			
			int outDst;
			if(inIsNotFlip)
			{
				if(480<= mDispX )
				{
					outDst = -1011;
				}
				else
				{
					outDst = -1021;
				}
			}
			else
			{
				if(480>mDispX )
				{
					outDst = -1011;
				}
				else
				{
					outDst = -1021;
				}
			}

			mDstX = PosX2X(outDst);
			// Setting the start to the same exit x is what lets IsOut report completion once the
			// count reaches 0.
			mStartX = PosX2X(outDst);
			// A sprite interrupted with 5 frames left gets 15, a stopped one gets 20, and one with
			// more than 19 frames left is clamped to 1.
			mCnt = cXFadeOutCnt - mCnt;
			if(mCnt<1)
			{
				mCnt = 1;
			}
		}
		
		public bool IsOut()
		{
			// Both x values are truncated to int before comparing. After a normal Create with
			// different source and destination they differ, so this stays false until SetOut has
			// run.
			if(0 == mCnt && (int)mDstX == (int)mStartX)
			{
				mIsToOut = false;
				isValid = false;
				mSprite.Hide(true);
				return true;
			}
			return false;
		}
		
		public bool isStop()
		{
			if(0 == mCnt)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// The shake continues only while mCnt is nonzero, so a stopped sprite is given a 20-frame
		/// count to shake through.
		/// </summary>
		public void SetVib()
		{
			mIsShake = true;
			mShakeCnt = 0;
			if(mCnt == 0) // もし停止している場合
			{
				mCnt = cXFadeOutCnt;
			}
		}
		
		public void SetSort(EventDef.SORT inWgt)
		{
			mWgt = inWgt;
		}
		
		/// <summary>
		/// Mirrors both endpoints around the design width, so 330 becomes 630. mDispX is unchanged,
		/// so the sprite slides to the mirrored goal over inTime frames.
		/// </summary>
		public void DispOpposite(int inTime)
		{	
			mStartX = STD_WIDTH - mStartX;
			mGoalX = STD_WIDTH - mGoalX;
			
			mDstX = mGoalX;
			mCnt = inTime;
		}
		
		public float GetX()
		{
			return mDispX;
		}
		
		public void FlipCheck()
		{
			Rect Rect1 = EventCamera.instance.cameraObject.pixelRect;

			float 	width = Rect1.width;
		   	// With the integer 480 times the width ratio, this is half the pixel width. For
		   	// example, a width of 1136 gives 568.
		   	float	mStdHalf_x = (STD_WIDTH / 2) * ( width / STD_WIDTH );
			
			if(mDispX < mStdHalf_x)
			{
				mIsFlip = true;
			}
			else
			{
				mIsFlip = false;
			}
			mSprite.transform.eulerAngles = new Vector3(0,(( mIsFlip == false ) ? 0 : 180),0);
		}
		
		public bool isXFadeEnd()
		{
			// Reading the finished state resets it to 0. This is required before StartXFade will
			// accept another fade.
			if(mXFadeState == 4) // XFADE終了している場合
			{
				mXFadeState = 0;
				return true;
			}
			return false;
		}
		
		public void StartXFade(EventDef.BUSTSHOT inBustShot, int inPri, int inSpeed)
		{
			// XFADE中は進まない
			if(mXFadeState != 0){ return; }
		
			if(inSpeed != cXFadeOutCnt)
			{
			}
			
			// XFADEの状態をセット
			mXFadeState = 1;
			
			// XFADEで変わった後の絵をセット
			mXFadeNewAnm = BustShotToAnim( (int)inBustShot );
			
			// カウントをセット
			mXFadeCnt = cXFadeOutCnt;
		}
		
		public void ResetPriAdd( float inPriAdd )
		{
			mPriAdd	= inPriAdd;
		}
	};
}
