/*
 * Runs the battle game-over sequence as one scene object: noise flash, a "game over" banner
 * sliding in, a noise-then-black shutdown, and, when continuing is possible, a touch menu whose
 * choice is stored in GameOverResult. EntryBattleGameOver creates the object, and Awake builds
 * every sprite, material and state up front while leaving them hidden. GameOverEntry starts the
 * state machine, which Update drives until EndGameOverObject clears IsStart. Callers can poll
 * IsEndGameOver, read GameOverResult, and then call ReleaseTexture to free the sprites and destroy
 * the object.
 */
using UnityEngine;

using mm;

public class BattleGameOver : MonoBehaviour
{
	/// <summary>
	/// Each phase length is compared against State.Timer to decide when that phase hands over to
	/// the next state.
	/// </summary>
	const float cNoizeFlashFrame		= 0.5f;
	const float cEntryFrame				= 2.0f/3.0f;
	const float cWaitFrame				= 1.0f;
	const float cNoizeFrame				= 2.0f;
	const float cShutDownFrame			= 0.5f;
	const float cFadeFrame				= 0.25f;

	/// <summary>
	/// Used only in GameOverEntry, to start the banner half this width beyond the right edge of the
	/// draw rect.
	/// </summary>
	const float cSpriteWidth			= 256.0f;

	/// <summary>
	/// Vertical spacing between menu rows, shared by the cursor placement and the touch hit test.
	/// </summary>
	const float cCursorOffset			= 64.0f;
	/// <summary>
	/// These are half-extents of each row's hit box, so a row accepts touches within 280 by 60
	/// screen units around its centre.
	/// </summary>
	const float cSelectOffsetWidth		= 140.0f;
	const float cSelectOffsetHeight		= 30.0f;

	/// <summary>
	/// アニメーションID.
	/// </summary>
	private enum eAnimID
	{
		/// <summary>
		/// Values are passed as animation indices to AnimSprite.PlayAnimation, so their order must
		/// match the animations in the sprite prefab.
		/// </summary>
		GameOver = 0,
		ShutDown,
		Menu,
		DontEscape,
		Cursor,
		Menu_EN,
		DontEscape_EN,
	};

	/// <summary>
	/// ゲームオーバー結果.
	/// </summary>
	public enum eGameOverResult
	{
		/// <summary>
		/// The order matches the menu rows, so the switch in Func_SelectMenu maps CursorID 0 to 3
		/// onto these values.
		/// </summary>
		Retry = 0,		// 再挑戦
		EasyRetry,		// かんたんリトライ
		Escape,			// 撤退
		GotoTitle,		// タイトルに戻る
	}


	/// <summary>
	/// Holds the instance most recently created by EntryBattleGameOver, which GetBattleGameOver
	/// returns.
	/// </summary>
	private static BattleGameOver mBattleGameOver = null;
	private AnimSprite GameOverSprite { get; set; }
	private AnimSprite MenuSprite { get; set; }
	private AnimSprite CursorSprite { get; set; }
	private AnimSprite DontEscapeSprite { get; set; }
	private Material NoizeMaterial { get; set; }
	private Texture NoizeTexture { get; set; }
	private Texture2D BlackTexture { get; set; }
	private Sprite NoizeSprite { get; set; }
	private BattleManager BattleManagerObject { get; set; }
	private UICamera UICameraObject { get; set; }
	private CameraFade CameraFadeObject { get; set; }

	private Rect UIRect { get; set; }

	/// <summary>
	/// Screen-space position of the banner; UpdatePosition converts it to world space each frame.
	/// </summary>
	private Vector2 GameOverPosition { get; set; }
	/// <summary>
	/// Screen position of menu row 0 for the cursor sprite; rows below it are offset by CursorID
	/// times cCursorOffset.
	/// </summary>
	private Vector2 BaseCursorPosition { get; set; }
	/// <summary>
	/// Centre of row 0's hit box, kept apart from BaseCursorPosition so the touch area can sit at a
	/// different height from the drawn cursor.
	/// </summary>
	private Vector2 CheckCursorPosition { get; set; }
	/// <summary>
	/// Row index from 0 to 3, written only by IsCheckMenuTouchPosition when a touch lands on a row.
	/// </summary>
	private int CursorID { get; set; }

	private bool IsContinueEnable { get; set; }
	private bool IsEnableEscape { get; set; }

