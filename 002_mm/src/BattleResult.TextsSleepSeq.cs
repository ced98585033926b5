/*
 * Builds the result screen's SpriteText labels and sprites for four result types: battle, sleep,
 * marble slash and friend exchange. It also runs their per-frame sequences. S_ProcMain picks a
 * sequence by _resultType every frame. Each step method returns the next _main_mode, or -1 to stay
 * in the current mode. The count-up steps raise _rep_totalBpNow toward _rep_totalBpTrg while a
 * looping sound plays in _bpCountSE. S_ProcMain then rewrites the total-BP label from
 * _rep_totalBpNow, so the label shows the running count.
 */
using UnityEngine;

/// <summary>
/// バトルリザルト.
/// </summary>
public partial class BattleResult : MonoBehaviour {

	// リザルト用テキストを生成して表示する
	private SpriteText EntryResultText(Vector3 pos, string text, SpriteText.Anchor_Pos anchor, SpriteText.Alignment_Type align){
		// Every label goes through calcoffset for its position and is scaled by mItemBaseScaleW/H;
		// Hide(false) together with active = true is what makes it visible.
		SpriteText txt = getInstantiate();
		txt.CalcCamera = CalcCamera.GetCamera;
		txt.SetCharacterSize(_textsize);
		txt.transform.position = calcoffset(pos);
		txt.transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
		txt.Text = text;
		txt.SetAnchor(anchor);
		txt.SetAlignment(align);
		txt.Hide(false);
		txt.gameObject.active = true;
		return txt;
	}

	// バトル用の数値表示
	private void Tsk_Result_num_Param_Entry(){
		// Both tables have six entries, and a rank is used directly as the index, so rank 0 shows
		// "S" in Japanese and "★" otherwise.
		string[] rankJP = new string[]{"S","A","B","C","D","E"};
		string[] rankEN = new string[]{"★","A","B","C","D","E"};
		string str;

		// 獲得BP
		str = TempBattle.BattleGetBP.ToString();
		// The bracketed hex prefix on each string sets the text colour; the same three-part
		// pattern of number, colour and anchor repeats for every row below.
		_textGetBp = EntryResultText(new Vector3(896f + _bgOfsX, TextGetBpPosY + langtextofsy, 20f), "[#1C1C1C]" + str,
			SpriteText.Anchor_Pos.Upper_Right, SpriteText.Alignment_Type.Right);

		// ラウンド
		str = TempBattle.Round.ToString();
		_textRound = EntryResultText(new Vector3(732f + _bgOfsX, 271f + langtextofsy, 20f), "[#FFE400]" + str,
			SpriteText.Anchor_Pos.Upper_Center, SpriteText.Alignment_Type.Center);
		// Coefficients are stored as tenths, so a RoundCoefficient of 15 becomes 1.5f and prints
		// as "1.5".
		str = (TempBattle.RoundCoefficient / 10f).ToString("F1");
		_textRoundMag = EntryResultText(new Vector3(846f + _bgOfsX, 271f + langtextofsy, 20f), "[#FFE400]" + str,
			SpriteText.Anchor_Pos.Upper_Left, SpriteText.Alignment_Type.Left);

		// タイムランク
		str = isJP ? rankJP[(int)TempBattle.TimeRank] : rankEN[(int)TempBattle.TimeRank];
		_textTimeRank = EntryResultText(new Vector3(732f + _bgOfsX, 305f + langtextofsy, 20f), "[#FFE400]" + str,
			SpriteText.Anchor_Pos.Upper_Center, SpriteText.Alignment_Type.Center);
		str = (TempBattle.TimeCoefficient / 10f).ToString("F1");
		_textTimeRankMag = EntryResultText(new Vector3(846f + _bgOfsX, 305f + langtextofsy, 20f), "[#FFE400]" + str,
			SpriteText.Anchor_Pos.Upper_Left, SpriteText.Alignment_Type.Left);

		// ダメージランク
		str = isJP ? rankJP[(int)TempBattle.DamageRank] : rankEN[(int)TempBattle.DamageRank];
		_textDamage = EntryResultText(new Vector3(732f + _bgOfsX, 339f + langtextofsy, 20f), "[#FFE400]" + str,
			SpriteText.Anchor_Pos.Upper_Center, SpriteText.Alignment_Type.Center);
		str = (TempBattle.DamageCoefficient / 10f).ToString("F1");
		_textDamageMag = EntryResultText(new Vector3(846f + _bgOfsX, 339f + langtextofsy, 20f), "[#FFE400]" + str,
			SpriteText.Anchor_Pos.Upper_Left, SpriteText.Alignment_Type.Left);

		// ボーナス
		str = TempBattle.GetBonusTagNum.ToString();
		_textSpecial = EntryResultText(new Vector3(732f + _bgOfsX, 373f + langtextofsy, 20f), "[#FFE400]" + str,
			SpriteText.Anchor_Pos.Upper_Center, SpriteText.Alignment_Type.Center);
		str = (TempBattle.BonusCoefficient / 10f).ToString("F1");
		_textSpecialMag = EntryResultText(new Vector3(846f + _bgOfsX, 373f + langtextofsy, 20f), "[#FFE400]" + str,
			SpriteText.Anchor_Pos.Upper_Left, SpriteText.Alignment_Type.Left);

		// 合計BP
		str = _rep_totalBpNow.ToString();
		// Shows the current count, not the target, so S_ProcMain can later overwrite this label
		// each frame as the count rises.
		_textTotalBp = EntryResultText(new Vector3(896f + _bgOfsX, TextTotalBpPosY + langtextofsy, 20f), "[#0066FF]" + str,
			SpriteText.Anchor_Pos.Upper_Right, SpriteText.Alignment_Type.Right);
	}

