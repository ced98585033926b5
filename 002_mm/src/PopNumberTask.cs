/*
 * Pops a number for damage or recovery above a battle object. The value is clamped to 99999 and
 * split into digits, one lent sprite per digit plus an optional attribute sprite, each playing the
 * animation for its digit and color. Each frame the number falls under growing gravity, bounces at
 * half speed when it reaches the ground, drifts sideways while airborne, and is removed after 0.7
 * seconds. DoInitTask starts the timer and the single "Main" state, and DoFinishTask returns all
 * sprites to BattleCommonUI.
 */
using System;
using System.Collections;

using UnityEngine;

public class PopNumberTask : TaskBase
{
    public enum eColor
    {
        Normal,
        Recovery,
        Weakness,
        DamageTaken,
        Resist
    };

    public enum eAttribute
    {
        None,
        Slash,
        Psychics
    };

    /// <summary>
    /// The display limit and digit count go together: five digits hold at most 99999.
    /// </summary>
    private const int cMaxNumber = 99999;
    private const int cMaxFigure = 5;

    private const float cDispFrame = 0.7f;
    private const float cSpriteWidth = 24.0f;

    /// <summary>
    /// Not read by any method in this class.
    /// </summary>
    private const float cAddGravity = 0.30f;

    /// <summary>
    /// Digits from ones upward, so NumberArray[0] is the ones digit.
    /// </summary>
    private int[] NumberArray { get; set; }
    private int   Figure      { get; set; }

    private BattleCommonUI CommonUIObject { get; set; }
    private ArrayList ReferenceSpriteList { get; set; }

    private Vector2 BasePosition { get; set; }
    private float   ZOffset { get; set; }
    private float   Gravity { get; set; }
    private float   Scale   { get; set; }
    private float   DispTimer { get; set; }

    private Vector2 InertiaVector { get; set; }
    
    public int BaseAnimIndex { get; set; }
    public eAttribute NumberAttribute  { get; set; }
    public eColor NumberColor { get; set; }

    public PopNumberTask( BattleCommonUI inCommonUI, int inNumber, Vector2 inScreenPos, 
        float inZOffset, Vector2 inMarkOffset, eColor inColor, eAttribute inAttribute, float inScale )
        : base("PopDrawTask")
    {
        CommonUIObject = inCommonUI;
        ReferenceSpriteList = new ArrayList( );
        NumberArray = new int[cMaxFigure];
        Figure = CalcFigure(inNumber);
        NumberColor = inColor;
        // The attribute sprite is only used for non-Normal colors; Normal always shows plain
        // digits.
        NumberAttribute = eAttribute.None;
        if (NumberColor != eColor.Normal)
        {
            NumberAttribute = inAttribute;
        }
        BaseAnimIndex = CalcBaseNumberAnim( inColor );
        BorrowSpriteList( inCommonUI );

        Vector2 BaseBasePosition = inScreenPos;
        BaseBasePosition.x += inMarkOffset.x;
        BasePosition = BaseBasePosition;
        // The mark offset moves x sideways and y through the height value, not the base position.
        ZOffset = inZOffset - inMarkOffset.y;
        // Random start speed and drift give each popup its own arc.
        Gravity = UnityEngine.Random.Range( 5.7f, 6.6f);
        Scale = inScale;

        Vector2 ApplyIntertiaVector = Vector2.zero;
        ApplyIntertiaVector.x = UnityEngine.Random.Range(-2.4f, 2.4f);
        ApplyIntertiaVector.y = UnityEngine.Random.Range(-1.2f, 1.2f);
        InertiaVector = ApplyIntertiaVector;

        // These run once in the constructor, so the popup has advanced one physics step before it
        // first draws.
        UpdatePosition();
        UpdateDraw( );

        State.Add(new StateFuncs.StateFuncBase( "Main", Func_Main ) );
    }

