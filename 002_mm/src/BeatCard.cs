/*
 * A playing card with a suit mark, built on SpecialBattleCard and driven by a StateFuncs machine
 * whose states are keyed by strings. The constructor stores two callbacks, shows the mark and
 * registers the states. A caller picks a path with one of the setup methods, then calls
 * updatePlayableState once per frame. Hit and reject paths end in Disappear, which raises
 * IsGabage; the fail path flips the card repeatedly, swaps its mark, calls the AddCheckList
 * callback and returns to WaitEnemy. Hand cards can also slide in with setupHandCardIn and
 * HandCardInUpdate, and these share the mTime timer with the timed states.
 */
using UnityEngine;

/// <summary>
/// 奇数、偶数カードのマジックカード
/// </summary>
public class BeatCard : SpecialBattleCard , CardGameMagiciansCard
{

	// カードアイテム
	public bool isSpecialMultiEffect;
	public bool isCommboLastCard;

	// マーク
	public enum eMark
	{
		/// <summary>
		/// SPADE starts at 1, so DIA, HEART and CLUB are 2, 3 and 4; setMarkAnimation plays these
		/// same numbers as animation indices, and index 0 is kept for the back face.
		/// </summary>
		SPADE = 1,
		DIA,
		HEART,
		CLUB
	};

	// このカードの状態
	public enum eEnemyCardType
	{
		None,
		Selectable,
		Hit, // メインのヒット
		Commbo // コンボのヒット
	};

	public enum CommboCheckType
	{
		 None, CommboToCommbo ,HitSoCheck ,MoveInitCard
	};

	enum eHitState{ 
		MAIN_ENEMY,COMBO_ENEMY
	}

	const string cMainCardPrefabAdrress = "Prefabs/PartnerBattle/Beat1Card"; 
	const string cAddCardPrefabAdrress = "Prefabs/PartnerBattle/Beat1Card";
	const string cEffectCardPrefabAdrress = "Prefabs/PartnerBattle/Beat1Effect"; 
	/// <summary>
	/// カードの幅
	/// </summary>
	const float cCardWidth = 90.0f;
	/// <summary>
	/// カードの高さ
	/// </summary>
	const float cCardHeight = 138.0f;
	/// <summary>
	/// 手札のカードの拡張率
	/// </summary>
	const float cTouchExtend = 1.38f;
	/// <summary>
	/// フリックカードの移動
	/// </summary>
	const float cFlickResistMag = 0.5f;
	/// <summary>
	/// 最高速
	/// </summary>
	const float cMaxSpeedThreshold = 2000.0f;
	
	/// <summary>
	/// リジェクト時の弾けるエフェクト
	/// </summary>
	const float cRejectRotAngle = 30.0f;
	/// <summary>
	/// Downward speed of a rejected card per second. Over the 0.5 s of cGoGabegeTime it travels
	/// about 1010 units before it switches to Disappear.
	/// </summary>
	const float cRejectCardSpeed = 2020.0f;
	

	/// <summary>
	/// Called with the card when the fail flip sequence finishes, just before the card returns to
	/// WaitEnemy.
	/// </summary>
	public delegate void AddCheckList(BeatCard card);
	/// <summary>
	/// Called with 0.24 and the card each time the card enters FadeAndHitAnim, whether it was a
	/// main, combo or hand hit.
	/// </summary>
	public delegate void PointUp(float addPoint,BeatCard card);

	public CommboCheckType mCommboCheckType;
	public eEnemyCardType mEnemyCardType;

	/// <summary>
	/// Raised as soon as a hit or reject is set up, while the card is still animating; IsGabage is
	/// raised only once Disappear is entered.
	/// </summary>
	public bool IsGoGabage {get ;private set;}

	public bool IsGabage {get ;private set; }
	/// <summary>
	/// 場所修正用
	/// </summary>
	public Vector2 InitEnemyAimPosition{ set;get;}

