/*
 * Runs a fixed pool of six balloon and message windows for event scenes. Each window is built from
 * a background sprite, a black shadow copy and a text sprite. A caller takes a handle with GetHdl
 * and calls Create. Create reads the message, measures its line lengths to pick a window number
 * from the capacity tables, switches *R kinds to their *L forms when the start X is in the left
 * half, and sets start and target positions. Each frame the component's Update ticks its state
 * machine and then every handle. Active handles ease toward their target and may then shake. Leave
 * hides a handle for reuse; Term destroys its objects.
 */
using System;
using UnityEngine;

public class EventWindow : MonoBehaviour
{
    /// <summary>
    /// Number of Hdl objects built in Start. GetHdl expects an index from 0 to HDL_MAX - 1.
    /// </summary>
    public const int HDL_MAX = 6;
    /// <summary>
    /// Number of width slots in each WinCapInfo row, and the size of the buffer that
    /// GetAllLineWidth fills. A message can be measured into at most this many lines.
    /// </summary>
    private const int WINCAPINFO_LINEMAX = 7;
    private const int SPEAK_ANM_NUM = 5;
    /// <summary>
    /// Base countdown for the swing effects. Create derives the start values from it: UPDOWN starts
    /// at 8, UPDOWN_WIDE and UPDOWN_WIDEFAST at 6, and UPDOWN_SMALL at 4.
    /// </summary>
    private const int SHAKE_WAIT_INIT_TIME = 8;

    // 吹き出し

    public class Fukidashi
    {
        /// <summary>
        /// Has fields only; no member of the class is shown reading or writing them.
        /// </summary>
        private Vector2 mNowXY;       //現在表示位置XY
        private Vector2 mTargetXY;    //目標表示位置XY
        private int mWgt;            //重層度
        private int mMesNum;         //メッセージ番号
        private int mPage;           //ページ
        private float mMoveTime;     //現在有効時間
        private EventDef.FUKIDASI_KIND mWinKind;      //表示種類
        private int mWinNo;          //ウインドウ番号
        private int mMoveVal;        //動き情報
        private int mEng;            //英語か日本語か
    }

    public enum FUKIDASHI_COL
    {
        NORMAL = 0,
        GREEN,
    }

    /// <summary>
    /// One row of a capacity table. Each row pairs a window number with a line count and the
    /// character width allowed on each line. Slots past mLine hold -1.
    /// </summary>
    public class WinCapInfo
    {
        public int mWinNo;		// ウインドウ番号
        public int mLine;		// 行数
        // 幅
        public int[] mWidth;

        /// <summary>
        /// Stores the width array by reference. The static tables below each pass a fresh array
        /// literal for every row.
        /// </summary>
        public WinCapInfo(int inWinNo, int inLine, int[] inWidth)
        {
            mWinNo = inWinNo;
            mLine = inLine;
            mWidth = inWidth;
        }
    }

    /// <summary>
    /// Capacity rows scanned in order by S_GetWinNo, sorted by rising line count. The final all -1
    /// row ends the scan. This table serves SPEAK_START, SPEAK_00R, SPEAK_01L/R, SPEAK_03L/R and
    /// SPEAK_04L/R outside English. Example: two lines of widths 9 and 5 skip rows {4,4} and {8,8}
    /// and stop at {9,9}, giving window 4.
    /// </summary>
    private static readonly WinCapInfo[] WinInfo_SPEAK00 =		// シナリオ1吹き出しウインドウ
    {
        new WinCapInfo(0,	1, new int[] {6, -1, -1, -1, -1, -1, -1}),
        new WinCapInfo(4,	1, new int[] {10, -1, -1, -1, -1, -1, -1}),
        new WinCapInfo(0,	2, new int[] {4, 4, -1, -1, -1, -1, -1}),
        new WinCapInfo(1,	2, new int[] {8, 8, -1, -1, -1, -1, -1}),
        new WinCapInfo(4,	2, new int[] {9, 9, -1, -1, -1, -1, -1}),
        new WinCapInfo(2,	2, new int[] {10, 10, -1, -1, -1, -1, -1}),
        new WinCapInfo(1,	3, new int[] {7, 8, 7, -1, -1, -1, -1}),
        new WinCapInfo(2,	3, new int[] {9, 10, 9, -1, -1, -1, -1}),
        new WinCapInfo(3,	3, new int[] {12, 13, 12, -1, -1, -1, -1}),
        new WinCapInfo(1,	4, new int[] {5, 8, 8, 5, -1, -1, -1}),
        new WinCapInfo(2,	4, new int[] {7, 9, 9, 7, -1, -1, -1}),
        new WinCapInfo(3,	4, new int[] {11, 13, 13, 11, -1, -1, -1}),
        new WinCapInfo(2,	5, new int[] {5, 9, 10, 9, 5, -1, -1}),
        new WinCapInfo(3,	5, new int[] {10, 12, 13, 12, 10, -1, -1}),
        new WinCapInfo(3,	6, new int[] {9, 11, 13, 13, 11, 9, -1}),		// テスト用メッセージで使用
        new WinCapInfo(3,	7, new int[] {6, 10, 12, 13, 12, 10, 6}),		// テスト用メッセージで使用
        new WinCapInfo(-1,	-1, new int[] {-1, -1, -1, -1, -1, -1, -1})
    };

    /// <summary>
    /// Capacity rows for MESSAGE_00, MESSAGE_01, SPEAK_02L/R, SPEAK_05L/R and SPEAK_06L/R outside
    /// English. Window 4 here is wider than in the SPEAK00 table: 10 per line instead of 9. The
    /// table also ends at six lines.
    /// </summary>
    private static readonly WinCapInfo[] WinInfo_SPEAK02 =		// シナリオ2吹き出しウインドウ
    {
        new WinCapInfo(0,	1, new int[] {6, -1, -1, -1, -1, -1, -1}),
        new WinCapInfo(4,	1, new int[] {10, -1, -1, -1, -1, -1, -1}),
        new WinCapInfo(0,	2, new int[] {4, 4, -1, -1, -1, -1, -1}),
        new WinCapInfo(1,	2, new int[] {8, 8, -1, -1, -1, -1, -1}),
        new WinCapInfo(4,	2, new int[] {10, 10, -1, -1, -1, -1, -1}),
        new WinCapInfo(1,	3, new int[] {8, 8, 8, -1, -1, -1, -1}),
        new WinCapInfo(2,	3, new int[] {10, 10, 10, -1, -1, -1, -1}),
        new WinCapInfo(3,	3, new int[] {13, 13, 13, -1, -1, -1, -1}),
        new WinCapInfo(2,	4, new int[] {10, 10, 10, 10, -1, -1, -1}),
        new WinCapInfo(3,	4, new int[] {13, 13, 13, 13, -1, -1, -1}),
        new WinCapInfo(3,	5, new int[] {13, 13, 13, 13, 13, -1, -1}),
        new WinCapInfo(3,	6, new int[] {13, 13, 13, 13, 13, 13, -1}),
        new WinCapInfo(-1,	-1, new int[] {-1, -1, -1, -1, -1, -1, -1})
    };

