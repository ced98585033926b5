/// <summary>
/// バトルレディー.
/// </summary>
public class BattleReady : TaskBase
{
	/// <summary>
	/// アニメーションID.
	/// </summary>
	private enum eAnimID
	{
		/// <summary>表示.</summary>
		GetReady				= 55,
		
		/// <summary>減点.</summary>
		Reduction				= 56,
		
		/// <summary>数字開始.</summary>
		ChainNumberStart		= 57,

		/// <summary>表示(英語).</summary>
		GetReadyEN				= 193,
		
		/// <summary>減点(英語).</summary>
		ReductionEN				= 194,
	}

	/// <summary>
	/// Half of this width is added beyond the screen edges, so the sprites start and finish fully
	/// off-screen before they slide in or out.
	/// </summary>
	private const float	cSpriteWidth	=	534f;
	private const float	cSpriteHeight	=	462f;
	
	/// <summary>
	/// Applied only when ChainCount is above 1; it moves the common vertical centre of all three
	/// sprites by -48 screen units.
	/// </summary>
	private const float	cChainOffsetY	=	-48f;

	/// <summary>ウエイト時間.</summary>
	public	const	float	cWaitFrame	=	0.5f;
	
	/// <summary>シーン演出時間.</summary>
	private const	float	cScrollFadeFrame	=	1.0f;
	
	/// <summary>
	/// This is the default length of the Scroll state. Func_Scroll copies it back into
	/// ReadyScrollFrame when each scroll ends, so an override of ReadyScrollFrame lasts for one run
	/// only.
	/// </summary>
	public const	float	cReadyScrollFrame	=	3.0f;
	private const	float	cEntryLeaveFrame	=	0.5f;
	/// <summary>
	/// Time spent in Stay before Leave begins; the shout voice is timed at 1.1666667 within this
	/// window.
	/// </summary>
	private const	float	cStayFrame			=	2.1666667f;
	
	/// <summary>掛け声.</summary>
	private const float	cVoiceFrame		=	1f;
	
	/// <summary>掛け声再生.</summary>
	private const float	cPlayVoiceFrame		=	1.1666667f;
	
	/// <summary>READY.</summary>
	private AnimSprite	SpriteReady			=	null;
	
	/// <summary>減点.</summary>
	private AnimSprite	SpriteReduction		=	null;

	/// <summary>チェイン数.</summary>
	private AnimSprite	SpriteChainCount	=	null;

	/// <summary>表示位置.</summary>
	private UnityEngine.Vector2		ReadyPosition		= UnityEngine.Vector2.zero;
	
	/// <summary>減点位置.</summary>
	private UnityEngine.Vector2		ReductionPosition	= UnityEngine.Vector2.zero;
	
	/// <summary>チェインOFFSET.</summary>
	private float			OffsetY				=	0.0f;
	
	/// <summary>チェイン数.</summary>
	private int				ChainCount			= 0;

	/// <summary>ラウンド数.</summary>
	private int				RoundCount			= 0;
	
	/// <summary>フェーズ数.</summary>
	private int				PhaseCount			= 0;

	/// <summary>バトルマネージャー.</summary>
	private BattleManager	BattleManagerObject = null;

	/// <summary>バトルフィールド.</summary>
	private BattleField		BattleFieldObject	= null;

	/// <summary>UIカメラ.</summary>
	private UICamera		UICameraObject		= null;

	/// <summary>フェード.</summary>
	private CameraFade		CameraFadeObject	= null;

	/// <summary>演出を出さないかどうか.</summary>
	private bool			IsNoDisp			=	false;
	
	/// <summary>掛け声を出したかどうか.</summary>
	private bool			IsStartVoice		=	false;

	/// <summary>
	/// Delay counted after the player, every enemy and every obstacle report IsStartup. The
	/// constructor sets it to 0.5, or 1.0 when the low-FPS target is active.
	/// </summary>
	public float			StartWaitFrame {
		set;
		get;
	}

	/// <summary>
	/// Length of the Scroll state, compared against State.Timer. Callers may change it before a
	/// run; Func_Scroll restores cReadyScrollFrame afterwards.
	/// </summary>
	public float			ReadyScrollFrame {
		set;
		get;
	}

