/*
 * Builds and tears down the sprites and text objects of a result screen, choosing a layout from
 * `_resultType`. The four result kinds are Sleep, MarbleSlash, FriendExchange, and the default
 * battle case. `Result_BG_Init` creates the background, the deck plates and the OK button, plus
 * the character art and score bars for a battle. `S_InitTask` then starts the per-type text
 * entries and the badge slots, and covers any slots beyond the equip limit. Every created object
 * is held in a field, and `EndSprite` destroys it, clears the field and finally unloads unused
 * assets.
 */
using UnityEngine;
using System;


public partial class BattleResult : MonoBehaviour {

	/// <summary>
	/// Each object is destroyed only if its field is non-null, and the field is then set to null,
	/// so calling this again, or after a partial init, skips what is already gone. This matters
	/// because Sleep, MarbleSlash and FriendExchange never create the title, character or bar
	/// sprites.
	/// </summary>
	private void	EndSprite()
	{
		//破棄
		if( _sprBackBg != null ){
			GameObject.Destroy(_sprBackBg.gameObject);
			_sprBackBg = null;
		}
		if( _sprCharaBg != null ){
			GameObject.Destroy(_sprCharaBg.gameObject);
			_sprCharaBg = null;
		}
		if( _sprBg != null ){
			GameObject.Destroy(_sprBg.gameObject);
			_sprBg = null;
		}
		if( _sprTitle != null ){
			GameObject.Destroy(_sprTitle.gameObject);
			_sprTitle = null;
		}
		if( _sprDeckPlateF != null ){
			GameObject.Destroy(_sprDeckPlateF.gameObject);
			_sprDeckPlateF = null;
		}
		if( _sprDeckPlateB != null ){
			GameObject.Destroy(_sprDeckPlateB.gameObject);
			_sprDeckPlateB = null;
		}
		if( _sprDeckButton != null ){
			GameObject.Destroy(_sprDeckButton.gameObject);
			_sprDeckButton = null;
		}
		// Six slot covers, matching the six badge slots that S_InitTask may cover; the slots that
		// were never covered are simply null.
		for( int i = 0 ; i < 6 ; i++ )
		{
			if( _sprSlotCover[i] != null ){
				GameObject.Destroy(_sprSlotCover[i].gameObject);
				_sprSlotCover[i] = null;
			}
		}
		
		if( _sprCloseButton != null ){
			GameObject.Destroy(_sprCloseButton.gameObject);
			_sprCloseButton = null;
		}
		if( _sprOkButton != null ){
			GameObject.Destroy(_sprOkButton.gameObject);
			_sprOkButton = null;
		}
		if( _sprBarTop != null ){
			GameObject.Destroy(_sprBarTop.gameObject);
			_sprBarTop = null;
		}
		if( _sprBarBody != null ){
			GameObject.Destroy(_sprBarBody.gameObject);
			_sprBarBody = null;
		}
		if( _sprBarBtm != null ){
			GameObject.Destroy(_sprBarBtm.gameObject);
			_sprBarBtm = null;
		}
		if( _textHit != null ){
			GameObject.Destroy(_textHit.gameObject);
			_textHit = null;
		}
		if( _textTime != null ){
			GameObject.Destroy(_textTime.gameObject);
			_textTime = null;
		}
		if( _textGetBp != null ){
			GameObject.Destroy(_textGetBp.gameObject);
			_textGetBp = null;
		}
		if( _textRound != null ){
			GameObject.Destroy(_textRound.gameObject);
			_textRound = null;
		}
		if( _textRoundMag != null ){
			GameObject.Destroy(_textRoundMag.gameObject);
			_textRoundMag = null;
		}
		if( _textTimeRank != null ){
			GameObject.Destroy(_textTimeRank.gameObject);
			_textTimeRank = null;
		}
		if( _textTimeRankMag != null ){
			GameObject.Destroy(_textTimeRankMag.gameObject);
			_textTimeRankMag = null;
		}
		if( _textDamage != null ){
			GameObject.Destroy(_textDamage.gameObject);
			_textDamage = null;
		}
		if( _textDamageMag != null ){
			GameObject.Destroy(_textDamageMag.gameObject);
			_textDamageMag = null;
		}
		if( _textSpecial != null ){
			GameObject.Destroy(_textSpecial.gameObject);
			_textSpecial = null;
		}
		if( _textSpecialMag != null ){
			GameObject.Destroy(_textSpecialMag.gameObject);
			_textSpecialMag = null;
		}
		if( _textTotalBp != null ){
			GameObject.Destroy(_textTotalBp.gameObject);
			_textTotalBp = null;
		}

		if( _textSleepMes != null ){
			GameObject.Destroy(_textSleepMes.gameObject);
			_textSleepMes = null;
		}
		// Seven sleep BP texts and four `_textMbs` texts are cleared by index in the same
		// null-checked way.
		for (int i = 0; i < 7; i++)
		{
			if (_textSleepBp [i] != null) {
				GameObject.Destroy(_textSleepBp[i].gameObject);
				_textSleepBp[i] = null;
			}
		}
		if( _textSleepTotalBp != null){
			GameObject.Destroy(_textSleepTotalBp.gameObject);
			_textSleepTotalBp = null;
		}
		for(int i = 0 ; i< 4;i++)
		{
			if( _textMbs[i]!= null )
			{
				GameObject.Destroy(_textMbs[i].gameObject);
				_textMbs[i] =null;
			}
		}
		if (_sprFriendEx != null) 
		{
			GameObject.Destroy(_sprFriendEx.gameObject);
			_sprFriendEx = null;
		}
		if (_textFrex != null) 
		{
			// Unlike the other fields, this one is passed to Destroy directly rather than through
			// its gameObject.
			GameObject.Destroy(_textFrex);
			_textFrex = null;
		}
		MENU_RESULT_.Destroy();
		MENU_BDGNAME_.Destroy();
		MENU_ITEMNAME_.Destroy();
		MENU_FOODNAME_.Destroy();
		MENU_TREASURENAME_.Destroy();
		MENU_SYSTEM_.Destroy();

		// Runs after every Destroy above, so the textures and prefabs those objects used are no
		// longer referenced and can be released.
		Resources.UnloadUnusedAssets();
	}