    /// <summary>
    /// Used in place of WinInfo_SPEAK00 when Global.LanguageType is EN. Its rows follow the same
    /// layout and end with the same -1 sentinel.
    /// </summary>
    private static readonly WinCapInfo[] WinInfo_SPEAK00_EN =		// シナリオ1吹き出しウインドウ
    {
        new WinCapInfo(0,	1, new int[] {6, -1, -1, -1, -1, -1, -1}),
        new WinCapInfo(4,	1, new int[] {10, -1, -1, -1, -1, -1, -1}),
        new WinCapInfo(0,	2, new int[] {4, 4, -1, -1, -1, -1, -1}),
        new WinCapInfo(1,	2, new int[] {8, 8, -1, -1, -1, -1, -1}),
        new WinCapInfo(4,	2, new int[] {9, 9, -1, -1, -1, -1, -1}),
        new WinCapInfo(2,	2, new int[] {10, 10, -1, -1, -1, -1, -1}),
        new WinCapInfo(1,	3, new int[] {7, 8, 7, -1, -1, -1, -1}),
        new WinCapInfo(2,	3, new int[] {9, 10, 9, -1, -1, -1, -1}),
        new WinCapInfo(3,	3, new int[] {12, 13, 12, -1, -1, -1, -1}),
        new WinCapInfo(1,	4, new int[] {5, 8, 8, 5, -1, -1, -1}),
        new WinCapInfo(2,	4, new int[] {7, 9, 9, 7, -1, -1, -1}),
        new WinCapInfo(3,	4, new int[] {11, 13, 13, 11, -1, -1, -1}),
        new WinCapInfo(2,	5, new int[] {5, 9, 10, 9, 5, -1, -1}),
        new WinCapInfo(3,	5, new int[] {10, 12, 13, 12, 10, -1, -1}),
        new WinCapInfo(3,	6, new int[] {9, 11, 13, 13, 11, 9, -1}),		// テスト用メッセージで使用
        new WinCapInfo(3,	7, new int[] {6, 10, 12, 13, 12, 10, 6}),		// テスト用メッセージで使用
        new WinCapInfo(-1,	-1, new int[] {-1, -1, -1, -1, -1, -1, -1})
    };

    /// <summary>
    /// Used in place of WinInfo_SPEAK02 when Global.LanguageType is EN. The sentinel row must stay
    /// last, or the scan in S_GetWinNo runs off the array.
    /// </summary>
    private static readonly WinCapInfo[] WinInfo_SPEAK02_EN =		// シナリオ2吹き出しウインドウ
    {
        new WinCapInfo(0,	1, new int[] {6, -1, -1, -1, -1, -1, -1}),
        new WinCapInfo(4,	1, new int[] {10, -1, -1, -1, -1, -1, -1}),
        new WinCapInfo(0,	2, new int[] {4, 4, -1, -1, -1, -1, -1}),
        new WinCapInfo(1,	2, new int[] {8, 8, -1, -1, -1, -1, -1}),
        new WinCapInfo(4,	2, new int[] {10, 10, -1, -1, -1, -1, -1}),
        new WinCapInfo(1,	3, new int[] {8, 8, 8, -1, -1, -1, -1}),
        new WinCapInfo(2,	3, new int[] {10, 10, 10, -1, -1, -1, -1}),
        new WinCapInfo(3,	3, new int[] {13, 13, 13, -1, -1, -1, -1}),
        new WinCapInfo(2,	4, new int[] {10, 10, 10, 10, -1, -1, -1}),
        new WinCapInfo(3,	4, new int[] {13, 13, 13, 13, -1, -1, -1}),
        new WinCapInfo(3,	5, new int[] {13, 13, 13, 13, 13, -1, -1}),
        new WinCapInfo(3,	6, new int[] {13, 13, 13, 13, 13, 13, -1}),
        new WinCapInfo(-1,	-1, new int[] {-1, -1, -1, -1, -1, -1, -1})
    };

    /// <summary>
    /// One on-screen window. The constructor creates its three sprites hidden. Create fills and
    /// shows them. Update moves them while the state is MOVE. Leave hides them again so the handle
    /// can be reused. Term destroys them.
    /// </summary>
    public class Hdl
    {
        private enum STATE
        {
            WAIT,
            MOVE,
        }

        private class Shake
        {
            public Shake(int inFrame, int inX, int inY)
            {
                Frame = inFrame;
                x = inX;
                y = inY;
            }
            public int Frame;
            public int x;
            public int y;
        };

        /// <summary>
        /// Steps for the SHAKE and UPDOWN_LARGE effects. Each step holds its (x, y) offset,
        /// multiplied by FIELD_WIDTH, for Frame frames. The first entry is an 8-frame pause at zero
        /// offset. All ten steps add up to 29 frames.
        /// </summary>
        private static readonly Shake[] cShakeTbl =
        {
            new Shake(8, 0, 0),
            new Shake(2, 8, 3),
            new Shake(3, -5, 6),
            new Shake(2, 1, 1),
            new Shake(2, -4, -4),
            new Shake(3, -7, 5),
            new Shake(2, 6, -3),
            new Shake(2, -2, 4),
            new Shake(3, 2, -2),
            new Shake(2, -1, 1),
        };

