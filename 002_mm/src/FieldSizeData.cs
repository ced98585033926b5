/// <summary>
/// Holds a private per-map record of layout values: size, horizon line, top and bottom scale,
/// camera limit, camera offset, two scale-calculation values and a person count. Each value is set
/// once through the constructor and can only be read by other classes afterwards.
/// </summary>
public class FieldSizeData
{
    //　各マップ共通情報
    private class MapData
    {

        /// <summary>
        /// Parameters are assigned in the order they are listed. Seven of them are short and three
        /// are float, so two neighbouring shorts passed in the wrong order would still compile.
        /// </summary>
        public MapData(
            short inMapWidth,
            short inMapHeight,
            short inMapHorizon,
            float inTopScale,
            float inBottomScale,
            short inCameraYMin,
            float inCenterCameraAdd,
            short inDefW,
            short inDefBottom,
            short inNpcNum)
        {
            mapWidth = inMapWidth;
            mapHeight = inMapHeight;
            mapHorizon = inMapHorizon;
            topScale = inTopScale;
            bottomScale = inBottomScale;
            cameraYMin = inCameraYMin;
            centerCameraAdd = inCenterCameraAdd;
            defW = inDefW;
            defBottom = inDefBottom;
            npcNum = inNpcNum;
        }
        // マップの横の大きさ
        public short mapWidth
        {
            // The private setters limit writes to code inside MapData, so no other class can
            // change a record after it is built.
            get;
            private set;
        }
        // マップの縦の大きさ
        public short mapHeight
        {
            get;
            private set;
        }
        // マップの地平線
        public short mapHorizon
        {
            get;
            private set;
        }
        // マップの上側のスケール
        public float topScale
        {
            get;
            private set;
        }
        // マップの下側のスケール
        public float bottomScale
        {
            get;
            private set;
        }
        // カメラの最上限
        public short cameraYMin
        {
            get;
            private set;
        }
        // 初期追従のプレイヤーのセンターとの差
        public float centerCameraAdd
        {
            get;
            private set;
        }
        // スケール計算用
        public short defW
        {
            get;
            private set;
        }
        // スケール計算用
        public short defBottom
        {
            get;
            private set;
        }
        // 配置する人の数
        public short npcNum
        {
            get;
            private set;
        }
    }
}
