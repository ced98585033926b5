/*
 * Runs a drag-and-hold check for one coin sprite against three square target zones. While the coin
 * is selected, Update drags it (S_MoveCoin), then judges motion from the one-frame displacement
 * between mAnmPos and nowPos (S_MoveEvent), then judges whether it rests on a target
 * (S_StopPosEvent). Each result is passed on as an EventManager.TOUCHCHECK, together with a sound.
 * The halt flag is set by a too-fast drag, by a decision, or by TaskFldShinigami_CoinHalt, and it
 * silences the move and position events; no code here clears it. TaskFldShinigami_SetCoin brings
 * positions and counters into line before the coin is selected.
 */
using UnityEngine;

public class ShinigamiCoin {

	private const float STOP_TIME           = 600.0f;
	private const int FAIL_COUNT            = 70;		// 回転率の無効化カウント
	private const int SUCCESS_COUNT         = 100;		// 成功時のカウント
	private const int DECIDE_COUNT          = 100;		// コインの決定カウント
	private const char NOT                  = 'n';
	private const char HIT_OK               = 'h';
	private const char DECIDE_OK            = 'd';
	private const int HIT                   = 0;
	private const int DECIDE                = 1;
	private const int OUT                   = 2;

	public const float cToriiX              = 466;
	public const float cToriiY              = 130.0f;

	public const float cWhiteX              = 308;
	public const float cWhiteY              = 323.0f;
	
	public const float cBlackX              = 624;
	public const float cBlackY              = 323.0f;

	public const float cWide                = 266;
	public const float cWideY               = 268;

	public const float cTouchRange          = 30.0f;

	private PackedSprite mSprite;											// 鳥居コインのスプライト
	private Vector2 mSpritePosition         = new Vector2(  580, 400);		// 鳥居コインの初期座標
	private float mOffsetZ;													// 描画深度Z軸
	private Vector2 mAnmPos;												// 鳥居コインのアニメーション座標

	private int onCoin;

	private bool mSelect;													// コインの選択フラグ
	private bool nowTouch;													// スワイプのフラグ
	private Vector2 startPos;												// スワイプ半径
	private Vector2 nowPos;													// 移動距離測定用
	private bool moveFlg;													// 移動フラグ
	private float moveCount;												// 回転半径
	private int speedCount;													// 移話速度
	private float stopCount;												// カウント値
	private int failCount;													// 回転率を無効化するカウント値
	private float FAST_MOVE_SPEED           = 9.0f;							// 回転半径の閾値
	private int halt;														// 回転フラグ

	public struct RelateEventListAndTouchCheck
	{
		public RelateEventListAndTouchCheck( EventList inEventList, EventManager.TOUCHCHECK inTouchCheck)
		{
		}
	}
	/// <summary>
	/// One square target. kind holds its hit, decide and out results, indexed by HIT, DECIDE and
	/// OUT. lx/rx/uy/dy are exclusive bounds, count is the number of frames spent inside, and
	/// nowFlg is NOT, HIT_OK or DECIDE_OK.
	/// </summary>
	public struct COIN_HIT_DATE{
		public COIN_[] kind;
		public float lx,rx,uy,dy;
		public float count;
		public char nowFlg;
		public COIN_HIT_DATE(COIN_[] inKind,float inLx,float inRx,float inUy,float inDy,float inCount,char inNowFlg){
			kind  = inKind;
			lx    = inLx;
			rx    = inRx;
			uy    = inUy;
			dy    = inDy;
			count = inCount;
			nowFlg=inNowFlg;
		}
	}
	/// <summary>
	/// Several names share a value: HIT_START and HIT_TORII are 0, and HIT_MAX and HIT_OTHER are 3.
	/// The value 3 is also the "nothing happened" result of S_StopPosChenck, and it matches no case
	/// in S_StopPosEvent.
	/// </summary>
	public enum COIN_{
		HIT_START=0,HIT_TORII=0,HIT_WHITE  = 1,HIT_BLACK =2,
		HIT_MAX  =3,
		DECIDE_TORII= 4,DECIDE_WHITE=5,	DECIDE_BLACK=6,
		OUT_TORII =7,OUT_WHITE = 8,	OUT_BLACK = 9,HIT_OTHER=3,
	};
	
