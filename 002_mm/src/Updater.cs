using UnityEngine;
/// <summary>
/// 更新管理インターフェース
/// </summary>
public interface Updater {

	/// <summary>
	/// 更新管理対象が準備ができているかどうか
	/// <returns>true:動作できる状態</returns>
	/// </summary>
	bool IsReady();

	/// <summary>
	/// 更新管理対象を動作させる
	/// <returns>true:対象destroy済</returns>
	/// </summary>
	bool UpDate();

	/// <summary>
	/// 自滅
	/// </summary>
	void Destroy();
}