	public eGameOverResult GameOverResult { get; set; }
	private StateFuncs State { get; set; }
	/// <summary>
	/// True from GameOverEntry until EndGameOverObject or ReleaseTexture; while it is false, Update
	/// does nothing.
	/// </summary>
	private bool IsStart { get; set; }

	/// <summary>
	/// バトルゲームオーバーを取得.
	/// </summary>
	/// <returns></returns>
	public static BattleGameOver GetBattleGameOver()
	{
		return( mBattleGameOver );
	}

//============================================================================
// !初期化設定.
//============================================================================
	/// <summary>
	/// 起動時処理.
	/// </summary>
	private void Awake()
	{
		BattleManagerObject = BattleManager.GetBattleManager;
		CameraFadeObject = Global.CameraFade;
		IsStart = false;

		// This is the result left in place when there is no right to continue and the sequence
		// ends without a menu.
		GameOverResult = eGameOverResult.GotoTitle;
		IsContinueEnable = false;
		// 召喚石を持っていたらやり直しが出来る.
		if( ParameterUtility.GetItemNum( 739 ) > 0 )
		{
			IsContinueEnable = true;
		}

		// When the battle forbids escape, the Escape row is skipped in hit testing and the
		// DontEscape sprite is shown over the menu.
		IsEnableEscape = true;
		if( BattleParam.IsBattleFlag( BattleParam.eBattleFlag.FORBID_ESCAPE ) )
		{
			IsEnableEscape = false;
		}

		// 各種カメラの設定.
		UICameraObject = UICamera.GetUICamera();
		Camera DrawCamera = UICameraObject.GetCamera();
		UIRect = UICameraObject.GetDrawScreenRect();


		// スプライトプレハブの作成.
		SpritePrefab BattlePrefab = BattleManager.GetBattleManager.BattlePrefab;
		// All four animated sprites are made from this one prefab and differ only in the animation
		// they play.
		SpritePrefab.PrefabInfo MapPrefab = BattlePrefab.AddSpritePrefab( "GameOver", "UI/Touch/Btl_GameOver" );
		
		// ゲームオーバー文字の作成.
		GameOverSprite = new AnimSprite( MapPrefab.CreateSprite( Vector3.zero ) );
		GameOverSprite.PlayAnimation( (int)eAnimID.GameOver );
		GameOverSprite.Sprite.SetCamera( DrawCamera );
		GameOverSprite.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		GameOverSprite.Hide( true );
		GameOverSprite.SetActive( false );

		//=====================================================================
		// ノイズテクスチャの設定.
		//=====================================================================
		Material BaseMaterial = Resources.Load( "Materials/BG/BGAlphaMaterial", typeof( Material ) ) as Material;
		// A copy of the shared material, so changing its texture offset or swapping in the black
		// texture does not affect the base asset.
		NoizeMaterial = new Material( BaseMaterial );
		NoizeTexture = Resources.Load( "Textures/BG/EFF_NoizeUG", typeof( Texture ) ) as Texture;
		NoizeMaterial.mainTexture = NoizeTexture;
		NoizeMaterial.SetTextureScale( "_MainTex", new Vector2( 1.0f, 1.0f ) );

		//=====================================================================
		// 消灯用黒テクスチャの設定.
		//=====================================================================
		BlackTexture = new Texture2D( 2, 2 );
		// Four colours fill every pixel of the 2x2 texture, and Apply uploads them; Func_Noize
		// later swaps this in to turn the noise sprite black.
		Color[] Colors = new Color[]{
			Color.black,
			Color.black,
			Color.black,
			Color.black,
		};
		BlackTexture.SetPixels( Colors );
		BlackTexture.Apply();

		//=====================================================================
		// ノイズスプライトの設定.
		//=====================================================================
		float SpriteWidth = CalcCamera.PixelSizeToWorldSize( NoizeTexture.width ) * ( UIRect.width + 48.0f ) / NoizeTexture.width;
		// Each axis turns the texture's pixel size into world units, then rescales it so the
		// sprite spans the UI rect plus 48 units; with the middle-centre anchor, that leaves a
		// 24-unit margin past each edge.
		float SpriteHeight = CalcCamera.PixelSizeToWorldSize( NoizeTexture.height ) * ( UIRect.height + 48.0f ) / NoizeTexture.height;
		Vector3 NoizeBasePos = UICameraObject.transform.localPosition;
		// The noise and menu sprites use slightly different depths (38, 37.999, 37.998, 37.997) so
		// overlapping sprites never share one depth.
		NoizeBasePos.z = 38.0f;
		NoizeSprite = Sprite.Create( "BGNoize", NoizeBasePos );
		NoizeSprite.CalcCamera = CalcCamera.GetCamera;
		NoizeSprite.Setup( SpriteWidth, SpriteHeight, Vector2.zero, new Vector2( (float)NoizeTexture.width, (float)NoizeTexture.height ), NoizeMaterial );
		NoizeSprite.SetCamera( DrawCamera );
		NoizeSprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		NoizeSprite.anchor = SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER;
		NoizeSprite.Hide( true );
		NoizeSprite.gameObject.active = false;

		//=====================================================================
		// メニュースプライトの設定.
		//=====================================================================
		MenuSprite = new AnimSprite( MapPrefab.CreateSprite( Vector3.zero ) );
		// 日本語用.
		if( Global.LanguageType == Global.eLanguageType.JAPANESE )
		{
			MenuSprite.PlayAnimation( (int)eAnimID.Menu );
		}
		// 海外用.
		else
		{
			MenuSprite.PlayAnimation( (int)eAnimID.Menu_EN );
		}
		MenuSprite.Sprite.SetCamera( DrawCamera );
		MenuSprite.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		MenuSprite.Hide( true );

		//=====================================================================
		// カーソルスプライトの設定.
		//=====================================================================
		CursorSprite = new AnimSprite( MapPrefab.CreateSprite( Vector3.zero ) );
		CursorSprite.PlayAnimation( (int)eAnimID.Cursor );
		CursorSprite.Sprite.SetCamera( DrawCamera );
		CursorSprite.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		CursorSprite.Hide( true );

		//=====================================================================
		// にげらんねーよスプライトの設定.
		//=====================================================================
		DontEscapeSprite = new AnimSprite( MapPrefab.CreateSprite( Vector3.zero ) );
		// 日本語用.
		if( Global.LanguageType == Global.eLanguageType.JAPANESE )
		{
			DontEscapeSprite.PlayAnimation( (int)eAnimID.DontEscape );
		}
		// 海外用.
		else
		{
			DontEscapeSprite.PlayAnimation( (int)eAnimID.DontEscape_EN );
		}

		DontEscapeSprite.Sprite.SetCamera( DrawCamera );
		DontEscapeSprite.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		DontEscapeSprite.Hide( true );

		//=====================================================================
		// 座標を設定.
		//=====================================================================
		Vector2 GroupPosition = new Vector2( UIRect.xMin + UIRect.width / 2.0f, UIRect.yMin + UIRect.height / 2.0f );
		GroupPosition.y += 75.0f;
		MenuSprite.Position = CalcCamera.ScreenToGlobal( GroupPosition, 37.999f );
		DontEscapeSprite.Position = CalcCamera.ScreenToGlobal( GroupPosition, 37.998f );
		GroupPosition.y -= 99.0f;
		BaseCursorPosition = GroupPosition;
		// 当たり判定用の座標は別に用意.
		GroupPosition = new Vector2( UIRect.xMin + UIRect.width / 2.0f, UIRect.yMin + UIRect.height / 2.0f - 20.0f);
		// For example, with the rect centred at y 360, the cursor base is at 336 and the hit-box
		// base at 340, and both step by 64 per row.
		CheckCursorPosition = GroupPosition;


		// フラグの初期化.
		MenuSprite.SetActive( false );
		CursorSprite.SetActive( false );
		DontEscapeSprite.SetActive( false );

		// ステートマシンの設定.
		State = new StateFuncs();
		// Registration order does not drive the flow; each state function names its successor
		// through SetState, and only NoizeFlash has an init callback.
		State.Add(	new StateFuncs.StateFuncBase(
					"NoizeFlash",
					Func_NoizeFlash,
					Func_NoizeFlashInit ) );
		State.Add(	new StateFuncs.StateFuncBase(
					"Appear",
					Func_Appear,
					null ) );
		State.Add(	new StateFuncs.StateFuncBase(
					"Wait",
					Func_Wait,
					null ) );
		State.Add(	new StateFuncs.StateFuncBase(
					"Noize",
					Func_Noize,
					null ) );
		State.Add(	new StateFuncs.StateFuncBase(
					"ShutDown",
					Func_ShutDown,
					null ) );
		State.Add(	new StateFuncs.StateFuncBase(
					"FadeMenu",
					Func_FadeMenu,
					null ) );
		State.Add(	new StateFuncs.StateFuncBase(
					"SelectMenu",
					Func_SelectMenu,
					null ) );
	}
	
