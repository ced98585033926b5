/*
 * Drives three result-screen animations nested in BattleResult: an evolution marker that rises
 * over a deck plate and then disappears, a two-digit rank display that spins in with an expanding
 * flash, and a belt that shows a gained badge or food with two text lines. Each animation is
 * started by its Tsk_Result_*_Entry method and advanced once per frame through S_FuncMain. The
 * rank and belt classes need Init before their entry method and release their sprites in End. Most
 * movement scales by Time.deltaTime * DELTA_SEC, but some steps change by a fixed amount per call,
 * so their length is counted in frames. The classes read shared BattleResult state such as
 * _resultType, TempBattle, isJP and _rep_flg, and every position passes through calcoffset before
 * it reaches a transform.
 */
using UnityEngine;
using Item;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;

public partial class BattleResult : MonoBehaviour {

	// 進化Obj. オブジェクトクラス
	private partial class BattleResultEvo
	{
		/// <summary>
		/// 初期化関数
		/// </summary>
		public void Tsk_Result_evo_Entry(int posID)
		{

			// Resetting _mode and _funcMain restarts the per-frame state machine; S_FuncMain
			// returns at once while _funcMain is false, which is how it stays idle after the
			// marker has finished.
			_wait	= 0.0f;
			_mode	= 0;
			_funcMain		= true;

			//--------------------------

			S_ObjAnimeInit(posID);
			SoundManager.PlaySE(SoundManager.eSELabel.Btl_result_badgeup);
			SoundManager.PlaySE(SoundManager.eSELabel.Btl_result_evo_lvup);
		}

		/// <summary>
		/// スプライト初期化
		/// </summary>
		/// <param name="posID">位置ID</param>
		private void S_ObjAnimeInit(int posID)
		{

			// One X start per plate slot, 116 units apart, so posID 2 gives _x = 252. The marker
			// starts at Y 532 and targets BDGEVO_POS_EY = 442.
			float[] plateOfsX = new float[] {  20.0f, 136.0f, 252.0f, 368.0f, 484.0f, 600.0f };
			float plateOfsY = 532.0f;
			// Every result type, whether Sleep, MarbleSlash, FriendExchange or any other, gets the
			// same start and end position, so a type-specific layout only needs its own branch
			// edited.
			if(BattleResult._resultType == ResultShare.eResultType.Sleep){
				_x = plateOfsX[posID];
				_y = plateOfsY;
				BDGEVO_POS_EY = plateOfsY - 90.0f;
			}else if(BattleResult._resultType == ResultShare.eResultType.MarbleSlash){
				_x = plateOfsX[posID];
				_y = plateOfsY;
				BDGEVO_POS_EY = plateOfsY - 90.0f;
			}else if(BattleResult._resultType == ResultShare.eResultType.FriendExchange){
				_x = plateOfsX[posID];
				_y = plateOfsY;
				BDGEVO_POS_EY = plateOfsY - 90.0f;
			}else{
				_x = plateOfsX[posID];
				_y = plateOfsY;
				BDGEVO_POS_EY = plateOfsY - 90.0f;
			}


			// Start speed is 18 toward BDGEVO_POS_EY. Each frame S_FuncMain adds _ay to it, and
			// the rise ends when the speed falls to zero, not when the target Y is reached.
			_sy = 18.0f;
			_ay = BDGEVO_ACC_Y;

			_isDraw = true;
			_sprEvo.gameObject.active = true;
			// _plateOfsY is added to the drawn Y only, so _y stays in plate-slot space for the
			// comparisons against BDGEVO_POS_EY.
			_sprEvo.transform.position = calcoffset(new Vector3(_x, _y+_plateOfsY, EvoPrio));
			_sprEvo.transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横

			_sprEvo.PlayAnim(4);
			_sprEvo.Hide(false);
		}


		/// <summary>
		/// Tasks the result main.
		/// </summary>
		void S_FuncMain()
		{
			if (_funcMain==false) {
				return;
			}

			switch (_mode) {
			case 0:
				// Moves _y toward BDGEVO_POS_EY by speed times Time.deltaTime * DELTA_SEC. The
				// direction is chosen each frame, so a step that passes the target is followed by
				// a step back, and exact equality leaves _y still.
				if (_y < BDGEVO_POS_EY) {
					_y += _sy * (Time.deltaTime * DELTA_SEC);
				} else
				if (_y > BDGEVO_POS_EY) {
					_y -= _sy * (Time.deltaTime * DELTA_SEC);//	メダルの表示位置
				} else {
				}

				// The speed only counts down while it is positive. On the first frame it reaches
				// zero or less, it is clamped to 0, _wait is loaded with DELTA_SEC and the state
				// moves to the hold in case 1.
				if (_sy > 0.0f) {
					_sy += _ay;
					if (_sy <= 0.0f) {
						_sy = 0.0f;
						_wait = DELTA_SEC;
						_mode++;
					}
				}
				break;
			case 1:
				// _wait starts at DELTA_SEC and loses Time.deltaTime * DELTA_SEC per frame, so the
				// hold lasts about one second of real time whatever DELTA_SEC is. After that,
				// _isDraw is cleared.
				if(_wait > 0){
					_wait -= Time.deltaTime * DELTA_SEC;
				}else{
					_isDraw = false;
				}
				break;
			default:
				break;
			}

			//-------------------------
			// spriteの描画
			//-------------------------
			if (_isDraw == false) {
				// Once _isDraw is false, the sprite is hidden and deactivated and _funcMain is
				// cleared, which ends all further updates for this marker.
				_sprEvo.Hide(true);
				_sprEvo.gameObject.active = false;
				_funcMain = false;
			} else {
				_sprEvo.gameObject.active = true;
				// Redrawn every frame from the fixed _x and the current _y, so the rise is
				// visible.
				_sprEvo.transform.position = calcoffset(new Vector3(_x, _y+_plateOfsY, EvoPrio));
				_sprEvo.Hide(false);
			}
		}

	}


