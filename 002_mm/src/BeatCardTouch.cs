/*
 * Captures one pointer sample per Update while IsEnable is true and answers hit-test queries
 * against it. The sample comes from the last active touch, or from mouse button 0 when there are
 * no touches. It is stored as an immutable InputData whose point has gone through
 * Camera.main.ScreenToWorldPoint and CalcCamera.GlobalToScreen. The query members all read that
 * stored sample, so Update must have run with IsEnable set before any of them is called. While
 * IsEnable is false, the last sample is kept.
 */
using UnityEngine;


public class BeatCardTouch
{
    private class InputData
    {
        public readonly Vector2 mPoint;
        public readonly TouchPhase mPhase;
        public readonly float mDeltaTime;
        public readonly bool mIsEnable;
        public InputData(Vector3 inPoint, TouchPhase inPhase, float inDeltaTime, bool inIsEnable) 
        {
            inPoint = CalcCamera.GlobalToScreen(Camera.main.ScreenToWorldPoint(inPoint));
            mPoint = inPoint;
            mPhase = inPhase;
            mDeltaTime = inDeltaTime;
            mIsEnable = inIsEnable;
        }

        public override string ToString()
        {
            return "[InputData]\n" +
                 "Type: " + mPhase + "\n" +
                 "Point.x: " + mPoint.x + "\n" +
                 "Point.y: " + mPoint.y + "\n" +
                 "DeltaTime: " + mDeltaTime + "\n" +
                 "IsEnable: " + mIsEnable;

        }
    }
    private InputData mInputData;

    public BeatCardTouch()
    {
    }

    /// <summary>
    /// Static, so shared by every instance: it keeps Time.time of the last mouse press so a release
    /// can report the hold time, e.g. press at 2.00 s and release at 2.35 s gives 0.35.
    /// </summary>
    static float temp_InputDataMouseDeltaTime = 0;

    public void Update()
    {
        if(IsEnable)
        {
            UpdateInputData();
        }
    }

    public bool IsEnable { get; set; }
    public void InputCheck()
    {
        if (mInputData.mIsEnable)
        {
        }
    }
    public bool NowTouched()
    {
        return mInputData.mIsEnable;
    }

    public bool HasTouchedCard(BeatCard[] cards)
    {
        bool b = false;
        // Every card is checked; true if any card contains the point and is selectable.
        foreach(var card in cards)
        {
            if(card.IsExist(mInputData.mPoint))
            {
                if(card.IsSelectable)
                {
                    b = true;
                }
            }
        }
        return b;
    }

    public bool HasAlwaysTouchedCard(BeatCard[] cards)
    {
        bool b = false;
        // Same as HasTouchedCard but ignores IsSelectable.
        foreach(var card in cards)
        {
            if(card.IsExist(mInputData.mPoint))
            {
                b = true;
            }
        }
        return b;
    }

    public bool IsBegan
    {
        // Only the phase is checked; a frame with no input stores Began with mIsEnable false, so
        // this can be true while NowTouched is false.
        get{ return mInputData.mPhase == TouchPhase.Began; }
    }

    public SpecialBattleCard GetTouchedCard(SpecialBattleCard[] cards)
    {
        SpecialBattleCard touchedCard = null;
        // If several cards contain the point, the last match in array order is returned; null if
        // none does.
        foreach(var card in cards)
        {
            if(card.IsExist(mInputData.mPoint))
            {
                touchedCard = card;
            }
        }

        return touchedCard;
    }

    public Vector2 getTouchPositionForCardGame()
    {
        // Shifts the point by SpecialBattleDraw.GetOffsetCenter(); getSimplePosition returns it
        // unshifted.
        Vector2 returnVec = mInputData.mPoint - SpecialBattleDraw.GetOffsetCenter();
        return returnVec;
    }

    public Vector2 getSimplePosition()
    {
        return mInputData.mPoint;
    }
    private void UpdateInputData()
    {
        // Defaults describe a frame with no input: phase Began, zero point and delta, not enabled.
        TouchPhase phase = TouchPhase.Began;
        Vector3 touchPoint = Vector3.zero;
        float deltaTime = 0;
        bool isEnable = false;
        //タッチされているか
        if (Input.touchCount > 0)
        {
            // With several touches, only the highest-index one is used.
            Touch touch = Input.GetTouch(Input.touchCount - 1);
            touchPoint = touch.position;
            phase = touch.phase;
            deltaTime = touch.deltaTime;
            isEnable = true;
        }
        else
        {
            // The mouse position is stored even when no button is involved, but mIsEnable then
            // stays false; a held button gives Moved with delta 0.
            touchPoint = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                phase = TouchPhase.Began;
                isEnable = true;
                temp_InputDataMouseDeltaTime = Time.time;
                deltaTime = 0;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                phase = TouchPhase.Ended;
                isEnable = true;
                deltaTime = Time.time - temp_InputDataMouseDeltaTime;
            }
            else if (Input.GetMouseButton(0))
            {
                phase = TouchPhase.Moved;
                isEnable = true;
            }
        }

        mInputData = new InputData(touchPoint, phase, deltaTime, isEnable);
    }
}
