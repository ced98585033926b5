/*
 * Holds per-turn settings for the card game in one shared instance: reveal timings, side card
 * positions and how many marks are used, each looked up by the current turn minus one. The caller
 * sets the turn with setCurrentTurn, which must be 1 to 10, before reading anything. Positions can
 * also be read in order through resetIndex, hasNext and next, with optional random jitter.
 */
using UnityEngine;

public class ShikiTurnTable
{
    /// <summary>
    /// Attack, sustain and release durations handed to each side card's reveal setup.
    /// </summary>
    public struct turnClayvoyant
    {
        public float AttackTime;
        public float SustainTime;
        public float RereaseTime;

        public turnClayvoyant(float inAttackTime, float inSustainTime, float inRereaseTime)
        {
            AttackTime = inAttackTime;
            SustainTime = inSustainTime;
            RereaseTime = inRereaseTime;
        }
    }

    private int mCurrentTurn = 1;

    private ShikiTurnTable()
    {
        // One entry per turn; turn 1 has the longest timings and turns 4 to 10 share the same
        // values.
        cvTable = new turnClayvoyant[10];
        cvTable[0] = new turnClayvoyant(0.2f, 0.25f, 0.2f);
        cvTable[1] = new turnClayvoyant(0.13f, 0.17f, 0.13f);
        cvTable[2] = new turnClayvoyant(0.11f, 0.13f, 0.11f);
        cvTable[3] = new turnClayvoyant(0.09f, 0.11f, 0.09f);
        cvTable[4] = new turnClayvoyant(0.09f, 0.11f, 0.09f);
        cvTable[5] = new turnClayvoyant(0.09f, 0.11f, 0.09f);
        cvTable[6] = new turnClayvoyant(0.09f, 0.11f, 0.09f);
        cvTable[7] = new turnClayvoyant(0.09f, 0.11f, 0.09f);
        cvTable[8] = new turnClayvoyant(0.09f, 0.11f, 0.09f);
        cvTable[9] = new turnClayvoyant(0.09f, 0.11f, 0.09f);
    }

    public float getAttackTime()
    {
        return cvTable[mCurrentTurn - 1].AttackTime;
    }
    public float getSustainTime()
    {
        return cvTable[mCurrentTurn - 1].SustainTime;
    }

    public float getReleaseTime()
    {
        return cvTable[mCurrentTurn - 1].RereaseTime;
    }


    /// <summary>
    /// Turn 1 has 4 cards, turn 2 has 5, and turns 3 to 10 share the same 6 positions, which makes
    /// getMaxCardsLength 6.
    /// </summary>
    private static readonly Vector2[] cSideCardPos_Turn1 = { new Vector2(-340, -100), new Vector2(-230, 180), new Vector2(230, 180), new Vector2(340, -100) };
    private static readonly Vector2[] cSideCardPos_Turn2 = { new Vector2(-340, -70), new Vector2(-210, 120), new Vector2(0, 180), new Vector2(210, 120), new Vector2(340, -70) };

    private static readonly Vector2[] cSideCardPos_Turn3 = { new Vector2(-200, -120), new Vector2(-360, 30), new Vector2(-200, 200), new Vector2(200, 200), new Vector2(360, 30), new Vector2(200, -120) };
    private static readonly Vector2[] cSideCardPos_Turn4 = { new Vector2(-200, -120), new Vector2(-360, 30), new Vector2(-200, 200), new Vector2(200, 200), new Vector2(360, 30), new Vector2(200, -120) };
    private static readonly Vector2[] cSideCardPos_Turn5 = { new Vector2(-200, -120), new Vector2(-360, 30), new Vector2(-200, 200), new Vector2(200, 200), new Vector2(360, 30), new Vector2(200, -120) };
    private static readonly Vector2[] cSideCardPos_Turn6 = { new Vector2(-200, -120), new Vector2(-360, 30), new Vector2(-200, 200), new Vector2(200, 200), new Vector2(360, 30), new Vector2(200, -120) };
    private static readonly Vector2[] cSideCardPos_Turn7 = { new Vector2(-200, -120), new Vector2(-360, 30), new Vector2(-200, 200), new Vector2(200, 200), new Vector2(360, 30), new Vector2(200, -120) };
    private static readonly Vector2[] cSideCardPos_Turn8 = { new Vector2(-200, -120), new Vector2(-360, 30), new Vector2(-200, 200), new Vector2(200, 200), new Vector2(360, 30), new Vector2(200, -120) };
    private static readonly Vector2[] cSideCardPos_Turn9 = { new Vector2(-200, -120), new Vector2(-360, 30), new Vector2(-200, 200), new Vector2(200, 200), new Vector2(360, 30), new Vector2(200, -120) };
    private static readonly Vector2[] cSideCardPos_Turn10 = { new Vector2(-200, -120), new Vector2(-360, 30), new Vector2(-200, 200), new Vector2(200, 200), new Vector2(360, 30), new Vector2(200, -120) };



