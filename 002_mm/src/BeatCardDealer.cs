/*
 * Animates the opening deal: the cards slide along a curve given by BeatTurnTable and are then
 * turned over one by one. mStateFunc is the main sequence, while mStateDealFunc moves the cards
 * and mStateOpenFunc flips them. setInitDeal stores the cards and enters MainWait, which starts
 * the deal. After 0.4 s MainWait starts the opening and switches to All, which sets IsDealEnd once
 * both sub-machines reach End. Update must be called every frame; it advances all three machines
 * in order and returns IsDealEnd.
 */
using UnityEngine;

public class BeatCardDealer {
	
	
	BeatCard [] mDealCards;
	const float cOpenTime = 0.4f;
	
	StateFuncs mStateFunc;
	StateFuncs mStateDealFunc;
	StateFuncs mStateOpenFunc;
	
	
	/// <summary>
	/// A small x step used only to find the curve's direction at the current point; being negative,
	/// it moves the travelling point toward smaller x.
	/// </summary>
	const float mEularMethodPoint = -0.5f;
	
	const float cInitDealX = 450;
	const float cInitAccel = 1500;
	const float cOpenAccel = 2000;
	
	BeatTurnTable mTable;
	/// <summary>
	/// Gets a value indicating whether this instance is dealing end.
	/// </summary>
	/// <value><c>true</c> if this instance is dealing end; otherwise, <c>false</c>.</value>
	public bool IsEnd{private set;get;}
	
	
	public bool IsDealEnd{private set;get;}
	