        /// <summary>
        /// Builds the window and shadow from the same MessWin prefab. It loads the text prefab,
        /// adding "_E" to the path for English. It sets the text size and line spacing, hides all
        /// three sprites, and leaves the handle unused in WAIT.
        /// </summary>
        public Hdl(int inID)
        {
            { //ウインドウ関連
                // ウィンドウ(背景)
                mWinSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/MessWin"), Vector3.zero, Quaternion.identity);
                mWinSprite.CalcCamera = CalcCamera.GetCamera;
                mWinSprite.Hide(true);
                // ウィンドウ(背景の影)
                mShadowSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Event/MessWin"), Vector3.zero, Quaternion.identity);
                mShadowSprite.CalcCamera = CalcCamera.GetCamera;
                mShadowSprite.Hide(true);
            }
            {
                // テキスト
                string targetObj = "Prefabs/Event/Mess";
                if (Global.LanguageType == Global.eLanguageType.EN)
                {
                    targetObj += "_E";
                }
                GameObject obj = Instantiate(Resources.Load(targetObj), Vector3.zero, Quaternion.identity) as GameObject;
                mTextSprite = obj.GetComponent("SpriteText") as SpriteText;
                mTextSprite.CalcCamera = CalcCamera.GetCamera;
                mTextSprite.SetCharacterSize(64);
                if (Global.LanguageType == Global.eLanguageType.EN)
                {
                    // For English, the camera's orthographic size is scaled by the pixel aspect to
                    // get a height in field units. Example: a 1920x1080 view with size 640 gives
                    // 1080*640/1920 = 360. Since 360 is not below 360, the smaller 56 size with
                    // 0.95 spacing is used.
                    float len_y = EventCamera.instance.cameraObject.orthographicSize;
                    Rect rect = EventCamera.instance.cameraObject.pixelRect;
                    float height = rect.height * len_y / rect.width;

                    if (height < 360)
                    {
                        mTextSprite.SetCharacterSize(64);
                        mTextSprite.SetLineSpacing(1.0f);
                    }
                    else
                    {
                        mTextSprite.SetCharacterSize(56);
                        mTextSprite.SetLineSpacing(0.95f);
                    }
                }
                else
                {
                    mTextSprite.SetCharacterSize(64);
                    mTextSprite.SetLineSpacing(0.72f);
                }

                mTextSprite.Hide(true);
            }
            {
                mSwing.x = 0.0f;
                mSwing.y = 0.0f;
            }

            // A new handle counts as free. Callers can use isUsed to find an idle handle before
            // calling Create.
            isUsed = false;
            mState = (int)STATE.WAIT;
        }

        /// <summary>
        /// Set true by Create and false by the constructor and Leave. isMove returns false while
        /// this is false.
        /// </summary>
        public bool isUsed { get; private set; }

        /// <summary>
        /// Target X values, four rows of three, indexed as window number * 3 + column by
        /// S_GetDstX_I. Column 0 is used when the speaker is in the left half; columns 1 and 2
        /// depend on Seq_Fld_isMessLeft. Values are in field units and are multiplied by
        /// FIELD_WIDTH when used.
        /// </summary>
        private static readonly int[] _dstX_Tbl =
        {
             34 * 4,  30 * 4,  25 * 4,
             36 * 4,  28 * 4,  23 * 4,  
             38 * 4,  26 * 4,  21 * 4,  
             39 * 4,  25 * 4,  20 * 4,  
        };

        SpriteText mTextSprite;        // メッセージテキスト
        PackedSprite mWinSprite;       // ウィンドウ(背景)
        PackedSprite mShadowSprite;    // ウィンドウ(背景の影)
        int mWgt;                      // 重層度
        int mMesNum;                   // メッセージ番号
        int mPage;                     // ページ
        EventDef.FUKIDASI_KIND mWinKind;    // 表示種類
        Vector2 mSwing;                    // 表示位置にかかる揺れ
        Vector2 mNowXY;                    // 現在表示位置XY
        Vector2 mTargetXY;                 // 目標表示位置XY
        /// <summary>
        /// mDstX, mDstY, mNowX and mNowY are the positions that Create and Move work with. The
        /// Vector2 fields mNowXY and mTargetXY above are not read here.
        /// </summary>
        float mDstX;                      // 目標表示位置X
        float mDstY;                      // 目標表示位置Y
        float mNowX;                      // 現在表示位置X
        float mNowY;                      // 現在表示位置Y
        /// <summary>
        /// Frames left to ease toward mDstX/mDstY. The swing runs only after this reaches 0. AddToY
        /// sets it back to 8.
        /// </summary>
        int mMoveTime;               // 移動にかかる時間
        int mSwingTime;              // 揺れにかかる時間
        int mMoveVal;                // 動き情報

        /// <summary>
        /// Index into _vib for the wide swings, or into cShakeTbl for SHAKE and UPDOWN_LARGE.
        /// Create resets it to 0.
        /// </summary>
        int mShakeSeq;               // 揺れシーケンス
        int mWinNo;                  // ウインドウ番号
        int mEng;                    // 英語か日本語フラグ
        bool mIsAnimeFailed;         // アニメ設定失敗フラグ
        /// <summary>
        /// Holds a STATE value cast to int.
        /// </summary>
        int mState;

        /// <summary>
        /// One vertical wobble cycle for UPDOWN_WIDE and UPDOWN_WIDEFAST. Each value is negated and
        /// multiplied by FIELD_WIDTH to give the Y offset.
        /// </summary>
        private static readonly int[] _vib =
        {
            1,
            2,
            1,
            0,
            -1,
            -2,
            -1,
            0
        };

        /// <summary>
        /// Destroys the three GameObjects and nulls the fields, so a repeated Term does nothing.
        /// </summary>
        public void Term()
        {
            if (mWinSprite != null) { UnityEngine.Object.Destroy(mWinSprite.gameObject); mWinSprite = null; }
            if (mShadowSprite != null) { UnityEngine.Object.Destroy(mShadowSprite.gameObject); mShadowSprite = null; }
            if (mTextSprite != null) { UnityEngine.Object.Destroy(mTextSprite.gameObject); mTextSprite = null; }
        }

        /// <summary>
        /// Hides the sprites but keeps them, so the next Create can reuse this handle without
        /// loading prefabs again.
        /// </summary>
        public void Leave()
        {
            mState = (int)STATE.WAIT;
            isUsed = false;
            mWinSprite.Hide(true);
            mShadowSprite.Hide(true);
            mTextSprite.Hide(true);
        }

        public void Update()
        {
            switch (mState)
            {
                case (int)STATE.WAIT:
                    break;
                case (int)STATE.MOVE:
                    Move();
                    break;
            }
        }

