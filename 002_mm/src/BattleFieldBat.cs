/*
 * Runs a two-level battle background for one boss fight: an upper area and an under area, each
 * with several versions, of which only the one matching FieldID is visible. DoStart builds a
 * background sprite for every field ID, a front overlay for each under field and a BatSteel bar
 * whose hang animation runs while the under area shows. A StateFuncs machine drives the changes:
 * Direct waits for preparation to end, Main polls the boss counts and flashes when the version
 * changes within the current area, and SetChangeWorld starts Fade. After Fade the fade-out
 * callback swaps to the other area and moves the player, obstacles and monsters, the fade-in
 * callback enters PanWait, and PanWait returns to Main once the camera pan ends.
 * EntryBattleFieldParam clears IsStartEnd and DoStart sets it again, and Update does nothing until
 * then.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// BF기냥 戦闘画面フィールドバトバト編
/// </summary>
public class BattleFieldBat : BattleField
{
	#region 列挙

	/// <summary>
	/// Values from Upper_ALL to Under_Light index BGSpriteList, and Max is its length. None is what
	/// the check methods start from and lies past Max, so it must never be used as an index. The
	/// three Under values must stay consecutive and in this order, because their offset from
	/// Under_Dark selects FrontSpriteList slot 0, 1 or 2.
	/// </summary>
	public enum eBatFieldID
	{
		Upper_ALL,
		Upper_Left,
		Upper_Right,
		Upper_None,
		Under_Dark,
		Under_Flat,
		Under_Light,
		Max,
		None,
	}

	enum eButtonAnimID
	{
		UpperChangeButton = 53,
        UnderChangeButton = 54,
	};

	public enum eFieldBrightness
	{
		Dark,
		Flat,
		Light,
	}

	#endregion


	#region 定数
	
	//起動時のフォルトアウトスピード定数
	private const float cFadeTime = 1.0f;

	//カメラパンの時間
	private const float cCameraPanTime = 1.0f;

	//フラッシュタイム
	private const float cFlashTime = 0.5f;

	//スクロールスピード
	private const float cStartScrollSpead = 1.5f;

	//フェードの移動先（上）
	private const float cFadeAimYUpper = 200.0f;

	//フェードの移動先（下）
	private const float cFadeAimYUnder = -133.0f;

	//フェードアウト時のカメラの移動先（上画面）
	private const float cFadeOutAimYUpper = 511.0f;

	//ボタン表示のフレーム数
	private const float cButtonEnableFrame = 5.0f;

	//ボタンﾎﾟｼﾞｼｮﾝ
	private const float cButtonXOffset = -250.0f;
	private const float cButtonYOffset = 72.0f;

	//テレポートボタンのサイズ
	private const float cTeleportButtonWidth = 200.0f;
	/// <summary>
	/// Besides its name, this value is added to the negated camera z position in UpdateFieldParam
	/// to form the 3D sound distance.
	/// </summary>
	private const float cTeleportButtonHeight = 100.0f;

	//スピーカーの数
	private const int cFrontSpeakerNum = 3;

	#endregion

	//ステート
	private StateFuncs State { get; set; }

	//現在のフィールドID
	private eBatFieldID FieldID { get; set; }

	//フィールドのマテリアル
	private Material[] BGMaterialList { get; set; }
	//フィールドのテクスチャ
	private Texture[] BGTextureList { get; set; }
	//フィールドのスプライト　上7
	private Sprite[] BGSpriteList { get; set; }

	//フィールドのマテリアル
	private Material[] FrontMaterialList { get; set; }
	//フィールドのテクスチャ
	private Texture[] FrontTextureList { get; set; }
	//フィールドのスプライト　下3
	private Sprite[] FrontSpriteList { get; set; }
	
	//バトルマネージャ
	private BattleManager BattleManagerObject { get; set; }

	//バトルプレイヤー
	private BattlePlayer BattlePlayerObject { get; set; }

	//フェード用カメラ
	private CameraFade CameraFadeObject { get; set; }

	//横スクロールのオブジェクト
	private BatSteel BatSteelObject { get; set; }

	//下画面かどうか
	public bool IsUnderField { get; set; }

	//アニメーション用座標のバックアップ
	private Vector2 BackupPlayerScreenPos { get; set;}
	

	/// <summary>
	/// 初期設定
	/// </summary>
	protected override void DoStart()
	{
		// Seven slots, one per ID below Max, indexed by casting the eBatFieldID.
		BGMaterialList = new Material[(int)eBatFieldID.Max];
		BGTextureList = new Texture[(int)eBatFieldID.Max];
		BGSpriteList = new Sprite[(int)eBatFieldID.Max];

		//フィールドのマテリアルのロード
		Material FieldMaterialResource = Resources.Load("Materials/BG/BGMaterial", typeof(Material)) as Material;

		//生成用マテリアル
		for (int array_index = 0; array_index < (int)eBatFieldID.Max; array_index++)
		{
			// Each field gets its own Material copied from the loaded asset, so giving each field
			// its own mainTexture below does not change the other fields.
			BGMaterialList[array_index] = new Material(FieldMaterialResource);
		}

		//スプライト生成
		for (int field_index = 0; field_index < (int)eBatFieldID.Max; field_index++)
		{
			// Each field's parameters supply the texture name, the on-screen center and the
			// on-screen size used below.
			BattleFieldParam field_param = BattleFieldParam.GetBattleFieldBatParam((eBatFieldID)field_index);

			//テクスチャの取得
			BGTextureList[field_index] = Resources.Load("Textures/BG/" + field_param.Name, typeof(Texture)) as Texture;
			BGMaterialList[field_index].mainTexture = BGTextureList[field_index];

			//生成処理
			float sprite_width = CalcCamera.PixelSizeToWorldSize(BGTextureList[field_index].width) * field_param.ScreenSize.x / BGTextureList[field_index].width;
			// Both dimensions convert the texture's pixel size to world size, then scale it by
			// ScreenSize divided by that pixel size, so the sprite follows the field's ScreenSize
			// rather than the texture's own size.
			float sprite_height = CalcCamera.PixelSizeToWorldSize(BGTextureList[field_index].height) * field_param.ScreenSize.y / BGTextureList[field_index].height;
			
			// Background sprites are placed at depth 99. The front overlays use 48, and the steel
			// bar uses 98 at creation and 50 when it is redrawn.
			BGSpriteList[field_index] = Sprite.Create("BGSprite" + field_index, CalcCamera.ScreenToGlobal(field_param.ScreenCenter, 99.0f));
			BGSpriteList[field_index].Setup(sprite_width, sprite_height, Vector2.zero, new Vector2(BGTextureList[field_index].width, BGTextureList[field_index].height), BGMaterialList[field_index]);
			// With a lower-center anchor, the sprite's origin is its bottom center.
			BGSpriteList[field_index].anchor = SpriteRoot.ANCHOR_METHOD.LOWER_CENTER;
			BGSpriteList[field_index].CalcCamera = CalcCamera.GetCamera;
			// Every background starts hidden, and DrawStartField reveals only the one matching
			// FieldID.
			BGSpriteList[field_index].Hide(true);
		}
		
		//フィールドスプライトの取得
		int front_speaker_num = cFrontSpeakerNum;

		// One overlay per under field. The count must equal the number of Under IDs, because
		// DrawStartField indexes by the offset from Under_Dark.
		FrontMaterialList = new Material[front_speaker_num];
		FrontTextureList = new Texture[front_speaker_num];
		FrontSpriteList = new Sprite[front_speaker_num];

		//フィールドのマテリアルのロード
		Material FrontFieldMaterialResource = Resources.Load("Materials/BG/BGAlphaMaterial", typeof(Material)) as Material;

		//生成用スピーカー変数
		for (int array_index = 0; array_index < front_speaker_num; array_index++)
		{
			FrontMaterialList[array_index] = new Material(FrontFieldMaterialResource);
		}

		//テクスチャの取得
		FrontTextureList[0] = Resources.Load("Textures/BG/bs_we003su_sp", typeof(Texture)) as Texture;
		// Slot order matters: slot i is shown with field Under_Dark + i and toggled by SetSpecial
		// for that same field.
		FrontTextureList[1] = Resources.Load("Textures/BG/bs_we003su2_sp", typeof(Texture)) as Texture;
		FrontTextureList[2] = Resources.Load("Textures/BG/bs_we003su3_sp", typeof(Texture)) as Texture;

		// All three overlays share Under_Dark's center. The BatSteel bar's position is taken from
		// that center with the field height subtracted from y.
		BattleFieldParam field_param_front = BattleFieldParam.GetBattleFieldBatParam(eBatFieldID.Under_Dark);
		
		Vector2 sprite_position_front = new Vector2(field_param_front.ScreenCenter.x, field_param_front.ScreenCenter.y);

		//生成
		float front_sprite_width = CalcCamera.PixelSizeToWorldSize(FrontTextureList[0].width) * 1338.0f / FrontTextureList[0].width;
		// The size comes from texture 0 only and fixed pixel extents, so the three overlays share
		// one size even if their textures differ.
		float front_sprite_height = CalcCamera.PixelSizeToWorldSize(FrontTextureList[0].height) * 160.0f / FrontTextureList[0].height;

		for (int array_index = 0; array_index < cFrontSpeakerNum; array_index++)
		{
			FrontMaterialList[array_index].mainTexture = FrontTextureList[array_index];
			FrontSpriteList[array_index] = Sprite.Create("FrontBGSprite" + array_index, CalcCamera.ScreenToGlobal(sprite_position_front, 48.0f));
			FrontSpriteList[array_index].Setup(front_sprite_width, front_sprite_height, Vector2.zero, new Vector2(FrontTextureList[array_index].width, FrontTextureList[array_index].height - 1), FrontMaterialList[array_index]);
			FrontSpriteList[array_index].anchor = SpriteRoot.ANCHOR_METHOD.LOWER_CENTER;
			FrontSpriteList[array_index].CalcCamera = CalcCamera.GetCamera;
			FrontSpriteList[array_index].Hide(true);
		}


		//BatSteelの作成
		BatSteelObject = new BatSteel(FrontFieldMaterialResource, new Vector2(sprite_position_front.x, field_param_front.ScreenCenter.y - field_param_front.ScreenSize.y));

		//ステート生成
		State = new StateFuncs();
		// Direct, Main and PanWait supply only the second argument and are polled on each update.
		// Fade and FlashChange supply only the third, the routines that start a fade, and leave
		// their state through the fade-end callbacks.
		State.Add(new StateFuncs.StateFuncBase("Direct", Func_Direct, null));
		State.Add(new StateFuncs.StateFuncBase("Main", Func_Main, null));
		State.Add(new StateFuncs.StateFuncBase("Fade", null, Func_FadeOutInit));
		State.Add(new StateFuncs.StateFuncBase("FlashChange", null, Func_FlashInit));
		State.Add(new StateFuncs.StateFuncBase("PanWait", Func_PanWait, null));
		
		//BattleManagerの取得
		BattleManagerObject = BattleManager.GetBattleManager;
		//Playerの取得
		BattlePlayerObject = BattlePlayer.GetBattlePlayer;
		//Cameraの設定
		BattleCameraObject = BattleCamera.GetBattleCamera;
		//Fadeの取得
		CameraFadeObject = Global.CameraFade;

		//初期として一番下の絵を表示
		DrawStartField();

		//準備設定
		State.SetState("Direct");
		// Set last, after every list, object and state exists, because Update returns immediately
		// until this flag is true.
		IsStartEnd = true;
	}


	//処理の終テクスチャの開放
	protected override void RemoveField()
	{
		//背景
		for (int i = 0; i < (int)eBatFieldID.Max; i++)
		{
			// Sprites are destroyed through their GameObjects. The materials and textures here
			// only have their references cleared.
			Destroy(BGSpriteList[i].gameObject);
			BGSpriteList[i] = null;
			
			BGMaterialList[i].mainTexture = null;
			BGMaterialList[i] = null;
			
			BGTextureList[i] = null;
		}
		BGSpriteList = null;
		BGMaterialList = null;
		BGTextureList = null;
		
		//フロント
		for (int i = 0; i < cFrontSpeakerNum; i++)
		{
			Destroy(FrontSpriteList[i].gameObject);
			FrontSpriteList[i] = null;
			
			FrontMaterialList[i].mainTexture = null;
			FrontMaterialList[i] = null;

			FrontTextureList[i] = null;
		}
		FrontSpriteList = null;
		FrontMaterialList = null;
		FrontTextureList = null;
		
		//横移動アニメーションマテリアルの削除
		BatSteelObject.ReleaseTexture();
		// After this, Update's null check skips UpdateSteel, SetHang does nothing and
		// GetHangOffset returns 0.
		BatSteelObject = null;


		//自分自身の削除
		Destroy(gameObject);
	}
	
	/// <summary>
	/// とくぶんしょり
	/// </summary>
	public override void SetSpecial( bool inIsSpecial )
	{
		base.SetSpecial( inIsSpecial );

		//フィールドごとに隠すスプライトを指定する
		switch ( FieldID )
		{
		// Only the overlay for the current field is toggled. For upper fields, nothing beyond the
		// base handling changes.
		case eBatFieldID.Under_Dark:
			FrontSpriteList[0].Hide( inIsSpecial );
			break;
		case eBatFieldID.Under_Flat:
			FrontSpriteList[1].Hide( inIsSpecial );
			break;
		case eBatFieldID.Under_Light:
			FrontSpriteList[2].Hide( inIsSpecial );
			break;
		}
		if ( IsUnderField )
		{
			// The bar is shown again after a special only while the under area is active, which
			// matches DrawStartField.
			BatSteelObject.SetShow( !inIsSpecial );
		}
	}

	#region ステート



	//ドア選択待ち
	private void Func_Direct()
	{
		// Stays here until BattleManager clears IsPreparation. Func_PanWait also clears it after
		// each area change.
		if (BattleManagerObject.IsPreparation == false)
		{
			State.SetState("Main");
		}
	}

	//メイン
	private void Func_Main()
	{
		//Playerの座標で環境の切り替えを捜索する
		eBatFieldID field_change = eBatFieldID.None;
		// Each check returns an ID from its own half only, so Main never crosses between upper and
		// under. Crossing happens only through SetChangeWorld and the fade.
		if (IsUnderField == true)
		{
			field_change = CheckUnderBatFieldID();
		}
		else
		{
			field_change = CheckUpperBatFieldID();
		}
		
		//切り替えが発生した場合
		if (field_change != FieldID)
		{
			// FieldID is updated before FlashChange, so Func_FlashInit's DrawStartField already
			// shows the new field under the white flash.
			FieldID = field_change;
			State.SetState("FlashChange");

			//モンスターのフィールドと同期する
			MonsterManager.Instance.FieldID = (int)FieldID;
		}
	}

	//パン待ち
	private void Func_PanWait()
	{
		//カメラのパンの終了
		if (BattleCameraObject.IsFollowEnd == true)
		{
			// Clears the preparation mark and the pause ban that SetChangeWorld set, so pausing
			// and Func_Direct-style waits end only once the pan is finished.
			BattleManagerObject.IsPreparation = false;
			BattleManagerObject.DeleteFlag(BattleManager.eFlag.FORBID_PAUSE);
			BattleCameraObject.ResetFollowMode();
			BattleCameraObject.UpdateFieldRectFix();
			if ( IsUnderField )
			{
				// The level-up ban set when going to the upper area is lifted only after the
				// player is back under.
				BattleManagerObject.DeleteFlag(BattleManager.eFlag.FORBID_LEVELUP);
				BattleManagerObject.GainExp(0);
			}
			else
			{
				
			}

			State.SetState("Main");
		}
	}

	/// <summary>
	/// フェード初期化
	/// </summary>
	private void Func_FadeOutInit()
	{
		//fade用カメラ
		CameraFadeObject.SetScreenOverlayColor(new Color(0, 0, 0, 0));
		// The overlay is first forced to transparent black, then fades to opaque over cFadeTime.
		// FadeOutDelegate is the end callback.
		CameraFadeObject.StartFade(new Color(0, 0, 0, 1), cFadeTime, FadeOutDelegate);

		//カメラを上や下に引っ張る
		Vector2 camera_diff = BattleCameraObject.ScreenPosition;
		// At this point IsUnderField still describes the area being left. Leaving the under area
		// pans to y -133 and keeps x. Leaving the upper area pans from the camera's current screen
		// position to y 511.
		if (IsUnderField == true)
		{
			camera_diff.y = cFadeAimYUnder;
			BattleCameraObject.SetFollowMode(camera_diff, cCameraPanTime);
		}
		else
		{
			camera_diff.y = cFadeOutAimYUpper;
			Vector2 camera_position = CalcCamera.GlobalToScreen(BattleCameraObject.transform.position);
			BattleCameraObject.SetFollowMode(camera_position, camera_diff, cCameraPanTime);
		}

		BattleCameraObject.UpdateFieldRectFix();
	}

	private void Func_FlashInit()
	{
		// The overlay starts fully white and fades to clear over cFlashTime, so the sprite swap on
		// the next line is hidden by the flash.
		CameraFadeObject.SetScreenOverlayColor(new Color(1, 1, 1, 1));
		CameraFadeObject.StartFade(new Color(1, 1, 1, 0), cFlashTime, FlashDelegate);


		DrawStartField();


		//上画面へ移行時に音を出す
		if ( IsUnderField == false )
		{
			// Reached only for changes within the upper area, because Main never crosses halves.
			SoundManager.PlaySE( SoundManager.eSELabel.SE_sbat_spotlight );
		}
	}


	//フェードアウト時のハンドラ
	private void FadeOutDelegate()
	{
		//イベントの解除
		CameraFadeObject.RemoveFadeEndFunction(FadeOutDelegate);


		//変化後のフィールドを取得する
		FieldID = ChangeBatFieldID();
		// ChangeBatFieldID picks an ID from the opposite half, and UpdateFieldParam flips
		// IsUnderField. From here on, IsUnderField names the area being entered.
		UpdateFieldParam(FieldID);

		DrawStartField();


		//fade用カメラ
		BattleCameraObject.UpdateFieldRectFix();

		// Default pairing used when entering the upper area. Only its y is overwritten below.
		Vector2 camera_position = new Vector2(480.0f, 320.0f);
		Vector2 camera_target = Vector2.zero;

		//もろもろ変更
		if ( IsUnderField )
		{
			//PsychicsTaskはスクロール中に消す
			BattleManagerObject.PsychicsTaskManager.DeleteAllTask();

			//カメラを元に戻す
			camera_target = new Vector2(BackupPlayerScreenPos.x, cFadeAimYUnder);
			// On the way down, the camera pairs the saved player screen position with the under
			// fade height of -133.
			camera_position = BackupPlayerScreenPos;

			//地上に戻った時の処理
			BattleManagerObject.IsShadowDraw = true;

			//objectのonoffを変更
			EnableObstacle();

			//プレイヤーを下画面移動しきった時の座標へ移動させる
			BattlePlayerObject.ScreenPosition = BackupPlayerScreenPos;
			// The player and the partner-only badge setting are reverted in the opposite order
			// from when entering the upper area.
			BattlePlayerObject.Boss00DisableDirect(false);
			BattleManagerObject.SetPartnerBaegeOnly(false);
		}
		else
		{
			//地下に行った時の処理
			if (BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_00)
			{
				//ファンファーレのタスクを止める
				BattleManagerObject.PsychicsTaskManager.DeleteShikiPsychicsTask();
			}
			else if (BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_00_01)
			{
				//ファンファーレのタスクを止める
				BattleManagerObject.PsychicsTaskManager.DeleteBeatPsychicsTask();
			}

			//レベルアップを禁止に
			BattleManagerObject.SetFlag(BattleManager.eFlag.FORBID_LEVELUP);

			//座標の指定
			camera_position.y = 204.0f;
			camera_target = new Vector2(480.0f, 200.0f);

			// The player's position is saved only when going up and restored only when coming
			// down, so the player returns to where they left.
			BattleManagerObject.IsShadowDraw = false;

			//objectのonoffを変更
			DisableObstacle();

			//座標の退避
			BackupPlayerScreenPos = BattlePlayerObject.ScreenPosition;

			if (BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_00)
			{
				// Only the two listed enemy sets get an upper-state call. Any other set skips it.
				PsychicsShikiBat.Instanse.SetUpperState();
			}
			else if (BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_00_01)
			{
				PsychicsBeatBat.Instanse.SetUpperState();
			}
			BattlePlayerObject.Boss00DisableDirect(true);
			BattleManagerObject.SetPartnerBaegeOnly(true);
		}

		
		//ﾓﾝｽﾀｰの地合を切り替える
		if (MonsterManager.Instance.FieldUG != (FieldID >= eBatFieldID.Under_Dark && FieldID <= eBatFieldID.Under_Light))
		{
			// FieldUG is true exactly for Under_Dark, Under_Flat and Under_Light. The world switch
			// runs only when that value actually changes.
			MonsterManager.Instance.FieldUG = (FieldID >= eBatFieldID.Under_Dark && FieldID <= eBatFieldID.Under_Light);

			//プレイヤーがいる時と他のフィールドの
			if (MonsterManager.Instance.IsFieldUG)
			{
				BattleMonster.ChangeWorld(global::BattleMonster.WORLD_ID.UG);
			}
			else
			{
				BattleMonster.ChangeWorld(global::BattleMonster.WORLD_ID.RG);
			}

			BattleUtility.ChangeWorld();
		}
		
		//ﾓﾝｽﾀｰのFieldIDの切り替え
		MonsterManager.Instance.FieldID = (int)FieldID;


		//フェードが終わったら復帰
		BattleCameraObject.SetFollowMode(camera_target, camera_position, cCameraPanTime);
		// The pan and the fade-in start together, so the camera can still be moving when the
		// fade-in ends.
		CameraFadeObject.StartFade(new Color(0, 0, 0, 0), cFadeTime, FadeInDelegate);

	}

	//フェードイン時のハンドラ
	private void FadeInDelegate()
	{
		//イベントの解除
		CameraFadeObject.RemoveFadeEndFunction(FadeInDelegate);

		// Because the fade can finish before the pan, PanWait polls IsFollowEnd before returning
		// to Main.
		State.SetState("PanWait");
	}

	//フラッシュ時のハンドラ
	private void FlashDelegate()
	{
		//カメラのパンの終了
		State.SetState("Main");

		//イベントの解除
		CameraFadeObject.RemoveFadeEndFunction(FlashDelegate);
	}

	#endregion


	//スタート時に画面の描画を設定する
	private void DrawStartField()
	{
		// Exactly one background is unhidden, the one whose index equals FieldID, and every other
		// background is hidden.
		for (int i = 0; i < (int)eBatFieldID.Max; i++)
		{
			if (i != (int)FieldID)
			{
				BGSpriteList[i].Hide(true);
				// The overlay index is the offset from Under_Dark. For example, Under_Light is 6,
				// and 6 - 4 gives slot 2.
				if (i >= (int)eBatFieldID.Under_Dark && i <= (int)eBatFieldID.Under_Light)
				{
					FrontSpriteList[i - (int)eBatFieldID.Under_Dark].Hide(true);
				}
			}
			else
			{
				BGSpriteList[i].Hide(false);
				if (i >= (int)eBatFieldID.Under_Dark && i <= (int)eBatFieldID.Under_Light)
				{
					FrontSpriteList[i - (int)eBatFieldID.Under_Dark].Hide(false);
				}
			}
		}

		// The steel bar is visible only in the under area. This also sets its IsShow, which gates
		// its animation.
		if ( IsUnderField )
		{
			BatSteelObject.SetShow( true );
		}
		else
		{
			BatSteelObject.SetShow( false );
		}
	}


	#region 更新処理

	/// <summary>
	/// 更新
	/// </summary>
	public override void Update()
	{
		if (IsStartEnd == false)
		{
			return;
		}

		// During a pause or a special, neither the base update, the state machine nor the bar
		// animation advances.
		if (BattleManagerObject.IsPause == true || BattleManagerObject.IsSpecial() == true )
		{
			return;
		}

		base.Update();

		State.Update();


		//横移動レイヤーの更新
		if ( BatSteelObject != null )
		{
			BatSteelObject.UpdateSteel();
		}
		
	}


	#endregion

	#region 共有関数

	/// <summary>
	/// BattleFieldParamが実行DLLにあるので実行FlieIDをセットする
	/// </summary>
	public override void EntryBattleFieldParam()
	{
		// Registers this instance and fixes the starting field to Under_Dark, so IsUnderField is
		// true at the start.
		mBattleField = this;

		FieldID = eBatFieldID.Under_Dark;
		
		UpdateFieldParam(FieldID);

		// Keeps Update idle until DoStart has built everything and sets the flag back.
		IsStartEnd = false;

		//モンスターのFieldIDを同期させる
		MonsterManager.Instance.FieldID = (int)FieldID;
	}


	/// <summary>
	/// カメラとプレイヤーをスクロールさせて、戦闘画面まで移動させる
	/// </summary>
	public override void ScrollStart()
	{
		Vector2 field_center = FieldParamData.ScreenCenter;
		Vector2 field_size = FieldParamData.ScreenSize;
		Vector2 camera_size = BattleCameraObject.GetCameraWidthHeight();
		// The start x places the camera's width against the field's right edge. For example,
		// center x 500, field width 2000 and camera width 800 give 500 + 1000 - 800 = 700, and y
		// is fixed at 200.
		Vector2 camera_position = new Vector2(field_center.x + field_size.x / 2 - camera_size.x, 200.0f);

		BattleCameraObject.SetFollowMode(camera_position, new Vector2(480.0f, 320.0f), cStartScrollSpead);

		// The ready task receives the same 1.5 used as the scroll time.
		BattleManagerObject.BattleReadyTask.ReadyScrollFrame = cStartScrollSpead;
	}

	#endregion

	#region 継承関数


	/// <summary>
	/// フィールドのパラメータを反映
	/// </summary>
	/// <param name="in_BatFieldID"></param>
	private void UpdateFieldParam(eBatFieldID in_BatFieldID)
	{
		//データ取得
		FieldParamData = BattleFieldParam.GetBattleFieldBatParam(in_BatFieldID);

		//下情報取得
		switch (in_BatFieldID)
		{
		// All four Upper IDs clear IsUnderField and all three Under IDs set it. None and Max leave
		// it unchanged.
		case eBatFieldID.Upper_ALL:
		case eBatFieldID.Upper_Left:
		case eBatFieldID.Upper_Right:
		case eBatFieldID.Upper_None:
			IsUnderField = false;
			break;
		case eBatFieldID.Under_Dark:
		case eBatFieldID.Under_Flat:
		case eBatFieldID.Under_Light:
			IsUnderField = true;
			break;
		default:
			break;
		}

		//サウンドの更新
		SoundManager.SetDistance3DSE(cTeleportButtonHeight + -BattleCamera.GetBattleCamera.camera.transform.localPosition.z, CalcCamera.PixelSizeToWorldSize(FieldParamData.ClipField.ClipWidth));
	}


	/// <summary>
	/// FieldIDを反転させる
	/// </summary>
	/// <returns></returns>
	private eBatFieldID ChangeBatFieldID()
	{
		eBatFieldID ret_id = eBatFieldID.None;

		// Returns an ID from the opposite half of the current FieldID, or None when FieldID is
		// None or Max.
		switch (FieldID)
		{
		case eBatFieldID.Upper_ALL:
		case eBatFieldID.Upper_Left:
		case eBatFieldID.Upper_Right:
		case eBatFieldID.Upper_None:
			ret_id = CheckUnderBatFieldID();
			break;
		case eBatFieldID.Under_Dark:
		case eBatFieldID.Under_Flat:
		case eBatFieldID.Under_Light:
			ret_id = CheckUpperBatFieldID();
			break;
		default:
			break;
		}

		return ret_id;
	}

	/// <summary>
	/// 環境のIDを調べる
	/// </summary>
	/// <returns></returns>
	private eBatFieldID CheckUpperBatFieldID()
	{
		eBatFieldID ret_id = eBatFieldID.None;

		int l_con = 0;
		int r_con = 0;

		// Without a BOSS00 instance both counts stay 0, which selects Upper_ALL.
		if (elledex.BOSS00.Instance != null)
		{
			l_con = elledex.BOSS00.Instance.ConSuu_L;
			r_con = elledex.BOSS00.Instance.ConSuu_R;
		}

		int len_num = 0;
		
		if (l_con > 0)
		{
			len_num++;		
		}
		
		if (r_con > 0)
		{
			len_num++;
		}
		
		// len_num counts how many of the two counts are positive. A value of 0 gives Upper_ALL and
		// 2 gives Upper_None. When only the left count is positive the result is Upper_Right, and
		// when only the right count is positive it is Upper_Left.
		switch (len_num)
		{
		case 0:
			ret_id = eBatFieldID.Upper_ALL;
			break;
		case 1:
			if (l_con > 0)
			{
				ret_id = eBatFieldID.Upper_Right;
			}
			else
			{
				ret_id = eBatFieldID.Upper_Left;
			}
			break;
		case 2:
			ret_id = eBatFieldID.Upper_None;
			break;
		default:
			break;
		}

		return ret_id;
	}


	/// <summary>
	/// 環境のIDを調べる
	/// </summary>
	/// <returns></returns>
	private eBatFieldID CheckUnderBatFieldID()
	{
		eBatFieldID ret_id = eBatFieldID.None;
		
		//下画面
		int l_con = 0;
		int r_con = 0;
		
		if (elledex.BOSS00.Instance != null)
		{
			l_con = elledex.BOSS00.Instance.ConSuu_L;
			r_con = elledex.BOSS00.Instance.ConSuu_R;
		}
		
		int len_num = 0;
		
		if (l_con > 0)
		{
			len_num++;		
		}
		
		if (r_con > 0)
		{
			len_num++;
		}

		// Only how many sides are positive matters, not which one: 0 gives Under_Light, 1 gives
		// Under_Flat and 2 gives Under_Dark. Without a BOSS00 instance the result is Under_Light.
		switch (len_num)
		{
		case 0:
			ret_id = eBatFieldID.Under_Light;
			break;
		case 1:
			ret_id = eBatFieldID.Under_Flat;
			break;
		case 2:
			ret_id = eBatFieldID.Under_Dark;
			break;
		default:
			break;
		}

		return ret_id;
	}


	//地上に戻った時に地上のonoffを切り替える
	private void DisableObstacle()
	{
		ArrayList obstacle_list = BattleManagerObject.ObstacleList;
		
		foreach (BattleObject obstacle_object in obstacle_list)
		{
			// Every obstacle is disabled, but only live ones get IGNORE, which matches
			// EnableObstacle removing IGNORE from live ones only.
			obstacle_object.EnableObject(false, false);
			if (obstacle_object.IsDead == false)
			{
				obstacle_object.SetFlag(BattleObject.eFlag.IGNORE);
			}
		}
	}

	//地上に戻った時に地上のonoffを切り替える
	private void EnableObstacle()
	{
		ArrayList obstacle_list = BattleManagerObject.ObstacleList;
		
		foreach (BattleObject obstacle_object in obstacle_list)
		{
			if (obstacle_object.IsDead == false)
			{
				obstacle_object.DeleteFlag(BattleObject.eFlag.IGNORE);
			}
			// Every obstacle is re-enabled, dead ones included. Only the IGNORE removal is limited
			// to live obstacles.
			obstacle_object.EnableObject(true, true);

		}
	}
	
	
	#endregion

	/// <summary>
	/// オーバーライド。戦闘画面の下地を描くクリップ範囲を関数で作り出す
	/// </summary>
	/// <param name="inCameraSize"></param>
	/// <returns></returns>
	public override UnityEngine.Rect CalcCameraClip(UnityEngine.Vector2 inCameraSize)
	{
		//下か、追従している場合は通常処理
		if (IsUnderField || BattleCameraObject.IsFollowCamera)
		{
			// The base clip is used in the under area and during any camera follow, so the custom
			// clip below applies only to a still camera in the upper area.
			return base.CalcCameraClip(inCameraSize);
		}

		//フィールドの情報をﾐ取得
		Vector2 ret_postion = Vector2.zero;
		Vector2 FieldCenter = FieldParamData.ScreenCenter;
		Vector2 FieldSize = FieldParamData.ScreenSize;
		
		//カメラの移動先を計算
		ret_postion = new Vector2(FieldCenter.x - Mathf.Abs(FieldSize.x / 2.0f - inCameraSize.x), FieldCenter.y - inCameraSize.y - 188);
		// The start corner's x is center.x minus the absolute value of half the field width minus
		// the camera width. Its y is center.y minus the camera height minus 188.
		Vector2 clip_start = CalcCamera.ScreenToGlobal(ret_postion);
		
		// The end corner mirrors x around the center. For example, center 480, field width 1338
		// and camera width 960 give an offset of |669 - 960| = 291, so x runs from 189 to 771. Its
		// y is center.y minus the field height plus the camera height.
		ret_postion = new Vector2(FieldCenter.x + Mathf.Abs(FieldSize.x / 2.0f - inCameraSize.x), FieldCenter.y - FieldSize.y + inCameraSize.y);
		Vector2 clip_end = CalcCamera.ScreenToGlobal(ret_postion);
		
		return new Rect(clip_start.x, clip_start.y, clip_end.x - clip_start.x, clip_end.y - clip_start.y);
	}

	//フィールドの明るさを取得
	public eFieldBrightness GetFieldBrightness()
	{
		return eFieldBrightness.Flat;
	}


	//パートナーのwalkに影響を与えるフィールドチェンジが起こるとき
	public bool IsPartnerFieldChange()
	{
		bool ret_flag = false;
		
		// The upper check is used whichever area is active, so the answer depends only on the
		// current boss counts.
		eBatFieldID change_id = CheckUpperBatFieldID();

		
		
		// In the under area this is true when both counts are positive. In the upper area it is
		// true when neither count is positive.
		if (IsUnderField)
		{
			if (change_id == eBatFieldID.Upper_None)
			{
				ret_flag = true;
			}
		}
		else
		{
			if (change_id == eBatFieldID.Upper_ALL)
			{
				ret_flag = true;
			}
		}
		
		return ret_flag;
	}



	/// <summary>
	/// 移行を開始する
	/// Batでは移行ではなくフィールドが変わるので専用の関数
	/// </summary>
	public void SetChangeWorld()
	{
		// Marks preparation and blocks pausing for the whole change. Func_PanWait clears both.
		BattleManagerObject.IsPreparation = true;
		BattleManagerObject.SetFlag(BattleManager.eFlag.FORBID_PAUSE);

		State.SetState("Fade");
	}

	public void SetHang( bool inIsHang )
	{
		// Does nothing after RemoveField has released the bar.
		if ( BatSteelObject != null )
		{
			BatSteelObject.SetHangSteel( inIsHang );
		}
	}

	public float GetHangOffset()
	{
		// Returns 0 once the bar is released, otherwise the current vertical hang offset.
		if ( BatSteelObject == null )
		{
			return 0.0f;
		}
		return BatSteelObject.OffsetHang;
	}


	/// <summary>
	/// Animates the horizontal bar in the under area. While the hang flag is set, it runs three
	/// phases that accumulate OffsetHang. Once the flag clears, it eases the offset back and ends
	/// at exactly 0.
	/// </summary>
	private class BatSteel
	{
		public BatSteel( Material inFrontMaterial, Vector2 inSteelPosition )
		{
			SteelMaterial = Resources.Load( "Materials/BG/BGAlphaMaterial", typeof(Material) ) as Material;
			SteelTexture = Resources.Load( "Textures/BG/bs_we003su_bar", typeof(Texture) ) as Texture;
			SteelPosition = inSteelPosition;

			float sprite_width = CalcCamera.PixelSizeToWorldSize( SteelTexture.width ) * 1338.0f / SteelTexture.width;
			float sprite_height = CalcCamera.PixelSizeToWorldSize( SteelTexture.height ) * 168.0f / SteelTexture.height;

			SteelMaterial.mainTexture = SteelTexture;
			// Created at depth 98, but each UpdateDraw moves it to depth 50.
			SteelSprite = Sprite.Create( "FrontBGSteelSprite", CalcCamera.ScreenToGlobal( SteelPosition, 98.0f ) );
			SteelSprite.Setup( sprite_width, sprite_height, Vector2.zero, new Vector2( SteelTexture.width, SteelTexture.height ), SteelMaterial );
			// With an upper-center anchor, SteelPosition marks the bar's top edge.
			SteelSprite.anchor = SpriteRoot.ANCHOR_METHOD.UPPER_CENTER;
			SteelSprite.CalcCamera = CalcCamera.GetCamera;
			// The sprite starts visible while IsShow is false. DoStart's DrawStartField then calls
			// SetShow to set both together.
			SteelSprite.Hide( false );
			
			IsShow = false;
			IsHang = false;
			OffsetHang = 0.0f;
		}

		private Material SteelMaterial { get; set; }
		private Texture SteelTexture { get; set; }
		private Sprite SteelSprite { get; set; }
		private Vector2 SteelPosition { get; set; }

		/// <summary>
		/// Starts as Idle, the first enum value, without explicit assignment.
		/// </summary>
		private eSteelState SteelState { get; set; }
		private int HangState { get; set; }
		private float HangFrame { get; set; }
		private bool IsHang { get; set; }
		private float HangStartOffset { get; set; }
		private float HangStartEnd { get; set; }
		/// <summary>
		/// Vertical screen offset added to SteelPosition in UpdateDraw. Outside Release it only
		/// grows by summing each update's step.
		/// </summary>
		public float OffsetHang { get; set; }
		public float HangLimitFrame { get; set; }

		private bool IsShow { get; set; }

		/// <summary>
		/// HangFrame adds Time.deltaTime capped at 1/60 per update, so these limits are in seconds.
		/// For example, 4/15 is about 0.267 s and 1/15 is about 0.067 s.
		/// </summary>
		private const float cHangState0LimitFrame = 4.0f / 15.0f;
		private const float cHangState1LimitFrame = 3.5f / 15.0f;
		private const float cHangState2LimitFrame = 3.0f / 15.0f;
		private const float cReleaseStateLimitFrame = 1.0f / 15.0f;


		/// <summary>
		/// 開放
		/// </summary>
		public void ReleaseTexture()
		{
			Destroy( SteelSprite.gameObject );
			SteelSprite = null;

			SteelMaterial.mainTexture = null;
			SteelMaterial = null;

			SteelTexture = null;
		}

		/// <summary>
		/// 更新
		/// </summary>
		public void UpdateSteel()
		{
			// While hidden, nothing advances and the state is kept as it was.
			if ( IsShow == false )
			{
				return;
			}

			switch ( SteelState )
			{
			case eSteelState.Idle:
				if ( IsHang )
				{
					HangState = 0;
					HangFrame = 0.0f;
					SteelState = eSteelState.Hang;
				}
				break;

			case eSteelState.Hang:
				if ( IsHang == true )
				{
					//初期値の設定
					if ( HangFrame == 0.0f )
					{
						switch ( HangState )
						{
						case 0:
							HangStartOffset = 1.0f;
							HangStartEnd = -0.5f;
							HangLimitFrame = cHangState0LimitFrame;
							break;
						case 1:
							HangStartOffset = 0.7f;
							HangStartEnd = -0.4f;
							HangLimitFrame = cHangState1LimitFrame;
							break;
						case 2:
							HangStartOffset = 0.4f;
							HangStartEnd = -0.3f;
							HangLimitFrame = cHangState2LimitFrame;
							break;
						default:
							break;
						}
					}

					//フレーム計算
					float now_time = Utility.Smooth( HangStartEnd, HangStartOffset, HangFrame / HangLimitFrame );
					float delta = Time.deltaTime;
					// A long frame counts as at most 1/60 s, so a slow frame makes a phase take
					// more updates instead of skipping it.
					if ( delta >= 1.0f / 60.0f )
					{
						delta = 1.0f / 60.0f;
					}
					HangFrame += delta;
					// The offset sums three times the smoothed value on each update, so the total
					// distance depends on how many updates the phase takes.
					OffsetHang += now_time * 3.0f;

					if ( HangFrame >= HangLimitFrame )
					{
						HangFrame = 0.0f;
						// After phase 2 HangState becomes 3 and the state moves to HangIdle, which
						// keeps the reached offset.
						HangState++;
						if ( HangState > 2 )
						{
							SteelState = eSteelState.HangIdle;
						}
					}
				}
				else
				{
					// If the hang ends mid-phase, HangIdle sees the cleared flag on the next
					// update and starts Release from the current offset.
					SteelState = eSteelState.HangIdle;
				}
				

				break;

			case eSteelState.HangIdle:
				if ( IsHang == false )
				{
					HangState = 0;
					HangFrame = 0.0f;
					HangLimitFrame = cReleaseStateLimitFrame;
					// HangStartEnd is reused to hold the release's starting offset.
					HangStartEnd = OffsetHang;
					SteelState = eSteelState.Release;
				}
				break;

			case eSteelState.Release:
				// Smooth(0, HangStartEnd, t) with t = HangFrame / cReleaseStateLimitFrame. When
				// Release finishes, OffsetHang is set to exactly 0 before Idle.
				OffsetHang = Utility.Smooth( 0.0f, HangStartEnd, HangFrame / cReleaseStateLimitFrame );
				float release_delta = Time.deltaTime;
				if ( release_delta >= 1.0f / 60.0f )
				{
					release_delta = 1.0f / 60.0f;
				}
				HangFrame += release_delta;

				if ( HangFrame >= HangLimitFrame )
				{
					SteelState = eSteelState.Idle;
					OffsetHang = 0.0f;
				}

				break;

			default:
				break;
			}

			//描画
			UpdateDraw();
		}

		/// <summary>
		/// Runs on every update while the bar is shown, in every state including Idle.
		/// </summary>
		private void UpdateDraw()
		{
			Vector2 draw_position = SteelPosition;
			draw_position.y += OffsetHang;
			SteelSprite.transform.localPosition = CalcCamera.ScreenToGlobal( draw_position, 50.0f );
		}

		//ハンギングの設定
		public void SetHangSteel( bool inIsHang )
		{
			IsHang = inIsHang;
		}

		/// <summary>
		/// 描画のON,OFF
		/// </summary>
		/// <param name="inIsShow"></param>
		public void SetShow( bool inIsShow )
		{
			// Visibility and the IsShow gate are always set together, so a hidden bar never
			// animates.
			SteelSprite.Hide( !inIsShow );
			IsShow = inIsShow;
		}

		/// <summary>
		/// The states cycle in order: Idle moves to Hang when the flag is set, Hang moves to
		/// HangIdle after the three phases or an early release, HangIdle moves to Release when the
		/// flag clears, and Release returns to Idle.
		/// </summary>
		private enum eSteelState
		{
			Idle,
			Hang,
			HangIdle,
			Release,
		}
	}
}
