using UnityEngine;
using System;

/// <summary>
/// 戦闘画面での経験値制御クラス
/// </summary>
public class BattleExp : TaskBase
{
	/// <summary>
	/// 経験値表現可能な最大数
	/// </summary>
	private const int cMaxNumber = 99999;

	/// <summary>
	/// 経験値の最大桁数
	/// </summary>
	private const int cMaxFigure = 5;

	/// <summary>
	/// 表示のスライド時間
	/// </summary>
	private const float cFrameInOutFrame = 0.06666667f;

	/// <summary>
	/// 数字の表示時間
	/// </summary>
	private const float cIdleFrame = 1.8666667f;

	/// <summary>
	/// 表示開始時のx座標オフセット
	/// </summary>
	private const float cFrameStartXOffset = 32.0f;
	
	/// <summary>
	/// 表示終了時のx座標オフセット
	/// </summary>
	private const float cFrameEndXOffset = -82.0f;

	/// <summary>
	/// ベースの高さ
	/// </summary>
	private const float cBaseHeight = 90.0f;

	/// <summary>
	/// 数字一枚あたりの幅
	/// </summary>
	private const float cNumberWidth = 22.0f;

	/// <summary>
	/// アニメーション名
	/// </summary>
	private enum eAnimID
	{
		Number = 0,		// 数字
		Base = 199		// 背景パネル
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public BattleExp() : base( "BattleExpTask" )
	{
		// バトルパラメータの参照
		BattleParamObject = BattleParam.GetBattleParam;
		
		// One slot per digit, so a value above 99999 cannot be shown and is clamped in CalcFigure.
		NumberArray = new int[cMaxFigure];

		// スプライトプレハブの参照
		SpritePrefab Prefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo PrefabInfo = Prefab.FindSpritePrefab("Touch");

		UICameraObject = UICamera.GetUICamera();
		Camera CameraComponent = UICameraObject.GetComponent("Camera") as Camera;

		// The base panel and the digits share the "Touch" prefab; only the animation ID tells them
		// apart.
		BaseSprite = new AnimSprite( PrefabInfo.CreateSprite( Vector3.zero, (int)eAnimID.Base )  );
		BaseSprite.PlayAnimation( (int)eAnimID.Base );
		BaseSprite.Sprite.SetCamera( CameraComponent );
		BaseSprite.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
		// Everything starts hidden and inactive; it only appears once the value first changes and
		// FrameIn runs.
		BaseSprite.Hide( true );
		BaseSprite.Priority = 40.0f;
		BaseSprite.SetActive( false );
		
		NumberList = new AnimSprite[cMaxFigure];
		for( int i=0; i<cMaxFigure; ++i )
		{
			NumberList[i] = new AnimSprite( PrefabInfo.CreateSprite( Vector3.zero )  );
			NumberList[i].Sprite.SetCamera( CameraComponent );
			NumberList[i].Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
			NumberList[i].Hide( true );
			NumberList[i].Priority = 40.0f;
			NumberList[i].SetActive( false );
		}
		
		OffsetX = 0.0f;		
		
		// 各状態用関数の作成
		State.Add(new StateFuncs.StateFuncBase("Wait", Func_Wait, Func_WaitInit));
		State.Add(new StateFuncs.StateFuncBase("FrameIn", Func_FrameIn, Func_FrameInInit));
		State.Add(new StateFuncs.StateFuncBase("Main", Func_Main, null));
		State.Add(new StateFuncs.StateFuncBase("FrameOut", Func_FrameOut, null));
	}

    //----------------------------------------------------------------------------------------------
    /**
     * @brief   テクスチャを破棄する
    */
    public void ReleaseTexture()
    {
        BaseSprite.DeleteSprite();
        BaseSprite = null;
        
        // 数字用
        foreach (AnimSprite Sprite in NumberList)
        {
            Sprite.DeleteSprite();
        }
        NumberList = null;
    }


	/// <summary>
	/// 待機時初期化
	/// </summary>
	private void Func_WaitInit()
	{
		// 非表示
		BaseSprite.SetActive( false );
		for( int i=0; i<cMaxFigure; ++i )
		{
			NumberList[i].SetActive( false );
		}
	}

	/// <summary>
	/// 待機時メイン
	/// </summary>
	private void Func_Wait()
	{
		// Any change in experience since the last draw starts the slide-in. Wait does nothing
		// else, so the panel stays hidden while the value is steady.
		if( BattleParamObject.Exp != LocalNextExp )
		{
			OffsetBaseX = cFrameStartXOffset;
			State.SetState("FrameIn");			
		}
	}
	