        /// <summary>
        /// Eases X and Y toward the target while mMoveTime lasts, then runs the swing chosen by
        /// mMoveVal. It then repositions all three sprites from the current position plus the swing
        /// offset.
        /// </summary>
        private void Move()
        {
            if (mMoveTime != 0)
            {    // 移動する
                {
                    mNowX = EventUtility.SMOOTH_cnt(mNowX, mDstX, mMoveTime);
                    mNowY = EventUtility.SMOOTH_cnt(mNowY, mDstY, mMoveTime);

                    mMoveTime--;
                }
            }
            else if (mSwingTime > 0)
            {    // 振動タイプ       
                switch (mMoveVal)
                {
                    // This effect subtracts 2 per frame from the 6-frame step, so each _vib value
                    // lasts 3 frames instead of the 6 that UPDOWN_WIDE uses.
                    case (int)EventDef.WINDOW_STOP.UPDOWN_WIDEFAST:
                        mSwingTime--;
                        mSwingTime--;
                        if (mSwingTime <= 0)
                        {
                            mShakeSeq++;
                            if (mShakeSeq < _vib.Length)
                            {
                                mSwingTime = SHAKE_WAIT_INIT_TIME - 2;

                            }
                            else
                            {
                                // After the last _vib entry, the swing time is set to 0 and the
                                // offset cleared. The break leaves the switch before _vib is
                                // indexed past its end.
                                mSwingTime = 0;
                                mSwing = Vector2.zero;
                                break;
                            }
                        }
                        mSwing.y = -(_vib[mShakeSeq] * EventUtility.FIELD_WIDTH);
                        mSwing.x = 0;
                        break;

                    case (int)EventDef.WINDOW_STOP.UPDOWN_WIDE:
                        mSwingTime--;
                        if (mSwingTime <= 0)
                        {
                            mShakeSeq++;
                            if (mShakeSeq < _vib.Length)
                            {
                                mSwingTime = SHAKE_WAIT_INIT_TIME - 2;

                            }
                            else
                            {
                                mSwingTime = 0;
                                mSwing = Vector2.zero;
                                break;
                            }
                        }
                        mSwing.y = -(_vib[mShakeSeq] * EventUtility.FIELD_WIDTH);
                        mSwing.x = 0;
                        break;

                    // Counts down from 4, giving offsets 0, 1, 0, -1 on successive frames. At 0
                    // the outer else clears the offset.
                    case (int)EventDef.WINDOW_STOP.UPDOWN_SMALL:	                                // 上下にゆれる(ごく小さな幅で)
                        if (mSwingTime == 3)
                        {
                            mSwing.y = 1;
                        }
                        else if (mSwingTime == 4 || mSwingTime == 2)
                        {
                            mSwing.y = 0;
                        }
                        else if (mSwingTime == 1)
                        {
                            mSwing.y = -1;
                        }

                        mSwing.x = 0;
                        mSwingTime--;
                        break;

                    // Counts down from 8, giving Y offsets 0, 1, 2, 1, 0, -1, -2, -1.
                    case (int)EventDef.WINDOW_STOP.UPDOWN:	                                        // 上下にゆれる(狭い幅で)
                        if (mSwingTime == 6)
                        {
                            mSwing.y = 2;
                        }
                        else if (mSwingTime == 7 || mSwingTime == 5)
                        {
                            mSwing.y = 1;
                        }
                        else if (mSwingTime == 8 || mSwingTime == 4)
                        {
                            mSwing.y = 0;
                        }
                        else if (mSwingTime == 1 || mSwingTime == 3)
                        {
                            mSwing.y = -1;
                        }
                        else if (mSwingTime == 2)
                        {
                            mSwing.y = -2;
                        }

                        mSwing.x = 0;
                        mSwingTime--;
                        break;

                    case (int)EventDef.WINDOW_STOP.SHAKE:	                                        // 上下左右にゆれる
                    case (int)EventDef.WINDOW_STOP.UPDOWN_LARGE:	                                // 上下にゆれる(広い幅で不規則に)
                        {
                            // The offset is read before the countdown, so each step shows for its
                            // full Frame count. When the sequence passes the last entry,
                            // mSwingTime stays 0 and the next frame clears the offset.
                            mSwing.x = cShakeTbl[mShakeSeq].x * EventUtility.FIELD_WIDTH;
                            mSwing.y = cShakeTbl[mShakeSeq].y * EventUtility.FIELD_WIDTH;

                            mSwingTime--;
                            if (mSwingTime == 0)
                            {
                                ++mShakeSeq;
                                if (mShakeSeq < cShakeTbl.Length)
                                {
                                    mSwingTime = cShakeTbl[mShakeSeq].Frame;
                                }
                            }
                            break;
                        }
                    default:
                        mSwing = Vector2.zero;
                        break;
                }
            }
            else
            {
                mSwing = Vector2.zero;
            }

            // A window pushed above this point, for example by AddToY setting -480, is released
            // through Leave.
            if (mNowY < -160.0f)
            {
                Leave();
            }

            mWinSprite.transform.position = EventUtility.FieldToWorldPos(new Vector2(mNowX + mSwing.x, mNowY + mSwing.y), EventUtility.WgtToPri((EventDef.SORT)mWgt));

            // The shadow sits 3 field units further along both axes than the window. Its priority
            // is 0.1 higher than the window's and the text's is 0.1 lower, so the three sprites
            // get distinct depth values.
            Vector2 xy = new Vector3(mNowX + mSwing.x, mNowY + mSwing.y);
            xy.x += 3 * EventUtility.FIELD_WIDTH;
            xy.y += 3 * EventUtility.FIELD_WIDTH;
            mShadowSprite.transform.position = EventUtility.FieldToWorldPos(xy, EventUtility.WgtToPri((EventDef.SORT)mWgt) + 0.1f);

            // The text is drawn 3 units below the window's Y.
            mTextSprite.transform.position = EventUtility.FieldToWorldPos(new Vector2(mNowX + mSwing.x, mNowY + mSwing.y - 3.0f), EventUtility.WgtToPri((EventDef.SORT)mWgt) - 0.1f);
        }

