/*
 * Runs a card-order minigame: each turn lays out cards from JoshuaTurnTable, numbers them, and
 * requires the player to touch the normal cards in ascending order while avoiding the inverse
 * cards. A StateFuncs machine moves each turn through Intro (cards gather in), Select (touch
 * handling), CheckFinalAnim, then Perfect if there was no miss or BeforeOut (cards turn over),
 * then Out (cards spread out), and then back to Intro for the next turn. Update checks for the
 * finish first; until then it drives the synchro bar, the multiplier and the current state each
 * frame. A fixed pool of card objects is reused across turns, and only the first entries needed by
 * the current turn take part.
 */
using UnityEngine;

public class CardGameWithJoshua : CardGame {
    const float cSynchroBarValPerSec = 6.0f;
 
    /// <summary>
    /// Base rotation values; they are scaled by cRotMag, giving 12, 15 and 18 before a random
    /// offset is added.
    /// </summary>
    float[] cMainRotArray = new float[]{8f,10f,12f};
    const float cHitBarMag = 0f;
    const float cHitBarTime = 0.2666667f;
    const float cRotMag = 1.5f;
    const float cRotOffsetLow = 2f;
    const float cRotOffsetHigh = 2f;

    const float cGatherMag = 2f;
    const float cInTime = 0.2f;
    const float cOutTimt = 0.2f;

    const float cTurnAdd = 67.5f; 

    const float cWaveSpeed = 2f;
    const float cWaveXSize = 8f;
    const float cWaveYSize = 8f;
    const float cWaveSpeedHigh = 2f;
    const float cWaveSpeedLow = 1f;

    const float cWaveXSizeHigh = 20;
    const float cWaveXSizeLow = 6f;
    const float cWaveYSizeHigh = 10;
    const float cWaveYSizeLow = 6f;

    const float cGetPointWhenHit = 0.12f;
    const float cGetPointWhenPerfect = 0.12f;


    const float cSETurnInitDiff = 0f;
    const float cSECardSlidDiff = 0f;
    const float cSEPerfectDiff = 0f;
    const float cSEHitDiff = 0f;
    const float cSEFailDiff = 0f;
    const float cSEEndReverseDiff = 0f;
    const float cSEEndSlideDiff = 0f;


    /// <summary>
    /// A pool sized to the largest turn in the table; a turn with fewer cards uses only the leading
    /// entries.
    /// </summary>
    JoshuaCard[] sideCards;
    int mMaxCardsLength;
    JoshuaTurnTable mTable;

    int mCurrentTurnCardsLength;

    StateFuncs mStateFunc;

    bool isGameEnd = false;

    int mCurrentTurn = 1;
    /// <summary>
    /// Number of non-inverse cards this turn; a correct touch on this number ends the turn.
    /// </summary>
    int mCorrectCardsLength;

    /// <summary>
    /// Cleared by any wrong touch, and decides whether the turn ends with Perfect or with
    /// BeforeOut.
    /// </summary>
    bool isNoMiss = true;

    /// <summary>
    /// The card number the player has to touch next; it restarts at 1 each turn.
    /// </summary>
    int mGameNumber = 1;

    /// <summary>
    /// Holds references to the first sideCards entries for the current turn, not copies of them.
    /// </summary>
    JoshuaCard[] mCurrentBattleCards;

