/*
 * Shows a slot sprite near the (xMin, yMax) corner of the UI camera's draw rect and reports
 * whether current touches fall within a fixed radius of that corner. The constructor builds the
 * sprite and stores the corner in CheckPosition. IsCheckTouchPosition tests one touch,
 * IsCheckScope scans all touches, and UpdateSlotUI switches between the two animations each frame
 * from that result. The static IsBadgeSlotScope reaches the instance held by BattleManager, so
 * other code can hit-test without holding a reference.
 */
using UnityEngine;

/// <summary>
/// バトル共通　バッジスロットUI.
/// </summary>
public class BadgeSlotUI
{
	/// <summary>
	/// Added to xMin and yMax, so the sprite sits 36 screen units in from the corner on each axis.
	/// </summary>
	private static float cSlotXOffset = 36.0f;
	private static float cSlotYOffset = -36.0f;

	/// <summary>
	/// Hit radius around CheckPosition; it is compared squared, so 72 gives a threshold of 5184.
	/// </summary>
	private static float cSlotLength = 72.0f;

	/// <summary>
	/// アニメーションID.
	/// </summary>
	enum eAnimID
	{
		NormalSub = 140,
		TouchSub = 141,
	}

	private UICamera UICameraObject
	{
		get;
		set;
	}

	private AnimSprite SlotUISprite
	{
		get;
		set;
	}

	private Vector2 CheckPosition
	{
		get;
		set;
	}


	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public BadgeSlotUI()
	{
		SpritePrefab SpriteData = BattleManager.GetBattleManager.BattlePrefab;

		SpritePrefab.PrefabInfo PreinstalledSpriteData
			= SpriteData.FindSpritePrefab("Touch");

		UICameraObject = UICamera.GetUICamera();

		Camera cam = UICameraObject.GetComponent("Camera") as Camera;
		// The sprite comes from the "Touch" entry of the battle prefab, is bound to the UI camera
		// and UI layer, and starts on the NormalSub animation.
		SlotUISprite = new AnimSprite(PreinstalledSpriteData.CreateSprite(Vector3.zero));
		SlotUISprite.Sprite.SetCamera(cam);

		SlotUISprite.Sprite.gameObject.layer = LayerMask.NameToLayer("UI");
		SlotUISprite.Priority = 40.0f;
		SlotUISprite.PlayAnimation((int)eAnimID.NormalSub);

		Rect DrawScreenRect = UICameraObject.GetDrawScreenRect();

		Vector2 AnchorScreenPosition = Vector2.zero;
		AnchorScreenPosition.x = DrawScreenRect.xMin + cSlotXOffset;
		AnchorScreenPosition.y = DrawScreenRect.yMax + cSlotYOffset;

		// Priority is passed as the depth for the screen-to-world conversion, so it must be set
		// before this line.
		SlotUISprite.Position = CalcCamera.ScreenToGlobal(AnchorScreenPosition, SlotUISprite.Priority);

		// The hit centre is the bare corner, not the sprite's offset position, so the test circle
		// is centred 36 units away from the sprite on each axis.
		CheckPosition = new Vector2(DrawScreenRect.xMin, DrawScreenRect.yMax);
	}

	/// <summary>
	/// テクスチャ開放.
	/// </summary>
	public void ReleaseTexture()
	{
		SlotUISprite.DeleteSprite();
		// After this SlotUISprite is null, and every other instance method dereferences it, so
		// nothing else may be called on the instance afterwards.
		SlotUISprite = null;
	}

    /// <summary>
    /// スペシャルを非表示にする.
    /// </summary>
    /// <param name="inIsSpecial">パズルスペシャルならtrue</param>
    public void SetSpecial( bool inIsSpecial )
    {
        bool isShow = ! inIsSpecial;
        SlotUISprite.SetShow( isShow );
    }

	/// <summary>
	/// 有効なタッチ範囲をチェックする.
	/// </summary>
	/// <param name="inTouch">タッチオブジェクト.</param>
	/// <returns>範囲内にいる場合はtrueを返す.</returns>
	public bool IsCheckTouchPosition( Touch inTouch )
	{

		// 有効なタッチ範囲内にいるかをチェック.
		bool IsInTouchScope = false;
		// Ended and Canceled touches fall to default and return false, so a finger lifting inside
		// the slot does not count.
		switch ( inTouch.phase )
		{
			case TouchPhase.Began:
			case TouchPhase.Moved:
			case TouchPhase.Stationary:
        {
			Vector2 TouchPosition = UICameraObject.TouchToScreen(inTouch.position);
			Vector2 ScopeVector = CheckPosition - TouchPosition;
			// Example: a touch 50 units right and 50 below the corner gives 2500 + 2500 = 5000,
			// which is within 5184; 60 and 60 gives 7200 and is outside.
			if ( ScopeVector.sqrMagnitude <= ( cSlotLength * cSlotLength ) )
			{
				IsInTouchScope = true;
			}
		}
			break;
		default:
			break;
		}

		return IsInTouchScope;
	}

	/// <summary>
	/// スロット範囲内にタッチしているかを調べます.
	/// </summary>
	/// <returns>範囲内にいる場合はtrueを返す.</returns>
	public bool IsCheckScope()
	{
		bool IsInTouchScope = false;

		// タッチ情報を取得.
		if ( Input.touchCount > 0 )
		{
			for ( int i = 0; i < Input.touchCount; ++i )
			{
				// Stops at the first touch inside the radius; with no touches at all the result
				// stays false.
				IsInTouchScope = IsCheckTouchPosition( Input.GetTouch( i ) );
				if ( IsInTouchScope == true )
				{
					break;
				}
			}
		}
		else
		{
            // この処理無くても問題無い.
            // Mouseはタッチだけから取得を
            // MouseButtonはdeltaTimeからしないと
            // 取得出来ない為.
		}

		return IsInTouchScope;
	}
	
	/// <summary>
	/// UI更新.
	/// </summary>
	/// <returns>アニメーションが完了したらTrue</returns>
	public bool UpdateSlotUI()
	{
		bool IsInTouchScope = IsCheckScope();
		if ( IsInTouchScope == true )
		{
			SlotUISprite.PlayAnimation( (int)eAnimID.TouchSub );
		}
		else
		{
			SlotUISprite.PlayAnimation( (int)eAnimID.NormalSub );
		}

		// Returns the opposite of the touch test: true while nothing touches the slot, false while
		// it is held.
		return (IsInTouchScope == false);
	}
	
	/// <summary>
	/// バッジスロットの範囲内にタッチしているかを調べます(static)
	/// </summary>
	/// <param name="inTouch">チェック用のタッチ情報</param>
	/// <returns></returns>
	static public bool IsBadgeSlotScope( Touch inTouch )
	{
		// BattleManager からバッジの範囲内にいるかチェック
		BattleManager BattleManagerObject = BattleManager.GetBattleManager;
		
		// スロットUIを取得.
		BadgeSlotUI SlotUI = BattleManagerObject.SlotUI;
		// Returns false when BattleManager holds no slot UI, so callers can use this before the
		// slot exists.
		if ( SlotUI == null )
		{
			return false;
		}

		return SlotUI.IsCheckTouchPosition( inTouch );
	}
}
