/*
 * Drives a gauge that counts mTime down from 100 to 0 at SubValPerSec per second and shows it as
 * the bar sprite's horizontal scale. Two effect sprites track the bar's ends, and a shine copy
 * pulses its alpha below 20. SetupBar places everything, creates the shine and enters Playing.
 * StartSynchrobar then lets the value fall, and Stay returns to Idle. Update runs every frame but
 * must follow SetupBar, because updateShine uses the shine sprite that SetupBar creates.
 * setInitEigenPerSec fixes the base rate, which ChangeTime scales for a while.
 */
using UnityEngine;


public class SynchroBar
{
    // シンクロバーの速度
    private float primValPerSec;
    /// <summary>
    /// Write-only; it sets the current drain rate. primValPerSec holds the base rate that
    /// ChangeTime multiplies and resetPerSec restores.
    /// </summary>
    public float ValPerSec
    {
        set
        {
            SubValPerSec = value;
        }
    }

    /// <summary>
    /// Percent drained per second. At the default 10.52, a full bar of 100 lasts about 9.5 seconds.
    /// </summary>
    private float SubValPerSec = 10.52f;
    PackedSprite ReferenceSyncrobarSprite;
    Rect mRect;

    PackedSprite mLeftEffectSprite;
    PackedSprite mRightEffectSprite;

    //キラキラ
    private const float cShineTime = 20.0f;

    private const float cEffectGap = 600;
    private const float cEffectHeight = 26;

    private float mZofs = 4;
    /// <summary>
    /// Moves the bar and shine to the new depth, keeping the shine 0.01 below. The effect sprites
    /// instead take their z from the bar in SetupBar and State_Playing.
    /// </summary>
    public float OffsetZ
    {
        get
        {
            return mZofs;
        }
        set
        {
            mZofs = value;
            mShineZofs = value - 0.01f;
            if (mBarSprite != null)
            {
                mBarSprite.transform.position = new Vector3(mBarSprite.transform.position.x, mBarSprite.transform.position.y, mZofs);
            }
            if (ShineSprite != null)
            {
                ShineSprite.transform.position = new Vector3(ShineSprite.transform.position.x, ShineSprite.transform.position.y, mShineZofs);
            }
        }
    }

    private float mShineZofs = 0;
    private Vector2 tmp_pos = new Vector2();

    StateFuncs mStateFunc;
    PackedSprite mBarSprite;
    PackedSprite mBarFrameSprite;

    bool mIsFirst = true;//初期化一回目かどうか
    /// <summary>
    /// Reset to false by SetupBar and set only by StartSynchrobar; until then Playing draws the bar
    /// without draining it.
    /// </summary>
    private bool startFlug = false;


    private float mMagChangeCount = 0.0f;
    private float mMagChangeTime = 0.0f;
    private bool isChangeMag = false;
    //0~100で100->0になったらこの派手なシンクロは終了
    private float mTime;
    Vector2 scale;

    //グラデーションフレーム数
    private int mEffFrameNum;

