/*
 * Shows the current field map's place-name banner as two sprites that slide in from opposite
 * screen edges, drift past each other, then slide out and are destroyed. Entry builds the sprites
 * and starts the ENTER state, and Update then moves through ENTER, WAIT, LEAVE and back to IDLE,
 * one state method per frame. Each step eases the x offsets with SMOOTH_cnt3 and re-anchors both
 * sprites to the camera position, so the banner follows the camera. Term can cut the sequence
 * short at any point.
 */
using UnityEngine;

/// <summary>
/// 　フィールド上　地名
/// </summary>
public class FieldLocaTitle : MonoBehaviour
{
	private static FieldLocaTitle mFieldLocaTitle = null;
	public static FieldLocaTitle instance
	{
		get
		{
			return(mFieldLocaTitle);
		}
	}
	
	/// <summary>
	/// Counts are 60ths of a second: ENTER_CNT 30 is 0.5 s, WAIT_CNT 40 is about 0.67 s and
	/// LEAVE_CNT 20 is about 0.33 s. WAIT_WIDTH 72 is the distance each sprite travels while
	/// waiting, and 72/40 = 1.8 is the end speed passed to every SMOOTH_cnt3 call.
	/// </summary>
	private int     ENTER_CNT  = 30;	// 入場までのカウント
	private int     LEAVE_CNT  = 20;	// 退場までのカウント
	private int     WAIT_CNT   = 40;	// 待機時間
	private int     WAIT_WIDTH = 72;    // 移動する幅
	/// <summary>
	/// Added to the camera y on 640x1136 screens only (see isIphone5).
	/// </summary>
	private int     POS_ADD_IPHONE5 = -70;

    private const string cJpPrefix = "LocaTitle_";
    private const string cEnPrefix = "N_LocaTitle_";

    /// <summary>
    /// Indexed by the current FldMap in Entry and appended to the language prefix to form the
    /// prefab name under prefabs/LocalTitle/.
    /// </summary>
    private static readonly string[] _tbl = new string[]{
        "ce001", "ce002", "ce003", "ce004", "no001", "no002", "no003", "no004", "no005", "no006",
        "no001", "no008", "no009", "no010", "ea001", "ea002", "ea003", "so001", "so002", "we001",
        "we001", "we003", "we004", "we005", "mk001", "mk002", "mk003", "mk004", "mk005", "mk006",
        "mk007", "mk008", "mk009", "mk010", "mk011", "mk012", "mk013", "mk001", "ex001", "ex002",
        "ex003", "ex004", "ex005", "ex006"
    };
	
	/// <summary>
	/// 状態
	/// </summary>
	private enum ESTATE
	{
		IDLE = 0,
		ENTER,
		WAIT,
		LEAVE,
	}
	private ESTATE mState;
	
	private PackedSprite mTitleSprite = null;	// 地名スプライト
	private PackedSprite mDescSprite  = null;		// 地名スプライト

	/// <summary>
	/// Offsets from the camera position in field coordinates, not absolute positions.
	/// </summary>
	private Vector2 mTitlePos;
	private Vector2 mTitleDst;
	private Vector2 mDescPos;
	private Vector2 mDescDst;
	
	
	private int mCnt;	// 演出カウンタ
	/// <summary>
	/// Seconds left in the current state; mCnt is recomputed from it each frame.
	/// </summary>
	private float mFrame;

	/// <summary>
	/// Y of both offsets; it is not assigned anywhere in this class.
	/// </summary>
	private int POS_Y;

	/// <summary>
	/// インスタンス登録
	/// </summary>
	void Awake()
	{
		mFieldLocaTitle = this;
	}
	
	
	/// <summary>
	/// 終了処理
	/// </summary>
	public void Term()
	{

		if( mTitleSprite != null ){
			Destroy( mTitleSprite.gameObject );
			mTitleSprite = null;
		}
		
		if( mDescSprite != null ){
			Destroy( mDescSprite.gameObject );
			mDescSprite = null;
		}

		mState = ESTATE.IDLE;

	}
	
	/// 初期化
	void Start()
	{
		mState = ESTATE.IDLE;
	}
	
	/// <summary>
	/// 演出
	/// </summary>
	void Update()
	{
		switch( mState ){
		case ESTATE.IDLE:
			break;
		case ESTATE.ENTER:
				State_Enter();
			break;
		case ESTATE.WAIT:
			State_Wait();
			break;
		case ESTATE.LEAVE:
			State_Leave();
			break;
		}
		
	}
	