	// スリープ用のメッセージ表示
	private void Tsk_Result_textScr_sleep_Entry(){
		_textSleepMes = EntryResultText(new Vector3(332f, TextSleepMesPosY + langtextofsy, 19f), "[#FFFFF3]" + MENU_RESULT_.GetMessage(55),
			SpriteText.Anchor_Pos.Upper_Center, SpriteText.Alignment_Type.Center);

		// The four time parts are read up front; the message format depends on whether there is at
		// least one day.
		int days = TempSleep.Days;
		int hour = TempSleep.Hour;
		int minute = TempSleep.Minute;
		int second = TempSleep.Second;
		string msg;
		// With one or more days the seconds are dropped and days, hours and minutes fill the
		// format; otherwise hours, minutes and seconds are shown.
		if(days > 0){
			msg = UITextControl.Sprintf(MENU_RESULT_.GetMessage(60), new object[]{days, hour, minute});
		}else{
			msg = UITextControl.Sprintf(MENU_RESULT_.GetMessage(61), new object[]{hour, minute, second});
		}
		_textSleepTimeMes = EntryResultText(new Vector3(332f, TextSleepTimeMesPosY + langtextofsy, 19f), "[#1C1C1C]" + msg,
			SpriteText.Anchor_Pos.Upper_Center, SpriteText.Alignment_Type.Center);
	}

	// スリープ用の数値表示
	private void Tsk_Result_num_Param_sleep_Entry(){
		// Seven fixed column positions, one for each entry of SleapGetBPTable, all on the same
		// row.
		float[] posX = new float[]{87f, 169f, 251f, 332f, 414f, 497f, 578f};
		float posY = 325f;
		float totalPosX = 440f;
		float totalPosY = 382f;

		for(int i=0;i<7;i++){
			int bp = TempSleep.SleapGetBPTable[i];
			// Columns with a BP of zero or less are drawn in a lighter grey than columns that
			// earned BP.
			string color = (bp > 0) ? "[#101010]" : "[#5C5C5C]";
			_textSleepBp[i] = EntryResultText(new Vector3(posX[i], posY + langtextofsy, 19f), color + bp.ToString(),
				SpriteText.Anchor_Pos.Upper_Center, SpriteText.Alignment_Type.Center);
		}

		_textSleepTotalBp = EntryResultText(new Vector3(totalPosX, totalPosY + langtextofsy, 19f), "[#0066FF]" + _rep_totalBpNow.ToString(),
			SpriteText.Anchor_Pos.Upper_Right, SpriteText.Alignment_Type.Right);
	}

