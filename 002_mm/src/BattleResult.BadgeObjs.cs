/*
 * Builds the badge widgets shown under each of six player slots on the battle result screen: the
 * badge icon, a level number or max-level star, a BP gauge, a flash, a rising level-up sprite and
 * drifting star sparks. Each widget takes its x from a six-entry table indexed by posID. It reads
 * its data from the SetBadgeList of TempSleep, TempMarbleSlash, TempFriendExchange or TempBattle,
 * chosen by BattleResult._resultType. Init creates a hidden sprite, a Tsk_*_Entry call positions
 * and shows it, Update runs S_FuncMain each frame, and End destroys it. The per-frame refreshes
 * re-apply calcoffset with BattleResult._plateOfsY, so the widgets follow the plate offset.
 */
using UnityEngine;
using System.Security;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Core;


/// <summary>
/// バトルのリザルト画面。
/// </summary>
public partial class BattleResult : MonoBehaviour
{
	// クラス化
	partial class BattleResultBdgLv
	{
		// --------------------------------------------------------
		// メソッド

		/// <summary>
		/// 初期化。
		/// </summary>
		public void Tsk_Result_bdgLV_Entry( int posID )
		{
			// The slot is kept so S_FuncMain can re-read the same SetBadgeList entry on every
			// frame without being passed it again.
			_posID = posID;

			S_ObjAnimeInit( posID );
		}

		/// <summary>
		/// アニメオブジェクト初期化。
		/// </summary>
		private void S_ObjAnimeInit( int posID )
		{
			// Indexed directly by posID, so posID must be 0 to 5; any other value throws
			// IndexOutOfRangeException before anything is shown.
			float[] tbl_pos =
			{
				OkH, TextSleepTimeMesPosY, 344.0f, 460.0f, 576.0f, 692.0f
			};

			// Every result type uses this same y, and all four branches below assign the same
			// table entry, so in practice the result type does not move the slot.
			float posY = 576.0f;

			// 星表示フラグをOFF
			_lvStarFlag = false;

			// バッジレベルを計算する
			S_SetLvNum( posID );

			// S_SetLvNum has already run at this point, so _isDraw, _lvNum and _lvStarFlag are
			// current for the checks further down.
			if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}

			// バッジレベル表示
			_sprBdgLv.gameObject.active = true;
			// The frame sits at z 16, while the number and star below use 15.5; all three add
			// _plateOfsY so they share the plate's vertical offset.
			_sprBdgLv.transform.position = BattleResult.calcoffset(new Vector3(_posX,_posY + 2.0f + BattleResult._plateOfsY,16.0f));
			_sprBdgLv.transform.localScale = new Vector3( mItemBaseScaleW ,mItemBaseScaleH,1.0f );
			// The frame to play depends on isJP: RESULT_GETSP_MAX when it is set, otherwise frame
			// 25.
			_sprBdgLv.PlayAnim( ( isJP ) ? RESULT_GETSP_MAX : 25 );	
			// _isDraw is false when the slot has no badge (BADGE_SET_NONE), so an empty slot
			// leaves the frame sprite inactive.
			if ( _isDraw == false )
			{
				_sprBdgLv.Hide( true );
				_sprBdgLv.gameObject.active = false;
			}
			else
			{
				_sprBdgLv.gameObject.active = true;
				_sprBdgLv.Hide( false );
			}
			
			// バッジレベル数値表示
			_textBdgLv.gameObject.active = true;
			_textBdgLv.transform.position = BattleResult.calcoffset(new Vector3(_posX + TEXT_OFS_X, _posY - 4.0f + BattleResult._plateOfsY + BattleResult.langtextofsy, 15.5f));
			_textBdgLv.transform.localScale = new Vector3( mItemBaseScaleW , mItemBaseScaleH , 1.0f );
			// With an upper-right anchor and right alignment, the digits grow leftward from the
			// offset point, so one-digit and two-digit levels end at the same edge.
			_textBdgLv.SetAnchor( SpriteText.Anchor_Pos.Upper_Right );
			_textBdgLv.SetAlignment( SpriteText.Alignment_Type.Right );
			
			// バッジレベル星表示
			_sprBdgLvStar.gameObject.active = true;
			_sprBdgLvStar.transform.position = BattleResult.calcoffset(new Vector3(_posX + STAR_OFS_X, _posY + 2.0f + BattleResult._plateOfsY, 15.5f ));
			_sprBdgLvStar.transform.localScale = new Vector3(mItemBaseScaleW , mItemBaseScaleH, 1.0f);
			_sprBdgLvStar.PlayAnim(3);
			// Without a badge both the number and the star are turned off; with one, exactly one
			// of them is shown, chosen by _lvStarFlag.
			if(_isDraw == false)
			{
				_textBdgLv.Hide(true);
				_textBdgLv.gameObject.active = false;

				_sprBdgLvStar.Hide(true);
				_sprBdgLvStar.gameObject.active = false;
			}
			// 表示する場合は数値か星のどちらかを表示する
			else
			{
				// 星を表示フラグがOFF
				if( _lvStarFlag == false )
				{
					// 100 は表示できないので丸める
					if( _lvNum >= 100 ) _lvNum = 99;

					// 数値を入れる
					_textBdgLv.Text = "[#FFFFFF]"+ _lvNum.ToString();

					// The clamp writes back into _lvNum, so a level of 123 is stored and shown as
					// 99; the text is never longer than two digits plus the colour tag prefix.
					_textBdgLv.gameObject.active = true;
					_textBdgLv.Hide(false);

					// 階級星をOFFに
					_sprBdgLvStar.Hide(true);
					_sprBdgLvStar.gameObject.active = false;
				}
				// 星を表示フラグがON
				else
				{
					// 階級星をONに
					_sprBdgLvStar.gameObject.active = true;
					// Reached when lvNow is at or above MaxLevel, so a maxed badge shows the star
					// in place of a number.
					_sprBdgLvStar.Hide(false);

					// テキストをOFFに
					_textBdgLv.Hide(true);
					_textBdgLv.gameObject.active = false;
				}
			}
		}
		
