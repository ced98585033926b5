/*
 * Drives one smoke sprite lent by EarthShake: EntrySmoke places it by screen fraction and starts
 * its animation, UpdateSmoke drifts and tints it until the animation ends, and TermSmoke hides it
 * early.
 */
using UnityEngine;

/// <summary>
/// 地震の煙.
/// </summary>
public class EarthShakeSmoke
{
    /// <summary>
    /// 煙Y加速度.
    /// </summary>
    const float addsmokeY = 12.0f;

    /// <summary>
    /// 煙のスプライト.
    /// </summary>
    AnimSprite mSmokeSprite;

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public EarthShakeSmoke()
    {
        mSmokeSprite = null;
    }

    /// <summary>
    /// 煙の処理追加.
    /// </summary>
    /// <param name="inStartParam">スプライトを生成する座標.(画面に対するx,yの割合)</param>
    /// <param name="inSprite">処理の対象スプライト.</param>
    public void EntrySmoke( Vector2 inStartParam, AnimSprite inSprite )
    {
        mSmokeSprite = inSprite;

        mSmokeSprite.SetShow( true );
        mSmokeSprite.PlayAnimation( "psy44quake_k0_S", true );

        Rect lRect = BattleCamera.GetBattleCamera.CameraDrawRect;

        Vector2 lStartPos = Vector2.zero;
        // Fraction of the camera rect: x 0.72 across a rect from 0 to 1280 gives 921.6.
        lStartPos.x = lRect.xMin + ( lRect.xMax - lRect.xMin ) * inStartParam.x;
        lStartPos.y = lRect.yMin + ( lRect.yMax - lRect.yMin ) * inStartParam.y;
        mSmokeSprite.transform.position = CalcCamera.ScreenToGlobal( lStartPos, mSmokeSprite.Priority );
    }

    /// <summary>
    /// 煙の処理全部止める.
    /// </summary>
    public void TermSmoke()
    {
        if ( mSmokeSprite != null )
        {
            mSmokeSprite.SetShow( false );
        }

        mSmokeSprite = null;
    }

    /// <summary>
    /// 煙の更新
    /// </summary>
    /// <param name="inColor">煙の色.</param>
    public void UpdateSmoke( Color inColor )
    {
        if ( mSmokeSprite == null )
        {
            return;
        }

        //煙が役目を終えた
        if ( mSmokeSprite.IsAnimating() == false )
        {
            // Drops the sprite once its animation stops, so later calls return early until the
            // next EntrySmoke.
            mSmokeSprite.SetShow( false );
            mSmokeSprite = null;
            return;
        }

        //煙の更新
        //画面の移動新しい位置に更新

        Vector2 tmpDistancePos = CalcCamera.GlobalToScreen( mSmokeSprite.transform.position );
        // Moves 144 screen units per second (12 × 12 × deltaTime) along y; going through screen
        // space keeps the drift relative to the current camera.
        tmpDistancePos.y -= ( float )( addsmokeY * 12.0f * Time.deltaTime );
        mSmokeSprite.transform.position = CalcCamera.ScreenToGlobal( tmpDistancePos, mSmokeSprite.Priority );

        mSmokeSprite.Color = inColor;
    }
}