	// ランク Obj. オブジェクトクラス
	private class BattleResultRank
	{
		const float BDGRANK_POS_FX		= 784.0f;
		const float BDGRANK_POS_X		= 654.0f;
		const float BDGRANK_SPD_X		= 12.0f;
		const float BDGRANK_ACC_X		= -0.5f;
		const float BDGRANK_POS_Y		= 388f;

		/// <summary>
		/// Digit 0 spins from -120 degrees in steps of 10 per call. Digit 1 slides from X 596
		/// toward 646, starting at speed 8, and the speed drops by 0.3 per call.
		/// </summary>
		const float RANK0_POS_X			= 774.0f;
		const float RANK0_POS_Y			= 86.0f;
		const float RANK0_ROT_START		= -120.0f;
		const float RANK0_ROT_SPEED		= 10.0f;
		const float RANK0EFF_ALPHA_SPEED= 0.02f;
		const float RANK0EFF_SCALE_SPEED= 0.05f;
		const float RANK1_POS_X			= 646.0f;
		const float RANK1_POS_Y			= 100.0f;
		const float RANK1_START_POS_X	= 596.0f;
		const float RANK1_M_X			= 8.0f;
		const float RANK1_A_X			= 0.3f;

		/// <summary>
		/// Length of the rank-base fade and horizontal stretch, in Time.deltaTime * DELTA_SEC
		/// units.
		/// </summary>
		const float RANK_BASE_ANM_TIME	= 6f;

		int _mode;
		bool _isDraw;
		float _rank0x;
		float _rank0y;
		float _rank1x;
		float _rank1y;
		float _rot0 = RANK0_ROT_START;
		float _scale0 = 2;
		float _mx1 = RANK1_M_X;


		/// <summary>
		/// Becomes true once the digit-0 spin has finished, and gates the flash fade in S_FuncMain.
		/// </summary>
		bool _rank0RotEndFlag;
		float _alpha0;
		float _alpha1;
		float _alpha0Eff;
		float _scale0Eff = 1.0f;

		/// <summary>
		/// Set once digit 0 reaches 0 degrees. Until then S_FuncMain hides the rank base on every
		/// call, even though Init and S_ObjAnimeInit show it.
		/// </summary>
		bool _rankBaseAnmStartFlag;
		float _rankBaseScale;
		float _rankBaseAlpha;
		float _rankBaseAnmCnt;

		private PackedSprite _sprRank0;	// ランク 1桁目
		private PackedSprite _sprRank1;	// ランク 2桁目
		private PackedSprite _sprRank0Eff;	// ランク 1桁目,エフェクト
		private PackedSprite _sprRankBase;	// ランクベース

		/// <summary>
		/// Animation numbers per rank index 0 to 5. The tables without E are used when isJP is true
		/// and the E tables otherwise, while rankSprId picks the base animation for any language. A
		/// rank outside 0 to 5 throws in S_ObjAnimeInit.
		/// </summary>
		int[] rank0Spr = new int[]{ 37, 27, 29, 31, 33, 35 };
		int[] rank0SprE = new int[]{ 55, 45, 47, 49, 51, 53 };
		int[] rank1Spr = new int[]{ 38, 28, 30, 32, 34, 36  };
		int[] rank1SprE = new int[]{ 56, 46, 48, 50, 52, 54  };
		int[] rankSprId = new int[]{18,13,14,15,16,17};

		public BattleResultRank()
		{

		}