		/// <summary>
		/// バッジレベルを設定する
		/// </summary>
		private void S_SetLvNum( int posID )
		{
			// 表示位置にバッジが登録されているかどうかを調べる
			int badgeIdCheck = BADGE_SET_NONE;
			// Both levels start at 0, and they stay 0 when the slot is empty, because the lookups
			// below run only for a real badge.
			int nowLv = 0;
			int maxLv = 0;

			// The branch chooses which result type's SetBadgeList to read; posID indexes it
			// without a bounds check.
			if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
			{
				badgeIdCheck = BattleResult.TempSleep.SetBadgeList[posID].BadgeID;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
			{
				badgeIdCheck = BattleResult.TempMarbleSlash.SetBadgeList[posID].BadgeID;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
			{
				badgeIdCheck = BattleResult.TempFriendExchange.SetBadgeList[posID].BadgeID;
			}
			else
			{
				badgeIdCheck = BattleResult.TempBattle.SetBadgeList[posID].BadgeID;
			}

			// 設定されていない場合は何もしない
			if( badgeIdCheck == BADGE_SET_NONE )
			{
				// An empty slot leaves _lvNum and _lvStarFlag as they were; S_ObjAnimeInit clears
				// _lvStarFlag before calling here, but S_FuncMain does not.
				_isDraw = false;
			}
			// 設定されている場合はレベル情報を取得
			else
			{
				if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
				{
					// 表示位置の現在のエボリューションは1スタートなのでそのまま
					nowLv = BattleResult.TempSleep.SetBadgeList[posID].lvNow;

					// バッジの最大エボリューションは０スタートエボリューションMaxから+1する
					maxLv = BattleResult.TempSleep.SetBadgeList[posID ].BadgeDataInfo.MaxLevel;
				}
				else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
				{
					// 表示位置の現在のエボリューションは1スタートなのでそのまま
					nowLv = BattleResult.TempMarbleSlash.SetBadgeList[posID].lvNow;

					// バッジの最大エボリューションは０スタートエボリューションMaxから+1する
					maxLv = BattleResult.TempMarbleSlash.SetBadgeList[posID ].BadgeDataInfo.MaxLevel;
				}
				else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
				{
					// 表示位置の現在のエボリューションは1スタートなのでそのまま
					nowLv = BattleResult.TempFriendExchange.SetBadgeList[posID].lvNow;

					// バッジの最大エボリューションは０スタートエボリューションMaxから+1する
					maxLv = BattleResult.TempFriendExchange.SetBadgeList[posID ].BadgeDataInfo.MaxLevel;
				}
				else
				{
					// 表示位置の現在のエボリューションは1スタートなのでそのまま
					nowLv = BattleResult.TempBattle.SetBadgeList[posID].lvNow;

					// バッジの最大エボリューションは０スタートエボリューションMaxから+1する
					maxLv = BattleResult.TempBattle.SetBadgeList[posID ].BadgeDataInfo.MaxLevel;
				}

				// フラグを設定
				_isDraw = true;

				// Reaching or passing the max selects the star. For example, lvNow 5 with MaxLevel
				// 5 sets the star flag, while lvNow 3 falls through and stores 3 for display as a
				// number.
				if( nowLv >= maxLv )
				{
					_lvNum = nowLv;

					// フラグを星に切り替え
					_lvStarFlag = true;
				}
				else
				{
					// 一桁の場合は
					if( nowLv < 10 )
					{
						// Both digit-count branches store nowLv unchanged, so the one-digit and
						// two-digit cases give the same _lvNum.
						_lvNum = nowLv;
					}
					// 二桁の場合は
					else
					{
						_lvNum = nowLv;
					}
				}
			}
		}

		/// <summary>
		/// バッジレベルを設定する
		/// （常時座標位置を更新する
		/// </summary>
		private void S_FuncMain()
		{
			//再度現在のエボリューションを取得する
			S_SetLvNum( _posID );

			// レベルの状態が表示不要だと何も表示しない
			if( _isDraw == false )
			{
				// バッジレベル表示をOFF
				_sprBdgLv.Hide( true );
				// The level is re-read every frame, so a rise in lvNow during the result animation
				// switches the number to the star live; the frame animation and scale, though, are
				// set only at entry.
				_sprBdgLv.gameObject.active = false;

				// バッジレベル表示をOFF
				_textBdgLv.Hide(true);
				_textBdgLv.gameObject.active = false;
				
				// バッジレベル星表示OFF
				_sprBdgLvStar.Hide(true);
				_sprBdgLvStar.gameObject.active = false;
			}
			// 表示する場合は数値か星のどちらかを表示する
			else
			{

				// バッジレベル表示
				_sprBdgLv.gameObject.active = true;
				// The frame sprite is re-enabled here, as the entry path may have deactivated it
				// when the slot first had no badge.
				_sprBdgLv.Hide( false );
				
				// 星を表示フラグがOFF
				if( _lvStarFlag == false )
				{
					// 100 は表示できないので丸める
					if( _lvNum >= 100 ) _lvNum = 99;

					// バッジレベル数値表示
					_textBdgLv.gameObject.active = true;

					// 数値を入れる
					_textBdgLv.Text = "[#FFFFFF]"+ _lvNum.ToString();

					_textBdgLv.Hide(false);

					// 階級星をOFFに
					_sprBdgLvStar.Hide(true);
					// As in S_ObjAnimeInit, the number and star are kept mutually exclusive on
					// every frame.
					_sprBdgLvStar.gameObject.active = false;
				}
				// 星を表示フラグがON
				else
				{
					// 階級星をONに
					_sprBdgLvStar.gameObject.active = true;
					_sprBdgLvStar.Hide(false);

					// テキストをOFFに
					_textBdgLv.Hide(true);
					_textBdgLv.gameObject.active = false;
				}
			}

			// バッジレベル表示
			_sprBdgLv.transform.position = BattleResult.calcoffset(new Vector3(_posX, _posY + 2.0f + BattleResult._plateOfsY, 16.0f));

			// バッジレベル星表示
			_sprBdgLvStar.transform.position = BattleResult.calcoffset(new Vector3(_posX + STAR_OFS_X, _posY + 2.0f + BattleResult._plateOfsY, 15.5f));
			
			// バッジレベル数値表示
			_textBdgLv.transform.position = BattleResult.calcoffset(new Vector3(_posX + TEXT_OFS_X, _posY - 4.0f + BattleResult._plateOfsY + BattleResult.langtextofsy, 15.5f));

		}
	}
	
	// クラス化
	class BattleResultBdgBp
	{
		// 色
		private Color Col_White		= new Color(1.0f,1.0f,1.0f,1.0f);
		/// <summary>
		/// Used when the gauge is full or the badge is at max level; the white colour above is used
		/// otherwise.
		/// </summary>
		private Color Col_Orange	= new Color(1.0f,0.42f,0.0f,1.0f);
		
		// 描画するかどうか
		private	bool				_isDraw;

		// プレイヤー位置
		private	int					_posID;

		// バッジゲージ
		private PackedSprite		_sprBdgBp;

		// 現在位置
		private	float		_posX;
		private	float		_posY;

		// ゲージの色
		private bool		_colorOrange;

		/// <summary>
		/// 初期化。
		/// </summary>
		public void Init()
		{
			// バッジゲージ画像読み込み
			_sprBdgBp = PackedSprite.Instantiate(PackedSprite.LoadFromResource(DeckPrefabName));
			// The camera callback is assigned right after instantiation and before any
			// positioning, because every later position passes through calcoffset.
			_sprBdgBp.CalcCamera = CalcCamera.GetCamera;

			// 非表示に。
			_sprBdgBp.Hide(true);
			// The gauge stays hidden until Tsk_Result_bdgBP_Entry decides from the slot data
			// whether to show it.
			_sprBdgBp.gameObject.active = false;

		}

		public void Update()
		{
			S_FuncMain();
		}
		
		/// <summary>
		/// 終了処理。
		/// </summary>
		public void End()
		{
			// スプライトの削除
			if (_sprBdgBp != null)
			{
				// Nulling the reference after destroying makes a second End call do nothing.
				Destroy(_sprBdgBp.gameObject);
				_sprBdgBp = null;
			}
		}

		/// <summary>
		/// 初期化。
		/// </summary>
		public void Tsk_Result_bdgBP_Entry( int posID )
		{
			// Stored so the per-frame S_FuncMain recomputes the gauge for the same slot.
			_posID = posID;

			S_ObjAnimeInit( posID );
		}

		/// <summary>
		/// アニメオブジェクト初期化。
		/// </summary>
		private void S_ObjAnimeInit( int posID )
		{
			// The gauge x positions for slots 0 to 5; posID outside that range throws.
			float[] tbl_pos =
			{
				76f, 192f, 308f, 424f, 540f, 656f
			};

			float posY = 610.0f;

			float barScale = 1.0f;

			if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}

			// ゲージの数値を求める
			barScale = S_GetGaugeNum(posID);
				
			// S_GetGaugeNum has just set _isDraw and _colorOrange, so the colour and visibility
			// choices below depend on it having run first.
			_sprBdgBp.gameObject.active = true;
			_sprBdgBp.transform.position = BattleResult.calcoffset(new Vector3(_posX, _posY + BattleResult._plateOfsY, 16.0f));
			// Only the width is scaled by the fill fraction; for example, barScale 0.5 gives half
			// of mItemBaseScaleW, while the height stays mItemBaseScaleH.
			_sprBdgBp.transform.localScale = new Vector3(barScale * mItemBaseScaleW,mItemBaseScaleH,1.0f);
			_sprBdgBp.PlayAnim(8);	
				
			// Orange marks a full gauge and white a partial one, as decided in S_GetGaugeNum.
			if (_colorOrange == true)
			{
				_sprBdgBp.SetColor(Col_Orange);
			}
			else
			{
				_sprBdgBp.SetColor(Col_White);
			}
			
			// A hidden result covers an empty slot and a gauge that sits exactly at the start of
			// its level.
			if (_isDraw == false)
			{
				// 非表示に。
				_sprBdgBp.Hide(true);
				_sprBdgBp.gameObject.active = false;
			}
			else
			{
				// 表示に。
				_sprBdgBp.gameObject.active = true;
				_sprBdgBp.Hide(false);
			}
		}

		/// <summary>
		/// ゲージの数値を求める
		/// </summary>
		private float	S_GetGaugeNum( int posID )
		{
			// Stays 0 when the slot is empty or the BP equals BPMin, and that is the value
			// returned in both cases.
			float barScale = 0.0f;

			// 表示位置にバッジが登録されているかどうかを調べる
			int badgeIdCheck = BADGE_SET_NONE;
			float enableMin = 0.0f;
			float needBp = 0.0f;
			float nowBp = 0.0f;
			float nowLv = 0.0f;
			float maxLv = 0.0f;
			
			if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
			{
				badgeIdCheck = BattleResult.TempSleep.SetBadgeList[posID].BadgeID;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
			{
				badgeIdCheck = BattleResult.TempMarbleSlash.SetBadgeList[posID].BadgeID;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
			{
				badgeIdCheck = BattleResult.TempFriendExchange.SetBadgeList[posID].BadgeID;
			}
			else
			{
				badgeIdCheck = BattleResult.TempBattle.SetBadgeList[posID].BadgeID;
			}

			// 設定されていない場合は何もしない
			if( badgeIdCheck == BADGE_SET_NONE )
			{
				// _colorOrange is left unchanged here, so it keeps whatever value the last
				// evaluation of a filled slot gave it.
				_isDraw = false;
			}
			// 設定されている場合はレベル情報を取得
			else
			{
				// バトル
				if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
				{
					// BPの現在の進行状況を取得
					enableMin = BattleResult.TempSleep.SetBadgeList[ posID ].BPMin;				// 表示位置のこのエボリューションに到達した際の初期値
					needBp = BattleResult.TempSleep.SetBadgeList[ posID ].BPMax;				// 表示位置の次のエボリューションに到達する為に必要なBP
					nowBp = BattleResult.TempSleep.SetBadgeList[ posID ].BPNow;					// 表示位置の現在のBP

					// レベルの現在の進行状況を取得
					//※現在のバッジの状態を見る為にレベルは現在のエボリューションから取得する
					nowLv = BattleResult.TempSleep.SetBadgeList[ posID ].lvNow;				// 表示位置の現在のエボリューション

					// 表示位置の現在のレベルは1スタートなのでそのまま
					maxLv = BattleResult.TempSleep.SetBadgeList[ posID ].BadgeDataInfo.MaxLevel;				// バッジの最大エボリューションは０スタートエボリューションMaxから+1する
				}
				else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
				{
					// BPの現在の進行状況を取得
					enableMin = BattleResult.TempMarbleSlash.SetBadgeList[ posID ].BPMin;				// 表示位置のこのエボリューションに到達した際の初期値
					needBp = BattleResult.TempMarbleSlash.SetBadgeList[ posID ].BPMax;				// 表示位置の次のエボリューションに到達する為に必要なBP
					nowBp = BattleResult.TempMarbleSlash.SetBadgeList[ posID ].BPNow;					// 表示位置の現在のBP

					// レベルの現在の進行状況を取得
					//※現在のバッジの状態を見る為にレベルは現在のエボリューションから取得する
					nowLv = BattleResult.TempMarbleSlash.SetBadgeList[ posID ].lvNow;				// 表示位置の現在のエボリューション

					// 表示位置の現在のレベルは1スタートなのでそのまま
					maxLv = BattleResult.TempMarbleSlash.SetBadgeList[ posID ].BadgeDataInfo.MaxLevel;				// バッジの最大エボリューションは０スタートエボリューションMaxから+1する
				}
				else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
				{
					// BPの現在の進行状況を取得
					enableMin = BattleResult.TempFriendExchange.SetBadgeList[ posID ].BPMin;				// 表示位置のこのエボリューションに到達した際の初期値
					needBp = BattleResult.TempFriendExchange.SetBadgeList[ posID ].BPMax;				// 表示位置の次のエボリューションに到達する為に必要なBP
					nowBp = BattleResult.TempFriendExchange.SetBadgeList[ posID ].BPNow;					// 表示位置の現在のBP

					// レベルの現在の進行状況を取得
					//※現在のバッジの状態を見る為にレベルは現在のエボリューションから取得する
					nowLv = BattleResult.TempFriendExchange.SetBadgeList[ posID ].lvNow;				// 表示位置の現在のエボリューション

					// 表示位置の現在のレベルは1スタートなのでそのまま
					maxLv = BattleResult.TempFriendExchange.SetBadgeList[ posID ].BadgeDataInfo.MaxLevel;				// バッジの最大エボリューションは０スタートエボリューションMaxから+1する
				}
				else
				{
					// BPの現在の進行状況を取得
					enableMin = BattleResult.TempBattle.SetBadgeList[ posID ].BPMin;				// 表示位置のこのエボリューションに到達した際の初期値
					needBp = BattleResult.TempBattle.SetBadgeList[ posID ].BPMax;				// 表示位置の次のエボリューションに到達する為に必要なBP
					nowBp = BattleResult.TempBattle.SetBadgeList[ posID ].BPNow;					// 表示位置の現在のBP

					// レベルの現在の進行状況を取得
					//※現在のバッジの状態を見る為にレベルは現在のエボリューションから取得する
					nowLv = BattleResult.TempBattle.SetBadgeList[ posID ].lvNow;				// 表示位置の現在のエボリューション

					// 表示位置の現在のレベルは1スタートなのでそのまま
					maxLv = BattleResult.TempBattle.SetBadgeList[ posID ].BadgeDataInfo.MaxLevel;				// バッジの最大エボリューションは０スタートエボリューションMaxから+1する
				}

				// フラグを冒頭で設定
				//　ゲージの表示を取得
				// バッジのレベルが最大の場合
				if( ( nowLv == maxLv ) || ( nowBp >= needBp ))
				{
					// Full when the level equals MaxLevel or BPNow has reached BPMax; here the bar
					// is drawn at full width in orange, whatever the BP values are.
					barScale = 1.0f;

					// 描画フラグを設定
					_isDraw = true;

					// オレンジ色にする
					_colorOrange = true;
				}
				else
				{
					// With no progress past BPMin in this level, nothing is drawn, in place of a
					// zero-width bar.
					if( nowBp == enableMin )
					{
						_isDraw = false;
					}
					else
					{
						// The fraction is progress within the current level. For example, BPMin
						// 100, BPMax 300 and BPNow 250 give (250-100)/(300-100) = 0.75.
						barScale = ( nowBp - enableMin ) * 1.0f / ( needBp - enableMin );

						// 描画フラグを設定
						_isDraw = true;
					}

					// 白色にする
					_colorOrange = false;
				}
			}

			return barScale;
		}
		
		/// <summary>
		/// メイン処理。
		/// </summary>
		private void S_FuncMain()
		{
			// The gauge is re-evaluated each frame, so it widens and can turn orange as BPNow
			// changes during the result sequence.
			float barScale = 0.0f;

			// 座標やオレンジ色の設定
			barScale = S_GetGaugeNum( _posID );

			// 表示非表示
			if (_isDraw == false)
			{
				// 非表示に。
				_sprBdgBp.Hide(true);
				_sprBdgBp.gameObject.active = false;
			}
			else
			{
				_sprBdgBp.gameObject.active = true;
				// Scale and colour are applied only while visible; the position below is applied
				// in both cases.
				_sprBdgBp.transform.localScale = new Vector3(barScale * mItemBaseScaleW,mItemBaseScaleH,1.0f);

				if (_colorOrange == true)
				{
					_sprBdgBp.SetColor(Col_Orange);
				}
				else
				{
					_sprBdgBp.SetColor(Col_White);
				}

				// 表示を戻す
				_sprBdgBp.Hide(false);
			}

			// 座標位置
			_sprBdgBp.transform.position = BattleResult.calcoffset(new Vector3(_posX, _posY + BattleResult._plateOfsY, 16.0f));
		}
	}

	// クラス化
	class BattleResultBdg
	{
		/// <summary>
		/// Holds the single badge icon sprite; Init creates it and End destroys it.
		/// </summary>
		private PackedSprite	_sprBdg{get;set;}
		
		// 現在位置
		private	float	_posX;
		private	float	_posY;

		/// <summary>
		/// 初期化。
		/// </summary>
		public void Init()
		{
			// バッジ画像読み込み
			_sprBdg = PackedSprite.Instantiate(PackedSprite.LoadFromResource(BadgePrefabName));
			// The sprite is created from BadgePrefabName and stays hidden until the entry call
			// checks the slot.
			_sprBdg.CalcCamera = CalcCamera.GetCamera;

			// 非表示に。
			_sprBdg.Hide(true);
			_sprBdg.gameObject.active = false;
		}
		
		public void Update()
		{
			// Only the position is refreshed each frame; the badge frame and its visibility stay
			// as the entry call left them.
			S_FuncMain();
		}
		
		/// <summary>
		/// 終了処理。
		/// </summary>
		public void End()
		{
			// スプライトの削除
			if (_sprBdg != null)
			{
				// Nulling the reference after destroying makes a repeated End harmless.
				Destroy(_sprBdg.gameObject);
				_sprBdg = null;
			}
		}

		/// <summary>
		/// 初期化。
		/// </summary>
		public void Tsk_Result_bdg_Entry( int posID )
		{
			// No slot is stored here, so this widget never re-reads SetBadgeList after entry.
			S_ObjAnimeInit( posID );
		}

		/// <summary>
		/// アニメオブジェクト初期化。
		/// </summary>
		private void S_ObjAnimeInit( int posID )
		{
			// The icon's x positions for slots 0 to 5; posID outside that range throws.
			float[] tbl_pos = 
			{
				124f, 240f, 356f, 472f, 588f, 704f
			};

			float posY = 552.0f;

			// 表示位置にバッジが登録されているかどうかを調べる
			int badgeIdCheck = BADGE_SET_NONE;

			// The branch reads the BadgeID and sets the slot position together; the position is
			// the same for every result type.
			if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
			{
				badgeIdCheck = BattleResult.TempSleep.SetBadgeList[posID].BadgeID;
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
			{
				badgeIdCheck = BattleResult.TempMarbleSlash.SetBadgeList[posID].BadgeID;
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
			{
				badgeIdCheck = BattleResult.TempFriendExchange.SetBadgeList[ posID ].BadgeID;
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else
			{
				badgeIdCheck = BattleResult.TempBattle.SetBadgeList[ posID ].BadgeID;
				_posX = tbl_pos[posID];
				_posY = posY;
			}

			// 登録されていなかったら何も表示しない
			if( badgeIdCheck == BADGE_SET_NONE )
			{
				// バッジ画像を非表示に。
				_sprBdg.Hide(true);
				_sprBdg.gameObject.active = false;
			}
			else
			{
				// バッジ設定			
				_sprBdg.gameObject.active = true;
				// The icon sits at z 17, behind the level frame at 16 and its number at 15.5.
				_sprBdg.transform.position = BattleResult.calcoffset(new Vector3(_posX, _posY + BattleResult._plateOfsY, 17.0f));
				_sprBdg.transform.localScale = new Vector3(BadgeScale * mItemBaseScaleW, BadgeScale * mItemBaseScaleH, 1.0f);
				// BadgeScale applies to both axes, so the icon keeps its aspect ratio while the
				// item base scale still applies.
				_sprBdg.pixelPerfect = true;
				
				// 色違いのバッジは表示位置を色数分ずらすので補填する
				if( badgeIdCheck >= 900 ) badgeIdCheck = badgeIdCheck - 900 + 650 - 346;

				// The badge ID is used directly as the animation index. IDs of 900 and above are
				// first shifted by -900+650-346, so 905 becomes 309.
				_sprBdg.PlayAnim(badgeIdCheck);

				// バッジを再表示。
				_sprBdg.Hide(false);
			}
		}

		/// <summary>
		/// メイン処理。
		/// </summary>
		private void S_FuncMain()
		{
			// バッジ設定
			_sprBdg.transform.position = BattleResult.calcoffset(new Vector3(_posX, _posY + BattleResult._plateOfsY, 17.0f));
		}
	}

	/// <summary>
	/// 単発フラッシュクラス。
	/// </summary>
	class BattleResultFlash
	{
		// --------------------------------------------------------
		// 定数

		private	const	int ANM_RESULT_SHADOW_W		= 23;

		// --------------------------------------------------------
		// 変数

		// 処理フラグ
		private	bool	_funcMain;

		// 止めるフラグ
		public	bool	_reqStop;

		// 描画フラグ
		private	bool	_isDraw;

		// スプライト
		private PackedSprite _sprFlash;

		// 現在位置。
		private	float	_posX;
		/// <summary>
		/// The flash position is fixed at entry; only the plate offset changes it later.
		/// </summary>
		private	float	_posY;

		// --------------------------------------------------------
		// メソッド

		/// <summary>
		/// 初期化。
		/// </summary>
		public void Init()
		{
			// Resetting the flags here keeps Update inert until Tsk_Result_flash_Entry sets
			// _funcMain.
			_funcMain = false;
			_reqStop = false;
			_isDraw = false;
			_sprFlash = PackedSprite.Instantiate(PackedSprite.LoadFromResource(PrefabName));
			_sprFlash.CalcCamera = CalcCamera.GetCamera;
			_sprFlash.Hide(true);
			_sprFlash.gameObject.active = false;
		}

		/// <summary>
		/// This does nothing until an entry call has made _funcMain true.
		/// </summary>
		public void Update()
		{
			S_FuncMain();
		}

		/// <summary>
		/// 終了処理。
		/// </summary>
		public void End()
		{
			if ( _sprFlash != null )
			{
				Destroy( _sprFlash.gameObject );
				// Nulling the reference after destroying makes a repeated End harmless.
				_sprFlash = null;
			}
		}

		/// <summary>
		/// 初期化。
		/// </summary>
		public void Tsk_Result_flash_Entry( int posID )
		{
			// The flag is set before the sprite is configured, so the next Update already drives
			// the alpha.
			_funcMain = true;

			S_ObjAnimeInit( posID );
		}

		/// <summary>
		/// アニメオブジェクト初期化。
		/// </summary>
		private	void S_ObjAnimeInit( int posID )
		{
			// The flash x positions for slots 0 to 5; posID outside that range throws.
			float[] tbl_pos =
			{
				80f, 196f, 312f, 428f, 544f, 660f
			};

			float posY = 508.0f;

			if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}
			else
			{
				_posX = tbl_pos[posID];
				_posY = posY;
			}

			// 描画する
			_isDraw = true;

			// 描画位置を初期位置に
			BattleResult._rep_flashAlpha = 1;

			// 表示する
			_sprFlash.gameObject.active = true;
			// FlashPrio is the z of the flash, and the y adds the shared plate offset like the
			// other widgets.
			_sprFlash.transform.position = BattleResult.calcoffset(new Vector3(_posX, _posY + BattleResult._plateOfsY, FlashPrio));
			_sprFlash.transform.localScale = new Vector3( mItemBaseScaleW ,mItemBaseScaleH,1.0f );
			
			// The alpha is the shared static _rep_flashAlpha over 31, which this class resets to 1
			// just above; 1 gives about 0.03, and 31 would give fully opaque.
			float	colorz = BattleResult._rep_flashAlpha / 31.0f;
			_sprFlash.SetColor(new Color(1.0f,1.0f,1.0f,colorz));
			_sprFlash.PlayAnim(ANM_RESULT_SHADOW_W);	
			
			// 表示する。
			_sprFlash.Hide(false);
			
		}

		/// <summary>
		/// メイン関数
		/// </summary>
		private void S_FuncMain()
		{
			// 処理中以外は何もしない
			if ( _funcMain == false ) return;

			// フェードアウト中
			if ( _reqStop == true )
			{
				// Setting the public _reqStop hides the flash on the next Update.
				_isDraw = false;
			}

			// 処理が終わったら描画終了する
			if ( _isDraw == false )
			{
				_sprFlash.Hide(true);
				_sprFlash.gameObject.active = false;

				// After the stop, _funcMain stays true and _reqStop is cleared, so later frames
				// keep taking this hidden branch until the next entry sets _isDraw again.
				_funcMain = true;
				_reqStop = false;
			}
			// 描画中の場合
			else
			{
				// The alpha is recomputed every frame from the shared static value, so all flashes
				// fade together as it changes.
				float	colorz = BattleResult._rep_flashAlpha / 31.0f;

				_sprFlash.gameObject.active = true;
				_sprFlash.SetColor(new Color(1.0f,1.0f,1.0f,colorz));
				_sprFlash.Hide(false);
			}

			// 座標判定
			_sprFlash.transform.position = BattleResult.calcoffset(new Vector3(_posX, _posY + BattleResult._plateOfsY, FlashPrio));

		}
	}

	/// <summary>
	/// レベルアップクラス。
	/// </summary>
	class BattleResultLvup
	{
		// --------------------------------------------------------
		// 定数

		// 初期速度。
		private	const	float	BDGLVUP_SPD_Y			= 18.0f;
		/// <summary>
		/// The speed starts at 18 and loses 1.2 on each Update, not per unit of time, so it reaches
		/// 0 after about 15 calls.
		/// </summary>
		private	const	float	BDGLVUP_ACC_Y			= -1.2f;

		// --------------------------------------------------------
		// 変数

        // 稼動フラグ。
        private bool _funcMain;

		// 描画フラグ。
		private	bool	_isDraw;
		
		// 現在位置。
		private	float	_x;
		private	float	_y;
		/// <summary>
		/// Set at entry to 90 below the start y; it is the target that the movement in mode 0 aims
		/// at.
		/// </summary>
		private	float	BDGLVUP_POS_EY;

		// 現在速度。
		private	float	_sy;

		// 加速度。
		private	float	_ay;

		// 待機カウント。
		private	float	_wait;

		// モード。
		private	int		_mode;

		// スプライト。
		private PackedSprite _sprLvup;

        /// <summary>
        /// 初期化。
        /// </summary>
        public void Init()
        {
            // The widget stays inert until Tsk_Result_lvup_Entry turns this flag on.
            _funcMain = false;

            // Created hidden from PrefabName, with the camera callback set before any positioning.
            _sprLvup = PackedSprite.Instantiate(PackedSprite.LoadFromResource(PrefabName));
            _sprLvup.CalcCamera = CalcCamera.GetCamera;
            _sprLvup.Hide(true);
            _sprLvup.gameObject.active = false;
        }

        public void Update()
        {
            S_FuncMain();
        }

		/// <summary>
		/// 終了処理。
		/// </summary>
		public void End()
		{
			if ( _sprLvup != null )
			{
				Destroy( _sprLvup.gameObject );
				// Nulling the reference after destroying makes a repeated End harmless.
				_sprLvup = null;
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public	void	Tsk_Result_lvup_Entry( int posID )
		{
			// カウント初期化。
			_wait	= 0.0f;

			// モード初期化。
			_mode	= 0;

            // 関数稼動フラグをONに。
            _funcMain = true;

			// _wait and _mode are reset just above, so each entry restarts the rise from mode 0
			// even if a previous run was still in progress.
			S_ObjAnimeInit( posID );

			// The level-up sound is played on each entry call, once per badge that levels up.
			SoundManager.PlaySE( SoundManager.eSELabel.Btl_result_badgeup );
		}


		/// <summary>
		/// アニメオブジェクト初期化。
		/// </summary>
		private	void	S_ObjAnimeInit( int posID )
		{
			// The level-up sprite x positions for slots 0 to 5; posID outside that range throws.
			float[] tbl_pos = 
			{
				70f, 186f, BAR_RANGE_H, 418f, 534f, 650f
			};

			// The start y comes from BarBasePosX and is the same for every result type; the end y
			// is always 90 less.
			float baseY = BarBasePosX;

			if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
			{
				_x = tbl_pos[posID];
				_y = baseY;
				BDGLVUP_POS_EY = baseY - 90;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
			{
				_x = tbl_pos[posID];
				_y = baseY;
				BDGLVUP_POS_EY = baseY - 90;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
			{
				_x = tbl_pos[posID];
				_y = baseY;
				BDGLVUP_POS_EY = baseY - 90;
			}
			else
			{
				_x = tbl_pos[posID];
				_y = baseY;
				BDGLVUP_POS_EY = baseY - 90;

			}

			// スピード加速度を取得
			_sy = BDGLVUP_SPD_Y;
			// The speed and deceleration are reset here, so every entry repeats the same motion
			// curve.
			_ay = BDGLVUP_ACC_Y;

			// 描画する
			_isDraw = true;
			
			//表示
			_sprLvup.gameObject.active = true;
			_sprLvup.transform.position = BattleResult.calcoffset(new Vector3(_x, _y + BattleResult._plateOfsY, LvupPrio));
			_sprLvup.transform.localScale = new Vector3( mItemBaseScaleW ,mItemBaseScaleH,1.0f );
			
			// アニメーション再生。
			_sprLvup.PlayAnim(0);	
			
			// 表示する。
			_sprLvup.Hide(false);
		}

		/// <summary>
		/// 各々の処理
		/// </summary>
		private	void	S_FuncMain()
		{
            // 稼動フラグがOFFの場合は処理を行わない
            if (_funcMain == false)
            {
                return;
            }

			// Mode 0 moves and decelerates the sprite; mode 1 holds it still for a timed wait and
			// then hides it.
			switch(_mode)
			{
				case	0:
					// 上昇
					if ( _y < BDGLVUP_POS_EY )
					{
						_y += _sy * ( Time.deltaTime * DELTA_SEC );
					}
					// 下降
					else if ( _y > BDGLVUP_POS_EY )
					{
						// Since _y starts 90 above the target, this branch runs first. The step is
						// _sy*Time.deltaTime*DELTA_SEC with no clamp, so _y can pass the target,
						// and the other branch then moves it back.
						_y -= _sy * ( Time.deltaTime * DELTA_SEC );
					}
					else
					{
						
					}

					// 加速度を使用して速度を減衰させる
					if ( _sy > 0.0f )
					{
						// The deceleration is applied once per call: 18, 16.8, 15.6 and so on; the
						// clamp below catches float rounding that leaves a tiny positive or
						// negative value.
						_sy += _ay;
						
						if ( _sy <= 0.0f )
						{
							_sy = 0.0f;
							// The wait is DELTA_SEC and drops by deltaTime*DELTA_SEC each frame,
							// so the hold lasts about one second of real time, whatever DELTA_SEC
							// is.
							_wait = DELTA_SEC;
							_mode = 1;
						}
					}
					break;
				
				// 停止中
				case	1:
					// 停止時間が残っていたらマイナス
					if ( _wait > 0.0f )
					{
						_wait -= Time.deltaTime * DELTA_SEC;
					}
					// 時間が立ったら消える
					else
					{
						// Once the wait is used up, the sprite is hidden on this same call by the
						// block below.
						_isDraw = false;
					}
					break;
			}
			
			// 処理が終わったら描画終了する
			if ( _isDraw == false )
			{
				_sprLvup.Hide(true);
				// Clearing _funcMain makes later Updates return early; only a new entry call
				// restarts the animation.
				_sprLvup.gameObject.active = false;

                // 稼動フラグをOFFに。
                _funcMain = false;
			}
			// 描画中の場合
			else
			{
				// 座標判定
				_sprLvup.gameObject.active = true;
				// While visible, the position is re-applied each frame with the current plate
				// offset.
				_sprLvup.transform.position = BattleResult.calcoffset(new Vector3(_x, _y + BattleResult._plateOfsY, LvupPrio));
				_sprLvup.Hide(false);
			}
		}
	}
	
	/// <summary>
	/// 光るバッジの星クラス。
	/// </summary>
	class BattleResultStar
	{
		// --------------------------------------------------------
		// 定数

		// 初期速度。
		private const float BDGLVUP_SPD_X = 0.90000004f;
		/// <summary>
		/// Both axes share this scale, which turns the random integer term into a speed.
		/// </summary>
		private const float BDGLVUP_SPD_Y = 0.90000004f;

		// --------------------------------------------------------
		// 変数

        // 稼動フラグ。
        private bool _funcMain;

		// 描画フラグ。
		private	bool	_isDraw;

		// 現在位置。
		private	float	_x;
		private	float	_y;
		
		// 現在速度。
		private	float	_sx;
		/// <summary>
		/// Both speeds are set once per entry from independent random draws.
		/// </summary>
		private	float	_sy;

		// 加速度。
		private	float	_ax;
		/// <summary>
		/// Both accelerations are set to 0 at entry, so each star moves in a straight line at
		/// constant speed.
		/// </summary>
		private	float	_ay;

		// カウント。
		private	float	_cnt;

		// スプライト
		private PackedSprite _sprStar;

		/// <summary>
		/// 初期化。
		/// </summary>
		public void Init()
        {
            // The star stays inert until Tsk_Result_star_Entry turns this flag on.
            _funcMain = false;

			// 表示オブジェクト初期化
			_sprStar = PackedSprite.Instantiate(PackedSprite.LoadFromResource(PrefabName));
			_sprStar.CalcCamera = CalcCamera.GetCamera;

			// 非表示に。
			_sprStar.Hide(true);
            // The star is created hidden and is shown only by an entry call.
            _sprStar.gameObject.active = false;
		}

        public void Update()
        {
            S_FuncMain();
        }

		/// <summary>
		/// 終了処理。
		/// </summary>
		public void End()
        {
            // スプライトの削除
            if (_sprStar != null)
			{
				Destroy( _sprStar.gameObject );
				// Nulling the reference after destroying makes a repeated End harmless.
				_sprStar = null;
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public	void	Tsk_Result_star_Entry( int posID, int col )
        {
            // 関数稼動をTRUEに
            _funcMain = true;

			// col only chooses the animation; it does not change the motion.
			S_ObjAnimeInit( posID, col );
		}


		/// <summary>
		/// アニメオブジェクト初期化。
		/// </summary>
		private	void	S_ObjAnimeInit( int posID, int col )
		{
			// The star origin x positions for slots 0 to 5; posID outside that range throws.
			float[] tbl_pos = 
			{
				106f, 222f, 338f, 454f, 570f, 686f
			};

			// The origin y is 515 for every result type; the random velocity then spreads the
			// stars from there.
			float posY = 550 - 35f;

			int anim = 1;

			if ( BattleResult._resultType == ResultShare.eResultType.Sleep )
			{
				_x = tbl_pos[posID];
				_y = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.MarbleSlash )
			{
				_x = tbl_pos[posID];
				_y = posY;
			}
			else if ( BattleResult._resultType == ResultShare.eResultType.FriendExchange )
			{
				_x = tbl_pos[posID];
				_y = posY;
			}
			else
			{
				_x = tbl_pos[posID];
				_y = posY;
			}

			// アニメーションが通常かフィーバーかを判定する
			if( col == 0 )
			{
				anim = 1;
			}
			else
			{
				// Any non-zero col selects animation 5, and 0 selects animation 1.
				anim = 5;
			}

			// ランダム速度を求める
			_sx = BDGLVUP_SPD_X * ( UnityEngine.Random.Range( 0, BADGE_SET_NONE ) % EVO_WAIT_TIME - BDGSTAR_MAX );
			_ax = 0.0f;
			// Random.Range with int arguments excludes its upper bound, so the draw is 0 to
			// BADGE_SET_NONE-1, taken modulo EVO_WAIT_TIME, then shifted down by BDGSTAR_MAX.
			_sy = BDGLVUP_SPD_Y * ( UnityEngine.Random.Range( 0, BADGE_SET_NONE ) % EVO_WAIT_TIME - BDGSTAR_MAX );
			_ay = 0.0f;

			// カウント設定。
			_cnt = UnityEngine.Random.Range( 0, BADGE_SET_NONE ) % 20 + 10;

			// 描画に設定する。
			_isDraw = true;
			
			// 表示。
			_sprStar.gameObject.active = true;
			// StarPrio is the z, and the start point includes the plate offset like the other
			// widgets.
			_sprStar.transform.position = BattleResult.calcoffset(new Vector3(_x, _y + BattleResult._plateOfsY, StarPrio));
			_sprStar.transform.localScale = new Vector3(mItemBaseScaleW ,mItemBaseScaleH,1.0f);
			_sprStar.PlayAnim(anim);	

			// 表示する。
			_sprStar.Hide(false);
		}

		/// <summary>
		/// 各々の処理
		/// </summary>
		private	void	S_FuncMain()
        {
            // 処理を行うかどうかの
            if (_funcMain == false)
            {
                return;
            }
            
			// 位置
			_x += _sx * ( Time.deltaTime * DELTA_SEC );
			// The step is scaled by Time.deltaTime*DELTA_SEC, so the drift speed follows elapsed
			// time, not frame count.
			_y += _sy * ( Time.deltaTime * DELTA_SEC );

			// 速度
			_sx += _ax;
			// With _ax and _ay set to 0 at entry, these additions leave the speeds unchanged.
			_sy += _ay;
			
			// カウント
			if ( _cnt > 0.0f )
			{
				// The lifetime is _cnt, drawn as r%20+10, which is 10 to 29 when the random range
				// spans at least 20 values; it counts down in the same scaled time as the
				// movement.
				_cnt -= Time.deltaTime * DELTA_SEC;
				
				if ( _cnt <= 0.0f )
				{
					_isDraw = false;
				}
			}

			// 処理が終わったら描画終了する
			if ( _isDraw == false )
			{
				_sprStar.Hide(true);
				_sprStar.gameObject.active = false;

                // Clearing the flag stops further updates until the next entry call.
                _funcMain = false;
			}
			// 描画中の場合
			else
			{
				_sprStar.gameObject.active = true;
				_sprStar.transform.position = BattleResult.calcoffset(new Vector3(_x, _y + BattleResult._plateOfsY, StarPrio));
				_sprStar.Hide(false);
			}
		}
	}

	/// <summary>
	/// 進化バッジクラス。
	/// </summary>
	partial class BattleResultEvo
	{
		// --------------------------------------------------------
		// 定数

		// 初期速度。
		private	const	float	BDGEVO_SPD_Y			= 18.0f;
		/// <summary>
		/// The evolution sprite uses the same rise constants as the level-up sprite: speed 18,
		/// reduced by 1.2 per call.
		/// </summary>
		private	const	float	BDGEVO_ACC_Y			= -1.2f;
		
		// アニメーション設定
		private	const	int ANM_RESULT_EVOLUTION		= 4;

		// --------------------------------------------------------
		// 変数

        // 稼動フラグ。
        private bool _funcMain;

		// 描画フラグ。
		private	bool	_isDraw;
		
		// 現在位置。
		private	float	_x;
		private	float	_y;
		/// <summary>
		/// This holds the end y for the evolution sprite's motion, matching BDGLVUP_POS_EY in the
		/// level-up class.
		/// </summary>
		private	float	BDGEVO_POS_EY;

		// 現在速度。
		private	float	_sy;

		// 加速度。
		private	float	_ay;

		// 待機カウント。
		private	float	_wait;

		// モード。
		private	int		_mode;

		// スプライト
		private PackedSprite _sprEvo;

		/// <summary>
		/// 初期化。
		/// </summary>
		public void Init()
		{
			// Both flags start false, so Update does nothing until an entry call turns _funcMain
			// on.
			_funcMain = false;
			_isDraw = false;
			_sprEvo = PackedSprite.Instantiate(PackedSprite.LoadFromResource(PrefabName));
			_sprEvo.CalcCamera = CalcCamera.GetCamera;
            _sprEvo.Hide(true);
            // The sprite is created hidden, with its camera callback set, and waits for the entry
            // call.
            _sprEvo.gameObject.active = false;
		}

		public void Update()
		{
			S_FuncMain();
		}

		/// <summary>
		/// 終了処理。
		/// </summary>
		public void End()
        {
            // スプライトの削除
            if (_sprEvo != null)
			{
				Destroy( _sprEvo.gameObject );
				// Nulling the reference after destroying makes a repeated End harmless.
				_sprEvo = null;
			}
		}
	}
}
