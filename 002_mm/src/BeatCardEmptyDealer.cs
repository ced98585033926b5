/*
 * Moves queued BeatCards along the BeatTurnTable wave into their enemy-card slots, then hands one
 * card to a callback. A StateFuncs machine drives it. It idles until SetUp supplies cards to
 * observe, stays in WaitObserver while any of them is in a combo effect, waits cWaitTime seconds,
 * deals, and ends. Cards must be queued with addCard before Deal begins, since the Deal and End
 * states read mCardList. Each Update ticks the machine and returns false once it is in End.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeatCardEmptyDealer : CardGameDealer
{
    /// <summary>
    /// Callback type for the card reported when dealing finishes; State_End_Init passes it at most
    /// one card.
    /// </summary>
    public delegate void AddCheckList(BeatCard card);
    const float cInitDealX = 450f;
    const float cAccel = 1300f;
    /// <summary>
    /// Step in x used to estimate the direction of the wave at a card's position by finite
    /// difference.
    /// </summary>
    const float mEularMethodPoint = 0.05f;
    private List<BeatCard> mCardList;
    /// <summary>
    /// Chooses the travel direction (true toward +x, false toward -x) and which card State_End_Init
    /// reports.
    /// </summary>
    private bool mIsLeft;

    private StateFuncs mStateFunc;

    private bool mDealEnd;

    private BeatTurnTable mTable;

    private AddCheckList mAddCheck;

    private BeatCard[] mObserveCards;

    private float mTime;

    private float cWaitTime;

    public BeatCardEmptyDealer(bool inIsLeft, AddCheckList addCheck)
    {
        mIsLeft = inIsLeft;
        mAddCheck = addCheck;
        mTable = BeatTurnTable.Instance;
        mCardList = new List<BeatCard>();
        mStateFunc = new StateFuncs();
        // Each state is registered with an update delegate and an optional init delegate; starting
        // in Idle means nothing happens until SetUp.
        mStateFunc.Add(new StateFuncs.StateFuncBase(
            "Idle", State_Idle, null));
        mStateFunc.Add(new StateFuncs.StateFuncBase(
            "WaitObserver", State_WaitObserver, State_WaitObserver_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase(
            "Wait", State_Wait, State_Wait_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase(
            "Deal", State_Deal, State_Deal_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase(
            "End", State_End, State_End_Init));
        mStateFunc.SetState("Idle");
        mDealEnd = false;
    }

    private void State_Idle()
    {
        
    }

    private void State_WaitObserver_Init()
    {

    }

    private void State_WaitObserver()
    {
        bool b = false;
        // Holds the machine here while any observed card still has IsWaitComboEffection set; every
        // card is checked with no early exit.
        for (int i = 0; i < mObserveCards.Length; i++)
        {
            if (mObserveCards[i].IsWaitComboEffection)
            {
                b = true;
            }
        }
        if (!b)
        {
            mStateFunc.SetState("Wait");
        }
    }

    private void State_Wait_Init()
    {
        mTime = 0;
    }

    private void State_Wait()
    {
        mTime += Time.deltaTime;
        // The comparison is strict, so Deal starts on the first frame whose accumulated time
        // exceeds cWaitTime.
        if (mTime > cWaitTime)
        {
            mStateFunc.SetState("Deal");
        }
    }

    private void State_Deal_Init()
    {
        foreach (var card in mCardList)
        {
            // Hide(false) is applied to every queued card only as dealing begins, not when cards
            // are added.
            card.Hide(false);
        }
    }
    
    private void State_Deal()
    {
        for (int i = 0; i < mCardList.Count; i++)
        {
            BeatCard card = mCardList[i];
            // Skips destroyed cards and cards that have already reached their slot; IsMove is
            // cleared below on arrival.
            if(card.IsDestroyed || !card.IsMove)
            {
                continue;
            }
            Vector2 pos = Vector2.zero;
            if(mIsLeft)
            {
                pos = card.CurrentPosition;
                // The aim point sits 0.05 to the right on the curve; the normalised difference
                // gives the local direction along the wave.
                float aimPosX = pos.x + mEularMethodPoint;
                float aimPosY = mTable.getYPos(aimPosX);
                Vector2 aimPos = new Vector2(aimPosX, aimPosY);
                Vector2 accelVector = aimPos - pos;
                // Scaling to a fixed length makes cAccel a speed: at 60 fps each frame moves
                // 1300/60 ≈ 21.7 units, and y is then snapped back onto getYPos.
                accelVector = accelVector/accelVector.magnitude * cAccel;
                pos += Time.deltaTime * accelVector;
                pos = new Vector2(pos.x, mTable.getYPos(pos.x));
                // GetCardNumberFromLeft is used as 1-based, so numbers 1 through EnemyCardLength
                // map to valid slots; passing the slot's x clamps the card onto it and stops it.
                if (pos.x > mTable.cEnemyCardVector(card.GetCardNumberFromLeft - 1).x)
                {
                    pos = mTable.cEnemyCardVector(card.GetCardNumberFromLeft - 1);
                    card.IsMove = false;
                }
            }
            else
            {
                pos = card.CurrentPosition;
                // Mirror of the left branch: the aim point is 0.05 to the left, so cards move
                // toward -x and stop once their x drops below the slot's x.
                float aimPosX = pos.x - mEularMethodPoint;
                float aimPosY = mTable.getYPos(aimPosX);
                Vector2 aimPos = new Vector2(aimPosX, aimPosY);
                Vector2 accelVector = aimPos - pos;
                accelVector = accelVector / accelVector.magnitude * cAccel;
                pos += Time.deltaTime * accelVector;
                pos = new Vector2(pos.x, mTable.getYPos(pos.x));
                if (pos.x < mTable.cEnemyCardVector(card.GetCardNumberFromLeft - 1).x)
                {
                    pos = mTable.cEnemyCardVector(card.GetCardNumberFromLeft - 1);
                    card.IsMove = false;
                }
            }
            card.setLocation(pos);
        }
        bool b = false;
        // Deal finishes when no live card is moving; destroyed cards do not hold it open, and an
        // empty list finishes on the first Deal frame.
        for(int i = 0; i < mCardList.Count; i++)
        {
            if (mCardList[i].IsDestroyed)
            {
                continue;
            }
            BeatCard card = mCardList[i];
            if (card.IsMove)
            {
                b = true;
            }
        }
        if(!b)
        {
            // mDealEnd is set just before End, so IsDealEnd and IsEnd turn true together.
            mDealEnd = true;
            mStateFunc.SetState("End");
        }
    }

    private void State_End_Init()
    {
        if(mIsLeft)
        {
            // The left side reports the card with the highest number; starting from 0 means a card
            // is picked only if some number is above 0, and ties go to the first card in list
            // order.
            int initVal = 0;
            if (mCardList.Count != 0)
            {
                foreach(var card in mCardList)
                {
                    if(card.GetCardNumberFromLeft > initVal)
                    {
                        initVal = card.GetCardNumberFromLeft;
                    }
                }
                foreach(var card in mCardList)
                {
                    if(card.GetCardNumberFromLeft == initVal)
                    {
                        mAddCheck(card);
                        break;
                    }
                }
            }
        }
        else
        {
            // The right-side search starts above any card number, so every card can be picked.
            int initVal = int.MaxValue;
            if (mCardList.Count != 0)
            {
                foreach (var card in mCardList)
                {
                    if (card.GetCardNumberFromLeft < initVal)
                    {
                        initVal = card.GetCardNumberFromLeft;
                    }
                }
                foreach (var card in mCardList)
                {
                    if (card.GetCardNumberFromLeft == initVal)
                    {
                        mAddCheck(card);
                        break;
                    }
                }
            }
        }
    }

    private void State_End()
    {
        
    }

    public void addCard(BeatCard card)
    {
        // Cards keep their call order, which decides ties in State_End_Init.
        mCardList.Add(card);
    }

    public void SetUp(BeatCard[] inOvserveCards)
    {
        // WaitObserver reads mObserveCards.Length every frame, so the array passed here must not
        // be null.
        mObserveCards = inOvserveCards;
        mStateFunc.SetState("WaitObserver");
    }

    public bool NeedSet()
    {
        // True once at least one card has been queued.
        return mCardList.Count != 0;
    }

    public void Destroy()
    {
        
    }

    public bool Update()
    {
        mStateFunc.Update();
        // True while running; false from the frame the machine is in End.
        return mStateFunc.GetStateName() != "End";
    }
    
    public bool IsEnd
    {
        get { return mStateFunc.GetStateName() == "End"; }
        // The setters of IsEnd and IsDealEnd discard the value.
        set { }
    }

    public bool IsDealEnd
    {
        get { return mDealEnd; }
        set { }
    }
}
