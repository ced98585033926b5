/*
 * Animates the opening deal of a set of BeatCards. A lead point travels left along the
 * BeatTurnTable wave, carrying the cards and dropping each one at its InitEnemyAimPosition.
 * Starting cOpenTime later, a second point runs a CardGameMagiciansOpen flip on each card as it
 * passes. Three StateFuncs machines run side by side: the main one sequences the others,
 * mStateDealFunc moves cards and mStateOpenFunc runs flips. setupDeal starts it, and Update ticks
 * all three and returns IsDealEnd.
 */
using UnityEngine;

public class BeatCardInitDealer : CardGameDealer
{
    const float cOpenTime = 0.4f;

    /// <summary>
    /// Negative step: the aim point sits 0.5 to the left, so both travelling points move toward -x
    /// from cInitDealX.
    /// </summary>
    const float mEularMethodPoint = -0.5f;
    const float cInitDealX = 450f;
    const float cInitAccel = 2500f;
    const float cOpenAccel = 3000;

    private BeatCard[] mDealCards;
    private StateFuncs mStateFunc;
    private StateFuncs mStateDealFunc;
    private StateFuncs mStateOpenFunc;

    private BeatTurnTable mTable;

    private CardGameMagiciansOpen[] magicOpen;
    private CardGameMagiciansOpen[] nowOpen;

    private Vector2 mCurrentPosition;
    private Vector2 mOpenCurrentPosition;