	/// <summary>
	/// 表示時初期化
	/// </summary>
	private void Func_FrameInInit()
	{
		BaseSprite.SetActive( true );
		for( int i=0; i<cMaxFigure; ++i )
		{
			NumberList[i].SetActive( true );
		}
		
		UpdateDraw();
	}
	
	/// <summary>
	/// 表示時メイン
	/// </summary>
	private void Func_FrameIn()
	{
		// State.Timer is in seconds, so the slide lasts cFrameInOutFrame seconds. OffsetBaseX is
		// the start point: cFrameStartXOffset from Wait, or the current position when a slide-out
		// is reversed.
		OffsetX = Utility.Smooth( cFrameEndXOffset, OffsetBaseX, State.Timer / cFrameInOutFrame );

		if( State.Timer >= cFrameInOutFrame )
		{
			// WaitFrame counts down in seconds by Time.deltaTime, not in frames.
			WaitFrame = cIdleFrame;
			State.SetState("Main");
		}
		
		UpdateDraw();
	}
	
	/// <summary>
	/// 数字表示時メイン
	/// </summary>
	private void Func_Main()
	{
		WaitFrame -= Time.deltaTime;

		if( BattleParamObject.Exp != LocalNextExp )
		{
			// Each new change restarts the full idle time, so the panel stays up while experience
			// keeps arriving.
			WaitFrame = cIdleFrame;
		}

		if( WaitFrame <= 0.0f )
		{
			OffsetBaseX = cFrameEndXOffset;
			State.SetState("FrameOut");			
		}
		
		UpdateDraw();
	}
	
	/// <summary>
	/// 表示退出時メイン
	/// </summary>
	private void Func_FrameOut()
	{
		OffsetX = Utility.Smooth( cFrameStartXOffset, OffsetBaseX, State.Timer / cFrameInOutFrame );

		if( BattleParamObject.Exp != LocalNextExp )
		{
			// Reverse from the current position so the panel does not jump back to the start
			// offset.
			OffsetBaseX = OffsetX;
			State.SetState("FrameIn");						
		}
		else if( State.Timer >= cFrameInOutFrame )
		{
			State.SetState("Wait");
		}
        else
        {
            UpdateDraw();
        }
	}
	
	/// <summary>
	/// タスク更新
	/// </summary>
	public override void UpdateTask()
	{
		// At this level cap the stored value always tracks Exp, so the change checks never fire
		// and the panel never slides in.
		if( BattleParamObject.LevelMax >= 100 )
		{
			LocalNextExp = BattleParamObject.Exp;
		}
		
		State.Update();
	}
	
	/// <summary>
	/// 描画更新
	/// </summary>
	private void UpdateDraw()
	{
		// 更新が必要な場合
		if( LocalNextExp != BattleParamObject.Exp )
		{
			int ExpNumber = BattleParamObject.Exp;
			
			// Negative values are drawn as 0. LocalNextExp still stores the raw value so the
			// change test below keeps matching.
			if( ExpNumber < 0 )
			{
				ExpNumber = 0;				
			}
			
			Figure = CalcFigure( ExpNumber );

			for( int i=0; i<cMaxFigure; ++i )
			{
				if( i < Figure )
				{
					NumberList[i].SetShow( true );	
				}
				else
				{
					NumberList[i].SetShow( false );	
				}
			}
			
			BaseSprite.SetShow( true );
			// Updating this marks the value as drawn; the digits are only recomputed when Exp
			// changes again.
			LocalNextExp = BattleParamObject.Exp;
		}
		
		// 位置決定
		Rect DrawScreenRect = UICameraObject.GetDrawScreenRect();

		Vector2 Offset = Vector2.zero;
		Offset.x = DrawScreenRect.xMax + OffsetX;

		// Up to 3 digits the panel stays put. Each extra digit moves it 22 left, so 5 digits shift
		// it by 44.
		if( Figure >= 4 )
		{
			Offset.x -= cNumberWidth * (Figure - 3);
		}

		Offset.y = DrawScreenRect.yMax - cBaseHeight * 0.5f;
		
		BaseSprite.Position = CalcCamera.ScreenToGlobal( Offset, BaseSprite.Priority );
		
		// Digit 0 is the ones place, so drawing starts at the right end and moves left. With 5
		// digits the ones digit sits 88 right of the panel position.
		Offset.x += cNumberWidth * (Figure - 1);
		
		for( int i=0; i<Figure; ++i)
		{
			NumberList[i].Position = CalcCamera.ScreenToGlobal( Offset, NumberList[i].Priority );	
			
			Offset.x -= cNumberWidth;
		}
		
		for( int i=0; i<Figure; ++i)
		{
			// Number is animation 0, so each digit value 0-9 is its own animation ID.
			NumberList[i].PlayAnimation( 0 + NumberArray[i], true );	
		}
	}

