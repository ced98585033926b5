/*
 * Gathers constant tuning values for map objects: two trains, two cars, and eight river pieces.
 * Each train has a left-route and a right-route set of start and end positions, scales, speed, and
 * start and loop waits. Each car has start and end positions, a random wait range and a move time.
 * The river data is six parallel public static arrays (priority, size, position, four-point vertex
 * set, UV scroll speed and UV size) with eight entries each. The same index in every array refers
 * to the same river piece. Unlike the consts, these arrays are ordinary fields, so their elements
 * can be written at run time.
 */
using UnityEngine;


public class FieldMapObjParam {
	//	電車ＥＡ００１制御パラメータ
	public	const	float	TRAIN_EA001_PRI = 6.5f;						// 優先度
	public	const	int		TRAIN_EA001_PRI_FLAG = -1;					// 優先度固定フラグ
	public	const	float	TRAIN_EA001_WIDTH = 340f;					// 横幅（ｙ軸反転や配置物が続くオブジェクトの判定に使用）
	public	const	int		TRAIN_EA001_ANMIDX = 8;						// アニメーションインデックス
	/// <summary>
	/// The left route spans 3442.5 in X (from -672.5 to 2770). Over that run Y falls from 345.5 to
	/// 105 and scale grows from 0.045 to 4.305, almost a hundredfold.
	/// </summary>
	public	const	float	TRAIN_EA001_START_LEFT_X = -672.5f;			// 開始位置Ｘ（左回り）
	public	const	float	TRAIN_EA001_END_LEFT_X = 2770f;				// 終了位置Ｘ（左回り）
	public	const	float	TRAIN_EA001_START_LEFT_Y = 345.5f;			// 開始位置Ｙ（左回り）
	public	const	float	TRAIN_EA001_END_LEFT_Y = 105f;				// 終了位置Ｙ（左回り）
	public	const	float	TRAIN_EA001_START_LEFT_SCALE = 0.045f;		// 開始スケール（左回り）
	public	const	float	TRAIN_EA001_END_LEFT_SCALE = 4.305f;		// 終了スケール（左回り）
	public	const	float	TRAIN_EA001_LEFT_SPEED = 500f;				// 移動スピード（左回り）
	/// <summary>
	/// The right route spans 2192 in X (from -422 to 1770). Y falls 210.5, from 365.5 to 155, and
	/// scale grows from 0.001 to 3.4.
	/// </summary>
	public	const	float	TRAIN_EA001_START_RIGHT_X = -422f;			// 開始位置Ｘ（右回り）
	public	const	float	TRAIN_EA001_END_RIGHT_X = 1770f;			// 終了位置Ｘ（右回り）
	public	const	float	TRAIN_EA001_START_RIGHT_Y = 365.5f;			// 開始位置Ｙ（右回り）
	public	const	float	TRAIN_EA001_END_RIGHT_Y = 155f;				// 終了位置Ｙ（右回り）
	public	const	float	TRAIN_EA001_START_RIGHT_SCALE = 0.001f;		// 開始スケール（右回り）
	public	const	float	TRAIN_EA001_END_RIGHT_SCALE = 3.4f;			// 終了スケール（右回り）
	public	const	float	TRAIN_EA001_RIGHT_SPEED = 500f;				// 移動スピード（右回り）
	/// <summary>
	/// The left route's first wait equals its loop wait (40), while the right route starts after
	/// 20. The two directions therefore begin 20 apart.
	/// </summary>
	public	const	float	TRAIN_EA001_START_TIME_LEFT = 40f;			// スタート時の待ち時間（左回り）
	public	const	float	TRAIN_EA001_START_TIME_RIGHT = 20f;			// スタート時の待ち時間（右回り）
	public	const	float	TRAIN_EA001_WAIT_TIME_LEFT = 40f;			// ループ時の待ち時間（左回り）
	public	const	float	TRAIN_EA001_WAIT_TIME_RIGHT = 40f;			// ループ時の待ち時間（右回り）