		/// <summary>
		/// 初期化関数
		/// </summary>
		public void Init()
		{
			_isDraw = false;

			// One resource is loaded and instantiated four times, so all rank sprites come from
			// the same prefab; the loaded reference is dropped at the end.
			PackedSprite sprites = PackedSprite.LoadFromResource(PrefabName);

			_sprRank0 = PackedSprite.Instantiate(sprites);
			_sprRank0.CalcCamera = CalcCamera.GetCamera; // 他の方法でカメラを取得できるのであれば、そちらを優先する。
			_sprRank0.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;	// 中央
			_sprRank0.Hide( true );
			_sprRank0.gameObject.active = false;

			_sprRank0Eff = PackedSprite.Instantiate(sprites);
			_sprRank0Eff.CalcCamera = CalcCamera.GetCamera; // 他の方法でカメラを取得できるのであれば、そちらを優先する。
			_sprRank0Eff.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;	// 中央
			_sprRank0Eff.Hide( true );
			_sprRank0Eff.gameObject.active = false;

			_sprRank1 = PackedSprite.Instantiate(sprites);
			_sprRank1.CalcCamera = CalcCamera.GetCamera; // 他の方法でカメラを取得できるのであれば、そちらを優先する。
			// Digit 1, unlike digit 0 and its flash, gets no anchor set here.
			_sprRank1.Hide( true );
			_sprRank1.gameObject.active = false;

			_sprRankBase = PackedSprite.Instantiate(sprites);
			_sprRankBase.CalcCamera = CalcCamera.GetCamera; // 他の方法でカメラを取得できるのであれば、そちらを優先する。
			_sprRankBase.Hide( false );
			_sprRankBase.gameObject.active = true;

			sprites = null;
		}

		/// <summary>
		/// 更新関数
		/// </summary>
		public void Update()
		{
			// Init must have run first, because S_FuncMain touches the rank base sprite on every
			// call, whatever the mode.
			S_FuncMain();
		}

		/// <summary>
		/// 終了関数
		/// </summary>
		public void End()
		{
			// Each sprite is destroyed once and its field is nulled, so a second call to End finds
			// nothing left to destroy.
			if( _sprRank0 != null ) {
				GameObject.Destroy( _sprRank0.gameObject );	// スプライトをゲームから削除
				_sprRank0 = null;
			}
			if( _sprRank1 != null ) {
				GameObject.Destroy( _sprRank1.gameObject );	// スプライトをゲームから削除
				_sprRank1 = null;
			}
			if( _sprRank0Eff != null ) {
				GameObject.Destroy( _sprRank0Eff.gameObject );	// スプライトをゲームから削除
				_sprRank0Eff = null;
			}
			if( _sprRankBase != null ) {
				GameObject.Destroy( _sprRankBase.gameObject );	// スプライトをゲームから削除
				_sprRankBase = null;
			}
		}


		/// <summary>
		/// 初期化関数
		/// </summary>
		public void Tsk_Result_rankU_Entry(int rank)
		{
			// Must follow Init, since S_ObjAnimeInit configures the four sprites that Init
			// created.
			S_ObjAnimeInit(rank);
		}


		/// <summary>
		/// スプライト初期化
		/// </summary>
		private void S_ObjAnimeInit(int rank)
		{
			// Resets every animation value to its start, so the sequence can be replayed for a new
			// rank. Mode 0 then waits for the 0x8 bit before anything moves.
			_mode		= 0;

			_rank0RotEndFlag		= false;
			_alpha0		= 0f;
			_rot0 		= RANK0_ROT_START;
			_scale0		= 2f;
			_alpha1		= 0f;
			_mx1		= RANK1_M_X;
			_alpha0Eff	= 0f;
			_scale0Eff	= 1.0f;

			_rankBaseAnmStartFlag = false;
			_rankBaseScale		= 0f;
			_rankBaseAlpha		= 0f;
			_rankBaseAnmCnt		= 0f;

			_rank0x = RANK0_POS_X;
			_rank0y = RANK0_POS_Y;

			int anmNo = isJP ? rank0Spr[rank] : rank0SprE[rank];
			_sprRank0.gameObject.active = true;
			_sprRank0.transform.position = calcoffset(new Vector3(_rank0x, _rank0y, 19f));
			_sprRank0.transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
			// Digit 0, its flash and digit 1 all start fully transparent; S_FuncMain raises their
			// alpha later.
			_sprRank0.SetColor(new Color(1f, 1f, 1f, 0f));
			_sprRank0.PlayAnim(anmNo);
			_sprRank0.Hide(false);

			_sprRank0Eff.gameObject.active = true;
			_sprRank0Eff.transform.position = calcoffset(new Vector3(_rank0x, _rank0y, Rank0EffPrio));
			_sprRank0Eff.transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
			_sprRank0Eff.SetColor(new Color(1f, 1f, 1f, 0f));
			// The flash plays the same animation as digit 0 and sits over it at Rank0EffPrio
			// depth. After the spin it grows to 3x and fades out.
			_sprRank0Eff.PlayAnim(anmNo);
			_sprRank0Eff.Hide(false);

			_rank1x = RANK1_START_POS_X;
			_rank1y = RANK1_POS_Y;
			anmNo = isJP ? rank1Spr[rank] : rank1SprE[rank];
			_sprRank1.gameObject.active = true;
			_sprRank1.transform.position = calcoffset(new Vector3(_rank1x, _rank1y, Rank1Prio));
			_sprRank1.transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
			_sprRank1.SetColor(new Color(1f, 1f, 1f, 0f));
			_sprRank1.PlayAnim(anmNo);
			_sprRank1.Hide(false);

			anmNo = rankSprId[rank];
			_sprRankBase.gameObject.active = true;
			_sprRankBase.transform.position = calcoffset(new Vector3(RankBasePosX, RankBasePosY, 20.5f));
			_sprRankBase.transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
			_sprRankBase.PlayAnim(anmNo);
			_sprRankBase.Hide(false);

			_isDraw = true;
		}