	/// <summary>
    /// 数字結果の桁数を返却
    /// </summary>
    /// <param name="inNumber">
    /// 数値 <see cref="System.Int32"/>
    /// </param>
    /// <returns>
    /// 桁数 <see cref="System.Int32"/>
    /// </returns>
    private int CalcFigure(int inNumber)
    {
        int Figure = 0;

		if( inNumber > cMaxNumber )
		{
			inNumber = cMaxNumber;	
		}

		int Counter = inNumber;
		// Start with the ten-thousands place. This assumes cMaxFigure is 5.
		int CalcValue = 10000;
		
		for( int i=(cMaxFigure-1); i>=0; --i )
		{
			// Fills NumberArray with the ones digit first. For 1234 it holds [4,3,2,1,0] and the
			// result is 4 figures.
			NumberArray[i] = Counter / CalcValue;			
			Counter %= CalcValue;	
			
			CalcValue /= 10;
		}
			
		if( inNumber >= 10000 )
		{
			Figure = 5;	
		}
		else if( inNumber >= 1000 )
		{
			Figure = 4;	
		}
		else if( inNumber >= 100 )
		{
			Figure = 3;	
		}
		else if( inNumber >= 10 )
		{
			Figure = 2;	
		}
		else
		{
			// Zero still shows one digit.
			Figure = 1;	
		}
		
        return Figure;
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
			// Before ExpEntry the sprites are never shown by this task, so the call is ignored.
			return;	
		}
		
		bool IsShow = ! inIsSpecial;
		
		BaseSprite.SetShow( IsShow );
		
		if( ! IsShow )
		{
			// Hiding clears every digit. Showing redraws only the figures in use, and nothing
			// while waiting, where the panel is hidden anyway.
			foreach( AnimSprite Sprite in NumberList )
			{
				Sprite.SetShow( IsShow );
			}
		}
		else
		{
			if( State.GetStateName() != "Wait" )
			{
				UpdateDraw();
			}
		}
	}
	
	/// <summary>
	/// 初期化処理
	/// </summary>
	public override void DoInitTask()
	{
		// Start in sync with the current value so a battle does not open with a slide-in.
		LocalNextExp = BattleParamObject.Exp;
		State.SetState( "Wait" );
	}
	
	/// <summary>
	/// 表示登録
	/// </summary>
	public void ExpEntry()
	{
		BattleManager.GetBattleManager.BattleTaskManager.AddTask( this );
	}
	
	/// <summary>
	/// 次に表示する数値
	/// </summary>
	/// <value>
	/// 次に表示する数値 <see cref="System.Int32"/>
	/// </value>
	private  int LocalNextExp
	{
		get; set;
	}
	
	/// <summary>
	/// 次の状態に移行するまでのフレーム数
	/// </summary>
	/// <value>
	/// 次の状態に移行するまでのフレーム数 <see cref="System.Single"/>
	/// </value>
	private float WaitFrame
	{
		get; set;
	}

	/// <summary>
	/// 各桁の数字
	/// </summary>
	/// <value>
	/// 各桁の数字 <see cref="System.Int32[]"/>
	/// </value>
	private  int[] NumberArray
	{
		get; set;
	}

	/// <summary>
	/// 表示桁数
	/// </summary>
	/// <value>
	/// 表示桁数 <see cref="System.Int32"/>
	/// </value>
	private  int Figure
	{
		get; set;
	}
	
	/// <summary>
	/// 数字表示用
	/// </summary>
	/// <value>
	/// 数字表示用スプライトのリスト <see cref="AnimSprite[]"/>
	/// </value>
	private AnimSprite[] NumberList
	{
		get; set;
	}
	
	/// <summary>
	/// ベース用表示用スプライト
	/// </summary>
	/// <value>
	/// ベース表示用スプライト <see cref="AnimSprite"/>
	/// </value>
	private AnimSprite BaseSprite
	{
		get; set;
	}

	/// <summary>
	/// 基準座標
	/// </summary>
	/// <value>
	/// 基準座標 <see cref="System.Single"/>
	/// </value>
	private float OffsetX
	{
		get; set;
	}
	
	/// <summary>
	/// 動きの基準座標
	/// </summary>
	/// <value>
	/// 動きの基準座標 <see cref="System.Single"/>
	/// </value>
	private float OffsetBaseX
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
}