	//	電車ＮＯ０１０制御パラメータ
	public	const	float	TRAIN_NO010_PRI = 8.7f;						// 優先度
	public	const	int		TRAIN_NO010_PRI_FLAG = -1;					// 優先度固定フラグ
	public	const	float	TRAIN_NO010_WIDTH = 65f;					// 横幅（ｙ軸反転や配置物が続くオブジェクトの判定に使用）
	public	const	int		TRAIN_NO010_ANMIDX = 15;					// アニメーションインデックス
	/// <summary>
	/// The left route spans 1375 in X (from -790 to 585) and rises 60 in Y (from 984 to 1044).
	/// </summary>
	public	const	float	TRAIN_NO010_START_LEFT_X = -790f;			// 開始位置Ｘ（左回り）
	public	const	float	TRAIN_NO010_END_LEFT_X = 585f;				// 終了位置Ｘ（左回り）
	public	const	float	TRAIN_NO010_START_LEFT_Y = 984f;			// 開始位置Ｙ（左回り）
	public	const	float	TRAIN_NO010_END_LEFT_Y = 1044f;				// 終了位置Ｙ（左回り）
	/// <summary>
	/// Start and end scale are the same, so this train keeps a fixed size of 1.5 across its run,
	/// unlike EA001.
	/// </summary>
	public	const	float	TRAIN_NO010_START_LEFT_SCALE = 1.5f;		// 開始スケール（左回り）
	public	const	float	TRAIN_NO010_END_LEFT_SCALE = 1.5f;			// 終了スケール（左回り）
	public	const	float	TRAIN_NO010_LEFT_SPEED = 200f;				// 移動スピード（左回り）
	/// <summary>
	/// The right route ends at the same X of 585 but starts 100 further right, giving a span of
	/// 1275. It also sits 10 higher in Y at both ends.
	/// </summary>
	public	const	float	TRAIN_NO010_START_RIGHT_X = -690f;			// 開始位置Ｘ（右回り）
	public	const	float	TRAIN_NO010_END_RIGHT_X = 585f;				// 終了位置Ｘ（右回り）
	public	const	float	TRAIN_NO010_START_RIGHT_Y = 994f;			// 開始位置Ｙ（右回り）
	public	const	float	TRAIN_NO010_END_RIGHT_Y = 1054f;			// 終了位置Ｙ（右回り）
	public	const	float	TRAIN_NO010_START_RIGHT_SCALE = 1.05f;		// 開始スケール（右回り）
	public	const	float	TRAIN_NO010_END_RIGHT_SCALE = 1.05f;		// 終了スケール（右回り）
	/// <summary>
	/// The right route is faster than the left (280 against 200) and covers 100 less distance.
	/// </summary>
	public	const	float	TRAIN_NO010_RIGHT_SPEED = 280f;				// 移動スピード（右回り）
	/// <summary>
	/// The start waits of 1 and 21 put the two directions 20 apart at first; after that both loop
	/// with a wait of 50.
	/// </summary>
	public	const	float	TRAIN_NO010_START_TIME_LEFT = 1f;			// スタート時の待ち時間（左回り）
	public	const	float	TRAIN_NO010_START_TIME_RIGHT = 21f;			// スタート時の待ち時間（右回り）
	public	const	float	TRAIN_NO010_WAIT_TIME_LEFT = 50f;			// ループ時の待ち時間（左回り）
	public	const	float	TRAIN_NO010_WAIT_TIME_RIGHT = 50f;			// ループ時の待ち時間（右回り）


	//	乗用車ＷＥ００１制御パラメータ
	public	const	float	CAR_WE001_START_X = -648f;					// 開始位置Ｘ
	public	const	float	CAR_WE001_END_X = 3286f;					// 終了位置Ｘ
	public	const	float	CAR_WE001_START_Y = -50f;					// 開始位置Ｙ
	public	const	float	CAR_WE001_END_Y = -300f;					// 終了位置Ｙ
	/// <summary>
	/// The wait before each loop is taken from the range 1 to 3.
	/// </summary>
	public	const	float	CAR_WE001_WAIT_TIME_MIN = 1f;				// ループ時のランダム開始時間（ｍｉｎ）
	public	const	float	CAR_WE001_WAIT_TIME_MAX = 3f;				// ループ時のランダム開始時間（ｍａｘ）
	public	const	float	CAR_WE001_MOVE_TIME = 6f;					// 移動時間