	private void	Result_BG_Init()
	{
		// The shared prefab supplies the background, title, front plate, OK button and bar
		// animations, while the deck plate prefab supplies only the back plate.
		PackedSprite prefab = PackedSprite.LoadFromResource(PrefabName);
		PackedSprite deckPlate = PackedSprite.LoadFromResource (DeckPrefabName);
		// The deck value indexes both 4-entry tables below, so it must be 0 to 3 or the lookup
		// throws. For example, deck 2 plays front animation 10 and back animation 2.
		ushort deckType = PlayerParam.GetPlayerParam.Neku.Deck;
		int[] f_no = {8,9,10,11};
		int[] b_no = {0,1,2,3};
		
		// The three non-battle types share one layout and differ only in the background prefab.
		// The background is placed at a fixed world position without calcoffset, with the deck
		// plates at z 18 and 19 and an OK button. No deck button, title, character art or bars are
		// created for them.
		if (_resultType == ResultShare.eResultType.Sleep) 
		{
			// The isJP flag picks the Japanese or the other-language background prefab.
			_sprBg = (PackedSprite)PackedSprite.Instantiate (PackedSprite.LoadFromResource (isJP ? PrefabSlpName : PrefabSlpNameE));
			_sprBg.CalcCamera = CalcCamera.GetCamera;
			_sprBg.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
			_sprBg.transform.position = new Vector3 (0, 0.5f, 20.5f);
			_sprBg.transform.localScale = new UnityEngine.Vector3 (mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprBg.PlayAnim (0);
			_sprBg.Hide (false);
			_sprBg.gameObject.active = true;

			//デッキ等が綺麗に見えるバグ対策のため2枚必要
			_sprDeckPlateF = PackedSprite.Instantiate(prefab);
			_sprDeckPlateF.CalcCamera = CalcCamera.GetCamera;
			_sprDeckPlateF.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490.0f ,18.0f));
			_sprDeckPlateF.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			// Front and back plates are separate instances from different prefabs, at z 18 and z
			// 19, so the two layers keep a fixed depth order.
			_sprDeckPlateF.PlayAnim(f_no[deckType]);		// front
			_sprDeckPlateF.Hide(false);
			_sprDeckPlateF.gameObject.active = true;
			
			_sprDeckPlateB = PackedSprite.Instantiate(deckPlate);
			_sprDeckPlateB.CalcCamera = CalcCamera.GetCamera;
			_sprDeckPlateB.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490.0f ,19.0f));
			_sprDeckPlateB.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprDeckPlateB.PlayAnim(b_no[deckType]);		//  back
			_sprDeckPlateB.Hide(false);
			_sprDeckPlateB.gameObject.active = true;
			
			// The deck button is never created in any branch, so EndSprite's check on it always
			// finds null.
			_sprDeckButton = null;
			
			_sprOkButton = PackedSprite.Instantiate(prefab);
			_sprOkButton.CalcCamera = CalcCamera.GetCamera;
			_sprOkButton.transform.position = calcoffset(new Vector3(OkPosX, OkPosY + _okOfsY ,19.0f));
			_sprOkButton.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			// Animation 6 or 40 is the OK button graphic for the current language.
			_sprOkButton.PlayAnim(isJP ? 6 : 40);
			_sprOkButton.Hide(false);
			_sprOkButton.gameObject.active = true;
		} 
		else if (_resultType == ResultShare.eResultType.MarbleSlash)		//マーブル斬。マーブルフラッシュ。
		{
			_sprBg = (PackedSprite)PackedSprite.Instantiate (PackedSprite.LoadFromResource (isJP ? PrefabMbsName : PrefabMbsNameE));
			_sprBg.CalcCamera = CalcCamera.GetCamera;
			_sprBg.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
			_sprBg.transform.position = new Vector3 (0, 0.5f, 20.5f);
			_sprBg.transform.localScale = new UnityEngine.Vector3 (mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprBg.PlayAnim (0);
			_sprBg.Hide (false);
			_sprBg.gameObject.active = true;
			
			//デッキ等が綺麗に見えるバグ対策のため2枚必要
			_sprDeckPlateF = PackedSprite.Instantiate(prefab);
			_sprDeckPlateF.CalcCamera = CalcCamera.GetCamera;
			_sprDeckPlateF.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490.0f ,18.0f));
			_sprDeckPlateF.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprDeckPlateF.PlayAnim(f_no[deckType]);		// front
			_sprDeckPlateF.Hide(false);
			_sprDeckPlateF.gameObject.active = true;
			
			_sprDeckPlateB = PackedSprite.Instantiate(deckPlate);
			_sprDeckPlateB.CalcCamera = CalcCamera.GetCamera;
			_sprDeckPlateB.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490.0f ,19.0f));
			_sprDeckPlateB.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprDeckPlateB.PlayAnim(b_no[deckType]);		//  back
			_sprDeckPlateB.Hide(false);
			_sprDeckPlateB.gameObject.active = true;
			
			_sprDeckButton = null;
			
			_sprOkButton = PackedSprite.Instantiate(prefab);
			_sprOkButton.CalcCamera = CalcCamera.GetCamera;
			_sprOkButton.transform.position = calcoffset(new Vector3(OkPosX, OkPosY + _okOfsY ,19.0f));
			_sprOkButton.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprOkButton.PlayAnim(isJP ? 6 : 40);
			_sprOkButton.Hide(false);
			_sprOkButton.gameObject.active = true;
		}
		else if (_resultType == ResultShare.eResultType.FriendExchange) 
		{
			_sprBg = (PackedSprite)PackedSprite.Instantiate (PackedSprite.LoadFromResource (isJP ? PrefabFriendName : PrefabFriendNameE));
			_sprBg.CalcCamera = CalcCamera.GetCamera;
			_sprBg.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
			_sprBg.transform.position = new Vector3 (0, 0.5f, 20.5f);
			_sprBg.transform.localScale = new UnityEngine.Vector3 (mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprBg.PlayAnim (0);
			_sprBg.Hide (false);
			_sprBg.gameObject.active = true;
			//デッキ等が綺麗に見えるバグ対策のため2枚必要
			_sprDeckPlateF = PackedSprite.Instantiate(prefab);
			_sprDeckPlateF.CalcCamera = CalcCamera.GetCamera;
			_sprDeckPlateF.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490.0f ,18.0f));
			_sprDeckPlateF.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprDeckPlateF.PlayAnim(f_no[deckType]);		// front
			_sprDeckPlateF.Hide(false);
			_sprDeckPlateF.gameObject.active = true;
			
			_sprDeckPlateB = PackedSprite.Instantiate(deckPlate);
			_sprDeckPlateB.CalcCamera = CalcCamera.GetCamera;
			_sprDeckPlateB.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490.0f ,19.0f));
			_sprDeckPlateB.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprDeckPlateB.PlayAnim(b_no[deckType]);		//  back
			_sprDeckPlateB.Hide(false);
			_sprDeckPlateB.gameObject.active = true;
			
			_sprDeckButton = null;
			
			_sprOkButton = PackedSprite.Instantiate(prefab);
			_sprOkButton.CalcCamera = CalcCamera.GetCamera;
			_sprOkButton.transform.position = calcoffset(new Vector3(OkPosX, OkPosY + _okOfsY ,19.0f));
			_sprOkButton.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprOkButton.PlayAnim(isJP ? 6 : 40);
			_sprOkButton.Hide(false);
			_sprOkButton.gameObject.active = true;
		}
		else 
		{
			// Battle result: this prefab first supplies the back background. The `orgpack`
			// variable is then reused to hold the character prefab.
			PackedSprite orgpack = PackedSprite.LoadFromResource(PrefabNameBaseB);
			
			_sprBackBg = (PackedSprite)PackedSprite.Instantiate(orgpack);
			_sprBackBg.CalcCamera = CalcCamera.GetCamera;
			_sprBackBg.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
			_sprBackBg.transform.position = new Vector3(0, 0.5f, BackBgPrio);
			_sprBackBg.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprBackBg.PlayAnim( 0 ) ;
			_sprBackBg.Hide(false);
			_sprBackBg.gameObject.active = true;
			
			PlayerParam.ePartnerType type = BattleResult.TempBattle.PartnerType;
			
			// `Random.Range` with int arguments excludes the maximum, so this yields 0 or 1. Half
			// the time the Neku art is shown regardless of partner.
			if( UnityEngine.Random.Range(0,2) == 0 )
			{
				isNeku = true;
				orgpack = PackedSprite.LoadFromResource(PrefabNameCharaNeku);
			}
			else
			{
				// Only None and three partner types are matched. For any other value, `orgpack`
				// still holds the back background prefab. `isNeku` stays false even when type None
				// loads the Neku art.
				switch(type)
				{
				case PlayerParam.ePartnerType.None:
					orgpack = PackedSprite.LoadFromResource(PrefabNameCharaNeku);
					break;
				case PlayerParam.ePartnerType.Shiki:
					orgpack = PackedSprite.LoadFromResource(PrefabNameCharaShiki);
					break;
				case PlayerParam.ePartnerType.Joshua:
					orgpack = PackedSprite.LoadFromResource(PrefabNameCharaJoshua);
					break;
				case PlayerParam.ePartnerType.Beat:
					orgpack = PackedSprite.LoadFromResource(PrefabNameCharaBeat);
					break;
				}
				
				isNeku = false ;
			}
			_sprCharaBg = (PackedSprite)PackedSprite.Instantiate(orgpack);
			_sprCharaBg.CalcCamera = CalcCamera.GetCamera;
			_sprCharaBg.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
			_sprCharaBg.transform.position = new Vector3(0,0.5f,CharaBgPrio);
			_sprCharaBg.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprCharaBg.PlayAnim( 0 ) ;
			_sprCharaBg.Hide(false);
			_sprCharaBg.gameObject.active = true;
			
			
			_sprBg = PackedSprite.Instantiate(prefab);
			_sprBg.CalcCamera = CalcCamera.GetCamera;
			// Unlike the two full-screen layers above, the battle panel and title go through
			// calcoffset and shift horizontally by `_bgOfsX` and `_titleOfsX`.
			_sprBg.transform.position = calcoffset(new Vector3(Battle_BgPosX + _bgOfsX, Battle_BgPosY ,20.5f));
			_sprBg.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprBg.PlayAnim(isJP ? 12 : 39) ;
			_sprBg.Hide(false);
			_sprBg.gameObject.active = true;
			
			_sprTitle = PackedSprite.Instantiate(prefab);
			_sprTitle.CalcCamera = CalcCamera.GetCamera;
			_sprTitle.transform.position = calcoffset(new Vector3(4.0f + _titleOfsX, -051.5f ,20.5f));
			_sprTitle.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprTitle.PlayAnim(isJP ? CNT_TITLE_START : 57);
			_sprTitle.Hide(false);
			_sprTitle.gameObject.active = true;
			
			
			_sprDeckPlateF = PackedSprite.Instantiate(prefab);
			_sprDeckPlateF.CalcCamera = CalcCamera.GetCamera;
			// Only the battle layout adds `_plateOfsY` to the plate height, and it adds the same
			// offset to both plates so they stay aligned.
			_sprDeckPlateF.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490.0f + _plateOfsY ,18.0f));
			_sprDeckPlateF.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprDeckPlateF.PlayAnim(f_no[deckType]);		// front
			_sprDeckPlateF.Hide(false);
			_sprDeckPlateF.gameObject.active = true;
			
			_sprDeckPlateB = PackedSprite.Instantiate(deckPlate);
			_sprDeckPlateB.CalcCamera = CalcCamera.GetCamera;
			_sprDeckPlateB.transform.position = calcoffset(new Vector3(Battle_DeckPlatePosX, 490.0f + (_plateOfsY) ,19.0f));
			_sprDeckPlateB.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprDeckPlateB.PlayAnim(b_no[deckType]);		//  back
			_sprDeckPlateB.Hide(false);
			_sprDeckPlateB.gameObject.active = true;
			
				_sprDeckButton = null;
				
			_sprOkButton = PackedSprite.Instantiate(prefab);
			_sprOkButton.CalcCamera = CalcCamera.GetCamera;
			_sprOkButton.transform.position = calcoffset(new Vector3(OkPosX, OkPosY + _okOfsY ,19.0f));
			_sprOkButton.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprOkButton.PlayAnim(isJP ? 6 : 40);
			_sprOkButton.Hide(false);
			_sprOkButton.gameObject.active = true;
			
			// The three bar pieces use animations 20 to 22. They are left hidden and inactive,
			// with no position set here.
			_sprBarTop = PackedSprite.Instantiate(prefab);
			_sprBarTop.CalcCamera = CalcCamera.GetCamera;
			_sprBarTop.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprBarTop.PlayAnim(20);
			_sprBarTop.Hide(true);
			_sprBarTop.gameObject.active = false;
			
			_sprBarBody = PackedSprite.Instantiate(prefab);
			_sprBarBody.CalcCamera = CalcCamera.GetCamera;
			_sprBarBody.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprBarBody.PlayAnim(21);
			_sprBarBody.Hide(true);
			_sprBarBody.gameObject.active = false;
			
			_sprBarBtm = PackedSprite.Instantiate(prefab);
			_sprBarBtm.CalcCamera = CalcCamera.GetCamera;
			_sprBarBtm.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
			_sprBarBtm.PlayAnim(22);
			_sprBarBtm.Hide(true);
			_sprBarBtm.gameObject.active = false;
			
			
			orgpack = null;
		}
		prefab = null;
		deckPlate = null;
	}

	private void	S_InitTask()
	{
		// Every branch assigns this before the slot loop, so the cover count always follows the
		// active result type.
		int maxEquipCnt = 0;	//< 装備バッジ数
		if (_resultType == ResultShare.eResultType.Sleep) 
		{
			// Sleep is the only type that also registers a text-script entry before its number
			// parameters.
			Tsk_Result_textScr_sleep_Entry ();
			Tsk_Result_num_Param_sleep_Entry ();

			maxEquipCnt = TempSleep.BadgeEquipMax;
		} 
		else if (_resultType == ResultShare.eResultType.MarbleSlash) 
		{
			Tsk_Result_num_Param_mabs_Entry ();

			maxEquipCnt = TempMarbleSlash.BadgeEquipMax;
		} 
		else if (_resultType == ResultShare.eResultType.FriendExchange) 
		{
			Tsk_Result_num_Param_friendex_Entry();

			maxEquipCnt = TempFriendExchange.BadgeEquipMax;
		}
		else 
		{
			Tsk_Result_numTime_Entry ();

			Tsk_Result_numMaxHit_Entry ();

			Tsk_Result_num_Param_Entry ();
			
			ResultShare.eResultRank ResultTotalRank =  TempBattle.ResultTotalRank ;
			
			// The battle branch alone adds time and max-hit texts and a rank display, passing the
			// total rank as its integer value.
			_rank.Tsk_Result_rankU_Entry ((int)ResultTotalRank);

			maxEquipCnt = TempBattle.BadgeEquipMax;	//< ２装備のとき２
		}
			
		// All six badge slots get an entry first. The next loop then covers every slot whose index
		// is at or above the equip limit. A limit of 2 covers slots 2 to 5, a limit of 0 covers
		// all six, and 6 or more covers none.
		for( int i = 0 ; i < 6 ; i++ )
		{
			S_BdgTsk_Entry(i);
		}

		for(int i = 0 ; i < 6 ; i++)
		{
			if( i >= maxEquipCnt )
			{
				Tsk_Result_slotCover_Entry( i);
			}
		}
	}

	/** 合計バトル時間 */
	private void	Tsk_Result_numTime_Entry()
	{
		string	strText;
		int timeH, timeM, timeS;
		// `TotalTime` is split as whole units for the middle field, hundredths for the last field,
		// and whole units divided by 60 for the first field. For example, 125.5 gives 12550 % 100
		// = 50, 125 % 60 = 5 and 125 / 60 = 2, which displays as 2' 05" 50.
		float timef = TempBattle.TotalTime;
		
		timeS = Mathf.FloorToInt (timef * 100.0f);
		timeM = Mathf.FloorToInt (timef);
		timeH = timeM / 60;            //１時間は60分
		// From 6000 whole units upward, the first field would reach three digits, so the display
		// is clamped to 99' 59" 99. Below that, `timeH` is already under 100, so its modulo
		// changes nothing.
		if (timeH >= 100) {
			timeS = 99;
			timeM = 59;
			timeH = 99;
		} else {
			timeS %= 100;            //１分未満（秒）を算出
			timeM %= 60;             //１時間未満（分）を算出
			timeH %= 100;
		}
		
		// D2 pads the middle and last fields to two digits, while the first field is printed with
		// no padding.
		strText = "" + timeH.ToString() + "\' " + timeM.ToString("D2") + "\" " + timeS.ToString("D2");

		_textTime = getInstantiate ();
		_textTime.CalcCamera = CalcCamera.GetCamera;
		_textTime.SetCharacterSize (_textsize);
		_textTime.transform.position = calcoffset(new Vector3(TextTimePosX + _bgOfsX, 173.0f + langtextofsy, 20.0f));
		_textTime.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
		// The bracketed color tag renders the text in white.
		_textTime.Text = "[#FFFFFF]" + strText;
		// With an upper-right anchor and right alignment, the given x is the right edge, so the
		// text grows leftward as digits are added.
		_textTime.SetAnchor (SpriteText.Anchor_Pos.Upper_Right);
		_textTime.SetAlignment (SpriteText.Alignment_Type.Right);
		_textTime.Hide(false);
		_textTime.gameObject.active = true;		
	}

	/** 最大コンボ数 */
	private void	Tsk_Result_numMaxHit_Entry()
	{
		string	strText;
		int num = (int)TempBattle.ComboMax;
		int shift = 0;
		
		// Counts above 9999 are clamped so the text never exceeds four digits.
		if (num > 9999) {
			num = 9999;
		}
		// Outside Japanese, every count except 1 takes the plural, so 0 shows 0 HITS!. The plural
		// also moves the right edge 10 units right. Japanese always shows HIT! with no shift.
		if(!isJP && num != 1){
			strText = "" + num.ToString() + " HITS!";
			shift = 10;
		}else{
			strText = "" + num.ToString() + " HIT!";
		}

		_textHit = getInstantiate ();
		_textHit.CalcCamera = CalcCamera.GetCamera;
		_textHit.SetCharacterSize (_textsize);
		_textHit.transform.position = calcoffset(new Vector3(TextHitPosX + _bgOfsX + shift , 173.0f + langtextofsy,20.0f));
		_textHit.transform.localScale = new UnityEngine.Vector3(mItemBaseScaleW, mItemBaseScaleH, 1f);
		_textHit.Text = "[#FFFFFF]" + strText;
		_textHit.SetAnchor (SpriteText.Anchor_Pos.Upper_Right);
		_textHit.SetAlignment (SpriteText.Alignment_Type.Right);
		_textHit.Hide(false);
		_textHit.gameObject.active = true;		

	}
}