	/// <summary>
	/// テクスチャを解放.
	/// </summary>
	public void ReleaseTexture()
	{
		// Frees everything Awake created and then destroys this GameObject, so no other member
		// should be used after this call.
		GameOverSprite.DeleteSprite();
		GameOverSprite = null;

		Destroy( NoizeSprite.gameObject );
		NoizeSprite = null;

		NoizeMaterial.mainTexture = null;
		NoizeMaterial = null;

		MenuSprite.DeleteSprite();
		MenuSprite = null;

		CursorSprite.DeleteSprite();
		CursorSprite = null;

		DontEscapeSprite.DeleteSprite();
		DontEscapeSprite = null;

		NoizeTexture = null;
		BlackTexture = null;
		IsStart = false;

		Destroy( this.gameObject );
	}

	#region ステートマシン関数
	//=========================================================================
	// ステートマシン.
	//=========================================================================
	/// <summary>
	/// ノイズフェイズ初期化処理.
	/// </summary>
	private void Func_NoizeFlashInit()
	{
		// The init callback runs on entering NoizeFlash; it reveals the noise sprite and silences
		// all other audio before the game-over voice and jingle play.
		NoizeSprite.gameObject.active = true;
		NoizeSprite.Hide( false );
		NoizeSprite.Color = new Color( 1.0f, 1.0f, 1.0f, cNoizeFlashFrame );
		SoundManager.StopBGM( 0.0f );
		SoundManager.StopAllSE();
		SoundManager.StopAllStream();
		PlayGameOverVoice();
		SoundManager.PlaySystemSE( SoundManager.eSELabel.SE_gameover );
	}