		/// <summary>
		/// Tasks the result main.
		/// </summary>
		void S_FuncMain()
		{

			// cntEnd is local, so it only reaches 2 in a frame where both the flash alpha and the
			// flash scale are at their limits. Once clamped, each value re-clamps and counts again
			// on every later call.
			int cntEnd = 0;
			switch (_mode)
			{
			case 0:
				// Waits until bit 0x8 of _rep_flg is set, then plays the rank sound once and
				// starts the spin on the next call.
				if ((_rep_flg & 0x8) == 0x8) {
					SoundManager.PlaySE(SoundManager.eSELabel.Btl_result_rank);
					_mode++;
				}
				break;
			case 1:

				if (_rank0RotEndFlag == false) {
					// The spin moves a fixed 10 degrees per call, not per second. After 1 call
					// _rot0 is -110, giving _alpha0 = (1 - 110/120) / 2 ≈ 0.04 and _scale0 = 1 +
					// 110/120 * 2 ≈ 2.83. After 12 calls it is exactly 0, giving alpha 0.5 and
					// scale 1. The 13th call passes 0, clamps, and sets full alpha and a flash
					// alpha of 0.5.
					_rot0 += RANK0_ROT_SPEED;
					if (_rot0 > 0f) {
						_rot0 = 0f;
						_rank0RotEndFlag = true;
						_alpha0Eff = 0.5f;
						_alpha0 = 1f;
						_scale0 = 1f;
					} else {
						_alpha0 = (1f - Mathf.Abs(_rot0 / RANK0_ROT_START)) / 2f;
						_scale0 = 1f + (Mathf.Abs(_rot0 / RANK0_ROT_START) * 2f);
					}
				}
				// True from the 12th spin call on, one call before the spin flag is set, so the
				// digit-1 slide and the base animation start as soon as the angle reaches 0.
				if (_rot0 >= 0f) {
					_rankBaseAnmStartFlag = true;
					if (_rank1x < RANK1_POS_X) {
						// Digit 1 moves toward 646 by _mx1 times Time.deltaTime * DELTA_SEC.
						// Meanwhile _mx1 drops 0.3 per call from 8 and reaches 0 after about 27
						// calls, so the distance covered depends on frame time and can stop short
						// of or beyond 646.
						_rank1x += (_mx1 * (Time.deltaTime * DELTA_SEC));
					} else
					if (_rank1x > RANK1_POS_X) {
						_rank1x -= (_mx1 * (Time.deltaTime * DELTA_SEC));
					} else {
					}
					if (_mx1 > 0f) {
						_mx1 -= RANK1_A_X;
						if (_mx1 < 0f) {
							_mx1 = 0f;
						}
					}
					// Digit 1's alpha grows with the distance slid from 596, divided by
					// Battle_DeckPlatePosX; it is not clamped to 1.
					_alpha1 = Mathf.Abs((_rank1x - RANK1_START_POS_X) / Battle_DeckPlatePosX);
				}
				if (_rank0RotEndFlag==true) {
					// From 0.5, the flash loses 0.02 alpha per call and needs about 25 calls to
					// reach 0. Its scale gains 0.05 per call from 1 and needs about 40 calls to
					// pass 3. The scale limit comes later, so it decides when
					// StartFrameInOk_Battle runs and mode 2 stops the spin, slide and flash.
					_alpha0Eff -= RANK0EFF_ALPHA_SPEED;
					if (_alpha0Eff < 0f) {
						_alpha0Eff = 0f;
						cntEnd++;
					}
					_scale0Eff += RANK0EFF_SCALE_SPEED;
					if (_scale0Eff > 3f) {
						_scale0Eff = 3f;
						cntEnd++;
					}
					if (cntEnd >= 2) {
						StartFrameInOk_Battle();
						_mode = 2;
					}
				}
				break;
			case 2:
				break;
			default:
				break;
			}

			if (_rankBaseAnmStartFlag == false) {
				_sprRankBase.Hide(true);
				_sprRankBase.gameObject.active = false;
			} else {
				// The base stretches and fades in together: both scale X and alpha equal the count
				// divided by 6, clamped at 1, so at count 3 both are 0.5.
				_rankBaseAnmCnt += (Time.deltaTime * DELTA_SEC);
				if (_rankBaseAnmCnt > RANK_BASE_ANM_TIME) {
					_rankBaseAnmCnt = RANK_BASE_ANM_TIME;
				}
				_rankBaseScale = 1.0f * (_rankBaseAnmCnt / RANK_BASE_ANM_TIME);
				_rankBaseAlpha = 1.0f * (_rankBaseAnmCnt / RANK_BASE_ANM_TIME);

			}

			//-------------------------
			// spriteの描画
			//-------------------------
			if (_isDraw == false) {
				// With _isDraw false, as before the first S_ObjAnimeInit, all four sprites are
				// hidden and deactivated on each call.
				_sprRank0.Hide(true);
				_sprRank0.gameObject.active = false;

				_sprRank1.Hide(true);
				_sprRank1.gameObject.active = false;

				_sprRank0Eff.Hide(true);
				_sprRank0Eff.gameObject.active = false;

				_sprRankBase.Hide(true);
				_sprRankBase.gameObject.active = false;
			} else {
				_sprRank0.gameObject.active = true;
				_sprRank0.transform.position = calcoffset(new Vector3(_rank0x, _rank0y, 19f));
				_sprRank0.transform.rotation = Quaternion.Euler( 0.0f, 0.0f, _rot0 );
				_sprRank0.SetColor(new Color(1f, 1f, 1f, _alpha0));
				// _scale0 is 2 while mode 0 waits for the 0x8 bit, then shrinks to 1 over the
				// spin.
				_sprRank0.transform.localScale = new Vector3(_scale0, _scale0, 1f);	// 縦, 横
				_sprRank0.Hide(false);

				_sprRank1.gameObject.active = true;
				_sprRank1.transform.position = calcoffset(new Vector3(_rank1x, _rank1y, Rank1Prio));
				_sprRank1.SetColor(new Color(1f, 1f, 1f, _alpha1));
				_sprRank1.Hide(false);

				_sprRank0Eff.gameObject.active = true;
				_sprRank0Eff.transform.position = calcoffset(new Vector3(_rank0x, _rank0y, Rank0EffPrio));
				_sprRank0Eff.SetColor(new Color(1f, 1f, 1f, _alpha0Eff));
				_sprRank0Eff.transform.localScale = new Vector3(_scale0Eff, _scale0Eff, 1f);	// 縦, 横
				_sprRank0Eff.Hide(false);

				_sprRankBase.gameObject.active = true;
				// Only X uses _rankBaseScale and Y stays 1, so the base stretches out sideways.
				_sprRankBase.transform.localScale = new Vector3(_rankBaseScale, 1f, 1f);	// 縦, 横
				_sprRankBase.SetColor(new Color(1f, 1f, 1f, _rankBaseAlpha));
				_sprRankBase.Hide(false);
			}

		}

	}


