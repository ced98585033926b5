/*
 * Drives one card's visuals in a partner battle: its mark animation, a question-card reveal, a
 * fading frame, a timed clairvoyant peek and the hit or fail reaction after the card is turned.
 * Three StateFuncs machines (frame, clairvoyant, playable) are built in the constructor and
 * advanced once per frame by their update methods, each started by a setup call. Most timed
 * sequences reuse the single mTime counter and reset it when they begin, so only one of them
 * should run at a time. The Deal* properties are the position and motion data a dealing routine
 * reads and writes.
 */
using System;
using UnityEngine;

public class SikiCard : SpecialBattleCard, DealCard{
    /// <summary>
    /// Main-card animation index for a face-up card; the added card plays the value plus one, so
    /// STAR uses 5 on the main card and 6 on the added one.
    /// </summary>
    public enum eMark{
        CIRCLE = 1,
        PLUS   = 3,
        STAR   = 5,
        WAVE   = 7
    }

    private const float cShadowCardDiffX = 13.0f;
    private const float cShadowCardDiffY = 20.0f;
    private const float cShadowOffsetDiffZ = 1.0f;
    private const float cShadowMag = 1.0f;
    
    private const string cMainCardPrefabAdrress = "Prefabs/PartnerBattle/Siki1Card";
    private const string cAddCardPrefabAdrress = "Prefabs/PartnerBattle/Siki1Card";
    private const string cEffectCardPrefabAdrress = "Prefabs/PartnerBattle/Siki1Effect";

    private const float cCardWidth = 90.0f;
    private const float cCardHeight = 138.0f;

    private const float cForcedOpenHitAddRot = 45.0f;
    private const float cForcedOpenFailAddRot = 20.0f;

    private const float cQuestionInTime = 0.25f;

    private const float cFadeBlackOutColor = 0.05f;
    private const float cFadeMax = 1.0f;

    /// <summary>
    /// Seconds the frame fades in during the frame machine's Bone state.
    /// </summary>
    private const float cQuestionFrameBoneTime = 1.0f;

    private eMark mMark;
    private float mTime;

    private bool isOpened;

    private StateFuncs mClairvoyantFunc;
    private StateFuncs mPlayableFunc;
    private StateFuncs mFrameFunc;

    /// <summary>
    /// Question cards get no shadow, a fixed main-card z, and animation 9 instead of 0 when face
    /// down.
    /// </summary>
    private bool isQuestionCard;

    private float mQuestionFrameCountTime;
    private float mAttackTime;
    private float mSustainTime;
    private float mReleaseTime;

    public enum eEffType{NO_EFF = 0,HIT,FAIL};
    private eEffType mEffType;

    public static float cFailDirectionTime = 0.6f;
    public static float cSuccessDirectionTime = 0.26666668f;

    private float mOpenSideCardAddRotHit;
    private float mOpenSideCardAddRotFail;

    private float mDealWaitTime;

    /// <summary>
    /// setMarkAnimation runs before any shadow is created here, so its null check on mShadowCard is
    /// what keeps it from failing. Both state machines for clairvoyant and playable are only built
    /// here; they get a starting state later, from setupClairvoyant and setupPlayableState.
    /// </summary>
    public SikiCard(bool isBack,eMark inMark,Vector2 inWaitePosition,float inAddTurn,bool inIsQuestionCard):base(cMainCardPrefabAdrress,cEffectCardPrefabAdrress,isBack,inWaitePosition,inAddTurn,cCardWidth,cCardHeight){
        mMark = inMark;
        isQuestionCard = inIsQuestionCard;
        setAddCardSprite(cAddCardPrefabAdrress,6.0f);
        setMarkAnimation();

        defineClairvoyantStateFunc();
        definePlayableStateFunc();
        defineFrameFunc();

        if(isQuestionCard == false){
            setShadowCard(cShadowCardDiffX,cShadowCardDiffY,12.0f,new Color(0,0,0,0.7f),cShadowMag);
        }

        if(isQuestionCard == true){
            mMainCardZPosition = 9.99f;
        }
    }

