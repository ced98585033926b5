/*
 * Handles a psychic booted from four stacked badges. The boot check captures the four badges,
 * DoInitTask hands the work to the first idle one of six pooled IrregularNoteChildTask bullets,
 * and the task itself removes on its first update. Children read QuadrupleBadgeList for their
 * route, so that list is state shared between the two classes. IrregularNoteBadgeMove separately
 * drifts the parent badge on screen. Touching near the badge pushes it away and speeds it up, the
 * speed decays back to the default, and nearby badges and screen edges can change its direction.
 */
using UnityEngine;

/*--ファイル概要---------------------------------------

イレギュラーノートサイキック

-----------------------------------------------------*/
/// <summary>
/// イレギュラーノートサイキック
/// </summary>
public class PsychicsIrregularNote : PsychicsBase
{
	public const int cQuadrupleNum = 4;
	/// <summary>
	/// Six children can run at once; a boot that finds all six busy starts none.
	/// </summary>
	private const int cChildTaskNum = 6;
	private const float cDefaultSpeed = 36.0f;
	/// <summary>
	/// Speeds are in units per second: default 36, cap 1800, +18 per touched frame, and a decay of
	/// 72 per second. One touch from 36 gives 54, which falls back to 36 in 0.25 s.
	/// </summary>
	private const float cMaxSpeed = cDefaultSpeed * 50.0f;
	private const float cAddSpeed = cDefaultSpeed / 2.0f;
	private const float cSubSpeed = cDefaultSpeed * 2.0f;
	/// <summary>
	/// Touch radius; it is squared before being compared against sqrMagnitude.
	/// </summary>
	private const float cTouchCheckLength = 45.0f;

	/// <summary>
	/// 生成＆タスク稼働
	/// </summary>
	/// <param name="inParentBadge">親バッジハンドル</param>
	public PsychicsIrregularNote( BattleBadge inParentBadge ) : base( "PsychicsIrregularNote", inParentBadge )
	{
		// スプライトのプリロード
		SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo prefabInfo = prefab.AddSpritePrefab( "IrregularNote", "Player/psychics/BtlPsy_BadgeFormation" );
		// バッジスプライト生成
		ParentBadge.CreateBadgeSprite( prefabInfo );

		// 初期設定
		UICameraObject = UICamera.GetUICamera();
		float randomRad = Random.Range( 0.0f, Mathf.PI * 2.0f );
		// Random unit direction for the drift; randomRad = pi/2 gives (0, 1).
		BadgeVector = new Vector2( Mathf.Cos( randomRad ), Mathf.Sin( randomRad ) );
		BadgeSpeed = cDefaultSpeed;
		QuadrupleBadgeList = new BattleBadge[cQuadrupleNum];
		ChildTaskList = new IrregularNoteChildTask[cChildTaskNum];
		for( int i = 0; i < cChildTaskNum; i++ )
		{
			// Every child shares the same prefab and reads QuadrupleBadgeList from this instance.
			ChildTaskList[i] = new IrregularNoteChildTask( this, prefabInfo );
		}
	}

	/// <summary>
	/// バッジ移動ベクトル
	/// </summary>
	private Vector2 BadgeVector
	{
		get; set;
	}

	/// <summary>
	/// バッジ速度
	/// </summary>
	private float BadgeSpeed
	{
		get; set;
	}

	/// <summary>
	/// UIカメラオブジェクト
	/// </summary>
	private UICamera UICameraObject
	{
		get; set;
	}

	/// <summary>
	/// 4枚重ね同時起動バッジリスト
	/// </summary>
	public BattleBadge[] QuadrupleBadgeList
	{
		get; set;
	}

	/// <summary>
	/// 子発生バッジ配列
	/// </summary>
	private IrregularNoteChildTask[] ChildTaskList
	{
		get; set;
	}

	/// <summary>
	/// テクスチャ開放
	/// </summary>
	public override void ReleaseTexture()
	{
		foreach( IrregularNoteChildTask childTask in ChildTaskList )
		{
			childTask.ReleaseTexture();
		}

		// リストのクリア
		ChildTaskList = null;
		QuadrupleBadgeList = null;
	}

	/// <summary>
	/// タスク初期化
	/// </summary>
	public override void DoInitTask()
	{
		// 初期設定
		foreach( IrregularNoteChildTask childTask in ChildTaskList )
		{
			// Starts the first idle child from the parent badge, then hands it to the task
			// manager; ProcessStart runs first, so the child is set up before it is scheduled.
			if( childTask.IsProcessIdle == false )
			{
				continue;
			}

			childTask.ProcessStart( ParentBadge );
			BattleManagerObject.PsychicsTaskManager.AddTask( childTask );
			return;
		}
	}

	/// <summary>
	/// タスク処理
	/// </summary>
	public override void UpdateTask()
	{
		// This task only launches a child, then removes itself on its first update.
		RemoveTask();
	}

