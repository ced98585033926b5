using UnityEngine;
/// <summary>
/// タッチパネル上のエリアを表現するインターフェイスを記述するクラス
/// </summary>
public interface TouchSeal {

	/// <summary>
	/// スクリーン上の網羅すべき横幅を返す
	/// </summary>
	/// <value>The width of the touch.</value>
	float TouchWidth
	{
		get;
	}

	/// <summary>
	/// スクリーン上の網羅すべき縦幅を返す
	/// </summary>
	/// <value>The height of the touch.</value>
	float TouchHeight
	{
		get;
	}

	/// <summary>
	/// 中心点のスクリーン座標を返す
	/// </summary>
	/// <value>The screen position.</value>
	Vector2 ScreenPosition
	{
		// ScreenPosition is the centre, so the area spans half the width and half the height on
		// each side. For example, a centre of (100, 200) with width 40 and height 20 covers x 80
		// to 120 and y 190 to 210.
		get;
	}

	/// <summary>
	/// 無効化フラグ(処理を実行していないときはtrue)
	/// </summary>
	/// <value><c>true</c> if this instance is invalid; otherwise, <c>false</c>.</value>
	bool IsInvalid
	{
		get;
		set;
	}
}
