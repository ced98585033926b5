/*
 * Shows a plate with a formatted message that slides right from the screen edge and moves its text
 * along with it. Start loads the plate sprite and a text prefab chosen by language, and hides
 * both. Entry fills the text, works out the slide target from the string length, the language and
 * the camera's aspect, and switches to MOVE. Update eases the plate toward that target while MOVE
 * lasts. Leave hides both sprites and Term destroys them. Entry, Update and Leave use the sprites
 * made in Start, so Start must run first.
 */
using UnityEngine;

public class EventGetPlate : MonoBehaviour
{
	private enum ESTATE
	{
		WAIT,
		MOVE,
		SHOW,
	}
	
	private PackedSprite	mSprite;
    private int mCnt;
    private string mStr;
    private Vector2 mPos;
    private Vector2 mDst;
    private ESTATE mState = ESTATE.WAIT;
    private SpriteText mTextSprite;
	private float	mTextYOffset;
    private bool mIsiPad;
    
    /// <summary>
    /// Set in Awake, so the last EventGetPlate to wake becomes the instance.
    /// </summary>
    private static EventGetPlate mEventGetPlate = null;
    public static EventGetPlate instance
    {
        get
        {
            return mEventGetPlate;
        }
    }
	
	void Awake()
	{
		mEventGetPlate = this;
	}
	
	public void Term()
	{
		if( mSprite != null)
		{
			Destroy( mSprite.gameObject );
			mSprite = null;
		}
		
		if( mTextSprite != null )
		{
			Destroy( mTextSprite.gameObject );
			mTextSprite = null;
		}

		mState = ESTATE.WAIT;
	}
	
	// Use this for initialization
	void Start () 
	{
		mSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource("Prefabs/UI/UI_Field/Fld_Which"), Vector3.zero, Quaternion.identity ) as PackedSprite;
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.Hide(true);
		mSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_RIGHT);
		mSprite.PlayAnim(17);
		string	path = "Prefabs/Event/Mess";
		
		if(Global.LanguageType == Global.eLanguageType.EN)
		{
			path += "_E";
		}
		
		GameObject obj = Instantiate( Resources.Load( path ), Vector3.zero, Quaternion.identity ) as GameObject;
		
		mTextSprite = obj.GetComponent( "SpriteText" ) as SpriteText;	
		mTextSprite.CalcCamera = CalcCamera.GetCamera;
		mTextSprite.Hide(true);
		mTextSprite.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);

		if(Global.LanguageType == Global.eLanguageType.EN)
		{
			mTextSprite.SetCharacterSize(42.0f*1.3f); // 英語版はゲームパラメータ定義から算出した10が文字サイズ未補正の値なので、通常サイズ42の場合は10*4.2=42をゲームの最小文字サイズである1.3倍します。
		}
		else
		{
		    mTextSprite.SetCharacterSize(42.0f*2.0f);
		}
		
		mPos = new Vector2(0.0f, 48.0f);
		mDst = new Vector2(0.0f, 48.0f);
		
		mState = ESTATE.WAIT;
	}
	
	// Update is called once per frame
	void Update () 
	{
        switch( mState )
        {
        case ESTATE.WAIT:
            break;
        case ESTATE.MOVE:
            // mCnt is passed to the easing call as its frame count; when it is zero the state
            // moves to SHOW and the plate stops being repositioned.
            if( mCnt != 0 )
            {
                mPos.x = EventUtility.SMOOTH_cnt2( mPos.x, mDst.x, mCnt );
                mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, -30.0f );
                
                Vector2 pos = mPos;
				// The text keeps a fixed offset left of the plate, so it moves with it; English
				// uses 90 here, though Entry's first placement uses 82.5.
				if(Global.LanguageType == Global.eLanguageType.EN)
				{
					pos.x -= 90.0f;
				}
				else
			    {
					pos.x -= 120.0f;
				}
				pos.y += mTextYOffset;
                mTextSprite.transform.position = EventUtility.FieldToWorldPos( pos, -35.0f );
            }
            else
            {
                mState = ESTATE.SHOW;
            }
            
            break;
        case ESTATE.SHOW:
            break;
        }
	}
    
    public void Entry( string inStr )
    {
        string str = UITextControl.Sprintf( SYSTEXT_.GetMessage( 1 ), inStr );
        
        mTextSprite.Text = str;
        // Entry sets the easing count to 20; this method never changes it again.
        mCnt = 20;
		
		mSprite.Hide(false);
        mSprite.PlayAnim(17);
        mTextSprite.Hide(false);
        
        // Five extra character widths are added to the string length, so even an empty string gets
        // a nonzero slide distance.
        int cnt = 5 + inStr.Length;
        float x = 0.0f;
		float	orthosize = EventCamera.instance.cameraObject.orthographicSize;

		Rect	camrect = EventCamera.instance.cameraObject.pixelRect;
		
		// Height scaled by orthographic size over width; for example a 1024x768 rect with size 480
		// gives 768*480/1024 = 360, which counts as the wider layout because only values below 360
		// clear mIsiPad.
		float	ui_hight = (camrect.height * orthosize) / camrect.width;

        mIsiPad = true;
		
		if( ui_hight < 360.0f ){
			mIsiPad = false;
        }
		
		// Example, narrow layout, non-English, 3-character string: cnt = 8, x = 8*33 = 264, then
		// +180 gives a target of 444.
		if(!mIsiPad){
			if(Global.LanguageType == Global.eLanguageType.EN)
			{
				x  = 84.0f + (cnt) * 14.0f;
				mTextYOffset = 15.0f;
			}
			else
		    {
		        x  = ( cnt ) * 33.0f;
				mTextYOffset = 5.0f;
			}	
		}else{
			if(Global.LanguageType == Global.eLanguageType.EN)
			{
				x  = 128.0f + (cnt) * 14.0f;
				mTextYOffset = 10.5f;
			}
			else
		    {
		        x  = ( cnt ) * 38.0f;
				mTextYOffset = 1.5f;
			}
		}
        x += 180.0f;
		
        mDst.x = x;
        
        // The plate always restarts from x = 0, so a repeated Entry replays the slide from the
        // edge.
        mPos.x = 0.0f;
        mSprite.transform.position = EventUtility.FieldToWorldPos( mPos, -30.0f );

        Vector2    pos = mPos;
		if(Global.LanguageType == Global.eLanguageType.EN)
		{
			pos.x -= 82.5f;
		}
		else
		{
    		pos.x -= 120.0f;
		}
        mTextSprite.transform.position = EventUtility.FieldToWorldPos( pos, -35.0f );
        
        mState = ESTATE.MOVE;
    }
    
    public void Leave()
    {
        mSprite.Hide(true);
        mTextSprite.Hide(true);
        mState = ESTATE.WAIT;
    }
}
