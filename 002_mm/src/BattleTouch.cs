/*
 * Turns touch and accelerometer input into one battle touch command per Update and finds which
 * battle object the finger is on. UpdateInputData picks the usable touch for the frame. Update
 * then records the trigger, current and release positions in touch and screen space for each
 * phase. UpdateTouchCommand classifies the gesture as click, repeat, slash, rub, drag, shake or
 * neutral. Repeat, rub and shake are only detected when SetTouchEnableCommand has enabled them for
 * the active badge slot. Other code reads TouchCommand after Update and asks GetTouchObject,
 * GetDragObject or the slash queries for a target; these read the positions Update left behind.
 */
using UnityEngine;
using System.Collections;


/**
 *	バトルタッチ.
 */
public class BattleTouch
{
	/** タッチコマンド.	*/
	public enum eTouchCommand
	{
		/// <summary>
		/// Set when there is no valid touch and no shake, when a release is neither a click nor a
		/// slash, and by ClearTouchObject or SetBattleEnd.
		/// </summary>
		NONE,			//無効.
		/// <summary>
		/// Reported while a finger is down but no gesture is decided yet, including the Began frame
		/// and the first cClickDelta seconds after it.
		/// </summary>
		NEUTRAL,		//中立.
		CLICK,			//クリック.
		REPEAT,			//連続クリック.
		SLASH,			//スラッシュ.
		PUSH,			//押し込み.
		DRAG,			//ドラッグ.
		RUB,			//こすり.
		SHAKE,			//振り回し.
	};
	
	/** その他のコマンドタイプ */
	public enum eEtcCommandType
	{
		/// <summary>
		/// Values index EnableEtcCommand and BackupEtcCommand, and MAX (3) is used as the length of
		/// both arrays.
		/// </summary>
		START	= 0,
		Repeat	= START,
		Rub,
		Shake,
		MAX,
	};
	
	/** コマンド有効スロット */
	public enum eEnableSlot
	{
		/// <summary>
		/// Used as bit flags: SetTouchEnableCommand ORs Main and Sub together, so a value of 3
		/// means the command works from either slot.
		/// </summary>
		None		= 0,
		Main		= 1,
		Sub			= 2,
	};
	
	//BattleManagerインスタンス.
	private BattleManager BattleManagerObject	{ get; set; }
	//BattlePlayerインスタンス.
	private BattlePlayer BattlePlayerObject		{ get; set; }
	//BattleCamera インスタンス
	private BattleCamera BattleCameraObject		{ get; set; }
	
	//入力情報.
	private InputData mInputData;
	//コマンド判定用入力情報.
	private class InputData
	{
		/// <summary>
		/// Holds the touch chosen for the current frame; when a frame has no usable touch only
		/// IsEnable is cleared, and Point, Phase and DeltaTime keep the last accepted values.
		/// </summary>
		public InputData()
		{
			IsEnable	= false;
		}
		
		//!< 座標.
		public Vector3	Point		{ get; set; }
		//!< フェイズ.
		public TouchPhase	Phase		{ get; set; }
		//!< 入力時間.
		public float	DeltaTime	{ get; set; }
		//!< 入力有無.
		public bool		IsEnable	{ get; set; }
	};
	
	private static float	temp_InputDataMouseDeltaTime	= 0;
	
	//定数
	/** クリック時間 */
	private const float		cClickDelta	= 0.2f;
	/** クリック移動量 */
	private const float		cClickScreenLength	= 48.0f;
	/** 連続クリック時間 */
	private const float		cRepeatDelta	= 0.56666666f;
	/** 連続クリックの最小回数 */
	private const int		cRepeatCheckCount	= 5;
	/** 押し込み量 */
	private const float		cPushScreenLength	= 12.0f;
	/** プレイヤータッチ補正(X) */
	private const float		cTouchModefyPlayerWidth		= 72.0f;
	/** プレイヤータッチ補正(Y) */
	private const float		cTouchModefyPlayerHeight	= 54.0f;
	/** オブジェクトの奥行き分 */
	private const float		cTouchObjectDepth			= 36.0f;
	/** スラッシュ判定時間 */
	private const float		cSlashTime		= 0.2f;
	/** スラッシュ判定移動距離 */
	private const float		cSlashLength	= 48.0f;
	
	/** こすり判定移動距離（長） */
	private const float		cRubLengthLong	= 36.0f;
	/** こすり判定移動距離 */
	private const float		cRubLength		= 20.0f;
	/** こすりのチェックを行う時間（フレーム） */
	private const float		cRubCheckFrame	= 0.06666667f;
	/** こすりの最低チェック回数 */
	private const int		cRubCheckCount	= 5;
	
	/** 振った判定時間 */
	private const float		cShakeLength	= 1.25f;
	/** 振った判定チェック時間 */
	private const float		cShakeCheckFrame	= 0.1f;
	
	/** タッチベクトル */
	public Vector2		SlashVector		{ get; set; }
	
	//変数
	//タッチコマンド.
	private eTouchCommand	mTouchCommand;
	//固有コマンドの入力反応かどうか.
	private eEnableSlot[]	EnableEtcCommand	{ get; set; }	//エレメント番号で   0: None 1:MainEnable 2:SubEnable 3:AllEnable へ
	/// <summary>
	/// Snapshot taken by ResetTouchEnable and copied back by RestoreTouchEnable.
	/// </summary>
	private eEnableSlot[]	BackupEtcCommand	{ get; set; }	//エレメント番号で   0: None 1:MainEnable 2:SubEnable 3:AllEnable へ
	