    /// <summary>
    /// Face down, the main card is reset to opaque white and plays 0, or 9 for a question card;
    /// face up, it plays the mark's enum value.
    /// </summary>
    private void setMarkAnimation(){
        if(isBack == true){
            mMainCard.SetColor(new Color(1,1,1,1));
            if(isQuestionCard == true){
                mMainCard.PlayAnim(9);
            }else{
                mMainCard.PlayAnim(0);
            }
        }else{
            int number = (int)mMark;
            mMainCard.PlayAnim(number);
        }

        if(mShadowCard != null){
            mShadowCard.PlayAnim(0);
        }
    }

    private void setAddedMarkAnimation(){
        mAddedCard.PlayAnim(((int)mMark) + 1);
    }

    /// <summary>
    /// Starts in Idle, which does nothing, so the frame stays unchanged until SetupFrame moves it
    /// to Bone.
    /// </summary>
    private void defineFrameFunc(){
        mFrameFunc = new StateFuncs();
        mFrameFunc.Add(new StateFuncs.StateFuncBase("Idle",new StateFuncs.dStateFunc(FState_Idle),null));
        mFrameFunc.Add(new StateFuncs.StateFuncBase("Bone",new StateFuncs.dStateFunc(FState_Bone),new StateFuncs.dStateFunc(FState_Bone_Init)));
        mFrameFunc.Add(new StateFuncs.StateFuncBase("End",new StateFuncs.dStateFunc(FState_End),new StateFuncs.dStateFunc(FState_End_Init)));

        mFrameFunc.SetState("Idle");
    }

    public void SetupFrame(){
        mFrameFunc.SetState("Bone");
    }

    public void qFrameUpdate(){
        mFrameFunc.Update();
    }

    private void FState_Idle(){
    }

    /// <summary>
    /// The added card is moved to the main card's position with a slightly smaller z, and starts
    /// fully transparent so FState_Bone can fade it in.
    /// </summary>
    private void FState_Bone_Init(){
        mAddedCard.PlayAnim(10);

        Vector3 framePos = mMainCard.transform.position;
        framePos.z -= 0.0001f;
        mAddedCard.transform.position = framePos;

        mQuestionFrameCountTime = 0.0f;

        mAddedCard.SetColor(new Color(1,1,1,0));

        mAddedCard.Hide(false);
    }

    /// <summary>
    /// Alpha rises linearly with time; at 0.5 s it is 0.5. Once more than one second has passed the
    /// state switches to End, whose init leaves the frame fully opaque.
    /// </summary>
    private void FState_Bone(){
        mQuestionFrameCountTime += Time.deltaTime;

        if(mQuestionFrameCountTime > cQuestionFrameBoneTime){
            mFrameFunc.SetState("End");
            return;
        }else{
            mAddedCard.SetColor(new Color(1,1,1,mQuestionFrameCountTime / cQuestionFrameBoneTime));
        }
    }

    private void FState_End_Init(){
        mAddedCard.SetColor(new Color(1,1,1,1));
    }

    private void FState_End(){

    }

    /// <summary>
    /// Only makes the added card transparent; it stays shown and keeps its animation.
    /// </summary>
    public void AddCardReset(){
        mAddedCard.SetColor(new Color(1,1,1,0));
    }

    /// <summary>
    /// Clears the per-turn open flag and any pending hit or fail marker.
    /// </summary>
    public void turnInit(){
        isOpened = false;
        mEffType = eEffType.NO_EFF;
    }

    /// <summary>
    /// Places the card at the aim position too, so a deal move toward this spot has no distance to
    /// cover, and restarts mTime for updateQuestionDisplay.
    /// </summary>
    public void setQuestionDisplay(Vector2 locate){
        setLocation(locate);
        DealAimPosition = locate;

        mMainCard.PlayAnim(0);
        mAddedCard.PlayAnim(10);

        mMainCard.transform.eulerAngles = new Vector3(0,cCardWidth,0);
        mAddedCard.SetColor(new Color(1,1,1,0));
        mMainCard.Hide(false);
        mAddedCard.Hide(false);

        mTime = 0;
    }

    public bool IsOpened{
        get{
            return isOpened;
        }
        set{
            isOpened = value;
        }
    }

