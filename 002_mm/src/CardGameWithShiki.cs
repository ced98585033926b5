/*
 * Runs a card-matching loop on top of CardGame. Each turn a question card and a set of face-down
 * side cards are dealt, and the player touches side cards whose mark should equal the question
 * card's. Each turn ends with an effect before the next deal. Turn data (card count, positions,
 * mark count, reveal timings) come from the ShikiTurnTable singleton. Its current turn is set in
 * resetForNewTurn before any other table query. A StateFuncs machine, driven each frame by Update,
 * moves through named states, usually FirstComming, NewPlayable, Wait, NoMiss or HasMiss,
 * DeffuseWait, Deffuse, then NextComming and back to NewPlayable, reusing one fixed pool of side
 * cards.
 */
using System.Collections.Generic;
using UnityEngine;


public class CardGameWithShiki : CardGame
{
    //[Definitions]
    private const float cSynchroBarValPerSec = 6.0f;//(1/0.166)
    private const float cHitBarMag = 0.0f;
    /// <summary>
    /// Seconds of bar change per hit; SetCardResult multiplies it by the number of cards hit in one
    /// frame, so two hits give about 0.53 s.
    /// </summary>
    private const float cHitBarTime = 0.26666668f;
    private const float cSeeAttack = 0.375f;
    private const float cSeeSustain = cSeeAttack / 3; //0.125f;
    private const float cSeeRelese = 0.25f;
    private const float FailWaitTime = 0.6f;

    /// <summary>
    /// Extra rotations handed to each side card's setupPlayableState for the hit and fail cases.
    /// </summary>
    private const float cOpenSideCardAddRotHit = 30;
    private const float cOpenSideCardAddRotFail = 30;

    private const float cWaveSpeed = 2;
    private const float cWaveXSize = 8;
    private const float cWaveYSize = 8;

    /// <summary>
    /// Points per matching card in SetCardResult, scaled by the hits in that frame;
    /// cAddPerfectPoint is added once at the end of a turn with no wrong touch.
    /// </summary>
    private const float cAddHitPoint = 0.12f;
    private const float cAddPerfectPoint = 0.12f;

    /// <summary>
    /// Zero, so the question card starts turning on the first NewPlayable frame with a positive
    /// deltaTime.
    /// </summary>
    private const float cOpenQuestionCardWait = 0.0f;

    //The Default Values
    private const float cClayvoyantTime = 0.3f;
    /// <summary>
    /// Limits for the random float setup in resetForNewTurn: speed between 1 and 2, X amplitude
    /// between 6 and 20, Y amplitude between 6 and 10.
    /// </summary>
    private const float cWaveSpeedHigh = 2;
    private const float cWaveSpeedLow = 1;
    private const float cWaveXSizeHigh = cWaveXSize * 2.5f;
    private const float cWaveXSizeLow = cWaveXSize * 0.75f;
    private const float cWaveYSizeHigh = cWaveYSize * 1.25f;
    private const float cWaveYSizeLow = cWaveYSize * 0.75f;
    /// <summary>
    /// StateDeffuseCard_Init multiplies each card's WaitPosition by this to get the point it moves
    /// to.
    /// </summary>
    private const float cGatherMag = 1.25f;//集まるとき何倍か.
    //離れる時間
    private const float cInTime = 0.25f;
    /// <summary>
    /// Duration passed to setupDeffude for that move.
    /// </summary>
    private const float cOutTimt = 0.2125f;
    //Turn
    private const float cTurnAdd = 180 / 4;
    //Keys
    private const float cQuestionCardOpenAdd = 30;
    private const float cQuestionCardCloseAdd = 20;
    private const float cAllSideCardsCloseAddRot = cTurnAdd;//45
    //Perfect
    private const float cPerfectAddRot = 40;

    private const float cDeffuseWaitTime = 0.1f;

    //Concentrate
    private const float cDiffConcent = 450;
    private const float cConcentSpeed = 3000;
    private const float cConcentAccel = 0;
    private const float cConcentWaitTimeDiff = 0.0375f;