	//タッチ開始座標(操作座標).
	private Vector2			mTouchPos;
	//トリガー座標（開始座標）.
	private Vector2			mTriggerPos;
	//トリガー座標（画面位置）.
	public Vector2			TriggerScreenVector		{ get; private set; }
	//こすりのベースベクトル.
	private Vector2			mRubPos;
	//最小座標.
	private Vector2			mRubMin;
	//最大座標.
	private Vector2			mRubMax;
	//こすりをチェックしている時間.
	private float			mRubFrame;
	//こすり持続時間.
	private int				mRubCount;
	//こすりの基準ベクトル.
	private Vector2			mRubVector;
	//振り回しをチェックしている時間.
	private float			mShakeFrame;
	//タッチした画面位置.
	private Vector2			mTouchToScreenPos;
	//トリガーした画面位置.
	private Vector2			mTriggerToScreenPos;
	//トリガーオブジェクト.
	private BattleObject	mTouchTriggerObject;
	//リリースオブジェクト
	public BattleObject		TouchReleaseObject		{ get; set; }
	//現在位置オブジェクト.
	private BattleObject	mTouchCurrentObject;
	//トリガー時間
	private float			mTriggerTime;
	//ドラッグベクトル.
	private Vector2			mDragVector;
	
	/** 溜めの開始時間 */
	public float	PushTime		{ get; private set; }
	/** コマンド判定の有効か */
	public bool		IsEnable		{ get; set; }
	/** 初めてタッチされたか */
	private bool		IsBegenProcess		{ get; set; }
	/** 連続をけしていくフレーム */
	public float	RepeatFrame		{ get; private set; }
	/** 連続の回数 */
	private int		mRepeatCount;
	
	/**
	 *	コンストラクタ.
	 */
	public BattleTouch()
	{
		//マネージャインスタンスの取得.
		BattleManagerObject	= BattleManager.GetBattleManager;
		BattlePlayerObject	= BattlePlayer.GetBattlePlayer;
		BattleCameraObject	= BattleCamera.GetBattleCamera;
		
		//入力処理のイネーブルは.
		IsBegenProcess	= false;
		
		//タッチ座標を初期化.
		mTouchPos		= Vector2.zero;
		mTriggerPos		= Vector2.zero;
		mTouchToScreenPos	= Vector2.zero;
		mTriggerToScreenPos	= Vector2.zero;
		
		mDragVector		= Vector3.zero;
		
		//スクリーン座標
		TriggerScreenVector	= Vector2.zero;
		
		//コマンドを初期化.
		TouchCommand	= eTouchCommand.NONE;
		
		//タッチオブジェクト参照を初期化.
		mTouchTriggerObject	= null;
		mTouchCurrentObject	= null;
		
		PushTime		= 0.0f;
		
		//こすり・振り回し
		mShakeFrame		= 0.0f;
		
		//連打
		RepeatFrame		= 0.0f;
		mRepeatCount	= 0;
		
		//入力データの初期化.
		mInputData	= new InputData();
		
		//固有コマンドの受付設定.
		EnableEtcCommand		= new eEnableSlot[(int)eEtcCommandType.MAX];
		BackupEtcCommand		= new eEnableSlot[(int)eEtcCommandType.MAX];
		EnableEtcCommand[0]	= eEnableSlot.None;
		EnableEtcCommand[1]	= eEnableSlot.None;
		EnableEtcCommand[2]	= eEnableSlot.None;
		// ResetTouchEnable also copies this all-None table into the backup, so a
		// RestoreTouchEnable before any SetTouchEnableCommand leaves every extra command disabled.
		ResetTouchEnable();
	}
	
	/**
	 *	タッチコマンドプロパティ.
	 */
	public eTouchCommand	TouchCommand {
		get {
			return mTouchCommand;
		}
		
		set {
			mTouchCommand	= value;
		}
	}
	
	/**
	 *	タッチトリガーオブジェクトプロパティ.
	 */
	public BattleObject	TouchTriggerObject {
		get {
			return mTouchTriggerObject;
		}
	}
	
	/**
	 *	タッチ対象オブジェクトプロパティ.
	 */
	public BattleObject	TouchCurrentObject {
		get {
			return mTouchCurrentObject;
		}
	}
	
	/** 当たり判定マージン補正量.	*/
	public float	ObjectDepth {
		get {
			return	cTouchObjectDepth;
		}
	}
	/** タップされた実際の奥行き座標 */
	public Vector3	TouchPos {
		get {
			return	mTouchPos;
		}
	}
	/** タップした座標 */
	public Vector3	TriggerPos {
		get {
			return	mTriggerPos;
		}
	}
	/** 前フレームからのベクトル */
	public Vector3	DragVector {
		get {
			return	mDragVector;
		}
	}
	
	/** こすり中心座標 */
	public Vector2	RubPos {
		get {
			return	mRubPos;
		}
	}
	/** こすり持続時間 */
	public float	RubFrame {
		get {
			return	mRubFrame;
		}
	}
	/** 回数 */
	public int	RubCount {
		get {
			return	mRubCount;
		}
	}
	/** こすり開始判定許容時間 */
	public float	RubCheckFrame {
		get {
			return	cRubCheckFrame;
		}
	}
	/** 連続回数 */
	public int RepeatCount {
		get {
			return mRepeatCount;
		}
	}
	/** こすり良開始判定カウント */
	public int RubCheckCount {
		get {
			return	cRubCheckCount;
		}
	}
	/** 連続良開始判定カウント */
	public int RepeatCheckCount {
		get {
			return	cRepeatCheckCount;
		}
	}
	
	/** 画面クリップされたスクリーン座標 */
	public Vector2 ClipPos {
		get {
			// Passes the current touch screen position and a 24 by 24 size to
			// BattleField.ClipObjectPosition to keep it on the field.
			return	BattleField.GetBattleField.ClipObjectPosition(TouchToScreenPos, new Vector2(24.0f, 24.0f));
		}
	}
	/** タッチ座標スクリーン換算 */
	public Vector2 TouchToScreenPos {
		get {
			return	mTouchToScreenPos;
		}
	}
	/** トリガー座標スクリーン換算 */
	public Vector2 TriggerToScreenPos {
		get {
			return	mTriggerToScreenPos;
		}
	}
	