    public BeatCardInitDealer()
    {
        mStateDealFunc = new StateFuncs();
        mStateDealFunc.Add(new StateFuncs.StateFuncBase(
            "InitDeal", State_InitDeal, State_InitDeal_Init));
        mStateDealFunc.Add(new StateFuncs.StateFuncBase(
            "InitOpen", State_InitMagiciansOpen, State_InitMagiciansOpen_Init));
        mStateDealFunc.Add(new StateFuncs.StateFuncBase(
            "End", State_End, State_End_Init));
        // Both sub-machines start in End; Main_OpenWait_Init and Main_OpenWait switch them on in
        // turn.
        mStateDealFunc.SetState("End");

        mStateOpenFunc = new StateFuncs();
        mStateOpenFunc.Add(new StateFuncs.StateFuncBase(
            "InitOpen", State_InitMagiciansOpen, State_InitMagiciansOpen_Init));
        mStateOpenFunc.Add(new StateFuncs.StateFuncBase(
            "End", State_End, State_End_Init));
        mStateOpenFunc.SetState("End");

        mStateFunc = new StateFuncs();
        mStateFunc.Add(new StateFuncs.StateFuncBase(
            "Idle", Main_Idle, null));
        mStateFunc.Add(new StateFuncs.StateFuncBase(
            "MainWait", Main_OpenWait, Main_OpenWait_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase(
            "All", Main_All, null));
        mStateFunc.SetState("Idle");

        mTable = BeatTurnTable.Instance;
        IsDealEnd = false;
        IsEnd = false;
    }

    public bool IsEnd
    {
        get;
        set;
    }

    public bool IsDealEnd
    {
        get;
        set;
    }

    
    private void Main_Idle()
    {
    }

    public void setupDeal(BeatCard[] inCards)
    {
        // The deal and open states index mDealCards, so it must be set before MainWait starts
        // them.
        mDealCards = inCards;
        mStateFunc.SetState("MainWait");
    }

    private void State_End_Init()
    {
    }
    private void State_End()
    {
    }

    private void State_InitDeal_Init()
    {
        // All cards start stacked at the lead point at x 450 on the wave; changeMagicCardFace is
        // called here, and the flip later calls it again at 90 degrees.
        mCurrentPosition = new Vector2(cInitDealX, mTable.getYPos(cInitDealX));

        foreach(var card in mDealCards)
        {
            card.setLocation(mCurrentPosition);
            card.changeMagicCardFace();
        }
    }
    private void State_InitDeal()
    {
        float aimPosX = mCurrentPosition.x + mEularMethodPoint;
        float aimPosY = mTable.getYPos(aimPosX);
        Vector2 aimPos = new Vector2(aimPosX, aimPosY);
        Vector2 accelVector = aimPos - mCurrentPosition;
        // Direction comes from the wave's local slope and the step length is fixed: about 2500/60
        // ≈ 41.7 units per frame at 60 fps.
        accelVector = accelVector / accelVector.magnitude * cInitAccel;

        mCurrentPosition += Time.deltaTime * accelVector;
        mCurrentPosition = new Vector2(mCurrentPosition.x, mTable.getYPos(mCurrentPosition.x));

        bool b = true;
        foreach(var card in mDealCards)
        {
            // A target x above the lead point's x means the leftward point has passed it, so the
            // card is placed at its target; otherwise it rides with the point and keeps the deal
            // running.
            if(card.InitEnemyAimPosition.x > mCurrentPosition.x)
            {
                // Wave height is taken from the target's x value here.
                card.setLocation(new Vector2(card.InitEnemyAimPosition.x, mTable.getYPos(card.InitEnemyAimPosition.x)));
            }
            else
            {
                card.setLocation(mCurrentPosition);
                b = false;
            }
        }
        // Deal ends only once every card has been dropped; an empty mDealCards ends it on the
        // first frame.
        if(b)
        {
            mStateDealFunc.SetState("End");
        }

    }

    private void State_InitMagiciansOpen_Init()
    {
        // magicOpen holds flips not yet triggered and nowOpen those already started; each entry
        // moves from the first to the second once.
        magicOpen = new CardGameMagiciansOpen[mDealCards.Length];
        nowOpen = new CardGameMagiciansOpen[mDealCards.Length];

        // The open point restarts at x 450 and moves at 3000 units/s, faster than the deal point
        // but later.
        mOpenCurrentPosition = new Vector2(cInitDealX, mTable.getYPos(cInitDealX));

        for (int i = 0; i < mDealCards.Length; i++)
        {
            magicOpen[i] = new CardGameMagiciansOpen(mDealCards[i]);
        }
    }
    private void State_InitMagiciansOpen()
    {
        bool b = true;

        float aimPosX = mOpenCurrentPosition.x + mEularMethodPoint;
        float aimPosY = mTable.getYPos(aimPosX);
        Vector2 aimPos = new Vector2(aimPosX, aimPosY);
        Vector2 accelVector = aimPos - mOpenCurrentPosition;
        accelVector = accelVector / accelVector.magnitude * cOpenAccel;

        mOpenCurrentPosition += Time.deltaTime * accelVector;
        mOpenCurrentPosition = new Vector2(mOpenCurrentPosition.x, mTable.getYPos(mOpenCurrentPosition.x));

        for (int i = 0; i < magicOpen.Length; i++)
        {
            // Any pending flip keeps this state alive; it starts once the open point passes the
            // card's target x.
            if(magicOpen[i] != null)
            {
                b = false;
                if(mDealCards[i].InitEnemyAimPosition.x > mOpenCurrentPosition.x)
                {
                    nowOpen[i] = magicOpen[i];
                    magicOpen[i] = null;
                }
            }
        }

        for (int i = 0; i < nowOpen.Length; i++)
        {
            if(nowOpen[i] != null)
            {
                // Started flips are ticked every frame, including ones that already finished; a
                // true result means a flip is still running.
                if(nowOpen[i].Update())
                {
                    b = false;
                }
            }
        }
        // End is reached only when no flip is pending and every started flip has reported done.
        if(b)
        {
            mStateOpenFunc.SetState("End");
        }
    }
    float mMainTime;

    private void Main_OpenWait_Init()
    {
        mMainTime = 0;
        // Card movement starts at once with MainWait, while the open sweep waits for cOpenTime.
        mStateDealFunc.SetState("InitDeal");
    }
    private void Main_OpenWait()
    {
        mMainTime += Time.deltaTime;
        // Strict comparison: at 60 fps the open sweep starts around frame 25 (25/60 ≈ 0.417 >
        // 0.4).
        if (mMainTime > cOpenTime)
        {
            mStateOpenFunc.SetState("InitOpen");
            mStateFunc.SetState("All");
        }
    }
    private void Main_All()
    {
        // Recomputed every frame in All, so IsDealEnd can turn true only after Main has reached
        // All and both sub-machines are in End.
        IsDealEnd = (mStateOpenFunc.GetStateName() == "End" && mStateDealFunc.GetStateName() == "End");
    }
    public bool Update()
    {
        // All three machines are ticked on every call; a machine sitting in End runs empty
        // delegates.
        mStateFunc.Update();
        mStateDealFunc.Update();
        mStateOpenFunc.Update();

        return IsDealEnd;
    }
    public void Destroy()
    {

    }
}
