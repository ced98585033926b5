/*
 * Singleton model of a travelling sine wave that the dealers use as the track cards move along,
 * plus fixed x positions for enemy-card slots. getYPos maps an x to the wave height and
 * TableUpdate shifts the wave by waveSpeed per second. cEnemyCardVector pairs a slot's x with the
 * current height. The instance is built when the type is first used and reads BattleCamera's draw
 * rect at that moment; that rect's width sets the wave period.
 */
using UnityEngine;

public class BeatTurnTable
{
    const float quadA = -0.001256798f;
    const float quadB = -8.45645e-9f;
    const float quadC = -135.866f;
    const float widthB = 580f;
    const float peakA = -150f;
    const float border = 1070f;

    const float cOffsetHandY = -100;

    private Vector2[] cEnemyCardPos;

    private BeatTurnTable()
    {
        rect = BattleCamera.GetBattleCamera.CameraDrawRect;
        wavePoint = 0;

        aMag = 1f;
        int num = 15;
        float width = 590;
        // 15/2 is integer division, so the spacing is 590/7 ≈ 84.29 and the 15 slots run from -590
        // to +590.
        float widthEach = width / (num/2);
        cEnemyCardPos = new Vector2[num];
        for (int i = 0; i < cEnemyCardPos.Length; i++)
        {
            cEnemyCardPos[i] = new Vector2(-width + widthEach * i, 0);
        }
    }

    private Rect rect;
    private float aMag;

    private float wavePoint;

    public float waveMax = 130;
    public float waveSpeed = 250;
    public float waveTimes = 1;

    float waveBorder = -40;
    private static BeatTurnTable instance = new BeatTurnTable();
    public static BeatTurnTable Instance { get { return instance; } }



    public float aChangeTime
    {
        set
        { }
    }

    public int EnemyCardLength
    {
        get { return cEnemyCardPos.Length; }
    }

    /// <summary>
    /// 基本的に使われるメソッド。
    /// </summary>
    public float getYPos(float x)
    {
        // Heights range from waveBorder - waveMax to waveBorder + waveMax, -170 to 90 with the
        // defaults, and waveTimes full periods fit in rect.width.
        return waveMax * Mathf.Sin(Mathf.PI * 2 * (x - wavePoint - rect.width / 2) / rect.width * waveTimes) + waveBorder;
    }

    private float getaveYPos(float x, float y)
    {
        if(x > wavePoint)
        {
            return y;
        }
        float yTable = waveMax * Mathf.Sin(Mathf.PI * 2 * (x - wavePoint) / rect.width * waveTimes) + waveBorder;
        float yVec = yTable + y;

        if (   (yTable < 0 && yVec < yTable) 
            || (yTable > 0 && yVec > yTable))
        {
            yVec = yTable;
        }
        
        return yTable;
    }
    


    public float getnitYpos(float x)
    {
        return 
            -quadA * aMag * (x + quadB) * (x + quadB) 
            + quadC * aMag;
    }

    public Vector2 cEnemyCardVector(int cardIdx)
    {
        // Only the slot's x is used; y is recomputed so the slot follows the moving wave.
        float x = cEnemyCardPos[cardIdx].x;
        float y = getYPos(x);
        return new Vector2(x, y);
    }

    public void TableUpdate()
    {
        // wavePoint wraps by rect.width; with a whole-number waveTimes that is a whole number of
        // periods, so the curve does not jump.
        wavePoint += waveSpeed * Time.deltaTime;
        if(wavePoint > rect.width)
        {
            wavePoint -= rect.width;
        }
        for(int i = 0; i < cEnemyCardPos.Length; i++)
        {
            float addY = getaveYPos(cEnemyCardPos[i].x, cEnemyCardPos[i].y);
            Vector2 v = new Vector2(cEnemyCardPos[i].x, addY);
            cEnemyCardPos[i] = v;
        }
    }
}
