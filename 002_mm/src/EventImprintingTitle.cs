/*
 * Slides a single title sprite in from the left and removes it again. Entry creates the sprite 360
 * units left of the origin with a count of 15, and Update eases it toward x = 0, one step per
 * frame, until the count runs out. Leave destroys the sprite, and Term destroys it without
 * touching the state. Entry does nothing while SHOW and Leave does nothing while IDLE, so repeated
 * calls are harmless.
 */
using UnityEngine;

public class EventImprintingTitle : MonoBehaviour
{
    public enum ESTATE
    {
        IDLE,
        SHOW,
    }
    
    /// <summary>
    /// Start sets nothing, so the state begins at IDLE, the enum's first value.
    /// </summary>
    private ESTATE	mState;
    
    private PackedSprite	mSprite;
    private Vector2	mPos;
    private Vector2	mDst;
    private int mCnt;
    
    private static EventImprintingTitle mEventImprintingTitle = null;
    public static EventImprintingTitle instance
    {
        get
        {
            return mEventImprintingTitle;
        }
    }
    
    public void Term()
    {
        if( mSprite != null )
        {
            Destroy( mSprite.gameObject );
            mSprite = null;
        }
    }
    
	void Awake()
    {
        mEventImprintingTitle = this;
    }
    
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Decrementing mCnt after each eased step ends the motion after 15 frames; the sprite then
        // stays where the last step left it.
        if( mState == ESTATE.SHOW && 0 < mCnt )
        {
            mPos.x = EventUtility.SMOOTH_cnt2( mPos.x, mDst.x, mCnt );
            mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( EventDef.SORT.IMPRINTING_TITLE ) );
            --mCnt;
        }
	}
    
    public void Entry()
    {
        if( mState == ESTATE.SHOW )
        {
            return;
        }
        
        mSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/Talk_Event"), Vector3.zero, Quaternion.identity ) as PackedSprite;
        mSprite.CalcCamera = CalcCamera.GetCamera;
        mSprite.Hide(false);
        if( Global.LanguageType == Global.eLanguageType.EN )
        {
            // Animation 15 holds the English title, 0 the other.
            mSprite.PlayAnim(15); // 言語によってアニメ番号を切り替え
        }
        else
        {
            mSprite.PlayAnim(0);
        }
        
        mPos = new Vector2( -360.0f, 0.0f );
        mDst = new Vector2( 0.0f, 0.0f );
        mCnt = 15;

        mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, EventUtility.WgtToPri( EventDef.SORT.IMPRINTING_TITLE ) );
        
        mState = ESTATE.SHOW;
    }
    
    public void Leave()
    {
        if( mState == ESTATE.IDLE )
        {
            return;
        }
        
        Destroy( mSprite.gameObject );
        mSprite = null;
        
        mState = ESTATE.IDLE;
    }
}
