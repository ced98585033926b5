/*
 * Plays a two-phase flip on one CardGameMagiciansCard. Virtical turns it about the Y axis from 0
 * to 90 degrees while sliding it left by half its width, then swaps its face. Down turns it back
 * from 90 to 0 while sliding it back, and snaps angle and x to their exact start values. Update
 * runs one step and returns true until End is reached.
 */
using UnityEngine;

public class CardGameMagiciansOpen
{
    const float goVirticalSpeed = 500;
    const float downSpeed = 200;
    private CardGameMagiciansCard card;
    private StateFuncs mStateFunc;

    private float goDiffX;
    private float mInitX;

    public CardGameMagiciansOpen(CardGameMagiciansCard inCard)
    {
        card = inCard;

        mStateFunc = new StateFuncs();

        mStateFunc.Add(new StateFuncs.StateFuncBase("Virtical", GoVirtical, GoVirtical_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("Down", Down, Down_Init));
        mStateFunc.Add(new StateFuncs.StateFuncBase("End", End, End_Init));
        mStateFunc.SetState("Virtical");
    }

    public bool Update()
    {
        mStateFunc.Update();
        return mStateFunc.GetStateName() != "End";
    }

    private void GoVirtical_Init()
    {
        goDiffX = 0;
        // mInitX is read once, and both phases move relative to it.
        mInitX = card.getMagicActualPosition().x;
    }
    private void GoVirtical()
    {
        bool b = false;
        goDiffX += Time.deltaTime * goVirticalSpeed;
        if(goDiffX > card.getMagicCardWidth()*0.5f)
        {
            goDiffX = card.getMagicCardWidth() * 0.5f;
            b = true;
        }
        // Angle is tied to distance so turning and sliding finish together; for a 200-wide card,
        // goDiffX 50 gives 45 degrees and the phase lasts 100/500 = 0.2 s.
        float angle = goDiffX/(card.getMagicCardWidth() * 0.5f) * 90;
        card.tranceformMagicEulerAngles(new Vector3(
            0, angle, 0));
        Vector2 position = new Vector2(mInitX - goDiffX, card.getMagicActualPosition().y);
        card.setMagicActualPosition(position);
        if(b)
        {
            // The face swap happens at 90 degrees, with the card edge-on.
            card.changeMagicCardFace();
            mStateFunc.SetState("Down");
        }
    }

    private void Down_Init()
    {
        goDiffX = 0;
    }
    private void Down()
    {
        bool b = false;
        goDiffX += Time.deltaTime * downSpeed;
        if(goDiffX > card.getMagicCardWidth()*0.5f)
        {
            goDiffX = card.getMagicCardWidth() * 0.5f;
            b = true;
        }

        // Covers the same half width at 200 units/s, 2.5 times slower than Virtical; a 200-wide
        // card takes 0.5 s.
        float angle = 90 - goDiffX / (card.getMagicCardWidth() * 0.5f) * 90;
        card.tranceformMagicEulerAngles(new Vector3(
            0, angle, 0));
        card.setMagicActualPosition(
            new Vector2(
            mInitX - card.getMagicCardWidth() * 0.5f + goDiffX, 
            card.getMagicActualPosition().y));
        if(b)
        {
            // The final snap puts the card at exactly 0 degrees and its starting x.
            card.tranceformMagicEulerAngles(new Vector3(
                0, 0, 0));
            card.setMagicActualPosition(
                new Vector2(
                mInitX,
                card.getMagicActualPosition().y));
            mStateFunc.SetState("End");
        }
    }

    private void End_Init()
    {

    }
    private void End()
    {

    }
}