    /// <summary>
    /// The bar and both effect sprites are instances of one prefab and start hidden. The bar is
    /// revealed on the first Playing frame through mIsFirst, which only this constructor sets true.
    /// </summary>
    public SynchroBar()
    {
        mShineZofs = mZofs - 0.01f;
        mBarSprite = null;
        ShineSprite = null;
        mStateFunc = new StateFuncs();

        mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", State_Idle, State_Idle_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Playing", State_Playing, State_Playing_Init));

        mBarSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/PB_Common"), Vector3.zero, Quaternion.identity);
        mBarSprite.CalcCamera = CalcCamera.GetCamera;

        //粒子
        mLeftEffectSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/PB_Common"), Vector3.zero, Quaternion.identity);
        mRightEffectSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/PB_Common"), Vector3.zero, Quaternion.identity);

        mLeftEffectSprite.CalcCamera = CalcCamera.GetCamera;
        mRightEffectSprite.CalcCamera = CalcCamera.GetCamera;
        mLeftEffectSprite.Hide(true);
        mRightEffectSprite.Hide(true);

        mBarSprite.Hide(true);

        mBarSprite.PlayAnim("PB_Meter_HP");

        //表示位置をセンターに
        mBarSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_CENTER);

        mIsFirst = true;


        mStateFunc.SetState("Idle");
    }

    private PackedSprite ShineSprite;

    const float cShineSpeed = 3.0f;
    const float cShineWaitTime = 0.2f;

    float mShineCountAlpha = 0;
    bool mIsShineUp;

    private float mFrameTimer = 0.0f;

    /// <summary>
    /// Refills the bar to 100 and places it at the horizontal center of the camera draw rect's yMin
    /// edge, using OffsetZ as depth.
    /// </summary>
    public void SetupBar(float inHP)
    {
        mTime = 100;
        mBlinkCount = 0.0f;
        mNowDissapear = false;
        tmp_pos = Vector2.zero;
        Rect r = BattleCamera.GetBattleCamera.CameraDrawRect;
        tmp_pos.x = r.center.x;
        tmp_pos.y = r.yMin;
        mRect = r;
        this.startFlug = false;

        Vector3 pos = CalcCamera.ScreenToGlobal(tmp_pos);
        pos.z = OffsetZ;
        mBarSprite.transform.position = pos;
        //効果
        mLeftEffectSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(tmp_pos.x - cEffectGap / 2, r.yMin + cEffectHeight / 2), mBarSprite.transform.position.z);//mBarSpriteに合わせる
        // The effect sprites start 300 pixels either side of center. The right one is then turned
        // 180 degrees around Y to mirror the left.
        mRightEffectSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(tmp_pos.x + cEffectGap / 2, r.yMin + cEffectHeight / 2), mBarSprite.transform.position.z);
        mLeftEffectSprite.PlayAnim(34);
        mRightEffectSprite.PlayAnim(34);
        mLeftEffectSprite.Hide(false);
        mRightEffectSprite.Hide(false);
        mRightEffectSprite.transform.eulerAngles = new Vector3(0, 180, 0);
        // SetupShine copies the bar's current position, so it must run after the bar is placed.
        SetupShine();
        mStateFunc.SetState("Playing");
    }

    // シンクロシステムでのシンクロバーの消費速度をセット
    public void setInitEigenPerSec(float inEigenPerSec)
    {
        // シンクロバーの消費量
        ValPerSec = inEigenPerSec;
        // The CARDTIME adjustment is applied before primValPerSec is captured, so it survives
        // later ChangeTime and resetPerSec calls. Any pending magnification is cancelled.
        if (BattleAbility.GetBattleAbility.IsEnableAbilityPartner(AbilityParam.eExecuteType.CARDTIME))
        {
            changePlayTime(BattleAbility.GetBattleAbility.GetAbilityParamPartner(AbilityParam.eExecuteType.CARDTIME));
        }
        primValPerSec = SubValPerSec;

        isChangeMag = false;
    }

    // シンクロシステムに戻る
    public bool IsIdle()
    {
        return (mStateFunc.GetStateName() == "Idle");
    }
    //倍率倍率変更（増加or減少）
    public void ChangeTime(float mag, float time)
    {
        // Scales the base rate, not the current one, so calls don't compound. With base 10 and mag
        // 2, the bar drains 20 per second for time seconds, and then checkChangeMag restores 10. A
        // new call restarts the timer.
        SubValPerSec = primValPerSec * mag;
        mMagChangeTime = time;
        mMagChangeCount = 0.0f;
        isChangeMag = true;
    }
    //元の倍率に戻す
    public void resetPerSec()
    {
        SubValPerSec = primValPerSec;
    }
    //プレイタイム変更（追加or減少）
    public void changePlayTime(float addTime)
    {
        //タイムを変更したいので秒表示にする
        addTime = addTime / 60;
        //現在の秒数を算出(パーセントを使っているので、秒数計算後パーセントに)
        float t = 100 / SubValPerSec;
        // Works on the full-bar duration, not the time left, after dividing addTime by 60. Rate 10
        // means 10 seconds; adding 120 gives 12 seconds, a rate of about 8.33. A negative total is
        // clamped to 0.001 seconds, a rate of 100000.
        float tm = t + addTime;
        //計算したとき、秒数が0以下になる場合
        if (tm < 0)
        {
            tm = 0.001f;
        }
        SubValPerSec = 100 / tm;
    }


    public void StartSynchrobar()
    {
        startFlug = true;
    }

    public void Update()
    {
        // The drain runs before checkChangeMag, so an expiring magnification still applies on this
        // frame. The shine then copies the scale just set.
        mStateFunc.Update();

        checkChangeMag();
        updateShine();
    }

    private void checkChangeMag()
    {
        // Counts up only while a magnification is active, and restores the base rate on the first
        // frame past its duration.
        if (isChangeMag)
        {
            mMagChangeCount += Time.deltaTime;
            if (mMagChangeCount > mMagChangeTime)
            {
                resetPerSec();
                isChangeMag = false;
            }

        }
    }

    private void State_Idle_Init()
    {
    }

    private void State_Idle() { }

    private void State_Playing_Init()
    {
    }

    private void State_Playing()
    {
        if (startFlug)
        {
            // Debug mode drains an extra 50 per frame, so the bar empties within two frames.
            if (SpecialBattleManager.isDebug)
            {
                mTime -= 50;
            }
            mTime -= (Time.deltaTime * SubValPerSec);
            if (mTime < 0.0f)
            {
                mTime = 0.0f;
            }
        }

        //scale
        float xy = 1.0f;
        float x = 1.0f * xy;
        float y = 1.0f * xy;
        // X scale is the remaining fraction, so mTime 50 gives 0.5. The effect sprites then sit
        // ±300 × 0.5 = ±150 pixels from center, 0.01 and 0.02 below the bar's z.
        scale = new Vector3(mTime / 100 * x, y, 1);
        mBarSprite.transform.localScale = scale;

        //効果
        mLeftEffectSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(mRect.center.x - cEffectGap / 2 * scale.x, mRect.yMin + cEffectHeight / 2), mBarSprite.transform.position.z - 0.01f); //mBarSpriteに合わせる
        mRightEffectSprite.transform.position = CalcCamera.ScreenToGlobal(new Vector2(mRect.center.x + cEffectGap / 2 * scale.x, mRect.yMin + cEffectHeight / 2), mBarSprite.transform.position.z - 0.02f);

        //フレーム
        mFrameTimer += Time.deltaTime;
        // Steps mEffFrameNum through 0–6 at about 15 steps a second. The timer resets to zero, so
        // any time past the interval is dropped.
        if (mFrameTimer > 1.0f / 15.0f)
        {
            mFrameTimer = 0.0f;
            if (mEffFrameNum >= 6)
            {
                mEffFrameNum = 0;
            }
            else
            {
                mEffFrameNum++;
            }
        }

        // mIsFirst never returns to true, so a bar hidden with DontDisplay is not shown again by a
        // later SetupBar.
        if (mIsFirst)
        {
            mBarSprite.Hide(false);
            mIsFirst = false;
        }
    }

    private float mBlinkCount;
    private float mBlinkTime = 0.25f;
    private bool mNowDissapear;

    /// <summary>
    /// Below 20, flips the bar's visibility every 0.25 seconds. mNowDissapear starts false after
    /// SetupBar, so the first flip shows the bar and the next hides it.
    /// </summary>
    private void BlinkProc()
    {
        if (mTime < cShineTime)
        {
            mBlinkCount += Time.deltaTime;
            if (mBlinkCount > mBlinkTime)
            {
                this.mBarSprite.Hide(this.mNowDissapear);
                this.mNowDissapear = !this.mNowDissapear;
                this.mBlinkCount = 0.0f;
            }
        }
    }

    enum ShineType
    {
        UP,
        DOWN,
        WAIT,
    }
    // シンクロシステム発動状態が終了
    public bool IsOver()
    {
        return (mTime <= 0.0f);
    }

    // シンクロシステム発動状態の進捗状況を返す（ゲーム開始時が100,ゲーム終了時が0）
    public float SynchroPercent
    {
        get
        {
            return mTime;
        }
    }

    public void ResetBar()
    {
    }

    public void RemoveSprite()
    {
        if (mBarSprite != null)
        {
            mBarSprite.Delete();
            GameObject.Destroy(mBarSprite.gameObject);
            mBarSprite = null;
        }
        if (ShineSprite != null)
        {
            ShineSprite.Delete();
            GameObject.Destroy(ShineSprite.gameObject);
            ShineSprite = null;
        }
        if (mLeftEffectSprite != null)
        {
            mLeftEffectSprite.Delete();
            GameObject.Destroy(mLeftEffectSprite.gameObject);
            mLeftEffectSprite = null;
        }
        if (mRightEffectSprite != null)
        {
            mRightEffectSprite.Delete();
            GameObject.Destroy(mRightEffectSprite.gameObject);
            mRightEffectSprite = null;
        }
    }

    public void DontDisplay()
    {
        this.mBarSprite.Hide(true);
    }

    /// <summary>
    /// Idle stops the drain and scale updates, but Update still runs checkChangeMag and
    /// updateShine.
    /// </summary>
    public void Stay()
    {
        mStateFunc.SetState("Idle");
    }

    /// <summary>
    /// Replaces any earlier shine with a fresh clone of the bar, playing a different animation,
    /// fully transparent and placed at mShineZofs.
    /// </summary>
    private void SetupShine()
    {
        if (ShineSprite != null)
        {
            ShineSprite.Delete();
            GameObject.Destroy(ShineSprite.gameObject);
            ShineSprite = null;
        }
        ShineSprite = PackedSprite.Instantiate(mBarSprite, Vector3.zero, Quaternion.identity);
        ShineSprite.CalcCamera = CalcCamera.GetCamera;
        ShineSprite.PlayAnim("PB_Meter_Damage");
        ShineSprite.Color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        ShineSprite.Hide(false);
        mIsShineUp = true;
        mShineCountAlpha = 0.0f;

        Vector3 pos = mBarSprite.transform.position;
        pos.z = mShineZofs;
        ShineSprite.transform.position = pos;
    }

    private void updateShine()
    {
        // Copies the bar's scale and size every frame so the shine overlays it exactly.
        ShineSprite.transform.localScale = scale;
        ShineSprite.SetSize(mBarSprite.width, mBarSprite.height);

        // Below 20, the alpha ramps 0→1→0 at 3 per second, about a third of a second each way. At
        // 20 or above it keeps its last value, which SetupShine set to 0.
        if (mTime < cShineTime)
        {
            if (mIsShineUp)
            {
                mShineCountAlpha += Time.deltaTime * cShineSpeed;
                if (mShineCountAlpha > 1.0f)
                {
                    mShineCountAlpha = 1.0f;
                    mIsShineUp = false;
                }
            }
            else
            {
                mShineCountAlpha -= Time.deltaTime * cShineSpeed;
                if (mShineCountAlpha < 0.0f)
                {
                    mShineCountAlpha = 0.0f;
                    mIsShineUp = true;
                }
            }
        }
        ShineSprite.Color = new Color(1.0f, 1.0f, 1.0f, mShineCountAlpha);
    }
}