	/// <summary>
	/// ノイズフェイズ処理.
	/// </summary>
	private void Func_NoizeFlash()
	{
		// テクスチャ座標のランダム化.
		Vector2 TexPosition = new Vector2( Random.Range( 0, 10000 ) / 10000.0f, Random.Range( 0, 10000 ) / 10000.0f );
		// A fresh random offset on every update makes the noise texture flicker.
		NoizeMaterial.SetTextureOffset( "_MainTex", TexPosition );

		// Alpha follows Utility.Smooth over cNoizeFlashFrame, with the timer normalised by that
		// same length.
		float Value = Utility.Smooth( 0.0f, cNoizeFlashFrame, State.Timer / cNoizeFlashFrame );

		NoizeSprite.Color = new Color( 1.0f, 1.0f, 1.0f, Value );
		// Once the flash ends, the banner is scaled 1.5x, its animation is restarted and it is
		// shown, and it then slides in during Appear.
		if( State.Timer >= cNoizeFlashFrame )
		{
			GameOverSprite.SetActive( true );
			GameOverSprite.Sprite.transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
			GameOverSprite.PlayAnimation( (int)eAnimID.GameOver, true );
			GameOverSprite.SetShow( true );
			State.SetState( "Appear" );
		}
	}

	/// <summary>
	/// ゲームオーバー表示フェードイン.
	/// </summary>
	private void Func_Appear()
	{
		float Rate = Mathf.Clamp( State.Timer / cEntryFrame, 0.0f, 1.0f );
		Vector2 Position = new Vector2( UIRect.xMin + UIRect.width / 2.0f, UIRect.yMin + UIRect.height / 2.0f );
		// The banner is lerped from its current position rather than a fixed start, so it closes
		// in quickly and lands exactly on the centre when Rate reaches 1.
		GameOverPosition = Vector2.Lerp( GameOverPosition, Position, Rate );

		if( Rate >= 1.0f )
		{
			State.SetState( "Wait" );
		}
	}

	/// <summary>
	/// 待機.
	/// </summary>
	private void Func_Wait()
	{
		// After one second the noise goes fully opaque with a reset offset, and the battle objects
		// are paused.
		if( State.Timer >= cWaitFrame )
		{
			NoizeSprite.Color = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
			NoizeMaterial.SetTextureOffset( "_MainTex", Vector2.zero );
			BattleManagerObject.SetPauseObject( true );
			State.SetState( "Noize" );
		}
	}

