/*
 * Draws the battle pause button and the escape popup, and hit-tests touches against them. The
 * constructor works out two touch areas from the UI camera's draw rectangle: a corner area for the
 * pause button and a centred box for the escape button. It then builds every sprite hidden and
 * inactive. UpdatePauseButton runs each frame: it decides whether the button is visible and
 * reports whether a touch that has just begun landed on it. InitEscapeButton opens the popup and
 * EndEscapeButton closes it. While it is open, UpdateEscapeButton needs two taps on the escape
 * button: the first shows the cursor and the second confirms. The cursor sprite exists only when
 * the battle allows escape, so every cursor use is null-checked.
 */
using UnityEngine;
using System;

/// <summary>
/// 戦闘画面でのポーズボタン制御クラス
/// </summary>
public class BattlePauseButton
{
	/// <summary>
	/// アニメーション名
	/// </summary>
	private enum eButtonAnimID
	{
		/// <summary>
		/// Animation numbers on the "Touch" prefab. InitEscapeButton switches the button to
		/// PausePlay and EndEscapeButton switches it back to Pause.
		/// </summary>
		Pause = 138,		// ポーズボタン
		PausePlay = 139		// ポーズボタン押下後
	}
	
	/// <summary>
	/// アニメーション名
	/// </summary>
	private enum eEscapeAnimID
	{
		/// <summary>
		/// Animation indexes on the "Escape" prefab that CreateEscapeUI registers. The _EN entries
		/// are used whenever the language is not Japanese.
		/// </summary>
		PauseWord = 0,		// ポーズ文字
		Escape = 1,			// 逃げるボタン
		Select = 2,			// 逃げる選択時のカーソル
		DontEscape = 3,		// 逃げるボタン(逃げられない)
		Escape_EN = 4,		// 逃げるボタン 英語版
		DontEscape_EN = 5	// 逃げるボタン(逃げられない) 英語版
	}

	/// <summary>
	/// ポーズボタンの座標と大きさ
	/// </summary>
	private const float cPauseWidth = 48.0f;
	private const float cPauseHeight = 48.0f;
	/// <summary>
	/// The X and Y offsets only set where the button is drawn. The width and height only size the
	/// touch area in the constructor.
	/// </summary>
	private const float cPauseXOffset = 24.0f;
	private const float cPauseYOffset = 24.0f;

	/// <summary>
	/// 逃げるポップアップサイズ
	/// </summary>
	private const float cEscapeWidth = 306.0f;
	private const float cEscapeHeight = 132.0f;
	/// <summary>
	/// Sets both the vertical gap of the pause word and escape button from screen centre, and the
	/// half-height of the escape touch box (66 * 2 = 132).
	/// </summary>
	private const float cEscapeOffset = 66.0f;
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public BattlePauseButton()
	{
		BattleManagerObject = BattleManager.GetBattleManager;
		UICameraObject = UICamera.GetUICamera();
		Rect DrawScreenRect = UICameraObject.GetDrawScreenRect();
		// iPad3だと2048x1536の為、
		// pixelWidthが1024より大きいとiPad3判定する
		if( UICameraObject.GetCamera().pixelWidth > 1024 )
		{
			// タッチ判定の余裕をポーズボタンのドットで持っている為
			// 幅/高さ6/8のドット余裕分を足してタッチ判定を修正する
			LeftTopPosition = new Vector2( DrawScreenRect.xMin + cPauseWidth + 6f,
                                           DrawScreenRect.yMin + cPauseHeight + 8f );
		}
		else
		{
			// The padding added here is the same 4 or 6/8 that CreatePauseUI adds to the draw
			// position. With xMin = 0, yMin = 0 and a normal-width screen, the touch corner is
			// (52, 52).
			LeftTopPosition = new Vector2( DrawScreenRect.xMin + cPauseWidth + 4, 
	                                      DrawScreenRect.yMin + cPauseHeight + 4 );
		}
		
		// The centre is moved by +cEscapeOffset in y so that it matches the escape button's draw
		// position in CreateEscapeUI. IsCheckEscapeTouchPosition tests against this point.
		CenterPosition = new Vector2( DrawScreenRect.xMin + DrawScreenRect.width / 2,
		                              DrawScreenRect.yMin + DrawScreenRect.height / 2 + cEscapeOffset );
		
		// Both builders read UICameraObject, so it must be set first, as it is above.
		CreatePauseUI();
		CreateEscapeUI();
	}
		
