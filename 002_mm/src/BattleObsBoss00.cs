/*
 * An obstacle whose animation follows the brightness reported by the battle field, which is
 * expected to be a BattleFieldBat. Each draw update compares the field's brightness with the
 * stored one and restarts the animation only when it changes, always at BaseAnimID plus the
 * brightness value.
 */
using UnityEngine;

public class BattleObsBoss00 : BattleObs 
{
    private enum eAnimID
    {
        Dark = 0,
        Flat,
        Light
    }

    /// <summary>
    /// 明るさのタイプ
    /// </summary>
    private BattleFieldBat.eFieldBrightness FieldBrightness
    {
        get;
        set;
    }

    private BattleFieldBat BattleFieldBatObject
    {
        get;
        set;
    }




    /// <summary>
    /// 開始
    /// </summary>
    public override void DoStart()
    {
        // Set before base.DoStart, because base.DoStart calls UpdateDrawSet, which reads this
        // field.
        BattleFieldBatObject = BattleField.GetBattleField as BattleFieldBat;

        base.DoStart();
    }


    /// <summary>
    /// アニメーション変更（強制）
    /// </summary>
    /// <param name="inAnimID"></param>
    protected override void SetObstacleAnim( ObstacleData.eObstacleAnim inAnimID )
    {
        // The requested animation is ignored; only the brightness picks the index.
        ObsSprite.PlayAnimation( CreateParam.BaseAnimID + ( int )FieldBrightness , true );	// アニメーション
    }



    protected override void UpdateDrawSet()
    {
        base.UpdateDrawSet();

        BattleFieldBat.eFieldBrightness wBeforeFieldBrightness = FieldBrightness;
        FieldBrightness = BattleFieldBatObject.GetFieldBrightness();

        if ( wBeforeFieldBrightness != FieldBrightness )
        {
            SetObstacleAnim( ObstacleData.eObstacleAnim.IDLE );
        }


    }

    /// <summary>
    /// バトルオブジェクトの作成
    /// </summary>
    public static BattleObs EntryBattleObsBoss00( ObstacleData.eObstacleType inParamID, Vector2 inSetScreenPosition )
    {
        ObstacleData.ObstacleParam wParam = ObstacleData.ObstacleParam.GetObstacleParam( inParamID );
        GameObject wObject = new GameObject( wParam.Name );

        // Same as EntryBattleObs, but adds this subclass.
        BattleObs wBattleObs = wObject.AddComponent<BattleObsBoss00>();
        wBattleObs.ObstacleType = inParamID;

        // 障害物のパラメータを仕込んでいく
        wBattleObs.SetObstacleParam( wParam, inSetScreenPosition );

        return wBattleObs;
    }

    
}