	public static COIN_[]TORII = new COIN_[] { COIN_.HIT_START, COIN_.DECIDE_TORII, COIN_.OUT_TORII };
	public static COIN_[]WHITE = new COIN_[] { COIN_.HIT_WHITE, COIN_.DECIDE_WHITE, COIN_.OUT_WHITE };
	public static COIN_[]BLACK = new COIN_[] { COIN_.HIT_BLACK, COIN_.DECIDE_BLACK, COIN_.OUT_BLACK };
	public COIN_HIT_DATE []hit_tbl;
	
	public RelateEventListAndTouchCheck[] EListEmanager = new RelateEventListAndTouchCheck[0] {
	};

	/**
	 * Init　初期化
	 *
	 * @paran[ in] inOffsetZ
 	 **/
	public ShinigamiCoin( float inOffsetZ)
	{
		// スプライト生成
		mSprite = null;
		mSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource("Prefabs/UI/SpecialUI/SPUI_Seal"), Vector3.zero, Quaternion.identity);
		mSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
		mSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER);
		mSprite.CalcCamera = CalcCamera.GetCamera;
		mSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f );

		// 絶対座標x → 相対座標xに変換
		float tXofset=cToriiX+133;	
		float tYofset=cToriiY+EventHati.instance.mCalcOfset+134;

		float wXofset=cWhiteX+133;
		float wYofset=323+EventHati.instance.mCalcOfset+134;

		float bXofset=cBlackX+133;
		float bYofset=323+EventHati.instance.mCalcOfset+134;

		hit_tbl = new COIN_HIT_DATE[] {
			new COIN_HIT_DATE(TORII,tXofset-cTouchRange,tXofset+cTouchRange,tYofset-cTouchRange,tYofset+cTouchRange,HIT,NOT),
			new COIN_HIT_DATE(WHITE,wXofset-cTouchRange,wXofset+cTouchRange,wYofset-cTouchRange,wYofset+cTouchRange,HIT,NOT),
			new COIN_HIT_DATE(BLACK,bXofset-cTouchRange,bXofset+cTouchRange,bYofset-cTouchRange,bYofset+cTouchRange,HIT,NOT),
		};

		mOffsetZ = inOffsetZ;
		mSprite.transform.position = EventUtility.FieldToWorldPos(mSpritePosition, mOffsetZ);
		mAnmPos = mSpritePosition;

		mSprite.PlayAnim("TEN_YEN");
		// Hide	見えるようにする
		mSprite.Hide(false);

		// This is compared with the squared one-frame displacement from S_MoveSpeed, so it is in
		// squared field units.
		FAST_MOVE_SPEED = 226.5625f;
		onCoin = 3;
		nowTouch = false;
		moveCount = 0.0f;
		mSelect = false;
		moveFlg = false;
		speedCount = 0;
		stopCount =0.0f;
		failCount = -1;
		// Starts every target as outside with zero frames; HIT_MAX equals the three table entries.
		for (int i = 0; i < (int)COIN_.HIT_MAX; i++) {
			hit_tbl [i].count = 0.0f;
			hit_tbl [i].nowFlg = 'n';
		}
		SoundManager.PlaySE3D( SoundManager.eSELabel.SE_hachikou_touch, mSprite.transform.position);
	}

	/**
	 * 鳥居コインの移動処理
	 *
	 * @return bool
	 ***/
	private bool S_MoveCoin(){
		// Drags the coin. A touch that begins within 75 units of mAnmPos grabs it and records the
		// grab offset. Later touch frames set mAnmPos to the touch point plus that offset, clamped
		// to x 220–900 and y 170–600 plus mCalcOfset. Release commits the position as the new rest
		// point. Always returns false.
		Vector2 pos;
		SPUITouchCheck mMouse = EventShinigami.instance.mMouse;
		if(mMouse.IsTouch){
			pos = mMouse.getEventTouch();
			if( !nowTouch){
				if(S_TouchCoin(pos)){
					// The offset is measured from mSpritePosition, which matches mAnmPos while the
					// coin rests, so the coin does not jump when grabbed.
					startPos.x = mSpritePosition.x - pos.x;
					startPos.y = mSpritePosition.y - pos.y;
					nowTouch = true;
					SoundManager.PlaySE3D( SoundManager.eSELabel.SG_shinigamisan_touch, EventUtility.FieldToWorldPos( pos, mOffsetZ));
				}
			}else{
				mAnmPos.x = pos.x + startPos.x;
				mAnmPos.y = pos.y + startPos.y;

				float stop_miny = 170.0f+EventHati.instance.mCalcOfset;
				float stop_maxy = STOP_TIME+EventHati.instance.mCalcOfset;

				if (mAnmPos.x < 220.0f) mAnmPos.x = 220.0f;
				if (mAnmPos.x > 900.0f) mAnmPos.x = 900.0f;
				if (mAnmPos.y > stop_maxy) mAnmPos.y = stop_maxy;
				if (mAnmPos.y < stop_miny) mAnmPos.y = stop_miny;
			}
		}else{
			if(nowTouch){
				SoundManager.PlaySE3D( SoundManager.eSELabel.SG_shinigamisan_release, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				// nowPos is the position S_MoveEvent stored on the previous frame, that is, the
				// last dragged position.
				mSpritePosition = nowPos;
			}
			nowTouch = false;
		}
		return false;
	}

	/**
	 * 鳥居コインのタッチ判定
	 *
	 * @return true
	 ***/
	private bool S_TouchCoin(Vector2 t){
		// Grab test: an exclusive square with a 75-unit half-width around mAnmPos, much wider than
		// the 15-unit test in TaskFldShinigami_TouchCoin.
		float R = 75.0f;
		float H = 75.0f;
		float ax = mAnmPos.x;
		float ay = mAnmPos.y;
		if (ax-R < t.x && t.x < ax+R && ay-H < t.y && t.y < ay+H)return true;	// タッチ判定内
		return false;															// タッチはずれた
	}

	/**
	 * Seq_Fld_SetTouchNextEvent	タッチステータス変更
 	 **/
	private void Seq_Fld_SetTouchNextEvent( EventManager.TOUCHCHECK touchCheck)
	{
		// Outside debug mode the TOUCHCHECK is cast to EventList.FLD_EVENT for EventManager, so
		// the two enums must line up by value. The speech-bubble state is updated in both modes.
		if (!EventShinigami.instance.IsDebugMode) {
			EventManager.instance.Seq_Fld_SetTouchNextEVent( (EventList.FLD_EVENT)touchCheck);
		}
		EventShinigami.instance.mFukidashi.ChangeEventState ( EventShinigami.instance.mEventGet.getEvent( touchCheck));
	}
	
	/**
	 * Seq_Fld_SetTouchNextEvent	タッチステータス変更
 	 **/
	private void Seq_Fld_SetTouchNextEventAndExit( EventManager.TOUCHCHECK touchCheck)
	{
		EventShinigami.instance.ExitProc( touchCheck);
	}

	/**
	 * 鳥居コインの不良判定
	 *
	 * @return true
	 ***/
	private bool S_MoveEvent(){
		// Runs the moving, fast and stopped checks in that order, all gated by halt, then the fail
		// countdown, which is not gated. nowPos must be set from mAnmPos last so that the next
		// frame measures exactly one frame of movement.
		if(halt==0){
			if(S_MoveFlg()){
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEvent(EventManager.TOUCHCHECK.MOVEING);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
			}
			if(S_MoveSpeedComent()){
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEvent(EventManager.TOUCHCHECK.FASTMOVEING);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
			}
			if(S_MoveStop()){
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEvent(EventManager.TOUCHCHECK.NOTMOVE);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
			}
		}
		if(S_MoveFail()){
			if (!EventShinigami.instance.IsDebugMode) {
				EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
			}
			Seq_Fld_SetTouchNextEventAndExit(EventManager.TOUCHCHECK.FAIL);
			SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
		}
		nowPos.x = mAnmPos.x;
		nowPos.y = mAnmPos.y;
		return true;
	}

	/**
	 * 鳥居コインの動作フラグ
	 *
	 * @return bool
	 ***/
	private bool S_MoveFlg(){
		// Returns true only on the frame the coin starts moving after being still; because
		// moveSpeed is 0, any nonzero displacement counts. Once the coin is moving, a run of still
		// frames clears moveFlg so a later move is reported again.
		int moveSpeed=0;
		bool val=false;
		float nowx = mAnmPos.x - nowPos.x;
		float nowy = mAnmPos.y - nowPos.y;
		if(nowx==0 && nowy ==0 && moveFlg == true){
			moveCount++;
			// moveCount is raised before this test, so moveFlg clears on the 121st consecutive
			// still frame.
			if(moveCount>120){
				moveFlg = false;
				moveCount = 0.0f;
			}
		}
		if(nowx>moveSpeed||nowx<-moveSpeed||nowy>moveSpeed||nowy<-moveSpeed){
			if(moveFlg == false){
				moveCount=0.0f;
				moveFlg = true;
				val = true;
			}
		}
		return val; 
	}

	/**
	 * 鳥居コインの加速度カウント
	 *
	 * @return bool
	 ***/
	private bool S_MoveSpeedComent(){
		// A drag faster than FAST_MOVE_SPEED is reported once, sets halt and arms failCount with
		// FAIL_COUNT. Trace: the fast frame sets 70, and S_MoveFail on the same frame makes it 69.
		// It reaches 0 69 frames later, and the next frame reports FAIL, 70 frames after the fast
		// drag.
		if(S_MoveSpeed() > FAST_MOVE_SPEED){
			if(speedCount==0){
				speedCount = 1;
				failCount = FAIL_COUNT;
				halt = 1;
				return true;
			}
		}else if(speedCount>15){
			speedCount = 0;
			failCount = -1;
		}else if(speedCount!=0){
			speedCount++;
		}

		return false;
	}

	/**
	 * 鳥居コインの加速度計算
	 *
	 * @return float
	 ***/
	private float S_MoveSpeed(){
		// Squared length of the last frame's displacement with no square root; for example, a move
		// of 9 by 12 gives 225.
		float nowx = mAnmPos.x - nowPos.x;
		float nowy = mAnmPos.y - nowPos.y;
		float speed = nowx*nowx+nowy*nowy;
		return speed;
	}

	/**
	 * 鳥居コインの停止判定
	 *
	 * @return bool
	 ***/
	private bool S_MoveStop(){
		// Counts frames in which the coin is not moving and every target flag is NOT, and reports
		// once every 600 such frames. Any movement or contact with a target resets the count.
		int cnt;
		char ispint = 'a';
		// The loop stops at the first target whose flag is not NOT, so ispint ends as NOT only
		// when all three flags are NOT.
		for(cnt=0;cnt<(int)COIN_.HIT_MAX;cnt++){
			ispint = hit_tbl[cnt].nowFlg;
			if(ispint!=NOT){
				break;
			}
		}
		
		if(moveFlg==false&&ispint==NOT){
			stopCount++;
			// stopCount rises from 0 in steps of exactly 1, so this float equality with 600 is
			// reached.
			if(stopCount == STOP_TIME){
				stopCount = 0.0f;
				return true;
			}
		}else{
			stopCount = 0.0f;
		}

		return false; 
	}

	/**
	 * 鳥居コインの速度のペナルディ
	 *
	 * @return bool
	 ***/
	private bool S_MoveFail(){
		// failCount -1 means idle. A positive value counts down by one each frame, and the call
		// that finds 0 reports once and returns it to -1.
		if(failCount>0){
			failCount--;
		}else if(failCount==0){
			failCount = -1;
			return true;
		}
		return false;
	}
	
	/**
	 * コインの停止位置判定
	 *
	 * @return bool
	 ***/
	private bool S_StopPosEvent(){
		// Turns the target result into a JUDGMENTAREA in or out event. For a decision it exits the
		// event and sets halt instead. S_StopPosChenck runs even while halted, so target counters
		// keep advancing although nothing is reported.
		int val;
		val=S_StopPosChenck();
		if(halt==0){
			switch(val){
			case (int)COIN_.OUT_BLACK:
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEvent(EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				break;
			case (int)COIN_.OUT_WHITE:
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEvent(EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				break;
			case (int)COIN_.OUT_TORII:
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEvent(EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				break;
			case (int)COIN_.HIT_BLACK:
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEvent(EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				break;
			case (int)COIN_.HIT_WHITE:
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEvent(EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				break;
			case (int)COIN_.HIT_TORII:
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEvent(EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				break;
			case (int)COIN_.DECIDE_BLACK:
				Seq_Fld_SetTouchNextEventAndExit(EventManager.TOUCHCHECK.DECIDE_BLACK);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				halt = 1;
				break;
			case (int)COIN_.DECIDE_WHITE:
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEventAndExit(EventManager.TOUCHCHECK.DECIDE_WHITE);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				halt = 1;
				break;
			case (int)COIN_.DECIDE_TORII:
				if (!EventShinigami.instance.IsDebugMode) {
					EventManager.instance.Seq_Fld_SetTouchStatus( EventManager.TOUCHSTATUS.CHECK);
				}
				Seq_Fld_SetTouchNextEventAndExit(EventManager.TOUCHCHECK.DECIDE_SHRINE);
				SoundManager.PlaySE3D( SoundManager.eSELabel.SE_keyword_switch, EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ));
				halt = 1;
				break;
			}
		}
		return false;
	}

	/**
	 * コインの停止位置判定処理
	 *
	 * @return int
	 ***/
	private int S_StopPosChenck(){
		// Per-frame state machine for each target. After 101 frames inside its box, a target goes
		// from NOT or HIT_OK to DECIDE_OK and its hit kind is returned. After 101 more frames
		// inside, its decide kind is returned and it goes back to NOT. Leaving while DECIDE_OK
		// returns its out kind; leaving in any other state just clears it. A return skips the
		// later targets for that frame, and onCoin records the target the coin is in.
		int i;
		int val = (int)COIN_.HIT_MAX;
		onCoin = (int)COIN_.HIT_MAX;
		for(i=0;i<(int)COIN_.HIT_MAX;i++){
			if(mAnmPos.x>hit_tbl[i].lx && mAnmPos.x<hit_tbl[i].rx
				&& mAnmPos.y<hit_tbl[i].dy && mAnmPos.y>hit_tbl[i].uy){
					if(hit_tbl[i].nowFlg == NOT ||hit_tbl[i].nowFlg == HIT_OK){
						hit_tbl[i].count++;
						onCoin = i;
						hit_tbl[i].nowFlg = HIT_OK;
						// count is raised before this test, so passing SUCCESS_COUNT 100 happens
						// on the 101st frame.
						if(hit_tbl[i].count > SUCCESS_COUNT){
							hit_tbl[i].count = 0;
							hit_tbl[i].nowFlg = DECIDE_OK;
							return (int)hit_tbl[i].kind[HIT];
						}
					}else if(hit_tbl[i].nowFlg == DECIDE_OK){
						onCoin = i;
						hit_tbl[i].count++;
						if(hit_tbl[i].count > SUCCESS_COUNT){
							hit_tbl[i].count = 0;
							hit_tbl[i].nowFlg = NOT;
							return (int)hit_tbl[i].kind[DECIDE];
						}
					}
			}else{
				hit_tbl[i].count = 0;
				if(hit_tbl[i].nowFlg == DECIDE_OK){
					hit_tbl[i].nowFlg = NOT;
					return (int)hit_tbl[i].kind[OUT];
				}else hit_tbl[i].nowFlg = NOT;
			}
		}
		return val;
	}

	/**
	 * TaskFldShinigami_SetCoin　コインの選択設定
	 *
	 * @param[ in] inSelect
 	 **/
	public  void TaskFldShinigami_SetCoin(bool inSelect)
	{
		// Setting nowPos and mAnmPos to mSpritePosition gives a zero displacement on the next
		// frame, so stale positions cause no move or fast-drag report. Target flags, halt and
		// failCount are left unchanged.
		nowTouch = false;
		moveFlg = false;
		speedCount = 0;
		stopCount =0.0f;
		nowPos = mSpritePosition;		// 移動距離測定用
		mAnmPos = mSpritePosition;		// 鳥居コインのアニメーション座標
		for (int i = 0; i < (int)COIN_.HIT_MAX; i++) {
			hit_tbl [i].count = 0.0f;
		}
		mSelect = inSelect;				// コインの選択フラグ
	}

	/**
	 * タッチ判定の管理
	 *
	 * @param[ in] t
	 * @return  true		タッチ判定
	 * @return false		タッチ判定外
 	 **/
	public bool TaskFldShinigami_TouchCoin(Vector2 t)
	{
		// The same exclusive square test as S_TouchCoin, but with a 15-unit half-width.
		float R = 15.0f;
		float H = 15.0f;
		float ax = mAnmPos.x;
		float ay = mAnmPos.y;
		if (ax-R < t.x && t.x < ax+R && ay-H < t.y && t.y < ay+H) return true;	// タッチ判定内
		return false;															// タッチはずれた

	}

	/**
	 * TaskFldShinigami_OnCoin	オンコイン　
	 *
	 * @return val
 	 **/
	public int TaskFldShinigami_OnCoin()
	{
		// Maps onCoin index 0–2 to 1–3, and HIT_MAX, which is also the starting value, to 0.
		int val = onCoin+1;
		if(onCoin == (int)COIN_.HIT_MAX) val = 0;
		return val;
	}

	/**
	 * TaskFldShinigami_CoinHalt	表示している画像の状態を停止
 	 **/
	public void TaskFldShinigami_CoinHalt()
	{
		halt = 1;
	}

	/**
	 * TaskFldShinigami_CoinIsHalt	停止状態の取得
 	 **/
	public bool TaskFldShinigami_CoinIsHalt()
	{
		if(halt >0) return true;
		return false;
	}


	/**
	 * Update	更新
 	 **/
	public void Update()
	{
		// Only a selected coin reacts to touch and emits events. The order matters: the motion
		// checks compare the freshly dragged mAnmPos with last frame's nowPos.
		if (mSelect) {
			S_MoveCoin();

			S_MoveEvent();

			S_StopPosEvent();
		}
		// The sprite follows mAnmPos every frame, whether or not the coin is selected.
		mSprite.transform.position = EventUtility.FieldToWorldPos( mAnmPos, mOffsetZ);
	}
	
	/**
	 * Destroy	破棄処理
 	 **/
	public void Destroy()
	{
		// Nulling mSprite afterwards makes a repeated Destroy call do nothing.
		if (mSprite != null) {
			// Hide	見えなくする
			mSprite.Hide( true);
			// Delete	削除
			mSprite.Delete();
			GameObject.Destroy(mSprite.gameObject);
			mSprite = null;
		}
	}
}