	/// <summary>
	/// バトルマネージャへの参照
	/// </summary>
	/// <value>
	/// バトルマネージャ <see cref="BattleManager"/>
	/// </value>
	private BattleManager BattleManagerObject
	{
		get; set;
	}
	
	/// <summary>
	/// UIカメラ
	/// </summary>
	/// <value>
	/// UIカメラ <see cref="UICameraObject"/>
	/// </value>
	private UICamera UICameraObject
	{
		get; set;
	}
	
	/// <summary>
	/// UI
	/// </summary>
	/// <value>
	/// UI <see cref="AnimSprite"/>
	/// </value>
	private AnimSprite PauseUISprite
	{
		get; set;
	}
	

    /// <summary>
    /// ゲーム内情報
    /// </summary>
    /// <value>
    /// ポーズ中文字 <see cref="AnimSprite"/>
    /// </value>
    private AnimSprite PauseWord
    {
		get; set;
    }
	
    /// <summary>
    /// ゲーム内情報
    /// </summary>
    /// <value>
    /// ゲーム内情報 <see cref="AnimSprite"/>
    /// </value>
    private AnimSprite EscapeButton
    {
		get; set;
    }
	
	/// <summary>
	/// カーソル
	/// </summary>
	/// <value>
	/// カーソル <see cref="AnimSprite"/>
	/// </value>
	private AnimSprite PauseCursor
	{
		get; set;	
	}
	
	/// <summary>
	/// 座標
	/// </summary>
	/// <value>
	/// 座標 <see cref="Vector2"/>
	/// </value>
	private Vector2 LeftTopPosition
	{
		get; set;
	}
	
	/// <summary>
	/// 座標
	/// </summary>
	/// <value>
	/// 座標 <see cref="Vector2"/>
	/// </value>
	private Vector2 CenterPosition
	{
		get; set;
	}

    //----------------------------------------------------------------------------------------------
    /**
     * @brief   テクスチャを破棄する
    */
    public void ReleaseTexture()
    {
        PauseUISprite.DeleteSprite();
        PauseUISprite = null;
        
        PauseWord.DeleteSprite();
        PauseWord = null;
        
        EscapeButton.DeleteSprite();
        EscapeButton = null;
        
        // The cursor exists only when escape is allowed. The other three sprites are always
        // created by the constructor.
        if( PauseCursor != null )
        {
            PauseCursor.DeleteSprite();
            PauseCursor = null;      
        }  
    }


	/// <summary>
	/// ポーズボタン作成
	/// </summary>
	private void CreatePauseUI()
	{		
		// スプライトプレハブの参照
		SpritePrefab Prefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo PrefabInfo = Prefab.FindSpritePrefab("Touch");
		
		Camera CameraComponent = UICameraObject.GetComponent("Camera") as Camera;
		
		PauseUISprite = new AnimSprite( PrefabInfo.CreateSprite(Vector3.zero)  );
		PauseUISprite.Sprite.SetCamera( CameraComponent );
		PauseUISprite.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		PauseUISprite.Priority = 39.0f;
		// The second argument is the loop flag, passed as true here.
		PauseUISprite.PlayAnimation((int)eButtonAnimID.Pause, true); 
		
		// スクリーン左下からボタン中心までの距離へ
		Rect DrawScreenRect = UICameraObject.GetDrawScreenRect();
		Vector2 DrawPosition = Vector2.zero;
		DrawPosition.x = DrawScreenRect.xMin + cPauseXOffset;
		DrawPosition.y = DrawScreenRect.yMin + cPauseYOffset;
		// iPad3だと2048x1536の為、外側にずらす
		// pixelWidthが1024より大きいとiPad3判定する
		if( UICameraObject.GetCamera().pixelWidth > 1024 )
		{
			DrawPosition += new Vector2( 6f,8f );
		}
		else
		{
			DrawPosition += new Vector2( 4f,4f );
		}
		
		PauseUISprite.Position = CalcCamera.ScreenToGlobal( DrawPosition, PauseUISprite.Priority );
		
		// The button starts hidden and inactive. UpdatePauseButton turns it on once the battle is
		// past its preparation.
		PauseUISprite.SetShow( false );
		PauseUISprite.SetActive( false );
	}
	
