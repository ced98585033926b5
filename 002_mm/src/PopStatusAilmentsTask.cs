/*
 * Keeps a status-ailment icon attached to a battle object. Each update re-reads the target's
 * ailment, switches the icon animation when it changes, and removes the task once the target is
 * dead or has no ailment. While it lives, the icon follows the target's visibility and position
 * and sits just behind it in priority. DoFinishTask returns the lent sprite to BattleCommonUI.
 */
using System;

using UnityEngine;

public class PopStatusAilmentsTask : TaskBase
{
    enum eAnimID
    {
        Stun                    = 130,
        DamageOverTime          = 131,
        WeakensAttacks          = 132,
        WeakensDefense          = 133
    };

    /// <summary>
    /// Fixed height above a player; other targets use their own height instead.
    /// </summary>
    private const float cPlayerOffsetY = 144.0f;

    private BattleObject TargetObject { get; set; }
    private AnimSprite StatusSprite { get; set; }
    /// <summary>
    /// Ailment whose animation is playing now, starting at None so the first real ailment always
    /// starts one.
    /// </summary>
    private BattleObject.eAilmentsType AilmentsStatus { get; set; }

    public PopStatusAilmentsTask( AnimSprite inReferenceSprite, BattleObject inObject )
        : base("PopStatusAilmentsTask")
    {
        TargetObject = inObject;
        StatusSprite = inReferenceSprite;
        AilmentsStatus = BattleObject.eAilmentsType.None;

        // The icon is shown only if the target already has an ailment; otherwise it stays as lent.
        if( SetStatusAnimation( ) ) StatusSprite.SetShow( true );
        // Slightly lower priority than the target, recomputed each update in UpdatePosition.
        StatusSprite.Priority = inObject.Priority - 0.00001f;

        UpdatePosition();
    }

    /// <summary>
    /// Returns false when the icon should go away, and true otherwise; it only restarts the
    /// animation when the ailment has changed.
    /// </summary>
    private bool SetStatusAnimation()
    {
        BattleObject.eAilmentsType CurrentAilments = TargetObject.AilmentsStatus;

        if ( TargetObject.IsDead ) return false;
        if (BattleObject.eAilmentsType.None == CurrentAilments) return false;
        // An unchanged ailment keeps its running animation instead of restarting it every frame.
        if (CurrentAilments == AilmentsStatus) return true;

        AilmentsStatus = CurrentAilments;

        int AnimID = 0;

        switch (AilmentsStatus)
        {
            case BattleObject.eAilmentsType.Stun:
                AnimID = (int)eAnimID.Stun;
                break;
            case BattleObject.eAilmentsType.DamageOnTime:
                AnimID = (int)eAnimID.DamageOverTime;
                break;
            case BattleObject.eAilmentsType.AttackDown:
                AnimID = (int)eAnimID.WeakensAttacks;
                break;
            case BattleObject.eAilmentsType.DefenceDown:
                AnimID = (int)eAnimID.WeakensDefense;
                break;
        }
        
        // Ailments without a case play animation 0.
        StatusSprite.PlayAnimation( AnimID, true );

        return true;
    }

    /// <summary>
    /// Enemies follow their monster sprite's visibility; if that sprite is null the icon keeps its
    /// current state.
    /// </summary>
    private void UpdateDrawSetting()
    {
        if (TargetObject.Type == BattleObject.eBattleObjectType.ENEMY)
        {
            BattleMonster Monster = TargetObject as BattleMonster;
            if (Monster.Monster.Sprite != null)
            {
                StatusSprite.SetShow(Monster.Monster.Sprite.IsShow());
            }
        }
        else
        {
            StatusSprite.SetShow(TargetObject.IsReferenceShow());
        }
    }

    private void UpdatePosition()
    {
        const int cBigBossStartID = 122;
        const int cBigBossEndID   = 126;

        Vector2 DrawPosition = TargetObject.DrawPosition;
        // The mark offset is mirrored by facing, added unless the target faces right.
        if (TargetObject.Dir != BattleObject.eBattleObjectDir.RIGHT)
        {
            DrawPosition.x += TargetObject.MarkOffset.x;
        }
        else
        {
            DrawPosition.x -= TargetObject.MarkOffset.x;
        }

        if (TargetObject.Type == BattleObject.eBattleObjectType.PLAYER)
        {
            DrawPosition.y -= cPlayerOffsetY;
        }
        else
        {
            float OffsetZ = TargetObject.ZOffset;
            // A positive ZOffset moves the icon by a third of it: y += Z, then -= Z / 1.5, e.g. 30
            // gives +30 - 20 = +10.
            if (OffsetZ > 0)
            {
                DrawPosition.y += OffsetZ;
                OffsetZ /= 1.5f;
                DrawPosition.y -= OffsetZ;
            }

            float Height = TargetObject.Height;
            BattleMonster Monster = TargetObject as BattleMonster;
            // Monsters with IDs 122 to 126 use half their height, e.g. 200 places the icon 100
            // above the base point.
            if ((int)Monster.MonsterId >= cBigBossStartID &&
                    (int)Monster.MonsterId <= cBigBossEndID)
            {
                Height /= 2;
            }
            DrawPosition.y -= Height;
        }

        StatusSprite.Priority = TargetObject.Priority - 0.00001f;
        StatusSprite.Position = CalcCamera.ScreenToGlobal(DrawPosition, StatusSprite.Priority);
    }

    /// <summary>
    /// Removal is decided before any drawing, so a finished ailment is never repositioned.
    /// </summary>
    public override void UpdateTask()
    {
        if ( !SetStatusAnimation( ) )
        {
            RemoveTask( );
        }
        else
        {
            UpdateDrawSetting( );
            UpdatePosition( );
        }
    }

    public override void DoFinishTask()
    {
        BattleCommonUI CommonUIObject = BattleCommonUI.GetBattleCommonUI;
        CommonUIObject.ReturnSprite( StatusSprite );
        StatusSprite = null;
    }

    public static void EntryPopStatusAilments( BattleObject inObject )
    {
        BattleCommonUI CommonUIObject = BattleCommonUI.GetBattleCommonUI;
        CommonUIObject.EntryPopStatusAilments(inObject);
    }
}