        /// <summary>
        /// Sets up and shows a window. Kinds from MANPU_START up to POSITION_MAX get no text. Other
        /// kinds load their message, get a colour tag added unless the text already starts with
        /// '[', and get an alignment. The method then scales and offsets the coordinates,
        /// normalises the kind, sizes the window, resolves the target X, starts the swing
        /// countdown, and shows the sprites.
        /// </summary>
        public void Create(int inNowX, int inNowY, int inDstX, int inDstY, int inMesNum, int inKind, int inMoveTime, int inMoveVal, int inPage, EventManager.TextClassType inType)
        {
            mMesNum = inMesNum;

            //メッセージ作成
            if (inKind >= (int)EventDef.FUKIDASI_KIND.MANPU_START &&
                inKind < (int)EventDef.FUKIDASI_KIND.POSITION_MAX)
            {
                mTextSprite.Text = string.Empty;
            }
            else
            {
                string mes = GetMessage(inType, mMesNum);
                // A message starting with '[' is taken to carry its own colour tag and is used as
                // it is.
                if (mes[0] != '[')
                {
                    mTextSprite.Text = "[#000000]" + mes;
                }
                else
                {
                    mTextSprite.Text = mes;
                }
                mTextSprite.SetAlignment(GetAlignment((EventDef.FUKIDASI_KIND)inKind));
            }

            //1008は定数
            mNowX = inNowX;
            mNowY = inNowY;
            mDstX = inDstX;
            mDstY = inDstY;
            // Only coordinates above -1007 are treated as field units and multiplied by
            // FIELD_WIDTH. Lower values keep their raw value.
            if (inNowX > -1007) mNowX *= EventUtility.FIELD_WIDTH;
            if (inNowY > -1007) mNowY *= EventUtility.FIELD_WIDTH;
            if (inDstX > -1007) mDstX *= EventUtility.FIELD_WIDTH;
            if (inDstY > -1007) mDstY *= EventUtility.FIELD_WIDTH;

            // Adds (view height - 360 + 22) to both Y values. Example: a 1280x720 view with
            // orthographic size 480 gives 720*480/1280 = 270, so Y moves by 270 - 360 + 22 = -68.
            float len_y = EventCamera.instance.cameraObject.orthographicSize;
            Rect rect = EventCamera.instance.cameraObject.pixelRect;
            float height = rect.height * len_y / rect.width;
            height -= 360;

            mNowY += height + 22.0f;
            mDstY += height + 22.0f;
            mWinKind = (EventDef.FUKIDASI_KIND)inKind;
            mMoveTime = inMoveTime;
            mMoveVal = inMoveVal;
            mShakeSeq = 0;

            mWinNo = 0;

            {
                // Set for SPEAK_03R_S only. That kind is drawn as SPEAK_03R, but its target X is
                // placed relative to the start X.
                bool small_left = false;	// 手前キャラ右指し

                // 手前キャラ
                if (mWinKind == EventDef.FUKIDASI_KIND.SPEAK_03R_S)
                {
                    mWinKind = EventDef.FUKIDASI_KIND.SPEAK_03R;
                    small_left = true;
                }

                // Kinds from MIZUKI_START upward are shifted down by POSITION_MAX so that the
                // checks and animation lookup below see the base kind.
                if ((int)mWinKind >= (int)EventDef.FUKIDASI_KIND.MIZUKI_START)
                {
                    mWinKind = (EventDef.FUKIDASI_KIND)((int)mWinKind - (int)EventDef.FUKIDASI_KIND.POSITION_MAX);
                }

                //ウインドウの初期化
                if ((int)mWinKind >= (int)EventDef.FUKIDASI_KIND.MANPU_START)
                {
                    //まんぷくの調整処理左発言時のみ
                    if (mNowX < 480.0f)
                    {
                        if (mWinKind == EventDef.FUKIDASI_KIND.MANPU_10R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.MANPU_10L;
                        }
                        else if (mWinKind == EventDef.FUKIDASI_KIND.MANPU_11R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.MANPU_11L;
                        }
                        else if (mWinKind == EventDef.FUKIDASI_KIND.MANPU_12R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.MANPU_12L;
                        }
                    }
                    // MANPU kinds keep window number 0, so KindToAnim picks their fixed frames
                    // directly.
                    mWinNo = 0;
                }
                else
                {
                    //発言調整処理左発言時のみ
                    if (mNowX < 480.0f)
                    {
                        // SPEAK_00R maps to SPEAK_START, which KindToAnim draws unmirrored from
                        // the same frame base of 12.
                        if (mWinKind == EventDef.FUKIDASI_KIND.SPEAK_00R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.SPEAK_START;
                        }
                        else if (mWinKind == EventDef.FUKIDASI_KIND.SPEAK_01R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.SPEAK_01L;
                        }
                        else if (mWinKind == EventDef.FUKIDASI_KIND.SPEAK_02R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.SPEAK_02L;
                        }
                        else if (mWinKind == EventDef.FUKIDASI_KIND.SPEAK_03R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.SPEAK_03L;
                        }
                        else if (mWinKind == EventDef.FUKIDASI_KIND.SPEAK_04R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.SPEAK_04L;
                        }
                        else if (mWinKind == EventDef.FUKIDASI_KIND.SPEAK_05R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.SPEAK_05L;
                        }
                        else if (mWinKind == EventDef.FUKIDASI_KIND.SPEAK_06R)
                        {
                            mWinKind = EventDef.FUKIDASI_KIND.SPEAK_06L;
                        }
                    }

                    // キャップデータSETする本数取得
                    mWinNo = GetMess_info(mMesNum, 0, mWinKind, inType);
                }

                //ＸＰＯＳ修正
                if (small_left)
                {
                    // The target X is computed from the scaled start X before mNowX itself is
                    // converted by PosX2X below.
                    mDstX = S_GetMoyamoyaCheckX(mWinNo, mNowX);
                }
                else if (mDstX == (float)EventDef.EVENT_MOVE_POS.BALLOON_X)
                {
                    mDstX = S_GetDstX(mWinNo, mNowX);
                }
                else if (mDstX == (float)EventDef.EVENT_MOVE_POS.MB_SET_LEFT)
                {
                    // MB_SET_LEFT and MB_SET_RIGHT fix the table column at 0 or 1, whatever the
                    // start X.
                    mDstX = S_GetDstX_I(mWinNo, 0);
                }
                else if (mDstX == (float)EventDef.EVENT_MOVE_POS.MB_SET_RIGHT)
                {
                    mDstX = S_GetDstX_I(mWinNo, 1);
                }
                else
                {
                    // Any other target X is treated as a position for EventBustShot.Hdl.PosX2X.
                    mDstX = EventBustShot.Hdl.PosX2X((int)mDstX);
                }

                mNowX = EventBustShot.Hdl.PosX2X((int)mNowX);

                // The layer is set to BALLOON here. Calling SetWgt after Create changes it for
                // later frames.
                mWgt = (int)EventDef.SORT.BALLOON;
            }

            switch (mMoveVal)
            {
                case (int)EventDef.WINDOW_STOP.UPDOWN_WIDE:
                case (int)EventDef.WINDOW_STOP.UPDOWN_WIDEFAST:
                    mSwingTime = SHAKE_WAIT_INIT_TIME - 2; break;
                case (int)EventDef.WINDOW_STOP.UPDOWN:
                    mSwingTime = SHAKE_WAIT_INIT_TIME; break;
                case (int)EventDef.WINDOW_STOP.UPDOWN_SMALL:
                    mSwingTime = SHAKE_WAIT_INIT_TIME - 4; break;
                case (int)EventDef.WINDOW_STOP.SHAKE:
                case (int)EventDef.WINDOW_STOP.UPDOWN_LARGE:
                    // mShakeSeq was set to 0 above, so this starts with cShakeTbl[0].Frame, which
                    // is 8.
                    mSwingTime = cShakeTbl[mShakeSeq].Frame; break;
                default:
                    mSwingTime = 0; break;
            }

            // KindToAnim also sets the Y rotation of the window and shadow, so it must run before
            // they are shown.
            mWinSprite.PlayAnim(KindToAnim(mWinKind, mWinNo));
            mWinSprite.transform.position = EventUtility.FieldToWorldPos(new Vector2(mNowX, mNowY), EventUtility.WgtToPri((EventDef.SORT)mWgt));

            mWinSprite.Hide(false);

            // Only kinds at or above SPEAK_START get a visible shadow. For lower kinds it stays
            // hidden.
            if ((int)mWinKind >= (int)EventDef.FUKIDASI_KIND.SPEAK_START)
            {
                mShadowSprite.PlayAnim(KindToAnim(mWinKind, mWinNo));
                Vector2 xy = new Vector2(mNowX, mNowY);
                xy.x += 3 * EventUtility.FIELD_WIDTH;
                xy.y += 3 * EventUtility.FIELD_WIDTH;
                mShadowSprite.transform.position = EventUtility.FieldToWorldPos(xy, EventUtility.WgtToPri((EventDef.SORT)mWgt) + 0.1f);
                mShadowSprite.SetColor(Color.black);

                mShadowSprite.Hide(false);
            }

            mTextSprite.Hide(false);
            mTextSprite.transform.position = EventUtility.FieldToWorldPos(new Vector2(mNowX, mNowY - 3.0f), EventUtility.WgtToPri((EventDef.SORT)mWgt) - 0.1f);

            // From here Update calls Move every frame.
            mState = (int)STATE.MOVE;
            isUsed = true;
        }