	/// <summary>
	/// 生成した時間を保持.
	/// </summary>
	private float			StartFrame {
		set;
		get;
	}

	/// <summary>
	/// 高速化READY.
	/// </summary>
	public bool				IsFastReady {
		set;
		get;
	}

	public BattleReady() : base( "BattleReady" )
	{
		// 初期化
		ReadyScrollFrame	=	cReadyScrollFrame;

		// GetReadyEntry recomputes this for each run, so this value only matters before the first
		// entry.
		IsFastReady			=	false;

		// バトルマネージャー取得
		BattleManagerObject	= BattleManager.GetBattleManager;

		// カメラ取得
		CameraFadeObject	= Global.CameraFade;
		
		// UICamera取得
		UICameraObject = global::UICamera.GetUICamera();

		// All three sprites are built from the same "Touch" prefab entry; only the animation
		// played on each tells them apart.
		SpritePrefab		sp	= BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo	np	= sp.FindSpritePrefab( "Touch" );

		// READYスプライト生成
		SpriteReady = new AnimSprite( np.CreateSprite (UnityEngine.Vector3.zero) );
		// Japanese plays animation 55, and every other language plays 193; the Reduction sprite
		// below follows the same split with 56 and 194.
		if (Global.LanguageType == Global.eLanguageType.JA) {
		SpriteReady.PlayAnimation( (int)eAnimID.GetReady );
		}else {
			SpriteReady.PlayAnimation ((int)eAnimID.GetReadyEN);
		}
		// Each sprite is drawn by the UI camera on the "UI" layer and starts hidden and inactive
		// until GetReadyEntry turns it on.
		SpriteReady.Sprite.SetCamera( UICameraObject.GetCamera () );
		SpriteReady.Sprite.gameObject.layer = UnityEngine.LayerMask.NameToLayer( "UI" );
		SpriteReady.Hide( true );
		SpriteReady.SetActive( false );

		// 減点スプライト生成
		SpriteReduction = new AnimSprite( np.CreateSprite (UnityEngine.Vector3.zero) );
		if (Global.LanguageType == Global.eLanguageType.JA) {
		SpriteReduction.PlayAnimation( (int)eAnimID.Reduction );
		}else {
			SpriteReduction.PlayAnimation ((int)eAnimID.ReductionEN);
		}
		SpriteReduction.Sprite.SetCamera( UICameraObject.GetCamera () );
		SpriteReduction.Sprite.gameObject.layer = UnityEngine.LayerMask.NameToLayer( "UI" );
		SpriteReduction.Hide( true );
		SpriteReduction.SetActive( false );

		// チェイン数スプライト生成
		SpriteChainCount = new AnimSprite( np.CreateSprite (UnityEngine.Vector3.zero) );
		// No animation is played here, because GetReadyEntry chooses this sprite's animation from
		// the round count.
		SpriteChainCount.Sprite.SetCamera( UICameraObject.GetCamera () );
		SpriteChainCount.Sprite.gameObject.layer = UnityEngine.LayerMask.NameToLayer( "UI" );
		SpriteChainCount.Hide( true );
		SpriteChainCount.SetActive( false );

		// ステートを作成
		StartWaitFrame	=	cWaitFrame;
		// On a low-FPS target the wait becomes 0.5 + 0.5 = 1.0 seconds.
		if( Global.IsGetLowFPSTarget() ){
			StartWaitFrame	+=	0.5f;		//	低FPS
		}

		// The flow runs Wait → Scroll → Enter → Stay → Leave, with each Func_ switching to the
		// next. These names must match the strings passed to SetState.
		State.Add( new StateFuncs.StateFuncBase("Wait"  , Func_Wait  , null));
		State.Add( new StateFuncs.StateFuncBase("Scroll", Func_Scroll, null));
		State.Add( new StateFuncs.StateFuncBase("Enter" , Func_Enter , null));
		State.Add( new StateFuncs.StateFuncBase("Stay"  , Func_Stay  , null));
		State.Add( new StateFuncs.StateFuncBase("Leave" , Func_Leave , null));
	}