	/**
	 * タッチ有効の設定を初期化する
	 */
	public void	ResetTouchEnable()
	{
		// The snapshot is taken before clearing; a second call without RestoreTouchEnable in
		// between overwrites the snapshot with the already cleared table.
		BackupEtcCommand[0]	= EnableEtcCommand[0];
		BackupEtcCommand[1]	= EnableEtcCommand[1];
		BackupEtcCommand[2]	= EnableEtcCommand[2];
		
		EnableEtcCommand[0]	= eEnableSlot.None;
		EnableEtcCommand[1]	= eEnableSlot.None;
		EnableEtcCommand[2]	= eEnableSlot.None;
	}
	
	/**
	 * タッチ有効の設定を復元する
	 */
	public void	RestoreTouchEnable()
	{
		EnableEtcCommand[0]	= BackupEtcCommand[0];
		EnableEtcCommand[1]	= BackupEtcCommand[1];
		EnableEtcCommand[2]	= BackupEtcCommand[2];
	}
	
	/**
	 * スロットからタッチ有効の設定を行う
	 * @param	inSlotType	適応するスロットタイプ
	 * @param	inType		固有タッチコマンドの種類
	 */
	public void	SetTouchEnableCommand( PlayerParam.eBadgeSlotType inSlotType, eEtcCommandType inType )
	{
		// Flags accumulate with OR and nothing here clears them, so an enabled command is only
		// turned off again through ResetTouchEnable. Example: Main and then Sub for Rub gives
		// Main|Sub. Slot types other than Main, Sub and Always change nothing.
		switch( inSlotType )
		{
		case PlayerParam.eBadgeSlotType.Main:
			EnableEtcCommand[(int)inType]	|= eEnableSlot.Main;
			break;
		case PlayerParam.eBadgeSlotType.Sub:
			EnableEtcCommand[(int)inType]	|= eEnableSlot.Sub;
			break;
		case PlayerParam.eBadgeSlotType.Always:
			EnableEtcCommand[(int)inType]	|= eEnableSlot.Main|eEnableSlot.Sub;
			break;
		}
		
		return;
	}
	
	/**
	 * 固有タッチコマンドが有効か調べて返す
	 * @param	inType		固有タッチコマンドの種類
	 */
	private bool IsTouchEnableCommand( eEtcCommandType inType )
	{
		//指定された固有タッチコマンドの有効状態を返す
		eEnableSlot enable	= EnableEtcCommand[(int)inType];
		
		// Only the bit for the currently selected badge slot counts, so a command enabled just for
		// Sub is ignored while the main slot is active.
		if( BattleManagerObject.IsBadgeMainSlot == true )
		{
			if( (enable&eEnableSlot.Main)>0 )
			{
				return true;
			}
		}
		else
		{
			if( (enable&eEnableSlot.Sub)>0 )
			{
				return true;
			}
		}
		
		return false;
	}
	
	/**
	 *	トリガーにされているオブジェクトがプレイヤーか
	 *
	 *	@return	プレイヤーならtrue.
	 */
	public bool	GetIsTouchPlayer()
	{
		if( TouchTriggerObject != null && TouchTriggerObject.Type == BattleObject.eBattleObjectType.PLAYER )
		{
			return true;
		}
		
		return false;
	}
	
	/**
	 *	入力データを更新.
	 */
	private void UpdateInputData()
	{
		Vector2		point		= Vector2.zero;
		TouchPhase	phase		= TouchPhase.Began;
		float		deltaTime	= 0.0f;
		bool		isEnable	= false;
		
		//入力データの取得.
		if( Input.touchCount > 0 )
		{
			//UIに当たっていなければテスト続行.
			for( int	i = Input.touchCount; i > 0; i-- )
			{
				// Touches are scanned from the highest index down. A touch inside the pause panel
				// stops the scan and leaves the frame with no input, a touch on the badge slots is
				// skipped, and the first other touch becomes the frame's input.
				Touch	touch	= Input.GetTouch(i-1);
				
				//ポーズパネル内での入力は無視する
				if( BattlePauseButton.IsPauseButtonScope(touch) == true )
				{
					break;
				}
				//バッジスロット範囲内のタップは無視をする
				if( BadgeSlotUI.IsBadgeSlotScope(touch) == true )
				{
					continue;
				}
				
				point		= touch.position;
				phase		= touch.phase;
				deltaTime	= touch.deltaTime;
				isEnable	= true;
				
				break;
			}
		}
		// A finger that did not begin while input was being accepted, for example one already down
		// after ClearTouchObject, is ignored until it is lifted and a new touch begins; Update
		// sets IsBegenProcess on Began.
		if( IsBegenProcess == false && phase != TouchPhase.Began )
		{
			isEnable	= false;
		}
		
		if( BattleManagerObject.PauseTriggerTimer > 0.0f )
		{
			//リザルト演出中とか、ポーズ入りした時点で入力しているのに
			//戻って入力を始めた場合などは無効とする
			isEnable = false;
		}
		
		mInputData.IsEnable	= isEnable;
		
		//有効な入力なら入力データを更新.
		if( mInputData.IsEnable == true )
		{
			Rect	clipRect	= BattleCameraObject.GetCamera().pixelRect;
			// Adds the battle camera's pixelRect origin to the raw touch position.
			mInputData.Point	= new Vector3(	point.x + clipRect.x,
												point.y + clipRect.y,
												0.0f );
			mInputData.Phase	= phase;
			mInputData.DeltaTime	= deltaTime;
		}
	}
	