        /// <summary>
        /// Picks the table column: 0 when the start X is below 480, otherwise 2 or 1 depending on
        /// Seq_Fld_isMessLeft.
        /// </summary>
        private float S_GetDstX(int inWinNo, float inNowX)
        {
            int x = 0;

            if (inNowX < 480.0f)
            {
                x = 0;
            }
            else if (EventManager.instance.Seq_Fld_isMessLeft())
            {
                x = 2;
            }
            else
            {
                x = 1;
            }

            return S_GetDstX_I(inWinNo, x);
        }

        /// <summary>
        /// Moves the target inward by 32 * window number field units. It adds when the start X is
        /// in the left half and subtracts otherwise. Example: window 2 starting at 200 gives 200 +
        /// 64 * FIELD_WIDTH.
        /// </summary>
        private float S_GetMoyamoyaCheckX(int inWinNo, float inNowX)
        {
            if (inNowX < 480.0f)
            {
                return inNowX + (32 * inWinNo * EventUtility.FIELD_WIDTH);
            }
            else
            {
                return inNowX - (32 * inWinNo * EventUtility.FIELD_WIDTH);
            }
        }

        /// <summary>
        /// Returns 480 when Seq_Fld_isBustShotLR is true. Otherwise it caps the window number at 3
        /// and reads the table. Example: window 2, column 1 reads index 7, which is 26*4 = 104,
        /// then multiplied by FIELD_WIDTH.
        /// </summary>
        private float S_GetDstX_I(int inWinNo, int inIdx)
        {
            if (EventManager.instance.Seq_Fld_isBustShotLR())
            {
                return 480.0f;
            }
            else
            {
                if (inWinNo > 3)
                {
                    inWinNo = 3;
                }

                return _dstX_Tbl[inWinNo * 3 + inIdx] * EventUtility.FIELD_WIDTH;

            }
        }

        /// <summary>
        /// Maps a kind and window number to an animation index. MESSAGE kinds start at 0 and 6.
        /// SPEAK kinds start at 12, 17, ... 42, five frames apart, and their R forms share the L
        /// frames but are mirrored. Example: SPEAK_02R with window 3 gives 25, rotated 180 degrees
        /// about Y.
        /// </summary>
        private int KindToAnim(EventDef.FUKIDASI_KIND inKind, int inWinNo)
        {

            bool isReverse = false;
            int no = 0;
            switch (inKind)
            {
                // These kinds, and any kind not listed, use animation 0.
                case EventDef.FUKIDASI_KIND.DETAIL_N00:
                case EventDef.FUKIDASI_KIND.DETAIL_N01:
                case EventDef.FUKIDASI_KIND.MESSAGE_02:
                case EventDef.FUKIDASI_KIND.CENTERING_CENTER_START:
                case EventDef.FUKIDASI_KIND.SCAN_RG:
                    break;
                case EventDef.FUKIDASI_KIND.MESSAGE_00:                // メッセージウインド
                    no = 0 + inWinNo;
                    break;
                case EventDef.FUKIDASI_KIND.MESSAGE_01:                // メッセージウインド２
                    no = 6 + inWinNo;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_START:            // 発言
                    no = 12 + inWinNo;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_00R:            // 発言
                    no = 12 + inWinNo;
                    isReverse = true;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_01L:            // 発言
                    no = 17 + inWinNo;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_01R:            // 発言
                    no = 17 + inWinNo;
                    isReverse = true;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_02L:            // 発言
                    no = 22 + inWinNo;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_02R:            // 発言
                    no = 22 + inWinNo;
                    isReverse = true;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_03L:            // 発言
                    no = 27 + inWinNo;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_03R:            // 発言
                    no = 27 + inWinNo;
                    isReverse = true;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_04L:            // 発言
                    no = 32 + inWinNo;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_04R:            // 発言
                    no = 32 + inWinNo;
                    isReverse = true;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_05L:            // 発言
                    no = 37 + inWinNo;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_05R:            // 発言
                    no = 37 + inWinNo;
                    isReverse = true;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_06L:            // 発言
                    no = 42 + inWinNo;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_06R:            // 発言
                    no = 42 + inWinNo;
                    isReverse = true;
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_ALLSCREEN:
                    no = 56;
                    break;
                case EventDef.FUKIDASI_KIND.MANPU_START:  //まんぷく
                    no = 47;
                    break;
                case EventDef.FUKIDASI_KIND.MANPU_08:  //OKなら「もちろんよ！」NGなら「デートなんてお断り」
                    no = 48;
                    break;
                case EventDef.FUKIDASI_KIND.MANPU_09:  //代役のCMをやる	「しぇあ、しぇあ、しぇあ」
                    no = 49;
                    break;
                case EventDef.FUKIDASI_KIND.MANPU_10L:  //CM撮影をする	「いただきますのまーち」
                    no = 50;
                    break;
                case EventDef.FUKIDASI_KIND.MANPU_10R:  //左より
                    no = 51;
                    break;
                case EventDef.FUKIDASI_KIND.MANPU_11L:  //いっそこっちから押し倒してみようか	「まんぷくー」
                    no = 52;
                    break;
                case EventDef.FUKIDASI_KIND.MANPU_11R:  //左より
                    no = 53;
                    break;
                case EventDef.FUKIDASI_KIND.MANPU_12L:  //下着売場
                    no = 54;
                    break;
                case EventDef.FUKIDASI_KIND.MANPU_12R:  //左より
                    no = 55;
                    break;
            }

            // フキダシの向き
            if ((int)inKind >= (int)EventDef.FUKIDASI_KIND.MANPU_10L)
            {
                mWinSprite.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                mShadowSprite.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            }
            else
            {
                mWinSprite.transform.eulerAngles = new Vector3(0.0f, isReverse ? 180.0f : 0.0f, 0.0f);
                mShadowSprite.transform.eulerAngles = new Vector3(0.0f, isReverse ? 180.0f : 0.0f, 0.0f);
            }

            return no;
        }

