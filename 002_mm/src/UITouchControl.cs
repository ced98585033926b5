/*
 * Turns the last active touch, or the left mouse button when no touch exists, into per-frame input
 * state in a 960 by 640 space with y measured from the top, and answers hit-test, flick and shake
 * queries from it. Start must run first to enable input and choose the iPad correction, then
 * Update once per frame. Update rebuilds mInputData and, while input is enabled, derives mState,
 * flick direction and magnitude, and the shake flag. enable(false) and WaitEnd suspend input, and
 * a pending request is granted on the next accepted release.
 */
using UnityEngine;

// regacy code on step
public class UITouchControl {
	public enum eTouchState{
		NONE = 0,
		ACTIVE,
		DRUG,
		FLIC_UP,
		FLIC_DOWN,
		FLIC_RIGHT,
		FLIC_LEFT,
		SLIDE_RIGHT,
		SLIDE_LEFT,
		MAX,
	}
	
	private const float	cFlicdist	= 48f;
	private const float	cFlicdistx	= 48f;
	private const float	cSlidedist	= 480f;
	private const float cShakeLength= 1.5f;
	/// <summary>
	/// Eight frames at 60 fps, about 0.133 s, of accumulated strong acceleration before IsShake
	/// reports true.
	/// </summary>
	private const float cShakeCheckFrame = (1f/60.0f)*8.0f;
	
	private const float ActiveWaitFrame = 10.0f;
	
	private eTouchState	mState				= eTouchState.NONE;
	private	Vector2	mPosition					= new Vector2();
	private Vector2	mStartPosition				= new Vector2();
	private Vector2	mTouchPosition				= new Vector2();
	private	bool	isIpad						= false;
	private float	mSlideMag					= 0.0f;
	private float	mSlideMagy					= 0.0f;
	private bool	inputrequest				= false;
	private	float	mShakeFrame					= 0;
	private	bool	shakef						= false;
	
	private	int		flickdir_x					= 0;
	private	int		flickdir_y					= 0;
	private	float	flickMag_x					= 0;
	private	float	flickMag_y					= 0;
	private float	flicMagLmt_x				= 0;
	private float	flicMagLmt_y				= 0;
	/// <summary>
	/// The last three accepted positions before the current one, oldest first; filled with (-1,-1)
	/// on release and reset.
	/// </summary>
	Vector2[]		prepos						= new Vector2[3];
	private	bool	isBeganProcess				= false;
	/// <summary>
	/// Counts accepted samples since the last release; flick tests need more than 3 so prepos[0]
	/// holds a sample from this press.
	/// </summary>
	private int		preposready					= 0;
	
	/// <summary>
	/// Grace counter in 60 fps frames; after an isActiveRect hit, that rect keeps passing for about
	/// ActiveWaitFrame frames after the point leaves it.
	/// </summary>
	private float	activelesscount				= 0.0f;
	private Rect	activerect					= new Rect(0, 0, 0, 0);
	
	// 入力情報管理用クラス
	private class InputData {
		public readonly Vector2			mPoint;
		public readonly TouchPhase		mPhase;
		public readonly float			mDeltaTime;
		public readonly bool			mIsEnable;
		
		// コンストラクタ
		public InputData( Vector2 inPoint, TouchPhase inPhase, float inDeltaTime, bool inIsEnable ) {
			Vector2 p = Vector2.zero;

			// iPhone用アスペクト比補正
			Rect iphoneAspect = CalcCamera.GetiPhoneAspectRect();
			// A width other than 1 means a narrower viewport, so x is measured from its left edge.
			// Example: Screen.width 1200 and width 0.8 give w 960 and off 120, so x 600 maps to
			// 480. y is flipped: a raw y of 0 maps to 640.
			if( iphoneAspect.width != 1f ){
				float w = ( float )Screen.width * iphoneAspect.width;
				float off = Screen.width / 2 - w / 2;
				p.x = ( inPoint.x - off ) * 960f / w;
				p.y =  640.0f - inPoint.y * 640f / Screen.height;
			}
			else{
				p.x = inPoint.x * 960f / Screen.width;
				p.y =  640.0f - inPoint.y * 640f / Screen.height;
			}
			
			mPoint		= p;
			mPhase		= inPhase;
			mDeltaTime	= inDeltaTime;
			mIsEnable	= inIsEnable;
		}
	}
	private InputData	mInputData;
	
	
	public eTouchState State{
		get { return mState; }
		set { mState = value; }
	}
	public Vector2 Position{
		get { return mPosition; }
		set { mPosition = value; }
	}
	public Vector2 StartPosition{
		get { return mStartPosition; }
		set { mStartPosition = value; }
	}
	public Vector2 OPosition{
		get { return calcposition(); }
	}
	public float SlideMag{
		get { return mSlideMag; }
		set { mSlideMag = value; }
	}
	public float SlideMagY{
		get { return mSlideMagy; }
		set { mSlideMagy = value; }
	}
	public bool inputenable{
		get;
		set;
	}
	

