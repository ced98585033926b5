/*=================================================================*

	ゲーム転換時に通知を行うリスナーインターフェース

 *=================================================================*/
public interface SPCardGamelistener
{
	/// <summary>
	/// GameStart and GameEnd mark the two transitions; addHitCount passes an int hit count to the
	/// listener.
	/// </summary>
	void GameStart();
	void GameEnd();
	void addHitCount(int hitcount);
}
