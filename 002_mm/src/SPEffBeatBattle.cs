/*
 * Animates one character that dashes across the battle view, strikes and leaves a splash, and also
 * its fading, tinted afterimages. The main constructor picks a random animation pair and a random
 * travel length of 5 to 15 frames, then starts at Main1. The afterimage constructor copies the
 * parent's animation, travel length and height, and waits in BulerWait first. States then run
 * Main1, Main2 (move, squash, unpause animation), Main3 (splash), EndWait and End. End destroys
 * the sprites and sets the flag that SPBeatStream polls through IsEnd.
 */
using UnityEngine;

public class SPEffBeatBattle
{
    private const float cRate = 32f;
    /// <summary>
    /// 0.1. Used as the EndWait delay, the base of Main4's 0.15s length and the thin scale factor.
    /// </summary>
    private const float cEndWait = 0.1f;
    private const float cScaleOutTime = 0.28125f;
    private const float cAnimeStartTime = 0.125f;
    private const float cWaiteAnimeTime = 0.25f;
    private const float cStartSplashTime = 0.15625f;
    private const int cSplashQuantity = 4;
    private const float cSplashOffsetZ = 20;
    /// <summary>
    /// Mask tints for the afterimage material, chosen by the partner flag.
    /// </summary>
    private readonly Color cNekuColor = new Color(0.3f, 0.3f, 1.0f, 1.0f);
    private readonly Color cBeatColor = Color.yellow;
    private const string cNekuAdress = "Prefabs/Player/NEKU";
    private const string cBeatAdress = "Prefabs/Player/BEAT";
    private const string cBeatEffAdress = "Prefabs/Player/BEAT";
    private const string cNekuEffAdress = "Prefabs/Player/Psychics/BtlPsy_P0_Slush";
    private const float cLimitX = 50f;
    private const float cFadeOutTime = 0.4f;

    /// <summary>
    /// A random row gives the character animation in column 0 and the effect animation in column 1.
    /// The ID constants below match column 0 and pick the switch cases in Main2 and Main3.
    /// </summary>
    private int[,] mNekuAnimTable = new int[,] { { 57, 36 }, { 3, 38 } };
    private int[,] mBeatAnimTable = new int[,] { { 14, 9 }, { 5, 6 } };
    //ID
    private const int SIDE_NEKU = 57;
    private const int THRUST_NEKU = 3;
    private const int BEAT_HIT_1 = 14;
    private const int BEAT_HIT_2 = 5;


    private float mScaleTime = 0f;
    private float mAnimTime = 0f;
    private float mAimTime = 0f;
    private float mTime = 0.0f;
    /// <summary>
    /// Travel length in 60ths of a second. Main2 turns it into seconds.
    /// </summary>
    private int mCount = 0;
    private float mAnimStartTime;
    private Vector2 mCharacterPosition;
    private SPS1Animation mSlashAnimation;

    private StateFuncs mStateFunc;
    private bool mIsPartner;
    public PackedSprite CharaSprite;
    private PackedSprite EffSprite;
    private float mStopPositionX;
    private float mStopPosXDiff;
    private bool mIsLeft;
    private Vector2 mPosition;
    private float mOffsetZ;
    private float EnterSpeed;
    private Vector3 mPresetScale;
    /// <summary>
    /// Delay step per afterimage: the n-th one waits n times 0.1s.
    /// </summary>
    private float mBulerTime = 0.1f;

    private float mSpriteScaleX;
    private float mSpriteScaleY;
    private float mAttackMoveSpeed;
    private bool mIsEnd = false;
    private SPBeatStream mStream;
    private Rect rect;
    private float mBulerWaitTime;
    private Material mMaterial;
    private bool mIsBuler;
    private Color mMaskColor;
    /// <summary>
    /// How many afterimages getBuler has made from this sprite; it sets each one's delay and depth.
    /// </summary>
    private int mBulerCount;
    private float mBulerTimer;
    private bool mIsBulerStart = false;

    private SPS1AnimationManager mAnimManager;
    private bool mAnimIsPause;
    private bool isMadeSplash;