	/// <summary>
	/// ノイズ表示.
	/// </summary>
	private void Func_Noize()
	{
		// The offset is rerandomised only on even values of State.Count, so the noise changes at
		// half the rate of NoizeFlash.
		if( State.Count % 2 == 0 )
		{
			// テクスチャ座標のランダム化.
			Vector2 TexPosition = new Vector2( Random.Range( 0, 10000 ) / 10000.0f, Random.Range( 0, 10000 ) / 10000.0f );
			NoizeMaterial.SetTextureOffset( "_MainTex", TexPosition );
		}

		if( State.Timer >= cNoizeFrame )
		{
			BattleManagerObject.SetPauseObject( true );
			GameOverSprite.Sprite.UnpauseAnim();
			GameOverSprite.PlayAnimation( (int)eAnimID.ShutDown, true );
			GameOverSprite.Sprite.transform.localScale = new Vector3( 2.0f, 1.0f, 1.0f );
			// Swapping the material texture to black, with alpha still 1, turns the full-screen
			// noise into a black screen during ShutDown.
			NoizeMaterial.mainTexture = BlackTexture;
			State.SetState( "ShutDown" );
		}
	}

	/// <summary>
	/// シャットダウン.
	/// </summary>
	private void Func_ShutDown()
	{
		if( State.Timer >= cShutDownFrame )
		{
			// 続ける権利がない場合は終了.
			if( IsContinueEnable == false )
			{
				// GameOverResult stays at GotoTitle from Awake in this branch.
				EndGameOverObject();
			}
			// 選択肢.
			else
			{
				GameOverSprite.PlayAnimation( (int)eAnimID.GameOver, true );
				GameOverSprite.Sprite.transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
				// The banner returns to the GameOver animation at 1.5x scale but starts
				// transparent and 150 units above centre; FadeMenu brings in its alpha.
				GameOverSprite.Color = Color.clear;
				GameOverPosition = new Vector2( UIRect.xMin + UIRect.width / 2.0f, UIRect.yMin + UIRect.height / 2.0f - 150.0f );
				MenuSprite.SetActive( true );
				CursorSprite.SetActive( true );
				DontEscapeSprite.SetActive( true );

				MenuSprite.SetShow( true );
				MenuSprite.Color = Color.clear;
				// The DontEscape sprite is made visible only when escape is forbidden; otherwise
				// it stays active but hidden.
				if( IsEnableEscape == false )
				{
					DontEscapeSprite.Sprite.UnpauseAnim();
					DontEscapeSprite.SetShow( true );
					DontEscapeSprite.Color = Color.clear;
				}
				// Called here as well as in Update so the banner jumps to its new position before
				// the first FadeMenu frame.
				UpdatePosition();
				State.SetState( "FadeMenu" );
			}
		}
	}

	/// <summary>
	/// メニュー表示フェードイン.
	/// </summary>
	private void Func_FadeMenu()
	{
		// One alpha from Smooth is shared by the banner, the menu and the DontEscape overlay, so
		// the three change together.
		float Value = Utility.Smooth( 1.0f, 0.0f, State.Timer / cFadeFrame );
		Color FadeOutColor = new Color( 1.0f, 1.0f, 1.0f, Value );
		GameOverSprite.Color = FadeOutColor;
		MenuSprite.Color = FadeOutColor;
		DontEscapeSprite.Color = FadeOutColor;

		if( State.Timer >= cFadeFrame )
		{
			State.SetState( "SelectMenu" );
		}
	}

