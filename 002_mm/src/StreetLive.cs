using UnityEngine;

/// <summary>
/// Psychic Streetlive
/// </summary>
/// <remarks>
/// ｎ番目のちょっと乱暴なカットインを再現した決め技です<br/>
/// 以下のステップで作ってください<br/>
/// ①ステートを設定。デフォルトで設定してあるのは間の取得用のWaitステートと、<br/>
/// 使用エフェクト処理用のEffectステートになってます。<br/>
/// Waitステートはリリースのときの遅延までの時間（技名が出してる時間）とか、エフェクトの開始タイミングなど調整して下さいな。<br/>
/// Effectステートは攻撃エフェクトの生成タイミングなど。<br/>
/// ②通常の更新処理がUpdateTaskで行われています。<br/>
/// 技の開始,終了はここでガリガリ記述します。<br/>
/// 例）技名表示スプライトなど。<br/>
/// </remarks>
public class StreetLive : PsychicsBase
{
	/// <summary>
	/// ストリームライブのアニメーション番号
	/// </summary>
	private enum eAnimID
	{
		/// <summary>
		/// 封筒 待機俺
		/// </summary>
		Envelope_Wait		= 11,
		/// <summary>
		/// 封筒 Aランク I
		/// </summary>
		Envelope_A			= 12,
		/// <summary>
		/// 封筒 Bランク II
		/// </summary>
		Envelope_B			= 13,
		/// <summary>
		/// 封筒 Bランク III
		/// </summary>
		Envelope_B_Loop		= 14,
		/// <summary>
		/// 封筒 Cランク IV
		/// </summary>
		Envelope_C			= 15,
		/// <summary>
		/// 封筒 待機俺 Dランク
		/// </summary>
		Envelope_Wait_D		= 26,
		/// <summary>
		/// 封筒 Dランク V
		/// </summary>
		Envelope_D			= 27,
	}
	/// <summary>
	/// Waitステートの待機時間
	/// </summary>
	private const float	cWaitFrame				= 10.0f/60f;
	/// <summary>
	/// マイク入力許容待機フレーム
	/// </summary>
	private const float cMicWaitFrame			= 60f/60f;
	/// <summary>
	/// 画面の振動タイム。１のときは３２フレームで１周する。
	/// </summary>
	private const float cShakeFrame				= 4.0f/60f;
	/// <summary>
	/// 画面の振動幅
	/// </summary>
	private const float cShakeWidth				= 4.5f;
	/// <summary>
	/// ！ 譜面用スピーカーオフセット
	/// </summary>
	private static readonly Vector2[] cSpeakerOffset = new Vector2[]
	{
		new Vector2( -90.0f, -174.0f ),
		new Vector2(  30.0f, -165.0f ),
		new Vector2( 132.0f, -126.0f ),
		new Vector2(-171.0f, -108.0f ),
		new Vector2(-213.0f,  -36.0f ),
	};
	/// <summary>
	/// 画面振動のオブジェクト
	/// </summary>
	private PsychicFieldShake	FieldShake;
	/// <summary>
	/// ！ ストリームライブ起動状態
	/// </summary>
	private static bool sIsStreetLiveBoot	= false;

	/// <summary>
	/// ！ カメラオブジェクト
	/// </summary>
	private BattleCamera	BattleCameraObject { get; set; }
	/// <summary>
	/// 衝撃波を出す。
	/// </summary>
	private PsychicsVoiceShockChildTask VoiceShock { get; set; }
	/// <summary>
	/// スピーカーを出す。
	/// </summary>
	private PsychicsSpeakerChildTask[] SpeakerTaskList { get; set; }
	/// <summary>
	/// 封筒の表示スプライト
	/// </summary>
	private	AnimSprite		EnvelopeSprite { get; set; }
	/// <summary>
	/// エフェクトスタートフラグ
	/// </summary>
	public bool				IsStartEffect { get; set; }

