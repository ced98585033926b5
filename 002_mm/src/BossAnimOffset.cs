/*
 * Plays back a table of timed offset steps. Each step gives a duration, an offset, and an optional
 * animation to play. AnimOffsetInit loads a table and rewinds it. Each UpdateAnimOffset call then
 * adds elapsed frames, skips past every step whose end has passed, plays that step's animation
 * when it has one, and returns its offset, mirrored on x when the caller does not face left. Once
 * past the last step it keeps returning that step and reports the end.
 */
using UnityEngine;

public class BossAnimOffset
{
    /// <summary>アニメーションの移動情報.</summary>
    public class SetAnimOffsetParam
    {
        /// <summary>
        /// An animation ID of -1 means the step plays no animation.
        /// </summary>
        public SetAnimOffsetParam( int inOffsetCount, Vector2 inAddOffset ) : this( inOffsetCount, inAddOffset, -1 )
        {
        }

        public SetAnimOffsetParam( int inOffsetCount, Vector2 inAddOffset, int inAnimID )
        {
            // Durations are given in frames and stored as seconds at 60 fps; for example 30 frames
            // becomes 0.5.
            OffsetCount = inOffsetCount / 60f;

            AddOffset = inAddOffset;

            AnimID = inAnimID;
        }

        public float OffsetCount
        {
            get;
            set;
        }

        public Vector2 AddOffset
        {
            get;
            set;
        }

        public int AnimID
        {
            get;
            set;
        }
    }

    public BossAnimOffset()
    {
        TargetTable = null;
    }

    private SetAnimOffsetParam[] TargetTable
    {
        get;
        set;
    }

    /// <summary>現在のでーたインデックス</summary>
    private int CurrentParam
    {
        get;
        set;
    }

    /// <summary>現在の基準累計フレーム数.</summary>
    private float BaseAnimPosition
    {
        get;
        set;
    }

    /// <summary>経過フレーム数.</summary>
    private float BaseAnimUpdate
    {
        get;
        set;
    }

    /// <summary>終了したか.</summary>
    public bool IsAnimOffsetEnd
    {
        get;
        private set;
    }

    public void AnimOffsetInit( SetAnimOffsetParam[] inTargetTable )
    {
        CurrentParam = 0;
        BaseAnimPosition = 0f;
        TargetTable = inTargetTable;
        BaseAnimUpdate = 0f;
        IsAnimOffsetEnd = false;
    }

    public void AnimOffsetEnd()
    {
        TargetTable = null;
    }

    /// <summary>アニメーションに加算する座標量を更新.</summary>
    public Vector2 UpdateAnimOffset( AnimSprite inReferenceSprite, bool inIsLeft, float inUpdateFrame )
    {
        if(TargetTable == null)
        {
            return Vector2.zero;
        }

        // BaseAnimUpdate is the running total since init, and BaseAnimPosition is the total length
        // of steps already passed.
        BaseAnimUpdate += inUpdateFrame;

        bool IsContinue = false;
        Vector2 ret = Vector2.zero;

        do
        {
            IsContinue = false;

            // Past the table's end, it stays on the last entry and flags the sequence as finished.
            if( CurrentParam >= TargetTable.Length ) {
                CurrentParam = TargetTable.Length - 1;

                ret = TargetTable[ CurrentParam ].AddOffset;
                IsAnimOffsetEnd = true;
            }
            else
            {
                // The loop can skip several steps in one call; for example steps of 0.5 and 1.0
                // seconds at a total of 0.7 land on the second step, with BaseAnimPosition at 0.5.
                if( BaseAnimUpdate > ( TargetTable[ CurrentParam ].OffsetCount + BaseAnimPosition ) )
                {
                    BaseAnimPosition += TargetTable[ CurrentParam ].OffsetCount;

                    CurrentParam++;

                    IsContinue = true;
                }
                else
                {
                    ret = TargetTable[ CurrentParam ].AddOffset;
                }
            }
        } while( IsContinue );


        //アニメID設定.
        if( TargetTable[ CurrentParam ].AnimID >= 0 ) {
            // The animation is requested on every call while the current step has one, not only
            // when the step changes.
            inReferenceSprite.PlayAnimation( TargetTable[ CurrentParam ].AnimID );
        }

        //左右反転.
        if( inIsLeft == false ) {
            // Offsets in the table are written for left facing; x is negated for the other side.
            ret.x = -ret.x;
        }

        return ret;
    }

    /// <summary>現在の座標量を取得.</summary>
    public Vector2 GetCurrentOffset()
    {
        //念のため.
        if( TargetTable == null ) {
            return Vector2.zero;
        }

        // This returns the current step's offset unmirrored.
        return TargetTable[ CurrentParam ].AddOffset;
    }
}