	/**
	 *	指定入力情報がクリックかどうかチェック.
	 *
	 *	@param[in]	inInput	チェックする入力情報.
	 *
	 *	@retval	true	クリック.
	 *	@retval	false	クリックじゃない.
	 */
	private bool	GetIsClick( InputData inInput )
	{
		//指定の時間以下
		if( inInput.DeltaTime < cClickDelta )
		{
			// A click needs a short touch, measured by the Ended touch's DeltaTime, and little
			// travel from the trigger in screen space. Example: DeltaTime 0.1 with a 30-unit
			// offset gives 900 < 2304 (48 squared), a click; a 50-unit offset gives 2500 and
			// fails.
			if( TriggerScreenVector.sqrMagnitude < cClickScreenLength*cClickScreenLength )
			{
				return	true;
			}
		}
		
		return	false;
	}
	
	/**
	 *	指定入力情報が連続クリックかどうかチェック.
	 *
	 *	@param[in]	inInput	チェックする入力情報.
	 *
	 *	@retval	true	連続クリック.
	 *	@retval	false	通常クリック.
	 */
	private bool	GetIsRepeat( InputData inInput )
	{
		// When Repeat is disabled the counter is left alone and every click stays CLICK. Otherwise
		// a click adds to the chain only while RepeatFrame from the previous click is still
		// running; Update counts RepeatFrame down and zeroes mRepeatCount when it runs out.
		// Example: the first click sets RepeatFrame with the count still 0, each quick follow-up
		// adds one, so the sixth click of a chain reaches 5 and is the first REPEAT.
		if ( IsTouchEnableCommand(eEtcCommandType.Repeat) == false)
		{
			return	false;
		}
		
		//繰り返し判定フレーム
		if ( RepeatFrame > 0.0f )
		{
			//次の入力まで時間内かどうか
			mRepeatCount++;
		}
		
		//繰り返し判定フレームを新規セット
		RepeatFrame	= cRepeatDelta;
		
		//そのまま連続を続けた場合
		if( mRepeatCount < cRepeatCheckCount )
		{
			// Below cRepeatCheckCount the click is still reported as CLICK, but the count keeps
			// growing for the next one.
			return	false;
		}
	
		return	true;
	}
	
	/**
	 *	指定入力情報がスラッシュ（フリック）かどうかチェック.
	 *
	 *	@param[in]	inInput	チェックする入力情報.
	 *
	 *	@retval	true	スラッシュ（フリック）.
	 *	@retval	false	スラッシュ（フリック）じゃない.
	 */
	private bool	GetIsSlash( InputData inInput )
	{
		//指定の時間以下
		if( Time.time-mTriggerTime < cSlashTime )
		{
			// A slash needs the release within cSlashTime of the trigger and a screen offset
			// longer than cSlashLength (2304 squared). SlashVector is only written when a slash is
			// found, so it keeps the last slash between gestures.
			if( TriggerScreenVector.sqrMagnitude > cSlashLength*cSlashLength )
			{
				// 2点を結ぶベクトルを算出
				Vector2	node0ScreenOffset	= mTriggerToScreenPos;
				Vector2	node1ScreenOffset	= mTouchToScreenPos;
				SlashVector	= node1ScreenOffset-node0ScreenOffset;
				
				return	true;
			}
		}
		
		return	false;
	}
	
	/**
	 *	指定入力情報が押し込みかどうかチェック.
	 *
	 *	@param[in]	inInput	チェックする入力情報.
	 *
	 *	@retval	true	押し込み.
	 *	@retval	false	押し込みじゃない.
	 */
	private bool	GetIsHold( InputData inInput )
	{
		//クリック判定距離よりも小さい範囲で、規定期間継続している.
		if( TriggerScreenVector.sqrMagnitude < cPushScreenLength*cPushScreenLength )
		{
			// PushTime keeps the time the finger first settled within cPushScreenLength of the
			// trigger; moving farther away resets it to 0, and the Began case in Update also
			// clears it.
			if( PushTime <= 0.0f )
			{
				PushTime	= Time.time;
			}
			
			//時間はまだ足りなかった.
			return	false;
		}
		else
		{
			PushTime	= 0.0f;
		}
		
		return	false;
	}
	
	/**
	 *	指定入力情報がこすりかどうかチェック.
	 *
	 *	@param[in]	inInput	チェックする入力情報.
	 *
	 *	@retval	true	こすり.
	 *	@retval	false	キャンセル.
	 */
	private bool	GetIsRub( InputData inInput )
	{
		// With Rub disabled, mRubFrame and the bounds stay untouched and UpdateTouchCommand falls
		// through to DRAG.
		if ( IsTouchEnableCommand( eEtcCommandType.Rub) == false)
		{
			return	false;
		}
		
		//カウント開始.
		if( mRubFrame == 0.0f )
		{
			// An mRubFrame of 0 marks a fresh check. The bounds collapse to the current point and
			// mRubVector is set opposite the drag, so a nonzero first drag reads as a 180 degree
			// reversal and counts one stroke.
			mRubMax	= mRubMin = mRubPos	= inInput.Point;
			mRubVector		= -mDragVector;
			mRubCount = 0;
		}
		
		float	_angle	= Vector2.Angle( mRubVector, mDragVector );
		bool	isRub	= false;
		// A direction change of more than 170 degrees counts as one back-and-forth stroke and
		// becomes the new reference direction. A single long move over cRubLengthLong keeps the
		// rub going without adding a stroke.
		if( _angle > 170.0f )
		{
			isRub	= true;
			
			mRubCount++;
			mRubVector	= mDragVector;
		}
		else
		if( mDragVector.sqrMagnitude > cRubLengthLong*cRubLengthLong )
		{
			//こすりと認識する最低移動量（短辺）
			isRub	= true;
		}
		
		// Only rubbing frames widen the box and add time. A non-rub frame with a drag shorter than
		// cRubLength takes time away, and one between cRubLength and cRubLengthLong leaves the
		// timer unchanged.
		if( isRub == true )
		{
			//最大最小値を調整.
			if( mRubMin.x > inInput.Point.x )
			{
				mRubMin.x	= inInput.Point.x;
			}
			if( mRubMin.y > inInput.Point.y )
			{
				mRubMin.y	= inInput.Point.y;
			}
			if( mRubMax.x < inInput.Point.x )
			{
				mRubMax.x	= inInput.Point.x;
			}
			if( mRubMax.y < inInput.Point.y )
			{
				mRubMax.y	= inInput.Point.y;
			}
			
			//こすりカウント開始時間.
			mRubFrame	+= Time.deltaTime;
		}
		else
		if( mDragVector.sqrMagnitude < cRubLength*cRubLength )
		{
			//長辺で動かなくなっただけだと、短辺の小さい移動距離を繰り返しているだけなので、こすりから除籍
			mRubFrame	-= Time.deltaTime;
		}
		
		//その他の判定
		if( mRubFrame < 0.0f )
		{
			// Running out of time also drops the stroke count, so a new rub must build up its
			// strokes again.
			mRubFrame	= 0.0f;
			mRubCount	= 0;
		}
		
		// Success needs both enough time and enough strokes. RubPos becomes the centre of the box
		// covered since the last success, and the box restarts at the current point. mRubFrame is
		// set just past the threshold, so the next rubbing frame can succeed again while mRubCount
		// stays high. Example: x 100..140 and y 200..220 give RubPos (120,210).
		if( mRubFrame >= cRubCheckFrame && mRubCount >= cRubCheckCount )
		{
			//こすり判定を行った事にして、判定数をリフレッシュ.
			mRubPos	= (mRubMax+mRubMin)/2.0f;
			mRubMax	= mRubMin	= inInput.Point;
			mRubFrame	= cRubCheckFrame + Time.deltaTime;
			
			return	true;
		}
		
		return	false;
	}
	
