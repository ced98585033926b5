/*
 * Keeps a six-digit mm:ss.cc battle timer on screen, pinned to the top-right of the UI camera's
 * draw rectangle. Each frame, UpdateTask turns the battle parameter's total time into one digit
 * per slot in TimerList. UpdateDraw then plays the matching digit animation on each sprite.
 * DoInitTask shows the sprites, places them and draws zero, and DoFinishTask hides them all. The
 * tens-of-minutes digit stays hidden until it becomes non-zero.
 */
using UnityEngine;
using System;

public class BattleTimer : TaskBase 
{
	/// <summary>
	/// 6000 seconds equals 100 minutes. At or above this, the display holds at 99:59.99.
	/// </summary>
	public const float cTimerMax = 6000.0f;
	private const float cBaseWidth = 240.0f;
	private const float cBaseHeight = 90.0f;
	
    /// <summary>
    /// タイマー管理タスクを生成
    /// </summary>
    public BattleTimer() : base( "BattleTimerTask" )
    {
        BattleParamObject = BattleParam.GetBattleParam;
        // One entry per digit, indexed by eTimerIndex. Index 0 is the right-most digit.
        TimerList = new int[(int)eTimerIndex.Max];

        // スプライトプレハブの参照
        SpritePrefab Prefab = BattleManager.GetBattleManager.BattlePrefab;
        SpritePrefab.PrefabInfo PrefabInfo = Prefab.FindSpritePrefab("Touch");

        UICameraObject = UICamera.GetUICamera();
        Camera CameraComponent = UICameraObject.GetComponent("Camera") as Camera;

        // The base panel is created with its own animation number, then played and hidden until
        // DoInitTask shows it.
        BaseSprite = new AnimSprite(PrefabInfo.CreateSprite(Vector3.zero, (int)eAnimID.Base));
        BaseSprite.PlayAnimation((int)eAnimID.Base);
        BaseSprite.Sprite.SetCamera(CameraComponent);
        BaseSprite.Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
        BaseSprite.Hide(true);
        BaseSprite.Priority = 40.0f;
        BaseSprite.SetActive(false);

        TimerSpriteList = new AnimSprite[(int)eTimerIndex.Max];
        for (int i = 0; i < (int)eTimerIndex.Max; ++i)
        {
            TimerSpriteList[i] = new AnimSprite(PrefabInfo.CreateSprite(Vector3.zero));
			TimerSpriteList[i].Sprite.SetCamera(CameraComponent);
	        TimerSpriteList[i].Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
            TimerSpriteList[i].Hide(true);
            TimerSpriteList[i].Priority = 40.0f;
            TimerSpriteList[i].SetActive(false);
        }


        // 設定座標
        OffsetX = -116.0f;
    }

	/// <summary>
	/// ベース表示用スプライト
	/// </summary>
	/// <value>
	/// ベース表示用スプライト <see cref="AnimSprite"/>
	/// </value>
	private AnimSprite BaseSprite
	{
		get; set;
	}
	

    /// <summary>
    /// タイマー表示用
    /// </summary>
    /// <value>
    /// タイマー表示用スプライトのリスト <see cref="AnimSprite[]"/>
    /// </value>
    private AnimSprite[] TimerSpriteList
    {
		get; set;
    }
	
	
    /// <summary>
    /// タイマー情報
    /// </summary>
    /// <value>
    /// タイマー情報 <see cref="System.Int32[]"/>
    /// </value>
    private int[] TimerList
    {
		get; set;
    }

	/// <summary>
	/// バトルパラメータ参照
	/// </summary>
	/// <value>
	/// バトルパラメータ <see cref="BattleParam"/>
	/// </value>
	private BattleParam BattleParamObject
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
	/// 基準座標
	/// </summary>
	/// <value>
	/// 基準座標 <see cref="System.Single"/>
	/// </value>
	public float OffsetX
	{
		get; set;
	}