	/// <summary>
	/// 動く敵を見に来た時用のフラグ
	/// </summary>
	public bool IsMove {get ;set;}

	// マークを設定
	private void setMarkAnimation ()
	{
		// 裏面だったらマークは馬う
		if (isBack) {
			// A face-down card shows animation 0 whatever its mark is.
			mMainCard.PlayAnim (0);
			return;
		}
		// マーク
		int offset = 0;
		// A mark value outside the four cases keeps offset 0, which is the back-face animation.
		switch (mMark) {
		case eMark.SPADE:
			offset = 1;
			break;
		case eMark.DIA:
			offset = 2;
			break;
		case eMark.HEART:
			offset = 3;
			break;
		case eMark.CLUB:
			offset = 4;
			break;
		}
	
		mMainCard.PlayAnim (offset);
	}

	// 未使用
	// マークを設定
	private void setAddedMarkAnimation ()
	{
		mAddedCard.PlayAnim ((int)(mMark) + 1);

	}
	/// <summary>
	/// Gets a value indicating whether this instance is destroyed.
	/// デストロイをしたのかどうかを確認する
	/// </summary>
	/// <value><c>true</c> if this instance is destroyed; otherwise, <c>false</c>.</value>
	public bool IsDestroyed{private set;get;}

	/// <summary>
	/// Each sprite is deleted and its GameObject destroyed. IsDestroyed is set at the end even if
	/// no sprite existed.
	/// </summary>
	public void DestroyCards ()
	{
		if (mMainCard != null) {

			mMainCard.Delete ();
            UnityEngine.Object.Destroy(mMainCard.gameObject);
			mMainCard = null;

		}

		if (mEffectCard != null) {
			mEffectCard.Delete ();
            UnityEngine.Object.Destroy(mEffectCard.gameObject);
			mEffectCard = null;
		}
		if (mAddedCard != null) {
			mAddedCard.Delete ();
            UnityEngine.Object.Destroy(mAddedCard.gameObject);
		}

		IsDestroyed = true;
	}

	/// <summary>
	/// カードを表示しない
	/// </summary>
	public  void DontDisplayCard ()
	{	
		// Both sprites must still exist, because DestroyCards sets these references to null.
		mMainCard.Hide (true);
		mEffectCard.Hide (true);
	}


	/// <summary>
	/// マークの設定
	/// </summary>
	/// <param name="mark">Mark.</param>
	public void setMark (eMark mark)
	{
		// changeCardState is overridden to call setMarkAnimation, so a new mark shows at once
		// unless the card is face down.
		mMark = mark;
		changeCardState ();
	}

	private eMark mMark;

	/// <summary>
	/// カードの数
	/// </summary>
	private int mCardNumberFromLeft;
	public void setCardNumFromLeft(int inNumFromLeft){mCardNumberFromLeft = inNumFromLeft;}

	/// <summary>
	/// カード右からの数
	/// </summary>
	public int GetCardNumberFromLeft {
        get{ return mCardNumberFromLeft;}
	}

	/// <summary>
	/// マーク
	/// </summary>
	/// <value>The mark.</value>
	public eMark Mark {
		get {
			return mMark;
		}
	}

  

    private bool mIsClearCard;
    /// <summary>
    /// 読み込みカードをクリアしたかどうか
    /// </summary>
    /// <value><c>true</c> if this instance is clear card; otherwise, <c>false</c>.</value>
    public bool IsClearCard {
        get {
            return mIsClearCard;
        }
    }

	// アニメ用時間
	private float mTime;


	/// <summary>
	///  手札が時間指定でフワッと出すときの、waittimeである
	/// </summary>
	private bool nowWaiteBeforeWait = true;
 