	// 新型ipadだけ座標を補正する。
	private Vector2 calcposition()
	{
		// Scales around (512,384). Example: x 612 becomes 100*1280/1200+512, about 618.7.
		if(isIpad == false){
			return mPosition;
		}
		else{
			Vector2 re;
			re.x = (mPosition.x-512.0f)*(1280.0f/1200.0f)+512.0f;
			re.y = (mPosition.y-384.0f)*(1536.0f/1280.0f)+384.0f;
			return re;
		}
	}

	/// <summary>
	/// Static, so all instances share it; holds the time of the last mouse press so a release can
	/// report how long it was held.
	/// </summary>
	static private float temp_InputDataMouseDeltaTime = 0;

	// 入力情報更新
	private void UpdateInputData(){
		Vector2		point		= new Vector2( 0.0f, 0.0f );		// 座標
		TouchPhase	phase		= TouchPhase.Began;					// 状態
		float		deltaTime	= 0.0f;								// 経過時間
		bool		isEnable	= false;							// 状態を取っていいか
		
		// With several touches, only the highest-index touch is read.
		int i = Input.touchCount - 1;

		if( 0 < Input.touchCount ) {
			point		= Input.GetTouch( i ).position;
			phase		= Input.GetTouch( i ).phase;
			deltaTime	= Input.GetTouch( i ).deltaTime;
			isEnable	= true;
		}
		else {
			// On a mouse frame with no button held, isEnable stays false, so UpdateState skips the
			// sample.
			point		= ( Vector2 )Input.mousePosition;
			if( Input.GetMouseButtonDown(0) ){
				phase				= TouchPhase.Began;
				isEnable			= true;
				temp_InputDataMouseDeltaTime = Time.time;
			}
			else if( Input.GetMouseButtonUp(0) ){
				phase				= TouchPhase.Ended;
				isEnable			= true;
				deltaTime			= Time.time - temp_InputDataMouseDeltaTime;
				temp_InputDataMouseDeltaTime = Time.time;
			}
			else if( Input.GetMouseButton(0) ){
				phase				= TouchPhase.Moved;
				isEnable			= true;
			}
		}
		// ガード (押しっぱが始めてくる用 BeganON中以外はOFFにする)
		if( !isBeganProcess && (phase != TouchPhase.Began)){
			isEnable = false;
		}
			
		// 外部格納用
		mInputData = new InputData( point, phase, deltaTime, isEnable );
	}
	
