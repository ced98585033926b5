/*
 * Shows a luck value at the bottom-right of the field view: a star icon followed by up to five
 * digit sprites. When displayed, the value counts up from zero toward a target. Start creates
 * every sprite hidden. Entry resets the count and enters SHOW, setIsDisp shows or hides the
 * sprites and plays a sound, and Update then raises the shown number on every second frame until
 * it reaches the target. Digits are redrawn right-aligned, and the star is moved to sit just left
 * of them.
 */
using UnityEngine;

/// <summary>
/// 　フィールド上　幸運度
/// </summary>
public class FieldLuck : MonoBehaviour
{
	private static FieldLuck mFieldLuck = null;
	public static FieldLuck instance
	{
		get
		{
			return(mFieldLuck);
		}
	}

    /// <summary>
    /// Digits are laid out 21 units apart, leftward from the anchor at the camera's right edge plus
    /// DISP_X.
    /// </summary>
    const int CHR_WIDTH = 21;	//１文字のサイズ

    const int DISP_X = -51;	//画面右下の再派度表示位置 X
    const int DISP_Y = 24;	//画面右下の再派度表示位置 Y

    /// <summary>
    /// A digit's animation index is its value plus the base: 22..31 are white digits, 33..42 are
    /// yellow, and 32 is the star.
    /// </summary>
    private int cAnimIdx_WhiteNum = 22; // AnimationのIdx始まり番号
    private int cAnimIdx_Star = 32;
    private int cAnimIdx_YellowNum = 33; // AnimationのIdx始まり番号
	
	/// <summary>
	/// 状態
	/// </summary>
	private enum ESTATE
	{
		IDLE = 0,
		SHOW,
	}
	private ESTATE mState;
	
	private PackedSprite   mSprite = null;		// スプライト
    /// <summary>
    /// Five slots, matching the 99999 clamp in S_NumAnmInit.
    /// </summary>
    private PackedSprite[] mNumSprite = new PackedSprite[5];		// スプライト

    /// <summary>
    /// Number of digit sprites shown by the last S_NumAnmInit call.
    /// </summary>
    private int     mNumDisp;
    private int mNowLuck;
    private int mDstLuck;
    private bool mIsDisp;
    private int     mCnt;	// カウンタ
    /// <summary>
    /// Handle of the sound started by setIsDisp, so Term can stop it.
    /// </summary>
    private SoundObject mSEObject;
	/// <summary>
	/// インスタンス登録
	/// </summary>
	void Awake()
	{
		mFieldLuck = this;
	}