    /// <summary>
    /// 手札のアニメーションをセットアップする
    /// </summary>
    /// <param name="dist">どのくらい動くのか.</param>
    /// <param name="inTime">かかる時間.</param>
    /// <param name="inWaitTime">始まるまでのwait時間</param>
	public void setupHandCardIn(float dist, float inTime ,float inWaitTime)
	{	

		// Resets the shared timer and the wait flag, so it must be called again before each
		// slide-in that HandCardInUpdate runs.
		mTime = 0;
		nowWaiteBeforeWait = true;
		mInWaitTime = inWaitTime;
		mInCardTime = inTime;
		mInCardDistY = dist;

	}

	/// <summary>
	/// Returns true while still animating. Example with wait 0.2, time 0.5, dist 100: for the first
	/// 0.2 s nothing moves. The timer then restarts, and 0.25 s later rate is 0.5 and the y offset
	/// is 50. From 0.5 s on the card is snapped to its wait position and false is returned.
	/// </summary>
	public bool HandCardInUpdate()
	{
		mTime += Time.deltaTime;	
		
		if (nowWaiteBeforeWait == true) {
			if (mTime > mInWaitTime) {
				nowWaiteBeforeWait = false;
				mTime = 0;
			} else {
				return true;
			}
		}
		
		// The final snap places the card exactly on its wait position, because per-frame steps
		// rarely land on mInCardTime.
		if (mTime >= mInCardTime) {
			setLocation (mWaitePosition);
			return false;
		}
		
		float rate = 1 - (mTime / mInCardTime);
		
		changeUseOffset (new Vector2 (0, mInCardDistY * (rate)));
		
		return true;
		
	}
	
	
	/// <summary>
	/// 入るアニメーションのための時間保持変数
	/// </summary>
	private float mInCardDistY;
	private float mInCardTime;
	private float mInWaitTime;

    private Vector2 mBeforeSelectedCardPosition;


    /// <summary>
    /// The mark set partway through the fail flip sequence; setupHitHandCard also stores one here.
    /// </summary>
    private eMark mChangeMark = eMark.CLUB;
	/// <summary>
	/// マークを置き換えてから消すので保存しておく
	/// </summary>
	/// <value>The disappear change mark.</value>
	public eMark DisappearChangeMark { get; set; }

    /// <summary>
    /// 裏側ゴリ押し系のコンボゴリ押しアニメかどうか
    /// </summary>
    public bool isUnderGoCommbo;

    public bool IsNowEffectionState
    {
        get
        {
            return mNowEffectState;
        }
    }

    /// <summary>
    /// 結局、ウェイトコンボエフェクトと同じ処理 
    /// </summary>
    /// <value><c>true</c> if this instance is select commbo hand; otherwise, <c>false</c>.</value>
    public bool IsWaitComboEffection {
        get {
            // True only during the delay a combo hit waits before its fade starts.
            return mPlayableFuncs.GetStateName() == "EnemyWaitHitAnim";
        }
    }

    /// <summary>
    /// プレイカードのステート
    /// </summary>
    private StateFuncs mPlayableFuncs;
    private BeatCard.AddCheckList mAddCheckList;
    private bool mNowEffectState;
    private BeatCard.PointUp mPointUp;

