/*
 * Slides a message panel in from the right with a text sprite riding beside it. Start creates the
 * hidden panel and loads a language-specific text prefab, setting its anchor, character size and
 * spacing per language. Either Entry overload sets the text, works out a vertical text offset from
 * the language and line count, places both at x 960 and enters MOVE. In MOVE, Update steers the
 * panel's x toward 198 with SMOOTH_cnt2 and keeps the text at a fixed offset from it. Leave hides
 * both and Term destroys them.
 */
using UnityEngine;

public class EventGetMess : MonoBehaviour
{
	/// <summary>
	/// cTextYOffset is the text offset for four or more lines, and cTextOneLineOffset is taken off
	/// it for each line fewer.
	/// </summary>
	private const float cTextYOffset = 180.0f;
	private const float cTextOneLineOffset = 20.0f;

	/// <summary>
	/// These two values sit at the top of the ushort range; the Mess overload of Entry reads them
	/// only to choose the alignment.
	/// </summary>
	public enum Mess : int
	{
		Left   = ushort.MaxValue,//ちょっと強引！
		Center = ushort.MaxValue-1,//ちょっと強引！
	}

	enum ESTATE
	{
		WAIT,
		MOVE,
		SHOW
	}

	private PackedSprite mSprite;
	private int mCnt;
	private string mStr;

	/// <summary>
	/// mPos is the panel's current field position and mDst its target; only x changes, because
	/// Entry sets both y values equal.
	/// </summary>
	private Vector2 mPos;
	private Vector2 mDst;

	private ESTATE mState;

	private SpriteText mTextSprite;
	
	private float mYOffset;

	//プロパティ
	private static EventGetMess mEventGetMess = null;
	public static EventGetMess instance
	{
		get
		{
			return mEventGetMess;
		}
	}

	void Awake()
	{
		//プロパティの設定
		mEventGetMess = this;
	}

	public void Term()
	{
		if(mSprite != null)
		{
			Destroy(mSprite.gameObject);
			mSprite = null;
		}

		if(mTextSprite != null)
		{
			Destroy(mTextSprite.gameObject);
			mTextSprite = null;
		}

		mState = ESTATE.WAIT;
	}