    public CardGameWithJoshua() : base(cSynchroBarValPerSec,new Vector2(0,87))
    {
        mTable = JoshuaTurnTable.getInstance();
        mMaxCardsLength = mTable.getMaxCardsLength();

        sideCards = new JoshuaCard[mMaxCardsLength];
        for(int i=0;i<mMaxCardsLength;i++)
        {
            JoshuaCard card = new JoshuaCard(false,1,new Vector2(0,0),cWaveYSizeHigh);
            sideCards[i] = card;
        }

        mStateFunc = new StateFuncs();
        mStateFunc.Add(new StateFuncs.StateFuncBase("Intro", 
            new StateFuncs.dStateFunc (StateIntro), new StateFuncs.dStateFunc (StateIntro_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Open", 
            new StateFuncs.dStateFunc (StateOpen), new StateFuncs.dStateFunc (StateOpen_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Select", 
            new StateFuncs.dStateFunc (StateSelect), new StateFuncs.dStateFunc (StateSelect_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("CheckFinalAnim", 
            new StateFuncs.dStateFunc (StateCheckAnimFinalCard), null));
        mStateFunc.Add(new StateFuncs.StateFuncBase("BeforeOut", 
            new StateFuncs.dStateFunc (StateBeforeOut), new StateFuncs.dStateFunc (StateBeforeOut_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Perfect", 
            new StateFuncs.dStateFunc (StatePerfect), new StateFuncs.dStateFunc (StatePerfect_Init)));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Out", 
            new StateFuncs.dStateFunc (StateOut), new StateFuncs.dStateFunc (StateOut_Init)));
        mStateFunc.SetState("Intro");
    }

    public override void Update()
    {
        // Once checkFinish reports true, finishPorc runs every frame, and no state or bar updates
        // happen after that.
        if(checkFinish()){
            finishPorc();
        }else{
            mSynchroBar.Update();
            mMultiply.Update();
            mStateFunc.Update();
        }
    }

    void finishPorc()
    {
        callGameEnd();
        
        // IsEnd returns this flag, and StartCardGame clears it.
        isGameEnd = true;
    }

    #region 初期設定
    void FirstSetUp()
    {
        callGameStart();

        mCurrentTurn = 1;
        mStateFunc.SetState("Intro");
    }

    /// <summary>
    /// Builds the current turn. The table's current turn is set first, because every count read
    /// below depends on it.
    /// </summary>
    void TurnInitialSetUp()
    {
        mGameNumber = 1;

        SePlayer.CallSE(SoundManager.eSELabel.SE_cardslide,cSETurnInitDiff);

        mTable.setCurrentTurn(mCurrentTurn);

        mCurrentBattleCards = new JoshuaCard[mTable.getCurrentTurnCardsLength()];
        for(int i = 0;i < mTable.getCurrentTurnCardsLength();i++)
        {
            mCurrentBattleCards[i] = sideCards[i];
        }

        if(mTable.getCurrentTurnCardsLength() != sideCards.Length)
        {
            JoshuaCard[] destroyedCards = 
                new JoshuaCard[sideCards.Length - mTable.getCurrentTurnCardsLength()];
            int j = 0;
            for(int i = mCurrentBattleCards.Length;i < sideCards.Length;i++)
            {
                destroyedCards[j] = sideCards[i];
                j++;
            }
        }

        for ( int ii=0 ; ii<mCurrentBattleCards.Length ; ii++ ) {
            mCurrentBattleCards[ii].setRemoceSetColor();
        }


        // Example: six cards with two inverse gives four correct cards, numbered 1 to 4.
        mCorrectCardsLength = mTable.getCurrentTurnCardsLength() - mTable.getInverseCardsNum();
        resetRot();
        resetCardPosition(mCurrentTurn);
        resetCardNumbering(mCurrentTurn);
        resetCardTurnAngle(mCurrentTurn);
        resetFloatingState(mCurrentTurn);
    }

    void resetRot()
    {
        for(int i=0;i<mCurrentBattleCards.Length;i++){
            mCurrentBattleCards[i].resetRot(true);
        }
    }


    /// <summary>
    /// Places each card at the next point from the table's iterator; any pool cards beyond the
    /// turn's count are moved to the origin.
    /// </summary>
    void resetCardPosition(int inTurnNum){
        mTable.setCurrentTurn(inTurnNum);
        mTable.setFluc(true);
        mTable.resetIndex();
        mCurrentTurnCardsLength = mTable.getCurrentTurnCardsLength();
        int i = 0;
        while(mTable.hasNext()){
            Vector2 point = mTable.next();
            sideCards[i].setLocation(point);
            i++;
        }

        for(;i<sideCards.Length;i++){
            sideCards[i].setLocation(new Vector2(0.0f,0.0f));
        }   
    }

    /// <summary>
    /// Numbers the cards. Each card gets a value from getRandumIntArray(1, cardsLength). A value up
    /// to the number of correct cards becomes that card's normal number; any larger value makes the
    /// card inverse, showing a number drawn from the correct range. Inverse cards therefore repeat
    /// numbers that normal cards also show.
    /// </summary>
    void resetCardNumbering(int inTurnNum)
    {
        int i = 0;
        JoshuaCard.pivotPoint = i;
        mTable.setCurrentTurn(inTurnNum);
        int cardsLength = mTable.getCurrentTurnCardsLength();
        int inverse = mTable.getInverseCardsNum();
        int corrected = cardsLength - inverse;

        int[] array = getRandumIntArray(1,cardsLength);

        // The pool of candidate numbers for inverse cards, 1 through the count of correct cards.
        int[] corArray = new int[corrected];
        for(int j=0;j<corrected;j++){
            corArray[j] = j+1;
        }

        int curSubLength = corrected;

        int[] inverseArray = new int[inverse];

        for(int j=0;j<inverse;j++){
            int idx = UnityEngine.Random.Range(0,curSubLength-1);
            int value = corArray[idx];
            // i is 0 here, so drawn values of 1 or 8 are rejected and the draw is repeated.
            if(value + i == 1 || value + i == 8){//1とか8の時はやり直し
                j--;
            }else{
                inverseArray[j] = corArray[idx];
            }

            // Swap-remove: the drawn slot is replaced by the last live entry and the pool shrinks,
            // so a value is never drawn twice, rejected values included.
            corArray[idx] = corArray[curSubLength-1];
            curSubLength--;
        }

        int inverseCount = 0;
        for(int j=0;j<cardsLength;j++){

            // A card whose value is past the correct count takes the next inverse number in the
            // order those numbers were drawn.
            if(array[j] < corrected + 1){
                sideCards[j].setNumbering(array[j],false);
            }else{
                sideCards[j].setNumbering(inverseArray[inverseCount],true);
                inverseCount++;
            }
        }
    }

    /// <summary>
    /// Gives each card a rotation angle. The cards are split by devideCardXequalZero and
    /// devideCardYequalZero into four groups, and any of these groups may be null. Within a group,
    /// no two cards share a base rotation value; each then gets a random offset of up to ±2.
    /// </summary>
    void resetCardTurnAngle(int inTurnNum)
    {
        mTable.setCurrentTurn(inTurnNum);
        SpecialBattleCard[][] plusMinus = devideCardXequalZero(mCurrentBattleCards);
        SpecialBattleCard[][] quadrant12 = devideCardYequalZero(plusMinus[0]);
        SpecialBattleCard[][] quadrant34 = devideCardYequalZero(plusMinus[1]);

        SpecialBattleCard[][] array4Quadrant =
            new SpecialBattleCard[][]{quadrant12[0],quadrant12[1],
            quadrant34[1],quadrant34[0]};

        int maxArrayLength = 0;

        for (int i = 0; i < 4; ++i)
        {
            if (array4Quadrant[i] != null)
            {
                if (maxArrayLength < array4Quadrant[i].Length)
                {
                    maxArrayLength = array4Quadrant[i].Length;
                }
            }
        }

        // The scaling is done on a copy, so the shared base array stays the same between turns.
        float[] cMainRot = new float[cMainRotArray.Length];
        for (int i = 0; i < cMainRotArray.Length; ++i)
        {
            cMainRot[i] = cMainRotArray[i] * cRotMag;
        }

        int targetArrayLength = cMainRot.Length;

        // One base value is picked per slot, without replacement, for as many slots as the largest
        // group has cards.
        float[] randomFloatArray = new float[maxArrayLength];

        for (int i = 0; i < maxArrayLength; ++i)
        {
            int randomOffset = Random.Range(0, targetArrayLength - 1);
            randomFloatArray[i] = cMainRot[randomOffset];
            cMainRot[randomOffset] = cMainRot[targetArrayLength - 1];
            targetArrayLength--;
        }

        for (int i = 0; i < 4; ++i)
        {
            if (array4Quadrant[i] != null)
            {
                SpecialBattleCard[] quadrantCards = array4Quadrant[i];
                int localTargetArrayLength = randomFloatArray.Length;
                // Each group draws from its own copy, so different groups can reuse the same base
                // values.
                float[] localTargetArray = new float[randomFloatArray.Length];

                for (int j = 0; j < randomFloatArray.Length; ++j)
                {
                    localTargetArray[j] = randomFloatArray[j];
                }

                for (int j = 0; j < quadrantCards.Length; ++j)
                {
                    int randomOffset = Random.Range(0, localTargetArrayLength - 1);
                    float radomFloat = Random.Range(-cRotOffsetLow, cRotOffsetHigh);

                    float result = localTargetArray[randomOffset] + radomFloat;

                    quadrantCards[j].setRotAngle(result);
                    localTargetArray[randomOffset] = localTargetArray[localTargetArrayLength - 1];
                    localTargetArrayLength--;
                }
            }
        }
    }

    /// <summary>
    /// Gives each card in play a random phase (0 to 360), a speed (1 to 2) and horizontal and
    /// vertical wave sizes taken from the Low/High ranges.
    /// </summary>
    void resetFloatingState(int inTurnNum)
    {
        mTable.setCurrentTurn(inTurnNum);
        for(int i = 0; i < mTable.getCurrentTurnCardsLength();i++)
        {
            sideCards[i].setUpFloating(
                Random.Range(0f,360),
                Random.Range(1f,2f),
                Random.Range(cWaveXSizeLow,cWaveXSizeHigh),
                Random.Range(cWaveYSizeLow,cWaveYSizeHigh)
                );
        }
    }
    #endregion

    #region イントロ
    /// <summary>
    /// Sets up a fresh turn. Each card starts face down at twice its wait position and gathers
    /// inward over cInTime, while pool cards not used this turn are hidden.
    /// </summary>
    void StateIntro_Init()
    {
        TurnInitialSetUp();

        isNoMiss = true;

        for(int i = 0;i < mCurrentTurnCardsLength;i++)
        {
            sideCards[i].setUpGather(sideCards[i].WaitPosition * cGatherMag ,cInTime);
            sideCards[i].setIsGathered(false);
            sideCards[i].IsBack = true;
            sideCards[i].IsCorrected = false;
            sideCards[i].Display();
        }

        if(mCurrentBattleCards.Length != sideCards.Length)
        {
            for(int i = mCurrentBattleCards.Length;i < sideCards.Length;i++)
            {
                sideCards[i].Hide(true);
            }
        }
    }


    /// <summary>
    /// Goes to Select once no card reports that it is still gathering.
    /// </summary>
    void StateIntro()
    {
        bool cardMoving = false;

        for(int i = 0; i < mTable.getCurrentTurnCardsLength();i++)
        {
            if(sideCards[i].gatherUpdate())
            {
                cardMoving = true;
            }
        }

        if(cardMoving == false)
        {
            mStateFunc.SetState("Select");
        }
    }
    #endregion
    #region オープン
    /// <summary>
    /// Orders every card in play to turn by cTurnAdd; StateOpen goes to Select once no card is
    /// still turning.
    /// </summary>
    void StateOpen_Init()
    {
        for(int i = 0;i < mCurrentTurnCardsLength;i++)
        {
            sideCards[i].OrderTurn(cTurnAdd);
        }
    }

    void StateOpen()
    {
        bool cardMove = false;

        for(int i = 0; i < mTable.getCurrentTurnCardsLength();i++)
        {
            if(sideCards[i].turnUpdate())
            {
                cardMove = true;
            }
        }

        if(cardMove == false)
        {
            mStateFunc.SetState("Select");
        }
    }
    #endregion

    #region セレクト
    void StateSelect_Init()
    {
        SePlayer.CallSE(SoundManager.eSELabel.SE_cardstart,cSECardSlidDiff);

        for(int i = 0; i < mCurrentBattleCards.Length; i++)
        {
            mCurrentBattleCards[i].selectStateSetUp();
        }
    }

    /// <summary>
    /// Touches are ignored while any card is playing its fail effect. A touch that checkCorrect
    /// does not accept is passed to checkFail, and every card in play is updated each frame either
    /// way.
    /// </summary>
    void StateSelect()
    {
        int hit_idx = -1;
        if(!nowFialEffect())
        {
            hit_idx = checkTouchState(mCurrentBattleCards);
        }

        if(hit_idx != -1)
        {
            if(checkCorrect(hit_idx))
            {

            }else
            {
                checkFail(hit_idx);
            }
        }

        for(int i=0;i < mTable.getCurrentTurnCardsLength();i++)
        {
            sideCards[i].selectStateUpdate();
        }
    }
    #endregion

    #region 正しいカードを取ったかどうかをチェック
    /// <summary>
    /// Reached after the last correct card; waits until no card is still in its hit effect, then
    /// goes to Perfect if there was no miss or to BeforeOut otherwise.
    /// </summary>
    void StateCheckAnimFinalCard()
    {
        bool isHitting = false;

        for(int i = 0; i < mCurrentBattleCards.Length;i++)
        {
            JoshuaCard card = mCurrentBattleCards[i];
            card.selectStateUpdate();
            if(JoshuaCard.eSelectUpdateType.EFF_HIT == card.SelectUpdateType)
            {
                isHitting = true;
            }
        }

        if(isHitting == false)
        {
            if(isNoMiss == false)
            {
                mStateFunc.SetState("BeforeOut");
            }else
            {
                mStateFunc.SetState("Perfect");
            }
        }
    }
    #endregion

    #region BeforeOut
    /// <summary>
    /// Turns every card in play over as the turn ends after a miss; StateBeforeOut goes to Out once
    /// none is still turning.
    /// </summary>
    void StateBeforeOut_Init()
    {
        SePlayer.CallSE(SoundManager.eSELabel.SE_cardreverse,cSEEndReverseDiff);

        for(int i=0;i<mCurrentBattleCards.Length;i++){
            JoshuaCard card = mCurrentBattleCards[i];
            card.setupTurn(cTurnAdd,true);
        }
    }

    void StateBeforeOut()
    {

        bool isFinish = false;
        for(int i=0;i<mCurrentBattleCards.Length;i++){
            if(mCurrentBattleCards[i].turnUpdate()){
                isFinish = true;
            }
        }

        if(!isFinish){
            mStateFunc.SetState("Out");
        }
    }
    #endregion

    #region パーフェクト
    /// <summary>
    /// A turn with no miss earns the perfect points and a combo before the cards play their perfect
    /// effect.
    /// </summary>
    void StatePerfect_Init()
    {
        SePlayer.CallSE(SoundManager.eSELabel.SE_cardcombo,cSEPerfectDiff);

        addPoint(cGetPointWhenPerfect, Multiply.eAddEffectType.PERFECT);
        callHitCommbo(1);

        for(int i = 0;i < mCurrentBattleCards.Length;i++)
        {
            JoshuaCard card = mCurrentBattleCards[i];
            card.setPerfectEffect();
        }
    }

    /// <summary>
    /// Waits until every card reports its perfect effect as finished.
    /// </summary>
    void StatePerfect()
    {
        bool isFinish = true;
        for(int i = 0;i < mCurrentBattleCards.Length;i++)
        {
            if(!mCurrentBattleCards[i].updatePerfectEffect())
            {
                isFinish = false;
            }
        }

        if(isFinish)
        {
            mStateFunc.SetState("Out");
        }
    }
    #endregion

    #region 終了演出
    /// <summary>
    /// Cards spread out toward twice their wait position over cOutTimt.
    /// </summary>
    void StateOut_Init()
    {
        SePlayer.CallSE(SoundManager.eSELabel.SE_cardslide,cSEEndSlideDiff);

        for(int i = 0;i < mCurrentBattleCards.Length;i++)
        {
            JoshuaCard card = mCurrentBattleCards[i];
            card.setupDeffude(card.WaitPosition * cGatherMag,cOutTimt);
            card.setIsDeffused(false);
        }
    }

    /// <summary>
    /// After every card has finished spreading out, the game moves to the next turn and goes back
    /// to Intro. The turn number wraps to 1 after MaxTurn; for example, with MaxTurn 3 the order is
    /// 1, 2, 3, 1.
    /// </summary>
    void StateOut()
    {
        bool isFinish = false;
        for(int i = 0; i < mCurrentBattleCards.Length;i++)
        {
            if(mCurrentBattleCards[i].deffuseUpdate())
            {
                isFinish = true;
            }
        }

        if(isFinish == false)
        {
            if(mCurrentTurn < mTable.MaxTurn)
            {
                mCurrentTurn++;
            }else
            {
                mCurrentTurn = 1;
            }

            mStateFunc.SetState("Intro");
        }
    }
    #endregion

    #region 便利メソッド
    /// <summary>
    /// True if any card in play is currently showing its fail effect.
    /// </summary>
    bool nowFialEffect()
    {
        bool result = false;
        for(int i = 0;i < mCurrentBattleCards.Length;i++)
        {
            if(mCurrentBattleCards[i].SelectUpdateType == JoshuaCard.eSelectUpdateType.EFF_FAIL)
            {
                result = true;
            }
        }
        return result;

    }

    /// <summary>
    /// A touch is correct only if the card shows the expected number and is not inverse. Example:
    /// with four correct cards, touching card 4 while mGameNumber is 4 goes to CheckFinalAnim
    /// without advancing the number; any earlier correct touch advances it.
    /// </summary>
    bool checkCorrect(int hit_idx)
    {
        bool result = false;
        JoshuaCard hitCard = mCurrentBattleCards[hit_idx];
        if(hitCard.CardNumber == mGameNumber && hitCard.IsInverse == false)
        {
            hitCard.IsCorrected = true;

            mSynchroBar.ChangeTime(cHitBarMag,cHitBarTime);
            callHitCommbo(1);

            hitCard.orderEffHit();

            // BackTexture is a field of the base class; callFlush shows its flash layer for the
            // next few frames.
            BackTexture.callFlush();

            SePlayer.CallSE(SoundManager.eSELabel.SE_cardhit,cSEHitDiff,mCurrentBattleCards[hit_idx].getSpriteUnityPosition());

            addPoint(cGetPointWhenHit, Multiply.eAddEffectType.BIG);

            if(mCorrectCardsLength <= mGameNumber)
            {
                mStateFunc.SetState("CheckFinalAnim");
            }else
            {
                mGameNumber++;
            }

            result = true;
        }

        return result;
    }

    /// <summary>
    /// Cards already taken correctly are ignored, so touching one again does not count as a miss;
    /// any other wrong touch clears isNoMiss.
    /// </summary>
    void checkFail(int hit_idx)
    {
        //fail

        JoshuaCard hitCard = mCurrentBattleCards[hit_idx];
        //checkAvoidDoubling
        if(hitCard.IsCorrected == false)
        {
            isNoMiss = false;

            hitCard.orderEffFail();
            CallShake(JoshuaCard.cFailDirectionTime);

            SePlayer.CallSE(SoundManager.eSELabel.SE_cardfail,cSEFailDiff,mCurrentBattleCards[hit_idx].getSpriteUnityPosition());
        }
    }
    #endregion

    protected override void DestroyAllObject()
    {
        mCurrentBattleCards = null;
        for(int i = 0;i < sideCards.Length;i++)
        {
            sideCards[i].DestroyCard();
        }
    }

    public override bool IsEnd()
    {
        return isGameEnd;
    }

    public override void StartCardGame()
    {
        isGameEnd = false;
        FirstSetUp();
    }

    protected override void DontDisplayAllObject()
    {
        for(int i = 0;i < sideCards.Length;i++)
        {
            sideCards[i].Hide(true);
        }
    }

    /// <summary>
    /// Moves every pool card to the origin and hides it, whether or not the card was used this
    /// turn.
    /// </summary>
    public override void ResetState()
    {
        for(int i = 0;i < sideCards.Length;i++)
        {
            sideCards[i].setLocation(new Vector2(0.0f,0.0f));
            sideCards[i].Hide(true);
        }
    }

}