    /// <summary>
    /// ステートのメソッドを定義する（細かすぎて状態遷移抜けがありそうだがこうなりました）
    /// </summary>
    private void definePlayableFunc()
    {
        // Each registered state pairs a per-frame method with an init method. The properties below
        // compare state names as plain strings, so every literal must match these names exactly.
        mPlayableFuncs = new StateFuncs();
        mPlayableFuncs.Add(new StateFuncs.StateFuncBase("WaitEnemy", new StateFuncs.dStateFunc(State_WaitEnemyCard), new StateFuncs.dStateFunc(State_WaitEnemyCard_Init)));
        mPlayableFuncs.Add(new StateFuncs.StateFuncBase("FailEnemy", new StateFuncs.dStateFunc(State_FailEnemyCard), new StateFuncs.dStateFunc(State_FailEnemyCard_Init)));
        mPlayableFuncs.Add(new StateFuncs.StateFuncBase("EnemyWaitHitAnim", new StateFuncs.dStateFunc(State_EnemyWaitHitAnimation), new StateFuncs.dStateFunc(State_EnemyWaitHitAnimation_Init)));
        mPlayableFuncs.Add(new StateFuncs.StateFuncBase("FadeAndHitAnim", new StateFuncs.dStateFunc(State_FadeAndHitAnimation), new StateFuncs.dStateFunc(State_FadeAndHitAnimation_Init)));
        mPlayableFuncs.Add(new StateFuncs.StateFuncBase("Disappear", new StateFuncs.dStateFunc(State_DisappearState), new StateFuncs.dStateFunc(State_Disappear_Init)));
        mPlayableFuncs.Add(new StateFuncs.StateFuncBase("Reject", new StateFuncs.dStateFunc(State_Reject), new StateFuncs.dStateFunc(State_Reject_Init)));


    }

    /// <summary>
    /// 敵にダメージを与えないで、定位置に戻す関数
    /// </summary>
    public void setupRejectEnemyCard()
    {
        // Marks the card as a cleared hit that is bound for disposal, like setupHitMainEnemyCard,
        // but it goes through Reject instead of the hit fade, so PointUp is not called.
        mEnemyCardType = eEnemyCardType.Hit;
        mNowEffectState = true;
        mIsClearCard = true;
        IsGoGabage = true;
        mPlayableFuncs.SetState("Reject");
    }
    
    public void setupPlayableState(bool isHandCard)
    {
        if (isHandCard)
            mPlayableFuncs.SetState("WaitHand");
        else
            mPlayableFuncs.SetState("WaitEnemy");
    }

    public void updatePlayableState()
    {
        // Every timed state advances by Time.deltaTime, so this must run once per frame for the
        // animations to last their set times.
        mPlayableFuncs.Update();
    }

    public bool IsSelectable
    {
        get
        {
            string str = mPlayableFuncs.GetStateName();
            // True only for the two hand-side names.
            return str == "SelectHand" || str == "WaitHand";
        }
    }
    /// <summary>
    /// ヒットひているエフェクトが出ているか（DestroyEffectは察して）
    /// </summary>
    /// <value><c>true</c> if this instance is hit effect; otherwise, <c>false</c>.</value>
    public bool IsHitEffect
    {
        get
        {
            // True if the current state name is any of the five listed.
            bool b = false;
            if (mPlayableFuncs.GetStateName() == "EnemyWaitHitAnim")
            {
                b = true;
            }
             if (mPlayableFuncs.GetStateName() == "FadeAndHitAnim")
            {
                b = true;
            }
            if (mPlayableFuncs.GetStateName() == "FailHand")
            {
                b = true;
            }
            if (mPlayableFuncs.GetStateName() == "FailEnemy")
            {
                b = true;
            }
            if (mPlayableFuncs.GetStateName() == "InHand")
            {
                b = true;
            }

            return b;
        }
    }

    public bool IsDisappearState
    {
        get
        {
            return mPlayableFuncs.GetStateName() == "Disappear";
        }
    }

    public bool IsResequence
    {
        get
        {
            return mPlayableFuncs.GetStateName() == "Resequence";
        }
    }


    public void setupSlectHand()
    {

    }

    public void setupSlectEnemy()
    {

    }
    
    public override void setMagnification ( float mag)
	{
		base.setMagnification (mag);
		// A magnification below 1 multiplies the current touch size by 1.38 (a width of 90 becomes
		// 124.2); otherwise the main sprite's local size is restored.
		if (mag < 1.0f) {
            mCardWidth = cTouchExtend * mCardWidth;
            mCardHeight = cTouchExtend * mCardHeight;
        } else {
            mCardWidth = mMainLocalWidth;
            mCardHeight = mMainLocalHeight;
        }
	}
	