	/**
	 *	指定入力情報が振り回しかどうかチェック.
	 *
	 *	@retval	true	振り回し.
	 *	@retval	false	キャンセル.
	 */
	private bool	GetIsShake()
	{
		if ( IsTouchEnableCommand( eEtcCommandType.Shake) == false)
		{
			return	false;
		}
		
		// Shake is also off during post-processing, and the accumulated time is left as it is.
		if( BattleManagerObject.IsPostProcessing == true )	//リザルト演出中は無効
		{
			return	false;
		}
		
		//まず震度を計算.
		if( Input.acceleration.sqrMagnitude > cShakeLength*cShakeLength )
		{
			//加速度センサー
			mShakeFrame	+= Time.deltaTime;
		}
		else
		{
			//ゆっくり減衰.
			mShakeFrame	-= Time.deltaTime;
		}
		
		//その他の判定
		if( mShakeFrame < 0.0f )
		{
			mShakeFrame	= 0.0f;
		}
		
		// Time with acceleration above cShakeLength (1.5625 squared) adds up and quiet time is
		// subtracted, with a floor of 0. Once the total passes cShakeCheckFrame it is held just
		// above that threshold, so SHAKE repeats every frame the device keeps moving hard and
		// stops once quiet frames bring it back down.
		if( mShakeFrame > cShakeCheckFrame )
		{
			mShakeFrame	= cShakeCheckFrame + Time.deltaTime;
			
			return	true;
		}
		
		return	false;
	}
	
	/**
	 * オブジェクトの中心座標から指定画面座標の距離を取得
	 * @param	inObject
	 * @param	inScreenPosition	（本当は使いたくない…
	 */
	private float GetObjectLength( BattleObject inObject, Vector2 inTouchScreenPosition )
	{
		Vector2 centerPos = Vector2.zero;
		// The vertical centre lies midway between ScreenPosition.y - Height and ScreenPosition.y +
		// cTouchObjectDepth. Example: y 100 and Height 80 give 100 + (-80 + 36)/2 = 78.
		float centerY = inObject.ScreenPosition.y + ( -inObject.Height + cTouchObjectDepth ) / 2.0f;	//センター計算
		centerPos.x = inTouchScreenPosition.x - inObject.ScreenPosition.x;
		centerPos.y = inTouchScreenPosition.y - centerY;
		return	centerPos.magnitude;
	}
	
	/**
	 *	指定入力情報が有効なタッチかどうか調べます
	 *	
	 *	@param[in]	inObject			調べるオブジェクト.
	 *	@param[in]	inScreenPosition	調べる画面位置座標
	 *	
	 *	@retval	true	選択可能.
	 *	@retval	false	対象外.
	 */
	private bool GetIsTouchObject( BattleObject inObject, Vector2 inTouchScreenPosition )
	{
		bool isOk = false;
		
		//対象が特定プレイヤー状態の場合は除外
		if( inObject.Type == BattleObject.eBattleObjectType.PLAYER )
		{
			// Dead players are skipped; any other object is skipped while it has any of GUARD,
			// PIERCE, BREAK or STAIN.
			if( inObject.IsFlag(BattleObject.eFlag.DEAD) == true )	//死んでいたら無効
			{
				return	false;
			}
		}
		else
		if( inObject.IsFlag(BattleObject.eFlag.GUARD|
							BattleObject.eFlag.PIERCE|
							BattleObject.eFlag.BREAK|
							BattleObject.eFlag.STAIN) == true )
		{
			//パリィ・ガード、貫通可能、部位ブレイク、懐侵入ならば対象オブジェクトではない
			return	false;
		}
		
		Vector2		pos	= inObject.DrawPosition;
		//タッチがダメージコライダーに当たっているか調べる
		if( inObject.Type == BattleObject.eBattleObjectType.PLAYER )
		{
			// The player box is widened by cTouchModefyPlayerWidth to each side and by
			// cTouchModefyPlayerHeight above and below. Example: Thick 20 at DrawPosition
			// (300,400) accepts x strictly between 208 and 392, and y from 400-Height-54 up to
			// 490.
			if( Mathf.Abs( pos.x-inTouchScreenPosition.x ) < inObject.Thick+cTouchModefyPlayerWidth	&&
				pos.y+cTouchObjectDepth+cTouchModefyPlayerHeight >= inTouchScreenPosition.y	&&
				pos.y-inObject.Height-cTouchModefyPlayerHeight <= inTouchScreenPosition.y )
			{
				isOk	= true;
			}
		}
		else
		{
			// Other objects use the bare box: half-width Thick around DrawPosition.x, and y from
			// DrawPosition.y-Height up to DrawPosition.y+cTouchObjectDepth.
			if( Mathf.Abs( pos.x-inTouchScreenPosition.x ) < inObject.Thick	&&
				pos.y+cTouchObjectDepth >= inTouchScreenPosition.y	&&
				pos.y-inObject.Height <= inTouchScreenPosition.y )
			{
				isOk	= true;
			}
		}
		
		return	isOk;
	}