    /// 初期化
	void Start()
	{
		mSprite = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource ("Prefabs/UI/UI_Encount/UI_Encount_BG"),
				Vector3.zero, Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
        mSprite.Hide( true );
        for( int i = 0; i < 5; i++ )
        {
			mNumSprite[i] = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource ("Prefabs/UI/UI_Encount/UI_Encount_BG"),
				Vector3.zero, Quaternion.identity );

            mNumSprite[i].CalcCamera = CalcCamera.GetCamera;
            mNumSprite[i].Hide( true );
        }
        mIsDisp = false;
        mSEObject = null;
        mState = ESTATE.IDLE;
	}
	
	
	/// <summary>
	/// 終了処理
	/// </summary>
	public void Term()
	{
        if(mSEObject != null)
        {
            mSEObject.Stop();

        }
		if( mSprite != null ){
			Destroy( mSprite.gameObject );
			mSprite = null;
		}
        for( int i = 0; i < 5; i++ )
        {
            if( mNumSprite[i] != null )
            {
                Destroy( mNumSprite[i].gameObject );
                mNumSprite[i] = null;
            }
        }
        // The array itself is released too, not just its sprites.
        mNumSprite = null;
	}

	
	/// <summary>
	/// 演出
	/// </summary>
	void Update()
	{
		if( mState != ESTATE.SHOW ){
			return;
		}

		// The count-up runs only while shown and below the target, so it starts after
		// setIsDisp(true).
		if( mIsDisp && mNowLuck != mDstLuck ) {
            // 通常のFrameRateごとしか変更されないので少しでも表現を良くするために
            // Count数を上げる。
            mCnt++;
            // ランダムエンカウントで抽選結果（負荷の高い処理）が出たときは一瞬にして最終の数値を表示するようにする
            if (FieldScan.instance.Seq_Fld_isExitModeToBattle()) {
            	mNowLuck = mDstLuck;
            } else {
            	// Frameが２回に１回数値を上げてほかの処理に負荷をかけないようにする
            	if ((mCnt & 0x01) == 0x00 &&  mDstLuck / 40 == 0) {
            		// 最終値が４０未満の場合は１づつ増やす
            		mNowLuck++;
            	} else if ((mCnt & 0x01) == 0x00 &&  mDstLuck - mNowLuck < mDstLuck / 40){
            		// Frame消化の分数分　表現する数値を足して、最終地点に到達する際には、
            		// 足りない分数分を足す
            		mNowLuck += mDstLuck - mNowLuck;
            	} else if ((mCnt & 0x01) == 0x00) {
            		// フレーム消化分を増やす
            		mNowLuck += mDstLuck / 40;
            	}
            }
			S_NumAnmInit(mNowLuck, true);
		    Vector2 pos = FieldCamera.instance.GetPos();
	        // The star sits one character width left of the leftmost digit. With three digits it
	        // is 84 units left of the anchor.
	        pos.x += FieldCamera.instance.halfWidth + DISP_X - CHR_WIDTH * (mNumDisp+1);
	        pos.y -= FieldCamera.instance.halfHeight - DISP_Y;
	        mSprite.transform.position = FieldManager.FieldToWorldPos( pos, -90);
		}
	}
	
	public void Entry(int inLuck)
	{
        mNowLuck = 0;
        mDstLuck = inLuck;

        mNumDisp = 0;
        // A value of 0 draws no digits, so mNumDisp stays 0 and the star sits one width left of
        // the anchor.
        S_NumAnmInit( mNowLuck, false );
        Vector2 pos = FieldCamera.instance.GetPos();
        pos.x += FieldCamera.instance.halfWidth + DISP_X - CHR_WIDTH * (mNumDisp+1);
        pos.y -= FieldCamera.instance.halfHeight - DISP_Y;
        mSprite.PlayAnim(cAnimIdx_Star);
        mSprite.transform.position = FieldManager.FieldToWorldPos( pos, -90 );
		mCnt = 0;

        mIsDisp = false;
        mState = ESTATE.SHOW;
	}

	public void Leave()
	{
		mState = ESTATE.IDLE;
	}
	
    public void setIsDisp( bool inIsDisp )
    {
        if( mState != ESTATE.SHOW )
        {
            return;
        }
        if( inIsDisp )
        {
            mSprite.Hide( false );
            // Only the digits drawn by the last S_NumAnmInit call are unhidden. Hiding always
            // covers all five.
            for( int i = 0; i < mNumDisp; i++ )
            {
                mNumSprite[i].Hide( false );
            }

            mSEObject = SoundManager.PlaySE( SoundManager.eSELabel.SN_se_Nz_luck_rise );
        }
        else
        {
            mSprite.Hide( true );
            for( int i = 0; i < 5; i++ )
            {
                mNumSprite[i].Hide( true );
            }
        }
        mIsDisp = inIsDisp;
    }
	
	/// <summary>
	/// Changes only the target; Update keeps counting toward it while in SHOW.
	/// </summary>
	public void setLuck( int inLuck )
	{
		mDstLuck = inLuck;
	}
	
	private void S_NumAnmInit( int inNum, bool isYellow)
	{
	    // The clamp keeps the digit count within the five sprites.
	    if( 99999 < inNum )
	    {
	        inNum = 99999;
	    }
	    int animNoNum = cAnimIdx_WhiteNum;
        if(isYellow == true)
        {
    	animNoNum = cAnimIdx_YellowNum;
        }
        int i;
        Vector2 pos = FieldCamera.instance.GetPos();
        pos.x += FieldCamera.instance.halfWidth + DISP_X;
        pos.y -= FieldCamera.instance.halfHeight - DISP_Y;
        for( i = 0; i < 5; i++ )
        {
            mNumSprite[i].Hide( true );
        }
        // Draws the least significant digit first, moving left each time, and stops once nothing
        // is left. Example: 305 draws 5, 0 and 3, so mNumDisp is 3. An inner zero still draws
        // because the quotient is nonzero.
        for( i = 0; 0 != inNum/10 || 0 != inNum%10; i++ )
        {
            mNumSprite[i].Hide( false );
            mNumSprite[i].PlayAnim( inNum%10 + animNoNum);

            mNumSprite[i].transform.position = FieldManager.FieldToWorldPos( pos, -90 ); 

            inNum /= 10;
            pos.x -= CHR_WIDTH;
        }
        mNumDisp = i;
	}
}
