/*
 * Shows a multiplier value as two sprites, a tenths digit and an integer "x" image, and drives it
 * each frame from Update. Values arrive through addVal, either directly or from AddValTask entries
 * queued by makeAddValTask and released after their delay. Each add clamps the value to 9.9 and
 * redraws the digits. BIG and PERFECT adds also enlarge the main sprites for a moment through the
 * NormalHit state and spawn an ExcellentMultiply copy that grows and fades, with PERFECT copies
 * also spinning. MoveMultiply glides the display to a target through ScreenPosition, and
 * RemoveMultiply has to run last to free every sprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; //リストつかいたいなーって


public class Multiply
{
    /// <summary>
    /// NONE only changes the value and digits. BIG and PERFECT also trigger the enlarged NormalHit
    /// state and a fading copy, and a PERFECT copy also spins.
    /// </summary>
    public enum eAddEffectType
    {
        NONE,
        BIG,
        PERFECT,
    }

    /// <summary>
    /// Moves the owning Multiply from its ScreenPosition at construction to a target after a short
    /// pause. Progress is measured in hundredths of a second of elapsed time.
    /// </summary>
    public class MoveMultiply
    {
        /// <summary>
        /// Pause in seconds before any movement starts.
        /// </summary>
        const float waitTime = 0.05f;

        Multiply mMultiply;

        Vector2 mStartPosition;
        Vector2 mAimPosition;

        float mAimMagnitude;

        Vector2 mAimDirctionVector;

        Vector2 mGapVector;

        float mNowMagnitude;
        int mMoveCount;
        float mTime;

        bool wait = true;

        public bool IsMoving
        {
            get;
            private set;
        }

        public MoveMultiply(Multiply inMultiply,Vector2 inAimPosition,float inMoveTime)
        {
            mMultiply = inMultiply;
            // Move time in hundredths of a second, for example 0.3 s gives 30 counts.
            mMoveCount = (int)(inMoveTime * 100.0f);
            mAimPosition = inAimPosition;

            var gapVector = inAimPosition - mMultiply.ScreenPosition;

            mAimMagnitude = gapVector.magnitude;

            // Unit direction: the gap divided by its own length.
            mAimDirctionVector = gapVector / mAimMagnitude;

            // Kept so each step sets the position to start plus distance travelled, instead of
            // adding offsets frame by frame.
            mStartPosition = mMultiply.ScreenPosition;

            IsMoving = true;

            mTime = 0;
            mNowMagnitude = 0;
        }

        //falseを返したら処理を止める
        public bool Update()
        {
            // For the first waitTime seconds only the timer advances and true is returned, so a
            // caller keeps updating until the movement begins.
            if (wait)
            {
                mTime += Time.deltaTime;

                if(mTime > waitTime)
                {
                    // Restarting the timer makes the movement count from zero after the pause.
                    mTime = 0;
                    wait = false;
                }
                return true;
            }

            if(IsMoving)
            {
                mTime += Time.deltaTime;

                // Elapsed time in hundredths, for example mMoveCount 30 and mTime 0.12 give
                // moveTime 12 and leftCount 18. Once leftCount goes below zero, the position snaps
                // exactly to the target.
                int moveTime = (int)(mTime * 100);

                int leftCount = mMoveCount - moveTime;

                if(leftCount < 0)
                {
                    mMultiply.ScreenPosition = mAimPosition;
                    IsMoving = false;
                }
                else
                {
                    // The travelled distance is advanced toward mAimMagnitude by
                    // EventUtility.SMOOTH_cnt2 using the remaining count, then laid along the
                    // direction from the start point.
                    mNowMagnitude = EventUtility.SMOOTH_cnt2(mNowMagnitude, mAimMagnitude, leftCount);
                    mMultiply.ScreenPosition = mStartPosition + mNowMagnitude * mAimDirctionVector;
                }
            }

            // Returns true during the initial wait and while the glide is still in progress, and
            // false after the target has been reached.
            return IsMoving;
        }

    }

    //マルチプライヤーの足し算を管理する在庫
    public class AddValTask
    {

        /// <summary>
        /// Callback that runs when the task's delay has expired.
        /// </summary>
        public delegate void AddFunc();

        AddFunc mAddFunc;

        public float mVal;
        //何の効果を使って加算するか
        public eAddEffectType mType;

        //待ち時間
        public float mWaitTime;

        //現在待ってる時間
        float mCountTime;

        /// <summary>
        /// mCountTime starts at zero and gathers frame deltas until it reaches mWaitTime.
        /// </summary>
        public AddValTask(float inVal,eAddEffectType inEffType,float inWaitTime,AddFunc inFunc)
        {
            mVal = inVal;
            mType = inEffType;
            mWaitTime = inWaitTime;
            mCountTime = 0;
            mAddFunc = inFunc;
        }


        //足していいタイミングならやる
        //倍率足す処理をしたらtrueかえしていいとこ
        public bool nowAddVal()
        {
            mCountTime += Time.deltaTime;
            if (mCountTime >= mWaitTime)
            {
                // The callback runs inside nowAddVal, before updateAddValTask calls addVal, so it
                // sees the value from before the addition.
                mAddFunc();
                return true;
            }
            
            return false;
        }
    }

    #region const

    /// <summary>
    /// Of these, cBigMultiplyDisplayTime is how long NormalHit keeps the enlarged scale before it
    /// returns to cNormalMultiplyMag, which is the resting scale.
    /// </summary>
    const float cFlushAnimeTime = 0.25f;
    const float cBigMultiplyDisplayTime = 0.15f;
    const float cBIgMultiplyMag = 2.0f;
    const float cNormalMultiplyMag = 1.5f;

    const float cExcellentMultiplyDisplayTime = 0.25f;
    /// <summary>
    /// Also used as the factor for reading the tenths digit (value times 10, then modulo 10) and in
    /// getVal. It is also the growth per second of a BIG copy's scale.
    /// </summary>
    const float cExcellentMultiplyMag = 10.0f;
    const float cSpecialMultiplyMag = 20.0f;
    const float cExcelentTime = 0.25f;

    /// <summary>
    /// PERFECT copy: it lasts 0.5 s and starts spinning at 2880 degrees per second, slowed by 2520
    /// per second each second, so by the end it is near 1620.
    /// </summary>
    const float cSpecialTime = 0.5f;
    const float cSpecialAngle = 720.0f * 4;
    const float cSpecialAngleAccel = -2520.0f;
    const float cSpecialMag = 2.0f;

    /// <summary>
    /// Base scale of a BIG copy, and the main sprites' scale on a PERFECT add.
    /// </summary>
    const float cExcelentMag = 3.0f;


    #endregion

    //ドットのイメージとか
    static readonly string[] cDotName = new string[] {"PB_Rate_.0","PB_Rate_.1","PB_Rate_.2","PB_Rate_.3","PB_Rate_.4","PB_Rate_.5","PB_Rate_.6","PB_Rate_.7","PB_Rate_.8","PB_Rate_.9",};
    //かけるイメージとか
    static readonly string[] cMultName = new string[] {"PB_Rate_x1","PB_Rate_x1","PB_Rate_x2","PB_Rate_x3","PB_Rate_x4","PB_Rate_x5","PB_Rate_x6","PB_Rate_x7","PB_Rate_x8","PB_Rate_x9",};

    //タップされたとき
    eAddEffectType mAddEffectType;

    //ステートコントロール
    StateFuncs mStateFunc;
    //エクセレント倍率の時に時限的に出てくる倍率
    ArrayList mExcellentMultiplyList;

    //現状サイズ
    float mVal;

    //0がドットのもの 1がxだとか
    PackedSprite[] mSprite;
    /// <summary>
    /// Mirrors the main sprites' images in upDraw. These are placed from z 1.0, while DrawNum
    /// places the main sprites from z 2.0.
    /// </summary>
    PackedSprite[] mEffSprite; //エフェクト用スプライト
    float mTime;
    /// <summary>
    /// Offset relative to the camera draw-rect centre, as ScreenPosition uses it. DrawNum adds
    /// SpecialBattleDraw.GetOffsetCenter to it instead.
    /// </summary>
    Vector2 mPosition;
    /// <summary>
    /// Pending delayed adds, checked in insertion order.
    /// </summary>
    List<AddValTask> mAddValTaskList;
    /// <summary>
    /// Size is taken from index 1, the "x" sprite.
    /// </summary>
    public float Width { get { return mSprite[1].width; } }
    public float Height { get { return mSprite[1].height; } }
    public Vector2 ScreenPosition
    {
        get
        {
            // The getter adds the camera draw-rect centre to the stored offset, and the setter
            // subtracts it again when storing mPosition.
            return mPosition + BattleCamera.GetBattleCamera.CameraDrawRect.center;
        }

        set
        {
            mPosition = value - BattleCamera.GetBattleCamera.CameraDrawRect.center;
            // Main sprites are stacked 0.01 apart starting from the z returned by ScreenToGlobal.
            // Effect sprites start again at z 1.0.
            var globalPos = CalcCamera.ScreenToGlobal(value,2.0f);
            for(int i = 0;i<mSprite.Length;i++)
            {
                mSprite[i].transform.position = globalPos;
                globalPos.z += 0.01f;
            }

            globalPos.z = 1.0f;
            for(int i =0;i< mEffSprite.Length;i++)
            {
                mEffSprite[i].transform.position = globalPos;
                globalPos.z += 0.01f;
            }
        }
    }

    void ChangeSpriteScale(float inMag)
    {
        for (int i = 0; i < mSprite.Length; i++)
        {
            mSprite[i].transform.localScale = new Vector3(inMag, inMag, mSprite[i].transform.localScale.z);
        }
    }

    void ChangeEffectSpriteScale(float inMag)
    {
        for (int i = 0; i < mEffSprite.Length; i++)
        {
            mEffSprite[i].transform.localScale = new Vector3(inMag, inMag, mEffSprite[i].transform.localScale.z);
        }

    }

    public float Val
    {
        get { return mVal; }
    }

    //小数点以下1桁で切り捨てた倍率
    public float getVal
    {
        get
        {
            // Truncates to one decimal place, for example 2.37 becomes 23.7, then 23, then 2.3.
            float scaled = mVal * cExcellentMultiplyMag;
            int truncated = (int)scaled;
            return truncated / cExcellentMultiplyMag;
        }
    }

    /// <summary>
    /// Creates two main and two effect sprites from the same prefab, all hidden, then registers the
    /// four states with their update and init methods and starts in First.
    /// </summary>
    public Multiply(Vector2 inPosition)
    {
        mSprite = new PackedSprite[2];
        mEffSprite = new PackedSprite[2];

        mPosition = inPosition;
        mExcellentMultiplyList = new ArrayList();

        mAddValTaskList = new List<AddValTask>();   //足していいタイミング

        for (int i = 0; i < mSprite.Length; i++)
        {
            mSprite[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/PB_Common"), Vector3.zero, Quaternion.identity);
            mSprite[i].CalcCamera = CalcCamera.GetCamera;
            mSprite[i].Hide(true);
        }
        for (int i = 0; i < mEffSprite.Length; i++)
        {
            mEffSprite[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/PB_Common"), Vector3.zero, Quaternion.identity);
            mEffSprite[i].CalcCamera = CalcCamera.GetCamera;
            mEffSprite[i].Hide(true);
        }

        mStateFunc = new StateFuncs();

        mStateFunc.Add(new StateFuncs.StateFuncBase("First", StateFirst, StateFirst_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Wait", StateWait, StateWait_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("NormalHit", StateNormalHit, StateNormalHit_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Excellent", StateExcellent, StateExcellent_Init));

        mStateFunc.SetState("First");
    }


    //倍率1.0で初期化し数値描画開始
    public void SetupMultiply()
    {
        mVal = 1.0f;

        for (int i = 0; i < mSprite.Length; i++)
        {
            int val = 0;
            if (i == 0)
            {

                // For example 1.0 times 10 gives 10, modulo 10 gives tenths digit 0, and the
                // integer part picks x1.
                val = (int)(mVal * cExcellentMultiplyMag);
                val %= 10;

                mSprite[i].PlayAnim(engCheck(cDotName[val]));
            }
            else
            {
                val = (int)mVal;
                if (val > cMultName.Length - 1)
                {
                    val = cMultName.Length - 1;
                }

                mSprite[i].PlayAnim(engCheck(cMultName[val]));
            }

            ChangeSpriteScale(cNormalMultiplyMag);
        }

        // First's init method unhides and positions the main sprites, and its update moves on to
        // Wait.
        mStateFunc.SetState("First");
    }

    string engCheck(string str)
    {
        // For English, every sprite animation name gets the "N_" prefix.
        if(Global.LanguageType == Global.eLanguageType.EN)
        {
            str = "N_" + str;
        }

        return str;
    }

    //倍率を非表示に
    public void ResetMultiply()
    {
        // Only the main sprites are hidden. Effect sprites and their scale are left as they are.
        for (int i = 0; i < mSprite.Length; i++)
        {
            mSprite[i].Hide(true);
        }
    }

    //数値描画
    void DrawNum()
    {
        // Places the sprites from mPosition plus the SpecialBattleDraw offset, with main sprites
        // from z 2.0 and effect sprites from z 1.0, each 0.01 apart.
        Vector2 offset = SpecialBattleDraw.GetOffsetCenter();
        Vector2 pos = mPosition;

        Vector3 globalPos = CalcCamera.ScreenToGlobal(pos + offset);

        globalPos.z = 2.0f;
        for (int i = 0; i < mSprite.Length; i++)
        {
            mSprite[i].transform.position = globalPos;
            globalPos.z += 0.01f;
        }

        globalPos.z = 1.0f;
        for (int i = 0; i < mEffSprite.Length; i++)
        {
            mEffSprite[i].transform.position = globalPos;
            globalPos.z += 0.01f;
        }
    }


    //同じスプライトの約を変更してるだけ
    void upDraw()
    {
        for (int i = 0; i < mSprite.Length; i++)
        {
            int val = 0;
            if (i == 0)
            {

                // For example 3.45 gives 34.5, then 34, then digit 4, and the integer part selects
                // x3. The effect sprites get the same images.
                var nv = mVal * cExcellentMultiplyMag;
                val = (int)nv;
                val %= 10;

                mSprite[i].PlayAnim(engCheck(cDotName[val]));
                mEffSprite[i].PlayAnim(engCheck(cDotName[val]));
            }
            else
            {
                val = (int)mVal;
                if (val > cMultName.Length - 1)
                {
                    val = cMultName.Length - 1;
                }

                mSprite[i].PlayAnim(engCheck(cMultName[val]));
                mEffSprite[i].PlayAnim(engCheck(cMultName[val]));
            }
        }
    }

    //必要なくなったら　絶対一番最後にこれを呼ぶこと呼ばないとスプライトが解法されません
    public void RemoveMultiply()
    {
        for (int i = 0; i < mSprite.Length; i++)
        {
            if (mSprite[i] != null)
            {
                mSprite[i].Delete();
                GameObject.Destroy(mSprite[i].gameObject);
                mSprite[i] = null;
            }
            if (mEffSprite[i] != null)
            {
                mEffSprite[i].Delete();
                GameObject.Destroy(mEffSprite[i].gameObject);
                mEffSprite[i] = null;
            }
        }

        // Copies own their own sprites, so each is destroyed here as well.
        if (mExcellentMultiplyList.Count > 0)
        {
            for (int i = 0; i < mExcellentMultiplyList.Count; i++)
            {
                var ex = mExcellentMultiplyList[i] as ExcellentMultiply;
                ex.Destroy();
            }
        }
    }

    public void DontDisplay()
    {
        // Hides both sprite sets and resets their scale to 1.0.
        for (int i = 0; i < mSprite.Length; i++)
        {
            mSprite[i].Hide(true);
            ChangeSpriteScale(1.0f);

            mEffSprite[i].Hide(true);
            ChangeEffectSpriteScale(1.0f);
        }
    }

    public void addVal(float val,eAddEffectType inEffType)
    {
        // The type is stored first because setUpdateState reads it. The sum is capped at 9.9, so
        // 9.5 plus 0.8 gives 9.9.
        mAddEffectType = inEffType;
        mVal += val;

        if (mVal > 9.9f)
        {
            mVal = 9.9f;
        }

        setUpdateState();
        upDraw();

        if (inEffType == eAddEffectType.PERFECT)
        {
            // A PERFECT copy's scale goes from 2 at a rate of 20 per second, reaching about 12
            // after 0.5 s. A BIG copy goes from 3 at 10 per second, reaching about 5.5 after 0.25
            // s, with no spin.
            mExcellentMultiplyList.Add(new ExcellentMultiply(cSpecialMag, mVal, mPosition, cSpecialMultiplyMag, cSpecialAngle, cSpecialTime, cSpecialAngleAccel));

        }
        else if (inEffType == eAddEffectType.BIG)
        {
            mExcellentMultiplyList.Add(new ExcellentMultiply(cExcelentMag, mVal, mPosition, cExcellentMultiplyMag, 0.0f, cExcelentTime, 0.0f));
        }

    }


    //addVal依頼
    //プレハブ量産型ミニゲーム用
    public void makeAddValTask(float val, eAddEffectType inEffType,float waitTime,AddValTask.AddFunc addFunc)
    {
        AddValTask task = new AddValTask(val, inEffType, waitTime,addFunc);

        mAddValTaskList.Add(task);
    }

    //足すのにふさわしいタイミングなら足す
    void updateAddValTask()
    {
        if(mAddValTaskList.Count == 0)
        {
            return;
        }

        // At most one task is applied per frame: the loop returns after the first due task. Tasks
        // later in the list do not count this frame's time.
        for(int i = 0; i < mAddValTaskList.Count; i++)
        {
            var task = mAddValTaskList[i];

            if (task.nowAddVal())
            {
                addVal(task.mVal, task.mType);
                mAddValTaskList.RemoveAt(i);
                return;
            }
        }
    }

    void setUpdateState()
    {
        // If BIG arrives while already in NormalHit, only the timer is reset, which extends the
        // enlarged display. The 2.0 scale is set only on entering the state.
        if (mAddEffectType == eAddEffectType.BIG)
        {
            if (mStateFunc.GetStateName() != "NormalHit")
            {
                ChangeSpriteScale(cBIgMultiplyMag);
                mStateFunc.SetState("NormalHit");
            }
            else
            {
                mTime = 0.0f;
            }
            return;
        }
        else if (mAddEffectType == eAddEffectType.PERFECT)
        {
            // PERFECT applies the 3.0 scale on every add, then enters NormalHit or restarts its
            // timer. NONE changes neither the state nor the scale.
            ChangeSpriteScale(cExcelentMag);
            if (mStateFunc.GetStateName() != "NormalHit")
            {
                mStateFunc.SetState("NormalHit");
            }
            else
            {
                mTime = 0.0f;
            }
        }
    }

    public void Update()
    {
        // Delayed adds run before the state update, so an add made this frame is already seen by
        // that frame's state logic and by any copies it spawns.
        updateAddValTask();
        mStateFunc.Update();
        if (mExcellentMultiplyList.Count > 0)
        {
            for (int i = 0; i < mExcellentMultiplyList.Count; i++)
            {
                ExcellentMultiply ex = mExcellentMultiplyList[i] as ExcellentMultiply;

                if (ex.update() == false)
                {
                    ex.Destroy();

                    // Stepping the index back keeps the next copy from being skipped after a
                    // removal.
                    mExcellentMultiplyList.RemoveAt(i);
                    i--;
                    if (mExcellentMultiplyList.Count == 0)
                    {
                        break;
                    }
                }
            }
        }
    }







    /// <summary>
    /// Unhides the main sprites and places them through DrawNum.
    /// </summary>
    void StateFirst_Init()
    {
        for (int i = 0; i < mSprite.Length; i++)
        {
            mSprite[i].Hide(false);
            DrawNum();
        }
    }
    void StateFirst()
    {
        mStateFunc.SetState("Wait");
    }
    void StateWait_Init()
    {
    }
    void StateWait()
    {

    }

    void StateNormalHit_Init()
    {
        mTime = 0.0f;
    }
    /// <summary>
    /// After 0.15 s, goes back to Wait and restores the 1.5 resting scale.
    /// </summary>
    void StateNormalHit()
    {
        mTime += Time.deltaTime;
        if (mTime >= cBigMultiplyDisplayTime)
        {
            mStateFunc.SetState("Wait");
            ChangeSpriteScale(cNormalMultiplyMag);
        }
    }
    void StateExcellent_Init()
    {
    }
    /// <summary>
    /// Hands straight back to Wait.
    /// </summary>
    void StateExcellent()
    {
        mStateFunc.SetState("Wait");
    }




    /// <summary>
    /// A fading copy of the value at the moment of a BIG or PERFECT add, with two sprites of its
    /// own. It is created hidden and shown on its first update.
    /// </summary>
    private class ExcellentMultiply
    {
        public PackedSprite mSpriteDot;
        public PackedSprite mSpriteMult;
        public float mMag;
        public float mTime;
        public float mBaseMag;

        Vector2 exPosition;

        float mExcelentMulitiplyMag;
        float mEffectTime;
        /// <summary>
        /// Shared by all copies and lowered by 0.0003 for each one created, so each new copy gets a
        /// slightly smaller z. For example the first gets 1.0497 and the second 1.0494.
        /// </summary>
        public static float ExcellentMultiplyZOffset = 0.05f;
        float mZofs;

        float mDeltaAngle;
        float mAngle;
        float mAccel;

        bool start = true;

        public ExcellentMultiply(float inBaseMag,float inVal,Vector2 inPosition,float inMag,float inAngle,float inEffectTime,float inAccel)
        {
            mExcelentMulitiplyMag = inMag;
            mDeltaAngle = inAngle;
            mAccel = inAccel;
            mEffectTime = inEffectTime;
            exPosition = inPosition;
            mBaseMag = inBaseMag;

            mSpriteDot = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/PB_Common"), Vector3.zero, Quaternion.identity);
            mSpriteDot.CalcCamera = CalcCamera.GetCamera;

            mSpriteMult = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/PB_Common"), Vector3.zero, Quaternion.identity);
            mSpriteMult.CalcCamera = CalcCamera.GetCamera;

            mSpriteDot.Hide(true);
            mSpriteMult.Hide(true);

            mMag = 0.0f;
            mTime = 0.0f;

            int val = 0;
            val = (int)(inVal * cExcellentMultiplyMag);
            val %= 10;

            // Playing and then pausing freezes each sprite on the chosen digit image.
            mSpriteDot.PlayAnim(cDotName[val]);
            mSpriteDot.PauseAnim();

            val = (int)inVal;
            if (val > cMultName.Length - 1)
            {
                val = cMultName.Length - 1;
            }
            mSpriteMult.PlayAnim(cMultName[val]);
            mSpriteMult.PauseAnim();

            Vector2 offset = SpecialBattleDraw.GetOffsetCenter();
            Vector2 pos = exPosition;

            Vector3 globalPos = CalcCamera.ScreenToGlobal(pos + offset);

            ExcellentMultiplyZOffset -= 0.0003f;
            mZofs = 1.0f + ExcellentMultiplyZOffset;
            globalPos.z = mZofs;
            mSpriteDot.transform.position = globalPos;

            globalPos.z += 0.01f;
            mSpriteMult.transform.position = globalPos;
        }

        public void Destroy()
        {
            if (mSpriteDot != null)
            {
                mSpriteDot.Delete();
                GameObject.Destroy(mSpriteDot.gameObject);
                mSpriteDot = null;
            }
            if (mSpriteMult != null)
            {
                mSpriteMult.Delete();
                GameObject.Destroy(mSpriteMult.gameObject);
                mSpriteMult = null;
            }
        }

        public bool update()
        {
            bool ret = true;
            if (start)
            {
                mSpriteDot.Hide(false);
                mSpriteMult.Hide(false);
                start = false;
            }

            mTime += Time.deltaTime;
            if (mTime < mEffectTime)
            {
                // Scale grows linearly from the base: a BIG copy at 0.1 s has scale 3 + 1 = 4 and
                // alpha 1 - 0.1/0.25 = 0.6.
                float mag = mTime * mExcelentMulitiplyMag + mBaseMag;
                mSpriteMult.transform.localScale = new Vector3(mag, mag, 1.0f);
                mSpriteDot.transform.localScale = new Vector3(mag, mag, 1.0f);

                var alpha = 1 - (mTime / mEffectTime);
                mSpriteMult.SetColor(new Color(1.0f, 1.0f, 1.0f, alpha));
                mSpriteDot.SetColor(new Color(1.0f, 1.0f, 1.0f, alpha));

                // The angle advances by the current spin speed, and then the speed changes by the
                // acceleration. With zero speed and acceleration, as for BIG, there is no
                // rotation.
                mAngle += mDeltaAngle * Time.deltaTime;
                mDeltaAngle += mAccel * Time.deltaTime;

                mSpriteDot.transform.eulerAngles = new Vector3(0, 0, mAngle);
                mSpriteMult.transform.eulerAngles = new Vector3(0, 0, mAngle);

                // The z is applied again each frame so the copy keeps its own stacking depth.
                mSpriteDot.transform.position = new Vector3(mSpriteDot.transform.position.x, mSpriteDot.transform.position.y, mZofs);
                mSpriteMult.transform.position = new Vector3(mSpriteMult.transform.position.x, mSpriteMult.transform.position.y, mZofs);
            }
            else
            {
                //もうきえた
                mSpriteDot.Hide(true);
                mSpriteMult.Hide(true);
                // A false result makes Multiply.Update destroy the copy and remove it from the
                // list.
                ret = false;
            }
            return ret;
        }


    }
}