    public void setMark(eMark inMark){
        mMark = inMark;
        setMarkAnimation();
    }

    public eMark Mark{
        get{
            return mMark;
        }
    }

    public eEffType NowEffType{
        get{
            return mEffType;
        }
    }
    
    /// <summary>
    /// Returns true while the reveal is still running. Over 0.25 s the y angle goes from -90 to 0
    /// and the added card's alpha from 0 to 1; at 0.125 s the angle is -45 and the alpha is 0.5.
    /// The final frame snaps both to their end values.
    /// </summary>
    public bool updateQuestionDisplay(){
        mTime += Time.deltaTime;

        if(mTime >= cQuestionInTime){
            mMainCard.transform.eulerAngles = new Vector3(0,0,0);
            mAddedCard.SetColor(new Color(1,1,1,1));
            return false;
        }else{
            float t = (mTime / cQuestionInTime); 
            float currentAngle = -90.0f + cCardWidth * (mTime / cQuestionInTime);
            mMainCard.transform.eulerAngles = new Vector3(0,currentAngle,0);
            mAddedCard.SetColor(new Color(1,1,1,t));
            return true;
        }
    }

    /// <summary>
    /// The turn and the hit animation start together; updatePerfect then times them.
    /// </summary>
    public void perfectSetup(float turnRot){
        mTime = 0;
        setupTurn(turnRot,true);

        playHitAnimation();
    }