	// マーブルスラッシュ用の数値表示
	private void Tsk_Result_num_Param_mabs_Entry(){
		// Builds the four labels inline rather than through EntryResultText, taking position,
		// anchor and alignment from the mbs tables at the same index; no localScale is set here.
		for(int i=0;i<4;i++){
			SpriteText txt = getInstantiate();
			_textMbs[i] = txt;
			txt.CalcCamera = CalcCamera.GetCamera;
			txt.SetCharacterSize(_textsize);
			txt.transform.position = calcoffset(new Vector3(mbsposx[i], mbsposy[i] + langtextofsy, 19f));
			txt.SetAnchor(mbsanchor[i]);
			txt.SetAlignment(mbsalign[i]);
			switch(i){
			case 0:
				txt.Text = "[#040404]" + TempMarbleSlash.AccessGetBP.ToString();
				break;
			case 1:
				// Powers are stored as tenths and split by integer division and remainder, so a
				// DeckPower of 23 prints as "2.3".
				txt.Text = "[#FFE400]" + (TempMarbleSlash.DeckPower / 10).ToString() + "." + (TempMarbleSlash.DeckPower % 10).ToString();
				break;
			case 2:
				txt.Text = "[#FFE400]" + (TempMarbleSlash.WinPower / 10).ToString() + "." + (TempMarbleSlash.WinPower % 10).ToString();
				break;
			case 3:
				// Slot 3 holds the running total that S_ProcMain refreshes each frame during the
				// marble slash sequence.
				txt.Text = "[#0066FF]" + _rep_totalBpNow.ToString();
				break;
			}
			txt.Hide(false);
			txt.gameObject.active = true;
		}
	}

	// フレンド交換用の表示
	private void Tsk_Result_num_Param_friendex_Entry(){
		string itemName = string.Empty;

		// Only slot 0 of _textMbs is used in this mode, holding the total BP that S_ProcMain
		// refreshes.
		_textMbs[0] = getInstantiate();
		_textMbs[0].CalcCamera = CalcCamera.GetCamera;
		_textMbs[0].SetCharacterSize(_textsize);
		_textMbs[0].SetAnchor(fexanchor[0]);
		_textMbs[0].SetAlignment(fexalign[0]);
		_textMbs[0].transform.position = calcoffset(new Vector3(fexposx[0], fexposy[0] + langtextofsy, 19f));
		_textMbs[0].Text = "[#0066FF]" + _rep_totalBpNow.ToString();
		_textMbs[0].Hide(false);
		_textMbs[0].gameObject.active = true;

		// 獲得アイテム
		if(Item.ItemParam.GetItemType(TempFriendExchange.ResultGetItem) == Item.eItemType.Badge){
			_sprFriendEx = PackedSprite.Instantiate(PackedSprite.LoadFromResource(BadgePrefabName));
			_sprFriendEx.CalcCamera = CalcCamera.GetCamera;
			_sprFriendEx.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_LEFT);
			_sprFriendEx.pixelPerfect = true;
			_sprFriendEx.transform.localScale = new Vector3(BadgeScale, BadgeScale, 1f);
			_sprFriendEx.PlayAnim(BadgeParam.GetBadgeData(TempFriendExchange.ResultGetItem).NameID - 1);
			_sprFriendEx.transform.position = calcoffset(new Vector3(276f, 268f, 19f));
			_sprFriendEx.Hide(false);
			itemName = MENU_BDGNAME_.GetMessage(TempFriendExchange.ResultGetItem);
		}else{
			_sprFriendEx = PackedSprite.Instantiate(PackedSprite.LoadFromResource(FoodPrefabName));
			_sprFriendEx.CalcCamera = CalcCamera.GetCamera;
			_sprFriendEx.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
			// The index is the item's position within its own type, used both for the data lookup
			// and for the name message.
			int index = Item.ItemParam.GetTypeItemIndex(TempFriendExchange.ResultGetItem);
			// An item type outside these three cases plays no animation, and itemName stays empty.
			switch(Item.ItemParam.GetItemType(TempFriendExchange.ResultGetItem)){
			case Item.eItemType.Equip:
				_sprFriendEx.PlayAnim(Item.ItemParam.GetEquipData(index).TextureID - 304);
				itemName = MENU_ITEMNAME_.GetMessage(index);
				break;
			case Item.eItemType.Food:
				_sprFriendEx.PlayAnim(Item.ItemParam.GetFoodData(index).TextureID - 304);
				itemName = MENU_FOODNAME_.GetMessage(index);
				break;
			case Item.eItemType.Tresure:
				_sprFriendEx.PlayAnim(Item.ItemParam.GetTreasureData(index).TextureID - 304);
				itemName = MENU_TREASURENAME_.GetMessage(index);
				break;
			}
			_sprFriendEx.transform.position = calcoffset(new Vector3(284f, 276f, 19f));
			_sprFriendEx.Hide(false);
		}

