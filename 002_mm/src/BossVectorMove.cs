/*
 * Moves a BattleObject by a table of timed velocity steps. Each step adds AddVector per 60 fps
 * frame for VectorTime seconds. VectorMoveInit loads a table, and UpdateVector advances it by one
 * frame's deltaTime. Time that runs past a step's end carries into the next step. After the last
 * step the table is dropped, so later calls do nothing.
 */
using UnityEngine;

public class BossVectorMove
{
    /// <summary>アニメーションの移動情報.</summary>
    public class SetVectorParam
    {
        public SetVectorParam( float inVectorTime, Vector2 inAddVector )
        {
            VectorTime = inVectorTime;

            AddVector = inAddVector;
        }

        public float VectorTime
        {
            get;
            set;
        }

        public Vector2 AddVector
        {
            get;
            set;
        }
    }

    public BossVectorMove( BattleObject inParentObject )
    {
        ParentObject = inParentObject;
        TargetTable = null;
    }

    private BattleObject ParentObject
    {
        get;
        set;
    }

    private SetVectorParam[] TargetTable
    {
        get;
        set;
    }

    /// <summary>現在のステートデータインデックス</summary>
    private int CurrentParam
    {
        get;
        set;
    }

    /// <summary>経過時間.</summary>
    private float CurrentTimer
    {
        get;
        set;
    }

    public void VectorMoveInit( SetVectorParam[] inTargetTable )
    {
        CurrentParam = 0;
        CurrentTimer = 0f;
        TargetTable = inTargetTable;
    }

    public void VectorMoveEnd()
    {
        TargetTable = null;
    }

    private void UpdateVectorProcess( float inDeltaTime )
    {
        // Running off the end clears the table, which is how UpdateVector knows the move is over.
        if( CurrentParam >= TargetTable.Length ) {

            TargetTable = null;
            return;
        }

        SetVectorParam CurrentVector = TargetTable[ CurrentParam ];

        float SubTime = inDeltaTime;
        float CrossProcessTime = 0f;

        // A delta that crosses the step's end is split: for example with VectorTime 0.5, 0.49
        // elapsed and a delta of 0.02, this step uses 0.01 and the other 0.01 carries over.
        if( ( SubTime + CurrentTimer ) > CurrentVector.VectorTime )
        {
            CrossProcessTime = ( SubTime + CurrentTimer ) - CurrentVector.VectorTime;
            SubTime = CurrentVector.VectorTime - CurrentTimer;
        }

        // AddVector is in units per 60 fps frame, so it is scaled by 60 times the seconds used.
        Vector2 addVector = CurrentVector.AddVector * 60f * SubTime;
        ParentObject.ScreenPosition += addVector;

        CurrentTimer += SubTime;

        if( CurrentTimer >= CurrentVector.VectorTime )
        {
            CurrentTimer = 0f;

            CurrentParam++;

            // The leftover time is spent on the next step in the same call, recursing as long as
            // steps keep ending.
            if( CrossProcessTime > 0f ) {
                UpdateVectorProcess( CrossProcessTime );
            }
        }
    }

    public void UpdateVector()
    {
        if( TargetTable == null )
        {
            return;
        }

        UpdateVectorProcess( Time.deltaTime );
    }
}
