/*
 * Runs a keyword menu as a chain of per-frame steps held in mPvProc, which Update calls each
 * frame. Entry waits 30 frames, then shows a badge near mX and waits for a tap on it. After a
 * 2-frame pause it builds a backing plate and one string plate per keyword, on the side of the
 * screen away from mX. After 20 more frames it tracks taps and moves a cursor onto the tapped
 * plate. S_Wait is the shared delay: it counts mCnt down, then hands control to mPvWaitNext. Leave
 * clears the chain and the shared cursor and plates.
 */
using UnityEngine;

public class EventKeyWordMenu : MonoBehaviour
{
    private enum ESTATE
    {
        IDLE,
        EXEC      
    }
    
    private ESTATE mState;
    
    public delegate void ExecProc();
    /// <summary>
    /// mPvProc is the step run each frame; mPvWaitNext is the step S_Wait switches to when its
    /// count reaches zero.
    /// </summary>
    private ExecProc   mPvProc;
    private ExecProc   mPvWaitNext;
    
    private const int   PLATE_HEIGHT = 60;
    private int mPlate_Up;
    private int mPlate_down;
    
    private int mKeywordCnt;
    /// <summary>
    /// Holds at most 8 entries, so a keyword count above 8 would throw IndexOutOfRangeException in
    /// S_PutMenu.
    /// </summary>
    private int[] mKeyword = new int[ 8 ];
    private int mCnt;
    private int mX;
    
    private int mTopY;
    private int mCenterX;
    private int mOldPlate;
    
    private static EventKeyWordMenu mEventKeyWordMenu = null;
    public static EventKeyWordMenu instance
    {
        get
        {
            return mEventKeyWordMenu;
        }
    }
    
    void Awake()
    {
        mEventKeyWordMenu = this;
    }
	
	void Start()
    {
        mPvProc = null;
        mPvWaitNext = null;
        mOldPlate = -1;
        
        mState = ESTATE.IDLE;
	}
	
	void Update()
    {
        if( mPvProc != null )
        {
            mPvProc();
        }

	}
    
    public void Entry( int inX )
    {
        mX = inX;
        
        mKeywordCnt = 0;
        mCnt = 30;
        mPvProc = S_Wait;
        mPvWaitNext = S_BadgeMake;
        mOldPlate = -1;
        
        mState = ESTATE.EXEC;
    }
    
    public void Leave()
    {
        if( mState == ESTATE.IDLE )
        {
            return;
        }
        
        mPvProc = null;
        mPvWaitNext = null;
        
        EventCursor.instance.Leave();
        EventStringPlate.instance.LeaveAll();
        EventPlate.instance.Leave();
        
        mState = ESTATE.IDLE;
    }
    
    /// <summary>
    /// True both before any Entry and after Leave.
    /// </summary>
    public bool IsInvalid()
    {
        return ( mState == ESTATE.IDLE );
    }
    /// <summary>
    /// Example with mCnt = 2: frames one and two count down to 0, frame three switches, and the
    /// next step first runs on frame four.
    /// </summary>
    private void S_Wait()
    {
        if( mCnt != 0 )
        {
            --mCnt;
        }
        else
        {
            mPvProc = mPvWaitNext;
        }
    }
    
    private void S_MenuTouchCheck()
    {
        // Negative results (-1 for no hit, -2 for a badge tap) are ignored, so the cursor stays
        // put.
        int plate = isTouch();
        
        if( plate < 0 )
        {
            return;
        }
        
        if( mOldPlate != plate )
        {
            EventCursor.instance.Leave();
            EventCursor.instance.Entry( mCenterX, mTopY + PLATE_HEIGHT * plate );
            mOldPlate = plate;
        }

    }
    private void S_MenuTouchWait()
    {
        int plate = isTouch();
        
        if( plate >= 0 )
        {
            EventCursor.instance.Entry( mCenterX, mTopY + PLATE_HEIGHT * plate );
            mPvProc = S_MenuTouchCheck;
            mOldPlate = plate;
        }
    }
    
    private void S_PutMenu()
    {
        bool    flip = false;
        
        mKeywordCnt = EventManager.instance.Seq_Fld_Get_KeywordCnt();
        
        // With no keywords, mPvProc is left unchanged, so this step runs again next frame until
        // the count is nonzero.
        if( mKeywordCnt == 0 )
        {
            return;
        }
        
        int     x = 702;
        
        // A badge on the right half puts the menu on the left side, flipped.
        if( 480 <= mX )
        {
            x = 258;
            flip = true;
        }
        mCenterX = x;
        
        int     y = 320;
        // Centers the stack on y = 320; with 3 keywords the top is 260 and plates sit at 260, 320
        // and 380.
        y -= 30 * ( mKeywordCnt - 1 );
        mTopY = y;
        
        int     y2 = y;
        for( int i = 0 ; i < mKeywordCnt ; ++i )
        {
            y2 += PLATE_HEIGHT;
        }
        
        // y2 - PLATE_HEIGHT is the last plate's y, 380 in the 3-keyword example.
        EventPlate.instance.Entry( x, y, y2 - PLATE_HEIGHT, flip );
        
        for( int i = 0 ; i < mKeywordCnt ; ++i )
        {
            mKeyword[ i ] = EventStringPlate.instance.Entry( x, y, (EventStringPlate.TALKEVENTSTRINGPLATE_ANIME)Global.GetFieldParam().KeyWordKindTbl[ i ], KEYWORD_.GetMessage( Global.GetFieldParam().KeyWordTbl[ i ] ), true );
            y += PLATE_HEIGHT;
        }
        
        mCnt = 20;
        mPvProc = S_Wait;
        mPvWaitNext = S_MenuTouchWait;
    }
    
    private void S_BadgeTouchWait()
    {
        // Needs both a press this frame and a hit on the badge.
        if( Input.GetButtonDown( "Fire1" ) && EventDecide.instance.IsBadgeTouch() == true )
        {
            SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_execute );
            EventDecide.instance.Leave();
            
            mCnt = 2;
            mPvProc = S_Wait;
            mPvWaitNext = S_PutMenu;
        }
    }
    private void S_BadgeMake()
    {
        EventDecide.instance.Entry( EventDecide.ETYPE.IMPLINTING, new Vector2( mX, 392.0f ) );
        mPvProc = S_BadgeTouchWait;
    }
    
    public int  isTouch()
    {
        if( Input.GetButtonDown( "Fire1" ) == false )
        {
            return -1;
        }
        
        if( EventDecide.instance.IsBadgeTouch() == true )
        {
            return -2;
        }
        
        Vector3 wpos = Input.mousePosition;
        wpos = Camera.main.ScreenToWorldPoint( wpos );
        Vector2 fpos = EventUtility.WorldToFieldPos( wpos );
        
        // Exclusive horizontal band from 252 left to 198 right of the menu center.
        if( fpos.x <= ( mCenterX - 252 ) || ( mCenterX + 198 ) <= fpos.x )
        {
            return -1;
        }
        
        // Plate i spans from mTopY - 30 + 60*i, exclusive, to mTopY + 30 + 60*i, inclusive, except
        // that plate 0 also includes its lower edge; with mTopY = 260, y = 300 falls in plate 1,
        // which runs from 290 to 350.
        int y = mTopY - 30;
        
        if( fpos.y < y )
        {
            return -1;
        }
        
        for( int i = 0 ; i < mKeywordCnt ; ++i )
        {
            y += PLATE_HEIGHT;
            if( fpos.y <= y )
            {
                return i;
            }
        }
        
        return -1;
    }
}