    /// <summary>
    /// Where the question card is dealt in the first turn; later turns do not deal it again.
    /// </summary>
    private readonly Vector2 cQuestionCardPos = new Vector2(0, -150);

    //[Member variables]
    private float mOpenTime;
    /// <summary>
    /// Dealer for the card-arrival animation; it exists only during FirstComming and NextComming
    /// and is cleared once its deal ends.
    /// </summary>
    private ConcentrateDealer mContDealer;
    private int mTurn;
    private ShikiTurnTable mTable;
    /// <summary>
    /// Pool sized to the largest card count of any turn, built once in the constructor and reused
    /// every turn.
    /// </summary>
    private SikiCard[] mSideCards;
    /// <summary>
    /// The active leading part of mSideCards, rebuilt by resetForNewTurn; its length equals the
    /// table's card count for the current turn.
    /// </summary>
    private SikiCard[] mCurrentSideCards;
    private SikiCard mQuestionCard;
    private StateFuncs mStateFunc;
    /// <summary>
    /// Cleared by any wrong touch in SetCardResult; decides between the NoMiss and HasMiss endings
    /// of a turn.
    /// </summary>
    private bool isNoMiss = true;
    private bool isEnd;
    /// <summary>
    /// Matching cards opened this turn; play ends when it reaches the table's CorrectQuant.
    /// </summary>
    private int mClearIndex;
    private Vector2 mShakeOffset;

    /// <summary>
    /// Set once the question card has started turning in a NewPlayable phase, so that turn is begun
    /// only once.
    /// </summary>
    private bool mQuestionCardOpenFlug;

    /// <summary>
    /// Time accumulated in DeffuseWait.
    /// </summary>
    private float mDeffuseWaitTime;

    /// <summary>
    /// Builds the card pool before any turn runs; the table already knows the maximum card count,
    /// so the pool never needs to grow. States are registered here, but none is entered until
    /// FirstSetup.
    /// </summary>
    public CardGameWithShiki()
        : base(cSynchroBarValPerSec, new Vector2(0, 50))
    {
        mTable = ShikiTurnTable.getInstance();
        int maxCardLength = mTable.getMaxCardsLength();
        mSideCards = new SikiCard[maxCardLength];

        for (int i = 0; i < maxCardLength; i++)
        {
            mSideCards[i] = new SikiCard(true, SikiCard.eMark.CIRCLE, Vector2.zero, 0, false);
        }
        mQuestionCard = new SikiCard(true, SikiCard.eMark.CIRCLE, Vector2.zero, 0, true);

        defineStateFuncs();
    }

    /// <summary>
    /// Hides and resets every card, starts at turn 1 and enters FirstComming; StartCardGame calls
    /// this for each new game.
    /// </summary>
    public void FirstSetup()
    {
        resetShikiCards(mSideCards);//Initialize cards
        SikiCard[] colString = { mQuestionCard };
        resetShikiCards(colString);

        mTurn = 1;

        mStateFunc.SetState("FirstComming");
    }

