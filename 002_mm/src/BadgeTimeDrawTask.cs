/*
 * Counts down a badge's boot time and draws it as a circular gauge made of three borrowed sprites:
 * a frame, a mask and a rotating base. DoInitTask borrows the sprites and picks their starting
 * animations. Each UpdateTask then runs the Main state, which advances the countdown, and
 * UpdateDraw, which places and rotates the sprites. mIsHalf is shared between init and Main so the
 * mask switches only once. When time runs out the badge gets an EXEC request and the task removes
 * itself, and DoFinishTask hands the sprites back.
 */
using UnityEngine;

public class BadgeTimeDrawTask : TaskBase
{
    //! 使用しているスプライトの数
    public static int UseSpriteNum
    {
        get { return 1; }
    }
    //! 使用しているゲージの数
    public static int UseGaugeSpriteNum
    {
        get { return 2; }
    }

    enum eAnimID
    {
        Frame = 13,
        FrameSP = 157,
    };

    /// <summary>
    /// Each normal gauge animation has an SP twin four higher, and Func_Main swaps between twins by
    /// matching the current index.
    /// </summary>
    enum eGaugeAnimID
    {
        Round   = 0,
        Hide50  = 1,
        Hide100 = 2,
        RoundSP   = 4,
        Hide50SP  = 5,
        Hide100SP = 6,
    };

    private BattleBadge mBadge = null;
    private bool mIsHalf = false;
    /// <summary>
    /// Remaining time, reduced by Time.deltaTime and compared against mMaxBootTime, the full
    /// duration.
    /// </summary>
    private float mBootTime = 0;
    private float mMaxBootTime = 0;
    /// <summary>
    /// Remaining time of the red tint, consumed in deltaTime units by UpdateDraw.
    /// </summary>
    private float mShakeTime = 0;

    private AnimSprite mFrameSprite = null;
    private AnimSprite mMaskSprite = null;
    private AnimSprite mBaseSprite = null;

    public BadgeTimeDrawTask(BattleBadge inBadge, float inBootTime, float inMaxBootTime) : base("BadgeTimeDraw")
    {
        mBadge = inBadge;
        mBootTime = inBootTime;
        mMaxBootTime = inMaxBootTime;
        mShakeTime = 0.0f;

        State.Add(new StateFuncs.StateFuncBase("Main", Func_Main));
    }