	// バッジ・フード Obj. オブジェクトクラス
	private partial class BattleResultBelt
	{
		const float BDGBELT_POS_FX		= 20.0f;
		const float BDGBELT_POS_X		= -478.0f;
		const float BDGBELT_SPD_X		= 60f;
		const float BDGBELT_ACC_X		= -3.9199998f;
		const float BDGBELT_POS_Y		= 224.0f;
		const float BDGBELT_SPD_Y		= 40.0f;
		const float BDGBELT_ACC_Y		= 0f;
		public const float BDGBELT_SIZE_Y = 112.0f;
		const int BDGBELT_UPWAIT		= 4;		// 移動時間

		const float TEXT_LINE0_OFFSET_X		= 8.0f;
		const float TEXT_LINE0_OFFSET_Y		= 36.0f;
		const float TEXT_LINE1_OFFSET_X		= 8.0f;
		const float TEXT_LINE1_OFFSET_Y		= 67.0f;
		const float OBJ_BDG_OFFSET_X		= 422.0f;
		const float OBJ_BDG_OFFSET_Y		= 52.0f;
		const float OBJ_FOOD_OFFSET_X		= 368.0f;
		const float OBJ_FOOD_OFFSET_Y		= 2.0f;

		public const float BELT_DRAW_RANGE_POS_UP	= 150.0f;
		const float BELT_DRAW_RANGE_POS_BOTTOM	= 374.0f;

		/// <summary>
		/// Indexed by text line number, 0 or 1, matching _FontArg.
		/// </summary>
		float[] TextLineOffsetX = new float[]{TEXT_LINE0_OFFSET_X,TEXT_LINE1_OFFSET_X};
		float[] TextLineOffsetY = new float[]{TEXT_LINE0_OFFSET_Y,TEXT_LINE1_OFFSET_Y};


		// オブジェ設定
		float _spd_x;
		public float _spd_y;
	       float _spd_sx;
		float _spd_sy;
		float _spd_ax;
		float _spd_ay;

		/// <summary>
		/// Food icons are drawn at 1.5 times the base item scale; badges use BadgeScale instead.
		/// </summary>
		float foodScale = 1.5f;

		public int _mode = -1;
		float _deltaWait;

		int _cnt;