	/// <summary>
	/// マイク入力待機
	/// </summary>
	/// <value>The mic wait frame.</value>
	private float			MicInputFrame { get; set; }
	/// <summary>
	/// エフェクトよう経過時間
	/// </summary>
	/// <value>The effect frame.</value>
	private float			EffectFrame { get; set; }
	/// <summary>
	/// エフェクトを出す間隔
	/// </summary>
	/// <value>The effect frame.</value>
	private float			EffectCheckFrame { get; set; }
	/// <summary>
	/// ！ 開始時タッチ位置
	/// </summary>
	/// <value>The start position.</value>
	private Vector2 StartPosition { get; set; }

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <remarks>
	/// コンストラクタで必要なグラフィック・サウンドの読み込みもします<br/>
	/// コンパイラには警告出ますが new child() が非同期に働くことで、この段階で追加したスプライトなどが管理されなくなってしまいます。<br/>
	/// だからこの段階でスプライト等を作成いたします。<br/>
	/// ・渡される引数<br/>
	/// inParentBadge：親バッジ<br/>
	/// </remarks>
	public StreetLive( BattleBadge inParentBadge ) : base("StreetLive", inParentBadge)
	{
		// The constructor builds all sprites and child tasks up front and only reuses them during
		// activation.
		PsychicAction = BattleBadge.eActionType.PSYCHICS_BURST;

		// テクスチャー読み込み
		SpritePrefab BattlePrefab					= BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo StockPrefabInfo		= BattlePrefab.AddSpritePrefab("StreetLive", "Player/psychics/BtlPsy_StreetLive");

		// バッジ一覧のスプライト情報を作成
		ParentBadge.CreateBadgeSprite( StockPrefabInfo );

		// 封筒スプライトの初期化
		EnvelopeSprite = new AnimSprite( StockPrefabInfo.CreateSprite( Vector2.zero ) );
		if ( CalcCamera.IsNeedIPadScreenProccess() )
		{
			// 1.7142857 is 12 / 7. The envelope is enlarged by this factor only when the iPad
			// screen process is needed.
			EnvelopeSprite.Sprite.transform.localScale = new Vector3( 1.7142857f , 1.7142857f , 1 );
		}
		EnvelopeSprite.Hide(true);
		EnvelopeSprite.SetActive(false);

		// ポーズ中も動くリストに登録する
		BattleUtility.AddTimeStopSprite(EnvelopeSprite.Sprite);
		// RankParam.RankValue[0] is read as a frame count at 60 fps, so a value of 30 gives a new
		// shockwave every 0.5 s.
		EffectCheckFrame			= RankParam.RankValue[0] / 60f;

		FieldShake				= new PsychicFieldShake();
		BattleCameraObject		= BattleCamera.GetBattleCamera;

		// 衝撃波の起動
		SpeakerTaskList			= new PsychicsSpeakerChildTask[5];
		for( int Index = 0 ; Index < 5 ; Index++ )
		{
			SpeakerTaskList[Index]	= new PsychicsSpeakerChildTask( this, StockPrefabInfo, Index );
		}

		// Only one shockwave child exists, so each new ProcessStart restarts the same wave.
		VoiceShock				= new PsychicsVoiceShockChildTask( this, StockPrefabInfo );

		// 各Stateを追加していきます
		State.Add( new StateFuncs.StateFuncBase( "Wait" , Func_Wait , null )  );
		State.Add( new StateFuncs.StateFuncBase( "Effect" , Func_Effect , null )  );

		// This enables the Shake touch command on this badge's slot, which GetIsBootPsychic and
		// Func_Effect read.
		PlayerObject.BattleTouch.SetTouchEnableCommand( ParentBadge.Slot , BattleTouch.eEtcCommandType.Shake );
	}

	/// <summary>
	/// プレハブとスプライトの解放処理です
	/// </summary>
	public override void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite(EnvelopeSprite.Sprite);
		EnvelopeSprite.DeleteSprite();
		EnvelopeSprite	= null;

		// 衝撃波解放
		VoiceShock.ReleaseTexture();
		VoiceShock	= null;