	/// <summary>
	/// GetReadyテクスチャを解放.
	/// </summary>
	public void ReleaseTexture()
	{
		// After this call the sprite fields are null, and UpdatePosition, DoFinishTask and
		// GetReadyEntry use them without checks. Call it only once this object will not run again.
		SpriteReady.DeleteSprite();
		SpriteReady = null;

		SpriteReduction.DeleteSprite();
		SpriteReduction = null;
		
		SpriteChainCount.DeleteSprite();
		SpriteChainCount = null;
	}

	/// <summary>
	/// 登場待機.
	/// </summary>
	private void Func_Wait()
	{
		// プレイヤー起動待ち
		if( ! BattleManagerObject.Player.IsStartup )
		{
			// Wait returns every frame until all battle objects have started up. StartFrame does
			// not grow meanwhile, so the delay counts from the frame the last one is ready.
			return;
		}
		
		foreach( BattleObject battleInstance in BattleManagerObject.EnemyList )
		{
			if( !battleInstance.IsStartup )
			{
				return;
			}
		}
		
		foreach( BattleObject battleInstance in BattleManagerObject.ObstacleList )
		{
			if( !battleInstance.IsStartup )
			{
				return;
			}
		}

		// 経過時間が設定時間を超えている
		StartFrame	+=	UnityEngine.Time.deltaTime;
		// Example: with StartWaitFrame at 0.5 and a steady 60 fps, the scroll begins about 30
		// frames after every object reports IsStartup.
		if(StartFrame >= StartWaitFrame)
		{
			// バトルフィールド取得
			BattleFieldObject	= BattleField.GetBattleField;

			//BREAKER戦　の特別演出
			if(BattleParam.GetBattleParam.CurrentEnemySetID == mm.EMonsterSet.BOS_05_00 ||
			  		BattleParam.GetBattleParam.CurrentEnemySetID == mm.EMonsterSet.BOS_06 ){
				// For these two enemy sets the screen starts black and clears over
				// cScrollFadeFrame (1 s); every other battle uses a white overlay fading the same
				// way.
				CameraFadeObject.SetScreenOverlayColor( new UnityEngine.Color( 0f, 0f, 0f, 1f ) );
				CameraFadeObject.StartFade( new UnityEngine.Color( 0f, 0f, 0f, 0f ), cScrollFadeFrame );
			}else{
				CameraFadeObject.SetScreenOverlayColor( new UnityEngine.Color( 1f, 1f, 1f, 1f ) );
				CameraFadeObject.StartFade( new UnityEngine.Color( 1f, 1f, 1f, 0f ), cScrollFadeFrame );
			}
			
			// スクロール開始
			BattleFieldObject.ScrollStart();
			// The scroll starts in the same frame the state changes, so the Scroll state's Timer
			// measures time from the start of the scroll.
			this.State.SetState( "Scroll" );
		}
	}
	