	/// <summary>
	/// テクスチャを破棄する
	/// </summary>
	public void ReleaseTexture()
	{
		BaseSprite.DeleteSprite();
		BaseSprite = null;
		
		// 数字用
		foreach( AnimSprite Sprite in TimerSpriteList )
        {
            Sprite.DeleteSprite();
        }
        TimerSpriteList = null;
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public override void DoInitTask()
	{
        BaseSprite.SetActive( true );
        BaseSprite.SetShow( true );

        // 数字用
        foreach( AnimSprite Sprite in TimerSpriteList ) 
        {
            Sprite.SetActive( true );
            Sprite.SetShow( true );
        }
        // 分の上の桁は初期非表示
        TimerSpriteList[(int)eTimerIndex.Min10].SetShow( false );

        // Positions are placed before the first draw, so the timer shows 00:00.00 at the right
        // spot. UpdatePosition is not called every frame, so a later change to OffsetX needs
        // another UpdatePosition call.
        UpdatePosition();
		UpdateTimer(0.0f);
		UpdateDraw();
	}
	
	/// <summary>
	/// 終了処理
	/// </summary>
	public override void DoFinishTask()
	{
        BaseSprite.SetShow( false );
        BaseSprite.SetActive( false );
        
        // 数字用
        foreach( AnimSprite Sprite in TimerSpriteList )
        {
            Sprite.SetShow( false );
            Sprite.SetActive( false );
        }
	}

	/// <summary>
	/// タスク更新
	/// </summary>
	public override void UpdateTask()
	{
		// During a special sequence the digits are neither recomputed nor redrawn, so the timer
		// shows its last value until the sequence ends.
		if( BattleManager.GetBattleManager.IsSpecial() )
		{
			return;	
		}
		
		UpdateTimer( BattleParamObject.TimeTotal );	
		UpdateDraw();
	}
	
	/// <summary>
	/// タイマーの更新
	/// </summary>
	/// <param name="inTotalTime">
	/// 合計経過時間 <see cref="System.Single"/>
	/// </param>
	private void UpdateTimer( float inTotalTime )
	{
		// The cap writes 9, 9, 9, 5, 9, 9 so that the display never rolls over past 99:59.99.
		if( inTotalTime >= cTimerMax )
		{
		    TimerList[(int)eTimerIndex.MiriSec0 ] = 9;
			TimerList[(int)eTimerIndex.MiriSec10] = 9;
			TimerList[(int)eTimerIndex.Sec0     ] = 9;
			TimerList[(int)eTimerIndex.Sec10    ] = 5;
			TimerList[(int)eTimerIndex.Min0     ] = 9;
			TimerList[(int)eTimerIndex.Min10    ] = 9;
			
			return;
		}
		
		// For 75.437 s: MiriSec is 7543, which becomes 43 after the modulo below. Sec is 75,
		// giving 1 minute and 15 seconds. The digits come out as 3, 4, 5, 1, 1, 0, which reads
		// 01:15.43.
		int MiriSec = Mathf.FloorToInt(inTotalTime * 100);
		int Sec     = Mathf.FloorToInt(inTotalTime);
		int Min     = Sec / 60;
	
		MiriSec %= 100;
		Sec     %= 60;
		// Below the cap, Min is at most 99, so this modulo never changes a value that reaches the
		// display.
		Min     %= 100;
		
		TimerList[(int)eTimerIndex.MiriSec0 ] = MiriSec % 10;
		TimerList[(int)eTimerIndex.MiriSec10] = MiriSec / 10;
		
		TimerList[(int)eTimerIndex.Sec0     ] = Sec     % 10;
		TimerList[(int)eTimerIndex.Sec10    ] = Sec     / 10;

		TimerList[(int)eTimerIndex.Min0     ] = Min     % 10;
		TimerList[(int)eTimerIndex.Min10    ] = Min     / 10;
	}

	/// <summary>
	/// 座標更新
	/// </summary>
	public void UpdatePosition()
	{
        Rect DrawScreenRect = UICameraObject.GetDrawScreenRect();
        Vector2 Offset = Vector2.zero;
		
		// Sprites are placed left to right from the tens-of-minutes digit. The steps are 21 within
		// each pair of digits, and 30 and 36 between the pairs. Every sprite uses the base's
		// priority for depth.
		Offset.x = DrawScreenRect.xMax - 171.0f + OffsetX;
		Offset.y = DrawScreenRect.yMax - (cBaseHeight / 2);
		
		BaseSprite.Position             = CalcCamera.ScreenToGlobal( Offset, BaseSprite.Priority );
		// The tens-of-minutes digit shares the base panel's anchor point.
		TimerSpriteList[5].Position = CalcCamera.ScreenToGlobal( Offset, BaseSprite.Priority );
		
		Offset.x += 21.0f;
		TimerSpriteList[4].Position = CalcCamera.ScreenToGlobal( Offset, BaseSprite.Priority );
		
		Offset.x += 30.0f;
		TimerSpriteList[3].Position = CalcCamera.ScreenToGlobal( Offset, BaseSprite.Priority );
		
		Offset.x += 21.0f;
		TimerSpriteList[2].Position = CalcCamera.ScreenToGlobal( Offset, BaseSprite.Priority );
		
		Offset.x += 36.0f;
		TimerSpriteList[1].Position = CalcCamera.ScreenToGlobal( Offset, BaseSprite.Priority );
		
		Offset.x += 21.0f;
		TimerSpriteList[0].Position = CalcCamera.ScreenToGlobal( Offset, BaseSprite.Priority );
	}
	
	/// <summary>
	/// 描画更新
	/// </summary>
	private void UpdateDraw()
	{
		// Once shown, the tens-of-minutes digit is never hidden again here, even if its value
		// drops back to zero.
		if( ! TimerSpriteList[5].IsShow() && TimerList[5] > 0 )
		{
			TimerSpriteList[5].SetShow( true );
		}
			
		for( int i=0; i<(int)eTimerIndex.Max; ++i)
		{
			// Digit d plays animation 84 + d, so the ten digit frames must follow eAnimID.Number
			// in order.
			TimerSpriteList[i].PlayAnimation((int)eAnimID.Number + TimerList[i]);
		}
	}
	
	/// <summary>
	/// 特別演出用の表示設定
	/// </summary>
	/// <param name='inIsSpecial'>
	/// 特別演出中
	/// </param>
	public void SetSpecial( bool inIsSpecial )
	{
		// 状態に入っていなければ無効
		if( ! IsAddTaskManager )
		{
			return;	
		}
		
		bool IsShow = ! inIsSpecial;
		
		BaseSprite.SetShow( IsShow );
		foreach( AnimSprite Sprite in TimerSpriteList )
		{
			Sprite.SetShow( IsShow );
		}
		
		// Index 5 is set again only when its digit is non-zero.
		if( TimerList[5] > 0 )
		{
			TimerSpriteList[5].SetShow( IsShow );	
		}
	}
	
	/// <summary>
	/// タイマー表示登録
	/// </summary>
	public void TimerEntry()
	{
		BattleManager.GetBattleManager.BattleTaskManager.AddTask( this );
	}
    
	/// <summary>
	/// アニメーション名
	/// </summary>
	private enum eAnimID
	{
		Number = 84,		// 数字
		Base = 119			// ベースパネル
	}
	
	
	/// <summary>
	/// タイマーのインデックス
	/// </summary>
	private enum eTimerIndex
	{
		/// <summary>
		/// Going by the maths in UpdateTimer: index 0 holds hundredths of a second, 1 tenths, 2
		/// second units, 3 second tens, 4 minute units and 5 minute tens. Max (6) is the digit
		/// count.
		/// </summary>
		MiriSec0 = 0,		// ミリ秒の10の位
		MiriSec10,			// ミリ秒の100の位
		Sec0,				// 秒の10の位
		Sec10,				// 秒の100の位
		Min0,				// 分の10の位
		Min10,				// 分の100の位
		Max,				// 最大表示可能な桁数
	}
}
