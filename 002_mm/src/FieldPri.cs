/*
 * Gathers the depth priorities used when placing field sprites, passed for example as the depth
 * argument of FieldToWorldPos, and maps a field Y coordinate to a depth inside the current area's
 * frame. Setup_Pri loads that frame for the current map, so it has to run after a map change
 * before GetPriority gives area-specific results; until then the frame is (0,0,1,1).
 */
using UnityEngine;

public class FieldPri
{
	//-----------------------------------------------------
	//プライオリティ定義

	public const float PRI_CAMERA			= -100;
	public const float PRI_BADGE			= -90;


	public const float PRI_UI				= -90;
	public const float PRI_UI_BASE			= -89;
	public const float PRI_UI_MAPNAME 		= -90;
	public const float PRI_DETAIL 			= -90;

	public const float PRI_LOCATITLE 		= -89;
	public const float PRI_LOCATITLE_TEXT 	= -90;
	public const float PRI_CHAIN			= -89;

	public const float PRI_CURSOR			= -88;
	public const float PRI_MARKER			= -87;

	//見える壁はプレイヤーの足元に入れなくてはならない
	public const float PRI_NSYMBOL			= -85;			//ノート
	
	public const float PRI_NSYMBOL_EFFECT	= -84;			//ノートライト

	public const float PRI_FUKIDASI_ADD		= -70;			//ノートの気泡

	public const float PRI_FUKIDASI_FRONT	= -81;			//フキダシ
	public const float PRI_SCAN_SCAN		= -25;			//推理
	public const float PRI_SCAN_NEKU		= -47;			//推理ネクロ追加
	public const float PRI_CIRCLE			= -45;			//サークル

	public const float PRI_MANPU_ADD		= -20;			//マンションの輪郭線の周り絵の事
	public const float PRI_MANPU_ADD_WE005	= -45;			//マンション内鬼火マンプ
	public const float PRI_WE005_LIGHT		= -40;			//鬼火ライト

	public const float PRI_MAP_FRONT_FRONT	= -20;			//輪郭線上(プレイヤーより手前)
	public const float PRI_MAP_FRONT_BACK	= -10;			//輪郭線上(プレイヤーより奥)

	
	/// <summary>
	/// This is a fractional value so that it sorts between the neighbouring integer layers.
	/// </summary>
	public const float PRI_NSYMBOL_DOOR		= -3.9f;		//見える壁上

	public const float PRI_CHR_FRONT		= -10;			//歩行者が同じ道にいるとき(手前)
	public const float PRI_CHR_BACK			= 0;			//畦道歩行者(奥)


	public const float PRI_WALL_ADD			= 0.1f;			//見える壁上(背景上)
	public const float PRI_KIRAKIRA_ADD		= -46;			//きらきら

	public const float PRI_MAP_BACK_FRONT	= 0;			//背景輪郭線上(プレイヤーより手前)
	public const float PRI_MAP_BACK_BACK	= 10;			//背景輪郭線上(プレイヤーより奥)

	public const float PRI_SCAN_SYMBOL		= 0;			//推理シンボル類は全部ここ
	public const float PRI_SCAN_FLARE		= 1;			//推理シンボル上のエフェクト1
	public const float PRI_SCAN_FLARE2		= 1.2f;			//推理シンボル上のエフェクト2
	public const float PRI_SCAN_BACK		= 2;			//推理シンボルより後ろ

	public const float PRI_BACK				= 100;			//背景


	private static Rect mFrame = new Rect(0,0,1,1);

	//-------------------------------
	//エリア#で取得したフレームを使用する
	public static void Setup_Pri()
	{
		// The frame is looked up by the map number converted from the current FldMap index.
		mFrame = FieldDef.GetPriFrame((int)FieldMap.IdxToNo((FieldMap.eIdx)Global.GetFieldParam().FldMap));
	}

	//----------------------------
	//フィールドPlay座標からプライオリティを算出する
	public static float GetPriority(float inY)
	{
		// Y is clamped into the frame, so positions above or below it get the edge values.
		float py = inY - mFrame.y;

		if(py < 0)
		{
			py = 0;
		}
		else if(py > mFrame.height)
		{
			py = mFrame.height;
		}

		// The result runs from -10 at the frame top to 0 at the bottom: with frame y 100 and
		// height 400, inY 300 gives py 200, then 0.5, then 5, and the method returns -5.
		py = 1.0f - (py / mFrame.height);
		py *= 10;
		return (0 - py);
	}
}
