using UnityEngine;

/// <summary>
/// Last constructed instance becomes the global one; GetParams is null until CreateMonsterDataTable
/// runs.
/// </summary>
public class MonsterParam {

	// Enemy state bit (Monster.BtlEnm_SetFlag) an enemy holds while its fall is slowed.
	public const uint STAT_GVASLOWER = 0x100;

	// 静的にこのクラスのインスタンスを参照するためのプロパティ
	private static MonsterParam sInstance = null;
	public static MonsterParam GetInstance { get { return sInstance;} }

    private mm.Params mParams;				// mmのパラメータテーブル

	//----- 初期化
    public MonsterParam()
    {
		// Each new instance replaces the previous static reference.
		sInstance = this;
    }

    public mm.Params GetParams
    {
        get { return mParams; }
    }

	//----- モンスターの動作用パラメータテーブルを取得する
    public void CreateMonsterDataTable()
    {
        mParams = new mm.Params();
    }

}