	/**
	 *	指定入力情報が有効なタッチかどうか調べます.
	 *	
	 *	@param[in]	inTouchPoint	調べる画面座標.
	 *	
	 *	@retval	true	選択可能.
	 *	@retval	false	対象外.
	 */
	private BattleObject GetTouchObject( Vector2 inTouchPoint )
	{
		BattleObject	retObject	= null;
		// The touch point is converted to the screen space that the object boxes use.
		Vector2	_touchScreenPosition = CalcCamera.TouchToScreen( inTouchPoint );
		
		//プレイヤーを最初の入力判定対象とする.
		if( GetIsTouchObject( BattlePlayerObject, _touchScreenPosition ) == true )
		{
			// The player wins outright whenever its widened box is hit, even if an enemy is
			// nearer.
			return BattlePlayerObject;
		}
		
		//敵オブジェクトから、同じ距離であるかどうか（敵同士がかぶっている）テスト.
		float	length		= float.MaxValue;
		float	tmpLength;
		
		ArrayList sendbox = BattleManagerObject.EnemyList;
		foreach (BattleObject _object in sendbox)
		{
			//対象かどうかチェック.
			if( GetIsTouchObject( _object, _touchScreenPosition ) == true )
			{
				//最も近いかどうかチェック.
				tmpLength	= GetObjectLength( _object, _touchScreenPosition );
				// Strict < keeps the earlier candidate on a tie, and enemies are scanned before
				// obstacles, so an enemy wins an exact tie with an obstacle.
				if( tmpLength < length )
				{
					length	= tmpLength;
					retObject	= _object;
				}
			}
		}

		//障害物
		sendbox = BattleManagerObject.ObstacleList;
		foreach (BattleObject _object in sendbox)
		{
			//対象かどうかチェック.
			if( GetIsTouchObject( _object, _touchScreenPosition ) == true )
			{
				//最も近いかどうかチェック.
				tmpLength	= GetObjectLength( _object, _touchScreenPosition );
				if( tmpLength < length )
				{
					length	= tmpLength;
					retObject	= _object;
				}
			}
		}
		
		// Null when no box is hit.
		return retObject;
	}
	
	/**
	 *	タッチオブジェクトを決定する.
	 *
	 *	@param[in]	inInput	チェックする入力情報.
	 */
	private void FirstTouchObject( InputData inInput )
	{
		//初回タッチを扱うオブジェクトを取得
		mTouchTriggerObject	= null;
		// Trigger and current object start out equal; the release object stays null until the
		// Ended case in Update fills it.
		mTouchTriggerObject = GetTouchObject( inInput.Point );

		mTouchCurrentObject	= mTouchTriggerObject;
		TouchReleaseObject	= null;
	}
	
	/**
	 *	移動タッチのタッチオブジェクトを更新する
	 *
	 *	@param[in]	inInput	タッチ情報.
	 */
	private void UpdateTouchObject( InputData inInput )
	{
		// The current object is kept while the finger stays in its box, so overlapping objects do
		// not swap as the finger moves. Only when the finger leaves that box, or there was none,
		// is the nearest object searched again, and that search can return null.
		if( TouchCurrentObject )
		{
			Vector2		_touchScreenPosition = CalcCamera.TouchToScreen( inInput.Point );
			if( GetIsTouchObject( TouchCurrentObject, _touchScreenPosition ) == false )
			{
				//対象外ならオブジェクトを取得し直す
				mTouchCurrentObject	= GetTouchObject( inInput.Point );
			}
		}
		else
		{
			//対象なしならオブジェクトを取得し直す
			mTouchCurrentObject	= GetTouchObject( inInput.Point );
		}
	}
	
	/**
	 *	タッチコマンドを更新.
	 *
	 *	@return	タッチコマンド.
	 */
	private eTouchCommand UpdateTouchCommand()
	{
		eTouchCommand	command;
		
		command	= eTouchCommand.NONE;
		
		//有効な入力じゃないかチェック.
		if( mInputData.IsEnable == false )
		{
			// Without valid touch input only the accelerometer shake is tested; this is also the
			// path taken while no finger is down.
			if( GetIsShake() == true )
			{
				command	= eTouchCommand.SHAKE;
			}
			
			return	command;
		}
		
		switch( mInputData.Phase )
		{
		//開始
		case TouchPhase.Began:
			break;
		//移動
		case TouchPhase.Moved:
		// Only NEUTRAL is reported for cClickDelta seconds after the trigger. After that hold is
		// tried first, then rub, and DRAG is the fallback, so DRAG comes every frame the finger
		// stays down without a rub.
		case TouchPhase.Stationary:
			//処理が確定するのは入力から一定時間たってから.
			if( Time.time-mTriggerTime >= cClickDelta )
			{
				//押し込みと入力継続.
				if( GetIsHold( mInputData ) == true )
				{
					command	= eTouchCommand.PUSH;
				}
				else//タッチ移動(ドラッグ・こすり)
				if( GetIsRub( mInputData ) == true )
				{
					command	= eTouchCommand.RUB;
				}
				else
				{
					command	= eTouchCommand.DRAG;
				}
			}
			break;
		//終了
		case TouchPhase.Ended:
			//クリック.
			if( GetIsClick( mInputData ) == true )
			{
				//連続クリック.
				if( GetIsRepeat( mInputData ) == true )
				{
					// Only clicks reach GetIsRepeat, so slashes and long presses never add to the
					// chain.
					command	= eTouchCommand.REPEAT;
				}
				else
				{
					command	= eTouchCommand.CLICK;
				}
			}
			else//スラッシュ（フリック）.
			if( GetIsSlash( mInputData ) == true )
			{
				// A slash is tested only when the release is not a click.
				command	= eTouchCommand.SLASH;
			}
			
			break;
		}
		
		//上記処理で処理できなかった場合の処理を確定.
		if( mInputData.Phase != TouchPhase.Ended && command == eTouchCommand.NONE )
		{
			// Any unclassified frame with a finger down becomes NEUTRAL; an unclassified release
			// stays NONE.
			command	= eTouchCommand.NEUTRAL;
		}
		
		return command;
	}
	