	public BeatCardDealer ()
	{
		mStateDealFunc = new StateFuncs ();
		mStateDealFunc.Add (new StateFuncs.StateFuncBase ("InitDeal", State_InitDeal, State_InitDeal_Init));
		mStateDealFunc.Add (new StateFuncs.StateFuncBase ("InitOpen", State_InitMagiciansOpen, State_InitMagiciansOpen_Init));
		mStateDealFunc.Add (new StateFuncs.StateFuncBase ("End", State_End, State_End_Init));
		mStateDealFunc.SetState ("End");
		
		mStateOpenFunc = new StateFuncs ();
		
		mStateOpenFunc.Add (new StateFuncs.StateFuncBase ("InitOpen", State_InitMagiciansOpen, State_InitMagiciansOpen_Init));
		mStateOpenFunc.Add (new StateFuncs.StateFuncBase ("End", State_End, State_End_Init));
		mStateOpenFunc.SetState ("End");
		
		
		
		mStateFunc = new StateFuncs ();
		
		
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle",Main_Idle, null));
		
		mStateFunc.Add (new StateFuncs.StateFuncBase ("MainWait", Main_OpenWait, Main_OpenWait_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("All",Main_All, null));
		mStateFunc.SetState ("Idle");
		
		mTable = BeatTurnTable.Instance;
		
		IsDealEnd = false;
		IsEnd = false;
		
	}
	
	
	
	
	
	void Main_Idle()
	{
	}
	
	public void setInitDeal(BeatCard[] inCards)
	{
		mDealCards = inCards;
		
		mStateFunc.SetState ("MainWait");
	}
	
	
	void State_End_Init()
	{
		
	}
	void State_End()
	{
		
	}
	
	void State_InitDeal_Init ()
	{
		// All cards start stacked at x 450 on the curve and are flipped once here.
		mCurrentPosition = new Vector2 (cInitDealX, mTable.getYPos (cInitDealX));
		foreach (BeatCard card in mDealCards) {
			
			
			card.setLocation (mCurrentPosition);
			
			card.changeMagicCardFace ();
			
		}
		
	}
	
	Vector2 mCurrentPosition;
	void State_InitDeal ()
	{
		
		float nextX = mCurrentPosition.x + mEularMethodPoint;
		float nextY = mTable.getYPos (nextX);
		Vector2 nextPoint = new Vector2 (nextX, nextY);
		
		Vector2 vecN = nextPoint - mCurrentPosition;
		
		// The direction to the nearby point is normalised and scaled to 1500 units per second; in
		// a 0.016 s frame the point moves about 24 units. y is then placed back on the curve so
		// that the point does not drift off it.
		vecN = vecN / vecN.magnitude * cInitAccel;
		
		mCurrentPosition = mCurrentPosition + Time.deltaTime * vecN;
		
		mCurrentPosition = new Vector2 (mCurrentPosition.x, mTable.getYPos (mCurrentPosition.x));
		
		bool least = true;
		
		foreach (BeatCard card in mDealCards) {
			// A card whose aim x is greater than the travelling point has been passed, so it stays
			// at its aim; the others ride along. The deal ends once every card has been passed.
			if(card.InitEnemyAimPosition.x>mCurrentPosition.x)
			{
				card.setLocation (card.InitEnemyAimPosition);
			}else
			{
				card.setLocation (mCurrentPosition);
				least = false;
			}
		}
		
		if (least) {
			
			mStateDealFunc.SetState ("End");
		} else {
		}
		
	}
	
	Vector2 mOpenCurrentPosition;
	
	CardGameMagiciansOpen [] magicOpen;
	
	CardGameMagiciansOpen [] nowOpen;
	
	
	void State_InitMagiciansOpen_Init ()
	{
		// One opener is created per card. An opener moves to nowOpen when its card is reached, so
		// each flip starts only once.
		magicOpen = new CardGameMagiciansOpen[mDealCards.Length];
		nowOpen = new CardGameMagiciansOpen[mDealCards.Length];
		
		mOpenCurrentPosition = new Vector2 (cInitDealX, mTable.getYPos (cInitDealX));
		for (int i=0; i<mDealCards.Length; i++) {	
			magicOpen[i] = new CardGameMagiciansOpen (mDealCards[i]);	
		}
	}
	void State_InitMagiciansOpen ()
	{
		
		bool isEnd = true;
		
		float nextX = mOpenCurrentPosition.x + mEularMethodPoint;
		
		float nextY = mTable.getYPos (nextX);
		
		Vector2 nextPoint = new Vector2 (nextX, nextY);
		
		Vector2 vecN = nextPoint - mOpenCurrentPosition;
		
		// The open point moves at 2000 units per second, faster than the deal, and sweeps the same
		// curve from the same start.
		vecN = vecN / vecN.magnitude * cOpenAccel;
		
		mOpenCurrentPosition = mOpenCurrentPosition + Time.deltaTime * vecN;
		
		mOpenCurrentPosition = new Vector2 (mOpenCurrentPosition.x, mTable.getYPos (mOpenCurrentPosition.x));
		
		for (int i=0; i<magicOpen.Length; i++) {
			if (magicOpen [i] != null) {
				isEnd = false;
				
				if(mDealCards[i].InitEnemyAimPosition.x>mOpenCurrentPosition.x)
				{
					// The reverse sound plays at the open point's world position at the moment the
					// flip starts.
					SoundManager.PlaySE3D(SoundManager.eSELabel.SE_cardreverse,CalcCamera.ScreenToGlobal(mOpenCurrentPosition, 11f));
					nowOpen[i] = magicOpen [i];
					magicOpen[i] = null;
				}
			}
		}
		
		for (int i=0; i<nowOpen.Length; i++) {
			if (nowOpen [i] != null) {
				if (nowOpen [i].Update ()) {
					isEnd = false;
				}
			}
		}
		
		
		
		// Ends only when no opener is still waiting and every started opener's Update has returned
		// false.
		if (isEnd) {
			mStateOpenFunc.SetState ("End");
		} else {
		}
	}
	
	float mMainTime;
	void Main_OpenWait_Init ()
	{
		mMainTime = 0.0f;
		mStateDealFunc.SetState ("InitDeal");
	}
	void Main_OpenWait ()
	{
		mMainTime += Time.deltaTime;
		if (mMainTime > cOpenTime) {
			mStateOpenFunc.SetState ("InitOpen");
			mStateFunc.SetState ("All");
		}
		
	}
	void Main_All()
	{
		// Both sub-machines must report End; each one reaches End only through its own state
		// method.
		IsDealEnd = mStateOpenFunc.GetStateName () == "End" && mStateDealFunc.GetStateName () == "End";
		
	}
	
	public bool Update ()
	{
		// The main machine runs first, so a state change it makes in this frame is acted on by the
		// sub-machines in the same frame.
		mStateFunc.Update ();
		mStateDealFunc.Update ();
		mStateOpenFunc.Update ();
		return IsDealEnd;
	}
	
	public void Destroy()
	{
	}
	
	
	
}