    private void Func_Main()
    {
        // Mask animation for the half-way switch, replaced below by its SP variant while the badge
        // is special.
        int halfNum = (int)eGaugeAnimID.Hide100;

        // Every frame, each sprite's animation is matched to the badge's special state. Only
        // sprites still on the other variant are changed, so animations already right are not
        // restarted.
        if(mBadge.IsSpecialBadgeEnable())
        {
            halfNum = (int)eGaugeAnimID.Hide100SP;
            if (mFrameSprite.CurAnimIndex == (int)eAnimID.Frame)  { mFrameSprite.PlayAnimation((int)eAnimID.FrameSP); }
            if (mMaskSprite.CurAnimIndex == (int)eGaugeAnimID.Hide50) { mMaskSprite.PlayAnimation((int)eGaugeAnimID.Hide50SP); }
            if (mMaskSprite.CurAnimIndex == (int)eGaugeAnimID.Hide100) { mMaskSprite.PlayAnimation((int)eGaugeAnimID.Hide100SP); }

            if(mBaseSprite.CurAnimIndex == (int)eGaugeAnimID.Round) { mBaseSprite.PlayAnimation((int)eGaugeAnimID.RoundSP); }
        }
        else
        {
            if (mFrameSprite.CurAnimIndex == (int)eAnimID.FrameSP) { mFrameSprite.PlayAnimation((int)eAnimID.Frame); }
            if (mMaskSprite.CurAnimIndex == (int)eGaugeAnimID.Hide50SP) { mMaskSprite.PlayAnimation((int)eGaugeAnimID.Hide50); }
            if (mMaskSprite.CurAnimIndex == (int)eGaugeAnimID.Hide100SP) { mMaskSprite.PlayAnimation((int)eGaugeAnimID.Hide100); }

            if(mBaseSprite.CurAnimIndex == (int)eGaugeAnimID.RoundSP) { mBaseSprite.PlayAnimation((int)eGaugeAnimID.Round); }
        }

        // While the badge isn't updating and booting, the countdown pauses, but the variant swap
        // above still runs.
        if (!mBadge.IsUpdateAndBoot())
        {
            return;
        }

        mBootTime = mBootTime - Time.deltaTime;

        // 半分を過ぎたらマスクを切り替える
        if (!mIsHalf && mBootTime < (mMaxBootTime / 2.0f))
        {
            // The flag stops the mask restarting on every later frame; with a max of 10 the switch
            // happens on the first frame below 5.
            mIsHalf = true;

            mMaskSprite.PlayAnimation(halfNum, true);
        }

        // Below zero, the badge is told to execute and the task is removed.
        if (mBootTime < 0.0f)
        {
            BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_psy_full);
            mBadge.PostRequest(BattleBadge.eBadgeRequest.EXEC);

            RemoveTask();
        }
    }

    private void UpdateDraw()
    {
        // The sprites are returned and nulled in DoFinishTask, so drawing must stop once the task
        // is finished.
        if (IsFinish)
        {
            return;
        }

        // Each sprite sits just below BattleBadge.DrawPriority in z, with the frame lowest at
        // -0.0003, so the three layers keep a fixed order.
        Vector3 pos = mBadge.BadgePosition;

        // 前面フレーム
        pos.z = BattleBadge.DrawPriority - 0.0003f;
        mFrameSprite.transform.position = pos;

        // マスク
        pos.z = BattleBadge.DrawPriority - 0.0002f;
        mMaskSprite.transform.position = pos;

        // 背面
        pos.z = BattleBadge.DrawPriority - 0.0001f;
        // The base is then rotated by the elapsed fraction. With 3 of 12 seconds left it turns 360
        // - 0.25*360 = 270 degrees about z.
        mBaseSprite.transform.position = pos;

        // ゲージの補充
        mBaseSprite.transform.rotation = Quaternion.Euler(0, 0, 360 - (mBootTime / mMaxBootTime) * 360);

        // 増えるときの表現
        if (mShakeTime > 0.0f)
        {
            // While the tint time lasts, both gauge sprites are drawn reddish; on the frame it
            // reaches zero they return to white.
            mShakeTime -= Time.deltaTime;

            // 色のセット
            mBaseSprite.Color = new Color(1.0f, 0.5f, 0.5f);
            mMaskSprite.Color = new Color(1.0f, 0.5f, 0.5f);

            if (mShakeTime <= 0.0f)
            {
                mShakeTime = 0.0f;

                // 色のセット
                mBaseSprite.Color = Color.white;
                mMaskSprite.Color = Color.white;
            }
        }

    }

    public override void UpdateTask()
    {
        // During battle special mode the task is frozen: no countdown and no drawing.
        if (BattleManager.GetBattleManager.IsSpecial())
        {
            return;
        }

        // A lost or disabled badge ends the task without an EXEC request.
        if (mBadge.Status == BattleBadge.eBadgeState.LOST
                || mBadge.Status == BattleBadge.eBadgeState.DISABLE)
        {
            RemoveTask();
            return;
        }

        State.Update();

        UpdateDraw();
    }

    public override void DoInitTask()
    {
        // Normal or SP ids are chosen from the badge's state at start; Func_Main keeps them in
        // step afterwards.
        int id = (int)eAnimID.Frame;
        int baseId = (int)eGaugeAnimID.Round;
        int maskId = (int)eGaugeAnimID.Hide50;
        int maskIdFull = (int)eGaugeAnimID.Hide100;
        if (mBadge.IsSpecialBadgeEnable())
        {
            id = (int)eAnimID.FrameSP;
            baseId = (int)eGaugeAnimID.RoundSP;
            maskId = (int)eGaugeAnimID.Hide50SP;
            maskIdFull = (int)eGaugeAnimID.Hide100SP;
        }


        // マスクスプライトをもってきます
        mMaskSprite = mBadge.BorrowSpriteGauge();

        // 残りの時間によって、表示を切り替える。
        if (mBootTime < (mMaxBootTime / 2.0f))
        {
            // Starting below half goes straight to the full mask and sets mIsHalf, so Main won't
            // switch it again.
            mMaskSprite.SetShow(true);
            mMaskSprite.PlayAnimation(maskIdFull, true);

            mIsHalf = true;
        }
        else
        {
            mMaskSprite.SetShow(true);
            mMaskSprite.PlayAnimation(maskId, true);

            mIsHalf = false;
        }


        // フレームスプライトをもってきます
        mFrameSprite = mBadge.BorrowSprite();

        mFrameSprite.SetShow(true);
        mFrameSprite.PlayAnimation(id, true);


        // 背面スプライトをもってきます
        mBaseSprite = mBadge.BorrowSpriteGauge();

        mBaseSprite.SetShow(true);
        mBaseSprite.PlayAnimation(baseId, true);


        // Positions and rotates the sprites before the first update.
        UpdateDraw();

        // ステートのセットアップ
        State.SetState("Main");
    }

    public override void DoFinishTask()
    {
        // 色をリセット
        mMaskSprite.Color = Color.white;
        mBaseSprite.Color = Color.white;

        // 後始末。
        mBadge.ReturnSprite(mFrameSprite);

        mBadge.ReturnSprite(mMaskSprite);

        // Rotation is cleared so the returned sprite carries no gauge angle.
        mBaseSprite.Sprite.transform.rotation = Quaternion.Euler(0, 0, 0);
        mBadge.ReturnSprite(mBaseSprite);

        mFrameSprite = null;
        mMaskSprite = null;
        mBaseSprite = null;
    }

    public void SetSpecial(bool inIsSpecial)
    {
        if (IsFinish)
        {
            return;
        }

        // All three sprites follow the flag; skipped after finishing, since the sprites are then
        // returned.
        mFrameSprite.Hide(inIsSpecial);

        mMaskSprite.Hide(inIsSpecial);

        mBaseSprite.Hide(inIsSpecial);
    }

    public void SetupBootShake(float inBootFrame)
    {
        // A new call replaces any remaining tint time rather than adding to it.
        mShakeTime = inBootFrame;
    }

}