    private Vector2[][] TurnVectors = { cSideCardPos_Turn1, cSideCardPos_Turn2, cSideCardPos_Turn3, cSideCardPos_Turn4, cSideCardPos_Turn5, cSideCardPos_Turn6, cSideCardPos_Turn7, cSideCardPos_Turn8, cSideCardPos_Turn9, cSideCardPos_Turn10 };

    /// <summary>
    /// Mark count per turn: 2 for turns 1 and 2, 3 from turn 3 on.
    /// </summary>
    private static readonly int[] cMarkQuants = { 2, 2, 3, 3, 3, 3, 3, 3, 3, 3 };

    private const float mXOffset = 1;
    private const float mYOffset = 1;

    /// <summary>
    /// Static initializers run in textual order, so this must stay after the static position arrays
    /// above, which the TurnVectors field initializer reads when the instance is built.
    /// </summary>
    private static ShikiTurnTable instance = new ShikiTurnTable();

    public static ShikiTurnTable getInstance()
    {
        return instance;
    }

    /// <summary>
    /// Matching cards a turn needs, by integer division: 4/2 = 2 in turn 1, 5/2 = 2 in turn 2, 6/3
    /// = 2 from turn 3.
    /// </summary>
    public int CorrectQuant { get { return getCurrentTurnCardsLength() / getCurrentMarkQuants(); } }


    public int MaxTurn
    {
        get
        {
            return TurnVectors.Length;
        }
    }

    public void setCurrentTurn(int inTurnNum)
    {
        mCurrentTurn = inTurnNum;
    }

    /// <summary>
    /// Vector2 is a struct, so jitter changes only the returned copy; with both offsets 1 the shift
    /// is within ±0.5 on each axis.
    /// </summary>
    public Vector2 getSideCardPosition(int cardIndex)
    {
        Vector2 col = TurnVectors[mCurrentTurn - 1][cardIndex];

        if (fluc)
        {
            float xDraw = mXOffset * 0.5f;
            float yDraw = mYOffset * 0.5f;
            col.x += Random.Range(-xDraw, xDraw);
            col.y += Random.Range(-yDraw, yDraw);
        }

        return col;
    }

    private turnClayvoyant[] cvTable;

    private bool fluc;

    private int index;

    public void setIndex(int index)
    {
        this.index = index;
    }

    public void resetIndex()
    {
        index = 0;
    }

    public void setFluc(bool fluc)
    {
        this.fluc = fluc;
    }

    /// <summary>
    /// True while the iterator index is below the current turn's position count.
    /// </summary>
    public bool hasNext()
    {
        Vector2[] col = TurnVectors[mCurrentTurn - 1];
        return col.Length > index;
    }

    public Vector2 next()
    {
        Vector2 col = getSideCardPosition(index);
        index++;
        return col;
    }

    /// <summary>
    /// Largest position count across all turns, used to size the card pool.
    /// </summary>
    public int getMaxCardsLength()
    {
        int col = 0;
        for (int i = 0; i < TurnVectors.Length; i++)
        {
            if (col < TurnVectors[i].Length)
            {
                col = TurnVectors[i].Length;
            }
        }

        return col;
    }

    public int getCurrentTurnCardsLength()
    {
        return TurnVectors[mCurrentTurn - 1].Length;
    }



    public int getCurrentMarkQuants()
    {
        return cMarkQuants[mCurrentTurn - 1];
    }
}