    /// <summary>
    /// Fills NumberArray and returns the digit count, e.g. 1234 gives [4,3,2,1,0] and 4; 123456 is
    /// clamped to 99999 and gives 5.
    /// </summary>
    private int CalcFigure( int inNumber )
    {
        if ( inNumber > cMaxNumber )
        {
            inNumber = cMaxNumber;
        }

        int Number = inNumber;
        int Mask = 10000;
        for (int i = cMaxFigure-1; i >= 0; --i)
        {   
            NumberArray[i] = Number / Mask;
            Number %= Mask;
            Mask /= 10;
        }

        if ( inNumber >= 10000 )
        {
            return 5; 
        }
        else if ( inNumber >= 1000 )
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

    /// <summary>
    /// Colors without a case here, Normal and Resist, get 0.
    /// </summary>
    private int CalcBaseNumberAnim( eColor inColor )
    {
        const int cNormalAnimation   = 74;
        const int cRecoveryAnimation = 84;
        const int cWeaknessAnimation = 94;

        int BaseAnimationID = 0;

        switch (inColor)
        {
            case eColor.Recovery:
                BaseAnimationID = cNormalAnimation;
                break;
            case eColor.Weakness:
                BaseAnimationID = cRecoveryAnimation;
                break;
            case eColor.DamageTaken:
            BaseAnimationID = cWeaknessAnimation;
                break;
        }

        return BaseAnimationID;
    }

    private int GetAttributeAnimID()
    {
        const int cNormal   = 105;
        const int cRecovery = 108;
        const int cWeakness = 111;

        int AnimID = 0;
        switch ( NumberColor )
        {
            case eColor.Normal:
                AnimID = cNormal;
                break;
            case eColor.Recovery:
                AnimID = cRecovery;
                break;
            case eColor.Weakness:
                AnimID = cWeakness;
                break;
            case eColor.Resist:
                AnimID = cNormal;
                break; 
        }

        // Psychics uses the next animation after the color's base, while Slash uses the base
        // itself.
        if (NumberAttribute == eAttribute.Psychics)
        {
            AnimID++;
        }

        return AnimID;
    }

    /// <summary>
    /// Wraps values of 10 and up to their last digit, then offsets the base, e.g. digit 7 on base
    /// 84 gives 91.
    /// </summary>
    public static int GetNumberAnimation(int inNumber, int inBaseAnimIndex)
    {
        if ( inNumber >= 10 )
        {
            inNumber %= 10;
        }

        return inBaseAnimIndex + inNumber;
    }

    /// <summary>
    /// Borrows the ones digit first, so list order matches NumberArray; the attribute sprite, if
    /// any, is always last.
    /// </summary>
    private void BorrowSpriteList( BattleCommonUI inCommonUI )
    {   
        for (int i = 0; i < Figure; ++i)
        {
            AnimSprite AnimObject = inCommonUI.BorrowSprite( );
            AnimObject.SetShow( true );
            AnimObject.PlayAnimation( GetNumberAnimation( NumberArray[i], BaseAnimIndex ), true );

            ReferenceSpriteList.Add( AnimObject );
        }

        if (NumberAttribute != eAttribute.None)
        {
            AnimSprite AttributeSprite = inCommonUI.BorrowSprite();
            AttributeSprite.SetShow(true);
            AttributeSprite.PlayAnimation( GetAttributeAnimID(), true );
            ReferenceSpriteList.Add(AttributeSprite);
        }
    }

    private void Func_Main()
    {
        UpdatePosition( );
        UpdateDraw( );

        DispTimer -= Time.deltaTime;

        if (DispTimer <= 0.0f)
        {
            RemoveTask( );
        }
    }

    public override void UpdateTask( )
    {
        State.Update( );
    }

    /// <summary>
    /// The timer is set here, not in the constructor, so it starts when the task is initialised.
    /// </summary>
    public override void DoInitTask()
    {
        DispTimer = cDispFrame;
        State.SetState("Main");
    }

    /// <summary>
    /// Clearing the list keeps a second call from returning the same sprites again.
    /// </summary>
    public override void DoFinishTask( )
    {
        foreach ( AnimSprite sprite in ReferenceSpriteList )
        {
            CommonUIObject.ReturnSprite(sprite);
        }
        ReferenceSpriteList.Clear( );
    }

    private void UpdatePosition( )
    {
        // Gravity grows by 18 per second but is applied to ZOffset once per frame, not scaled by
        // deltaTime.
        Gravity += 18.0f * Time.deltaTime;

        ZOffset -= Gravity;
        // At the ground the speed reverses at half strength: 12 on contact becomes -6, so the next
        // frames lift the number by about 5.7.
        if (ZOffset <= 0.0f)
        {
            ZOffset = 0.0f;
            Gravity = -Gravity / 2.0f;
        }
        else
        {
            // InertiaVector is a per-frame step at 60 fps, scaled so the drift keeps that speed at
            // other frame rates.
            BasePosition += InertiaVector * 60.0f * Time.deltaTime;
        }
    }

    private void UpdateDraw( )
    {
        const float cDispPrio = 46.0f;

        Vector2 DrawPosition = BasePosition;
        DrawPosition.y -= ZOffset;

        // Right edge for the ones digit: -24 + Figure * 12, e.g. 4 digits start at +24 and go left
        // to 0, -24 and -48.
        float BaseOffset = (0.0f - cSpriteWidth) + ((float)Figure * (cSpriteWidth / 2.0f));

        int Index = 0;
        foreach (AnimSprite sprite in ReferenceSpriteList)
        {
            Vector2 EditedPosition = new Vector2(DrawPosition.x + BaseOffset - (Index * cSpriteWidth), DrawPosition.y);

            sprite.transform.position = CalcCamera.ScreenToGlobal(EditedPosition, cDispPrio);
            Index++;

            // Stops after the digit sprites so the attribute sprite, next in the list, is placed
            // separately.
            if ( (Figure - 1) < Index )
            {
                break;
            }
        }

        // The attribute sprite is placed at the x of the highest digit, (Figure - 1) steps left of
        // the ones digit.
        if (NumberAttribute != eAttribute.None)
        {
            Vector2 EditedPosition = new Vector2(DrawPosition.x + BaseOffset - ((Figure - 1) * cSpriteWidth), DrawPosition.y);
            AnimSprite AttributeSprite = ReferenceSpriteList[Index] as AnimSprite;
            AttributeSprite.transform.position = CalcCamera.ScreenToGlobal(EditedPosition, cDispPrio);

            Index++;
        }
    }

    public static void EntryEnemyNumber(BattleObject inObject, int inNumber, eColor inColor, eAttribute inAttribute)
    {
        BattleCommonUI CommonUIObject = BattleCommonUI.GetBattleCommonUI;
        // Enemy and synchro numbers are shown as absolute values; synchro ones pass a scale of
        // 1.25.
        CommonUIObject.EntryPopNumber(inObject, Mathf.Abs(inNumber), inColor, inAttribute, 1.0f);
    }

    public static void EntrySynchroNumber(BattleObject inObject, int inNumber, eColor inColor, eAttribute inAttribute)
    {
        BattleCommonUI CommonUIObject = BattleCommonUI.GetBattleCommonUI;
        CommonUIObject.EntryPopNumber(inObject, Mathf.Abs(inNumber), inColor, inAttribute, 1.25f);
    }

    public static void EntryPlayerDamage(BattleObject inObject, int inNumber)
    {
        BattleCommonUI CommonUIObject = BattleCommonUI.GetBattleCommonUI;
        // Player damage and recovery pass the number as given and never carry an attribute.
        CommonUIObject.EntryPopNumber(inObject, inNumber, eColor.DamageTaken, eAttribute.None, 1.0f);
    }

    public static void EntryPlayerRecovery(BattleObject inObject, int inNumber)
    {
        BattleCommonUI CommonUIObject = BattleCommonUI.GetBattleCommonUI;
        CommonUIObject.EntryPopNumber(inObject, inNumber, eColor.Recovery, eAttribute.None, 1.0f);
    }
}