	/// <summary>
	/// 逃げるポップアップ作成
	/// </summary>
	private void CreateEscapeUI()
	{
		// スプライトプレハブの参照
		SpritePrefab Prefab = BattleManager.GetBattleManager.BattlePrefab;
		// Registers the popup's sprite sheet under the key "Escape". The pause word, escape button
		// and cursor are all created from it.
		SpritePrefab.PrefabInfo PrefabInfo = Prefab.AddSpritePrefab( "Escape", "UI/Touch/Btl_Pause" );
		
		Camera CameraComponent = UICameraObject.GetComponent("Camera") as Camera;
		
		PauseWord = new AnimSprite( PrefabInfo.CreateSprite(Vector3.zero) ); 
		EscapeButton = new AnimSprite( PrefabInfo.CreateSprite(Vector3.zero) );
		
		Rect DrawScreenRect = UICameraObject.GetDrawScreenRect();
		Vector2 DrawPosition = new Vector2( DrawScreenRect.xMin + DrawScreenRect.width / 2,
		                                    DrawScreenRect.yMin + DrawScreenRect.height / 2 );
		Vector2 DrawPosition2 = DrawPosition;
		
		PauseWord.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		PauseWord.Sprite.SetCamera( CameraComponent );
		PauseWord.Priority = 39.0f;
		PauseWord.PlayAnimation( (int)eEscapeAnimID.PauseWord, true ); 
		PauseWord.Hide( true );
		
		// The pause word sits cEscapeOffset below screen centre in y, and the escape button sits
		// the same distance above it.
		DrawPosition2.y -= cEscapeOffset;
		PauseWord.Position = CalcCamera.ScreenToGlobal(DrawPosition2, PauseWord.Priority);
		
		PauseWord.SetActive( false );
		
		EscapeButton.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		EscapeButton.Priority = 39.0f;
		EscapeButton.Sprite.SetCamera( CameraComponent );
		// The animation is picked from two flags: whether escape is forbidden (a greyed button)
		// and whether the language is Japanese.
		if( BattleParam.IsBattleFlag( BattleParam.eBattleFlag.FORBID_ESCAPE ) )
		{
			if( Global.LanguageType == Global.eLanguageType.JAPANESE )
			{
				EscapeButton.PlayAnimation( (int)eEscapeAnimID.DontEscape, true );			
			}
			else
			{
				EscapeButton.PlayAnimation( (int)eEscapeAnimID.DontEscape_EN, true );			
			}
		}
		else
		{
			if( Global.LanguageType == Global.eLanguageType.JAPANESE )
			{
				EscapeButton.PlayAnimation( (int)eEscapeAnimID.Escape, true );					
			}
			else
			{
				EscapeButton.PlayAnimation( (int)eEscapeAnimID.Escape_EN, true );					
			}
		}
		EscapeButton.Hide( true );
		
		DrawPosition2 = DrawPosition;
		DrawPosition2.y += cEscapeOffset;
		EscapeButton.Position = CalcCamera.ScreenToGlobal(DrawPosition2, EscapeButton.Priority);
		
		EscapeButton.SetActive( false );
		
		PauseCursor = null;
		// When escape is forbidden no cursor is made. UpdateEscapeButton then always returns
		// false.
		if( ! BattleParam.IsBattleFlag( BattleParam.eBattleFlag.FORBID_ESCAPE ) )
		{		
			PauseCursor = new AnimSprite( PrefabInfo.CreateSprite(Vector3.zero) );
			PauseCursor.Sprite.SetCamera( CameraComponent );
			PauseCursor.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
			PauseCursor.Priority = 39.0f;
			PauseCursor.PlayAnimation( (int)eEscapeAnimID.Select, true ); 
			PauseCursor.Hide( true );
			// DrawPosition2 still holds the escape button's position, so the cursor overlays the
			// button.
			PauseCursor.Position = CalcCamera.ScreenToGlobal(DrawPosition2, PauseCursor.Priority);		
			PauseCursor.SetActive( false );
		}
	}
	