		// スピーカーを解放
		foreach( PsychicsSpeakerChildTask Task in SpeakerTaskList )
		{
			Task.ReleaseTexture();
		}
		SpeakerTaskList		= null;
	}

	/// <summary>
	/// Wait処理
	/// </summary>
	/// <remarks>
	/// エフェクトを出さずに攻撃判定があるので、<br/>
	/// 別タスクで攻撃判定を発生させます。<br/>
	/// StateFrameが０に達したときが攻撃判定のスタートで、<br/>
	/// 同じタイミングにエフェクトを開始したいので、StateFrameが０に達したときにStateをEffectに変更してます。
	/// </remarks>
	private void Func_Wait()
	{
		// The first wave and the rank's envelope animation start together after 10 / 60 s.
		if( State.Timer >= cWaitFrame )
		{
			// The shockwave is centred on speaker 0, not on the player.
			VoiceShock.ProcessStart( StartPosition + cSpeakerOffset[0] );
			IsStartEffect	= true;

			int AnimationFrame		= 0;
			switch(ParentBadge.Param.PsychicsRank)
			{
			case BadgeParam.ePsychicsRank.A:
				AnimationFrame		= (int)eAnimID.Envelope_A;
				break;
			case BadgeParam.ePsychicsRank.B:
				AnimationFrame		= (int)eAnimID.Envelope_B;
				break;
			case BadgeParam.ePsychicsRank.C:
				AnimationFrame		= (int)eAnimID.Envelope_C;
				break;
			case BadgeParam.ePsychicsRank.D:
				AnimationFrame		= (int)eAnimID.Envelope_D;
				break;
			}
			EnvelopeSprite.PlayAnimation(AnimationFrame);
			// Both timers are reset here so the Effect state begins with a full mic grace period
			// and a full wave interval.
			MicInputFrame	= 0.0f;
			EffectFrame		= 0.0f;
			State.SetState("Effect");
		}
	}

	/// <summary>
	/// エフェクトを表示
	/// </summary>
	/// <remarks>
	/// 表示して、一定時間でフレームを戻していないエフェクトを解放する。<br/>
	/// 終了時はEnvelopeを半透明にして徐々に消滅していくように見せるため、二種類の表示物がある<br/>
	/// Cランクはふたつあります<br/>
	/// ・ストリームライブ得ることを伝えるため<br/>
	/// ・終了したことを伝えるため<br/>
	/// 終了という言葉はタスクが終了という意味です<br/>
	/// </remarks>
	private void Func_Effect()
	{
		// If neither a shake nor mic input arrives for cMicWaitFrame (1 s), the skill ends. Any
		// shake or mic input resets the countdown.
		MicInputFrame += Time.deltaTime;
		if( PlayerObject.BattleTouch.TouchCommand == BattleTouch.eTouchCommand.SHAKE )
		{
			MicInputFrame	 = 0.0f;
		}
		else if( BattleUtility.GetIsMicInput() ==  true )
		{
			MicInputFrame	 = 0.0f;
		}

		if( MicInputFrame >= cMicWaitFrame )
		{
			RemoveTask();
			return;
		}
		
		EffectFrame += Time.deltaTime;
		if( EffectFrame >= EffectCheckFrame )
		{
			EffectFrame = 0.0f;
			// The radial distortion is registered at speaker 0's screen position and follows the
			// battle pause flag.
			Vector3 SpeakerPos 	= CalcCamera.ScreenToGlobal( StartPosition + cSpeakerOffset[0] );
			RadialDistortion_Mesh Mesh		= PostEffectMngr.EntryRadialDistortionExpansion( PostEffectMngr.WorldToScreenPosition(SpeakerPos) );
			Mesh.mIsPauseDelegate	= new PostEffectBase.PauseDelegate( PauseDelegateFunction );

			VoiceShock.ProcessStart( StartPosition + cSpeakerOffset[0] );
		}

		FieldShake.UpdateShake(0, cShakeWidth , cShakeWidth );

		// The B rank plays Envelope_B once and then switches to its loop animation when that
		// finishes.
		if( EnvelopeSprite.CurAnimIndex == (int)eAnimID.Envelope_B )
		{
			if( EnvelopeSprite.IsAnimating() == false )
			{
				EnvelopeSprite.PlayAnimation((int)eAnimID.Envelope_B_Loop);
			}
		}
	}

	/// <summary>
	/// RadialDistortion－Mesh専用ポーズデリゲートマンメソッド
	/// </summary>
	private bool PauseDelegateFunction()
	{
		return BattleManagerObject.IsPause;
	}

	/// <summary>
	/// 描画位置の更新
	/// </summary>
	private void UpdatePosition()
	{
		// カメラの表示矩形の中央
		Rect BoundingRect		= BattleCameraObject.CameraDrawRect;
		Vector2 ScreenPosition	= new Vector2(	BoundingRect.xMin + BoundingRect.width / 2.0f,
												BoundingRect.yMin + BoundingRect.height / 2.0f );

		// A fixed priority keeps the envelope drawn at a constant depth, centred on the camera
		// rectangle.
		EnvelopeSprite.Priority		= 40.00001f;
		EnvelopeSprite.transform.position	= CalcCamera.ScreenToGlobal( ScreenPosition, EnvelopeSprite.Priority );
	}

	/// <summary>
	/// サイキックス発動中の処理
	/// </summary>
	public override void UpdateTask()
	{
		// Psychic points are used at 1 per 60 fps frame. When UsePsychics returns 0, or the skill
		// is cancelled, the skill ends.
		if( GetIsCancelPsychics() == true || ParentBadge.UsePsychics( 60f * Time.deltaTime ) == 0.0f )
		{
			RemoveTask();
			return;
		}

		// サイキックポイント点滅時間更新
		ParentBadge.UseFlash();

		// 処理を振り分ける
		State.Update();

		// 表示位置反映
		UpdatePosition();

	}

	/// <summary>
	/// サイキックス発動時の起動処理
	/// </summary>
	public override void DoInitTask()
	{
		// 攻撃スキル前だけで良い処理
		PsychicsHandle	= PlayerObject.SetUsePsychics();

		IsStartEffect	= false;
		EnvelopeSprite.SetActive(true);
		EnvelopeSprite.SetShow(true);

		switch(ParentBadge.Param.PsychicsRank)
		{
		case BadgeParam.ePsychicsRank.D:
			EnvelopeSprite.PlayAnimation((int)eAnimID.Envelope_Wait_D,true);
			break;

		default:
			EnvelopeSprite.PlayAnimation((int)eAnimID.Envelope_Wait,true);
			break;
		}
		UpdatePosition();
		// The player's position is captured once, so the speakers and waves stay where they
		// started even if the player moves.
		StartPosition		= PlayerObject.ScreenPosition;

		// スピーカーを起動させる
		for( int Index = 0 ; Index < 5 ; Index++ )
		{
			SpeakerTaskList[Index].ProcessStart( StartPosition + cSpeakerOffset[Index] );
		}

		PlayerObject.PlayAttackVoice( false );

		FieldShake.EntryShake( PsychicFieldShake.eShakeType.HORIZONTAL , cShakeFrame , cShakeWidth );

		State.SetState("Wait");
	}

	/// <summary>
	/// サイキックス発動終了時の解放処理
	/// </summary>
	public override void DoFinishTask()
	{
		// 攻撃完了時だけで良い処理
		PlayerObject.UnSetUsePsychics( PsychicsHandle );

		EnvelopeSprite.Hide(true);
		EnvelopeSprite.SetActive(false);
		FieldShake.TermShake();

		// This clears the static flag. Note that it is only cleared here; the code shown never
		// sets it to true.
		sIsStreetLiveBoot	= false;
	}

	/// <summary>
	/// サイキックス起動判定
	/// </summary>
	/// <returns><c>true</c> if this instance is boot psychic the specified inIsBoot; otherwise, <c>false</c>.</returns>
	/// <param name="inIsBoot">If set to <c>true</c> in is boot.</param>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// すでに起動中のものがあります
		if( sIsStreetLiveBoot == true )
		{
			return false;
		}

		// The skill boots only with mic input or the Shake touch command.
		if( BattleUtility.GetIsMicInput() ==  false && PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.SHAKE )
		{
			return false;
		}

		return true;
	}
}
