/*
 * Runs a multi-sprite special effect built from one prefab: a big cat, an overlay animation of it,
 * two characters and two arms, all cloned in the constructor and left hidden. Callers place the
 * group with TranseformPosition and then step through the scene methods in order.
 * ChangeSpriteForScene2 shows the characters, cat and arms, and ChangeSpriteForScene3 records the
 * overlay's scale. Repeated setBigCatEffect calls then walk fileNumArray to swap overlay clips and
 * play sounds, and ChangeSpriteForScene4 hides the overlay again. Screen positions come from the
 * battle camera's draw rect and become world positions through CalcCamera.ScreenToGlobal, each
 * sprite with its own depth.
 */
using UnityEngine;
using System.Collections.Generic;

public class SPEffMegaBigCat
{
	/// <summary>
	/// These depths are the second argument to ScreenToGlobal: 72 for the overlay, 77 for the cat,
	/// 78 for the characters, and 65 for the arms (72 while they shake).
	/// </summary>
	private const float cCatZOffset = 77.0f;				//ネク、志貴のレイヤー判定用
	private const float cCatEffZOffset = 72.0f;			//BigCatのレイヤー判定用
	private const float cCharaZOffset = 78.0f;		//Z座標のオフセット
	private const float cOffsetArmZ = 65.0f;			//腕のZ座標のオフセット
	private const float cCharaGap = 85.0f;			//ネコくんと志貴とBigCatのギャップ
	private const float cArmOffsetY = 790.0f;			//腕の基準Y座標
	private const float cArmGap = 1324.0f;			//腕の左右の基準座標

	/// <summary>
	/// TranseformPosition adds this to the placement point's y before it positions the two
	/// characters.
	/// </summary>
	private float cCharaOffsetY = -350.0f;
	/// <summary>
	/// setBigCatEffect copies this into mEffDiffYForW for 'W' entries; at 0 it equals what every
	/// other entry sets.
	/// </summary>
	private const float yDiffForEffCatW = 0.0f;

	private PackedSprite mBigCatSprite;//BigCatアニメスプライト
	public PackedSprite mEffBigCatStprite;//BigCatアニメスプライト	ゲーム中使用　ゲームストップ時に使用表示
	private PackedSprite mNekuSprite;//ネコくん	
	private PackedSprite mShikiSprite;//志貴
	private PackedSprite[] mCharaSprites;
	private PackedSprite mLeftArmSprite;//左腕
	private PackedSprite mRightArmSprite;//右腕
    private Vector3 mEffCatInitScale;
	/// <summary>
	/// The constructor captures this copy of the camera rect, and the arm and sound positions use
	/// it, while TranseformPosition reads the camera's current rect.
	/// </summary>
	Rect rect = new Rect();
	float width;
	float height;
	Vector2 center;
	/// <summary>
	/// The first setBigCatEffect call clears this, and that call is the only place the overlay is
	/// shown.
	/// </summary>
	bool isFirstAnim = true;

	//セットした座標をopenXGUIAreaに依存しない場所に更新するときに
	//PackedSpriteをこの"mBigCatPosition"に移動するようオーバーライド
	Vector2 mBigCatPosition = new Vector2();

	Vector3 mBigCatInitScale;

	private List<PackedSprite> mSpriteList;


	/// <summary>
	/// One step of the overlay script. name picks the clip suffix after lower-casing, and 'A' keeps
	/// the current clip. num picks the sound: 0 gives none, 1000 a fixed effect, and any other
	/// value a 3D effect placed num/256 of the way across the rect.
	/// </summary>
	public struct LAZER_SCR
	{
		public LAZER_SCR(char inName, int inNum)
		{
			name = inName;
			num = inNum;
		}
		public char name;
		public int num;
	}
	//S:左、from左　u:右、from右　r:上　k:下　J:オクシめりこみ
	//高さ+350