		private bool hide { get; set; }
		private float animcount { get; set; }
		int _anm_no;
		int[] plateAnim = new int[]{25,24,26};
		int[] plateAnimE = new int[]{43,42,44};
		private PackedSprite _sprBelt { get; set; }					// スプライト
		private PackedSprite _sprBeltObj { get; set; }				// バッジ・フードobj
		// ---> fontクラスの確保
		private SpriteText[] _FontArg = new SpriteText[2];
		/// <summary>
		/// Set false in S_FontInit and true when a S_FontSet_ method fills that line.
		/// </summary>
		private bool[] _FontArgLive = new bool[2];
		// <--- fontクラスの確保
		float _sprBeltObjOfsX;
		float _sprBeltObjOfsY;

		/// <summary>
		/// 初期化関数
		/// </summary>
		public void Init(int index, SpriteText spText0, SpriteText spText1)
		{
			// Both sprite fields are cleared first, and _sprBeltObj stays null when index falls in
			// neither range below.
			_sprBelt = null;
			_sprBeltObj = null;

			ResultPlate();
			S_FontInit( spText0, spText1 );

			// バッジ・フードobj
			if (index >= 0 && index < RESULT_GETBDG_MAX) {	// バッジ
				_sprBeltObj = PackedSprite.Instantiate(PackedSprite.LoadFromResource(BadgePrefabName));
				_sprBeltObj.CalcCamera = CalcCamera.GetCamera;
				_sprBeltObj.Hide(true);	
				_sprBeltObj.gameObject.active = false;
			} else
			if (index >= 48 && index < RESULT_BELT_MAX) {	// フード
				_sprBeltObj = PackedSprite.Instantiate(PackedSprite.LoadFromResource(FoodPrefabName));
				_sprBeltObj.CalcCamera = CalcCamera.GetCamera;
				_sprBeltObj.Hide(true);	
				_sprBeltObj.gameObject.active = false;
			}
		}

		/// <summary>
		///更新関数
		/// </summary>
		public void Update()
		{
			S_FuncMain();
		}

		/// <summary>
		/// 終了関数
		/// </summary>
		public void End()
		{

			// Each sprite and both text objects are destroyed once and nulled, so a second call to
			// End finds nothing left to destroy.
			if( _sprBelt != null ) {
				GameObject.Destroy( _sprBelt.gameObject );	// スプライトをゲームから削除
				_sprBelt = null;
			}
			if( _sprBeltObj != null ) {
				GameObject.Destroy( _sprBeltObj.gameObject );	// スプライトをゲームから削除
				_sprBeltObj = null;
			}
			for(int i = 0; i < 2; i++){
				if ( _FontArg[i] != null ) {
					GameObject.Destroy( _FontArg[i].gameObject );	// スプライトをゲームから削除
					_FontArg[i] = null;
				}
			}

		}

		// プレート初期化
		public void ResultPlate()
		{
			// The plate sprite is created hidden and inactive, with hide set to true; nothing here
			// shows it.
			PackedSprite sprites = PackedSprite.LoadFromResource(PrefabName);
			_sprBelt = PackedSprite.Instantiate(sprites);

			_sprBelt.CalcCamera = CalcCamera.GetCamera;
			_sprBelt.Hide(true);

			_sprBelt.gameObject.active = false;

			hide = true;

			sprites = null;
		}


		/// <summary>
		/// タスク エントリー
		/// </summary>
		/// <param name="beltNum">スプライト番号.</param>
		/// <param name="id">アイテム番号.</param>
		public void Tsk_Result_beltU_Entry(int beltNum, int id)
		{
			// S_ObjAnimeInit runs first, and the text and object setters then place their sprites
			// from _spd_x and _spd_y as they stand after that call.
			S_ObjAnimeInit(beltNum, id);

			// beltNum is compared with eModeFlag values. BDGOBJ and FOODOBJ set both text and
			// object sprite, SPEOBJ sets only text, and any other value sets neither.
			switch(beltNum){
			case (int)ResultShare.eModeFlag.BDGOBJ:
				SoundManager.PlaySE(SoundManager.eSELabel.Btl_result_badgeget);
				S_FontSet_Badge( beltNum, id );
				S_ObjSet_Badge(beltNum, id);
				break;
			case (int)ResultShare.eModeFlag.FOODOBJ:
				SoundManager.PlaySE(SoundManager.eSELabel.Btl_system_food);
				S_FontSet_Food( beltNum, id );
				S_ObjSet_Food(beltNum, id);
				break;
			case (int)ResultShare.eModeFlag.SPEOBJ:
				SoundManager.PlaySE(SoundManager.eSELabel.Btl_result_badgeget);
				S_FontSet_Special( beltNum, id );

				break;
			default:
				break;
			}

		}