	/// <summary>
	/// メニュー選択.
	/// </summary>
	private void Func_SelectMenu()
	{
		// The row is saved before IsCheckMenuScope may overwrite CursorID, so that a second tap on
		// the same row can be told apart from a move.
		int PrevMenuID = CursorID;
		// 画面タッチ以外は選択しない.
		if( IsCheckMenuScope() )
		{
			// 決定済み.
			if( CursorSprite.IsShow() && PrevMenuID == CursorID )
			{
				// Decideの時のみ.
				SoundManager.PlaySystemSE( SoundManager.eSELabel.Btl_system_execute );
				// A tap decides only if the cursor is already visible and the same row is hit
				// again; the first tap on any row only places the cursor.
				switch( CursorID )
				{
					case 0:
					{
						GameOverResult = eGameOverResult.Retry;
					}	break;

					case 1:
					{
						GameOverResult = eGameOverResult.EasyRetry;
					}	break;

					case 2:
					{
						GameOverResult = eGameOverResult.Escape;
					}	break;

					case 3:
					{
						GameOverResult = eGameOverResult.GotoTitle;
					}	break;
				}
				EndGameOverObject();
			}
			// 仮選択.
			else
			{
				// Tentative selection: the cursor is shown and moved to the tapped row, so a
				// second tap on that row confirms it.
				CursorSprite.SetShow( true );
				CursorSprite.PlayAnimation( (int)eAnimID.Cursor, true );
				UpdateCursorPosition();
				// カーソル移動時のみ.
				SoundManager.PlaySystemSE( SoundManager.eSELabel.Btl_system_cursor );
			}
		}
	}

	/// <summary>
	/// メニュー選択領域の当たり判定.
	/// </summary>
	/// <returns></returns>
	private bool IsCheckMenuScope()
	{
		// Returns true if any current touch begins on a menu row. A tap that begins outside every
		// row hides the cursor, so the next tap on a row counts as a fresh selection again.
		bool Result = false;
		// 範囲外がタッチされたらカーソルを下げる.
		bool IsNeedHide = false;
		// With no touches the result is false, and the cursor keeps its current visibility.
		if( Input.touchCount > 0 )
		{
			for( int i = 0; i < Input.touchCount; i++ )
			{
				// The first touch that hits a row stops the scan and cancels any hide requested by
				// earlier touches in the same frame.
				Result = IsCheckMenuTouchPosition( Input.GetTouch( i ).phase, Input.GetTouch( i ).position );
				if( Result )
				{
					IsNeedHide = false;
					break;
				}
				else
				{
					// Only a new touch that misses requests a hide; moving or held touches outside
					// the rows leave the cursor alone.
					if( Input.GetTouch( i ).phase == TouchPhase.Began )
					{
						IsNeedHide = true;
					}
				}
			}
		}

		// 範囲外がタッチされたのでカーソルを下げる.
		if( IsNeedHide )
		{
			CursorSprite.SetShow( false );
		}
		return( Result );
	}

	/// <summary>
	/// メニューのあたり判定.
	/// </summary>
	/// <returns></returns>
	public bool IsCheckMenuTouchPosition( TouchPhase inPhase, Vector2 inPosition )
	{
		// 基本的には判定は向こうor決定済み.
		bool Result = false;
		if( inPhase != TouchPhase.Began )
		{
			return( Result );
		}

		// あたり判定.
		Vector2 TouchPosition = UICameraObject.TouchToScreen( inPosition );
		// CheckPos walks down the rows by cCursorOffset. Every rejected row still advances it, so
		// a row's box stays aligned with its row whether or not earlier rows were skipped.
		Vector2 CheckPos = CheckCursorPosition;
		// 4個分当たり判定を行う.
		for( int i = 0; i < 4; i++ )
		{
			// 逃げられないなら何もしない.
			if( i == (int)eGameOverResult.Escape )
			{
				// Row index 2 is compared with the Escape value because rows and results share one
				// order, so a forbidden escape row can never be hit.
				if( IsEnableEscape == false )
				{
					CheckPos.y += cCursorOffset;
					continue;
				}
			}

			// y判定.
			if( TouchPosition.y < CheckPos.y - cSelectOffsetHeight || TouchPosition.y > CheckPos.y + cSelectOffsetHeight )
			{
				CheckPos.y += cCursorOffset;
				continue;
			}

			// x判定.
			if( TouchPosition.x < CheckPos.x - cSelectOffsetWidth || TouchPosition.x > CheckPos.x + cSelectOffsetWidth )
			{
				CheckPos.y += cCursorOffset;
				continue;
			}

			// Example: a touch 70 units past the row-0 centre misses row 0 (70 > 30) but is 6
			// units from row 1, so CursorID becomes 1 if x is within 140.
			CursorID = i;
			Result = true;
			break;
		}

		return( Result );
	}

	/// <summary>
	/// 座標を更新.
	/// </summary>
	private void UpdatePosition()
	{
		// The flag is set in GameOverEntry, so the banner is not moved before the sequence has
		// started.
		if( BattleManagerObject.IsFlag( BattleManager.eFlag.ACTIVE_GAMEOVER ) )
		{
			GameOverSprite.Position = CalcCamera.ScreenToGlobal( GameOverPosition, 37.999f );
		}
	}

