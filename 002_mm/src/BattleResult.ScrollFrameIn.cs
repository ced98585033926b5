/*
 * Runs the result screen's per-frame motion: touch and flick scrolling of the belt entry list, a
 * scroll bar that fades with touch activity, the staggered slide-in of title, background texts,
 * deck plate and OK button, and small nested helpers that place badge sprites on the plate. Each
 * step advances offsets by Time.deltaTime * DELTA_SEC and converts positions through calcoffset or
 * calctouchoffset. InitFrameIn_Battle must run before MainFrameIn_Battle, and the belt list only
 * starts once the frame-in sets _beltStartFlag. BeltTouchScroll sets scrollbar_dest, which DrawBar
 * fades the bar toward. The badge helpers add the shared _plateOfsY, so they move with the plate.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

///<summary>
///リザルト用クラス その関連
/// 
///</summary>
public partial class BattleResult : MonoBehaviour {

	///<summary>
	///ベルトスクロール
	///</summary>
	private void BeltTouchScroll(){
		// entryheight is the full list height in the units of _mItemListTop; with 5 entries it is
		// 5 * OkH. The bottom scroll limit used below is entryheight-slidemaxofs.
		float entryheight = OkH * _beltEntryCounter;
		// Touch region for dragging the list, 490 wide from x 0. Every hit test passes it through
		// calctouchoffset first.
		Rect TnhouseActiveRect = new Rect(0,TextSleepMesPosY,490,slidemaxofs);

		if(!_beltTouchScrollOkFlag){
			return;
		}
		// With three or fewer entries nothing scrolls. DrawBar uses the same threshold, so no bar
		// is drawn either.
		if(_beltEntryCounter <= 3){
			return;
		}
		// Setup pass that waits until every listed belt reaches _mode 2. It stacks their _spd_y as
		// 0, ybaundary, 2*ybaundary and so on, then sets the top to (count-3)*OkH; with 5 entries
		// that is 2*OkH. It returns without reading touch, and _drawEntryEndFlag skips this block
		// on later frames.
		if(!_drawEntryEndFlag){
			for(int i = 0; i < _beltEntryCounter; i++){
				if(_belt[_beltEntryIndex[i]]._mode != 2){
					return;
				}
			}
			int ysum = 0;
			for(int i = 0; i < _beltEntryCounter; i++){
				_belt[_beltEntryIndex[i]]._spd_y = ysum;
				ysum += ybaundary;
			}
			_mItemListTop = (_beltEntryCounter - 3) * OkH;
			_drawEntryEndFlag = true;
			return;
		}
		// While this flag is set, all input, snapping and the scroll bar fade target update at the
		// end are skipped.
		if(_barBeltMoveFlag) return;
		// Flicks count only outside overscroll, and only when both the start and current x lie
		// within the 490-wide list column.
		if(mUITouch.isFlickUp() && (!_mItemslideover)){
			if(mUITouch.StartPosition.x <= 490 && 
				mUITouch.OPosition.x <= 490){
				// A drag was still running when the flick fired. Its result is committed first:
				// top is the anchor top minus the finger travel, overscroll is flagged if that
				// falls outside 0..entryheight-slidemaxofs, and the drag state is cleared.
				if(_mItemListDrugF){
					_mItemListYofs = mUITouch.OPosition.y - _mItemListDrugOfs;
					_mItemListTop = _mItemListTopBack - _mItemListYofs;
					if(_mItemListTop < 0 || _mItemListTop > entryheight-slidemaxofs){
						_mItemslideover = true;
					}
					_mItemListDrugF = false;
					_mItemListTopBack = 0;
				}
				_mItemListDrugOfs = 0;
				_mItemListYofs = 0;
				// Flick velocity scaled by frame time increases the top, moving further down the
				// content.
				_mItemListTop += mUITouch.GetFlickMagY() * (Time.deltaTime * DELTA_SEC);
				// Hard stop at entryheight-168: the top is clamped, overscroll is flagged, the
				// direction is reversed and the flick ends. Within OkH of the bottom limit, the
				// distance to that limit is halved and the flick ends; with limit 400 and top 420,
				// the top becomes 410.
				if(_mItemListTop > entryheight-168){
					_mItemListTop = entryheight-168;
					_mItemslideover = true;
					_mScrollDir = -1;
					mUITouch.ResetFlick();
				}else if(_mItemListTop > entryheight-slidemaxofs-OkH){
					_mItemListTop = entryheight-slidemaxofs + (_mItemListTop-(entryheight-slidemaxofs))/2;
					_mScrollDir = 1;
					mUITouch.ResetFlick();
				}else{
					_mScrollDir = 1;
				}
				// The sound plays once per flick. The non-flick branches re-arm it.
				if(_flicksoundenable){
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
					_flicksoundenable = false;
				}
			}
			// A touch inside the list during a flick cancels the flick and records the touch y and
			// the current top as drag anchors.
			if(mUITouch.isActiveRect( calctouchoffset( TnhouseActiveRect))){
				mUITouch.ResetFlick();
				_mItemListDrugOfs = mUITouch.OPosition.y;
				_mItemListTopBack = _mItemListTop;
				_mItemListYofs = 0;
			}
		}else if(mUITouch.isFlickDown() && (!_mItemslideover)){
			if(mUITouch.StartPosition.x <= 490 && 
				mUITouch.OPosition.x <= 490){
				if(_mItemListDrugF){
					_mItemListYofs = mUITouch.OPosition.y - _mItemListDrugOfs;
					_mItemListTop = _mItemListTopBack - _mItemListYofs;
					if(_mItemListTop < 0 || _mItemListTop > entryheight-slidemaxofs){
						_mItemslideover = true;
					}
					_mItemListDrugF = false;
					_mItemListTopBack = 0;
				}
				_mItemListYofs = 0;
				_mItemListDrugOfs = 0;
				_mItemListTop -= mUITouch.GetFlickMagY() * (Time.deltaTime * DELTA_SEC);
				if(_mItemListTop < -168){
					_mItemListTop = -168;
					_mScrollDir = 1;
					_mItemslideover = true;
					mUITouch.ResetFlick();
				}else if(_mItemListTop < 56){//上限押出し式BACK
					// Between 0 and 56 the flick only stops. Below 0 the overshoot is halved, so
					// -40 becomes -20.
					if(_mItemListTop < 0){
						_mItemListTop /= 2;
					}
					_mScrollDir = -1;
					mUITouch.ResetFlick();
				}else{
					_mScrollDir = -1;
				}
				if(_flicksoundenable){
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
					_flicksoundenable = false;
				}
			}
			if(mUITouch.isActiveRect( calctouchoffset( TnhouseActiveRect))){
				mUITouch.ResetFlick();
				_mItemListDrugOfs = mUITouch.OPosition.y;
				_mItemListTopBack = _mItemListTop;
				_mItemListYofs = 0;
			}
		}else if(_mItemListTop%OkH >= 1 && (!_mItemslideover)){
			_flicksoundenable = true;
			// スクロールバーの表示
			if(!_mItemListDrugF && mUITouch.isActiveRect( calctouchoffset( TnhouseActiveRect))){
				// On the first touch frame the anchor is recorded, with the anchor top clamped to
				// -336..entryheight, and snapping stops. Once the finger moves more than 16 units
				// from the anchor, dragging starts. scrollbar_dest 1 fades the bar in.
				if(_mItemListDrugOfs == 0){
					_mScrollDir = 0;
					_mItemListDrugOfs = mUITouch.OPosition.y;
					_mItemListTopBack = _mItemListTop;
					if(_mItemListTopBack < -336){
						_mItemListTopBack = -336;
					}
					if(_mItemListTopBack > entryheight){
						_mItemListTopBack = entryheight;
					}
					_mItemListYofs = 0;
				}else if(Mathf.Abs(_mItemListDrugOfs-mUITouch.OPosition.y) > 16){
					_mItemListDrugF = true;
					_mItemListYofs = mUITouch.OPosition.y - _mItemListDrugOfs;
				}
				scrollbar_dest = 1;
			}
			// fura is the remainder before this frame's step. If the remainder wraps past 56 after
			// the step (for example 60 before and 3 after, going forward), a row boundary was
			// crossed, and the top is snapped to the row index times ybaundary.
			float fura = _mItemListTop%OkH;
			switch(_mScrollDir){
			case 1:
				_mItemListTop += 4 * (Time.deltaTime * DELTA_SEC);
				if(fura > 56 && _mItemListTop%OkH < 56){
					_mItemListTop = (int)(_mItemListTop/OkH) * ybaundary;
					_mScrollDir = 0;
				}
				break;
			case -1:
				_mItemListTop -= 4 * (Time.deltaTime * DELTA_SEC);
				if(fura < 56 && _mItemListTop%OkH > 56){
					// The step is added back before dividing, so truncation yields the row the
					// list was in before it crossed downward.
					_mItemListTop = (int)((_mItemListTop + 4 * (Time.deltaTime * DELTA_SEC))/OkH) * ybaundary;
					_mScrollDir = 0;
				}
				break;
			default:
				// With no direction, the list goes to the nearer side: forward when the remainder
				// is above 56, otherwise back.
				if(fura > 56){
					_mItemListTop += 4 * (Time.deltaTime * DELTA_SEC);
					if(_mItemListTop%OkH < 56){
						_mItemListTop = (int)(_mItemListTop/OkH) * ybaundary;
					}
				}else{
					_mItemListTop -= 4 * (Time.deltaTime * DELTA_SEC);
					if(_mItemListTop%OkH > 56){
						_mItemListTop = (int)((_mItemListTop + 4 * (Time.deltaTime * DELTA_SEC))/OkH) * ybaundary;
					}
				}
				break;
			}
		}else{
			// The list is on a boundary or overscrolled. The flick sound is re-armed and a touch
			// is anchored exactly as above.
			_flicksoundenable = true;
			if(!_mItemListDrugF && mUITouch.isActiveRect( calctouchoffset( TnhouseActiveRect))){
				if(_mItemListDrugOfs == 0){
					_mScrollDir = 0;
					_mItemListDrugOfs = mUITouch.OPosition.y;
					_mItemListTopBack = _mItemListTop;
					if(_mItemListTopBack < -336){
						_mItemListTopBack = -336;
					}
					if(_mItemListTopBack > entryheight){
						_mItemListTopBack = entryheight;
					}
					_mItemListYofs = 0;
				}else if(Mathf.Abs(_mItemListDrugOfs-mUITouch.OPosition.y) > 16){
					_mItemListDrugF = true;
					_mItemListYofs = mUITouch.OPosition.y - _mItemListDrugOfs;
				}
				scrollbar_dest = 1;
			}
			// Spring-back when not dragging. Below 0 the top rises by LvupPrio per tick, and on
			// reaching 0 overscroll clears and touch state resets. Past the bottom limit it falls
			// in the same way. In range it snaps to a row, and overscroll clears only once touch
			// is idle with no flick pending.
			if(!_mItemListDrugF){
				if(_mItemListTop < 0){
					_mItemListTop += LvupPrio * (Time.deltaTime * DELTA_SEC);
					_mItemslideover = true;
					if(_mItemListTop >= 0){
						_mItemListTop = 0;
						_mItemslideover = false;
						mUITouch.ResetState();
					}
					_mScrollDir = 0;
				}else if(_mItemListTop > entryheight-slidemaxofs){
					_mItemListTop -= LvupPrio * (Time.deltaTime * DELTA_SEC);
					_mItemslideover = true;
					if(_mItemListTop <= entryheight-slidemaxofs){
						_mItemListTop = entryheight-slidemaxofs;
						_mItemslideover = false;
						mUITouch.ResetState();
					}
					_mScrollDir = 0;
				}else{
					_mScrollDir = 0;
					_mItemListTop = (int)(_mItemListTop/OkH) * ybaundary;
					if(_mItemslideover && mUITouch.State == UITouchControl.eTouchState.NONE && !mUITouch.isFlickDown() && !mUITouch.isFlickUp()){
						_mItemslideover = false;
					}
				}
			}
		}
		
		// While dragging, the top follows the finger (anchor top minus travel), and overshoot past
		// either end is halved; with anchor 100 and travel 150 the top is -50, halved to -25.
		if(_mItemListDrugF){
			// Once the touch is no longer reported inside the full 960x640 rect, the final
			// position is committed, overscroll is flagged if out of range, and all drag state and
			// the touch state are reset.
			if(!mUITouch.isActiveRect(calctouchoffset(new Rect(1,1,960,640)))){
				_mItemListYofs = mUITouch.OPosition.y - _mItemListDrugOfs;
				_mItemListTop = _mItemListTopBack - _mItemListYofs;
				if(_mItemListTop < 0){
					_mItemListTop /= 2;
				}else if(_mItemListTop > entryheight-slidemaxofs){
					_mItemListTop = entryheight-slidemaxofs + (_mItemListTop-(entryheight-slidemaxofs))/2;
				}
				if(_mItemListTop < 0 || _mItemListTop > entryheight-slidemaxofs){
					_mItemslideover = true;
					mUITouch.ResetFlick();
				}
				_mItemListYofs = 0;
				_mItemListDrugOfs = 0;
				_mItemListDrugF = false;
				_mItemListTopBack = 0;
				mUITouch.ResetState();
			}else{
				_mItemListYofs = mUITouch.OPosition.y - _mItemListDrugOfs;
				_mItemListTop = _mItemListTopBack - _mItemListYofs;
				if(_mItemListTop < 0){
					_mItemListTop /= 2;
				}else if(_mItemListTop > entryheight-slidemaxofs){
					_mItemListTop = entryheight-slidemaxofs + (_mItemListTop-(entryheight-slidemaxofs))/2;
				}
			}
		}else if(_mScrollDir == 0){
			// Idle with no snap direction: a touch in the list anchors or starts a drag, and a
			// touch elsewhere clears the anchor.
			if(!mUITouch.isFlickUp() && !mUITouch.isFlickDown()){
				if(mUITouch.isActiveRect( calctouchoffset( TnhouseActiveRect))){
					if(_mItemListDrugOfs == 0){
						_mItemListDrugOfs = mUITouch.OPosition.y;
						_mItemListTopBack = _mItemListTop;
						if(_mItemListTopBack < -336){
							_mItemListTopBack = -336;
						}
						if(_mItemListTopBack > entryheight){
							_mItemListTopBack = entryheight;
						}
						_mItemListYofs = 0;
					}else if(Mathf.Abs(_mItemListDrugOfs-mUITouch.OPosition.y) > 16){
						_mItemListDrugF = true;
						_mItemListYofs = mUITouch.OPosition.y - _mItemListDrugOfs;
					}
					scrollbar_dest = 1;
				}else{
					_mItemListDrugOfs = 0;
					_mItemListYofs = 0;

				}
			}
		}else{
			// During a snap the anchor is dropped, so a drag cannot begin mid-snap.
			_mItemListDrugOfs = 0;
		}

		// itemlistbackpos holds last frame's top. The bar fades out only when the list is
		// untouched and the top did not move since then.
		if( ! mUITouch.isActiveRect( calctouchoffset( TnhouseActiveRect))
			&& _mItemListTop == itemlistbackpos ){
			scrollbar_dest = 0;
		} else {
			itemlistbackpos = _mItemListTop;
		}
	}

	/// <summary>
	/// スクロールバーの準備
	/// </summary>
	private void InitDrawBar(){

	}
	
	/// <summary>
	/// スクロールバーの描画
	/// </summary>
	private void DrawBar(){
		// Same gates as BeltTouchScroll: the bar appears only for more than three entries and
		// after the setup pass.
		if(_beltEntryCounter <= 3){
			return;
		}
		if(!_drawEntryEndFlag){
			return;
		}
		//バーの長さ
		float barlength = 3.0f / _beltEntryCounter * BAR_RANGE_H;
		//バーのY位置計算
		_barY = BAR_RANGE_H / ( OkH * _beltEntryCounter )  * _mItemListTop;
		// Bar length is 3/count of BAR_RANGE_H, so 6 entries give half the track. _barY maps the
		// top proportionally across the track and is clamped so the whole bar stays inside it.
		if(_barY < 0){
			_barY = 0;
		}else if(_barY > BAR_RANGE_H - barlength){
			_barY = BAR_RANGE_H - barlength;
		}

		//バーの描画
		_sprBarBody.gameObject.active = true;
		// The body is stretched vertically by barlength/10. The top and bottom pieces sit just
		// above and below it.
		_sprBarBody.transform.position = calcoffset(new Vector3(BAR_DRAW_X, _barY + BAR_DRAW_Y,BarPrio));
		_sprBarBody.transform.localScale = new Vector3(1,barlength/10,1);
		_sprBarBody.Hide(false);

		_sprBarTop.gameObject.active = true;
		_sprBarTop.transform.position = calcoffset(new Vector3(BAR_DRAW_X, _barY + BAR_DRAW_Y - 10 + 1, BarPrio));
		_sprBarTop.Hide(false);

		_sprBarBtm.gameObject.active = true;
		_sprBarBtm.transform.position = calcoffset(new Vector3(BAR_DRAW_X, _barY + barlength + BAR_DRAW_Y -1, BarPrio));
		_sprBarBtm.Hide(false);

		//フェードの処理
		//完全に透明になったら非表示にする
		if(scrollbar_alpha == 0){
			// The hide state uses the alpha from before this frame's fade step.
			_sprBarTop.Hide(true);
			_sprBarBody.Hide(true);
			_sprBarBtm.Hide(true);
		}else{
			_sprBarTop.Hide(false);
			_sprBarBody.Hide(false);
			_sprBarBtm.Hide(false);
		}
		//アルファ値がデストの場所と合っていないなら動かす
		if(scrollbar_alpha != scrollbar_dest){
			// Alpha moves toward scrollbar_dest (0 or 1) at Time.deltaTime/scrollbar_time per
			// frame, so a full fade takes scrollbar_time seconds. It is clamped so it never passes
			// the target.
			if(scrollbar_alpha > scrollbar_dest){
				scrollbar_alpha -= Time.deltaTime / scrollbar_time;
				if(scrollbar_alpha <= scrollbar_dest){
					scrollbar_alpha = scrollbar_dest;
				}
			}else{
				scrollbar_alpha += Time.deltaTime / scrollbar_time;
				if(scrollbar_alpha >= scrollbar_dest){
					scrollbar_alpha = scrollbar_dest;
				}
			}
		}
		// The same white tint with the current alpha goes to all three bar pieces.
		_sprBarTop.SetColor(new Color(1,1,1,scrollbar_alpha));
		_sprBarBody.SetColor(new Color(1,1,1,scrollbar_alpha));
		_sprBarBtm.SetColor(new Color(1,1,1,scrollbar_alpha));
	}


	/// <summary>
	/// Frame-In Sleepの初期化
	/// </summary>
	private void InitFrameIn_Sleep(){
		// Only the plate offset is reset, so the plate and the badges that add _plateOfsY draw at
		// rest with no slide.
		_plateOfsY = 0.0f;
	}

	/// <summary>
	/// Frame-In MarbleSlashの初期化
	/// </summary>
	private void InitFrameIn_MarbleSlash(){
		_plateOfsY = 0.0f;
	}

	/// <summary>
	/// Frame-In FriendExchangeの初期化
	/// </summary>
	private void InitFrameIn_FriendExchange(){
		_plateOfsY = 0.0f;
	}

	/// <summary>
	/// Frame-In Battleの初期化
	/// </summary>
	private void InitFrameIn_Battle(){
		// Every slide lasts 16 ticks, and each speed is its start offset divided by 16, signed
		// toward zero. The title moves 360/16 = 22.5 per tick, the background 934/16 ≈ 58.4, the
		// OK button 436/16 = 27.25, and the plate 484/16 = 30.25.
		int frames = 16;
		//タイトルオフセット・スピード初期化
		_deltaCntFrameIn = 0.0f;
		_allInFlag = false;
		_titleInFlag = 0;
		_bgInFlag = 0;
		_okInFlag = 0;
		_plateInFlag = 0;
		_titleOfsX = -360;
		_titleSpd = Mathf.Abs(_titleOfsX)/frames;
		_bgOfsX = 934;
		_bgSpd = -(Mathf.Abs(_bgOfsX)/frames);
		_okOfsY = 436;
		_okSpd = -(Mathf.Abs(_okOfsY)/frames);
		_plateOfsY = 484;
		_plateSpd = -(Mathf.Abs(_plateOfsY)/frames);
		// The belt list stays stopped until the title, background and plate slides all finish.
		_beltStartFlag = false;
	}

	/// <summary>
	/// メインフレームイン
	/// 
	/// </summary>
	private void MainFrameIn_Battle(){
		//フレームインが終わっているなら何もしない
		if(_allInFlag){
			return;
		}
		//フレームインのトリガを引く
		FrameInTrigger();
		//トリガー毎にフレームイン処理
		FrameInTitle();
		// Order matters: triggers are checked before moving, and the elapsed count is advanced
		// last, so the triggers see the previous frame's count.
		FrameInBase();
		FrameInPlate();
		//全てのトリガーが終わったらもう何もしない
		if(_titleInFlag == 2 && _bgInFlag == 2 && _plateInFlag == 2){
			_allInFlag = true;
			_beltStartFlag = true;
		}
		//経過時間
		_deltaCntFrameIn += Time.deltaTime * DELTA_SEC;
	}


	/// <summary>
	/// フレームイントリガを引く
	/// 
	/// </summary>
	private void FrameInTrigger(){
		// Flag states are 0 waiting, 1 moving and 2 done. Title, background and plate start at 19,
		// 27 and 35 ticks, and each trigger fires once.
		if(_titleInFlag == 0 && _deltaCntFrameIn >= 19){
			_titleInFlag = 1;
		}
		if(_bgInFlag == 0 && _deltaCntFrameIn >= 27){
			_bgInFlag = 1;
		}
		if(_plateInFlag == 0 && _deltaCntFrameIn >= 35){
			_plateInFlag = 1;
		}
	}
	
	/// <summary>
	/// フレームイン処理 タイトル
	/// 
	/// </summary>
	private void FrameInTitle(){
		// The title moves right until its offset passes 0, then clamps. Its position is written
		// every frame, so before the trigger it stays at offset -360.
		if(_titleInFlag == 1){
			_titleOfsX += _titleSpd * (Time.deltaTime * DELTA_SEC);
			if(_titleOfsX > 0){
				_titleOfsX = 0;
				_titleInFlag = 2;
			}
		}
		_sprTitle.transform.position = calcoffset(new Vector3(4f + _titleOfsX, TitlePosY, 20.5f));
	}
	
	/// <summary>
	/// フレームイン処理 基礎
	/// 
	/// </summary>
	private void FrameInBase(){
		// The background and every score text share _bgOfsX, so they slide in as one block.
		if(_bgInFlag == 1){
			_bgOfsX += _bgSpd * (Time.deltaTime * DELTA_SEC);
			if(_bgOfsX < 0){
				_bgOfsX = 0;
				_bgInFlag = 2;
			}
		}

		//背景
		_sprBg.transform.position=calcoffset(new Vector3(Battle_BgPosX + _bgOfsX, Battle_BgPosY, 20.5f));
		
		// ヒット数
		_textHit.transform.position = calcoffset(new Vector3(TextHitPosX + _bgOfsX,173 + langtextofsy,20));
		// タイム数
		_textTime.transform.position = calcoffset(new Vector3(TextTimePosX + _bgOfsX,173 + langtextofsy,20));
		// 獲得経験値
		_textGetBp.transform.position = calcoffset(new Vector3(896 + _bgOfsX,TextGetBpPosY + langtextofsy,20));
		// 制覇カウント
		_textRound.transform.position = calcoffset(new Vector3(732 + _bgOfsX,271 + langtextofsy,20));	
		_textRoundMag.transform.position = calcoffset(new Vector3(846 + _bgOfsX,271 + langtextofsy,20));
		// タイムランク
		_textTimeRank.transform.position = calcoffset(new Vector3(732 + _bgOfsX,305 + langtextofsy,20));	
		_textTimeRankMag.transform.position = calcoffset(new Vector3(846 + _bgOfsX,305 + langtextofsy,20));
		// 被ダメージ
		_textDamage.transform.position = calcoffset(new Vector3(732 + _bgOfsX,339 + langtextofsy,20));	
		_textDamageMag.transform.position = calcoffset(new Vector3(846 + _bgOfsX,339 + langtextofsy,20));
		// スペシャル
		_textSpecial.transform.position = calcoffset(new Vector3(732 + _bgOfsX,373 + langtextofsy,20));	
		_textSpecialMag.transform.position = calcoffset(new Vector3(846 + _bgOfsX,373 + langtextofsy,20));
		// 合計BP
		_textTotalBp.transform.position = calcoffset(new Vector3(896 + _bgOfsX,TextTotalBpPosY + langtextofsy,20));
	}

	/// <summary>
	/// フレームイン処理 プレート
	/// 
	/// </summary>
	private void FrameInPlate(){
		// The plate rises until its offset passes 0. Its front and back sprites use z 18 and 19 at
		// y 490 plus the offset.
		if(_plateInFlag == 1){
			_plateOfsY += _plateSpd * (Time.deltaTime * DELTA_SEC);
			if(_plateOfsY < 0){
				_plateOfsY = 0;
				_plateInFlag = 2;
			}
		}

		//プレート
		_sprDeckPlateF.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490 + _plateOfsY, 18));
		_sprDeckPlateB.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490 + _plateOfsY, 19));

		//非装備カバー
		int badge_num = TempBattle.BadgeEquipMax;
		// Covers go only on slots at index BadgeEquipMax or above, up to 6; with BadgeEquipMax 4,
		// slots 4 and 5 are covered. This reads TempBattle whatever the result type.
		for(int index = 0; index < 6; index++){
			if(index < badge_num){
				continue;
			}
			_sprSlotCover[index].transform.position = calcoffset(new Vector3(_slotCoverX[index], _slotCoverY + _plateOfsY, 16));
		}
	}

	/// <summary>
	/// Frame-Inスタート処理
	/// </summary>
	private void InitFrameInOk_Battle(){
	}

	/// <summary>
	/// フレームイン開始
	/// </summary>
	public static void StartFrameInOk_Battle(){
		//Okのフレームイン開始
		_okInFlag = 1;
	}



	//OKボタンフレームイン
	private void FrameInOk_Battle(){
		// The OK button rises from offset 436 to 0. On arrival, if mOnAnimation is set, it is
		// cleared and the touch state is reset.
		if(_okInFlag == 1){
			_okOfsY += (_okSpd * (Time.deltaTime * DELTA_SEC));
			if(_okOfsY < 0){
				_okOfsY = 0;
				_okInFlag = 2;
				// フレームイン完了でタッチフラグ動かす
				if(mOnAnimation){
					mOnAnimation = false;
					mUITouch.ResetState();
				}
			}
		}
		// OKボタン
		_sprOkButton.transform.position=calcoffset(new Vector3(OkPosX, OkPosY + _okOfsY, 19));
	}

	/// <summary>
	/// BadgeScaleクラス
	/// 
	/// </summary>
	private class BattleResultBdgSc {
		//バウンドアニメーション番号
		private const int ANM_RESULT_FAVORITE = 18;
		/// <summary>
		/// Animation indices passed to PlayAnim; FAVORITE and SHORTTAG_B share index 18. The E
		/// variants are chosen when isJP is false.
		/// </summary>
		private const int ANM_RESULT_SHORTTAG_S = 17;
		private const int ANM_RESULT_SHORTTAG_B = 18;
		private const int ANM_RESULT_SHORTTAG_SE = 26;
		private const int ANM_RESULT_SHORTTAG_BE = 27;

		//バッジ表示オブジェクト
		private PackedSprite _sprBdgSc;
		
		//表示位置
		private float _posX;
		private float _posY;
		
		//コンストラクタ
		public BattleResultBdgSc () {
			// 何もしない
		}

		/// <summary>
		/// 表示するオブジェクトに対するアニメーションの初期化
		/// </summary>
		public void Init() {

			// プレハブの読み込み
			_sprBdgSc = PackedSprite.Instantiate (PackedSprite.LoadFromResource(DeckPrefabName));
			// The sprite comes from DeckPrefabName, is tied to the shared camera, and starts
			// hidden and inactive until Tsk_Result_bdgSC_Entry places it.
			_sprBdgSc.CalcCamera = CalcCamera.GetCamera;
			
			// 初期はHide
			_sprBdgSc.Hide(true);
			_sprBdgSc.gameObject.active = false;

		}
		
		public void Update() {
		
			// Re-placing the sprite every frame keeps it following _plateOfsY.
			S_FuncMain();
			
		}
		
		public void End() {
			
			// ゲームオブジェクトの破棄
			if (_sprBdgSc != null){
				// The null check and reset make repeated End calls harmless.
				Object.Destroy(_sprBdgSc.gameObject);
				_sprBdgSc = null;
			}
			
		}
		
		/// <summary>
		/// Badge data comes from the store matching _resultType, and any other type falls back to
		/// TempBattle. posID indexes the six-entry x table, so only 0..5 are valid; y is 496.
		/// </summary>
		private void S_ObjAnimeInit(int posID){
			// x座標
			float[] x = new float[]{
				116,
				232,
				348,
				464,
				580,
				696
			};
			// y座標
			float y = 496;
			bool isdraw = false;
			// デフォルトアニメ番号
			int animeno = ANM_RESULT_FAVORITE;
			// 装備バッジ番号
			int badgeid = BADGE_SET_NONE;
			// 装備バッジ数
			int badgemax =0;
			// バッジスロットタイプ
			PlayerParam.eBadgeSlotType badgetype = PlayerParam.eBadgeSlotType.Main;
			if(_resultType == ResultShare.eResultType.Sleep){
				badgeid = TempSleep.SetBadgeList[posID].BadgeID;
				badgemax = TempSleep.BadgeEquipMax;
				_posX = x[posID];
				_posY = y;
			}else if(_resultType == ResultShare.eResultType.MarbleSlash){
				badgeid = TempMarbleSlash.SetBadgeList[posID].BadgeID;
				badgemax = TempMarbleSlash.BadgeEquipMax;
				_posX = x[posID];
				_posY = y;
			} else if(_resultType == ResultShare.eResultType.FriendExchange){
				badgeid = TempFriendExchange.SetBadgeList[posID].BadgeID;
				badgemax = TempFriendExchange.BadgeEquipMax;
				_posX = x[posID];
				_posY = y;
			} else {
				badgeid = TempBattle.SetBadgeList[posID].BadgeID;
				badgemax = TempBattle.BadgeEquipMax;
				_posX = x[posID];
				_posY = y;
			}
			// 装着していなければ非装備にする
			if(posID >= badgemax || badgeid == BADGE_SET_NONE){
				animeno = ANM_RESULT_FAVORITE;
				isdraw = false;
			} else {
				// バッジタイプを取得
				if(_resultType == ResultShare.eResultType.Sleep){
					badgetype = TempSleep.SetBadgeList[posID].BadgeSlotType;
				}else if(_resultType == ResultShare.eResultType.MarbleSlash){
					badgetype = TempMarbleSlash.SetBadgeList[posID].BadgeSlotType;
				}else if(_resultType == ResultShare.eResultType.FriendExchange){
					badgetype = TempFriendExchange.SetBadgeList[posID].BadgeSlotType;
				}else {
					badgetype = TempBattle.SetBadgeList[posID].BadgeSlotType;
				}
				// リザルトではアイコンなどの表示が異なるので、判定して分ける
				switch(badgetype){
				case PlayerParam.eBadgeSlotType.Main:
					animeno = ANM_RESULT_FAVORITE;
					isdraw = false;
					break;
				case PlayerParam.eBadgeSlotType.Sub:
					animeno = (isJP)? ANM_RESULT_SHORTTAG_S : ANM_RESULT_SHORTTAG_SE;
					isdraw = true;
					break;
				case PlayerParam.eBadgeSlotType.Always:
					animeno = (isJP)? ANM_RESULT_SHORTTAG_B : ANM_RESULT_SHORTTAG_BE;
					isdraw = true;
					break;
				default:
					break;
				}
			}

			// 表示オフ
			_sprBdgSc.gameObject.active = true;
			// The sprite is activated and positioned before PlayAnim, then hidden and deactivated
			// again if it is not to be drawn.
			_sprBdgSc.transform.position = BattleResult.calcoffset(new UnityEngine.Vector3(_posX, _posY + BattleResult._plateOfsY, 16));
			_sprBdgSc.transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1);
			// アニメーションセット
			_sprBdgSc.PlayAnim(animeno);

			// 非表示のコントロール
			if(isdraw == false){
				// 非表示にする
				_sprBdgSc.Hide(true);
				_sprBdgSc.gameObject.active = false;
			} else {
				// 表示にする
				_sprBdgSc.gameObject.active = true;
				_sprBdgSc.Hide(false);
			}
		}

		private void S_FuncMain(){
			// Follows the plate offset on every update.
			_sprBdgSc.transform.position = BattleResult.calcoffset(new UnityEngine.Vector3(_posX, _posY + BattleResult._plateOfsY, 16));
		}

		/// <summary>
		/// エントリー
		/// </summary>
		public void Tsk_Result_bdgSC_Entry(int posID){
			// 表示アニメーションを無効か初期化
			S_ObjAnimeInit(posID);
		}
	}

	/// <summary>
	/// BadgePrincessクラス
	/// 
	/// </summary>
	private class BattleResultBdgPri {
		
		//バッジ表示オブジェクト
		private PackedSprite _sprBdgPri;

		//表示位置
		private float _posX;
		private float _posY;

		//コンストラクタ
		public BattleResultBdgPri () {
			// 何もしない
		}
		
		/// <summary>
		/// 表示するオブジェクトに対するアニメーションの初期化
		/// </summary>
		public void Init() {

			// プレハブの読み込み
			_sprBdgPri = PackedSprite.Instantiate (PackedSprite.LoadFromResource(DeckPrefabName));
			_sprBdgPri.CalcCamera = CalcCamera.GetCamera;
			
			// 初期はHide
			_sprBdgPri.Hide(true);
			_sprBdgPri.gameObject.active = false;

		}
		
		public void Update() {

			S_FuncMain();

		}
		
		public void End() {
			
			// ゲームオブジェクトの破棄
			if (_sprBdgPri != null){
				Object.Destroy(_sprBdgPri.gameObject);
				_sprBdgPri = null;
			}
			
		}
		
		/// <summary>
		/// This x table is the first helper's table shifted 48 units left. A slot is drawn for
		/// every posID below the equip count, whatever badge it holds.
		/// </summary>
		private void S_ObjAnimeInit(int posID){
			// x座標
			float[] x = new float[]{
				68,
				184,
				300,
				416,
				532,
				648
			};
			// y座標
			float y = 496;
			bool isdraw = false;
			// デフォルトアニメ番号
			int animeno = (isJP ? 10 : CNT_TITLE_START);
			//装備バッジ数
			int badgemax = 0;
			if(_resultType == ResultShare.eResultType.Sleep){
				badgemax = TempSleep.BadgeEquipMax;
				_posX = x[posID];
				_posY = y;
			}else if(_resultType == ResultShare.eResultType.MarbleSlash){
				badgemax = TempMarbleSlash.BadgeEquipMax;
				_posX = x[posID];
				_posY = y;
			}else if(_resultType == ResultShare.eResultType.FriendExchange){
				badgemax = TempFriendExchange.BadgeEquipMax;
				_posX = x[posID];
				_posY = y;
			} else {
				badgemax = TempBattle.BadgeEquipMax;
				_posX = x[posID];
				_posY = y;
			}
			
			// プリンセスアニメ番号
			if(posID < badgemax){
				// The animation index is the base plus posID, so posID 2 gives 12 when isJP is
				// true.
				animeno = (isJP ? 10 : CNT_TITLE_START) + posID;
				isdraw = true;
			} else {
				isdraw = false;
			}
			
			// 表示オフ
			_sprBdgPri.gameObject.active = true;
			// Position matches S_FuncMain, so the sprite starts where the updates will keep it.
			_sprBdgPri.transform.position = BattleResult.calcoffset(new Vector3(_posX, _posY+BattleResult._plateOfsY, 16));
			_sprBdgPri.transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1);
			// アニメーションセット
			_sprBdgPri.PlayAnim(animeno);
			
			// 表示オンのコントロール
			if(!isdraw){
				// 非表示にする
				_sprBdgPri.Hide(true);
				_sprBdgPri.gameObject.active = false;
			} else {
				// 表示にする
				_sprBdgPri.gameObject.active = true;
				_sprBdgPri.Hide(false);
			}
		}

		private void S_FuncMain(){
			// Follows the plate offset on every update.
			_sprBdgPri.transform.position = BattleResult.calcoffset(new Vector3(_posX, _posY+BattleResult._plateOfsY, 16));
		}

		/// <summary>
		/// エントリー
		/// </summary>
		public void Tsk_Result_bdgPRI_Entry(int posID){
			// 表示アニメーションを無効か初期化
			S_ObjAnimeInit(posID);
		}

	}

	/// <summary>
	/// BadgeLvクラス
	/// 
	/// </summary>
	private partial class BattleResultBdgLv {

		// テキストオフセット
		private const float TEXT_OFS_X = 58;
		/// <summary>
		/// Offsets of the level text (58, -4) and the star (32, 2) relative to the badge position.
		/// </summary>
		private const float TEXT_OFS_Y = -4;
		// 星の位置
		private const float STAR_OFS_X = 32;	// x座標
		private const float STAR_OFS_Y = 2;		// y座標
		
		// 表示設定
		private bool _isDraw;
		
		// 配置位置
		private int _posID;
		// レベル表示
		private int _lvNum;
		
		// オブジェクト
		private PackedSprite _sprBdgLv;
		/// <summary>
		/// The star sprite loads from PrefabName, while the level sprite uses DeckPrefabName.
		/// </summary>
		private PackedSprite _sprBdgLvStar;
		private SpriteText _textBdgLv;
		
		//表示位置
		private float _posX;
		private float _posY;

		// レベルアニメーションフラグ
		private bool _lvStarFlag;

		public BattleResultBdgLv(){
			// 何もしない
		}
		
		/// <summary>
		/// 表示するオブジェクトに対するアニメーションの初期化
		/// </summary>
		public void Init(SpriteText spText) {

			// バッジレベルの読み込み
			_sprBdgLv = PackedSprite.Instantiate (PackedSprite.LoadFromResource(DeckPrefabName));
			// Both sprites start hidden and inactive, tied to the shared camera.
			_sprBdgLv.CalcCamera = CalcCamera.GetCamera;
			_sprBdgLv.Hide(true);
			_sprBdgLv.gameObject.active = false;
			
			// バッジレベル(星)の読み込み
			_sprBdgLvStar = PackedSprite.Instantiate (PackedSprite.LoadFromResource(PrefabName));
			_sprBdgLvStar.CalcCamera = CalcCamera.GetCamera;
			_sprBdgLvStar.Hide(true);
			_sprBdgLvStar.gameObject.active = false;
			
			// テキストレベル
			_textBdgLv = spText;
			// The text object comes from the caller but is owned here from now on: End destroys
			// its gameObject.
			_textBdgLv.CalcCamera = CalcCamera.GetCamera;
			_textBdgLv.SetCharacterSize(_textsize);
			_textBdgLv.Hide(true);
			_textBdgLv.gameObject.active = false;
		}
		
		public void Update() {
		
			S_FuncMain();
			
		}
		
		public void End() {
			
			// ゲームオブジェクトの破棄
			if (_sprBdgLv != null){
				// Each object is destroyed at most once; the null checks make repeated End calls
				// harmless.
				Object.Destroy(_sprBdgLv.gameObject);
				_sprBdgLv = null;
			}
			if (_sprBdgLvStar != null){
				Object.Destroy(_sprBdgLvStar.gameObject);
				_sprBdgLvStar = null;
			}
			if (_textBdgLv != null){
				Object.Destroy(_textBdgLv.gameObject);
				_textBdgLv = null;
			}
			
		}
	}
}