	//	乗用車ＥＡ００２制御パラメータ
	public	const	float	CAR_EA002_START_LEFT_X = -800f;				// 開始位置Ｘ（左回り）
	public	const	float	CAR_EA002_END_LEFT_X = 1600f;				// 終了位置Ｘ（左回り）
	public	const	float	CAR_EA002_START_LEFT_Y = 240f;				// 開始位置Ｙ（左回り）
	public	const	float	CAR_EA002_END_LEFT_Y = 240f;				// 終了位置Ｙ（左回り）
	/// <summary>
	/// Min and max are both 0, so the left route's random wait collapses to no wait.
	/// </summary>
	public	const	float	CAR_EA002_WAIT_TIME_LEFT_MIN = 0f;			// ループ時のランダム開始時間（左回りｍｉｎ）
	public	const	float	CAR_EA002_WAIT_TIME_LEFT_MAX = 0f;			// ループ時のランダム開始時間（左回りｍａｘ）
	public	const	float	CAR_EA002_MOVE_LEFT_TIME = 4f;				// 移動時間（左回り）
	/// <summary>
	/// The right route runs from 1600 back to -1700, a span of 3300 at constant Y 245. It is
	/// covered in 3 against the left route's 4, despite being the longer distance.
	/// </summary>
	public	const	float	CAR_EA002_START_RIGHT_X = 1600f;			// 開始位置Ｘ（右回り）
	public	const	float	CAR_EA002_END_RIGHT_X = -1700f;				// 終了位置Ｘ（右回り）
	public	const	float	CAR_EA002_START_RIGHT_Y = 245f;				// 開始位置Ｙ（右回り）
	public	const	float	CAR_EA002_END_RIGHT_Y = 245f;				// 終了位置Ｙ（右回り）
	/// <summary>
	/// Min and max are both 1, so the right route's wait is always exactly 1.
	/// </summary>
	public	const	float	CAR_EA002_WAIT_TIME_RIGHT_MIN = 1f;			// ループ時のランダム開始時間（右回りｍｉｎ）
	public	const	float	CAR_EA002_WAIT_TIME_RIGHT_MAX = 1f;			// ループ時のランダム開始時間（右回りｍａｘ）
	public	const	float	CAR_EA002_MOVE_RIGHT_TIME = 3f;				// 移動時間（右回り）

