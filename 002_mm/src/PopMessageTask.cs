/*
 * Shows a short Guard, Get or Miss text on a sprite lent by BattleCommonUI. It picks the Japanese
 * or English animation for Get and Guard; Miss uses one animation for both. The text rises 96
 * units over 0.5 seconds, waits 8/60 of a second and removes its task. DoFinishTask then returns
 * the sprite to BattleCommonUI.
 */
using UnityEngine;

public class PopMessageTask : TaskBase
{
    public enum eType
    {
        Guard,
        Get,
        Miss
    };

    enum eAnimID
    {
        Guard = 114,
        Get   = 115,
        Miss  = 116,

        GuardEN = 201,
        GetEN   = 202
    };

    /// <summary>
    /// Lengths of the rise and wait phases in seconds, and how far the text rises.
    /// </summary>
    private const float cStartPhaseFrame = 0.5f;
    private const float cWaitPhaseFrame = (8.0f / 60.0f);
    private const float cZOffsetParam = 96.0f;

    private Vector2 BasePosition { get; set; }
    private float   ZOffset      { get; set; }
    private float   TargetZOffset { get; set; }

    private AnimSprite MessageSprite { get; set; }

    private int Phase { get; set; }

    private float MessageFrame { get; set; }

    public PopMessageTask(AnimSprite inReferenceSprite, eType inType, Vector2 inScreenPosition, float inZOffset )
        : base("PopMessageTask")
    {
        MessageSprite = inReferenceSprite;
        MessageSprite.SetShow(true);

        int AnimationIndex = 0;
        // AnimationIndex keeps 0 only for a value outside these three cases.
        switch (inType)
        {
            case eType.Get:
                if (Global.LanguageType == Global.eLanguageType.japanese)
                {
                    AnimationIndex = (int)eAnimID.Get;
                }
                else
                {
                    AnimationIndex = (int)eAnimID.GetEN;
                }
                break;
            case eType.Guard:
                if (Global.LanguageType == Global.eLanguageType.japanese)
                {
                    AnimationIndex = (int)eAnimID.Guard;
                }
                else
                {
                    AnimationIndex = (int)eAnimID.GuardEN;
                }
                break;
            case eType.Miss:
                AnimationIndex = (int)eAnimID.Miss;
                break;
        }

        MessageSprite.PlayAnimation(AnimationIndex, true);
        MessageSprite.Priority = 46.0f;

        Phase = 0;
        MessageFrame = cStartPhaseFrame;
        BasePosition = inScreenPosition;
        ZOffset = inZOffset;
        // The rise always covers 96 units from the starting offset, e.g. an offset of 20 ends at
        // 116.
        TargetZOffset = inZOffset + cZOffsetParam;
        UpdatePosition();
    }

    public override void UpdateTask()
    {
        // Placing the sprite before the phase step draws last frame's offset.
        UpdatePosition( );

        switch (Phase)
        {
        case 0:
            // ˆÚ“®ƒtƒF[ƒY
            MessageFrame -= Time.deltaTime;
            // Progress runs from 0 to 1 as MessageFrame falls from 0.5 to 0, easing ZOffset from
            // inZOffset to TargetZOffset.
            ZOffset = Utility.Smooth(TargetZOffset, TargetZOffset - cZOffsetParam, (cStartPhaseFrame - MessageFrame) / cStartPhaseFrame);

            if (MessageFrame <= 0.0f)
            {
                MessageFrame = cWaitPhaseFrame;
                Phase = 1;
            }
            break;

        case 1:
            // ‘Ò‹@ƒtƒF[ƒY
            MessageFrame -= Time.deltaTime;
            if (MessageFrame <= 0.0f)
            {
                // Phase 2 matches no case, so any later UpdateTask call only repositions the
                // sprite.
                Phase = 2;
                RemoveTask();
            }
            break;
        }
    }

    /// <summary>
    /// Returns the lent sprite and drops the reference; MessageSprite is null after this.
    /// </summary>
    public override void DoFinishTask()
    {
        BattleCommonUI CommonUIObject = BattleCommonUI.GetBattleCommonUI;
        CommonUIObject.ReturnSprite(MessageSprite);
        MessageSprite = null;
    }

    private void UpdatePosition()
    {
        Vector2 DrawPosition = BasePosition;
        // ZOffset is subtracted from screen y, so a larger offset moves the text further in
        // negative y.
        DrawPosition.y -= ZOffset;

        MessageSprite.Position = CalcCamera.ScreenToGlobal(DrawPosition, MessageSprite.Priority);
    }

    /// <summary>
    /// Hands the request to BattleCommonUI rather than creating the task here.
    /// </summary>
    public static void EntryMessage(eType inType, Vector2 inScreenPosition, float inZOffset)
    {
        BattleCommonUI CommonUIObject = BattleCommonUI.GetBattleCommonUI;
        CommonUIObject.EntryPopMessage(inType, inScreenPosition, inZOffset);
    }
}