	void Start()
	{
		mSprite =  PackedSprite.Instantiate(PackedSprite.LoadFromResource( "Prefabs/UI/UI_Field/Fld_Which" ), Vector3.zero, Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;	//カメラの割り出し先を設定
		mSprite.Hide(true);
		mSprite.SetAnchor( SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT );
		mSprite.PlayAnim(18);

		string resoucePath = "Prefabs/Event/Mess";

		// English loads the prefab path ending in "_E" and gets a middle-left anchor with smaller
		// characters; other languages use upper-left.
		if( Global.LanguageType == Global.eLanguageType.EN )
		{
			resoucePath	+= "_E";	//	ローマ字	（	ローマ字のみ	）
		}
		GameObject go =  GameObject.Instantiate(Resources.Load( resoucePath ), Vector3.zero, Quaternion.identity) as GameObject;
		mTextSprite = go.GetComponent("SpriteText") as SpriteText;
		mTextSprite.CalcCamera = CalcCamera.GetCamera;	//カメラの割り出し先を設定
		mTextSprite.Hide(true);

		if( Global.LanguageType == Global.eLanguageType.EN )
		{
			mTextSprite.SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
			mTextSprite.SetCharacterSize(50);
			mTextSprite.SetLineSpacing(0.85f);
			
			float pY = EventCamera.instance.cameraObject.orthographicSize;
			Rect viewSize = EventCamera.instance.cameraObject.pixelRect;
			float aspect = viewSize.height * pY / viewSize.width;
			
			// This is the same aspect test the other get classes use: below 360, English text may
			// wrap at 1050 instead of 940.
			if(aspect < 360.0f)
			{
				mTextSprite.maxWidth = 1050;
			}
			else
			{
				mTextSprite.maxWidth = 940;
			}
		}
		else
		{
			mTextSprite.SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
			mTextSprite.SetCharacterSize(64);
			mTextSprite.SetLineSpacing(0.72f);
		}

		mPos = new Vector2(0,0);
		mDst = new Vector2(0,0);

		mYOffset = 0.0f;

		mState = ESTATE.WAIT;
	}

	void Update()
	{
		switch(mState)
		{
		case ESTATE.WAIT:
			break;

		case ESTATE.MOVE:
			// Each frame SMOOTH_cnt2 receives the current x, the target x and mCnt, and the text
			// is placed from the new panel position.
			if(mCnt != 0)
			{
				mPos.x = EventUtility.SMOOTH_cnt2(mPos.x,mDst.x,mCnt);
				mSprite.transform.position     = EventUtility.FieldToWorldPos(mPos,-30);
				
				Vector2 mess = mPos;
				mess.x += 45.0f;//テキストスプライトの表示位置を一番左固定に変更したので

				// The text's y is shifted from the panel's by mYOffset, which Entry derives from
				// language and line count.
				mess.y -= mYOffset;
				mTextSprite.transform.position = EventUtility.FieldToWorldPos(mess,-35);
			}
			else
			{
				mState = ESTATE.SHOW;
			}
			break;
			
		case ESTATE.SHOW:
			break;
		}
	}
	
	public void Entry(string inMess1,string inMess2)
	{
		float pY = EventCamera.instance.cameraObject.orthographicSize;
		Rect viewSize = EventCamera.instance.cameraObject.pixelRect;
		float aspect = viewSize.height * pY / viewSize.width;
		// For example, an aspect of 360 puts the panel at y = 360*2 - 48 = 672.
		aspect = aspect * 2.0f - 48.0f;

		mPos.y = aspect;
		mDst.y = aspect;

		string temp = UITextControl.Sprintf(inMess1,inMess2);
		if( Global.LanguageType == Global.eLanguageType.EN )
		{
			mYOffset = 100;//ローマ字のみはこの値
		}
		else
		{
			// A single line (no '\n') gives 4 - 1 = 3, so mYOffset = 180 - 20*3 = 120; four or
			// more lines give the full 180.
			string[] lines = temp.Split('\n');//改行区切りの行数取得するため
			int lineCount = lines.Length;
			if (lineCount > 4)//ほんとは1だけど、それじゃあ上に画面外はみ出す場合あるから
			{
				lineCount = 4;
			}

			lineCount = 4 - lineCount;
			mYOffset = cTextYOffset - cTextOneLineOffset * lineCount;
		}
		mTextSprite.Text = temp;
		
		mCnt   = 20;
		mSprite.Hide(false);
		mSprite.PlayAnim(18);
		
		mTextSprite.Hide(false);

		if( Global.LanguageType == Global.eLanguageType.EN )
		{
			mTextSprite.SetAlignment( SpriteText.Alignment_Type.Left );
		}
		else
		{
			mTextSprite.SetAlignment( SpriteText.Alignment_Type.Center );
		}

		// The panel starts at x 960 and is steered toward 198. This overload draws the text 45
		// units along x from it, and the Mess overload uses 60.
		mDst.x = 198;
		mPos.x = 960;
		mSprite.transform.position     = EventUtility.FieldToWorldPos(mPos,-30);

		Vector2 mess = mPos;
		mess.x += 45.0f;//テキストスプライトの表示位置を一番左固定に変更したので
		mess.y -= mYOffset;
		mTextSprite.transform.position = EventUtility.FieldToWorldPos(mess,-35);
		
		mState = ESTATE.MOVE;
	}
	
	public void Entry(string inMess1,Mess inMess2)
	{
		float pY = EventCamera.instance.cameraObject.orthographicSize;
		Rect viewSize = EventCamera.instance.cameraObject.pixelRect;
		float aspect = viewSize.height * pY / viewSize.width;
		aspect = aspect * 2.0f - 48.0f;
		
		mPos.y = aspect;
		mDst.y = aspect;

		if( Global.LanguageType == Global.eLanguageType.EN )
		{
			mYOffset = 100;//ローマ字のみはこの値
		}
		else
		{
			string[] lines = inMess1.Split('\n');//改行区切りの行数取得するため
			int lineCount = lines.Length;
			if (lineCount > 4)//ほんとは1だけど、それじゃあ上に画面外はみ出す場合あるから
			{
				lineCount = 4;
			}

			lineCount = 4 - lineCount;
			mYOffset = cTextYOffset - cTextOneLineOffset * lineCount;
		}

		// inMess1 must be non-empty because its first character is read. Text starting with '[' is
		// taken to carry its own tag and kept as is; any other text gets the colour tag prefixed.
		if (inMess1[0] != '[')
		{
			mTextSprite.Text = "[#000000]" + inMess1;//黒
		}
		else
		{
			mTextSprite.Text = inMess1;//タグがすでに着いているから何もしないほうがいい
		}
		
		mCnt   = 20;
		mSprite.Hide(false);
		mSprite.PlayAnim(18);
		
		mTextSprite.Hide(false);

		// English is always left-aligned. Otherwise only Mess.Left gives left alignment, and any
		// other value, Center included, centres the text.
		if( Global.LanguageType == Global.eLanguageType.EN )
		{
			mTextSprite.SetAlignment( SpriteText.Alignment_Type.Left );
		}
		else if(inMess2 == Mess.Left)
		{
			mTextSprite.SetAlignment( SpriteText.Alignment_Type.Left );
		}
		else
		{
			mTextSprite.SetAlignment( SpriteText.Alignment_Type.Center );
		}

		mDst.x = 198;
		mPos.x = 960;
		mSprite.transform.position     = EventUtility.FieldToWorldPos(mPos,-30);

		Vector2 mess = mPos;
		mess.x += 60.0f;//テキストスプライトの表示位置を一番左固定に変更したので
		
		mess.y -= mYOffset;
		mTextSprite.transform.position = EventUtility.FieldToWorldPos(mess,-35);
		
		mState = ESTATE.MOVE;
	}

	public void Leave()
	{
		// Both sprites are only hidden, so the next Entry reuses them.
		mSprite.Hide(true);
		mTextSprite.Hide(true);

		mState = ESTATE.WAIT;
	}
}