	//	川ＲＩＶＥＲ７００の優先度
	public	static	float[]	cRiverPri = {
		-0.8f,
		-0.8f,
		-0.99f,
		-0.8f,
		-0.7f,
		-0.75f,
		-0.6f,
		-0.65f,
	};
	//	川ＲＩＶＥＲ７００のサイズ
	public	static	Vector2[]	cRiverSize = {
		new Vector2( 16.5f , 522f ),		//	ＲＩＶＥＲ７００＿ＤＷＮ＿１の川部分
		new Vector2( 24f , 553.5f ),		//	ＲＩＶＥＲ７００＿ＤＷＮ＿２の川部分
		new Vector2( 66f , 76.5f ),			//	ＲＩＶＥＲ７００＿ＤＷＮ＿３の川部分
		new Vector2( 66f , 903f ),			//	ＲＩＶＥＲ７００＿ＤＷＮ＿４の川部分
		new Vector2( 512f , 512f ),			//	ＲＩＶＥＲ７００＿１の川部分
		new Vector2( 512f , 512f ),			//	ＲＩＶＥＲ７００＿２の川部分
		new Vector2( 512f , 512f ),			//	ＲＩＶＥＲ７００＿３の川部分
		new Vector2( 512f , 512f ),			//	ＲＩＶＥＲ７００＿４の川部分
	};
	//	川ＲＩＶＥＲ７００の座標
	public	static	Vector2[]	cRiverPos = {
		new Vector2( 1224f , 378f ),		//	ＲＩＶＥＲ７００＿ＤＷＮ＿１の川部分
		new Vector2( 1285.5f , 349.5f ),	//	ＲＩＶＥＲ７００＿ＤＷＮ＿２の川部分
		new Vector2( 1579.5f , 178.5f ),	//	ＲＩＶＥＲ７００＿ＤＷＮ＿３の川部分
		new Vector2( 1947f , 0f ),			//	ＲＩＶＥＲ７００＿ＤＷＮ＿４の川部分
		new Vector2( 1279.5f , 0f ),		//	ＲＩＶＥＲ７００＿１の川部分
		new Vector2( 1279.5f , 0f ),		//	ＲＩＶＥＲ７００＿２の川部分
		new Vector2( 1279.5f , 0f ),		//	ＲＩＶＥＲ７００＿３の川部分
		new Vector2( 1279.5f , 0f ),		//	ＲＩＶＥＲ７００＿４の川部分
	};
	//	川ＲＩＶＥＲ７００の頂点設定
	public	static	Vector2[][]	cRiverVertices = {
		//	ＲＩＶＥＲ７００＿ＤＷＮ＿１の川部分
		new Vector2[] {
			new Vector2( 0f , 507f ),
			new Vector2( 0f , 6f ),
			new Vector2( 16.5f , -1.5f ),
			new Vector2( 16.5f , 472.5f ),
		},
		//	ＲＩＶＥＲ７００＿ＤＷＮ＿２の川部分
		new Vector2[] {
			new Vector2( 0f , 538.5f ),
			new Vector2( 0f , 9f ),
			new Vector2( 24f , -1.5f ),
			new Vector2( 24f , 504f ),
		},
		//	ＲＩＶＥＲ７００＿ＤＷＮ＿３の川部分
		new Vector2[] {
			new Vector2( -6f , 82.5f ),
			new Vector2( 0f , 31.5f ),
			new Vector2( 66f , -1.5f ),
			new Vector2( 69f , 57f ),
		},
		//	ＲＩＶＥＲ７００＿ＤＷＮ＿４の川部分
		new Vector2[] {
			new Vector2( 0f , 903f ),
			new Vector2( 0f , 30f ),
			new Vector2( 66f , -4.5f ),
			new Vector2( 66f , 825f )
		},
		//	ＲＩＶＥＲ７００＿１の川部分
		new Vector2[] {
			new Vector2( -210f , 423f ),
			new Vector2( -225f , -75f ),
			new Vector2( 750f , -10.5f ),
			new Vector2( -180f , 453f ),
		},
		//	ＲＩＶＥＲ７００＿２の川部分
		new Vector2[] {
			new Vector2( -210f , 423f ),
			new Vector2( -225f , -75f ),
			new Vector2( 750f , -10.5f ),
			new Vector2( -180f , 453f ),
		},
		//	ＲＩＶＥＲ７００＿３の川部分
		new Vector2[] {
			new Vector2( -210f , 423f ),
			new Vector2( -225f , -75f ),
			new Vector2( 750f , -15f ),
			new Vector2( -180f , 453f ),
		},
		//	ＲＩＶＥＲ７００＿４の川部分
		new Vector2[] {
			new Vector2( -210f , 423f ),
			new Vector2( -225f , -75f ),
			new Vector2( 750f , -10.5f ),
			new Vector2( -180f , 453f ),
		},
	};
	//	川ＲＩＶＥＲ７００のＵＶスクロールスピード
	public	static	float[]	cRiverUVSpeed = {
		0.09f,		//	ＲＩＶＥＲ７００＿ＤＷＮ＿１の川部分
		0.09f,		//	ＲＩＶＥＲ７００＿ＤＷＮ＿２の川部分
		0.01f,		//	ＲＩＶＥＲ７００＿ＤＷＮ＿３の川部分
		0.1f,		//	ＲＩＶＥＲ７００＿ＤＷＮ＿４の川部分
		0.06f,		//	ＲＩＶＥＲ７００＿１の川部分
		0.08f,		//	ＲＩＶＥＲ７００＿２の川部分
		0.09f,		//	ＲＩＶＥＲ７００＿３の川部分
		0.07f,		//	ＲＩＶＥＲ７００＿４の川部分
	};
	//	川ＲＩＶＥＲ７００の実際のＵＶサイズ
	//		（ＵＶサイズ以上のＵＶ値を指定出来るのは、テクスチャが正方形の場合のみなようなので親クラスの方で設定する）
	public	static	Vector2[]	cRiverUV = {
		new Vector2( 15f , 512f ),			//	ＲＩＶＥＲ７００＿ＤＷＮ＿１の川部分
		new Vector2( 15f , 512f ),			//	ＲＩＶＥＲ７００＿ＤＷＮ＿２の川部分
		new Vector2( 114f , 11f ),			//	ＲＩＶＥＲ７００＿ＤＷＮ＿３の川部分
		new Vector2( 48f , 512f ),			//	ＲＩＶＥＲ７００＿ＤＷＮ＿４の川部分
		new Vector2( 512f , 512f ),			//	ＲＩＶＥＲ７００＿１の川部分
		new Vector2( 512f , 512f ),			//	ＲＩＶＥＲ７００＿２の川部分
		new Vector2( 512f , 512f ),			//	ＲＩＶＥＲ７００＿３の川部分
		new Vector2( 512f , 512f ),			//	ＲＩＶＥＲ７００＿４の川部分
	};
}
