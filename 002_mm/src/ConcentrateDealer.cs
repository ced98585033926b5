/*
 * Slides a set of DealCards to their target positions. Each card starts at a fixed distance beyond
 * its target, on the line through the origin, and moves back toward that target with an initial
 * speed and a constant acceleration. A StateFuncs machine stays in Idle until setup moves it to
 * Move. Move advances every card whose wait time has passed and switches to End once no card is
 * moving. Update returns true as long as the machine has not reached End.
 */
using UnityEngine;

public class ConcentrateDealer : CardGameDealer {
	private float                       mTime;
	private StateFuncs                  mStateFunc;
    private System.Collections.Generic.List<DealCard> mDealCards;

    private float                       mDiffCardPosition = 100f;

    public bool IsEnd{get;set;}
    public bool IsDealEnd{get;set;}

    private float mSpeed;
    private float mAccel;

	// -----------------------------------------------------------
	public ConcentrateDealer (float inDiffCardPosition, float inSpeed ,float inAccel) {
        mDiffCardPosition = inDiffCardPosition;
        mSpeed = inSpeed;
        mAccel = inAccel;

		mTime = 0f;
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", State_Idle, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Move", State_Move, State_Move_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("End", State_End, State_End_Init));
		mStateFunc.SetState("Idle");

        mDealCards = new System.Collections.Generic.List<DealCard>();
	}
    /// <summary>
    /// The aim position must be non-zero, because it is divided by its own length. Example: with an
    /// aim of (0,200) and an offset of 100, the card starts at (0,300), its speed is (0,-mSpeed)
    /// and its acceleration is (0,mAccel).
    /// </summary>
    public void AddCard(DealCard card){
        Vector2 dir = card.DealAimPosition / card.DealAimPosition.magnitude;
        card.DealCurrentPosition = card.DealAimPosition + dir*mDiffCardPosition;

        // The unit vector from the target to the start; the overshoot check in State_Move uses it.
        Vector2 vec = card.DealCurrentPosition - card.DealAimPosition;
        vec.Normalize();

        card.DealInitDirVec = vec;

        card.DealSpeed = -dir*mSpeed;
        card.DealAccel = dir*mAccel;
        card.IsMove = true;
        card.IsFirstMove = true;
        mDealCards.Add(card);
    }

    public void setup(){
        mStateFunc.SetState("Move");
    }
    // -----------------------------------------------------------
    private void State_Idle () {
    }
    // -----------------------------------------------------------
    private void State_End_Init () {
        // Both flags are set together when every card has stopped.
        IsDealEnd = true;
        IsEnd = true;
    }
    // -----------------------------------------------------------
    private void State_End () {
    }
    // -----------------------------------------------------------
    private void State_Move_Init () {
        // Resets the timer, so each card's DealWaitTime counts from the moment Move starts.
        mTime = 0;

        SoundManager.PlaySE(SoundManager.eSELabel.SE_cardslide);
    }
    // -----------------------------------------------------------
    private void State_Move () {
        mTime += Time.deltaTime;

        if(mDealCards.Count != 0){
            for(int i=0;i<mDealCards.Count;i++){
                DealCard card = mDealCards[i];
                // A card stays still until the elapsed time exceeds its own wait time.
                if(card.IsMove && mTime > card.DealWaitTime){
                    if(card.IsFirstMove){
                        card.IsFirstMove = false;
                    }

                    //move
                    Vector2 nextPos = card.DealCurrentPosition + card.DealSpeed*Time.deltaTime;
                    Vector2 crsVec = card.DealAimPosition - card.DealCurrentPosition;
                    Vector2 nextPosVec = nextPos - card.DealAimPosition;

                    // A dot product of zero or less means the next step reaches or passes the
                    // target along the starting direction, so the card snaps to the target and
                    // stops.
                    if(Vector2.Dot(nextPosVec,card.DealInitDirVec) <= 0){
                        nextPos = card.DealAimPosition;
                        card.IsMove = false;
                    }


                    // The speed changes after the position step, so each frame moves with the
                    // speed from the previous frame.
                    card.DealSpeed += card.DealAccel*Time.deltaTime;
                    card.DealCurrentPosition = nextPos;
                }
            }
        }



        // With no cards at all, nothing is running, and the first Move frame goes straight to End.
        bool IsRunning = false;
        if(mDealCards.Count != 0){
            for(int i=0;i<mDealCards.Count;i++){
                if(mDealCards[i].IsMove){
                    IsRunning = true;
                }
            }
        }
        if(!IsRunning){
            mStateFunc.SetState("End");
        }        
    }
    // -----------------------------------------------------------
    public void Destroy () {
    }
    // -----------------------------------------------------------
    public bool Update () {
        mStateFunc.Update();
        return mStateFunc.GetStateName() != "End";
    }
}
