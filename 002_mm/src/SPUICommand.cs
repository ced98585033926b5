/*
 * Shows a command panel sprite in the upper left with a text label beside it, whose message
 * depends on the command type. Both are created hidden, placed using
 * EventHati.instance.mCalcOfset, then shown. For TEN_YEN the text comes from TOUCH_TEXT using the
 * given text type, and for every other type from SYSTEXT_ using a number derived from the type.
 * TaskFldTouchCommand_SetAnime records a changed message number and sets dstX toward HIDE_X.
 * Destroy frees the panel and the text and can be called more than once.
 */
using System;
using UnityEngine;

public class SPUICommand
{
	private const string cAdress = "Prefabs/UI/SpecialUI/SPUI_Command";
	
	private Vector2 mPosition = new Vector2(8.0f, 8.0f);
	
	private PackedSprite mSprite;
	
	public enum TOUCHCOMMAND_ANM
	{
		STROKE = 0,
		SEARCH,
		TEN_YEN,
		BRUSH,
	};

    private const float HIDE_X = -80.0f;
    private const float MOVE_TIME = 20.0f;

	private TOUCHCOMMAND_ANM mType;
	
	private int mesNum;
	private int nextMesNum;

    private float dstX;

                private SpriteText mTextSprite;
	            private GameObject mTextObject;

                private TOUCH_TEXT.TOUCH_TEXTL mTextType;
	
	public SPUICommand( float zPriority, TOUCHCOMMAND_ANM type, TOUCH_TEXT.TOUCH_TEXTL textType )
	{
        mSprite = null;
		
		mTextType = textType;
		
		mSprite = PackedSprite.Instantiate(
					PackedSprite.LoadFromResource(cAdress),
					Vector3.zero,
					Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
        mSprite.anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
		mSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
        mSprite.Hide(true);
		
		mType = type;
	
		// mPosition is per instance, so the offset is added once, at construction.
		mPosition.y += EventHati.instance.mCalcOfset;
		
		mSprite.transform.position = EventUtility.FieldToWorldPos(mPosition, zPriority);
		
		mSprite.Hide(false);
		
		mesNum = S_anmNum2mesNum((int)type);
		
		nextMesNum = mesNum;
		
		dstX = 0.0f;
		
		// The text prefab depends on whether the language is EN.
		mTextObject = UnityEngine.Object.Instantiate(Resources.Load(Global.LanguageType == Global.eLanguageType.EN ? "Prefabs/Event/Mess_E" : "Prefabs/Event/Mess"), Vector3.zero, Quaternion.identity) as GameObject;
        mTextSprite = mTextObject.GetComponent("SpriteText") as SpriteText;
        mTextSprite.CalcCamera = CalcCamera.GetCamera;

                mTextSprite.Hide(true);

		mTextSprite.SetAnchor(SpriteText.Anchor_Pos.Lower_Left);
		// The message is prefixed with a white colour tag.
		mTextSprite.Text = "[#ffffff]" + getMassage();
		
		// The label sits beside the panel, at a priority 0.01 below it.
		mTextSprite.transform.position = EventUtility.FieldToWorldPos(new Vector2(46.0f, 33.0f + EventHati.instance.mCalcOfset), zPriority - 0.01f);
	
		mTextSprite.Hide(false);
		
		mSprite.PlayAnim("touch_the_world");
	}
	
	private string getMassage()
	{
		if (mType == TOUCHCOMMAND_ANM.TEN_YEN)
		{
            return TOUCH_TEXT.GetMessage((int)mTextType);
        }

		return SYSTEXT_.GetMessage(S_anmNum2mesNum((int)mType));
	}
	
    /// <summary>
    /// Maps 0 (STROKE) to 6, 2 (TEN_YEN) to 8 and 3 (BRUSH) to 9; 1 and any other value give 7.
    /// </summary>
    private int S_anmNum2mesNum(int anmNum)
    {
		if (anmNum == 0)
		{
			return 6;
		}
		
		if (anmNum == 3)
		{
			return 9;
		}
		
        if (anmNum == 2)
        {
            return 8;
        }

        return 7;
    }
	
    /// <summary>
    /// SEARCH and any value not tested here give TOUCH_SERCH.
    /// </summary>
    private SYSTEXT_.SYSTEXT_L S_anmNum2mesType(TOUCHCOMMAND_ANM anmNum)
    {
        if (anmNum == TOUCHCOMMAND_ANM.STROKE)
        {
            return SYSTEXT_.SYSTEXT_L.TOUCH_STROKE;
        }

        if (anmNum == TOUCHCOMMAND_ANM.BRUSH)
        {
            return SYSTEXT_.SYSTEXT_L.TOUCH_BRUSH;
        }

        if (anmNum == TOUCHCOMMAND_ANM.TEN_YEN)
        {
            return SYSTEXT_.SYSTEXT_L.TOUCH_TENYEN;
        }

        return SYSTEXT_.SYSTEXT_L.TOUCH_SERCH;
    }

    public void TaskFldTouchCommand_SetAnime(int anmNum)
    {
		// mesNum is overwritten before the comparison, so it always holds the latest request.
		mesNum = S_anmNum2mesNum(anmNum);
		
		// A request for the number already pending does nothing; e.g. with SEARCH (7) pending, a
		// call with 1 maps to 7 and returns.
		if (nextMesNum == mesNum)
		{
			return;
		}
		
		nextMesNum = mesNum;
		
		// dstX is set only when it is 0, so a change made while it is already HIDE_X leaves it
		// there.
		if (dstX == 0.0f)
		{
			dstX = HIDE_X;
		}
    }
	
	public void Destroy()
	{
		if (mSprite != null)
        {
			mSprite.Hide(true);
			mSprite.Delete();
			GameObject.Destroy(mSprite.gameObject);
            mSprite = null;
        }
		
		if (mTextSprite != null)
        {
			mTextSprite.Hide(true);
			mTextSprite.Delete();
			UnityEngine.Object.Destroy(mTextSprite.gameObject);
            mTextSprite = null;
        }
	}
}