	/**
	 *	更新処理.
	 */
	public void Update()
	{
		// While disabled nothing runs, including the RepeatFrame countdown, and TouchCommand keeps
		// its last value.
		if( IsEnable == false )
		{
			return;
		}
		
		//入力データを更新.
		UpdateInputData();
		
		// 連続クリック判定時間更新
		if ( RepeatFrame > 0.0f )
		{
			// The countdown runs before the command is evaluated, so a click in the same frame
			// sees whether the previous click's window is still open.
			RepeatFrame -= Time.deltaTime;
			
			//0以下になった時点で連続クリック用のカウントをリセット
			if ( RepeatFrame <= 0.0f )
			{
				RepeatFrame = 0.0f;
				mRepeatCount = 0;
			}
		}
		
		//入力情報が、処理する入力情報であるかどうかチェック.
		if( mInputData.IsEnable == true )
		{
			//タッチ座標の更新.
			Vector2		oldTouchPos	= mTouchPos;
			// oldTouchPos is taken before this overwrite so that the Moved and Ended cases can
			// compute the per-frame drag vector.
			mTouchPos = (Vector2)mInputData.Point;
			
			//タッチオブジェクトの更新.
			mTouchToScreenPos	= CalcCamera.TouchToScreen( mTouchPos );
			
			switch( mInputData.Phase )
			{
			//開始.
			case TouchPhase.Began:
				// A new press resets every per-gesture accumulator and records the trigger time
				// used by the click, slash and neutral windows.
				IsBegenProcess	= true;
				mTriggerPos	= new Vector2( mTouchPos.x, mTouchPos.y );
				mTriggerToScreenPos	= CalcCamera.TouchToScreen( mTriggerPos );
				TriggerScreenVector	= Vector2.zero;
				mDragVector		= Vector2.zero;
				mRubFrame		= 0.0f;
				mShakeFrame		= 0.0f;
				PushTime		= 0.0f;
				mTriggerTime	= Time.time;
				FirstTouchObject( mInputData );
				break;
			//移動処理.
			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				// TriggerScreenVector is measured in screen space from the trigger, while
				// mDragVector is in touch space from the previous accepted frame.
				TriggerScreenVector	= mTouchToScreenPos-mTriggerToScreenPos;
				mDragVector			= mTouchPos-oldTouchPos;
				UpdateTouchObject( mInputData );
				break;
			case TouchPhase.Ended:
				TriggerScreenVector	= mTouchToScreenPos-mTriggerToScreenPos;
				mDragVector			= mTouchPos-oldTouchPos;
				// The object under the finger at release goes to TouchReleaseObject and the
				// current object is cleared; IsBegenProcess goes false so that later input needs a
				// fresh Began.
				TouchReleaseObject	= mTouchCurrentObject;
				mTouchCurrentObject	= null;
				IsBegenProcess		= false;
				break;
			}
		}
		
		//コマンドを更新.
		TouchCommand	= UpdateTouchCommand();
	}

	/**
	 *	スラッシュ中のタッチが有効な座標上にいるBattleObjectを取得する
	 *	@param		inType	BattleObjectの種類
	 *	@return		BattleObject	見つけたオブジェクトへの参照（見つからなかった場合はnull）
	 */
	public BattleObject GetSlashObject( BattleObject.eBattleObjectType inType )
	{
		BattleObject	battleObject	= null;

		// Only gives a result while TouchCommand is SLASH; otherwise null.
		if( mTouchCommand != eTouchCommand.SLASH )
		{
			return	battleObject;
		}
		
		// 2点を結ぶベクトルを算出
		Vector2	node0ScreenOffset	= mTriggerToScreenPos;
		Vector2	node1ScreenOffset	= mTouchToScreenPos;
		
		switch( inType )
		{
		case BattleObject.eBattleObjectType.PLAYER:
			// Player hits use the player's own IsSlashCheck against the trigger-to-release
			// segment.
			if( BattlePlayerObject.IsSlashCheck( node0ScreenOffset, node1ScreenOffset ) == true )
			{
				battleObject	= BattlePlayerObject;
			}
			break;
		case BattleObject.eBattleObjectType.ENEMY:
		case BattleObject.eBattleObjectType.OBSTACLE:
			{
				// Among the enemies or obstacles crossed by the segment, the one closest to the
				// segment midpoint wins. Example: trigger (100,200) and release (300,200) give the
				// midpoint (200,200).
				float	length		= float.MaxValue;
				float	tmpLength;
				
				//線分上に対象があるかどうか.
				Vector2		centerPosition	= node0ScreenOffset + ( ( node1ScreenOffset - node0ScreenOffset ) / 2 );

				// Objects flagged DEAD, STAIN, PIERCE or OUT_CAMERA are passed over; other
				// requested types leave the result null.
				foreach( BattleObject _object in ( inType==BattleObject.eBattleObjectType.ENEMY ) ? BattleManagerObject.EnemyList : BattleManagerObject.ObstacleList )
				{
					//無効になっているオブジェクトは流さない
					if( _object.IsFlag(	BattleObject.eFlag.DEAD |
										BattleObject.eFlag.STAIN|
										BattleObject.eFlag.PIERCE |
										BattleObject.eFlag.OUT_CAMERA )	== true )
					{
						continue;
					}
					
					//対象かどうかチェック.
					if( _object.IsSlashCheck( node0ScreenOffset, node1ScreenOffset ) == true )
					{
						//最も近いかどうかチェック.
						tmpLength	= GetObjectLength( _object, centerPosition );
						if( tmpLength < length )
						{
							length	= tmpLength;
							battleObject	= _object;
						}
					}
				}
			}
			break;
		}
		
		return	battleObject;
	}
	