    private int mBulerAnimNum;

    /// <summary>
    /// Afterimage constructor. It has no effect sprite and no animation manager, so code for those
    /// is guarded by mIsBuler.
    /// </summary>
    public SPEffBeatBattle(bool inIsPartner, bool inIsLeft, float inPositionY, float inOffsetZ,SPBeatStream inStream,float inBulerWaitTime,int inBulerAnimNum,int inBulerCount)
    {
        mIsBulerStart = false;
        mIsBuler = true;
        mIsPartner = inIsPartner;
        mIsLeft = inIsLeft;
        // Puts the afterimage just behind the depth it was given.
        mOffsetZ = inOffsetZ-0.01f;
        mBulerWaitTime = inBulerWaitTime;
        mStream = inStream;

        CharaSprite = PackedSprite.Instantiate(
            PackedSprite.LoadFromResource(mIsPartner ? cBeatAdress : cNekuAdress),
            Vector3.zero, Quaternion.identity);
        CharaSprite.CalcCamera = CalcCamera.GetCamera;
        CharaSprite.pixelPerfect = true;
        CharaSprite.autoResize = true;
        rect = BattleCamera.GetBattleCamera.CameraDrawRect;
        CharaSprite.Hide(true);
        // Starts on the parent's animation but paused, so it holds the first pose until Main2
        // unpauses it.
        CharaSprite.PlayAnim(inBulerAnimNum);
        CharaSprite.SuperPauseAnim();
        // Starts one sprite width outside the draw rect on the entry side.
        float characterPosx = mIsLeft ? rect.xMin - CharaSprite.width : rect.xMax + CharaSprite.width;
        float characterPosy = inPositionY;
        mCharacterPosition = new Vector2(characterPosx, characterPosy);
        if (mIsLeft)
        {
            // Mirrors the sprite so a left-side entrant faces right.
            CharaSprite.transform.Rotate(0f, 180f, 0f);
        }

        mSpriteScaleX = cEndWait;
        mSpriteScaleY = 1f;

        // A private copy of the mask material, so changing its tint and alpha affects only this
        // afterimage.
        mMaterial = new Material(BattleManager.GetBattleManager.ColorMaskMaterial);
        SpriteMesh mesh = (SpriteMesh)CharaSprite.spriteMesh;
        mMaterial.mainTexture = mesh.texture;
        mesh.material = mMaterial;
        mMaskColor = mIsPartner ? cBeatColor : cNekuColor;
        mMaterial.color = mMaskColor;
        // Applies position and scale at once, so the first frame is not drawn at the origin.
        S_FuncDraw();
        // Shares the parent's travel length so the afterimage follows the same path, only later.
        mCount = inBulerCount;
        mBulerTimer = 0f;
        mStateFunc = new StateFuncs();
        mStateFunc.Add(new StateFuncs.StateFuncBase("BulerWait", State_BulerWait, null));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main1", State_Main1, State_Main1_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main2", State_Main2, State_Main2_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main3", State_Main3, State_Main3_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main4", State_Main4, State_Main4_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("End", State_End, State_End_Init));
        mStateFunc.SetState("BulerWait");
    }

    public SPEffBeatBattle(bool inIsPartner, bool inIsLeft, float inPositionY, float inOffsetZ, SPBeatStream inStream, SPS1AnimationManager inAnimManager)
    {
        mAnimManager = inAnimManager;

        mIsBuler = false;
        mStream = inStream;
        mIsPartner = inIsPartner;
        CharaSprite = null;
        mIsLeft = inIsLeft;
        mOffsetZ = inOffsetZ;
        CharaSprite = PackedSprite.Instantiate(
            PackedSprite.LoadFromResource(mIsPartner ? cBeatAdress : cNekuAdress),
            Vector3.zero, Quaternion.identity);
        CharaSprite.CalcCamera = CalcCamera.GetCamera;

        EffSprite = PackedSprite.Instantiate(
            PackedSprite.LoadFromResource(mIsPartner ? cBeatEffAdress : cNekuEffAdress),
            Vector3.zero, Quaternion.identity);
        EffSprite.CalcCamera = CalcCamera.GetCamera;


        CharaSprite.pixelPerfect = true;
        CharaSprite.autoResize = true;
        EffSprite.pixelPerfect = true;
        EffSprite.autoResize = true;
        rect = BattleCamera.GetBattleCamera.CameraDrawRect;
        CharaSprite.Hide(true);
        // Picks the animation pair and records mBulerAnimNum. getBuler relies on that value.
        setAnimation();
        float characterPosx = mIsLeft ? rect.xMin - CharaSprite.width : rect.xMax + CharaSprite.width;
        float characterPosy = inPositionY;
        mCharacterPosition = new Vector2(characterPosx, characterPosy);
        if (mIsLeft)
        {
            CharaSprite.transform.Rotate(0f, 180f, 0f);
        }
        if (mIsLeft)
        {
            EffSprite.transform.Rotate(0f, 180f, 0f);
        }
        mSpriteScaleX = cEndWait;
        mSpriteScaleY = 1f;
        S_FuncDraw();

        // Random.Range with ints excludes the upper bound, so mCount is 5 to 15.
        mCount = 5 + Random.Range(0, 11);
        mStateFunc = new StateFuncs();
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main1",State_Main1,State_Main1_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main2",State_Main2,State_Main2_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main3",State_Main3,State_Main3_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main4",State_Main4,State_Main4_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("End",State_End,State_End_Init));
        // EndWait is registered only here; the afterimage constructor does not register it.
        mStateFunc.Add(new StateFuncs.StateFuncBase("EndWait",State_EndWait,null));
        mStateFunc.SetState("Main1");

    }

    public SPEffBeatBattle getBuler()
    {
        mBulerCount++;
        // Example: on the second call the wait is 0.2s, and depth is mOffsetZ - 0.02, minus
        // another 0.01 in the constructor. The caller owns the new sprite and must Destroy it.
        return new SPEffBeatBattle(mIsPartner, mIsLeft, mCharacterPosition.y, mOffsetZ + -0.01f * mBulerCount,mStream,mBulerTime * mBulerCount,mBulerAnimNum,mCount);
    }

    private void State_BulerWait()
    {
        // Timer is read from the state machine; the wait grows by 0.1s for each later afterimage.
        if (mStateFunc.Timer > mBulerWaitTime)
        {
            mIsBulerStart = true;
            mStateFunc.SetState("Main1");
        }
    }

    private void S_FuncBulerDraw()
    {

        if (!mIsBuler)
        {
            return;
        }
        if (mIsEnd)
        {
            return;
        }
        // Once started, the mask alpha is 1 - Timer/0.4. For example, Timer 0.2 gives alpha 0.5.
        if (mIsBulerStart)
        {
            mBulerTimer = Time.deltaTime;

            Color maskColor = mMaterial.color;
            if (mBulerTimer < cFadeOutTime)
            {
                mMaterial.color = new Color(maskColor.r, maskColor.g, maskColor.b, 1 - (mStateFunc.Timer / cFadeOutTime));
            }
            else
            {
                CharaSprite.Hide(true);
            }
        }
    }

    private void DestroyBuler()
    {
        if (!mIsBuler)
        {
            return;
        }

        // Drops the texture reference from the private material; only afterimages own one.
        if (mMaterial != null)
        {
            mMaterial.mainTexture = null;
        }
        mMaterial = null;
    }


    private void State_Main1_Init()
    {
        mTime = 0f;
        mAimTime = 0f;
        // Starts at 1/16 scale. State_Main1 moves to Main2 on its first update, so Main1 lasts one
        // update.
        mSpriteScaleX = 0.0625f;
        mSpriteScaleY = 0.0625f;
    }
    private void State_Main1()
    {
        mStateFunc.SetState("Main2");
    }

    private void State_Main2_Init()
    {
        // Example: mCount 10 gives 10/60, about 0.167s of travel. Animation starts at 6/60 = 0.1s,
        // four frames before arrival. The minimum mCount of 5 keeps that start positive.
        mAimTime = mCount / 60f;
        mTime = 0f;
        mSpriteScaleX = 1f;
        mSpriteScaleY = cEndWait;
        mAnimStartTime = (mCount - 4) / 60f;
        // 16 units per 60th of a second at a 256-wide reference, scaled to rect width. A 512-wide
        // rect gives 16 * 2 * 60 = 1920 units per second.
        mAttackMoveSpeed = 16f * (rect.width / 256f) * 60f;
        mAnimIsPause = true;
        CharaSprite.Hide(false);
    }
    private void State_Main2()
    {
        mTime += Time.deltaTime;
        // Passes progress mTime/mAimTime to Utility.Smooth. The X endpoints are both 1, while Y
        // goes from 1 toward 0.1.
        mSpriteScaleX = Utility.Smooth(1f, 1f, mTime / mAimTime);
        mSpriteScaleY = Utility.Smooth(1f, cEndWait, mTime / mAimTime);

        if (mIsLeft)
        {
            // Moves inward, away from the entry side.
            mCharacterPosition.x += mAttackMoveSpeed * Time.deltaTime;
        }
        else
        {
            mCharacterPosition.x -= mAttackMoveSpeed * Time.deltaTime;
        }

        // mAnimIsPause makes this block run once.
        if (mTime >= mAnimStartTime && mAnimIsPause)
        {
            CharaSprite.SuperUnpauseAnim();
            if (!mIsBuler)
            {
                EffSprite.SuperUnpauseAnim();
                EffSprite.Hide(false);
            }
            if (!mIsBuler && !mIsPartner)
            {
                switch (mBulerAnimNum)
                {
                    case SIDE_NEKU:
                        // Slash effects are placed relative to the rect centre.
                        mAnimManager.AddList(new SPS1Animation.SlashAnim(SPS1Animation.eType.DwonSlash, mCharacterPosition - rect.center, mIsLeft, mOffsetZ));
                        break;
                    case THRUST_NEKU:
                        mAnimManager.AddList(new SPS1Animation.SlashAnim(SPS1Animation.eType.SideSlash, mCharacterPosition - rect.center, mIsLeft, mOffsetZ));
                        break;
                }
            }
            mAnimIsPause = false;
        }


        if (mTime >= mAimTime)
        {
            if (mIsBuler)
            {
                // Afterimages play the hit sound when they arrive.
                SoundManager.PlaySE3D(SoundManager.eSELabel.SE_finishmove_hit, CharaSprite.transform.position);
                mStateFunc.SetState("End");
            }
            mStateFunc.SetState("Main3");
        }
    }


    private void State_Main3_Init()
    {
        // Only partner characters register the beat attack effect, chosen by the animation
        // recorded in setAnimation.
        if (mIsPartner)
        {
            switch (mBulerAnimNum)
            {
                case BEAT_HIT_1:
                    mAnimManager.AddList(new SPS1Animation.BeatAttack1(SPS1Animation.BeatAttack1.eBeatType.Hit_1,
                    mCharacterPosition - rect.center, mIsLeft, mOffsetZ));
                    break;
                case BEAT_HIT_2:
                    mAnimManager.AddList(new SPS1Animation.BeatAttack1(SPS1Animation.BeatAttack1.eBeatType.Hit_2,
                    mCharacterPosition - rect.center, mIsLeft, mOffsetZ));
                    break;
            }
        }
        isMadeSplash = false;
        // Counts down from 8 frames; the splash fires when 5 frames remain, 3 frames after the
        // hit.
        mTime = 8 / 60f;
    }
    private void State_Main3()
    {
        mTime -= Time.deltaTime;
        if (mTime <= 5 / 60f && !isMadeSplash)
        {
            // The splash sits half a sprite plus 10 units ahead in the travel direction and below
            // the character.
            float offsetX = 10 + CharaSprite.width / 2;
            float offsetY = CharaSprite.height / 2 + 10;
            float posX = mCharacterPosition.x + (mIsLeft ? offsetX : -offsetX);
            float posY = mCharacterPosition.y - offsetY;
            mStream.getSplashManager().SimpleSplashEntry(new Vector2(posX, posY), mOffsetZ, cSplashQuantity, mIsPartner ? SPEffectOneSplash.eEffType.BeatSplash : SPEffectOneSplash.eEffType.NekuSplash);
            // Set to true, so each character makes only one splash.
            isMadeSplash = !isMadeSplash;
        }
        if (mTime <= 0f)
        {
            mStateFunc.SetState("EndWait");
        }
    }

    private void State_EndWait()
    {
        // Holds the final pose for 0.1s before cleanup.
        if (mStateFunc.Timer > cEndWait)
        {
            mStateFunc.SetState("End");
        }
    }

    private void State_Main4_Init()
    {
        mTime = 0f;
        mAimTime = cEndWait * 1.5f;
    }
    private void State_Main4()
    {
        mTime += Time.deltaTime;
        mSpriteScaleX = Utility.Smooth(cEndWait, 1f, mTime / mAimTime);
        mSpriteScaleY = Utility.Smooth(2f, 1f, mTime / mAimTime);
        if (mTime >= mAimTime)
        {
            mStateFunc.SetState("End");
        }
    }
    private void State_End_Init()
    {
        // Destroy nulls each sprite after freeing it, so the stream's later Destroy call skips
        // them. mIsEnd stops drawing and marks the sprite for removal.
        Destroy();
        mIsEnd = true;
    }
    private void State_End()
    {
    }

    private void setAnimation()
    {
        int num = 4;
        int effnum = 0;
        // Row 0 or 1. For a partner, row 1 gives animation 5 and effect 6.
        int rand = Random.Range(0, 2);
        if (mIsPartner)
        {
            num = mBeatAnimTable[rand, 0];
            effnum = mBeatAnimTable[rand, 1];
        }
        else
        {
            num = mNekuAnimTable[rand, 0];
            effnum = mNekuAnimTable[rand, 1];
        }

        if (!mIsBuler)
        {
            // The effect stays hidden and paused until Main2 shows it.
            EffSprite.Hide(true);
            EffSprite.PlayAnim(effnum);
        }
        CharaSprite.PlayAnim(num);
        mBulerAnimNum = num;
        CharaSprite.SuperPauseAnim();
        if (!mIsBuler)
        {
            EffSprite.SuperPauseAnim();
        }
    }

    public void update()
    {
        // State logic runs before drawing, so the transform shows this frame's changes.
        mStateFunc.Update();
        S_FuncDraw();
        S_FuncBulerDraw();
    }

    private void S_FuncDraw()
    {
        if (mIsEnd)
        {
            return ;
        }
        // Draw order comes from the character position and depth offset; the effect sprite shares
        // both.
        SpecialBattleDraw.SetSpritePriority(CharaSprite, mCharacterPosition, mOffsetZ);
        if (!mIsBuler)
        {
            SpecialBattleDraw.SetSpritePriority(EffSprite, mCharacterPosition, mOffsetZ);
        }
        // A fixed 1.5x magnification is applied on top of the animated scale.
        CharaSprite.transform.localScale = new Vector3(mSpriteScaleX * 1.5f, mSpriteScaleY * 1.5f, 1f);
        if (!mIsBuler)
        {
            EffSprite.transform.localScale = new Vector3(mSpriteScaleX * 1.5f, mSpriteScaleY * 1.5f, 1f);
        }
    }
    public bool IsEnd()
    {
        return mIsEnd;
    }

    public void Destroy()
    {
        // Each reference is nulled after release so repeated calls are harmless.
        if (CharaSprite != null)
        {
            CharaSprite.Delete();
            Object.Destroy(CharaSprite.gameObject);
            CharaSprite = null;
        }
        if (EffSprite != null)
        {
            EffSprite.Delete();
            Object.Destroy(EffSprite.gameObject);
            EffSprite = null;
        }
        DestroyBuler();
    }
}