	/// <summary>
	/// 登場
	/// </summary>
	void State_Enter()
	{
		// リスト移動
		if( mCnt > 0 ){
			// During entry the title eases toward +36 and the description toward -36.
			mTitlePos.x = SMOOTH_cnt3( mTitlePos.x, (((float)WAIT_WIDTH) /2) , mCnt, (float)WAIT_WIDTH / (float)WAIT_CNT);
			mDescPos.x  = SMOOTH_cnt3( mDescPos.x , (((float)(-WAIT_WIDTH))/2), mCnt, (float)WAIT_WIDTH / (float)WAIT_CNT);
			
			mFrame -= Time.deltaTime;
			// Counting comes from elapsed time, so it does not depend on frame rate: mFrame 0.5
			// minus a 1/60 s frame gives 0.4833, and 0.4833*60 truncates to mCnt 29. At 30 fps two
			// counts go by per frame.
			mCnt = (int)(mFrame*60.0f);
		} else {
			// 時間経過データ初期化
			mCnt = WAIT_CNT;
			mFrame = ((float)WAIT_CNT)/60.0f;
			
			mState = ESTATE.WAIT;
		}

		// Sprites are positioned on every call, including the frame that switches state. The z
		// values -89 and -90 keep the title and the description on separate depths.
		Vector2 pos = FieldCamera.instance.GetPos();
		if( isIphone5() ){
			pos.y += POS_ADD_IPHONE5;
		}
		mTitleSprite.transform.position = FieldManager.FieldToWorldPos(mTitlePos+pos,-89);
		mDescSprite.transform.position = FieldManager.FieldToWorldPos(mDescPos+pos,-90);
	}
	
	/// <summary>
	/// 待機
	/// </summary>
	void State_Wait()
	{
		// リスト移動
		if( mCnt > 0 ){
			// The two sprites swap sides by 72, so the title reaches -36 and the description
			// reaches +36.
			mTitlePos.x = SMOOTH_cnt3( mTitlePos.x, (((float)(-WAIT_WIDTH))/2) , mCnt, (float)WAIT_WIDTH / (float)WAIT_CNT);
			mDescPos.x  = SMOOTH_cnt3( mDescPos.x , (((float)( WAIT_WIDTH))/2) , mCnt, (float)WAIT_WIDTH / (float)WAIT_CNT);
			
			mFrame -= Time.deltaTime;
			mCnt = (int)(mFrame*60.0f);
		} else {
			// 時間経過データ初期化
			mCnt = LEAVE_CNT;
			mFrame = ((float)LEAVE_CNT)/60.0f;
			
			mState = ESTATE.LEAVE;
		}
		Vector2 pos = FieldCamera.instance.GetPos();
		if( isIphone5() ){
			pos.y += POS_ADD_IPHONE5;
		}
		mTitleSprite.transform.position = FieldManager.FieldToWorldPos(mTitlePos+pos,-89);
		mDescSprite.transform.position = FieldManager.FieldToWorldPos(mDescPos+pos,-90);
	}
	
	/// <summary>
	/// 退場
	/// </summary>
	void State_Leave()
	{
		// リスト移動
		if( mCnt > 0 ){
			// They leave toward the edge opposite the one they entered from: the title goes to
			// -864 and the description to +864.
			mTitlePos.x = SMOOTH_cnt3( mTitlePos.x, (-864f+0) , mCnt, (float)WAIT_WIDTH / (float)WAIT_CNT);
			mDescPos.x  = SMOOTH_cnt3( mDescPos.x , (864f - 0), mCnt, (float)WAIT_WIDTH / (float)WAIT_CNT);
			// Positioning happens only while counting, because the else branch destroys the
			// sprites.
			Vector2 pos = FieldCamera.instance.GetPos();
			if( isIphone5() ){
				pos.y += POS_ADD_IPHONE5;
			}
			mTitleSprite.transform.position = FieldManager.FieldToWorldPos(mTitlePos+pos,-89);
			mDescSprite.transform.position = FieldManager.FieldToWorldPos(mDescPos+pos,-90);
			
			mFrame -= Time.deltaTime;
			mCnt = (int)(mFrame*60.0f);
		} else {

			if(mTitleSprite){
				Destroy(mTitleSprite.gameObject);
				mTitleSprite = null;
			}
			if(mDescSprite){
				Destroy(mDescSprite.gameObject);
				mDescSprite = null;
			}

			mState = ESTATE.IDLE;
		}
	}
	