	/// <summary>
	/// タッチしている場所がポーズが可能かどうか
	/// </summary>
	/// <param name='inPhase'>
	/// タッチの状態
	/// </param>
	/// <param name="inPosition">
	/// タッチ座標
	/// </param>
	/// <returns>
	/// タッチ可能か <see cref="System.Boolean"/>
	/// </returns>
	public bool IsCheckPauseTouchPosition( TouchPhase inPhase, Vector2 inPosition )
	{
		// 判定用変数
		bool IsEnablePause = false;
		
		// 位置を変換
       	Vector2 TouchPosition = Vector2.zero;
		
		// フェーズ別開始判定
        switch( inPhase )
        {
	        // Only a touch that has just begun counts, so a held or dragged finger cannot trigger
	        // pause again.
	        case TouchPhase.Began:
				TouchPosition = UICameraObject.TouchToScreen(inPosition);
				// Only upper bounds are tested, so any point at or below the corner on both axes
				// hits. With the corner at (52, 52), a touch at (30, 40) hits and (60, 40) misses.
				if( TouchPosition.x <= LeftTopPosition.x && TouchPosition.y <= LeftTopPosition.y )
				{
	                IsEnablePause = true;
            	}
                break;
            default:
                break;
        }
		return IsEnablePause;
	}
	
	/// <summary>
	/// タップされている座標がポーズ可能かどうか
	/// </summary>
	/// <returns>
	/// ポーズ可能な場合true <see cref="System.Boolean"/>
	/// </returns>
	public bool IsCheckPauseScope()
	{
		bool IsCheck = false;
		
		if( Input.touchCount > 0 )
		{
			// The first touch that hits ends the loop. A later miss cannot overwrite the true
			// result.
			for( int K = 0;K < Input.touchCount;++K )
			{
				// 位置チェック
				IsCheck = IsCheckPauseTouchPosition(Input.GetTouch(K).phase, Input.GetTouch(K).position);
				if( IsCheck == true )
				{
					break;
				}
			}
		}
		
		return IsCheck;
	}

	/// <summary>
	/// ポーズボタン更新
	/// </summary>
	public bool UpdatePauseButton()
	{
		// 継続判定
		bool IsContinue = true;
		
		// FORBID_PAUSE hides the button only if it is not already shown. A button that is already
		// visible stays up while the flag is set.
		if( ! PauseUISprite.IsShow() && BattleManagerObject.IsFlag( BattleManager.eFlag.FORBID_PAUSE ) )
		{
			IsContinue = false;	
		}
		
		// During post-processing or preparation the button is always hidden, whatever the flags
		// say.
		if( BattleManagerObject.IsPostProcessing || BattleManagerObject.IsPreparation )
		{
			IsContinue = false;		
		}
		
		// The sprite is activated before it is shown when turning on, and hidden before it is
		// deactivated when turning off.
		if( IsContinue )
		{
			PauseUISprite.SetActive( IsContinue );
			PauseUISprite.SetShow( IsContinue );
		}
		else
		{
			PauseUISprite.SetShow ( IsContinue );	
			PauseUISprite.SetActive( IsContinue );
		}
		
		// A hidden button reports no touch, so a tap on the empty corner does not pause.
		if( ! PauseUISprite.IsShow() )
		{
			return false;	
		}
		
		return IsCheckPauseScope();
	}
	
	/// <summary>
	/// 逃げるボタンを初期化
	/// </summary>
	public void InitEscapeButton()
	{
		(PauseUISprite.Sprite).UnpauseAnim();
        // Unpausing the animation first lets PausePlay actually animate while the game is paused.
        PauseUISprite.PlayAnimation( (int)eButtonAnimID.PausePlay, true );
		
		PauseWord.SetActive( true );
		PauseWord.SetShow( true );
		
		EscapeButton.SetActive( true );
		EscapeButton.SetShow( true );
		(EscapeButton.Sprite).UnpauseAnim();
		
		// The cursor starts hidden, so the first tap on the escape button only selects it.
		if( PauseCursor != null )
		{
			PauseCursor.SetShow ( false );	
			PauseCursor.SetActive( false );
		}
	}
	
	/// <summary>
	/// 逃げるボタンを終了
	/// </summary>
	public void EndEscapeButton()
	{
        PauseUISprite.PlayAnimation( (int)eButtonAnimID.Pause, true );

        PauseWord.SetShow( false );
		PauseWord.SetActive( false );
		
		EscapeButton.SetShow( false );
		EscapeButton.SetActive( false );
		
		if( PauseCursor != null )
		{
			PauseCursor.SetShow ( false );	
			PauseCursor.SetActive( false );
		}
	}
	