		/// <summary>
		/// プレートフォント初期化設定(一回のみ実行させる)
		/// </summary>
		private void	S_FontInit( SpriteText spText0, SpriteText spText1 ) {	// フォント探索(初期化)
			// Both lines are bound to the passed SpriteText objects, set to _textsize and the base
			// scale, anchored upper left, and hidden. Both arguments must be non-null, because
			// each one is dereferenced at once.
			for( int i = 0; i < 2; i++ ){
				_FontArgLive[i] = false;
				if( i == 0 ) {
					_FontArg[i] = spText0;
				}else{
					_FontArg[i] = spText1;
				}
				_FontArg[i].CalcCamera = CalcCamera.GetCamera;
				_FontArg[i].SetCharacterSize(_textsize);
				_FontArg[i].transform.position = calcoffset(new Vector3(0f, 0f, 21f));
				_FontArg[i].transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
				_FontArg[i].Text = "[#FFFFFF]";
				_FontArg[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
				_FontArg[i].SetAlignment(SpriteText.Alignment_Type.Left);
				_FontArg[i].Hide( true );
				_FontArg[i].gameObject.active = false;
				}
		}

		/// <summary>
		/// メニュー項目のテキスト出力(バッジ)
		/// </summary>
		/// <remarks>渡された情報を整理し、テキスト出力を呼び出す。</remarks>
		/// <param name="beltNum">プレート番号.</param>
		/// <param name="id">アイテム番号.</param>
		private void	S_FontSet_Badge( int beltNum, int id ) {	// フォント設定(アップデート)
			int iFMode;
			string strMessageTbl_C;
			string strMessageTbl_N;
			// id indexes TempBattle.GetBadgeInfoList. The badge ID picks the name message, and the
			// owned count fills the second line.
			int iBadgeID = BattleResult.TempBattle.GetBadgeInfoList[ id ].BadgeID;
			int iOwn = BattleResult.TempBattle.GetBadgeInfoList[id].GetNum;
			iFMode = 0;
			strMessageTbl_C = MENU_RESULT_.GetMessage( 0 );
			strMessageTbl_N = MENU_BDGNAME_.GetMessage( 0 + iBadgeID );
			iFMode = 0;
			_FontArgLive[iFMode] = true;
			_FontArg[iFMode].gameObject.active = true;
			_FontArg[iFMode].Text = "[#000000]" + strMessageTbl_N;
			_FontArg[iFMode].transform.position = calcoffset(new Vector3(_spd_x + TextLineOffsetX[iFMode], _spd_y + TextLineOffsetY[iFMode]+langtextofsy, 21f));
			_FontArg[iFMode].transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
			_FontArg[iFMode].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
			_FontArg[iFMode].SetAlignment(SpriteText.Alignment_Type.Left);
			_FontArg[iFMode].Hide( false );
			iFMode = 1;
			_FontArgLive[iFMode] = true;
			_FontArg[iFMode].gameObject.active = true;
			_FontArg[iFMode].Text = "[#000000]" + UITextControl.Sprintf( strMessageTbl_C, string.Empty, iOwn );
			_FontArg[iFMode].transform.position = calcoffset(new Vector3(_spd_x + TextLineOffsetX[iFMode], _spd_y + TextLineOffsetY[iFMode]+langtextofsy, 21f));
			_FontArg[iFMode].transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
			_FontArg[iFMode].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
			_FontArg[iFMode].SetAlignment(SpriteText.Alignment_Type.Left);
			_FontArg[iFMode].Hide( false );
		}

		/// <summary>
		/// メニュー項目のテキスト出力(フード)
		/// </summary>
		/// <remarks>渡された情報を整理し、テキスト出力を呼び出す。</remarks>
		/// <param name="beltNum">プレート番号.</param>
		/// <param name="id">アイテム番号.</param>
		private void	S_FontSet_Food( int beltNum, int id ) {	// フォント設定(アップデート)
			int iFMode, strMessageTbl_food;string strMessageTbl_N;string strMessageTbl_B;string strMessageTbl_C;string strMessageTbl_Param;
			strMessageTbl_food = 0;
			// テキスト用メッセージテーブル設定
			int i = 0;
			// id 0 keeps message 0 of MENU_SYSTEM_. Any other id uses the partner type as the
			// message index, so partner type 2 gives message 2.
			if(id!=0){
				i=(int)BattleResult.TempBattle.PartnerType;
			}
			strMessageTbl_N = MENU_RESULT_.GetMessage( 1 );
			strMessageTbl_C = MENU_SYSTEM_.GetMessage( 0 + i );
			strMessageTbl_food = BattleResult.TempBattle.FoodInfoList[id].ID;
			// When isJP is false, the food name is the literal word food instead of a table
			// lookup.
			if(isJP){
			if(BattleResult.TempBattle.FoodInfoList[id].ExtraFlag == true)
				strMessageTbl_B = MENU_EXTRAFOODNAME_.GetMessage( 0 + strMessageTbl_food );
			else
				strMessageTbl_B = MENU_FOODNAME_.GetMessage( 0 + strMessageTbl_food );
			}else{
				strMessageTbl_B = "food";
			}

			int iParam;

			iParam = (int)BattleResult.TempBattle.FoodInfoList[id].Param;
			int iAdd;

			iAdd = BattleResult.TempBattle.FoodInfoList[id].Add;

			iFMode = 0;
			_FontArgLive[iFMode] = true;
			_FontArg[iFMode].gameObject.active = true;
			_FontArg[iFMode].Text = "[#000000]" + UITextControl.Sprintf( strMessageTbl_N, strMessageTbl_C, strMessageTbl_B );
			_FontArg[iFMode].transform.position = calcoffset(new Vector3(_spd_x + TextLineOffsetX[iFMode], _spd_y + TextLineOffsetY[iFMode]+langtextofsy, 21f));
			_FontArg[iFMode].transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
			_FontArg[iFMode].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
			_FontArg[iFMode].SetAlignment(SpriteText.Alignment_Type.Left);
			_FontArg[iFMode].Hide( false );
			if(BattleResult.TempBattle.FoodInfoList[id].ExtraFlag == true){
				iFMode = 1;
				_FontArgLive[iFMode] = true;
				_FontArg[iFMode].gameObject.active = true;
				_FontArg[iFMode].Text = "[#000000]" + MENU_RESULT_.GetMessage( 4 );
				_FontArg[iFMode].transform.position = calcoffset(new Vector3(_spd_x + TextLineOffsetX[iFMode], _spd_y + TextLineOffsetY[iFMode]+langtextofsy, 21f));
				_FontArg[iFMode].transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
				_FontArg[iFMode].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
				_FontArg[iFMode].SetAlignment(SpriteText.Alignment_Type.Left);
				_FontArg[iFMode].Hide( false );
			}else{
				strMessageTbl_B = MENU_RESULT_.GetMessage( 3 );
				strMessageTbl_Param = MENU_SYSTEM_.GetMessage( 4 + iParam );

				iFMode = 1;
				_FontArgLive[iFMode] = true;
				_FontArg[iFMode].gameObject.active = true;
				_FontArg[iFMode].Text = "[#000000]" + UITextControl.Sprintf( strMessageTbl_B, strMessageTbl_Param, iAdd );
				_FontArg[iFMode].transform.position = calcoffset(new Vector3(_spd_x + TextLineOffsetX[iFMode], _spd_y + TextLineOffsetY[iFMode]+langtextofsy, 21f));
				_FontArg[iFMode].transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);	// 縦, 横
				_FontArg[iFMode].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
				_FontArg[iFMode].SetAlignment(SpriteText.Alignment_Type.Left);
				_FontArg[iFMode].Hide( false );
			}
		}