	private LAZER_SCR[] fileNumArray = new LAZER_SCR[]
	{
		//O,Pはオクシ、Qは志貴、Rはネコの目ビーム

		new LAZER_SCR('A', 0),
		new LAZER_SCR('S', 0),//切り替え
		new LAZER_SCR('T', 0),//切り替え
		new LAZER_SCR('V', 0),//切り替え

		new LAZER_SCR('B', 80),
		new LAZER_SCR('C', 250),
		new LAZER_SCR('D', 120),
		new LAZER_SCR('E', 160),
		new LAZER_SCR('F', 30),
		new LAZER_SCR('G', 130),
		new LAZER_SCR('H', 40),
		new LAZER_SCR('I', 250),
		new LAZER_SCR('J', 0),
		new LAZER_SCR('L', 230),

		new LAZER_SCR('C', 250),
		new LAZER_SCR('D', 120),
		new LAZER_SCR('E', 160),
		new LAZER_SCR('F', 30),
		new LAZER_SCR('G', 130),
		new LAZER_SCR('H', 40),
		new LAZER_SCR('I', 250),
		new LAZER_SCR('J', 0),
		new LAZER_SCR('L', 230),

		new LAZER_SCR('A', 0),
		new LAZER_SCR('A', 0),//志貴喋る
		new LAZER_SCR('A', 0),//ネコ喋る
		new LAZER_SCR('A', 0),//志貴喋る
		new LAZER_SCR('S', 0),//切り替え
		new LAZER_SCR('T', 0),//切り替え
		new LAZER_SCR('V', 0),//切り替え
		new LAZER_SCR('W', 0),//志貴
		new LAZER_SCR('M', 1000),//突入じゅーううううううん

		new LAZER_SCR('N', 0),//オクシ
		new LAZER_SCR('M', 0),//攻撃前
		new LAZER_SCR('N', 0),//攻撃前
		new LAZER_SCR('O', 0),//攻撃中
		new LAZER_SCR('P', 0),//攻撃中
		new LAZER_SCR('Q', 0),//ネコくん
		new LAZER_SCR('P', 0),//メガネこー。
		new LAZER_SCR('Q', 0),//ネコくん
		new LAZER_SCR('R', 0),//オクシ
		new LAZER_SCR('Q', 0),//ネコくん
		new LAZER_SCR('R', 0),//オクシ
		new LAZER_SCR('Q', 0),//ネコくん

		new LAZER_SCR('R', 0),//オクシ
		new LAZER_SCR('R', 0),//オクシ
		new LAZER_SCR('Q', 0),//ネコくん
		new LAZER_SCR('R', 0),//オクシ
	};