    /// <summary>
    /// Returns false only when turnUpdate reports the turn is over and more than
    /// cSuccessDirectionTime has passed. Whichever finishes first, the card waits for the other,
    /// and the effect is hidden only then.
    /// </summary>
    public bool updatePerfect(){
        mTime += Time.deltaTime;

        if(turnUpdate() == false && mTime > cSuccessDirectionTime){
            EffHide();
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Each part is set to null after it is destroyed, so a second call skips it.
    /// </summary>
    public void DestroyCard(){
        if(mMainCard != null){
            mMainCard.Delete();
            UnityEngine.Object.Destroy(mMainCard.gameObject);
            mMainCard = null;
        }
        
        if(mAddedCard != null){
            mAddedCard.Delete();
            UnityEngine.Object.Destroy(mAddedCard.gameObject);
            mAddedCard = null;
        }
        
        if(mEffectCard != null){
            mEffectCard.Delete();
            UnityEngine.Object.Destroy(mEffectCard.gameObject);
            mEffectCard = null;
        }

        if(mShadowCard != null){
            mShadowCard.Delete();
            UnityEngine.Object.Destroy(mShadowCard.gameObject);
            mShadowCard = null;
        }
    }

    /// <summary>
    /// Only the shadow is checked for null, so this must not be called after DestroyCard.
    /// </summary>
    public void DontDisplayCard(){
        mMainCard.Hide(true);
        mAddedCard.Hide(true);
        mEffectCard.Hide(true);
        if(mShadowCard != null){
            mShadowCard.Hide(true);
        }
    }

    /// <summary>
    /// Attack fades the added card in, Sustain holds it, Release fades it out, and End is the
    /// resting state that clairvoyantUpdate watches for.
    /// </summary>
    public void defineClairvoyantStateFunc(){
        mClairvoyantFunc = new StateFuncs();
        mClairvoyantFunc.Add(new StateFuncs.StateFuncBase("Attack",new StateFuncs.dStateFunc(this.ClairvoyantAttack),new StateFuncs.dStateFunc(this.ClairvoyantAttack_Init)));
        mClairvoyantFunc.Add(new StateFuncs.StateFuncBase("Sustain",new StateFuncs.dStateFunc(this.ClairvoyantSustain),new StateFuncs.dStateFunc(this.ClairvoyantSustain_Init)));
        mClairvoyantFunc.Add(new StateFuncs.StateFuncBase("Release",new StateFuncs.dStateFunc(this.ClairvoyantRelease),new StateFuncs.dStateFunc(this.ClairvoyantRelease_Init)));
        mClairvoyantFunc.Add(new StateFuncs.StateFuncBase("End",new StateFuncs.dStateFunc(this.ClairvoyantEnd),null));
    }

    /// <summary>
    /// The three durations are in seconds. A zero attack or release time ends that phase on its
    /// first update, since mTime is then already at least zero.
    /// </summary>
    public void setupClairvoyant(float inAttackTime,float inSustainTime,float inReleaseTime){
        mAttackTime = inAttackTime;
        mSustainTime = inSustainTime;
        mReleaseTime = inReleaseTime;
        mClairvoyantFunc.SetState("Attack");
    }

    /// <summary>
    /// Returns true while the peek is still running and false once it reaches End.
    /// </summary>
    public bool clairvoyantUpdate(){
        mClairvoyantFunc.Update();
        return mClairvoyantFunc.GetStateName() != "End";
    }

    /// <summary>
    /// Shows the added card fully transparent with the mark's plus-one animation, and resets mTime
    /// for the Attack fade.
    /// </summary>
    private void ClairvoyantAttack_Init(){
        mTime = 0;
        mAddedCard.SetColor(new Color(1,1,1,0));
        mAddedCard.Hide(false);
        setAddedMarkAnimation();
    }

    /// <summary>
    /// With a 0.5 s attack, 0.25 s gives alpha 0.5; cFadeMax is 1, so the scaling leaves the value
    /// as is.
    /// </summary>
    private void ClairvoyantAttack(){
        mTime += Time.deltaTime;

        if(mTime >= mAttackTime){
            mAddedCard.SetColor(new Color(1,1,1,1f));
            mClairvoyantFunc.SetState("Sustain");
        }else{
            float alpha = mTime / mAttackTime;

            alpha *= cFadeMax;


            mAddedCard.SetColor(new Color(1,1,1,alpha));
        }
    }

    private void ClairvoyantSustain_Init(){
        mTime = 0;
    }

    private void ClairvoyantSustain(){
        mTime += Time.deltaTime;

        if(mTime >= mSustainTime){
            mClairvoyantFunc.SetState("Release");
        }
    }

    private void ClairvoyantRelease_Init(){
        mTime = 0;
    }

    /// <summary>
    /// Alpha is the reverse of Attack's; at the end the added card is hidden again, so the peek
    /// leaves no trace.
    /// </summary>
    private void ClairvoyantRelease(){
        mTime += Time.deltaTime;

        if(mTime >= mReleaseTime){
            mAddedCard.SetColor(new Color(1,1,1,0));
            mAddedCard.Hide(true);

            mClairvoyantFunc.SetState("End");
        }else{
            float alpha = 1 - (mTime / mReleaseTime);

            alpha *= cFadeMax;


            mAddedCard.SetColor(new Color(1,1,1,alpha));
        }
    }

    private void ClairvoyantEnd(){
    }

    /// <summary>
    /// Select does nothing and is the resting state. setupHitEffect or setupFailEffect moves to
    /// Open, which turns the card and then branches on mEffType.
    /// </summary>
    private void definePlayableStateFunc(){
        mPlayableFunc = new StateFuncs();
        mPlayableFunc.Add(new StateFuncs.StateFuncBase("Select",new StateFuncs.dStateFunc(this.PlayableSlect),new StateFuncs.dStateFunc(this.PlayableSlect_Init)));
        mPlayableFunc.Add(new StateFuncs.StateFuncBase("Open",new StateFuncs.dStateFunc(this.PlayableOpen),new StateFuncs.dStateFunc(this.PlayableOpen_Init)));
        mPlayableFunc.Add(new StateFuncs.StateFuncBase("Hit",new StateFuncs.dStateFunc(this.PlayableHit),new StateFuncs.dStateFunc(this.PlayableHit_Init)));
        mPlayableFunc.Add(new StateFuncs.StateFuncBase("Fail",new StateFuncs.dStateFunc(this.PlayableFail),new StateFuncs.dStateFunc(this.PlayableFail_Init)));
    }

    /// <summary>
    /// Stores the extra turn rotations for hit and fail and puts the machine in Select.
    /// </summary>
    public void setupPlayableState(float inOpenSideCardAddRotHit,float inOpenSideCardAddRotFail){
        mOpenSideCardAddRotHit = inOpenSideCardAddRotHit;
        mOpenSideCardAddRotFail = inOpenSideCardAddRotFail;
        mPlayableFunc.SetState("Select");
    }

    public void playableUpdate(){
        mPlayableFunc.Update();
    }

    /// <summary>
    /// Stays true from setupFailEffect until PlayableFail finishes, which covers the Open turn as
    /// well.
    /// </summary>
    public bool isFailEffectDoing(){
        return (mEffType == eEffType.FAIL);
    }

    public void setupHitEffect(){
        mEffType = eEffType.HIT;
        mPlayableFunc.SetState("Open");
    }

    public void setupFailEffect(){
        mEffType = eEffType.FAIL;
        mPlayableFunc.SetState("Open");
    }

    private void PlayableSlect_Init(){
    }

    private void PlayableSlect(){
    }

    /// <summary>
    /// The added card is made transparent before the turn, and the turn amount depends on the
    /// pending effect type.
    /// </summary>
    private void PlayableOpen_Init(){
        AddCardReset();

        if(mEffType == eEffType.HIT){
            setupTurn(mOpenSideCardAddRotHit,true);
        }else{
            setupTurn(mOpenSideCardAddRotFail,true);
        }
    }

    /// <summary>
    /// With NO_EFF the machine goes back to Select without any reaction.
    /// </summary>
    private void PlayableOpen(){
        if(turnUpdate() == false){
            switch(mEffType){
                case eEffType.HIT:
                    mPlayableFunc.SetState("Hit");
                    break;
                case eEffType.FAIL:
                    mPlayableFunc.SetState("Fail");
                    break;
                default:
                    mPlayableFunc.SetState("Select");
                    break;
            }
        }
    }

    private void PlayableHit_Init(){
        mTime = 0;

        playHitAnimation();
    }

    /// <summary>
    /// After cSuccessDirectionTime the effect is hidden, the machine returns to Select and the
    /// effect type is cleared, so isFailEffectDoing and NowEffType read idle again.
    /// </summary>
    private void PlayableHit(){
        mTime += Time.deltaTime;

        if(mTime > cSuccessDirectionTime){
            EffHide();
            mPlayableFunc.SetState("Select");
            mEffType = eEffType.NO_EFF;
        }
    }

    private void PlayableFail_Init(){
        mTime = 0;

        playFailAnimation();
    }

    /// <summary>
    /// The main card darkens only slightly: fadeColorRate = 1 - (mTime / 0.6) * 0.05, so at 0.3 s
    /// it is 0.975 and by 0.6 s about 0.95. This tint is not undone here, but a later
    /// setMarkAnimation call on a face-down card resets it to white.
    /// </summary>
    private void PlayableFail(){
        mTime += Time.deltaTime;

        float fadeColorRate = 1 - (mTime / cFailDirectionTime) * cFadeBlackOutColor;
        mMainCard.SetColor(new Color(fadeColorRate,fadeColorRate,fadeColorRate,1));
        if(mTime > cFailDirectionTime){
            EffHide();
            mPlayableFunc.SetState("Select");
            mEffType = eEffType.NO_EFF;
        }
    }

    /// <summary>
    /// Called by the base class when its card state changes; it re-applies the animation for the
    /// current face and mark.
    /// </summary>
    protected override void changeCardState(){
        setMarkAnimation();
    }

    public Vector2 DealAimPosition{
        get;
        set;
    }
    
    /// <summary>
    /// Reads the base class's current position, and writing it moves the card through setLocation.
    /// </summary>
    public Vector2 DealCurrentPosition{
        get{
            return CurrentPosition;
        }
        set{
            setLocation(value);
        }
    }
    
    public float DealWaitTime{
        get{
            return mDealWaitTime;
        }
        set{
            mDealWaitTime = value;
        }
    }
    
    public bool IsMove{
        get;
        set;
    }
    
    public Vector2 DealSpeed{
        get;
        set;
    }
    
    public Vector2 DealAccel{
        get;
        set;
    }
    
    public bool IsFirstMove{
        get;
        set;
    }

    public Vector2 DealInitDirVec{
        get;
        set;
    }
}
