/*
 * Shows scan speech bubbles over field positions from a pool of 64 pre-built slots, and opens an
 * enlarged detail window when one is tapped. Entry resets the bubble count and sets state 1. The
 * two TaskFldScanFukidasi_PutFukidasi overloads then fill slots in index order, and Leave hides
 * everything and returns to state 0. Each frame, Update first runs Update_Move, where state 1
 * waits for a touch, 2 zooms the window in, 3 holds the detail and 4 zooms back out to 1; it then
 * makes each placed bubble bob. Start must run before the other methods, because it creates the
 * slots, the shared window and text sprites and the four pooled wide-text objects.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class FieldScanFukidasi : MonoBehaviour
{
	// -----------------------------------------------------
	// シングルトン定義

	// 吹き出しオブジェクト最大数
	private const int	FUKIDASI_MAX = 64;
	
	// 吹き出しデフォルト長さ
	private const int	cWideObjectWidth = 280;
	/// <summary>
	/// Start sizes each pooled wide-text area to cWideObjectWidth + 45 by this height, which is 325
	/// by 128.
	/// </summary>
	private const int	cWideObjectHeight = 128;

	// 吹き出し・表示アニメーション番号
	private const int   ANM_FUKIDASI_IDX = 53;
	/// <summary>
	/// Bubble animations run from 53 to 53 + 7 - 1 = 59, chosen by text length. A length of 3 or
	/// less gives 53, and a length of 5 gives 53 + (5 - 3) = 55. Any length of 9 or more gives 59.
	/// </summary>
	private const int   ANM_FUKIDASI_NUM = 7;

	// 最大サイズWideオブジェクト個数
	private const int WIDEOBJECT_NUM = 4;

	// 吹き出しデータ
	public class ScanFukidasi
	{
		/// <summary>
		/// Each slot creates its own bubble sprite and text object once, in its constructor. The
		/// put methods only reposition and re-animate them, and Term destroys them.
		/// </summary>
		public PackedSprite	mSprite;
		public SpriteText	mTextSprite;
		public Vector2		mPos;
		/// <summary>
		/// The value -100 marks a slot whose detail is the literal string in mDetailStr. Any other
		/// value is a message id, passed to SCAN_.GetMessage and FieldScan.Seq_Fld_SetDetailScan
		/// when the bubble is tapped.
		/// </summary>
		public int			mDetail;
		/// <summary>
		/// Message id for the bubble text. A value of 65536 or more shows a symbol instead, and the
		/// value minus 65536 goes to AddNSymbol. The string overload sets -100.
		/// </summary>
		public int			mWide;
		public int			mState;
		/// <summary>
		/// A group of 162 or more loads the NPC portrait from FieldHuman.cNpcSprite by group. Lower
		/// groups use the table or the single-sprite flag.
		/// </summary>
		public int			mNpcGrp;
		public FieldHuman	mHuman;

		public string		mWideStr;						// Wide・文字列だった場合のみ
		public string		mDetailStr;						// Detilが-100だった場合のみ
		/// <summary>
		/// This object is borrowed from the shared pool of four and is not owned by the slot. Leave
		/// only drops the reference.
		/// </summary>
		public GameObject	mWideObject;
		public Vector2		mWideObjectOffset;				// ワイドスキャン文字表示位置補正用
		public int 			mAng;							// animの上下の角度

		/// <summary>
		/// mTbl and mTblIdx choose the portrait file and its WAIT animation, but only when the
		/// group is below 162 and mIsUseSingleSprite is false.
		/// </summary>
		public FieldHumanTbl.ETBL	mTbl;
		public int			mTblIdx;
		public bool			mIsUseSingleSprite;
		public Color 		mCol;

		// コンストラクタ（初期化）
		public ScanFukidasi()						
		{
			// The sprite and text object start hidden and inactive, so an unused slot draws
			// nothing until a put method enables it.
			mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount"), Vector3.zero, Quaternion.identity);
			mSprite.CalcCamera = CalcCamera.GetCamera;
			mSprite.Hide(true);
			mSprite.gameObject.active = false;

			GameObject	obj;
			obj = Instantiate(Resources.Load("Prefabs/Event/Mess"), Vector3.zero, Quaternion.identity) as GameObject;
			mTextSprite = obj.GetComponent("SpriteText") as SpriteText;
			mTextSprite.CalcCamera = CalcCamera.GetCamera;
			mTextSprite.Text = string.Empty;
			mTextSprite.Hide(true);
			mTextSprite.gameObject.active = false;

			// The int overload of Random.Range excludes its upper bound, so the starting phase is
			// 0 to 358 degrees.
			mAng = Random.Range(0, 359);		// animの上下の角度をランダムに分散

			mState = 0;
			mWideObject = null;
			mTbl = FieldHumanTbl.ETBL.RAT;
			mTblIdx = 0;
			mIsUseSingleSprite = false;
			mCol = Color.white;
		}

		// 吹き出しのセット
		public void Entry(Vector2 inPos,int inDetail,int inWide)
		{
			mPos = inPos;
			mDetail = inDetail;
			mWide = inWide;
			mWideStr = null;
			mDetailStr = null;
			// mState 1 marks the slot as filled; Leave sets it back to 0.
			mState = 1;
		}

		// 吹き出しのセット（テキスト直指定版）
		public void Entry(Vector2 inPos, string inDetailStr, string inWideStr)
		{
			mPos = inPos;
			mDetail = -100;							// 文字表示なので本来のメッセージは使用しない
			mWide = -100;						
			mDetailStr = inDetailStr;
			mWideStr = inWideStr;
			mState = 1;
		}
	}

	// -----------------------------------------------------

	// メッセージタイム
	private int			mTime = 12;
	// 時間
	private float		mTimeFrame = 0.2f;
	// スケール
	private float		mScale = 1.6f;
	/// <summary>
	/// Alpha of the detail window. Bubbles are drawn with alpha 1 - mColor, so the window and the
	/// bubbles crossfade during a zoom.
	/// </summary>
	private float		mColor = 0.0f;
	// 吹き出し・その数
	private int			cnt = 0;
	// 表示中・吹き出し配列の番号
	private int			detailnum = -1;
	// 吹き出し
	private ScanFukidasi[]	fukidasi_tbl = new ScanFukidasi[FUKIDASI_MAX];
	// ステート
	private int			state = 0;

	// 説明用
	private string 		mDetailObjectStr = null;
	private Color		mDetailObjectCol = Color.white;
	/// <summary>
	/// mDetailObjectStr, mDetailObjectCol and mDetailObjectPos are copied from the tapped slot when
	/// its detail is a literal string. Case 2 prints them once the zoom ends.
	/// </summary>
	private Vector2		mDetailObjectPos = Vector2.zero;

	private PackedSprite	mNpcSprite	= null;		// 吹き出し表示用・NPCスプライト
	private PackedSprite	mWindowSprite  = null;		// 吹き出し表示用・拠点スプライト
	private SpriteText		mTextSprite    = null;		// 吹き出し表示用・メッセージウィンドウ共通描画
	private GameObject		mDetailObject  = null;		// 吹き出し表示用・説明文
	/// <summary>
	/// Center of the detail window. It starts at the tapped bubble and eases toward the camera
	/// position during state 2.
	/// </summary>
	private Vector2			mCurWindowPos  = Vector2.zero;

	/// <summary>
	/// Only four wide-text objects exist, so a fifth string bubble takes over the object of the
	/// first.
	/// </summary>
	private GameObject[] 	mWideObject = new GameObject[WIDEOBJECT_NUM];	// 最大サイズWideオブジェクト
	private int 			mWideObjectIdx;				// 最大サイズWideオブジェクト・インデックス


	// シングルトン・インスタンス
	private static FieldScanFukidasi mFieldScanFukidasi = null;

	// シングルトン・プロパティ
	public static FieldScanFukidasi instance { 
		get { 
			return mFieldScanFukidasi; 
		} 
	}

	// Wideオブジェクト取得（順番に使い回し）
	private GameObject GetWideObject()
	{
		// Hands out the objects round-robin. With four objects, the calls return indices 0, 1, 2,
		// 3 and then 0 again.
		GameObject g = mWideObject[mWideObjectIdx];
		mWideObjectIdx++;
		if (mWideObjectIdx >= WIDEOBJECT_NUM) {
			mWideObjectIdx = 0;
		}
		return g;
	}

	// 起動時
	void Awake()
	{
		// instance stays null until Awake runs, so callers must not use it earlier.
		mFieldScanFukidasi = this;
	}

	// 終了
	public void Term()
	{
		// Requires Start to have filled every slot, since each fukidasi_tbl entry is dereferenced
		// without a null check.
		SCAN_.Destroy();

		if (mWindowSprite != null) {
			Destroy(mWindowSprite.gameObject);			// ロードしたゲームオブジェクト削除
			mWindowSprite = null;
		}

		if (mTextSprite != null) {
			Destroy(mTextSprite.gameObject);			// ロードしたゲームオブジェクト削除
			mTextSprite = null;
		}
		
		for (int i = 0; i < FUKIDASI_MAX; i++) {
			if (fukidasi_tbl[i].mSprite != null) {
				Destroy(fukidasi_tbl[i].mSprite.gameObject);	// ロードしたゲームオブジェクト削除
				fukidasi_tbl[i].mSprite = null;
			}

			if (fukidasi_tbl[i].mTextSprite != null) {
				Destroy(fukidasi_tbl[i].mTextSprite.gameObject);    // ロードしたゲームオブジェクト削除
				fukidasi_tbl[i].mTextSprite = null;
			}
		}
	}
	
	// -----------------------------------------------------
	// スタート
	void Start()
	{
		// パックされたテクスチャを読み込み
		mWindowSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Encount/UI_Encount"), Vector3.zero, Quaternion.identity);
		mWindowSprite.CalcCamera = CalcCamera.GetCamera;
		mWindowSprite.Hide(true);
		mWindowSprite.PlayAnim(61);		// 拠点マスク画像
		// This 1.6 matches the starting mScale and the zoom-out target in case 4, so a closed
		// window returns to this size.
		mWindowSprite.transform.localScale = new Vector3(1.6f, 1.6f, 1.0f);
		mWindowSprite.gameObject.active = false;

		mNpcSprite = null;

		GameObject	obj;
		obj = Instantiate(Resources.Load("Prefabs/Event/Mess"), Vector3.zero, Quaternion.identity) as GameObject;
		mTextSprite = obj.GetComponent("SpriteText") as SpriteText;
		mTextSprite.CalcCamera = CalcCamera.GetCamera;
		mTextSprite.Hide(true);
		mTextSprite.gameObject.active = false;

		// All slots are built up front, so placing a bubble never loads a prefab.
		for (int i = 0; i < FUKIDASI_MAX; i++) {
			fukidasi_tbl[i] = new ScanFukidasi();
		}

		cnt = 0;
		detailnum = -1;
		state = 0;

		// mDetailObject is the font object used to print literal detail strings inside the open
		// window.
		mDetailObject	 = TestFontSprite.iOSFontInit(33);			// 初期化

		// ワイドスキャン表示用オブジェクトの作成
		float module_height = FieldCamera.instance.cameraObject.orthographicSize;
		Rect  rect = FieldCamera.instance.cameraObject.pixelRect;
		float display_height = (rect.height * module_height) / rect.width;
		bool isProccess = CalcCamera.IsNeedIPadScreenProccess(); 

		for(int i = 0; i < WIDEOBJECT_NUM; i++)
		{
			mWideObject[i] = TestFontSprite.iOSFontInit(33);
			// cWideObjectWidth + 45 = 325 wide, with auto line feed off and centered text.
			TestFontSprite.iOSFontSetAreaUI(mWideObject[i], cWideObjectWidth+45, cWideObjectHeight, isProccess);
			TestFontSprite.iOSFontSetAutoLF(mWideObject[i], false);
			TestFontSprite.iOSFontSetAlignCenter(mWideObject[i], true);
			TestFontSprite.iOSFontHide(mWideObject[i], true);
		}

	}

	// 描画前更新
	void Update()
	{
		// Update_Move runs first, so a state change made by a touch is in place before bubble
		// positions are updated.
		Update_Move();

		if(state == 0)
			return;

		for (int i = 0; i < cnt; i++) {

			// The vertical bob is sin(mAng) * 5, so a bubble moves at most 5 field units above or
			// below mPos.
			float a = Mathf.Sin(Mathf.Deg2Rad * fukidasi_tbl[i].mAng) * 5.0f;
			Vector2 b = new Vector2(fukidasi_tbl[i].mPos.x, fukidasi_tbl[i].mPos.y + a);
			// Only x and y follow the bob. The existing z, set by the put methods or S_Set_SprPri,
			// is kept so draw order does not change.
			fukidasi_tbl[i].mSprite.transform.position     = FieldManager.FieldToWorldPos(b, fukidasi_tbl[i].mSprite.transform.position.z);
			fukidasi_tbl[i].mTextSprite.transform.position = FieldManager.FieldToWorldPos(b, fukidasi_tbl[i].mTextSprite.transform.position.z);

			// 大型ビューポート文字
			if (fukidasi_tbl[i].mWideObject != null) {
				TestFontSprite texttest = fukidasi_tbl[i].mWideObject.GetComponent<TestFontSprite>();
				float mTextTotalWidth = 0.0f;
				if (texttest.renderer.bounds.size.x != 0.0f) {
					mTextTotalWidth = texttest.renderer.bounds.size.x / 2.0f;
				}

				fukidasi_tbl[i].mWideObject.transform.position = FieldManager.FieldToWorldPos(b + fukidasi_tbl[i].mWideObjectOffset, fukidasi_tbl[i].mWideObject.transform.position.z);

				// Shifts the text right by half the unused texture width to center it. For
				// example, a texture 10 units wider than the rendered text moves 5 units.
				fukidasi_tbl[i].mWideObject.transform.position = fukidasi_tbl[i].mWideObject.transform.position + new Vector3((texttest.mTextureWidth - texttest.renderer.bounds.size.x) / 2.0f, 0.0f, 0.0f);
			}

			// Adding 3 degrees per frame gives a 120-frame bob cycle. Update_Draw advances the
			// same angle, so every call to it also speeds the bob.
			fukidasi_tbl[i].mAng += 3;
			if (fukidasi_tbl[i].mAng >= 360) fukidasi_tbl[i].mAng -= 360;
		}
	}

	/// <summary>
	/// Runs the tap-and-zoom state machine. State 0 does nothing, and states other than 2 and 4
	/// fall into the touch check.
	/// </summary>
	public void Update_Move()
	{
		if(state == 0)
			return;

		switch (state)
		{
			// 詳細指定
			case 2:
				// Zoom in: each frame, the window position, scale and alpha move toward their
				// targets through EventUtility.SMOOTH_cnt2, using the remaining count mTime.
				if (mTime > 0)
				{
					Vector2	pos = FieldCamera.instance.GetPos();
					mCurWindowPos.x = EventUtility.SMOOTH_cnt2(mCurWindowPos.x, pos.x, mTime);
					mCurWindowPos.y = EventUtility.SMOOTH_cnt2(mCurWindowPos.y, pos.y, mTime);

					float mCurScale = 1.68f;
					float module_height = FieldCamera.instance.cameraObject.orthographicSize;
					Rect  rect = FieldCamera.instance.cameraObject.pixelRect;
					float display_height = (rect.height * module_height) / rect.width;
					// display_height is pixel height times orthographic size divided by pixel
					// width. With a 1136 by 640 rect and size 480, 640 * 480 / 1136 ≈ 270, which
					// is under 300, so the scale target is 1.5.
					if (display_height < 300.0f) {
						mCurScale = 1.5f;
					}

					mScale = EventUtility.SMOOTH_cnt2(mScale, mCurScale, mTime);
					mColor = EventUtility.SMOOTH_cnt2(mColor, 1.0f, mTime);
					mWindowSprite.transform.position = FieldManager.FieldToWorldPos(mCurWindowPos, -90.0f);
					mWindowSprite.transform.localScale = new Vector3(mScale, mScale, 1.0f);
					mWindowSprite.SetColor(new Color(1.0f, 1.0f, 1.0f, mColor));

					for (int i = 0; i < FUKIDASI_MAX; i++)
					{
						if (fukidasi_tbl[i].mSprite != null)
						{
							fukidasi_tbl[i].mSprite.SetColor(new Color(1.0f, 1.0f, 1.0f, (1.0f - mColor)));
						}
					}

					// mTime is derived from elapsed real time, not from frames. From 0.2 s at
					// about 60 fps, it drops 12, 11, … and the zoom ends after roughly 12 frames.
					mTimeFrame -= Time.deltaTime;
					mTime = (int)(mTimeFrame * 60.0f);
				}
				else
				{
					// Zoom finished: the window snaps to the camera, the bubbles are hidden and
					// the detail is drawn.
					Vector2	pos = FieldCamera.instance.GetPos();
					mWindowSprite.transform.position = FieldManager.FieldToWorldPos(pos, -90.0f);

					for (int i = 0; i < FUKIDASI_MAX; i++)
					{
						if (fukidasi_tbl[i].mSprite != null)
						{
							fukidasi_tbl[i].mSprite.Hide(true);
						}
					}

					// 説明文書き込み
					if (mDetailObjectStr != null)
					{
						// Prints once with line spacing 1 only to measure the text height, then
						// reprints with the spacing chosen below.
						TestFontSprite.iOSFontSetLineSpace(mDetailObject, 1);
						TestFontSprite.iOSFontPrintEx(mDetailObject, mDetailObjectStr, FieldManager.FieldToWorldPos(mDetailObjectPos, -90.01f), mDetailObjectCol);

						// フォントの高さで大きさが変わってしまうから、計算する場合は先に改行タイプを元に戻して計算する
						float	module_height = FieldCamera.instance.cameraObject.orthographicSize;
						Rect	rect = FieldCamera.instance.cameraObject.pixelRect;
						bool	isProccess = CalcCamera.IsNeedIPadScreenProccess(); 

						float	h = TestFontSprite.iOSFontGetHeight(mDetailObject, isProccess);
						// Estimates lines at 34 units each. A height of 110 gives 3 lines and
						// spacing 8; 5 or more lines get spacing 1, and 1 or 2 lines get 12.
						int		num = (int)h / 34;
						if(num >= 5) num = 1;
						else if(num >= 4) num = 4;
						else if(num >= 3) num = 8;
						else num = 12;
						TestFontSprite.iOSFontSetLineSpace(mDetailObject, num);

						TestFontSprite.iOSFontPrintEx(mDetailObject, mDetailObjectStr, FieldManager.FieldToWorldPos(mDetailObjectPos, -90.01f), mDetailObjectCol);

						h = 238.0f - h;
						if(h < 0.0f) h = 0.0f;
						h = h / 2.0f;
					}

					// mNpcSprite was created by the touch branch that entered state 2, so it is
					// set here.
					mNpcSprite.Hide(false);
					mTextSprite.Hide(false);

					// State 3 holds the detail until the next touch, which the default branch
					// turns into state 4.
					state = 3;
				}
				break;

			// Zoom out: the scale goes back to 1.6 and the window alpha to 0, while the bubbles
			// fade back in.
			case 4:
				if (mTime > 0)
				{
					mScale = EventUtility.SMOOTH_cnt2(mScale, 1.6f, mTime);
					mColor = EventUtility.SMOOTH_cnt2(mColor, 0.0f, mTime);
					mWindowSprite.transform.localScale = new Vector3(mScale, mScale, 1.0f);
					mWindowSprite.SetColor(new Color(1.0f, 1.0f, 1.0f, mColor));

					for (int i = 0; i < FUKIDASI_MAX; i++)
					{
						if (fukidasi_tbl[i].mSprite != null)
						{
							fukidasi_tbl[i].mSprite.SetColor(new Color(1.0f, 1.0f, 1.0f, (1.0f - mColor)));
						}
					}

					mTimeFrame -= Time.deltaTime;
					mTime = (int)(mTimeFrame * 60.0f);
				}
				else
				{
					// Restores the bubble texts and wide objects that were hidden when the detail
					// opened, then returns to idle.
					for (int i = 0; i < FUKIDASI_MAX; i++)
					{
						if (fukidasi_tbl[i].mTextSprite != null) {
							fukidasi_tbl[i].mTextSprite.Hide(false);
						}
						if (fukidasi_tbl[i].mWideObject != null) {
							TestFontSprite.iOSFontHide(fukidasi_tbl[i].mWideObject, false);
						}
					}
					mWindowSprite.Hide(true);
					mWindowSprite.gameObject.active = false;
					state = 1;
				}
				break;

			// Reached in states 1 and 3. Touches count only while the field accepts badge touches
			// and the wide scan is not active.
			default:
				// タッチチェック
				if(FieldManager.instance.Seq_Fld_isFld_BadgeTouch() == true && FieldScan.instance.Seq_Fld_IsWideState() == false)
				{
					// Converts the pointer position through Camera.main into field coordinates, so
					// it can be compared with bubble mPos values.
					Vector3 wp = Input.mousePosition;
					wp = Camera.main.ScreenToWorldPoint(wp);
					Vector2 pt = FieldManager.WorldToFieldPos(wp);
					
					// 表示中の吹き出し情報消去
					if (state == 3) {

						// Any touch closes the open detail. Scale and alpha are reset to their
						// fully open values so that case 4 shrinks and fades from there.
						mColor = 1.0f;
						mScale = 1.68f;
						float module_height = FieldCamera.instance.cameraObject.orthographicSize;
						Rect  rect = FieldCamera.instance.cameraObject.pixelRect;
						float display_height = (rect.height * module_height) / rect.width;
						if (display_height < 300.0f) {
							mScale = 1.5f;
						}
						
						if (mNpcSprite != null) {
							mNpcSprite.Hide(true);
						}
						
						mTextSprite.Hide(true);
						mTextSprite.gameObject.active = false;
						
						TestFontSprite.iOSFontHide(mDetailObject, true);
						
						detailnum = -1;
						
						for (int i = 0; i < FUKIDASI_MAX; i++) {
							if (fukidasi_tbl[i].mSprite != null) {
								fukidasi_tbl[i].mSprite.Hide(false);
							}
						}
						
						// Each zoom gets 12 counts over 0.2 s. The return keeps this same touch
						// from also opening another bubble.
						state = 4;
						mTime = 12;
						mTimeFrame = 0.2f;
						return;		// 一度だけ入って抜ける
					}
					
					// Bubbles are tested from index 0 upward, and the first hit wins, because of
					// the break below.
					for (int i = 0; i < cnt; i++) {
						if (S_isTouch(fukidasi_tbl[i], pt)) {
							
							// The tapped bubble is brought to the front before the detail opens.
							S_Set_SprPri(i);
							if (i != detailnum) {
								SoundManager.PlaySE(SoundManager.eSELabel.SE_dialog_boxL);
								S_isRG_MesDisp(fukidasi_tbl[i]);
								// A literal-string detail has no message id, so only numeric
								// details are reported to FieldScan.
								if (fukidasi_tbl[i].mDetail != -100) {
									FieldScan.instance.Seq_Fld_SetDetailScan(fukidasi_tbl[i].mDetail);
								}
								
								Vector2 vec = FieldCamera.instance.GetPos();
								mWindowSprite.gameObject.active = true;
								mCurWindowPos = fukidasi_tbl[i].mPos;
								mWindowSprite.transform.position = FieldManager.FieldToWorldPos(mCurWindowPos, -90.0f);
								mWindowSprite.Hide(false);

								// The window starts fully transparent at the tapped bubble; case 2
								// then moves it toward the camera center.
								mWindowSprite.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
								mWindowSprite.SetColor(new Color(1.0f, 1.0f, 1.0f, 0.0f));
								
								// Only one portrait exists at a time; the previous one is
								// destroyed before loading a new one.
								if (mNpcSprite) {
									Destroy(mNpcSprite.gameObject);
									mNpcSprite = null;
								}

								// Portrait source: groups of 162 or more use cNpcSprite with
								// animation 0, flagged single-sprite NPCs use cNpcSprite with its
								// type, and the rest use FieldHumanTbl.
								if (fukidasi_tbl[i].mNpcGrp >= 162) {
									mNpcSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/NPC/" + FieldHuman.cNpcSprite[ fukidasi_tbl[i].mNpcGrp].name), Vector3.zero, Quaternion.identity);
								} else {
									if(fukidasi_tbl[i].mIsUseSingleSprite == true) {
										// Tbl使用のNPCに対してだが、個別のスプライトでしか編集を行っていないNPC対応
										mNpcSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/NPC/" + FieldHuman.cNpcSprite[ fukidasi_tbl[i].mNpcGrp].name), Vector3.zero, Quaternion.identity);
									} else {
										// テーブルからファイル名を取得
										mNpcSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/NPC/" + FieldHumanTbl.GetFileName(fukidasi_tbl[i].mTbl)), Vector3.zero, Quaternion.identity);
									}
								}
								
								// The portrait sits 40 above the camera center. The message text
								// goes 150 below the portrait, which is 110 below the camera
								// center.
								vec.y += 40.0f;
								mNpcSprite.transform.position = FieldManager.FieldToWorldPos(vec, -90.01f);
								mNpcSprite.CalcCamera = CalcCamera.GetCamera;
								mNpcSprite.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
								mNpcSprite.Hide(true);
								
								if (fukidasi_tbl[i].mNpcGrp >= 162) {
									mNpcSprite.PlayAnim(0);
								} else if(fukidasi_tbl[i].mIsUseSingleSprite == true) {
									// テーブル利用なし
									mNpcSprite.PlayAnim(FieldHuman.cNpcSprite[ fukidasi_tbl[i].mNpcGrp].type);
								} else {
									// テーブル利用あり
									mNpcSprite.PlayAnim(FieldHumanTbl.GetAnm(fukidasi_tbl[i].mTbl, fukidasi_tbl[i].mTblIdx, FieldHumanTbl.ANM.WAIT));
								}
								
								Vector2 v = vec;
								vec.y -= 150.0f;
								mTextSprite.gameObject.active = true;
								mTextSprite.transform.position = FieldManager.FieldToWorldPos(vec, -90.01f);

								if (fukidasi_tbl[i].mDetail == -100) {
									// A literal detail string is printed at the portrait position
									// moved by (-226, -20), which is camera center + (-226, 20).
									v.x -= 226.0f;
									v.y -= 20.0f;

									mDetailObjectPos = v;
									mDetailObjectStr = fukidasi_tbl[i].mDetailStr;
									mDetailObjectCol = fukidasi_tbl[i].mCol;
									TestFontSprite.iOSFontSetArea(mDetailObject, 660, 231);
									TestFontSprite.iOSFontSetAlignCenter(mDetailObject, true);
									mTextSprite.maxWidth = 864.0f;		// mTextSpriteはウィンドウ表示のみ、ここでクリア
									mTextSprite.Text = string.Empty;
								}
								else
								{
									mDetailObjectStr = null;
									mTextSprite.maxWidth = 0.0f;
									
									string str = SCAN_.GetMessage(fukidasi_tbl[i].mDetail);
									// SCAN_.GetMessage must return a non-empty string here, since
									// str[0] is read. Text without a leading tag is shown white.
									if (str[0] != '[') {
										mTextSprite.Text = "[#ffffff]" + str;
                                    }
									else {
										// Removes every lowercase six-digit color tag and recolors
										// the whole text yellow. For example, "[#ff0000]Door"
										// becomes "[#fff600]Door".
										Regex regex = new Regex("\\[#[0-9a-f]{6}\\]", RegexOptions.Singleline);
										str = regex.Replace(str, string.Empty);
										mTextSprite.Text = "[#fff600]" + str;
									}

								}
								// Starts the zoom-in with 12 counts over 12 / 60 = 0.2 s.
								detailnum = i;
								state = 2;
								mTime = 12;
								mTimeFrame = mTime / 60.0f;
								mScale = 0.2f;
								mColor = 0.0f;

								// While the detail is open, every bubble label and wide text is
								// hidden; case 4 shows them again.
								for (int j = 0; j < FUKIDASI_MAX; j++) {
									if (fukidasi_tbl[j].mTextSprite != null) {
										fukidasi_tbl[j].mTextSprite.Hide(true);
									}
									if (fukidasi_tbl[j].mWideObject != null) {
										TestFontSprite.iOSFontHide(fukidasi_tbl[j].mWideObject, true);
									}
								}
							}
							break;
						}
					}
				}
				else return;
				break;
		}

	}

	/// <summary>
	/// Syncs visibility with the state. In state 0 it hides everything once, and an already hidden
	/// window means that work is done.
	/// </summary>
	public void Update_Draw()
	{
		if(state == 0)
		{
			if(mWindowSprite.IsHidden())
				return;
			
			mWindowSprite.Hide(true);
			mWindowSprite.gameObject.active = false;
			
			// Relies on the UnityEngine.Object conversion to bool, so a destroyed portrait counts
			// as absent.
			if (mNpcSprite != false) {
				mNpcSprite.Hide(true);
			}
			
			TestFontSprite.iOSFontHide(mDetailObject, true);
			mTextSprite.Hide(true);
			mTextSprite.gameObject.active = false;
			
			for (int i = 0; i < cnt; i++) {
				fukidasi_tbl[i].mSprite.Hide(true);
    			fukidasi_tbl[i].mSprite.gameObject.active = false;
				fukidasi_tbl[i].mTextSprite.Hide(true);
				fukidasi_tbl[i].mTextSprite.gameObject.active = false;
				
				if (fukidasi_tbl[i].mWideObject != null) {
					TestFontSprite.iOSFontHide(fukidasi_tbl[i].mWideObject, true);
				}
			}
		}

		else if (state >= 1)
		{
			for (int i = 0; i < cnt; i++) {

				fukidasi_tbl[i].mSprite.gameObject.active = true;
				fukidasi_tbl[i].mSprite.Hide(false);
				fukidasi_tbl[i].mTextSprite.gameObject.active = true;
				fukidasi_tbl[i].mTextSprite.Hide(false);

				float a = Mathf.Sin(Mathf.Deg2Rad * fukidasi_tbl[i].mAng) * 5.0f;
				Vector2 b = new Vector2(fukidasi_tbl[i].mPos.x, fukidasi_tbl[i].mPos.y + a);
                // Depth comes from the unbobbed y, so the bob never changes the draw order. The
                // label sits 0.01 lower in z than its bubble.
                fukidasi_tbl[i].mSprite.transform.position = FieldManager.FieldToWorldPos(b, FieldPri.GetPriority(fukidasi_tbl[i].mPos.y) - 70.0f);

				// Symbol bubbles (mWide of 65536 or more) have no label to place.
				if (fukidasi_tbl[i].mWide < 65536) fukidasi_tbl[i].mTextSprite.transform.position = FieldManager.FieldToWorldPos(b, FieldPri.GetPriority(fukidasi_tbl[i].mPos.y) - 70.00f + - 0.01f);
				
				fukidasi_tbl[i].mAng += 3;
				if (fukidasi_tbl[i].mAng >= 360) fukidasi_tbl[i].mAng -= 360;

			}
			
			// Only state 2 shows the window, portrait and message here; every other non-zero state
			// hides them.
			if (state == 2) {
				mWindowSprite.gameObject.active = true;
				mWindowSprite.Hide(false);
				
				if (mNpcSprite != false) {
					mNpcSprite.Hide(false);
				}
				
				mTextSprite.gameObject.active = true;
				mTextSprite.Hide(false);
			}
			else {

				mWindowSprite.Hide(true);
				mWindowSprite.gameObject.active = false;
				
				if (mNpcSprite != false) {
					mNpcSprite.Hide(true);
				}
				
				mTextSprite.Hide(true);
				mTextSprite.gameObject.active = false;
			}

		}


	}

	//
	// スキャン(任意位置スキャン用)
	//
	public void TaskFldScanFukidasi_PutFukidasi(Vector2 inPos,int inWideScan,int inDetailScan,int inGrp,FieldHuman inHuman,FieldHumanTbl.ETBL inTbl,int inTblIdx,bool inIsUseSingleSprite=false)
	{
		// Fills slot cnt, so cnt must be below FUKIDASI_MAX before the call. Call after Entry,
		// which resets cnt to 0.
		fukidasi_tbl[cnt].mPos = inPos;
		fukidasi_tbl[cnt].mDetail = inDetailScan;
		fukidasi_tbl[cnt].mWide = inWideScan;
		fukidasi_tbl[cnt].mNpcGrp = inGrp;
		fukidasi_tbl[cnt].mHuman = inHuman;
		fukidasi_tbl[cnt].mWideStr = null;			// Detail/Wideが-100の時のみ
		fukidasi_tbl[cnt].mDetailStr = null;		// Detail/Wideが-100の時のみ
		fukidasi_tbl[cnt].mWideObjectOffset = Vector2.zero;		// ワイド表記が文字列の時のオフセット
		fukidasi_tbl[cnt].mTbl = inTbl;
		fukidasi_tbl[cnt].mTblIdx = inTblIdx;
		fukidasi_tbl[cnt].mIsUseSingleSprite = inIsUseSingleSprite;
		fukidasi_tbl[cnt].mCol = Color.white;

		// Hides any wide text still attached to this slot from an earlier string bubble.
		if (fukidasi_tbl[cnt].mWideObject != null) {
			TestFontSprite.iOSFontHide(fukidasi_tbl[cnt].mWideObject, true);
		}
		
		fukidasi_tbl[cnt].mSprite.transform.position = FieldManager.FieldToWorldPos(fukidasi_tbl[cnt].mPos, FieldPri.GetPriority(inPos.y) - 70.0f);
		fukidasi_tbl[cnt].mSprite.gameObject.active = true;
		fukidasi_tbl[cnt].mSprite.Hide(false);
		fukidasi_tbl[cnt].mSprite.SetColor(Color.white);
		
		// 即非表示スキャンの場合記号に変更
		if (fukidasi_tbl[cnt].mWide >= 65536) {
			fukidasi_tbl[cnt].mSprite.PlayAnim(60);

			FieldNSymbolMgr.instance.AddNSymbol(
				(int)fukidasi_tbl[cnt].mPos.x,
				(int)fukidasi_tbl[cnt].mPos.y,
				fukidasi_tbl[cnt].mWide - 65536,
				1,
				(int)inHuman.mArg.human.checkflag,
				true
			);
		}
		else {
			// 通常吹き出しの場合は吹き出し表示
			fukidasi_tbl[cnt].mTextSprite.gameObject.active = true;
			fukidasi_tbl[cnt].mTextSprite.transform.position = FieldManager.FieldToWorldPos(fukidasi_tbl[cnt].mPos, FieldPri.GetPriority(inPos.y) - 70.00f + - 0.01f);
			
			// The message is colored the same way as in the detail view: white, or yellow with its
			// color tags stripped.
			string str = SCAN_.GetMessage(inWideScan);
			if (str[0] != '[') {
				fukidasi_tbl[cnt].mTextSprite.Text = "[#ffffff]" + str;
			}
			else {
				Regex regex = new Regex("\\[#[0-9a-f]{6}\\]", RegexOptions.Singleline);
				str = regex.Replace(str, string.Empty);
				fukidasi_tbl[cnt].mTextSprite.Text = "[#fff600]" + str;
			}
			
			fukidasi_tbl[cnt].mTextSprite.Hide(false);
			
			// Picks the bubble width from the visible text length, without markup. Eight
			// characters give 53 + 5 = 58.
			int lengh = fukidasi_tbl[cnt].mTextSprite.PlainText.Length;
			int sentch_num = ANM_FUKIDASI_IDX;
			if (lengh > 3) {
				lengh -= 3;

				if (lengh >= 7) {
					sentch_num = sentch_num + ANM_FUKIDASI_NUM - 1;
				}
				else {
					sentch_num = sentch_num + lengh;
				}
			}
			fukidasi_tbl[cnt].mSprite.PlayAnim(sentch_num);
		}
		
		// 吹き出し数を加算
		cnt++;
		
		// 吹き出し出た音
		SoundManager.PlaySE(SoundManager.eSELabel.SE_dialog_box);
	}
	
	//
	// スキャン(任意位置スキャン用。テキスト指定専用版・ビューポート用)
	//
	public void TaskFldScanFukidasi_PutFukidasi(Vector2 inPos,string inWideStr,string inDetailStr,int inGrp,FieldHuman inHuman,FieldHumanTbl.ETBL inTbl,int inTblIdx,Color inCol,bool inIsUseSingleSprite=false)
	{
		// String variant: the bubble label stays hidden, and inWideStr is drawn through a pooled
		// wide-text object. mDetail -100 makes a tap show inDetailStr.
		fukidasi_tbl[cnt].mPos = inPos;
		fukidasi_tbl[cnt].mDetail = -100;			// 文字表示なので本来のメッセージは使用しない
		fukidasi_tbl[cnt].mWide = -100;
		fukidasi_tbl[cnt].mDetailStr = inDetailStr;	// 文字表示
		fukidasi_tbl[cnt].mWideStr = inWideStr;		// 文字表示
		fukidasi_tbl[cnt].mNpcGrp = inGrp;
		fukidasi_tbl[cnt].mHuman = inHuman;
		fukidasi_tbl[cnt].mTbl = inTbl;
		fukidasi_tbl[cnt].mTblIdx = inTblIdx;
		fukidasi_tbl[cnt].mIsUseSingleSprite = inIsUseSingleSprite;
		
		fukidasi_tbl[cnt].mSprite.gameObject.active = true;
		fukidasi_tbl[cnt].mSprite.transform.position = FieldManager.FieldToWorldPos(fukidasi_tbl[cnt].mPos, FieldPri.GetPriority(inPos.y) - 70.0f);
		fukidasi_tbl[cnt].mSprite.Hide(false);
		fukidasi_tbl[cnt].mSprite.SetColor(Color.white);
		fukidasi_tbl[cnt].mCol = inCol;
		
		fukidasi_tbl[cnt].mTextSprite.transform.position = FieldManager.FieldToWorldPos(fukidasi_tbl[cnt].mPos, FieldPri.GetPriority(inPos.y) - 70.00f + - 0.01f);
		fukidasi_tbl[cnt].mTextSprite.Text = string.Empty;
		fukidasi_tbl[cnt].mTextSprite.Hide(true);
		fukidasi_tbl[cnt].mTextSprite.gameObject.active = false;
		
		// ワイド文字情報取得
		int lengh = inWideStr.Length;
        
		// Places the wide text 140 left and 13 up from the bubble. Update keeps this offset while
		// applying the bob.
		fukidasi_tbl[cnt].mWideObjectOffset = new Vector2(-140.0f, 13.0f);
		fukidasi_tbl[cnt].mWideObject = instance.GetWideObject();
		TestFontSprite.iOSFontPrintEx(fukidasi_tbl[cnt].mWideObject, inWideStr, FieldManager.FieldToWorldPos(fukidasi_tbl[cnt].mWideObjectOffset + fukidasi_tbl[cnt].mPos, FieldPri.GetPriority(inPos.y) - 70.00f + - 0.01f), fukidasi_tbl[cnt].mCol);
		
		// Same width rule as the numeric variant, but based on the raw length of inWideStr, which
		// must be non-null.
		int sentch_num = ANM_FUKIDASI_IDX;
		if (lengh > 3) {
			lengh -= 3;
			if (lengh >= 7) {
				sentch_num = sentch_num + ANM_FUKIDASI_NUM - 1;
			}
			else {
				sentch_num = sentch_num + lengh;
			}
		}
		fukidasi_tbl[cnt].mSprite.PlayAnim(sentch_num);
		
		// 吹き出し数を加算
		cnt ++;
		
		// 吹き出し出た音
		SoundManager.PlaySE(SoundManager.eSELabel.SE_dialog_box);
	}
	
	// タッチ判定
	public bool S_isTouch(ScanFukidasi pFukidasi, Vector2 pt)
	{
		// Hit box is 180 by 60 around the unbobbed mPos, with edges included. For a bubble at
		// (100, 200), the point (190, 230) hits and (191, 230) misses.
		float x = pFukidasi.mPos.x;	// 吹き出し位置x
		float y = pFukidasi.mPos.y;	// 吹き出し位置y
		
		const float WINDOW_WIDTH = 90.0f;
		const float WINDOW_HEIGHT = 30.0f;
		
		if (pt.x < x - WINDOW_WIDTH) 
			return false;
		if (pt.x > x + WINDOW_WIDTH)
			return false;
		if (pt.y < y - WINDOW_HEIGHT)
			return false;
		if (pt.y > y + WINDOW_HEIGHT)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Gives bubble inFront the fixed z of -81 and every other bubble its y-based z. Symbol bubbles
	/// are left as they are.
	/// </summary>
	public void S_Set_SprPri(int inFront)
	{
		for (int i = 0; i < cnt; i++) {
			float sp;
			float tp;
			
			if (i != inFront) {
				sp = FieldPri.GetPriority(fukidasi_tbl[i].mPos.y) - 70.0f;
				tp = sp + -0.01f;
			}
			else {
				sp = -81.0f;					// 最前面
				tp = sp + -0.01f;
			}

			// 文字表示・チェックマーク表示
			if (fukidasi_tbl[i].mWide < 65536) {
				Vector3 v;
				v = fukidasi_tbl[i].mSprite.transform.position;
				v.z = sp;
				fukidasi_tbl[i].mSprite.transform.position = v;
				v = fukidasi_tbl[i].mTextSprite.transform.position;
				v.z = tp;
				fukidasi_tbl[i].mTextSprite.transform.position = v;

				// Wide・文字列表示の場合
				if (fukidasi_tbl[i].mWideObject != null) {
					// Wide text is placed at the unbobbed position; Update corrects x and y on the
					// next frame while keeping this z.
					fukidasi_tbl[i].mWideObject.transform.position = FieldManager.FieldToWorldPos(fukidasi_tbl[i].mPos + fukidasi_tbl[i].mWideObjectOffset, tp);
				}
			}
		}
	}

	public void S_isRG_MesDisp(ScanFukidasi pFukidasi)
	{
	}


	// -----------------------------------------------------
	// スキャン位置セット
	public void Entry()
	{
		// Must precede the put methods, because cnt goes back to 0 and later slots are overwritten
		// from the start.
		mTime = 12;
		mTimeFrame = mTime / 60.0f;
		mColor = 0.0f;
		
		cnt = 0;
		detailnum = -1;
		state = 1;
	}
	
	// スキャン位置を廃棄
	public void  Leave()
	{
		// Hides only the slots filled since Entry and drops their wide-text references.
		for (int i = 0; i < cnt; i++) {
			fukidasi_tbl[i].mSprite.Hide (true);
			fukidasi_tbl[i].mSprite.gameObject.active = false;
			fukidasi_tbl[i].mTextSprite.Hide (true);
			fukidasi_tbl[i].mTextSprite.gameObject.active = false;
			if (fukidasi_tbl[i].mWideObject != null) {
				fukidasi_tbl[i].mWideObject = null;
			}
			fukidasi_tbl[i].mState = 0;
		}

		// All four pooled wide objects are hidden, including ones still referenced by bubbles
		// hidden earlier.
		for(int i = 0; i < WIDEOBJECT_NUM; i++)
		{
			TestFontSprite.iOSFontHide (mWideObject[i], true);
		}
		
		mTextSprite.Hide(true);
		mTextSprite.gameObject.active = false;
		mWindowSprite.Hide (true);
		mWindowSprite.gameObject.active = false;
		
		TestFontSprite.iOSFontHide(mDetailObject, true);
		
		// Unlike the window and text sprites, the portrait is destroyed, and a later tap loads a
		// fresh one.
		if (mNpcSprite != null)
		{
			mNpcSprite.Hide(true);
			Destroy(mNpcSprite.gameObject);
			mNpcSprite = null;
		}
		
		cnt = 0;
		state = 0;
	}

	// 詳細表示中確認
	public bool IsNowDetail() {
		// States 2, 3 and 4 cover the zoom-in, the open detail and the zoom-out.
		if (state == 2 || state == 3 || state == 4) {
			return true;
		}
		return false;
	}
}