	/// <summary>
	/// カーソルの座標を更新.
	/// </summary>
	private void UpdateCursorPosition()
	{
		Vector2 Position = BaseCursorPosition;
		// For example, CursorID 2 puts the cursor 128 units from BaseCursorPosition.
		Position.y += (float)CursorID * cCursorOffset;
		CursorSprite.Position = CalcCamera.ScreenToGlobal( Position, 37.997f );
	}

	/// <summary>
	/// ゲームオーバーの際のボイス再生.
	/// </summary>
	private void PlayGameOverVoice()
	{
		// A boss-specific line takes priority, and when one plays, no player or partner voice is
		// added.
		if( VoicePlayEnemy() )
		{
			return;
		}

		SoundManager.eStreamLabel[ , ] cVoiceTable = new SoundManager.eStreamLabel[ , ]{
			{ SoundManager.eStreamLabel.STRM_neku_btl_ovr01, SoundManager.eStreamLabel.STRM_neku_btl_ovr02,},
			{ SoundManager.eStreamLabel.STRM_shiki_btl_ovr01, SoundManager.eStreamLabel.STRM_shiki_btl_ovr02,},
			{ SoundManager.eStreamLabel.STRM_yoshua_btl_ovr01, SoundManager.eStreamLabel.STRM_yoshua_btl_ovr02,},
			{ SoundManager.eStreamLabel.STRM_biito_btl_ovr01, SoundManager.eStreamLabel.STRM_biito_btl_ovr02,},
		};

		// Row 0 is the default. A partner's row is used only when not alone and a 50% roll passes,
		// and a partner type without a case keeps row 0.
		int TableID = 0;
		// ソロなら何も支援しない.
		if( BattleManagerObject.IsAlone() == false )
		{
			// パートナーの支援の喋りをランダムで決定.
			if( Random.Range( 0, 2 ) != 0 )
			{
				// Random.Range with integer bounds excludes the upper bound, so each roll here and
				// below yields only 0 or 1.
				switch( BattleManagerObject.BattlePartner )
				{
					// 紫記.
					case PlayerParam.ePartnerType.Shiki:
						TableID = 1;
					break;
					
					// ジョシュア.
					case PlayerParam.ePartnerType.Joshua:
						TableID = 2;
					break;

					// ビート.
					case PlayerParam.ePartnerType.Beat:
						TableID = 3;
					break;
				}
			}
		}
		
		// The column is a separate roll, so each row has two equally likely lines.
		SoundManager.PlayStream( cVoiceTable[ TableID, Random.Range( 0, 2 ) ] );
	}

	/// <summary>
	/// 敵固有のゲームオーバーボイス再生.
	/// </summary>
	/// <returns></returns>
	private bool VoicePlayEnemy()
	{
		// Returns true and starts a stream only for the listed enemy sets; some sets pick one of
		// two lines at random.
		bool Result = true;

		// This initial value is never played, because every path that reaches PlayStream assigns a
		// real label first.
		SoundManager.eStreamLabel Label = SoundManager.eStreamLabel.Stream_Max;
		switch( BattleParam.GetBattleParam.CurrentEnemySetID )
		{
			case EMonsterSet.BOS_02_00:
			case EMonsterSet.BOS_02_01:
			case EMonsterSet.BOS_02_02:
			case EMonsterSet.BOS_02_03:
				Label = SoundManager.eStreamLabel.STRM_konishi_n_btl_win01;
				break;

			case EMonsterSet.BOS_03_00:
				Label = SoundManager.eStreamLabel.STRM_minami_btl_win01;
				break;

			case EMonsterSet.BOS_03_01:
				Label = SoundManager.eStreamLabel.STRM_minami_h_btl_win01;
				break;

			case EMonsterSet.BOS_03_02:
			case EMonsterSet.BOS_03_03:
				Label = SoundManager.eStreamLabel.STRM_minami_event_yorokobiL01;
				break;

			case EMonsterSet.BOS_04:
				Label = SoundManager.eStreamLabel.STRM_higashi_n_btl_win01;
				break;

			case EMonsterSet.BOS_05_00:
			case EMonsterSet.BOS_05_01:
			case EMonsterSet.BOS_06:
				Label = SoundManager.eStreamLabel.STRM_kita_n_btl_win01;
				break;

			case EMonsterSet.BOS_10_0:
			case EMonsterSet.BOS_10_1:
			case EMonsterSet.BOS_10_2:
			case EMonsterSet.BOS_10_3:
				if( Random.Range( 0, 2 ) == 0 )
				{
					Label = SoundManager.eStreamLabel.STRM_biito_btl_win01;
				}
				else
				{
					Label = SoundManager.eStreamLabel.STRM_biito_btl_win03;
				}
				break;

			case EMonsterSet.BOS_11:
				Label = SoundManager.eStreamLabel.STRM_kita_btl_win01;
				break;

			case EMonsterSet.BOS_15:
				Label = SoundManager.eStreamLabel.STRM_kariya_btl_win01;
				break;

			case EMonsterSet.BOS_16:
				Label = SoundManager.eStreamLabel.STRM_yashiro_btl_win01;
				break;

			case EMonsterSet.BOS_15_16:
				if( Random.Range( 0, 2 ) == 0 )
				{
					Label = SoundManager.eStreamLabel.STRM_kariya_btl_win01;
				}
				else
				{
					Label = SoundManager.eStreamLabel.STRM_yashiro_btl_win01;
				}
				break;

			case EMonsterSet.BOS_SEC:
				Label = SoundManager.eStreamLabel.STRM_hanekoma_n_btl_fb06;
				break;

			// Any other enemy set plays nothing here, so PlayGameOverVoice falls back to its
			// table.
			default:
				Result = false;
			break;
		}

		if( Result )
		{
			SoundManager.PlayStream( Label );
		}

		return( Result );
	}