	/// <summary>
	/// フリックをリリースしたので、フリックをする
	/// </summary>
	/// <param name="speedVec">Speed vec.</param>
	public void setFlickReleaseHandCard (Vector2 speedVec)
	{
		// Halves the flick speed and caps its length at 2000 while keeping its direction: (0,
		// -5000) becomes (0, -2500) and then (0, -2000).
		mFlickMoveVector = cFlickResistMag * speedVec;
		
		if (mFlickMoveVector.magnitude > cMaxSpeedThreshold) {
			Vector2 moveDir = mFlickMoveVector / mFlickMoveVector.magnitude;
			mFlickMoveVector = moveDir * cMaxSpeedThreshold;
		}

		// Roll is the angle between the flick and straight down, in degrees and signed by x. A
		// flick of (0, -5000) gives cosine 1 and roll 0; a flick of (3000, 0) gives 90, and
		// (-3000, 0) gives -90.
		float cosine = -speedVec.y / speedVec.magnitude;
		
		
		float angle = Mathf.Acos (cosine);
		
		angle = angle / (Mathf.PI) * 180f;
		
		if (speedVec.x < 0f) {
			angle = -angle;
		}
		
		setRoll (angle);
		mPlayableFuncs.SetState ("FlickHand");
	}

	public bool IsFlickingHandCard {
		get {
			return mPlayableFuncs.GetStateName()=="FlickHand";
		}

	}

	public static float cHandCardMag = 1.0f;
	const float cGoGabegeTime = 0.5f;

    // 敵待機状態
    private void State_WaitEnemyCard_Init ()
	{
		// Entering WaitEnemy clears both the effect flag and the cleared flag. As a result, a card
		// that finishes the fail sequence no longer counts as in effect.
		mNowEffectState = false;
		mIsClearCard = false;
	}

	private void State_WaitEnemyCard ()
	{
	}


    private void State_Disappear_Init ()
	{
		// Disappear does nothing per frame; it only flags the card for disposal.
		IsGabage = true;
	}

	private void State_DisappearState ()
	{
	}
    

    /// <summary>
    /// ヒット時の数値保持変数
    /// </summary>
	private float mHitFadeTime;
	private float mHitEnemyCardEffectWaitTime;

    /// <summary>
    /// リジェクトのための変数
    /// </summary>
    private bool isHandCard;
	private float rejectTime;


    /// <summary>
    /// ヒット時のアニメーション
    /// </summary>
    /// <param name="inHitFadeTime">フェードタイム</param>

    public void setupHitMainEnemyCard(float inHitFadeTime) {
		// A main hit goes straight to the fade, with no wait.
		mEnemyCardType = eEnemyCardType.Hit;
		mNowEffectState = true;
		mIsClearCard = true;
		mHitFadeTime = inHitFadeTime;
		IsGoGabage = true;
		mPlayableFuncs.SetState ("FadeAndHitAnim");
	}

	/// <summary>
	/// A combo hit first waits inWaitTime in EnemyWaitHitAnim and then fades. With a wait of 0.3
	/// and a fade of 0.5, the card is gone about 0.8 s after this call.
	/// </summary>
	public void setupHitCommboEnemyCard(float inWaitTime,float inHitFadeTime)
	{
		mEnemyCardType = eEnemyCardType.Commbo;
		mNowEffectState = true;
		mIsClearCard = true;
		mHitEnemyCardEffectWaitTime = inWaitTime;
		mHitFadeTime = inHitFadeTime;
		IsGoGabage = true;
		mPlayableFuncs.SetState ("EnemyWaitHitAnim");
	}

