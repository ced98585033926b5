/*
 * Manages one shadow sprite made from the BattleEffect prefab, with its size chosen by animation
 * index and its alpha taken from one static value shared by all shadows. The constructor applies
 * the current alpha and size. UpdateShadow moves the sprite and picks up alpha changes, and
 * SetShow keeps visibility and active state in step with the battle manager's shadow switch.
 */
using UnityEngine;

public class ObjectShadow
{
    public enum eShadowSize
    {
        NONE,
        NANO,
        MICRO,
        SMALL,
        MIDDLE,
        LARGE,
        HUGE
    }

    private AnimSprite mShadowSprite;	// シャドウスプライト

    /// <summary>
    /// Shared by every shadow and set by the field through SetShadowAlpha; it is 0 until then.
    /// </summary>
    private static float mShadowAlpha;


    /// <summary>
    /// The alpha last applied to this sprite, compared with the shared value so the color changes
    /// only when that value changes.
    /// </summary>
    private float LocalAlpha
    {
        get;
        set;
    }


	public AnimSprite ShadowSprite
	{
		get{ return mShadowSprite; }
	}

    public ObjectShadow( ObjectShadow.eShadowSize inShadowSize )
    {
        SpritePrefab PrefabList = BattleManager.GetBattleManager.BattlePrefab;

        SpritePrefab.PrefabInfo wEffectAnimation = PrefabList.FindSpritePrefab( "BattleEffect" );
        mShadowSprite = new AnimSprite( wEffectAnimation.CreateSprite( Vector3.zero ) );

        mShadowSprite.Hide( false );

        LocalAlpha = GetShadowAlpha();
        mShadowSprite.Color = new Color( 1f, 1f, 1f, LocalAlpha );

        SetShadowSize( inShadowSize );

    }

    public void ReleaseShadow()
    {
        mShadowSprite.DeleteSprite();
        mShadowSprite = null;
    }


    /// <summary>
    /// シャドウサイズの設定
    /// </summary>
    /// <param name="inShadowSize"></param>
    public void SetShadowSize( ObjectShadow.eShadowSize inShadowSize )
    {
        int wZero = 0;
        
        // An inactive sprite is activated for the animation change and deactivated again
        // afterwards.
        bool wIsActive = true;
        // 非アクティブなら一度アクティブにしてあげる。
        if ( mShadowSprite.IsActive() == false )
        {
            mShadowSprite.SetActive( true );
            wIsActive = false;
        }

        // NANO to HUGE map to animations 0 to 5; NONE plays nothing and leaves the current
        // animation.
        switch ( inShadowSize )
        {
            case ObjectShadow.eShadowSize.NANO:
                mShadowSprite.PlayAnimation( wZero + 0 );
                break;

            case ObjectShadow.eShadowSize.MICRO:
                mShadowSprite.PlayAnimation( wZero + 1 );
                break;

            case ObjectShadow.eShadowSize.SMALL:
                mShadowSprite.PlayAnimation( wZero + 2 );
                break;

            case ObjectShadow.eShadowSize.MIDDLE:
                mShadowSprite.PlayAnimation( wZero + 3 );
                break;

            case ObjectShadow.eShadowSize.LARGE:
                mShadowSprite.PlayAnimation( wZero + 4 );
                break;

            case ObjectShadow.eShadowSize.HUGE:
                mShadowSprite.PlayAnimation( wZero + 5 );
                break;

        }

        // もとに戻す
        if ( wIsActive == false )
        {
            mShadowSprite.SetActive( false );
        }

    }

    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="inScreenPos"></param>
    public void UpdateShadow( Vector2 inScreenPos )
    {
        mShadowSprite.transform.position = CalcCamera.ScreenToGlobal( inScreenPos ,98f );
        if ( LocalAlpha != mShadowAlpha )
        {
            mShadowSprite.Sprite.color.a = mShadowAlpha;
            LocalAlpha = mShadowAlpha;
        }
    }

    public void SetShow( bool inIsShow )
    {
        // Showing is refused while the battle manager's shadow drawing is off, and the active
        // state follows visibility.
        if ( inIsShow && !BattleManager.GetBattleManager.IsShadowDraw )
        {
            inIsShow = false;
        }

        mShadowSprite.SetShow( inIsShow );
        mShadowSprite.SetActive( inIsShow );


    }

    /// <summary>
    /// 影サイズの取得
    /// </summary>
    /// <param name="inObject"></param>
    /// <returns></returns>
    public static ObjectShadow.eShadowSize GetObjectShadowSize( BattleObject inObject )
    {
        // Thresholds on Thick: below 8 is NANO, below 12 MICRO, below 24 SMALL, below 32 MIDDLE,
        // below 64 LARGE, otherwise HUGE; Thick 20 gives SMALL and Thick 64 gives HUGE.
        if ( inObject.Thick < 8f )
        {
            return ObjectShadow.eShadowSize.NANO;
        }
        if ( inObject.Thick < 12f )
        {
            return ObjectShadow.eShadowSize.MICRO;
        }
        if ( inObject.Thick < 24f )
        {
            return ObjectShadow.eShadowSize.SMALL;
        }
        if ( inObject.Thick < 32f )
        {
            return ObjectShadow.eShadowSize.MIDDLE;
        }
        if ( inObject.Thick < 64f )
        {
            return ObjectShadow.eShadowSize.LARGE;
        }
        return ObjectShadow.eShadowSize.HUGE;
    }

    public static float GetShadowAlpha()
    {
        return mShadowAlpha;
    }

    public static void SetShadowAlpha( float inSetShadowAlpha )
    {
        mShadowAlpha = inSetShadowAlpha;
    }


}