	/// <summary>
	/// 更新.
	/// </summary>
	private void Update()
	{
		// 終了していたら何もしない.
		if( IsEndGameOver() )
		{
			return;
		}

		// The state update runs before UpdatePosition, so any move made by this frame's state,
		// such as the Appear lerp, is drawn in the same frame.
		State.Update();
		UpdatePosition();
	}

	/// <summary>
	/// ゲームオーバーオブジェクトを終了.
	/// </summary>
	private void EndGameOverObject()
	{
		// Clearing the state together with IsStart stops Update and marks the sequence as finished
		// for IsEndGameOver.
		State.SetState( null );
		IsStart = false;
	}

	/// <summary>
	/// 終了していたらtrue.
	/// </summary>
	/// <returns></returns>
	public bool IsEndGameOver()
	{
		// Also true before GameOverEntry is first called, since Awake leaves IsStart false.
		return( !IsStart );
	}
	#endregion	// ステートマシン関数

	#region ゲームオーバー操作
	/// <summary>
	/// ゲームオーバー.
	/// </summary>
	public void GameOverEntry()
	{
		// ゲームオーバーフラグを立てる.
		BattleManagerObject.SetFlag( BattleManager.eFlag.ACTIVE_GAMEOVER );
		// IsStart must be set before the first Update for the state machine to run at all.
		IsStart = true;
		Rect GroupRect = UICameraObject.GetDrawScreenRect();
		Vector2 FirstPosition = Vector2.zero;
		// Starts the banner just off the right edge, vertically centred; for example, a rect with
		// xMax 960 gives x = 1088.
		FirstPosition.x = GroupRect.xMax + cSpriteWidth / 2.0f;
		FirstPosition.y = GroupRect.yMin + GroupRect.height / 2.0f;
		GameOverPosition = FirstPosition;
		UpdatePosition();
		// Entering NoizeFlash runs Func_NoizeFlashInit, which starts the noise, the audio and the
		// whole chain of states.
		State.SetState( "NoizeFlash" );
	}
	#endregion	// ゲームオーバー操作

	#region スタティックインスタンス
	/// <summary>
	/// 自身を生成.
	/// </summary>
	/// <returns></returns>
	public static BattleGameOver EntryBattleGameOver()
	{
		// Awake runs during AddComponent, so the returned instance is already fully set up, but it
		// stays idle until GameOverEntry.
		GameObject GameOverObject = new GameObject( "BattleGameOver" );
		// The static reference is replaced on each call, so GetBattleGameOver returns only the
		// latest instance.
		mBattleGameOver = GameOverObject.AddComponent( "BattleGameOver" ) as BattleGameOver;

		return( mBattleGameOver );
	}
	#endregion	// スタティックインスタンス
}