	public void Entry()
	{
        // Japanese uses cJpPrefix; every other language uses cEnPrefix.
        string prefix = ( Global.LanguageType == Global.eLanguageType.JA )
            ? cJpPrefix
            : cEnPrefix;

        string name = prefix + _tbl[Global.GetFieldParam().FldMap];

		// Both sprites load the same prefab and are told apart by their animation index (0 for the
		// title, 1 for the description).
		mTitleSprite = PackedSprite.Instantiate(
			PackedSprite.LoadFromResource("prefabs/LocalTitle/" + name),
			Vector3.zero, Quaternion.identity);
		mTitleSprite.CalcCamera = CalcCamera.GetCamera;

        mDescSprite = PackedSprite.Instantiate(
            PackedSprite.LoadFromResource("prefabs/LocalTitle/" + name),
            Vector3.zero, Quaternion.identity);
		mDescSprite.CalcCamera = CalcCamera.GetCamera;

		Vector2 pos = FieldCamera.instance.GetPos();

		if( isIphone5() ){
			pos.y += POS_ADD_IPHONE5;
		}
		
		mTitleSprite.Hide(false);
		mTitleSprite.PlayAnim(0);
		// Start just off-screen: the title at +864 and the description at -864.
		mTitlePos = new Vector2(864, POS_Y);
		mTitleSprite.transform.position = FieldManager.FieldToWorldPos(mTitlePos+pos,-89);
		mTitleSprite.transform.localScale = new Vector3(1.5f,1.5f,1f);

		mDescSprite.Hide(false);
		mDescSprite.PlayAnim(1);
		mDescPos = new Vector3(-864,POS_Y);
		mDescSprite.transform.position = FieldManager.FieldToWorldPos(mDescPos+pos,-90);
		mDescSprite.transform.localScale = new Vector3(1.5f,1.5f,1f);

		mCnt = ENTER_CNT;
		mFrame = ((float)ENTER_CNT)/60.0f;
		mState = ESTATE.ENTER;
	}

    /// <summary>
    /// idle状態か
    /// </summary>
    public bool IsIdle()
    {
		return( mState == ESTATE.IDLE );
    }

	/// <summary>
	/// Swaps width and height so landscape orientation matches too, then checks for an exact
	/// 640x1136 screen.
	/// </summary>
	private bool isIphone5(  ){
		int inW = Screen.width;
		int inH = Screen.height;
		// 横長なら　縦横反転
		if( inW > inH ){
			int swap = inW;
			inW = inH;
			inH = swap;
		}
		if( 640 == inW && 1136 == inH ){
			return true;
		}
		else{
			return false;
		}
	}

	/// <summary>
	/// Halves the count with a floor of 1, so 30 gives 15 and both 1 and 0 give 1. The caller
	/// divides by this value, so it never divides by zero.
	/// </summary>
	private uint _cnt_grad( uint inCnt )
	{
		// 2分の１
		inCnt >>= 1;
		if( inCnt < 1 ){
			inCnt = 1;
		}
		
		return inCnt;
	}
	
	/// <summary>
	/// スムーズ移動２
	/// </summary>
	/// <param name="inNow">現在の値</param>
	/// <param name="inAim">ターゲット</param>
	/// <param name="inCnt">カウント</param>
	/// <param name="inEndSpeed">終端速度　画面で変化が見えなくならないように、終端を適度な速度で区切る</param>
	/// <returns>スムーズに移動した値</returns>
	private float SMOOTH_cnt3( float inNow, float inAim, int inCnt, float inEndSpeed )
	{
		// Moves by the remaining distance divided by half the count. Example: now 864, aim 36, cnt
		// 30 gives dif -828 and a step of -828/15 = -55.2, so the result is 808.8.
		float dif = inAim - inNow;
		float result_dif = dif/((float)_cnt_grad((uint)inCnt));
		
		// If the next position spread over the remaining counts would fall below inEndSpeed, the
		// step becomes dif/inCnt instead, a gentler finish. In the example above, 808.8/29 ≈ 27.9
		// is above 1.8, so the halved step stands.
		if( Mathf.Abs((inNow+result_dif)/(inCnt-1)) < inEndSpeed ){
			result_dif = dif/inCnt;
		}
		
		return inNow + result_dif;
	}

}