	/// <summary>
	/// タスク終了処理
	/// </summary>
	public override void DoFinishTask()
	{
	}

	/// <summary>
	/// サイキック起動チェック
	/// </summary>
	/// <param name="inIsBoot">起動フラグ</param>
	/// <returns>起動の場合はtrue</returns>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// パネル押さないと起動不可
		if( ParentBadge.IsCheckTouch() == false )
		{
			return false;
		}

		// 4枚重ね起動箇所
		if( QuadrupleBootCheck( inIsBoot ) == false )
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 4枚重ね起動チェック
	/// </summary>
	/// <param name="inIsBoot">起動フラグ</param>
	/// <returns>同時に起動可能なら</returns>
	private bool QuadrupleBootCheck( bool inIsBoot )
	{
		BattleBadge[] pairBadgeList;
		// Needs four stacked badges; each must be in EXEC status and, if it has a gauge type, have
		// UseNow above 0.
		if( ParentBadge.IsCheckPairBadge( cQuadrupleNum, out pairBadgeList ) == false )
		{
			return false;
		}

		// ゲージの有無にかかわらず、消費ゲージがあるなら1つ1つのゲージ量もチェック
		foreach( BattleBadge badge in pairBadgeList )
		{
			if( badge.Param.GaugeType != BadgeParam.eBadgeGaugeType.NONE && badge.UseNow <= 0.0f )
			{
				return false;
			}

			if( badge.Status != BattleBadge.eBadgeState.EXEC )
			{
				return false;
			}
		}

		// 左リストの設定
		if( inIsBoot == true )
		{
			// Only a real boot fills the list, which children use to find their start index and
			// the badge positions.
			for( int i = 0; i < cQuadrupleNum; i++ )
			{
				QuadrupleBadgeList[i] = pairBadgeList[i];
			}
		}

		return true;
	}

	/// <summary>
	/// イレギュラーノートバッジ移動
	/// </summary>
	public void IrregularNoteBadgeMove()
	{
		// 移動関連の計算（ベクトルを生成して座標に加算）
		if( BattleManagerObject.IsCommonTouch == true )
		{
			// The offset runs from the touch to the badge, so its direction pushes the badge away
			// from the touch point; a touch exactly on BasePosition gives a zero vector.
			Vector2 distance = ParentBadge.BasePosition - BattleManagerObject.CommonTouchPosition;
			if( distance.sqrMagnitude < cTouchCheckLength * cTouchCheckLength )
			{
				BadgeVector = distance.normalized;

				// タッチによる加速
				BadgeSpeed += cAddSpeed;
				if( BadgeSpeed > cMaxSpeed )
				{
					BadgeSpeed = cMaxSpeed;
				}
			}
		}
		// BasePosition is in screen space; BadgePosition, set at the end, is its world position.
		ParentBadge.BasePosition += BadgeVector * BadgeSpeed * Time.deltaTime;

		// 音速超えたらもとに減速させてく
		BadgeSpeed -= cSubSpeed * Time.deltaTime;
		if( BadgeSpeed < cDefaultSpeed )
		{
			BadgeSpeed = cDefaultSpeed;
		}

		// 他のバッジが周辺にあったら回避
		Vector2 limitPosition = ParentBadge.BasePosition;
		Vector2 preBadgeVector = BadgeVector;
		foreach( BattleBadge badge in BattleManagerObject.BadgeList )
		{
			if( badge == ParentBadge )
			{
				continue;
			}

			Vector2 distance = limitPosition - badge.BasePosition;
			if( distance.sqrMagnitude > 48.0f * 48.0f )
			{
				continue;
			}

			// The last badge within 48 units, in BadgeList order, sets the new direction, pointing
			// away from it.
			preBadgeVector = distance.normalized;
		}

		// 画面外判定
		// バッジ半分くらいで反射するようにする
		Rect drawScreenRect = UICameraObject.GetDrawScreenRect();
		// Each of the four edge tests compares against a 24-unit margin and negates its component
		// on its own.
		if( drawScreenRect.xMin < limitPosition.x - 24.0f )
		{
			preBadgeVector.x = -preBadgeVector.x;
		}
		if( drawScreenRect.xMax > limitPosition.x + 24.0f )
		{
			preBadgeVector.x = -preBadgeVector.x;
		}
		if( drawScreenRect.yMin < limitPosition.y - 24.0f )
		{
			preBadgeVector.y = -preBadgeVector.y;
		}
		if( drawScreenRect.yMax > limitPosition.y + 24.0f )
		{
			preBadgeVector.y = -preBadgeVector.y;
		}
		BadgeVector = preBadgeVector;

		// 画面に変換して位置更新
		ParentBadge.BadgePosition = CalcCamera.ScreenToGlobal( limitPosition );
	}
}
