/*
 * Keeps a fixed pool of ten marker sprites that float above field characters and hands out slot
 * indices as handles. Start fills the pool after Awake has published the static instance. Entry
 * takes the first free slot, places its sprite in world space and plays the animation for the
 * requested kind, and Leave hides the sprite and frees the slot. Scan mode is a shared flag:
 * switching it hides or shows every slot in use, and new entries read it so that they start hidden
 * while it is on.
 */
using UnityEngine;

//フィールドでのNPC上のアイコン（！？）
public class FieldTalkIcon : MonoBehaviour
{
	private const int cTalkIconMax = 10;
	/// <summary>
	/// This offset is added to the kind's enum value to get the sprite's animation index; KEYWORD
	/// (2) plays animation 17.
	/// </summary>
	private const int cStartIdx = 15;
	private bool mIsScanMode;

	//--------

	//アイコンの種類
	public enum	TALKICON_ANM
	{
		TALK,			//！（通常）
		TALK_SCAN,		//！（スキャン中）
		KEYWORD,		//？（通常）
		KEYWORD_SCAN,	//？（スキャン中）
		ICON,			//地図アイコン
		THIS,			//自分のアイコン
	};
	
	//--------

	public TalkIcon[] mTalkIconList = new TalkIcon[cTalkIconMax];

	//--------
	
	public class TalkIcon
	{
		public PackedSprite mSprite;
		public Vector2 mPos;
		public float mAddY;
		public TALKICON_ANM mAnm;
		public int mState;	//0:未使用, 1:使用中

		public TalkIcon()
		{
			mSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource( "Prefabs/UI/UI_Field/UI_Field" ), Vector3.zero, Quaternion.identity );
			mSprite.CalcCamera = CalcCamera.GetCamera;
			mSprite.Hide( true );
			mPos = Vector2.zero;
			mState = 0;
		}

		public void Term()
		{
			if( mSprite != null )
			{
				GameObject.Destroy( mSprite.gameObject );
				mSprite = null;
			}
		}

		/// <summary>
		/// Reads FieldTalkIcon.instance and FieldScan.instance, so both components must have run
		/// Awake before any icon is entered.
		/// </summary>
		public void Entry( Vector2 inPos, float inAddY, TALKICON_ANM inAnm )
		{
			mSprite.Hide( FieldTalkIcon.instance.IsScanMode() );

			mAnm = inAnm;
			mSprite.PlayAnim( cStartIdx + (int)mAnm );
			

			// The height offset is added before the draw priority is taken, so the priority
			// follows the raised position.
			inPos.y += inAddY;
			Vector3 pos = FieldManager.FieldToWorldPos( inPos, FieldPri.GetPriority( inPos.y ) );

			// The z shift is -45 on MAP_0023_BEAT and -20 on every other map.
			if( Global.GetFieldParam().FldMap == FieldMap_Common.MAP_0023_BEAT )
			{
				pos.z += -45.0f;
			}
			else
			{
				pos.z += -20.0f;
			}

			mSprite.transform.position = pos;
			if( FieldScan.instance.IsReady() == true )
			{
				SoundManager.PlaySE( SoundManager.eSELabel.SE_dialog_sign );
			}
			mState = 1;
		}

		public void Leave()
		{
			if( mSprite != null )
			{
				mSprite.Hide( true );
				mState = 0;
			}
		}
		
		//スキャン中ﾃﾞｰﾀに変更
		public void SetScanAnm()
		{
			if( mAnm == TALKICON_ANM.TALK )
			{
				mAnm = TALKICON_ANM.TALK_SCAN;
				mSprite.PlayAnim( cStartIdx + (int)mAnm );
			}
			else if( mAnm == TALKICON_ANM.KEYWORD )
			{
				mAnm = TALKICON_ANM.KEYWORD_SCAN;
				mSprite.PlayAnim( cStartIdx + (int)mAnm );
			}
		}
		
		//通常データに変更
		public void SetNormalAnm()
		{
			if( mAnm == TALKICON_ANM.TALK_SCAN )
			{
				mAnm = TALKICON_ANM.TALK;
				mSprite.PlayAnim( cStartIdx + (int)mAnm );
			}
			else if( mAnm == TALKICON_ANM.KEYWORD_SCAN )
			{
				mAnm = TALKICON_ANM.KEYWORD;
				mSprite.PlayAnim( cStartIdx + (int)mAnm );
			}
		}
		
		public void SetScanColor( bool inScan )
		{
			if( inScan == true )
			{
				mSprite.SetColor( FieldHuman.cScanColor );
			}
			else
			{
				mSprite.SetColor( Color.white );
			}
		}
		
		public void ScanMode( bool inScanMode )
		{
			// Free slots are skipped, so a scan toggle never shows a sprite that holds no entry.
			if( mState == 0 )
			{
				return;
			}
			mSprite.Hide( inScanMode );
			if(inScanMode == false)
			{
				// Leaving scan mode replays the slot's current animation as the sprite is shown
				// again.
				mSprite.PlayAnim( cStartIdx + (int)mAnm );
			}
		}
	}

	//--------

	private static FieldTalkIcon mFieldTalkIcon = null;
	public static FieldTalkIcon instance
	{
		get
		{
			return mFieldTalkIcon;
		}
	}

	public void Term()
	{
		for( int i = 0; i < cTalkIconMax; ++i )
		{
			if( mTalkIconList[i] != null )
			{
				mTalkIconList[i].Term();
			}
		}
	}

	void Awake()
	{
		mFieldTalkIcon = this;
	}

    void Start()
    {
		mIsScanMode = false;
		for( int i = 0; i < cTalkIconMax; ++i )
		{
			mTalkIconList[i] = new TalkIcon();
		}
    }

    void Update()
    {
		
    }

	//何も使われていな場所を登録
	//返り値：登録した場所（それ以外は-1）
	public int Entry( Vector2	inPos, float inAdd, TALKICON_ANM	inAnm )
	{
		// Returns the first free slot. When all ten are in use, nothing is placed and -1 comes
		// back; that value must not be passed to Leave or SetNormalAnm.
		for( int i = 0; i < cTalkIconMax; ++i )
		{
			if( mTalkIconList[i].mState == 0 )
			{
				mTalkIconList[i].Entry( inPos, inAdd, inAnm );
				return i;
			}	
		}
		
		return -1;
	}

	//登録解除
	public void Leave( int inID )
	{
		// inID must be 0..9, and the slot is freed only if its sprite still exists.
		mTalkIconList[inID].Leave();
	}
	
	//スキャンアニメに変更
	public void SetScanAnm( int inID )
	{
	//使われていない（リークするため）
	}

	//通常アニメに変更
	public void SetNormalAnm( int inID )
	{
		mTalkIconList[inID].SetNormalAnm();
	}

	//２０２０は、フキダシが白くなるのではなく、吹き出しから人が出てくる
	//スキャン制ﾌﾗｸﾞによって色を変更
	public void SetScanColor( int inID, bool inIsScan )
	{
	}
	
	//全解除
	public void LeaveAll()
	{
		for( int i = 0; i < cTalkIconMax; ++i )
		{
			Leave( i );
		}
	}
	
	public void ScanMode( bool inScanMode )
	{
		for( int i = 0; i < cTalkIconMax; ++i )
		{
			mTalkIconList[i].ScanMode( inScanMode );
		}
		// The flag is stored after the loop, so every later Entry starts hidden while scan mode is
		// on.
		mIsScanMode = inScanMode;
	}

	public bool IsScanMode()
	{
		return mIsScanMode;
	}
}
