/*
 * Shows an EXP label and up to four digits near the player and grants the experience after the
 * popup ends. The number rises 96 units over 0.5 seconds and waits 8/60 of a second. The task then
 * calls GainExpCore with the amount and removes itself. EntryTechnicalExp takes BattleManager's
 * TechCounter, starts the popup only when it is positive, and resets the counter to 0.
 */
using System;
using System.Collections;

using UnityEngine;

public class PopTechnicalExpTask : TaskBase
{
    enum eAnimID
    {
        ExpGet         = 117,
        NumberBase     = 84
    };

    /// <summary>
    /// Only the display is capped at four digits; AddExp keeps the full amount.
    /// </summary>
    private const int cMaxNumber = 9999;
    private const int cMaxFigure = 4;

    private const float cStartPhaseFrame = 0.5f;
    private const float cWaitPhaseFrame = (8.0f / 60.0f);
    private const float cZOffsetParam = 96.0f;

    private const  float cSpriteWidth = 24.0f;

    private int[] NumberArray { get; set; }
    private int   Figure { get; set; }

    private BattlePlayer PlayerObject { get; set; }
    private BattleCommonUI CommonUIObject { get; set; }

    private AnimSprite ExpSprite { get; set; }
    private ArrayList ReferenceNumberList { get; set; }


    private Vector2 BasePosition { get; set; }
    private float   ZOffset      { get; set; }

    private float MessageFrame { get; set; }

    private int Phase { get; set; }

    /// <summary>
    /// Amount passed to GainExpCore; kept separate from the digits, which are clamped.
    /// </summary>
    private int AddExp { get; set; }

    public PopTechnicalExpTask( BattleCommonUI inCommonUI, int inNumber )
        : base("PopTechnicalExpTask")
    {
        CommonUIObject = inCommonUI;
        ReferenceNumberList = new ArrayList( );

        NumberArray = new int[cMaxFigure];
        // An input of 12345 shows 9999 but still grants 12345.
        Figure = CalcFigure(inNumber);
        AddExp = inNumber;

        ExpSprite = CommonUIObject.BorrowSprite();
        ExpSprite.SetShow(true);
        ExpSprite.PlayAnimation( (int)eAnimID.ExpGet, true );
        ExpSprite.Priority = 46.0f;

        BorrowSpriteList( inCommonUI );

        BattlePlayer Player = BattlePlayer.GetBattlePlayer;
        Vector2 BaseDrawPosition = Player.DrawPosition;
        // “–‚½‚è”»’è‚ÉC³‚·‚é‚©‚à¦
        BaseDrawPosition.y += Player.MarkOffset.y;
        // Starts one sprite width from the player's mark offset in y.
        BaseDrawPosition.y -= cSpriteWidth;
        BasePosition = BaseDrawPosition;

        ZOffset = 0.0f;
        MessageFrame = cStartPhaseFrame;
        Phase = 0;

        UpdatePosition();
    }

    /// <summary>
    /// Same digit split as PopNumberTask with four digits: 123 gives [3,2,1,0] and a count of 3.
    /// </summary>
    private int CalcFigure( int inNumber )
    {
        if ( inNumber > cMaxNumber )
        {
            inNumber = cMaxNumber;
        }

        int Number = inNumber;
        int Mask = 1000;
        for (int i = cMaxFigure-1; i >= 0; --i)
        {
            NumberArray[i] = Number / Mask;
            Number %= Mask;
            Mask /= 10;
        }

        if ( inNumber >= 1000 )
        {
            return 4;
        }
        else if ( inNumber >= 100 )
        {
            return 3;
        }
        else if ( inNumber >= 10 )
        {
            return 2;
        }

        return 1;
    }

    private void BorrowSpriteList( BattleCommonUI inCommonUI )
    {   
        for (int i = 0; i < Figure; ++i)
        {
            AnimSprite AnimObject = inCommonUI.BorrowSprite( );
            AnimObject.SetShow( true );
            // Digit animations are consecutive from NumberBase, so digit 5 plays 89.
            AnimObject.PlayAnimation( NumberArray[i] + (int)eAnimID.NumberBase, true );

            ReferenceNumberList.Add( AnimObject );
        }
    }

    /// <summary>
    /// Digits and label move as one block at ExpSprite's priority.
    /// </summary>
    private void UpdatePosition( )
    {
        Vector2 DrawPosition = BasePosition;
        DrawPosition.y -= ZOffset;

        float BaseOffset = (0.0f - cSpriteWidth) + ((float)Figure * (cSpriteWidth / 2.0f));

        // The label sits one slot left of the highest digit: with 3 digits the offset is 12, so
        // digits go at +12, -12 and -36 and the label at -60.
        Vector2 EditedPosition = new Vector2(DrawPosition.x + BaseOffset - (Figure * cSpriteWidth), DrawPosition.y);
        ExpSprite.transform.position = CalcCamera.ScreenToGlobal(EditedPosition, ExpSprite.Priority);

        int Index = 0;
        foreach (AnimSprite sprite in ReferenceNumberList)
        {
            EditedPosition = new Vector2(DrawPosition.x + BaseOffset - (Index * cSpriteWidth), DrawPosition.y);
            sprite.transform.position = CalcCamera.ScreenToGlobal(EditedPosition, ExpSprite.Priority);
            Index++;
        }
    }

    public override void UpdateTask()
    {
        UpdatePosition( );

        switch (Phase)
        {
            case 0:
                // ˆÚ“®ƒtƒF[ƒY
                MessageFrame -= Time.deltaTime;

                // Target comes first and start second, so ZOffset eases from 0 up to 96 as
                // progress goes from 0 to 1.
                ZOffset = Utility.Smooth( cZOffsetParam, 0.0f, ( cStartPhaseFrame - MessageFrame ) / cStartPhaseFrame );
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
                    BattleManager BattleManagerObject = BattleManager.GetBattleManager;
                    // Experience is granted only here, when the wait phase ends; DoFinishTask does
                    // not grant it.
                    BattleManagerObject.GainExpCore(AddExp);
                    // Phase 2 matches no case, so later updates cannot grant the amount twice.
                    Phase = 2;
                    RemoveTask();
                }
                break;
        }
    }

    /// <summary>
    /// Returns the digit sprites first, then the label, and drops the label reference.
    /// </summary>
    public override void DoFinishTask()
    {
        foreach (AnimSprite sprite in ReferenceNumberList)
        {
            CommonUIObject.ReturnSprite(sprite);
        }
        ReferenceNumberList.Clear( );

        CommonUIObject.ReturnSprite(ExpSprite);
        ExpSprite = null;
    }

    public static void EntryTechnicalExp()
    {
        BattleManager BattleManagerObject = BattleManager.GetBattleManager;
        if (BattleManagerObject.TechCounter <= 0) return;

        BattleCommonUI CommonUIObject = BattleCommonUI.GetBattleCommonUI;
        CommonUIObject.EntryTechnicalExp(BattleManagerObject.TechCounter);
        // Resetting the counter after entry keeps the same experience from being entered again.
        BattleManagerObject.TechCounter = 0;
    }
}