    /// <summary>
    /// Hides each card and returns it to the origin with no rotation and its effect hidden.
    /// </summary>
    private void resetShikiCards(SikiCard[] cards)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            SikiCard card = cards[i];
            card.Hide(true);
            card.setLocation(0, 0);
            card.setRot(0, true);
            card.EffHide();
        }
    }

    /// <summary>
    /// Notifies the base class the game is over and sets the flag IsEnd reports.
    /// </summary>
    private void finishPorc()
    {
        callGameEnd();
        isEnd = true;
    }

    /// <summary>
    /// Prepares a turn: sets the table's turn, which every later table query depends on, resets the
    /// pool, picks the active cards, places them, assigns marks and gives each a random float
    /// motion.
    /// </summary>
    private void resetForNewTurn()
    {
        mOpenTime = 0;
        mTable.setCurrentTurn(mTurn);


        //Reset Backs
        foreach (SikiCard back in mSideCards)
        {
            back.turnInit();
        }
        mQuestionCard.SynchAddSprite = false;

        isNoMiss = true;
        mClearIndex = 0;

        // The active cards are the first N pool entries; with 6 in the pool and 4 in turn 1,
        // entries 4 and 5 are reset and hidden below.
        mCurrentSideCards = new SikiCard[mTable.getCurrentTurnCardsLength()];

        for (int i = 0; i < mCurrentSideCards.Length; i++)
        {
            mCurrentSideCards[i] = mSideCards[i];
            mCurrentSideCards[i].IsBack = true;
            mCurrentSideCards[i].AddCardReset();

        }
        //使わないカードを移す.
        if (mCurrentSideCards.Length != mSideCards.Length)
        {
            SikiCard[] col = new SikiCard[mSideCards.Length - mCurrentSideCards.Length];
            int colIndex = 0;

            for (int i = mCurrentSideCards.Length; i < mSideCards.Length; i++)
            {
                col[colIndex] = mSideCards[i];
                colIndex++;
            }
            resetShikiCards(col);
        }
        //where       
        resetCardPosition();

        //What mark do you have
        resetMarkPosition();

        //Setup Floats
        foreach (SikiCard card in mCurrentSideCards)
        {
            // Each card gets a random start value from 0 to 359 and random speed and amplitudes
            // between the high and low limits, so cards do not float in step.
            card.setUpFloating(
                Random.Range(0, 360),
                Random.Range(cWaveSpeedHigh, cWaveSpeedLow),
                Random.Range(cWaveXSizeHigh, cWaveXSizeLow),
                Random.Range(cWaveYSizeHigh, cWaveYSizeLow));
        }
    }
    //どこに行くカードか.
    private void resetCardPosition()
    {
        // Positions come from the table's iterator with jitter on; it yields exactly as many
        // positions as the current turn has cards, matching mCurrentSideCards, so index stays in
        // range.
        mTable.setFluc(true);
        mTable.resetIndex();

        int index = 0;

        while (mTable.hasNext())
        {
            Vector2 pos = mTable.next();
            mCurrentSideCards[index].setLocation(pos);
            // DealAimPosition is the target the dealer sends the card to.
            mCurrentSideCards[index].DealAimPosition = pos;

            index++;
        }
    }
    //カードの種類を決める
    private void resetMarkPosition()
    {
        simpleMarkPosition();//あたらしいマーク決める
        // Then breaks up neighbouring cards that share a mark by swapping marks.
        divideMarkPosition();
    }

    private void simpleMarkPosition()
    {
        // markTable supplies the numbers fed to getMarkFromNumber; numTable gives each card a
        // number that selects its mark group.
        int[] markTable = getRandumIntArray(1, 4);

        int[] numTable = getRandumIntArray(1, mCurrentSideCards.Length);
        int markQuants = mTable.getCurrentMarkQuants();
        // Cards per mark group. Example: turn 3 has 6 cards and 3 marks, so 2; a card with number
        // 5 passes 2 < 5 and 4 < 5, stops at 6, and takes group 3, the mark from markTable[2].
        int corrQuant = (mCurrentSideCards.Length / markQuants);

        for (int i = 0; i < mCurrentSideCards.Length; i++)
        {
            int markIndex = 1;
            while (markIndex * corrQuant < numTable[i])
            {
                markIndex++;
            }

            mCurrentSideCards[i].setMark(getMarkFromNumber(markTable[markIndex - 1]));
        }

        // Random.Range with ints excludes the upper bound, so the question mark comes from the
        // first markQuants entries of markTable, the same entries the groups above use.
        mQuestionCard.setMark(getMarkFromNumber(markTable[Random.Range(0, markQuants)]));



    }

    /// <summary>
    /// Walks the cards in order; whenever card i has the same mark as card i-1, setDevideMark swaps
    /// card i's mark with another card's, and the next comparison uses card i's mark after the
    /// swap. Returns whether any swap was attempted.
    /// </summary>
    private bool divideMarkPosition()
    {
        bool hasDevide = false;

        SikiCard.eMark mark = mCurrentSideCards[0].Mark;
        for (int i = 1; i < mCurrentSideCards.Length; i++)
        {
            if (mark == mCurrentSideCards[i].Mark)
            {
                hasDevide = true;
                setDevideMark(mCurrentSideCards[i].Mark, i);
            }
            mark = mCurrentSideCards[i].Mark;
        }

        return hasDevide;
    }

    /// <summary>
    /// Gives the card at index a different mark by swapping with the first later card whose mark
    /// differs, otherwise the first earlier one; if every card shares the mark nothing changes.
    /// Swapping keeps the count of each mark the same.
    /// </summary>
    private void setDevideMark(SikiCard.eMark mark, int index)
    {
        bool hasChanged = false;
        //まず後ろにマークの違うものが無いか探す
        for (int i = index + 1; i < mCurrentSideCards.Length; i++)
        {
            if (mCurrentSideCards[i].Mark != mark)
            {
                mCurrentSideCards[index].setMark(mCurrentSideCards[i].Mark);
                mCurrentSideCards[i].setMark(mark);
                hasChanged = true;
                break;
            }
        }
        //続いて前を
        if (!hasChanged)
        {
            for (int i = 0; i < index; i++)
            {
                if (mCurrentSideCards[i].Mark != mark)
                {
                    mCurrentSideCards[index].setMark(mCurrentSideCards[i].Mark);
                    mCurrentSideCards[i].setMark(mark);
                    hasChanged = true;
                    break;
                }

            }
        }
    }





    /// <summary>
    /// Maps 1 to 4 onto the four marks; any other number falls back to CIRCLE.
    /// </summary>
    private SikiCard.eMark getMarkFromNumber(int num)
    {
        SikiCard.eMark mark = SikiCard.eMark.CIRCLE;
        switch (num)
        {
            case 1:
                mark = SikiCard.eMark.CIRCLE;
                break;
            case 2:
                mark = SikiCard.eMark.PLUS;
                break;
            case 3:
                mark = SikiCard.eMark.STAR;
                break;
            case 4:
                mark = SikiCard.eMark.WAVE;
                break;
            default:
                break;

        }

        return mark;
    }

    /// <summary>
    /// Hides the turn's cards and advances the turn. After turn 10 play loops back to turn 3, so
    /// turns 3 to 10 repeat and the table's turn-minus-one index stays within its 10 entries.
    /// </summary>
    private void resetForPastTurn()
    {
        foreach (SikiCard card in mCurrentSideCards)
        {
            card.Hide(true);
        }

        mTurn++;
        if (mTurn > 10)
        {
            mTurn = 3;
        }
    }



    /// <summary>
    /// Registers each state with its per-frame function and its init function, keyed by the name
    /// passed to SetState.
    /// </summary>
    private void defineStateFuncs()
    {
        mStateFunc = new StateFuncs();

        mStateFunc.Add(new StateFuncs.StateFuncBase("FirstComming", new StateFuncs.dStateFunc(State_FirstIncomming), new StateFuncs.dStateFunc(State_FirstIncomming_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("NextComming", new StateFuncs.dStateFunc(State_NextIncomming), new StateFuncs.dStateFunc(State_NextIncomming_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("NewPlayable", new StateFuncs.dStateFunc(State_NewPlayable), new StateFuncs.dStateFunc(State_NewPlayable_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Fail", new StateFuncs.dStateFunc(State_Fail), new StateFuncs.dStateFunc(State_Fail_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("NoMiss", new StateFuncs.dStateFunc(State_NoMissEffect), new StateFuncs.dStateFunc(State_NoMissEffect_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("HasMiss", new StateFuncs.dStateFunc(State_MissEffect), new StateFuncs.dStateFunc(State_MissEffect_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("DeffuseWait", new StateFuncs.dStateFunc(State_DeffuseWait), new StateFuncs.dStateFunc(State_DeffuseWait_Init)));



        /////////////////////////////// before ver
        mStateFunc.Add(new StateFuncs.StateFuncBase("OpenQuestionCard", new StateFuncs.dStateFunc(StateOpenQuestionCard), new StateFuncs.dStateFunc(StateOpenQuestionCard_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Wait", new StateFuncs.dStateFunc(StateWaitCardEffect), new StateFuncs.dStateFunc(StateWaitCardEffect_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("AllCardsClose", new StateFuncs.dStateFunc(StateAllCardsClose), new StateFuncs.dStateFunc(StateAllCardsClose_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Perfect", new StateFuncs.dStateFunc(StatePerfect), new StateFuncs.dStateFunc(StatePerfect_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Deffuse", new StateFuncs.dStateFunc(StateDeffuseCard), new StateFuncs.dStateFunc(StateDeffuseCard_Init)));
    }

    //////////////State Funcs

    private void State_FirstIncomming_Init()
    {
        // Starts the base game and prepares turn 1, then queues the question card with no wait and
        // each side card at 0.0375 s times its position plus one (0.0375, 0.075, ...), so side
        // cards follow the question card.
        this.callGameStart();

        resetForNewTurn();
        SoundManager.PlaySE(SoundManager.eSELabel.SE_cardstart);

        mContDealer = new ConcentrateDealer(cDiffConcent, cConcentSpeed, cConcentAccel);

        mQuestionCard.DealAimPosition = cQuestionCardPos;
        mQuestionCard.DealWaitTime = cOpenQuestionCardWait;
        mContDealer.AddCard(mQuestionCard);
        mQuestionCard.Hide(false);
        
        for (int i = 0; i < mCurrentSideCards.Length; i++)
        {
            mCurrentSideCards[i].DealWaitTime = cConcentWaitTimeDiff * (i + 1);
            mContDealer.AddCard(mCurrentSideCards[i]);
            mCurrentSideCards[i].Hide(false);
        }
        mContDealer.setup();
    }

    private void State_FirstIncomming()
    {
        // Advances the deal each frame until the dealer reports it has ended; only then is the
        // question card's frame set up and play begins.
        if (!mContDealer.IsDealEnd)
        {
            mContDealer.Update();
            return;
        }

        //終わった
        mContDealer = null;
        mQuestionCard.SetupFrame();
        mStateFunc.SetState("NewPlayable");
    }

    /// <summary>
    /// Later turns deal only side cards, with waits 0, 0.0375, 0.075 and so on; the question card
    /// keeps the place it was dealt in turn 1.
    /// </summary>
    private void State_NextIncomming_Init()
    {
        resetForNewTurn();
        SoundManager.PlaySE(SoundManager.eSELabel.SE_cardstart);

        mContDealer = new ConcentrateDealer(cDiffConcent, cConcentSpeed, cConcentAccel);

        for (int i = 0; i < mCurrentSideCards.Length; i++)
        {
            mCurrentSideCards[i].DealWaitTime = cConcentWaitTimeDiff * i;
            mContDealer.AddCard(mCurrentSideCards[i]);
            mCurrentSideCards[i].Hide(false);
        }
        mContDealer.setup();
    }

    private void State_NextIncomming()
    {
        if (!mContDealer.IsDealEnd)
        {
            mContDealer.Update();
            return;
        }

        //終わった
        mContDealer = null;
        mStateFunc.SetState("NewPlayable");
    }


    /// <summary>
    /// Starts a play phase: reveal timings come from the table for the current turn, and each side
    /// card is put in its playable state with the hit and fail rotations.
    /// </summary>
    private void State_NewPlayable_Init()
    {
        //Quetion_Card_
        mOpenTime = 0;
        mQuestionCardOpenFlug = false;
        SoundManager.PlaySE(SoundManager.eSELabel.SE_cardnoise);
        foreach (SikiCard clairCard in mCurrentSideCards)
        {
            clairCard.setupClairvoyant(mTable.getAttackTime(), mTable.getSustainTime(), mTable.getReleaseTime());
        }

        //Questionカード以外
        foreach (SikiCard card in mCurrentSideCards)
        {
            card.setupPlayableState(cOpenSideCardAddRotHit, cOpenSideCardAddRotFail);
        }
    }

    /// <summary>
    /// Per frame: starts the question card turn once, updates it, advances each side card's float
    /// and reveal, reads touches unless a fail effect is running, then runs each card's playable
    /// update so results set this frame take effect.
    /// </summary>
    private void State_NewPlayable()
    {
        if (!mQuestionCardOpenFlug)
        {
            mOpenTime += Time.deltaTime;
            if (mOpenTime > cOpenQuestionCardWait)
            {
                SoundManager.PlaySE(SoundManager.eSELabel.SE_cardreverse);
                mQuestionCard.setupTurn(cQuestionCardOpenAdd, true);
                mQuestionCardOpenFlug = true;
            }
        }

        mQuestionCard.turnUpdate();

        //開いているカードを取得して
        //ターン
        foreach (SikiCard card in mCurrentSideCards)
        {
            card.floatingUpdate();
            card.clairvoyantUpdate();
        }
        //持ってきて

        if (nowFailEffectDoing())
        {
        }
        else
        {
            // Touches are ignored while any card's fail effect plays.
            SetCardResult();
        }

        //結果によってふるまい変更
        foreach (SikiCard card in mCurrentSideCards)
        {
            card.playableUpdate();
        }
    }


    /// <summary>
    /// Judges the side cards touched this frame; a null result means none. Opened cards are
    /// skipped. Each touched closed card with a wrong mark gets the fail effect, and then the
    /// frame's matching touches are dropped and stay closed; failFlug stays true only when no wrong
    /// card was touched.
    /// </summary>
    private void SetCardResult()
    {
        SpecialBattleCard[] col = getTouchedSpecialCards(mCurrentSideCards);
        List<SikiCard> hitList = new List<SikiCard>();
        if (col == null)
        {
            return;
        }

        bool failFlug = true;

        for (int i = 0; i < col.Length; i++)
        {
            SikiCard card = col[i] as SikiCard;

            //表に見えてないカードは裏という扱い
            if (card.IsOpened)
            {
                continue;
            }

            if (card.Mark == mQuestionCard.Mark)
            {//あたり
                hitList.Add(card);
            }
            else
            {//外れ
                failFlug = false;

                isNoMiss = false;
                SoundManager.PlaySE(SoundManager.eSELabel.SE_cardfail);
                SoundManager.PlaySE3D(SoundManager.eSELabel.SE_cardreverse, card.getSpriteUnityPosition());
                this.CallShake(SikiCard.cFailDirectionTime);
                card.IsOpened = true;
                card.setupFailEffect();
            }
        }

        if (failFlug)
        {
            // Example: two matching cards in one frame add 0.24 points, a combo of 2, 0.53 s of
            // bar change and 2 to mClearIndex; turn 1 needs 4 / 2 = 2, so its play ends and the
            // state moves to Wait.
            if (hitList.Count > 0)
            {
                for (int i = 0; i < hitList.Count; i++)
                {
                    SikiCard card = hitList[i];
                    //成功
                    SoundManager.PlaySE3D(SoundManager.eSELabel.SE_cardreverse, card.getSpriteUnityPosition());
                    card.IsOpened = true;
                    card.setupHitEffect();
                }
                SoundManager.PlaySE(SoundManager.eSELabel.SE_cardhit);
                BackTexture.callFlush();
                mSynchroBar.ChangeTime(cHitBarMag, cHitBarTime * hitList.Count);

                addPoint(cAddHitPoint * hitList.Count, Multiply.eAddEffectType.BIG);
                callHitCommbo(1 * hitList.Count);
                //next
                mClearIndex += hitList.Count;
                if (mClearIndex >= mTable.CorrectQuant)
                {
                    mStateFunc.SetState("Wait");
                }
            }
        }

        return;
    }

    private void State_Fail_Init()
    {


    }

    private void State_Fail()
    {

    }





    ///////////////////////
    ///////////////////////////next ver
    private void StateClairvoyant_Init()
    {
        mOpenTime = 0;
        mQuestionCardOpenFlug = false;
        foreach (SikiCard clairCard in mCurrentSideCards)
        {
            clairCard.setupClairvoyant(cSeeAttack, cSeeSustain, cSeeRelese);
        }
    }

    private void StateOpenQuestionCard_Init()
    {
    }

    private void StateOpenQuestionCard()
    {
        mStateFunc.SetState("Playable");
    }

    /// <summary>
    /// True if any current card reports its fail effect running.
    /// </summary>
    private bool nowFailEffectDoing()
    {
        bool col = false;
        foreach (SikiCard card in mCurrentSideCards)
        {
            if(card.isFailEffectDoing())
            {
                col = true;
            }
        }
        return col;
    }

    private void StateWaitCardEffect_Init()
    {
    }

    /// <summary>
    /// Keeps cards floating and updating until none has an active effect, then picks the ending by
    /// isNoMiss.
    /// </summary>
    private void StateWaitCardEffect()
    {
        foreach (SikiCard card in mCurrentSideCards)
        {
            card.floatingUpdate();

            card.playableUpdate();
        }

        // isPlayable is true while any card's effect type is not NO_EFF.
        bool isPlayable = false;
        foreach (SikiCard card in mCurrentSideCards)
        {
            if (card.NowEffType != SikiCard.eEffType.NO_EFF)
            {
                isPlayable = true;
            }
        }
        if (!isPlayable)
        {
            if (isNoMiss)
            {
                mStateFunc.SetState("NoMiss");
            }
            else
            {
                mStateFunc.SetState("HasMiss");
            }
        }
    }

    /// <summary>
    /// Rewards a turn with no wrong touch: one perfect point award, one combo and a perfect
    /// rotation on every card; State_NoMissEffect waits until no card's updatePerfect returns true.
    /// </summary>
    private void State_NoMissEffect_Init()
    {
        SoundManager.PlaySE(SoundManager.eSELabel.SE_cardcombo);
        addPoint(cAddPerfectPoint, Multiply.eAddEffectType.PERFECT);
        callHitCommbo(1);
        foreach (SikiCard card in mCurrentSideCards)
        {
            card.perfectSetup(cPerfectAddRot);
        }
    }

    private void State_NoMissEffect()
    {
        bool isEffectDoing = false;
        foreach (SikiCard card in mCurrentSideCards)
        {
            if (card.updatePerfect())
            {
                isEffectDoing = true;
            }
        }
        if (!isEffectDoing)
        {
            mStateFunc.SetState("DeffuseWait");
        }
    }

    /// <summary>
    /// After a miss, turns every card still unopened by cAllSideCardsCloseAddRot (45);
    /// State_MissEffect waits until no card's turnUpdate returns true.
    /// </summary>
    private void State_MissEffect_Init()
    {
        SoundManager.PlaySE(SoundManager.eSELabel.SE_cardreverse);
        foreach (SikiCard card in mCurrentSideCards)
        {
            if (!card.IsOpened)
            {
                card.setupTurn(cAllSideCardsCloseAddRot, true);
            }
        }
    }

    private void State_MissEffect()
    {

        bool isEffectDoing = false;
        foreach (SikiCard card in mCurrentSideCards)
        {
            if (card.turnUpdate())
            {
                isEffectDoing = true;
            }
        }

        if (!isEffectDoing)
        {
            mStateFunc.SetState("DeffuseWait");
        }

    }

    /// <summary>
    /// Resets the timer for the 0.1 s pause that precedes Deffuse.
    /// </summary>
    private void State_DeffuseWait_Init()
    {
        mDeffuseWaitTime = 0;
    }

    private void State_DeffuseWait()
    {
        mDeffuseWaitTime += Time.deltaTime;
        if (mDeffuseWaitTime > cDeffuseWaitTime)
        {
            mStateFunc.SetState("Deffuse");
        }
    }

    /// <summary>
    /// AllCardsClose leads to Perfect or Deffuse and Perfect leads to Deffuse, like HasMiss and
    /// NoMiss but with no DeffuseWait pause.
    /// </summary>
    private void StateAllCardsClose_Init()
    {
        foreach (SikiCard card in mCurrentSideCards)
        {
            if (!card.IsOpened)
            {
                card.setupTurn(cAllSideCardsCloseAddRot, true);
            }
        }
    }

    private void StateAllCardsClose()
    {
        bool addCard = false;
        foreach (SikiCard card in mCurrentSideCards)
        {
            if (card.turnUpdate())
            {
                addCard = true;
            }
        }
        if (!addCard)
        {
            if (isNoMiss)
            {
                mStateFunc.SetState("Perfect");
            }
            else
            {
                mStateFunc.SetState("Deffuse");
            }
        }
    }

    private void StatePerfect_Init()
    {
        addPoint(cAddPerfectPoint, Multiply.eAddEffectType.PERFECT);
        foreach (SikiCard card in mCurrentSideCards)
        {
            card.perfectSetup(cPerfectAddRot);
        }
    }

    private void StatePerfect()
    {

        bool updateCard = false;
        foreach (SikiCard card in mCurrentSideCards)
        {
            if (card.updatePerfect())
            {
                updateCard = true;
            }
        }
        if (!updateCard)
        {
            mStateFunc.SetState("Deffuse");
        }
    }

    /// <summary>
    /// Turns the question card with false and sends each side card toward its WaitPosition scaled
    /// by 1.25 over 0.2125 s, clearing its deffused flag.
    /// </summary>
    private void StateDeffuseCard_Init()
    {
        mQuestionCard.setupTurn(cQuestionCardOpenAdd, false);
        foreach (SikiCard card in mCurrentSideCards)
        {
            card.setupDeffude(card.WaitPosition * cGatherMag, cOutTimt);
            card.setIsDeffused(false);
        }
    }

    /// <summary>
    /// Waits until neither the question card's turn nor any side card's move is still running; only
    /// then does resetForPastTurn hide the cards and advance the turn before the next deal.
    /// </summary>
    private void StateDeffuseCard()
    {
        bool isEffectDoing = false;
        if (mQuestionCard.turnUpdate())
        {
            isEffectDoing = true;
        }
        foreach (SikiCard card in mCurrentSideCards)
        {
            if (card.deffuseUpdate())
            {
                isEffectDoing = true;
            }
        }

        if (!isEffectDoing)
        {
            resetForPastTurn();
            mStateFunc.SetState("NextComming");
        }
    }

    //////////////////////////////
    /////public method


    public override bool IsEnd()
    {
        return isEnd;
    }

    /// <summary>
    /// Acts on the whole pool, not only the current turn's cards, plus the question card.
    /// </summary>
    protected override void DestroyAllObject()
    {
        foreach (SikiCard card in mSideCards)
        {
            card.DestroyCard();
        }

        mQuestionCard.DestroyCard();
    }

    protected override void DontDisplayAllObject()
    {
        foreach (SikiCard card in mSideCards)
        {
            card.DontDisplayCard();
        }

        mQuestionCard.DontDisplayCard();
    }

    /// <summary>
    /// Sets the question card's SynchAddSprite; resetForNewTurn clears it again at the start of
    /// each turn.
    /// </summary>
    public override void ResetState()
    {
        mQuestionCard.SynchAddSprite = true;
    }

    /// <summary>
    /// The finish check comes first; while it holds, finishPorc runs and nothing else updates that
    /// frame. Otherwise the synchro bar and multiplier update before the state machine, and the
    /// question card frame last.
    /// </summary>
    public override void Update()
    {
        if (checkFinish())
        {
            finishPorc();
            return;
        }
        /////
        mSynchroBar.Update();

        mMultiply.Update();

        mStateFunc.Update();
        if (this.mQuestionCard != null)
        {
            mQuestionCard.qFrameUpdate();
        }
    }

    /// <summary>
    /// Clears the end flag before a new game and starts again from turn 1.
    /// </summary>
    public override void StartCardGame()
    {
        isEnd = false;
        FirstSetup();
    }
}