	// 入力情報をもとに状態更新する
	private eTouchState UpdateState() {
		eTouchState state = eTouchState.NONE;
		
		if( mInputData.mIsEnable ){
			// The shift runs before mPosition is overwritten, so prepos[2] is the previous
			// accepted position and prepos[0] is three samples back.
			prepos[0] = new Vector2(prepos[1].x, prepos[1].y);
			prepos[1] = new Vector2(prepos[2].x, prepos[2].y);
			prepos[2] = new Vector2(mPosition.x, mPosition.y);

			// Positionを前フレーム用に格納し直す
			mPosition = new Vector2( mInputData.mPoint.x, mInputData.mPoint.y );
			preposready++;
			
			switch( mInputData.mPhase ) {
			// タッチ開始
			case TouchPhase.Began:
				mStartPosition	= new Vector2( mInputData.mPoint.x, mInputData.mPoint.y );
				mTouchPosition	= new Vector2( mInputData.mPoint.x, mInputData.mPoint.y );
				
				state			= eTouchState.ACTIVE;
				isBeganProcess	= true;
				break;
			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				state	= eTouchState.ACTIVE;
				break;
			case TouchPhase.Ended:
				// 判定中に指を離すとFLICKに見るため判定関係ない形で判定する
				if( preposready > 3 ){
					if( Mathf.Abs( prepos[0].x - mPosition.x ) > cFlicdistx ){
						flickMag_x	= Mathf.Abs( prepos[0].x - mPosition.x ) * 0.5f;
						flickdir_x = prepos[0].x > mPosition.x ? -1 : 1;
					}
				}
				if( preposready > 3 ){
					if( Mathf.Abs( prepos[0].y - mPosition.y ) > cFlicdist ){
						flickMag_y	= Mathf.Abs( prepos[0].y - mPosition.y ) * 0.5f;
						flickdir_y = prepos[0].y > mPosition.y ? -1 : 1;
					}
				}
				preposready = 0;
				for(int i=0; i<3; i++){
					prepos[i] = new Vector2(-1.0f, -1.0f);
				}
				isBeganProcess = false;
				break;

			}
		}
		// 終了確認
		if (flickMag_x > 0.0f){
			flickMag_x -= 4.0f * (60.0f * Time.deltaTime);
			if(flickMag_x <= 0.0f){
				flickMag_x	= 0.0f;
				flickdir_x = 0;
			}
		}
		if (flickMag_y > 0.0f){
			flickMag_y -= 4.0f * (60.0f * Time.deltaTime);
			if(flickMag_y <= 0.0f){
				flickMag_y	= 0.0f;
				flickdir_y = 0;
			}
		}
		return state;
	}
	// 指定のRectでの活性状態を検知する(左下一点！！)
	public bool isActiveRect(Rect inrect){
		// Edges are lower-left inclusive. A hit refreshes the grace counter and remembers the
		// rect, so a later miss on an equal rect still passes while the counter is positive.
		if( mState == eTouchState.ACTIVE && inputenable ) {
			if( ( mPosition.x >= inrect.x )						&&
				( mPosition.x <  ( inrect.x + inrect.width ) )	&&
				( mPosition.y >= inrect.y )						&&
				( mPosition.y <  ( inrect.y + inrect.height ) ) ) {
				activelesscount = ActiveWaitFrame;
				activerect = inrect;
				return true;
			}
			else if(inrect == activerect && activelesscount > 0.0f){
				return true;
			}
		}
		return false;
	}
	// 指定のRectでのクリック状態を検知する(左下一点！！)
	public bool isClickRect( Rect inrect ) {
		// Both the current point and mTouchPosition must lie inside. Separately, the remembered
		// active rect passes while its grace counter runs, whatever the state or enable flag.
		if( mState == eTouchState.ACTIVE || mState == eTouchState.NONE && inputenable ) {
			// 現在位置でのチェック
			if( ( mPosition.x >= inrect.x )						&&
				( mPosition.x <  ( inrect.x + inrect.width ) )	&&
				( mPosition.y >= inrect.y )						&&
				( mPosition.y <  ( inrect.y + inrect.height ) ) ) {
				// 任意タッチ位置でのチェック
				if( ( mTouchPosition.x >= inrect.x )						&&
					( mTouchPosition.x <  ( inrect.x + inrect.width ) )		&&
					( mTouchPosition.y >= inrect.y )						&&
					( mTouchPosition.y <  ( inrect.y + inrect.height ) ) ) {
					return true;
				}
			}
		}
		if(inrect == activerect && activelesscount > 0.0f){
			return true;
		}
		return false;
	}
	/// <summary>
	/// Tests the current point only, in any state but NONE.
	/// </summary>
	public bool isInSideRect( Rect inrect ){
		// インプットチェック
		if( mState != eTouchState.NONE && inputenable ) {
			// 現在位置でのチェック
			if( ( mPosition.x >= inrect.x )						&&
				( mPosition.x <  ( inrect.x + inrect.width ) )	&&
				( mPosition.y >= inrect.y )						&&
				( mPosition.y <  ( inrect.y + inrect.height ) ) ) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Like isClickRect without the grace rule, and accepting any state but NONE.
	/// </summary>
	public bool isTouchOnRect( Rect inrect ) {
		if( mState != eTouchState.NONE && inputenable ) {
			// 現在位置でのチェック
			if( ( mPosition.x >= inrect.x )						&&
				( mPosition.x <  ( inrect.x + inrect.width ) )	&&
				( mPosition.y >= inrect.y )						&&
				( mPosition.y <  ( inrect.y + inrect.height ) ) ) {
				// 任意タッチ位置でのチェック
				if( ( mTouchPosition.x >= inrect.x )						&&
					( mTouchPosition.x <  ( inrect.x + inrect.width ) )		&&
					( mTouchPosition.y >= inrect.y )						&&
					( mTouchPosition.y <  ( inrect.y + inrect.height ) ) ) {
					return true;
				}
			}
		}
		return false;
	}
	public bool isFlickLeft() {
		return ( flickdir_x == -1 );
	}
	public bool isFlickRight() {
		return ( flickdir_x == 1 );
	}
	public bool isFlickUp() {
		return ( flickdir_y == -1 );
	}
	public bool isFlickDown() {
		return ( flickdir_y == 1 );
	}
	public float GetFlickMagX() {
		// A limit of 0 means no cap.
		if( ( flicMagLmt_x != 0f ) && ( flickMag_x > flicMagLmt_x ) ){
			return flicMagLmt_x;
		}
		return flickMag_x;
	}
	public float GetFlickMagY() {
		if( ( flicMagLmt_y != 0f ) && ( flickMag_y > flicMagLmt_y ) ){
			return flicMagLmt_y;
		}
		return flickMag_y;
	}
	public void ResetFlick()
	{
		flickdir_x	= 0;
		flickdir_y	= 0;
		flickMag_x	= 0;
		flickMag_y	= 0;
	}
	public void SetFlicLimitX(float a)
	{
		flicMagLmt_x = a;
	}
	public void SetFlicLimitY(float a)
	{
		flicMagLmt_y = a;
	}
	/// <summary>
	/// Also clears Unity's input axes and the grace rect. mTouchPosition and preposready are kept.
	/// </summary>
	public void ResetState() {
		mStartPosition	= new Vector2(0.0f, 0.0f);
		mPosition		= new Vector2(0.0f, 0.0f);
		mState			= eTouchState.NONE;
		isBeganProcess	= false;
		for(int i=0;i<3;i++){
			prepos[i] = new Vector2(-1.0f, -1.0f);
		}
		
		Input.ResetInputAxes();
		activelesscount	= 0.0f;
		activerect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
	}
	//次のフレームで使用するならこっち。//SLIDE判定の時にtapできなくなるのを解決してみる
	public void ResetState2() {
		mStartPosition	= mPosition;
		mState			= eTouchState.NONE;
	}
	//次のフレームに続けて使うならこっち
	public void ResetState3() {
		// The touch-start check in isClickRect and isTouchOnRect then uses the current point.
		mTouchPosition	= mPosition;
		mState			= eTouchState.NONE;
	}
	
	/// <summary>
	/// true only files a request; Update re-enables input on the next accepted release.
	/// </summary>
	public void enable(bool flag) {
		if( flag == true ) {
			inputrequest = true;
		} else {
			inputenable = false;
			inputrequest = false;
			mSlideMag = 0;
		}
	}
	public void WaitEnd() {
		//タップを認識しなくする
		inputenable = false;
		//解除は同じ//タップが起動したら認識する
		inputrequest = true;
	}
	/// <summary>
	/// Time above the threshold (squared length over 2.25) adds and calm time subtracts, floored at
	/// 0. When over the limit, the value is clamped to one frame above it, so at a steady frame
	/// rate a single calm frame ends the report.
	/// </summary>
	private bool IsShake() {
		if( Input.acceleration.sqrMagnitude > cShakeLength * cShakeLength) {
			mShakeFrame += Time.deltaTime;
		} else {
			mShakeFrame -= Time.deltaTime;
		}
		if (mShakeFrame < 0) {
			mShakeFrame = 0;
		}
		if (mShakeFrame > cShakeCheckFrame) {
			mShakeFrame = cShakeCheckFrame + Time.deltaTime;
			return true;
		}
		return false;
	}
	public bool GetShakeState() {
		return shakef;
	}
	
	public void Start() {
		inputenable = true;
		mTouchPosition	= Vector2.zero;	
		mPosition		= Vector2.zero;	
		mStartPosition	= Vector2.zero;	
		isBeganProcess	= false;
		
		Camera cam = CalcCamera.GetCamera;
		if (CalcCamera.IsNeedIPadScreenProccess()) {
			isIpad = true;
		}
		else{
			isIpad = false;
		}

		Input.ResetInputAxes();
	}
	
	public void Update() {
		// 入力取得
		UpdateInputData();
	
		if( inputenable ) {
			// 入力を元に判定する
			mState = UpdateState();			
			shakef = IsShake();
		}
		// タッチで再開する
		else if( inputrequest && mInputData.mIsEnable && mInputData.mPhase == TouchPhase.Ended ) {
			inputenable = true;
			ResetState();
		}
		else {
			mState = eTouchState.NONE;
		}
		// Runs even while input is disabled, so the grace period keeps expiring.
		if(activelesscount > 0.0f){
			activelesscount -= 60.0f * Time.deltaTime;
		}
	}
	
}