	public SPEffMegaBigCat()
	{
		rect = BattleCamera.GetBattleCamera.CameraDrawRect;

        // The loaded prefab is instantiated once and every sprite below is cloned from that
        // instance; the instance itself is not kept and is destroyed once cloning is done.
        PackedSprite tCatPack = PackedSprite.LoadFromResource("Prefabs/PartnerBattle/02");
		PackedSprite tInstanceSprite = PackedSprite.Instantiate(tCatPack,
			 Vector3.zero,
			 Quaternion.identity);

		// The slots alias mNekuSprite and mShikiSprite, so the loop in TranseformPosition and Hide
		// reaches the same objects.
		mCharaSprites = new PackedSprite[2];
        mBigCatSprite = CloningSprite(tInstanceSprite);
        mEffBigCatStprite = CloningSprite(tInstanceSprite);
        mCharaSprites[0] = mNekuSprite = CloningSprite(tInstanceSprite);
        mCharaSprites[1] = mShikiSprite = CloningSprite(tInstanceSprite);
        mRightArmSprite = CloningSprite(tInstanceSprite);
        mLeftArmSprite = CloningSprite(tInstanceSprite);
		GameObject.Destroy(tInstanceSprite.gameObject);

		mRightArmSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_RIGHT);
		mLeftArmSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.BOTTOM_LEFT);

		mNekuSprite.PlayAnim("02_rg_0_pc0_r");
		mShikiSprite.PlayAnim("02_rg_0_pc0_u");
		mBigCatSprite.PlayAnim("02_rg_0_2");
		// Entry 0 is 'A', so the overlay starts on "02_rg_1_2a" but stays hidden.
		mEffBigCatStprite.PlayAnim("02_rg_1_2" + char.ToLower(fileNumArray[0].name));
		mEffBigCatStprite.Hide(true);
		
		mSpriteList = new List<PackedSprite>();

		mSpriteList.Add(mNekuSprite);
		mSpriteList.Add(mShikiSprite);
		mSpriteList.Add(mBigCatSprite);
		mSpriteList.Add(mEffBigCatStprite);
		mSpriteList.Add(mLeftArmSprite);
		mSpriteList.Add(mRightArmSprite);

		// The cat, overlay and arms draw at 2.1 times while the characters keep the prefab scale;
		// ChangeSpriteForScene3 later reads the overlay's value back as its base.
		float cScale = 2.1f;
		mBigCatSprite.transform.localScale = new Vector3(cScale, cScale, 1.0f);
		mEffBigCatStprite.transform.localScale = new Vector3(cScale, cScale, 1.0f);
		mLeftArmSprite.transform.localScale = new Vector3(cScale, cScale, 1.0f);
		mRightArmSprite.transform.localScale = new Vector3(cScale, cScale, 1.0f);

		width = rect.xMax - rect.xMin;
		height = rect.yMax - rect.yMin;
		// This is the middle of the cached rect; for example, xMin 0, width 1920, yMax 1080 and
		// height 1080 give (960, 540). Only ChangeSpriteForScene2 uses it, and only its y.
		center = new Vector2(rect.xMin + (width * 0.5f), rect.yMax - (height * 0.5f));
	}

	//座標をセットする
	public void TranseformPosition(Vector2 inPosition)
	{
		mBigCatPosition = BattleCamera.GetBattleCamera.CameraDrawRect.center + inPosition;
		// With a rect centred at (960, 540) and inPosition (0, 0), the characters start from (960,
		// 190).
		Vector2 charPosition = new Vector2(mBigCatPosition.x, mBigCatPosition.y + cCharaOffsetY);
		// This runs after charPosition is taken, so the 540 shift moves only the cat and overlay,
		// here to (960, 0).
		mBigCatPosition.y -= 540.0f;
		// The positions set here are replaced just below, where each character moves 85 to its own
		// side.
		for (int i = 0; i < mCharaSprites.Length; i++)
		{
			mCharaSprites[i].name = "effBig[" + i + "]";

			mCharaSprites[i].transform.position = CalcCamera.ScreenToGlobal(charPosition, cCharaZOffset);
		}

		// Shiki goes 85 right and Neko 85 left of charPosition, so x is 1045 and 875 in the
		// example.
		mShikiSprite.transform.position  = CalcCamera.ScreenToGlobal(new Vector2(charPosition.x + cCharaGap, charPosition.y), cCharaZOffset);
		mNekuSprite.transform.position  = CalcCamera.ScreenToGlobal(new Vector2(charPosition.x - cCharaGap, charPosition.y), cCharaZOffset);
		mBigCatSprite.transform.position = CalcCamera.ScreenToGlobal(mBigCatPosition, cCatZOffset);
		if(mEffBigCatStprite	!= null)
		{
			mEffBigCatStprite.transform.position = CalcCamera.ScreenToGlobal(mBigCatPosition, cCatEffZOffset);
		}
	}

	//クローン
	private PackedSprite CloningSprite(PackedSprite inSprite)
	{
		PackedSprite mapSprite = PackedSprite.Instantiate(inSprite);
		mapSprite.CalcCamera = CalcCamera.GetCamera;
		mapSprite.pixelPerfect = true;
		mapSprite.autoResize = true;
		// Every clone starts hidden, and only the scene methods or setBigCatEffect show it.
		mapSprite.Hide(true);

		return mapSprite;
	}

	/* =================================================================================
		隠れるかどうか
	================================================================================= */
	public void Hide(bool b)
	{
		// This affects only the characters and cat; the overlay and arms keep their visibility.
		for (int i = 0; i < mCharaSprites.Length; i++)
		{
			mCharaSprites[i].Hide(b);
		}
		mBigCatSprite.Hide(b);
	}

	/* =================================================================================
		演出開始時の1回だけ
	================================================================================= */
	public void ChangeSpriteForScene2()
	{
		mNekuSprite.PlayAnim("02_rg_1_pc0_u_0");
		mShikiSprite.PlayAnim("02_rg_1_pc0_r_0");
		mBigCatSprite.PlayAnim("02_rg_1_2a");
		mRightArmSprite.PlayAnim("02_rg_2_or");
		mLeftArmSprite.PlayAnim("02_rg_2_ol");
		// The arms get the base offset at center.y, while the overlay stays hidden.
		setArmOffset(0.0f, center.y);
		
		mNekuSprite.Hide(false);
		mShikiSprite.Hide(false);
		mBigCatSprite.Hide(false);

		mRightArmSprite.Hide(false);
		mLeftArmSprite.Hide(false);
	}

	public void ChangeSpriteForScene3()
	{
		mNekuSprite.PlayAnim("02_rg_1_pc0_u_1");
		mShikiSprite.PlayAnim("02_rg_1_pc0_r_1");
		mEffBigCatStprite.Hide(true);
		// This is the base setBigCatEffect doubles. Until it runs the field holds Vector3.zero, so
		// it must come before any setBigCatEffect call that reaches a non-'A' entry. With the
		// constructor's 2.1 the overlay ends at 4.2.
		mEffCatInitScale = mEffBigCatStprite.transform.localScale;
	}

	public void setArmOffset(float armOffset, float screenPosY)
	{
		// The left hand mirrors the right at -(662 + armOffset), and both sit at screenPosY + 395;
		// for example, armOffset 20 gives 682 and -682. The stored values are relative, and
		// rect.center is added when placing.
		mRightHandPosition = new Vector2(662.0f + armOffset, screenPosY + 395.0f);
		mLeftHandPosition = new Vector2(-662.0f - armOffset, screenPosY + 395.0f);
		mRightArmSprite.transform.position = CalcCamera.ScreenToGlobal(mRightHandPosition + rect.center, cOffsetArmZ);
		mLeftArmSprite.transform.position = CalcCamera.ScreenToGlobal(mLeftHandPosition + rect.center, cOffsetArmZ);
	}

	/// <summary>
	/// This is the base HandBureUpdate shakes around.
	/// </summary>
	Vector2 mRightHandPosition;	//場所を留める為にメンバー変数として保持
	Vector2 mLeftHandPosition;	//場所を留める為にメンバー変数として保持
	Vector3 memoryEffVec;		//場所を留める為にメンバー変数として保持

	public float mEffDiffYForW = 0.0f;

	public void HandBureUpdate(Vector2 inBureVec)
	{
		// Each call adds the shake vector to the stored base, so offsets don't build up; the depth
		// here is 72, not the 65 that setArmOffset uses.
		mRightArmSprite.transform.position = CalcCamera.ScreenToGlobal(
			mRightHandPosition + inBureVec + rect.center, cCatEffZOffset);
		mLeftArmSprite.transform.position = CalcCamera.ScreenToGlobal(
			mLeftHandPosition + inBureVec + rect.center, cCatEffZOffset);
	}

	public int getLaserMax()
	{
		// The script has 48 entries, so setBigCatEffect accepts steps 0 to 47.
		return fileNumArray.Length;
	}

	public void setBigCatEffect(int num)
	{
		//BigCatのアニメーションを変更
		if(num < fileNumArray.Length)
		{
			if(fileNumArray[num].name != 'A')
			{
				
				// For example, 'M' plays "02_rg_1_2m".
				char tStr = char.ToLower(fileNumArray[num].name);
				string tName = "02_rg_1_2"+tStr;
				mEffBigCatStprite.PlayAnim(tName);
				if(fileNumArray[num].name == 'W')
				{
					mEffDiffYForW = yDiffForEffCatW;
				}
				else
				{
					mEffDiffYForW = 0.0f;
				}

                // Each call sets this from the Scene3 base, so repeat calls hold it at twice that
                // base instead of growing it.
                mEffBigCatStprite.transform.localScale = new Vector3(
					mEffCatInitScale.x * 2.0f,
					mEffCatInitScale.y * 2.0f,
					mEffCatInitScale.z * 2.0f);
			}
			//音再生
			switch(fileNumArray[num].num)
			{
				case 0:
				break;
				case 1000:
				SoundManager.PlaySE(SoundManager.eSELabel.SE_girl_SP_Lv3_03);
				break;
				default:
				{
					Vector3 playPosition;
					// x lies num/256 of the rect's width from its left edge; with xMin 0 and width
					// 1920, 'C' at 250 lands at 1875.
					playPosition = CalcCamera.ScreenToGlobal(new Vector2(rect.xMin + fileNumArray[num].num * rect.width / 256, rect.center.y), cCatZOffset);
					SoundManager.PlaySE3D(
						SoundManager.eSELabel.SE_girl_SP_Lv3_02,
						playPosition);
				}
				break;
			}
		}

		//初回にスプライトを表示する
		if(isFirstAnim)
		{
			mEffBigCatStprite.Hide(false);
			isFirstAnim = false;
		}
	}

	public void ChangeSpriteForScene4()
	{
		mBigCatSprite.PlayAnim("02_rg_1_2a");
		mNekuSprite.PlayAnim("02_rg_2_pc0_u");
		mShikiSprite.PlayAnim("02_rg_2_pc0_r");
		// The overlay hides again while the cat returns to its own "02_rg_1_2a" clip.
		mEffBigCatStprite.Hide(true);
	}

	public void Destroy()
	{
		// For each sprite, Delete runs before its GameObject is destroyed, and the field is nulled
		// afterwards.
		if (mBigCatSprite != null)
		{
			mBigCatSprite.Delete();
			GameObject.Destroy(mBigCatSprite.gameObject);
			mBigCatSprite = null;
		}

		if (mEffBigCatStprite != null)
		{
			mEffBigCatStprite.Delete();
			GameObject.Destroy(mEffBigCatStprite.gameObject);
			mEffBigCatStprite = null;
		}

		if (mNekuSprite != null)
		{
			mNekuSprite.Delete();
			GameObject.Destroy(mNekuSprite.gameObject);
			mNekuSprite = null;
		}

		if (mShikiSprite != null)
		{
			mShikiSprite.Delete();
			GameObject.Destroy(mShikiSprite.gameObject);
			mShikiSprite = null;
		}

		if (mLeftArmSprite != null)
		{
			mLeftArmSprite.Delete();
			GameObject.Destroy(mLeftArmSprite.gameObject);
			mLeftArmSprite = null;
		}

		if (mRightArmSprite != null)
		{
			mRightArmSprite.Delete();
			GameObject.Destroy(mRightArmSprite.gameObject);
			mRightArmSprite = null;
		}

		// This empties the list before dropping it, since it only ever held the six clones
		// destroyed above.
		mSpriteList.RemoveRange(0, mSpriteList.Count);
		mSpriteList = null;
	}
}