        /// <summary>
        /// Fills ioTbl with -1 and then stores each line's length, with two colour tags removed,
        /// and returns the line count. Example: "[#000000]ab\ncde" gives 2 lines and widths {2, 3,
        /// -1, ...}. ioTbl must hold at least as many entries as there are lines.
        /// </summary>
        private int GetAllLineWidth(EventManager.TextClassType inType, int inMesNum, ref int[] ioTbl)
        {
            string mes = GetMessage(inType, inMesNum);

            string[] tbl = mes.Split('\n');
            int lines = tbl.Length;
            for (int i = 0; i < WINCAPINFO_LINEMAX; i++)
            {
                ioTbl[i] = -1;
            }
            for (int i = 0; i < tbl.Length; i++)
            {
                string tb = tbl[i].Replace ("\n", string.Empty);//\nを抜いて文字数をカウント	
                tb = tb.Replace("[#000000]", string.Empty);//色カラー無視			
                tb = tb.Replace("[#FF0000]", string.Empty);//色カラー無視
                ioTbl[i] = tb.Length; //横幅以上のカウント
            }

            tbl = null;

            return lines;
        }

        /// <summary>
        /// Picks a capacity table by kind and language and scans it from the top. A row is accepted
        /// when its line count is at least inLine and its widths cover each line's width. If the
        /// scan reaches the -1 sentinel, the window number of the row before it is returned.
        /// </summary>
        private int S_GetWinNo(EventDef.FUKIDASI_KIND inWinKind, int inLine, int[] inTbl)
        {	// X位置拡張値取得

            int ret = 0;
            WinCapInfo[] winTbl = null;

            switch (inWinKind)
            {
                case EventDef.FUKIDASI_KIND.SPEAK_START:
                case EventDef.FUKIDASI_KIND.SPEAK_00R:
                case EventDef.FUKIDASI_KIND.SPEAK_01L:
                case EventDef.FUKIDASI_KIND.SPEAK_01R:
                case EventDef.FUKIDASI_KIND.SPEAK_03L:
                case EventDef.FUKIDASI_KIND.SPEAK_03R:
                case EventDef.FUKIDASI_KIND.SPEAK_04L:
                case EventDef.FUKIDASI_KIND.SPEAK_04R:
                    {
                        // ピーキーに調整した値(フォント調整+ワイプ演出等)
                        if (Global.LanguageType == Global.eLanguageType.EN)
                        {
                            winTbl = WinInfo_SPEAK00_EN;
                        }
                        else
                        {
                            winTbl = WinInfo_SPEAK00;
                        }
                        break;
                    }
                case EventDef.FUKIDASI_KIND.MESSAGE_00:
                case EventDef.FUKIDASI_KIND.MESSAGE_01:
                case EventDef.FUKIDASI_KIND.SPEAK_02L:
                case EventDef.FUKIDASI_KIND.SPEAK_02R:
                case EventDef.FUKIDASI_KIND.SPEAK_05L:
                case EventDef.FUKIDASI_KIND.SPEAK_05R:
                case EventDef.FUKIDASI_KIND.SPEAK_06L:
                case EventDef.FUKIDASI_KIND.SPEAK_06R:
                    {
                        // ピーキーに調整した値(フォント調整+ワイプ演出等)
                        if (Global.LanguageType == Global.eLanguageType.EN)
                        {
                            winTbl = WinInfo_SPEAK02_EN;
                        }
                        else
                        {
                            winTbl = WinInfo_SPEAK02;
                        }
                        break;
                    }
                default:
                    {
                        winTbl = null;
                        break;
                    }
            }
            int talbl;
            // The loop has no exit condition of its own. It ends only by finding a fitting row or
            // by reaching the sentinel row.
            for (talbl = 0; ; talbl++)
            {
                if (winTbl[talbl].mWinNo == -1)
                {
                    ret = winTbl[talbl - 1].mWinNo;//行数以上の値設定がされていた場合は１つ前のデータを返す
                    break;
                }
                if (winTbl[talbl].mLine >= inLine)
                {
                    int x, y;
                    // Offsets from 0 to mLine - inLine are tried, comparing line y with the row's
                    // width at slot y + x. ok is cleared only once, before the offsets, and the
                    // first pass that leaves it true stops the offset loop.
                    int add = winTbl[talbl].mLine - inLine + 1;
                    bool ok = true;
                    for (x = 0; x < add; x++)
                    {
                        for (y = 0; y < inLine; y++)
                        {
                            if (winTbl[talbl].mWidth[y + x] < inTbl[y])
                            {
                                ok = false;
                            }
                        }
                        if (ok == true)
                        {
                            break;
                        }
                    }

                    if (ok)
                    {
                        ret = winTbl[talbl].mWinNo;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the window number for a message. Only the MESSAGE_00/01 and SPEAK_* kinds run
        /// the measured table scan; every other kind gets 0.
        /// </summary>
        private int GetMess_info(int inMesNum, int inNo, EventDef.FUKIDASI_KIND inWinKind, EventManager.TextClassType inType)
        {
            int cno = 0;

            // 改行数取得
            int line;
            int[] tbl = new int[WINCAPINFO_LINEMAX];
            line = GetAllLineWidth(inType, inMesNum, ref tbl);

            switch (inWinKind)
            {
                case EventDef.FUKIDASI_KIND.DETAIL_N00:
                case EventDef.FUKIDASI_KIND.DETAIL_N01:
                case EventDef.FUKIDASI_KIND.MESSAGE_02:
                case EventDef.FUKIDASI_KIND.CENTERING_CENTER_START:
                case EventDef.FUKIDASI_KIND.SCAN_RG:
                    break;
                case EventDef.FUKIDASI_KIND.MESSAGE_00:
                case EventDef.FUKIDASI_KIND.MESSAGE_01:
                case EventDef.FUKIDASI_KIND.SPEAK_START:
                case EventDef.FUKIDASI_KIND.SPEAK_00R:
                case EventDef.FUKIDASI_KIND.SPEAK_01L:
                case EventDef.FUKIDASI_KIND.SPEAK_01R:
                case EventDef.FUKIDASI_KIND.SPEAK_02L:
                case EventDef.FUKIDASI_KIND.SPEAK_02R:
                case EventDef.FUKIDASI_KIND.SPEAK_03L:
                case EventDef.FUKIDASI_KIND.SPEAK_03R:
                case EventDef.FUKIDASI_KIND.SPEAK_04L:
                case EventDef.FUKIDASI_KIND.SPEAK_04R:
                case EventDef.FUKIDASI_KIND.SPEAK_05L:
                case EventDef.FUKIDASI_KIND.SPEAK_05R:
                case EventDef.FUKIDASI_KIND.SPEAK_06L:
                case EventDef.FUKIDASI_KIND.SPEAK_06R:
                    cno = S_GetWinNo(inWinKind, line, tbl);	// 吹き出しに表示する文字の数の取得
                    break;
                case EventDef.FUKIDASI_KIND.SPEAK_ALLSCREEN:
                    cno = 0;
                    break;
                default: break;
            }

            return cno;
        }

        /// <summary>
        /// Pushes the target up by inUp, three times as far while the event is being skipped, and
        /// restarts an 8-frame ease. A target below 0 is sent to -480, past the -160 line at which
        /// Move calls Leave. Example: a target of 100 pushed by 40 during a skip becomes -20, so it
        /// is replaced with -480.
        /// </summary>
        public void AddToY(float inUp)
        {
            if (EventManager.instance.isEventSkip())
            {
                inUp = inUp * 3.0f;
            }
            mDstY -= inUp;
            if (mDstY < 0)
            {
                mDstY = -480.0f;
            }
            mMoveTime = 8;
        }

        public void SetWgt(int inWgt)
        {
            mWgt = inWgt;
        }

        /// <summary>
        /// True while a used window is still easing or swinging. Callers can poll it to wait for
        /// the animation to finish.
        /// </summary>
        public bool isMove()
        {
            if (!isUsed) { return false; }

            if (mMoveTime != 0)
            {
                return true;
            }
            else if (mSwingTime > 0)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Shortens any remaining ease to one more frame and cancels the swing. The next Move then
        /// makes its last smoothing step and applies no offset.
        /// </summary>
        public void SetTimeOne()
        {
            if (mMoveTime > 1) mMoveTime = 1;
            mSwingTime = 0;
        }
    }

    /// <summary>
    /// Only MESSAGE_00 is left-aligned; every other kind is centred.
    /// </summary>
    public static SpriteText.Alignment_Type GetAlignment(EventDef.FUKIDASI_KIND inKind)
    {
        SpriteText.Alignment_Type alyn = SpriteText.Alignment_Type.Center;
        switch (inKind)
        {
            case EventDef.FUKIDASI_KIND.MESSAGE_00:
                alyn = SpriteText.Alignment_Type.Left;
                break;
            default: break;
        }
        return alyn;
    }

    /// <summary>
    /// Routes a message number to the text source for its TextClassType. An unlisted type returns
    /// null.
    /// </summary>
    public static string GetMessage(EventManager.TextClassType inType, int inMesNum)
    {
        switch (inType)
        {
            case EventManager.TextClassType.B_TEXT:
                return B_TEXT.GetMessage(inMesNum);
            case EventManager.TextClassType.E_TEXT:
                return E_TEXT.GetMessage(inMesNum);
            case EventManager.TextClassType.G_TEXT:
                return G_TEXT.GetMessage(inMesNum);
            case EventManager.TextClassType.M_TEXT:
                return M_TEXT.GetMessage(inMesNum);
            case EventManager.TextClassType.R_TEXT:
                return R_TEXT.GetMessage(inMesNum);
            case EventManager.TextClassType.E_TEXT_W:
                return E_TEXT_W.GetMessage(inMesNum);
            case EventManager.TextClassType.R_TEXT_W:
                return R_TEXT_W.GetMessage(inMesNum);
            case EventManager.TextClassType.TOUCH_TEXT:
                return TOUCH_TEXT.GetMessage(inMesNum);
            case EventManager.TextClassType.TUTRIAL_TEXT:
                return TUTRIAL_TEXT.GetMessage(inMesNum);
            case EventManager.TextClassType.Wall_TEXT:
                return Wall_TEXT.GetMessage(inMesNum);
            case EventManager.TextClassType.B_TEXT_Y:
                return B_TEXT_y.GetMessage(inMesNum);
            case EventManager.TextClassType.E_TEXT_Y:
                return E_TEXT_y.GetMessage(inMesNum);
            case EventManager.TextClassType.R_TEXT_Y:
                return R_TEXT_y.GetMessage(inMesNum);
            case EventManager.TextClassType.KEYWORD:
                return KEYWORD_.GetMessage(inMesNum);
        }
        return null;
    }

    /// <summary>
    /// Set in Awake. The last EventWindow to wake is the one that instance returns.
    /// </summary>
    static EventWindow mEventWindow = null;

    public static EventWindow instance
    {
        get
        {
            return mEventWindow;
        }
    }

    private Hdl[] mHdl;
    private StateFuncs mStateFunc;

    //-------------------------------------

    void Awake()
    {
        // Registers the singleton and the three states. Setup's init hook and Main's init hook are
        // empty, and Ready has none.
        mEventWindow = this;

        mStateFunc = new StateFuncs();
        mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", State_Setup, State_Setup_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", State_Ready, null));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Main", State_Main, State_Main_Init));
    }

    void Start()
    {
        // The handles are built in Start, not Awake, so GetHdl, Term and Update all expect Start
        // to have run first.
        mHdl = new Hdl[HDL_MAX];
        for (int i = 0; i < HDL_MAX; i++)
        {
            mHdl[i] = new Hdl(i);
        }

        mStateFunc.SetState("Setup");
    }

    void Update()
    {
        // The state machine ticks before the handles on each frame.
        mStateFunc.Update();

        for (int i = 0; i < HDL_MAX; i++)
        {
            mHdl[i].Update();
        }
    }

    public void Term()
    {
        for (int i = 0; i < HDL_MAX; i++)
        {
            mHdl[i].Term();
        }

    }

    //-------------------------------------

    public bool IsSetupEnd()
    {
        // State_Setup moves to Ready on its first update, so this turns true one Update after
        // Start.
        return (mStateFunc.GetStateName() == "Ready");
    }

    //-------------------------------------

    void State_Setup_Init()
    {
    }
    void State_Setup()
    {
        // Setup has no work to do and passes straight on to Ready.
        mStateFunc.SetState("Ready");
    }
    //-------------------------------------

    void State_Ready()
    {
    }

    //-------------------------------------

    void State_Main_Init()
    {
    }
    void State_Main()
    {
    }

    //-------------------------------------

    public Hdl GetHdl(int i)
    {
        // Returns the handle at that index with no range check. The index must be below HDL_MAX.
        return mHdl[i];
    }
}