	/// <summary>
	/// スクロール中.
	/// </summary>
	private void Func_Scroll()
	{
		// ステートの時間が設定時間を超えている
		if(State.Timer >= ReadyScrollFrame )
		{
			// 読み込み音再生
			if( IsNoDisp == false )
			{
				// The sound plays only when the display is not suppressed; the state change
				// happens either way.
				BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_ready01 );
			}

			// Restores the default so that a one-off ReadyScrollFrame does not carry into the next
			// GetReadyEntry.
			ReadyScrollFrame	=	cReadyScrollFrame;

			// スクロール終了
			BattleFieldObject.ScrollEnd();
			
			// Cleared together with ScrollEnd, before the sprites enter.
			BattleManagerObject.IsStartScroll	= false;
			
			//	準備完了
			this.State.SetState( "Enter" );
		}
	}
	
	/// <summary>
	/// 登場.
	/// </summary>
	private void Func_Enter()
	{
		// 経過算出
		float delta = UnityEngine.Mathf.Clamp( State.Timer / cEntryLeaveFrame, 0f, 1f );
		
		// 移動
		UnityEngine.Rect	rect	=	this.UICameraObject.GetDrawScreenRect();
		// The target is the centre of the UI camera's draw rectangle, moved down or up by OffsetY.
		UnityEngine.Vector2	v		=	new UnityEngine.Vector2
											(
												rect.xMin + rect.width / 2.0f,
												rect.yMin + rect.height / 2.0f + OffsetY
											);

		// Each frame lerps from the current position, not the starting one. delta = Timer / 0.5,
		// clamped to 0–1, so the slide eases in and reaches the target exactly when delta is 1.
		// Example: at Timer 0.25, delta is 0.5 and the sprite covers half the remaining gap.
		ReadyPosition		= UnityEngine.Vector2.Lerp( ReadyPosition    , v, delta );
		ReductionPosition	= UnityEngine.Vector2.Lerp( ReductionPosition, v, delta );

		// ステートの時間が設定時間を超えている
		if ( delta >= 1.0f || IsFastReady )
		{
			// Fast ready leaves Enter on its first frame, wherever the sprites are.
			this.State.SetState ( "Stay" );
		}
	}
	
	/// <summary>
	/// 停止.
	/// </summary>
	private void Func_Stay()
	{
		// 「声出し」
		if( IsNoDisp == false &&
			IsStartVoice == false )
		{
			// The voice plays once, 1.1666667 s into Stay, and IsStartVoice blocks repeats. Fast
			// ready is only possible when IsNoDisp is set, so it never reaches this branch.
			if( State.Timer >= cPlayVoiceFrame )
			{
				PlayShoutVoice();
				IsStartVoice	=	true;
			}
		}

		// ステートの時間が設定時間を超えている
		if ( State.Timer >= cStayFrame || IsFastReady )
		{
			// A white flash fades out over 0.5 s. IsPreparation is cleared now, before the sprites
			// have finished leaving.
			CameraFadeObject.SetScreenOverlayColor( new UnityEngine.Color( 1f, 1f, 1f, 1f ) );
			CameraFadeObject.StartFade( new UnityEngine.Color( 1f, 1f, 1f, 0f ), cEntryLeaveFrame );
			BattleManagerObject.IsPreparation = false;

			// 「READY」音
			if( IsNoDisp == false )
			{
				BattleUtility.BattlePlaySE( SoundManager.eSELabel.SE_ready02 );
			}

			// 高速化READYは抜ける
			if( IsFastReady )
			{
				// The fast path ends the task straight from Stay and skips Leave. DoFinishTask
				// still hides the sprites and lifts the pause ban.
				RemoveTask();
				return;
			}

			// 退場開始
			this.State.SetState( "Leave" );
		}
	}
	
	/// <summary>
	/// 退場.
	/// </summary>
	private void Func_Leave()
	{		
		// 経過算出
		float delta = UnityEngine.Mathf.Clamp( State.Timer / cEntryLeaveFrame, 0f, 1f );
		
		// 移動
		UnityEngine.Rect	rect	=	this.UICameraObject.GetDrawScreenRect();
		// The sprites leave on opposite sides: Ready goes past the left edge and Reduction past
		// the right. They entered the other way round, so they cross at the centre.
		UnityEngine.Vector2	v		=	new UnityEngine.Vector2
											(
												rect.xMin - cSpriteWidth / 2.0f,
												rect.yMin + rect.height / 2.0f + OffsetY
											);
		ReadyPosition		= UnityEngine.Vector2.Lerp( ReadyPosition    , v, delta );
		// Only x is changed; the same y from the line above is reused for Reduction.
		v.x = rect.xMax + cSpriteWidth / 2.0f;
		ReductionPosition	= UnityEngine.Vector2.Lerp( ReductionPosition, v, delta );
		
		// ステートの時間が設定時間を超えている
		if ( State.Timer >= cEntryLeaveFrame )
		{
			// Removing the task triggers DoFinishTask, which hides the sprites and deletes
			// FORBID_PAUSE.
			RemoveTask();
		}
	}
	
	/// <summary>
	/// 位置更新.
	/// </summary>
	private void UpdatePosition()
	{
		// The three sprites get slightly different depths (40, 40.002, 40.001) so their draw order
		// stays fixed. The chain-count sprite shares the Reduction sprite's screen position.
		SpriteReady.Position	= CalcCamera.ScreenToGlobal( ReadyPosition, 40f );
		SpriteReduction.Position = CalcCamera.ScreenToGlobal( ReductionPosition, 40.002f );
		SpriteChainCount.Position = CalcCamera.ScreenToGlobal( ReductionPosition, 40.001f );
	}

	/// <summary>
	/// 掛け声.
	/// </summary>
	private void PlayShoutVoice()
	{
		// HP below half of MaxHP counts as dying, using integer division. Example: with MaxHP 101
		// the limit is 50, so HP 50 is not dying and HP 49 is.
		bool		isDying	=	false;

		// ネクが瀕死状態
		if( BattlePlayer.GetBattlePlayer.HP < BattlePlayer.GetBattlePlayer.MaxHP / 2 )
		{
			isDying	=	true;
		}
		
		// ネクバトルか５０％の判定結果ならば
		if( BattleManagerObject.IsAlone() || UnityEngine.Random.Range( 0, 2 ) == 0 )
		{
			if( isDying )
			{
				// 気合い声
				BattleUtility.BattlePlayVoiceNeku( SoundManager.eStreamLabel.STRM_neku_btl_op_danger01, true );
			}
			else
			{

				// Range(0, 2) gives 0 or 1, which picks op01 or op03 with equal chance.
				int	rnd		=	UnityEngine.Random.Range( 0, 2 );
				if (rnd == 0)
				{
					// 気合い声
					BattleUtility.BattlePlayVoiceNeku( SoundManager.eStreamLabel.STRM_neku_btl_op01, true );
				}
				else
				{
					BattleUtility.BattlePlayVoiceNeku( SoundManager.eStreamLabel.STRM_neku_btl_op03, true );
				}
			}
		}
		else
		{
			// バトルパートナー掛け声
			PlayShoutPartner( isDying );
		}
	}

	/// <summary>
	/// パートナーの掛け声.
	/// </summary>
	/// <param name='inIsDying'>
	/// 瀕死かどうか.
	/// </param>
	private void PlayShoutPartner( bool inIsDying )
	{
		// Stays 0 for any partner type the switch below does not list, so those fall back to the
		// first row.
		int	cPartnerIndex	=	0;

		// One row per partner. Column 0 is the dying line, and columns 1 and 2 are the normal
		// lines.
		SoundManager.eStreamLabel[,]	StrmPartner	=	{
			{
				SoundManager.eStreamLabel.STRM_shiki_btl_op_danger01,
				SoundManager.eStreamLabel.STRM_shiki_btl_op01,
				SoundManager.eStreamLabel.STRM_shiki_btl_op03
			},
			
			{
				SoundManager.eStreamLabel.STRM_yoshua_btl_op_danger01,
				SoundManager.eStreamLabel.STRM_yoshua_btl_op01,
				SoundManager.eStreamLabel.STRM_yoshua_btl_op03
			},
			
			{
				SoundManager.eStreamLabel.STRM_biito_btl_op_danger01,
				SoundManager.eStreamLabel.STRM_biito_btl_op01,
				SoundManager.eStreamLabel.STRM_biito_btl_op03
			}
		};
		
		switch (BattleManagerObject.BattlePartner)
		{
		case PlayerParam.ePartnerType.Shiki:
			cPartnerIndex	=	0;
			break;
			
		case PlayerParam.ePartnerType.Joshua:
			cPartnerIndex	=	1;
			break;
			
		case PlayerParam.ePartnerType.Beat:
			cPartnerIndex	=	2;
			break;
		}

		// When not dying, Random.Range(1, 3) below returns 1 or 2, which skips the dying column.
		if( inIsDying )
		{
			// 気合い声
			BattleUtility.BattlePlayVoicePartner( StrmPartner[cPartnerIndex, 0], true );
		}
		else
		{
			//	ノーマルセリフを再生. TIPS:リストインデックスは（０は瀕死セリフ）１、２
			int		partnerbVoice	=	UnityEngine.Random.Range(1, 3);
			// 気合い声
			BattleUtility.BattlePlayVoicePartner( StrmPartner[cPartnerIndex, partnerbVoice], true );
		}
	}

	/// <summary>
	/// バトル開始登場処理.
	/// </summary>
	public override void UpdateTask()
	{
		// プレイヤー更新
		this.State.Update();
		// Runs after the state update so the sprites show this frame's lerped positions. It also
		// runs during Wait and Scroll, when they sit off-screen.
		UpdatePosition();
	}
	
	/// <summary>
	/// タスク破棄前呼び出しイベント.
	/// </summary>
	public override void DoFinishTask()
	{
		// ポーズ禁止解除
		BattleManagerObject.DeleteFlag (BattleManager.eFlag.FORBID_PAUSE);
		// レディー終了
		SpriteReady.Hide ( true );
		// Runs every time the task is removed, so each run's sprites end hidden and inactive.
		SpriteReady.SetActive ( false );

		SpriteReduction.Hide ( true );
		SpriteReduction.SetActive ( false );
		
		SpriteChainCount.Hide ( true );
		SpriteChainCount.SetActive ( false );
	}

	/// <summary>
	/// 開始.
	/// </summary>
	public void GetReadyEntry()
	{
		// Chain and round are copied once per entry. They decide whether the chain sprites appear
		// and which number animation plays.
		BattleParam	param = BattleParam.GetBattleParam;
		ChainCount	= param.Chain;
		RoundCount	= param.Round;
		PhaseCount	= param.Phase;
		
		// Reset so the Wait delay starts from zero on every entry.
		StartFrame	= 0f;

		// パラメータから演出を出さない、READYを高速化するフラグを取得
		IsNoDisp	= BattleManagerObject.IsFlag( BattleManager.eFlag.NODISP_READY );
		
		// FAST_READY is honoured only when NODISP_READY is also set; otherwise fast ready is
		// forced off.
		IsFastReady	= false;
		if( IsNoDisp )
		{
			IsFastReady	= BattleManagerObject.IsFlag( BattleManager.eFlag.FAST_READY );
		}
		
		// 掛け声を出したことをリセット
		IsStartVoice	=	false;
		
		// Pause is forbidden in every mode except Check. DoFinishTask deletes the flag
		// unconditionally.
		if( param.Mode != BattleParam.eBattleMode.Check )
		{
			// チュートリアル以外はポーズ禁止設定にする
			BattleManagerObject.SetFlag( BattleManager.eFlag.FORBID_PAUSE );
		}

		// スプライト表示
		SpriteReady.SetActive( true );
		// The sprite is activated even when IsNoDisp is set, but it is only shown otherwise. The
		// state machine still runs with the sprites invisible.
		if( IsNoDisp == false )
		{
			// 違う場合は表示する
			SpriteReady.SetShow( true );
		}

		// Y軸ずらし
		OffsetY	= 0.0f;

		// The chain sprites appear only for a chain count of 2 or more, and they move the whole
		// display by cChainOffsetY.
		if( ChainCount > 1 )
		{
			// チェインスプライト表示
			SpriteReduction.SetActive( true );
			SpriteChainCount.SetActive( true );

			if( IsNoDisp == false )
			{
				// チェインカウントが違う場合は表示する
				SpriteReduction.SetShow( true );
				// The animation ID is 57 + RoundCount; for example, RoundCount 2 plays animation
				// 59.
				SpriteChainCount.PlayAnimation( (int)eAnimID.ChainNumberStart + RoundCount, true );
				SpriteChainCount.SetShow( true );
			}
			OffsetY	= cChainOffsetY;
		}
		// 位置算出
		UnityEngine.Rect	rect	=	this.UICameraObject.GetDrawScreenRect();
		UnityEngine.Vector2	v		=	UnityEngine.Vector2.zero;
		// Ready starts half a width past the right edge and Reduction half a width past the left.
		// Example: for a rect from x 0 to 960, the start points are 1227 and -267.
		v.x		= rect.xMax + cSpriteWidth / 2.0f;
		v.y		= rect.yMin + rect.height / 2.0f + OffsetY;
		ReadyPosition		= v;
		v.x	= rect.xMin - cSpriteWidth / 2.0f;
		v.y	= rect.yMin + rect.height / 2.0f + OffsetY;
		ReductionPosition	= v;
		
		// Places the sprites off-screen at once, before the first task update runs.
		UpdatePosition();
		
		// 登場待機開始
		State.SetState( "Wait" );
		// The task is registered last, after its state and positions are ready, so its first
		// UpdateTask starts in Wait.
		BattleManagerObject.BattleTaskManager.AddTask( this );
	}
}