	/**
	 *	スラッシュタッチ時対象かどうか調べます.
	 *	
	 *	@param[in]	inObject	調べるオブジェクト.
	 *	
	 *	@retval	true	対象.
	 *	@retval	false	対象外.
	 */
	public bool GetIsSlashObject( BattleObject inObject )
	{
		// Tests one given object rather than searching. Null, a command other than SLASH, or any
		// of GUARD, PIERCE, BREAK or STAIN gives false.
		if( inObject == null )
		{
			return	false;
		}
		
		if( mTouchCommand != eTouchCommand.SLASH )
		{
			return	false;
		}
		
		//障害物的な物はＯＫ.
		if( inObject.IsFlag(BattleObject.eFlag.GUARD|
							BattleObject.eFlag.PIERCE|
							BattleObject.eFlag.BREAK|
							BattleObject.eFlag.STAIN) == true )
		{
			return	false;
		}
		
		// 2点を結ぶベクトルを算出
		Vector2	node0ScreenOffset	= mTriggerToScreenPos;
		Vector2	node1ScreenOffset	= mTouchToScreenPos;
		
		if( inObject.IsSlashCheck( node0ScreenOffset, node1ScreenOffset ) == true )
		{
			return	true;
		}
	
		return	false;
	}
	
	/**
	 *	ドラッグタッチ時の対象座標I/F
	 *	@return	BattleObject
	 */
	public BattleObject	GetDragObject( BattleObject.eBattleObjectType inType )
	{
		if( mTouchCommand != eTouchCommand.DRAG )
		{
			return	null;
		}
		
		return	GetCursorObject( inType );
	}
	
	/**
	 *	クリック時の対象座標I/F
	 *	@return	BattleObject	
	 */
	public BattleObject	GetTouchObject( BattleObject.eBattleObjectType inType )
	{
		// CLICK and REPEAT both qualify. The lookup uses the release position, since the Ended
		// case in Update stored it in mTouchToScreenPos.
		if( mTouchCommand != eTouchCommand.CLICK && mTouchCommand != eTouchCommand.REPEAT )
		{
			return	null;
		}
		
		return	GetCursorObject( inType );
	}
	
	/**
	 * 現在のカーソル（指）位置にあるオブジェクトを取得する
	 * @param	inType
	 * @return	target
	 */
	private BattleObject GetCursorObject( BattleObject.eBattleObjectType inType )
	{
		BattleObject	battleObject	= null;
		// Uses the latest accepted finger position in screen space. Unlike the Vector2 overload of
		// GetTouchObject, it searches only the requested type, so overlapping the player does not
		// hide an enemy here.
		Vector2			touchPosition	= mTouchToScreenPos;

		switch( inType )
		{
		case BattleObject.eBattleObjectType.PLAYER:
			if( GetIsTouchObject( BattlePlayerObject, touchPosition ) == true )
			{
				return BattlePlayerObject;
			}
			break;
		case BattleObject.eBattleObjectType.ENEMY:
		case BattleObject.eBattleObjectType.OBSTACLE:
			{
				float	length		= float.MaxValue;
				float	tmpLength;
				
				foreach( BattleObject _object in ( inType==BattleObject.eBattleObjectType.ENEMY ) ? BattleManagerObject.EnemyList : BattleManagerObject.ObstacleList )
				{
					//対象かどうかチェック.
					if( GetIsTouchObject( _object, touchPosition ) == true )
					{
						//最も近いかどうかチェック.
						tmpLength	= GetObjectLength( _object, touchPosition );
						if( tmpLength < length )
						{
							length	= tmpLength;
							battleObject	= _object;
						}
					}
				}
			}
			break;
		}

		return battleObject;
	}
	
	/**
	 *	全てのタッチオブジェクトをなし判定に戻す
	 */
	public void ClearTouchObject()
	{
		// Update()と一緒に呼ばれるとbool isTouch が片付いていない状態になるため、リスタートした時に中途半端なコマンドが発生する
		// Update()の最後に呼ばれるようにした
		IsBegenProcess = false;

		// Clearing IsBegenProcess makes UpdateInputData ignore a finger that is still down until
		// it is lifted and pressed again.
		mTouchTriggerObject = mTouchCurrentObject = null;
		
		// Only CLICK is reset to NONE; REPEAT, DRAG and the others stay until the next Update.
		if( mTouchCommand == eTouchCommand.CLICK )
		{
			mTouchCommand = eTouchCommand.NONE;
		}
	}
	
	/**
	 *	戦闘終了処理
	 */
	public void SetBattleEnd()
	{
		ClearTouchObject();
		mTouchCommand = eTouchCommand.NONE;
		// With IsEnable false, Update returns at once, so the command stays NONE until IsEnable is
		// set again.
		IsEnable = false;
	}
}