		/// <summary>
		/// バッジ用プレート設定
		/// </summary>
		/// <param name="beltNum">プレート番号</param>
		/// <param name="id">アイテム番号</param>
		private void S_ObjSet_Badge(int beltNum, int id)
		{
			// The badge ID doubles as the animation number.
			int iAnmSeq = BattleResult.TempBattle.GetBadgeInfoList[id].BadgeID;
			_sprBeltObj.gameObject.active = true;
			_sprBeltObjOfsX = OBJ_BDG_OFFSET_X;
			_sprBeltObjOfsY = OBJ_BDG_OFFSET_Y;
			_sprBeltObj.transform.position = calcoffset(new Vector3(_spd_x + _sprBeltObjOfsX, _spd_y + _sprBeltObjOfsY, 21f));
			_sprBeltObj.transform.localScale = new Vector3(BadgeScale * mItemBaseScaleW, BadgeScale * mItemBaseScaleH, 1f);	// 縦, 横
			_sprBeltObj.pixelPerfect = true;
			// IDs of 900 and above are shifted down to start at 304, so 900 plays 304 and 905
			// plays 309.
			if( iAnmSeq >= 900 )
			{
				iAnmSeq = iAnmSeq - 900 + 304;
			}
			_sprBeltObj.PlayAnim(iAnmSeq);
			_sprBeltObj.Hide(false);
		}

		/// <summary>
		/// フード用プレート設定
		/// </summary>
		/// <param name="beltNum">プレート番号</param>
		/// <param name="id">アイテム番号</param>
		private void S_ObjSet_Food(int beltNum, int id)
		{
			int iAnmSeq = BattleResult.TempBattle.FoodInfoList[id].ID;
			_sprBeltObj.gameObject.active = true;
			_sprBeltObjOfsX = OBJ_FOOD_OFFSET_X;
			_sprBeltObjOfsY = OBJ_FOOD_OFFSET_Y;
			_sprBeltObj.transform.position = calcoffset(new Vector3(_spd_x + _sprBeltObjOfsX, _spd_y + _sprBeltObjOfsY, 21f));
			_sprBeltObj.transform.localScale = new Vector3(foodScale * mItemBaseScaleW, foodScale * mItemBaseScaleH, 1f);	// 縦, 横
			int animNo;
			// Extra and normal foods read their TextureID from different tables. The animation
			// played is TextureID minus 304, so TextureID 310 plays animation 6.
			if(BattleResult.TempBattle.FoodInfoList[id].ExtraFlag == true){
				animNo = ItemParam.GetExtraFoodData(iAnmSeq).TextureID;
			}else{
				animNo = ItemParam.GetFoodData(iAnmSeq).TextureID;
			}
			_sprBeltObj.PlayAnim(animNo - 304);
			_sprBeltObj.Hide(false);
		}

	}

}