		// メッセージ
		string msg;
		string friendName = MiscParam.GetMiscParam.lastfriendname;
		// Names of 20 or more characters are cut to 19 plus "...", so a 25-character name becomes
		// 22 characters, and a name of exactly 20 is also cut.
		if(friendName.Length >= 20){
			friendName = friendName.Substring(0, 19) + "...";
		}
		// A nowfriendid of -1 selects message 298 with no name; otherwise the friend's
		// exchangeCount chooses between the first-exchange message and the repeat message.
		if(MiscParam.GetMiscParam.nowfriendid != -1){
			if(MiscParam.GetMiscParam.friendData[MiscParam.GetMiscParam.nowfriendid].exchangeCount <= 1){
				msg = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(269), new object[]{friendName});
			}else{
				msg = MENU_SYSTEM_.GetMessage(270);
				if(isJP){
					// The repeat message takes the name and the count in the opposite order
					// outside Japanese, matching the argument order each language's format string
					// expects.
					msg = UITextControl.Sprintf(msg, new object[]{friendName, MiscParam.GetMiscParam.lastfriendexchangecount});
				}else{
					msg = UITextControl.Sprintf(msg, new object[]{MiscParam.GetMiscParam.lastfriendexchangecount, friendName});
				}
			}
		}else{
			msg = MENU_SYSTEM_.GetMessage(298);
		}
		// The item line is appended first and filled by a second Sprintf, so the earlier
		// formatting must have consumed the name and count arguments.
		msg = msg + "\n" + MENU_SYSTEM_.GetMessage(271);
		msg = UITextControl.Sprintf(msg, new object[]{itemName});

		// This message is drawn through the TestFontSprite font calls into _textFrex, not as a
		// SpriteText.
		TestFontSprite.iOSFontSetAreaUI(_textFrex, 550, 110, isiPad);
		TestFontSprite.iOSFontSetAlignCenter(_textFrex, true);
		TestFontSprite.iOSFontPrintForUI(_textFrex, msg, new Vector3(68f, TextSleepMesPosY, 19f), Color.white);
	}

	// スロットカバー
	private void Tsk_Result_slotCover_Entry(int posID){
		float[] posX = new float[]{68f, 184f, 300f, 416f, 532f, 648f};
		BadgeParts_[] parts = new BadgeParts_[]{BadgeParts_.CoverA, BadgeParts_.CoverB, BadgeParts_.CoverC, BadgeParts_.CoverD};
		// The player's deck value indexes the four-entry parts table, and posID indexes the six X
		// positions.
		ushort deck = PlayerParam.GetPlayerParam.Neku.Deck;

		_slotCoverX[posID] = posX[posID];
		_slotCoverY = BAR_DRAW_X;

		PackedSprite spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource(DeckPrefabName));
		_sprSlotCover[posID] = spr;
		spr.CalcCamera = CalcCamera.GetCamera;
		spr.transform.position = calcoffset(new Vector3(_slotCoverX[posID], _slotCoverY + _plateOfsY, 16f));
		spr.transform.localScale = new Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
		// The cover's appearance is the animation index of the deck's BadgeParts_ value.
		spr.PlayAnim((int)parts[deck]);
		spr.Hide(false);
		spr.gameObject.active = true;
	}

	/// <summary>
	/// Re-enters the five per-badge display tasks for one slot; the evolution step calls this after
	/// BadgeEvolution so the slot redraws with the evolved badge.
	/// </summary>
	private void S_BdgTsk_Entry(int posID){
		_bdg[posID].Tsk_Result_bdg_Entry(posID);
		_bdgBp[posID].Tsk_Result_bdgBP_Entry(posID);
		_bdgLv[posID].Tsk_Result_bdgLV_Entry(posID);
		_bdgPri[posID].Tsk_Result_bdgPRI_Entry(posID);
		_bdgSc[posID].Tsk_Result_bdgSC_Entry(posID);
	}

	// バッジ関連の更新
	private void S_UpdateBadgeAll(){
		UpdateBdg();
		UpdateBdgBp();
		UpdateBdgLv();
		UpdateBdgPri();
		UpdateBdgSc();
		UpdateFlash();
		UpdateLvup();
		UpdateStar();
		UpdateEvo();
	}

	private void S_ProcMain(){
		// Each branch runs its sequence step first and then writes the label, so the label shows
		// the value after this frame's count-up.
		if(_resultType == ResultShare.eResultType.Sleep){
			S_SeqMain_Sleep();
			_textSleepTotalBp.Text = "[#0066FF]" + _rep_totalBpNow.ToString();
			S_UpdateBadgeAll();
		}else if(_resultType == ResultShare.eResultType.MarbleSlash){
			S_SeqMain_MabuSura();
			_textMbs[3].Text = "[#0066FF]" + _rep_totalBpNow.ToString();
			S_UpdateBadgeAll();
		}else if(_resultType == ResultShare.eResultType.FriendExchange){
			S_SeqMain_FriendExchange();
			_textMbs[0].Text = "[#0066FF]" + _rep_totalBpNow.ToString();
			S_UpdateBadgeAll();
		}else{
			// Any result type not listed above, including battle, takes this branch, which also
			// drives the frame-in, rank, belt and bar animations.
			S_SeqMain_Battle();
			_textTotalBp.Text = "[#0066FF]" + _rep_totalBpNow.ToString();
			MainFrameIn_Battle();
			FrameInOk_Battle();
			UpdateRank();
			UpdateBelt();
			S_UpdateBadgeAll();
			BeltTouchScroll();
			DrawBar();
		}
	}

	private void S_SeqMain_Sleep(){
		// Mode 5 returns -1, so the sequence stays there; a -1 from any step leaves _main_mode
		// unchanged for the next frame.
		int next = -1;
		switch(_main_mode){
		case 0:
			next = S_SeqMain_Mode0();
			break;
		case 1:
			next = S_SeqMain_Sleep1_0();
			break;
		case 2:
			next = S_SeqMain_Sleep1_1();
			break;
		case 3:
			next = S_SeqMain_Sleep2_0();
			break;
		case 4:
			next = S_SeqMain_Sleep3_0();
			break;
		case 5:
			next = S_SeqMain_Sleep_End();
			break;
		}
		if(next != -1){
			_main_mode = next;
		}
	}

	private int S_SeqMain_Sleep1_0(){
		// Sets the exit mode for the sleep result, then starts the loop sound only if there is BP
		// left to count.
		_rep_exit_mode = 5;
		if(_rep_totalBpNow < _rep_totalBpTrg){
			_bpCountSE = SoundManager.PlaySE(SoundManager.eSELabel.Btl_result_counterloop);
		}
		return 2;
	}

	// BPカウントアップ
	private int S_SeqMain_Sleep1_1(){
		int next = -1;
		int addBp;

		// 画面タッチ中は早送り
		if(mUITouch.isActiveRect(new Rect(1f, 1f, 960f, 640f))){
			_rep_flg |= RESULT_FLG_SKIP;
			addBp = 5;
		}else{
			// Clears only bit 0x10 of _rep_flg and keeps every other bit.
			_rep_flg &= 0xFFFFFFEFu;
			addBp = 1;
		}

		// Overshoot is absorbed here: with 97 of 100 and a touch held, one frame adds 5 to reach
		// 102, and the next frame clamps it back to 100.
		if(_rep_totalBpNow >= _rep_totalBpTrg){
			_rep_totalBpNow = _rep_totalBpTrg;
			if(_bpCountSE != null){
				_bpCountSE.Stop();
				_bpCountSE = null;
			}

			bool isEvolution = false;
			_pobj_cnt = 0;
			int equipMax = TempSleep.BadgeEquipMax;
			// Scans every equipped badge; if any will evolve, the sequence waits 60 frames and
			// moves to mode 3, otherwise it goes straight to mode 4.
			for(int i=0;i<equipMax;i++){
				if(TempSleep.SetBadgeList[i].IsEvolution){
					isEvolution = true;
				}
			}
			if(isEvolution){
				_pobj_wait = 60;
				next = 3;
			}else{
				_pobj_wait = 0;
				next = 4;
			}
			return next;
		}

		_rep_totalBpNow += addBp;
		for(int i=0;i<TempSleep.BadgeEquipMax;i++){
			// Each badge gets the same per-frame increment; the returned state starts a flash for
			// an evolution or a level-up effect with its stars.
			ResultShare.eBadgeResultState state = TempSleep.SetBadgeList[i].AddBadgeBP(ResultShare.eBadgeTargeBP.Sleep, addBp, _rep_totalBpTrg);
			if(state == ResultShare.eBadgeResultState.Evolution){
				_flash[i].Tsk_Result_flash_Entry(i);
			}else if(state == ResultShare.eBadgeResultState.LevelUP){
				_lvup[i].Tsk_Result_lvup_Entry(i);
				for(int j=0;j<BDGSTAR_MAX;j++){
					_star[i, j].Tsk_Result_star_Entry(i, 0);
				}
			}
		}
		S_FlashTaskAnime();
		return next;
	}

	// バッジ進化
	private int S_SeqMain_Sleep2_0(){
		int next = -1;
		// Runs the wait down first, then checks one badge per frame; a badge that is not evolving
		// is skipped on that frame.
		if(_pobj_wait > 0){
			_pobj_wait--;
		}else if(TempSleep.SetBadgeList[_pobj_cnt].IsEvolution){
			// An evolving badge waits here until the flash state reaches mode 20 with no wait
			// left, then evolves, redraws, stops its flash and starts the EVO_WAIT_TIME delay
			// before the next badge.
			if(_rep_flashMode == 20 && _rep_flashWait == 0){
				TempSleep.SetBadgeList[_pobj_cnt].BadgeEvolution();
				S_BdgTsk_Entry(_pobj_cnt);
				_evo[_pobj_cnt].Tsk_Result_evo_Entry(_pobj_cnt);
				for(int i=0;i<BDGSTAR_MAX;i++){
					_star[_pobj_cnt, i].Tsk_Result_star_Entry(_pobj_cnt, 1);
				}
				StopRequestFlash(_pobj_cnt);
				_pobj_wait = EVO_WAIT_TIME;
				_pobj_cnt++;
			}
		}else{
			_pobj_cnt++;
		}
		S_FlashTaskAnime();

		// Once every equipped badge has been checked, the sequence moves to mode 4.
		if(_pobj_cnt >= TempSleep.BadgeEquipMax){
			next = 4;
		}
		return next;
	}

	private int S_SeqMain_Sleep3_0(){
		// Ends the animation and clears touch state before moving to the idle mode 5.
		mOnAnimation = false;
		mUITouch.ResetState();
		return 5;
	}

	private int S_SeqMain_Sleep_End(){
		return -1;
	}

	private void S_SeqMain_MabuSura(){
		int next = -1;
		// Mirrors the sleep sequence, with modes named by S_SeqMainMbs; the End mode reuses the
		// sleep end step, which stays put.
		switch((S_SeqMainMbs)_main_mode){
		case S_SeqMainMbs.Mode0:
			next = S_SeqMain_Mode0();
			break;
		case S_SeqMainMbs.Mbs1_0:
			next = S_SeqMain_MabuSura1_0();
			break;
		case S_SeqMainMbs.Mbs1_1:
			next = S_SeqMain_MabuSura1_1();
			break;
		case S_SeqMainMbs.Mbs2_0:
			next = S_SeqMain_MabuSura2_0();
			break;
		case S_SeqMainMbs.Mbs3_0:
			next = S_SeqMain_MabuSura3_0();
			break;
		case S_SeqMainMbs.End:
			next = S_SeqMain_Sleep_End();
			break;
		}
		if(next != -1){
			_main_mode = next;
		}
	}

	private int S_SeqMain_MabuSura1_0(){
		// Practice mode selects exit mode 3 and clears the practice flag so it applies once; a
		// normal game selects exit mode 4.
		if(MiscParam.GetMiscParam.OtosuGame_IsPracticeMode){
			_rep_exit_mode = 3;
			MiscParam.GetMiscParam.OtosuGame_IsPracticeMode = false;
		}else{
			_rep_exit_mode = 4;
		}
		// IS_TUSIN is cleared before the count-up starts, and the loop sound plays only if the
		// total has not reached the target.
		MiscParam.GetMiscParam.IS_TUSIN = false;
		if(_rep_totalBpNow < _rep_totalBpTrg){
			_bpCountSE = SoundManager.PlaySE(SoundManager.eSELabel.Btl_result_counterloop);
		}
		return 2;
	}
}