    /// <summary>
    /// 手札がヒットしたときの演出
    /// </summary>
    /// <param name="inHitFadeTime">フェード時間.</param>
    /// <param name="inChangeMark">変化させる場合.</param>
    /// <param name="inInHandCardTime">手札に戻る時間.</param>
    /// <param name="inInHandCardDist">手札に戻る時間場合の戻り具合.</param>
    public void setupHitHandCard(float inHitFadeTime, eMark inChangeMark , float inInHandCardTime ,float inInHandCardDist)
    {
        // Only the fade time and the change mark are stored here. isHandCard sends the card to
        // InHand after the fade instead of Disappear, and IsGoGabage and mIsClearCard are left
        // unchanged.
        mNowEffectState = true;
        
        mChangeMark = inChangeMark;

        mHitFadeTime = inHitFadeTime;

        isHandCard = true;
        mPlayableFuncs.SetState("FadeAndHitAnim");
    }

	void State_FadeAndHitAnimation_Init()
	{
		// The 0.24 is reported on entering the fade, before the hit animation plays.
		mPointUp(0.24f,this);
		playHitAnimation ();
		mTime = 0f;
	}

	void State_FadeAndHitAnimation()
	{
		mTime += Time.deltaTime;
		// Once mTime passes the fade time, the effect is hidden and the state changes, but the
		// alpha line below still runs in that frame.
		if (mTime > mHitFadeTime) {
			EffHide ();
			if (isHandCard == false) {
				mPlayableFuncs.SetState ("Disappear");
			}else{
				mPlayableFuncs.SetState ("InHand");
			}
		}
		
		// Alpha falls linearly: with a fade of 0.5 and mTime 0.2, alpha is 0.6.
		mMainCard.SetColor (new Color (1f, 1f, 1f, 1f - (		mTime/mHitFadeTime)));
	}
	
	

	void State_EnemyWaitHitAnimation_Init()
	{
		mTime = 0.0f;
	}

	void State_EnemyWaitHitAnimation()
	{
		mTime += Time.deltaTime;
		// When the combo delay runs out, the card moves on to the shared fade state.
		if (mTime > mHitEnemyCardEffectWaitTime) {
			mPlayableFuncs.SetState ("FadeAndHitAnim");
		}
	}
    


	// 敵の失敗状態
	private float mFailEnemyAddRot;
	private int mRotCount;
	private int mBeforeRotCount = 1;
	private int mAfterRotCount = 1;
   

	/// <summary>
	/// Sets up a sequence of inBeforeRotCount + inAfterRotCount + 1 turns. With 2 and 1, turns 1
	/// and 2 use true, turn 3 uses false, and the mark changes as turn 4 starts with true. After
	/// that the callback fires.
	/// </summary>
	public void setFailEnemyCard(eMark inChangeMark,float inFailEnemyAddRot,int inBeforeRotCount ,int inAfterRotCount)
	{
		mChangeMark = inChangeMark;
		mBeforeRotCount = inBeforeRotCount;
		mAfterRotCount = inAfterRotCount;
		mFailEnemyAddRot = inFailEnemyAddRot;
		mRotCount = 0;
		mTime = 0;
		
		mPlayableFuncs.SetState ("FailEnemy");
		mNowEffectState = true;
		
		
	
	}
	void State_FailEnemyCard_Init()
	{
        
		setupTurn (mFailEnemyAddRot,true);
	}
	void State_FailEnemyCard()
	{
		// A false result from turnUpdate is treated as the end of one turn, and mRotCount counts
		// the finished turns.
		if (turnUpdate () == true) {
			
		} else {
			
			mRotCount++;
			if (mRotCount < mBeforeRotCount) {
				setupTurn (mFailEnemyAddRot,true);
				
			} else if (mRotCount == mBeforeRotCount) {
				setupTurn (mFailEnemyAddRot,false);
			} else if (mRotCount == mBeforeRotCount + 1) {
				
				setMark (mChangeMark);
				setupTurn (mFailEnemyAddRot,true);
			} else if (mRotCount < (mBeforeRotCount + mAfterRotCount) + 1) {
				setupTurn (mFailEnemyAddRot,true);
			} else {
				// The callback runs before the state change, so the card is still in FailEnemy and
				// still flagged as in effect during it.
				mAddCheckList(this);
				mPlayableFuncs.SetState ("WaitEnemy");
			}
		}
	}
	
	
	protected override void changeCardState ()
	{
		setMarkAnimation ();
	}