	/// <summary>
	/// タッチしている場所が逃げるボタンかどうか
	/// </summary>
	/// <param name='inPhase'>
	/// タッチの状態
	/// </param>
	/// <param name="inPosition">
	/// タッチ座標
	/// </param>
	/// <returns>
	/// タッチ可能か <see cref="System.Boolean"/>
	/// </returns>
	public bool IsCheckEscapeTouchPosition( TouchPhase inPhase, Vector2 inPosition )
	{
		// 判定用変数
		bool IsCheck = false;
		
		// 位置を変換
       	Vector2 TouchPosition = Vector2.zero;
		
		// フェーズ別開始判定
        switch( inPhase )
        {
	        case TouchPhase.Began:
				{
					TouchPosition = UICameraObject.TouchToScreen(inPosition);
					// The box is centre ± cEscapeOffset in y and ± 153 in x. With a centre x of
					// 480, a touch is accepted for x from 327 to 633.
					if( CenterPosition.y - cEscapeOffset <= TouchPosition.y && TouchPosition.y <= CenterPosition.y + cEscapeOffset )
					{
						if( CenterPosition.x - cEscapeWidth / 2 <= TouchPosition.x && TouchPosition.x <= CenterPosition.x + cEscapeWidth / 2 )
						{
							IsCheck = true;
						}
					}
					break;
				}
            default:
                break;
        }
		return IsCheck;
	}
	
	/// <summary>
	/// タップされている座標が逃げるボタン上かどうか
	/// </summary>
	/// <returns>
	/// 逃げるボタン上な場合true <see cref="System.Boolean"/>
	/// </returns>
	private bool IsCheckEscapeScope()
	{
		bool Check = false;
		// Set when some touch began off the button and no touch hit it. A hit clears it and stops
		// the loop.
		bool TouchNone = false;
		
		if( Input.touchCount > 0 )
		{
			for( int K = 0;K < Input.touchCount;++K )
			{
				// 位置チェック
				Check = IsCheckEscapeTouchPosition(Input.GetTouch(K).phase, Input.GetTouch(K).position);
				if( Check == true )
				{
					TouchNone = false;
					break;
				}
				else if( Input.GetTouch(K).phase == TouchPhase.Began )	
				{
					TouchNone = true;
				}
			}
		}
		
		// This runs only after UpdateEscapeButton has returned early on a null cursor, so
		// PauseCursor is non-null here. A new tap elsewhere clears the selection.
		if( TouchNone )
		{
			PauseCursor.SetShow(false);
			PauseCursor.SetActive(false);
		}
		
		return Check;
	}
	
	/// <summary>
	/// 逃げるボタン更新
	/// </summary>
	public bool UpdateEscapeButton()
	{
		// 選択できない場合
		if( PauseCursor == null )
		{
			return false;	
		}
		
		// 決定確定時
		bool IsDecision = false;
		
		if( IsCheckEscapeScope() )
		{
			// Two-step confirm: a hit while the cursor is inactive selects it and plays the cursor
			// sound. A hit while it is active confirms and plays the execute sound.
			if( ! PauseCursor.IsActive() )
			{
				PauseCursor.SetActive(true);
				PauseCursor.SetShow(true);
				SoundManager.PlaySystemSE( SoundManager.eSELabel.Btl_system_cursor );
			}
			else
			{
				IsDecision = true;
				SoundManager.PlaySystemSE( SoundManager.eSELabel.Btl_system_execute );
			}
		}

		return IsDecision;
	}
	
	/// <summary>
	/// 特別演出用の表示設定
	/// </summary>
	/// <param name='inIsSpecial'>
	/// 特別演出中
	/// </param>
	public void SetSpecial( bool inIsSpecial )
	{
		bool IsShow = ! inIsSpecial;
		// Only the pause button's visibility changes here. Its active state and the escape popup
		// are left as they are.
		PauseUISprite.SetShow( IsShow );
	}
	
	/// <summary>
	/// ポーズボタンに当たったか調べる
	/// </summary>
	public static bool IsPauseButtonScope( Touch inTouch )
	{
		// The early return skips looking up the battle manager for touches that are not new.
		if( inTouch.phase != TouchPhase.Began )
		{
			return false;	
		}
		
		BattleManager Manager = BattleManager.GetBattleManager;
		BattlePauseButton Button = Manager.PauseButton;
		// Delegates to the instance owned by the battle manager, so it uses that instance's touch
		// corner.
		return Button.IsCheckPauseTouchPosition( inTouch.phase, inTouch.position );
	}
}