	public float getMagicCardWidth()
	{
		return mCardWidth;
	}
	
	public void tranceformMagicEulerAngles(Vector3 eulerAngle)
	{
		SetEularAngles(eulerAngle);
	}
	
	public  void  setMagicActualPosition( Vector2 vec)
	{
       
        setLocation(vec);
	}

    /// <summary>
    /// 敵のアドレスにしか対応していませんため、手札側に移動するときは別途考える必要がありそうです
    /// </summary>
    /// <returns>The mCurrentPosition</returns>
	public  Vector2 getMagicActualPosition()
	{
        // Returns the aim position set for the deal, not the card's current location.
        return InitEnemyAimPosition;
	}
	
	public void changeMagicCardFace()
	{
		IsBack = !IsBack;
	}
	public bool IsExistMagicCard()
	{
		// True while the card is disappearing or any hit, fail or reject effect is in progress.
		return IsDisappearState || IsNowEffectionState;
	}


    
    /// <summary>
    /// 手札からエフェクトに行く前に消える際の演出用ステート
    /// </summary>
	void State_Reject_Init ()
	{
		// Starts a 30 degree turn, restarts the reject timer and plays the slide sound once.
		setupTurn (cRejectRotAngle, false);
		rejectTime = 0;
		SoundManager.PlaySE (SoundManager.eSELabel.SE_cardslide);
	}

	void State_Reject ()
	{

		// The card drops and turns for 0.5 s, then switches to Disappear.
		rejectTime += Time.deltaTime;

		if (rejectTime > cGoGabegeTime) {
			mPlayableFuncs.SetState ("Disappear");
		} else {


			Vector2 vec = CurrentPosition;
			vec.y -= cRejectCardSpeed * Time.deltaTime;
			setLocation (vec);
			turnUpdate ();

		}
	}


    /// <summary>
    /// エフェクト中に入っているかどうか
    /// </summary>
    /// <value><c>true</c> if this instance is now effect; otherwise, <c>false</c>.</value>
	public bool IsNowEffect {
		get {
			// Unlike IsNowEffectionState, this covers only the hit and reject states and excludes
			// the fail sequence.
			return mPlayableFuncs.GetStateName () == "EnemyWaitHitAnim" || mPlayableFuncs.GetStateName () == "FadeAndHitAnim"||
				mPlayableFuncs.GetStateName () == "Reject";
		}
	}




	/// <summary>
	/// 初期カードの生成
	/// </summary>
	/// <param name="isBack">If set to <c>true</c> is back.</param>
	/// <param name="inMark">In mark.</param>
	public BeatCard (bool isBack, eMark inMark, Vector2 inWaitePosition, float inAddTurn, AddCheckList inCheckList,PointUp pUp) : base (cMainCardPrefabAdrress, cEffectCardPrefabAdrress, isBack, inWaitePosition, inAddTurn, cCardWidth, cCardHeight)
	{
		// The base receives the main and effect prefab paths and the 90 by 138 size. mMark must be
		// set before setMarkAnimation, and definePlayableFunc must run before any state is set.
		isSpecialMultiEffect = false;
		isUnderGoCommbo = false;
        isCommboLastCard = false;
        mPointUp = pUp;
        

        mEnemyCardType = eEnemyCardType.None;
		mAddCheckList = inCheckList;
		mMark = inMark;
		setMarkAnimation ();

		definePlayableFunc ();
        
		IsGoGabage = false;
		IsGabage = false;
		IsDestroyed = false;
		mCommboCheckType = CommboCheckType.None;
	}



	/// <summary>
	/// フリックカードの移動
	/// </summary>
	private Vector2 mFlickMoveVector = Vector2.zero;
}
