using System;
using UnityEngine;

//==============================================================================
/**
 * 汎用処理集
 *
 */
//==============================================================================
public class Utility
{
	/// <summary>
	/// This is linear interpolation from inPrev toward inTarget, with inLeap clamped to 0..1. For
	/// target 10, prev 0 and leap 0.25 the result is 2.5. A leap of 2 clamps to 1 and returns 10,
	/// and a negative leap returns inPrev.
	/// </summary>
	public static float Smooth( float inTarget , float inPrev , float inLeap )
	{
		float change = inTarget - inPrev;
		
		inLeap = Mathf.Clamp01( inLeap );
		change *= inLeap;
		change += inPrev;
		
		return	change;
	}
	
	/// <summary>
	/// Where segment Src crosses segment Dst; false when they do not cross or run parallel.
	/// </summary>
	public static bool GetCrossLinePoint( Vector2 inSrcLineStart , Vector2 inSrcLineEnd , Vector2 inDstLineStart , Vector2 inDstLineEnd , out Vector2 outCrossPoint )
	{
		outCrossPoint = Vector2.zero;
		Vector2 src = inSrcLineEnd - inSrcLineStart;
		Vector2 dst = inDstLineEnd - inDstLineStart;
		float cross = src.x * dst.y - src.y * dst.x;
		if ( cross == 0f )
		{
			return false;
		}
		Vector2 diff = inDstLineStart - inSrcLineStart;
		float s = ( diff.x * dst.y - diff.y * dst.x ) / cross;
		float t = ( diff.x * src.y - diff.y * src.x ) / cross;
		if ( s < 0f || s > 1f || t < 0f || t > 1f )
		{
			return false;
		}
		outCrossPoint = inSrcLineStart + src * s;
		return true;
	}

	/**
		線分クロス判定
		
		SrcVector		判定する側の線分
		DstVector		判定される側の線分
	*/
	public static bool IsCrossLine( Vector2 inSrcLineStart , Vector2 inSrcLineEnd , Vector2 inDstLineStart , Vector2 inDstLineEnd )
	{
		/*
			もし、 max(x1, x2) < min(x3, x4) =>（false）
			もし、 min(x1, x2) > max(x3, x4) =>（false）
			もし、 max(y1, y2) < min(y3, y4) =>（false）
			もし、 min(y1, y2) > max(y3, y4) =>（false）
		*/
		
		if ( Mathf.Max( inSrcLineStart.x , inDstLineStart.x ) < Mathf.Min( inDstLineStart.x , inDstLineEnd.x ) )
		{
			return	false;
		}
		
		if ( Mathf.Min( inSrcLineStart.x , inDstLineStart.x ) > Mathf.Max( inDstLineStart.x , inDstLineEnd.x ) )
		{
			return	false;
		}
		
		if ( Mathf.Max( inSrcLineStart.y , inDstLineStart.y ) < Mathf.Min( inDstLineStart.y , inDstLineEnd.y ) )
		{
			return	false;
		}
		
		if ( Mathf.Min( inSrcLineStart.y , inDstLineStart.y ) > Mathf.Max( inDstLineStart.y , inDstLineEnd.y ) )
		{
			return	false;
		}
		
		/*
			CROSSポイント
			SrcVector(x1, y1) (x2, y2) (p.x , p.y)
			([TestVector(x3, y3) (x4, y4) (p.x , p.y)][Vector(x1, y1) (x2, y2) (p.x , p.y)])
			 * ([Vector(x3, y3) (x4, y4) (p.x , p.y)][Vector(x1, y1) (x2, y2) (p.x , p.y)]) < 0
		*/
		
		float	z = ( inSrcLineEnd.x - inSrcLineStart.x ) * ( inDstLineEnd.y - inDstLineStart.y ) - ( inSrcLineEnd.y - inSrcLineStart.y ) * ( inDstLineEnd.x - inDstLineStart.x );
		
		// A zero cross product means the directions are parallel, and collinear overlapping
		// segments count as not crossing. The zero test is exact, so nearly parallel float input
		// falls through to the ratio tests.
		if ( z == 0 )
		{
			//線分が並列であった
			return	false;
		}
		
		float	z1	= ( inSrcLineStart.y - inDstLineStart.y ) * ( inDstLineEnd.x - inDstLineStart.x ) - ( inSrcLineStart.x - inDstLineStart.x ) * ( inDstLineEnd.y - inDstLineStart.y );
		
		float	z2	= ( inSrcLineStart.y - inDstLineStart.y ) * ( inSrcLineEnd.x - inSrcLineStart.x ) - ( inSrcLineStart.x - inDstLineStart.x ) * ( inSrcLineEnd.y - inSrcLineStart.y );
		
		// z1/z and z2/z are the positions along each segment as fractions from 0 to 1. The
		// sign-split ranges test that fraction without dividing. The bounds are inclusive, so
		// touching at an endpoint counts as a cross.
		if ( ( ( z > 0 && 0 <= z1 && z1 <= z ) || ( z < 0 && z <= z1 && z1 <= 0 ) ) &&
		     ( ( z > 0 && 0 <= z2 && z2 <= z ) || ( z < 0 && z <= z2 && z2 <= 0 ) ) && true )
		{
			//交差
			return	true;
		}
		
		return	false;
	}
	
	/**
		外積
		
		注意点
		ベクトル　Ａ ( 始点 , 終点 )
		ベクトル　Ｂ ( 始点 , 終点 )
		
		b1	=	( By - Ay ) * ( Cx - Bx ) - ( Bx - Ax ) * ( Cy - By )
		b2	=	( By - Ay ) * ( Dx - Ax ) - ( Bx - Ax ) * ( Dy - Ay )
		b3	=	( Dy - Cy ) * ( Ax - Cx ) - ( Dx - Cx ) * ( Ay - Cy )
		b4	=	( Dy - Cy ) * ( Bx - Cx ) - ( Dx - Cx ) * ( By - Cy )
		
		以下の条件を満たしている時だけ交差しています
		( ( 0 < b1 && b1 < b2 ) || ( 0 > b1 && b2 < b1 < 0 ) ) && ( ( 0 < b3 && b3 < b4 ) || ( 0 > b3 && b4 < b3 < 0 ) )
		
		内積
		外積は交差判定以外でも使えます
		
		ベクトルＡ , 符号反転
		ret.x = A.y
		ret.y = -A.x
		
		とした際の [ベクトルＡ][ベクトルＢ]が正の時はベクトルＢがベクトルＡに対して右回りです
		[ベクトルＡ][ベクトルＢ]が負の場合は反時計回りで0 はベクトル同士が平行です
	*/
	public static float Vector2ClossProduct( Vector2 inSrcVector , Vector2 inDstVector )
	{
		// For inSrcVector (1,0) and inDstVector (0,1) the result is 1, and swapping the arguments
		// gives -1.
		return	inSrcVector.x * inDstVector.y - inSrcVector.y * inDstVector.x;
	}
	
	//Vector2を回す
	public static Vector2 Vector2AddRotate( Vector2 inVector , float inAddDeg )
	{
		Vector2 getVector	= inVector;
		float	cos			= Mathf.Cos( inAddDeg * Mathf.Deg2Rad );
		float	sin			= Mathf.Sin( inAddDeg * Mathf.Deg2Rad );
		
		getVector.x = inVector.x * cos - inVector.y * sin;
		getVector.y = inVector.x * sin + inVector.y * cos;
		
		return	getVector;
	}
	
	/// <summary>
	/// The rotation is about the z axis only. z is carried over unchanged from inVector.
	/// </summary>
	public static Vector3 Vector3AddRotate( Vector3 inVector , float inAddDeg )
	{
		Vector3 getVector	= inVector;
		float	cos			= Mathf.Cos( inAddDeg * Mathf.Deg2Rad );
		float	sin			= Mathf.Sin( inAddDeg * Mathf.Deg2Rad );
		
		getVector.x = inVector.x * cos - inVector.y * sin;
		getVector.y = inVector.x * sin + inVector.y * cos;
		
		return getVector;
	}
	
	
	/**
	 *      UIカメラのレイヤーに自動設定するシーンか
	 *      @param      levelName       データ名
	 *      @returns    true    UIレイヤーシーン
	 *                  false   非UIレイヤーシーン
	 */
	public static bool IsLoadLevelUiCameraMode( string inLoadLevel )
	{
		// The names must match scene names exactly, including case. Any scene not listed gets the
		// Default camera mode.
		switch ( inLoadLevel )
		{
		case "Event":
		case "SPUIDebug":
		case "UI":
		case "UI_Badge":
		case "UI_Chapter":
		case "UI_Commu":
		case "UI_Depart":
		case "UI_FriendList":
		case "UI_MbsRank":
		case "UI_NRep":
		case "UI_PDLC":
		case "UI_Record":
		case "UI_Shop":
		case "UI_Title":
		case "UI_Top":
		case "TutorialScene":
		case "EndPicture":
		case "BattleResult":
		case "DebugBattleResult":
		case "DebugResult":
		case "Bay":
		case "PreStart":
			return true;
		}
		return false;
	}
	
	/**
	 *      カメラモードの切り替えをするか
	 */
	private static void CheckCameraMode(string inLoadLevel)
	{
		//		ポインタチェック
		if ( null == CalcCamera.GetCalcCamera )
		{
			// With no CalcCamera present, the camera mode is left as it is and the load still
			// proceeds.
			return ;
		}
		
		//		レベルに併せてカメラ表示レイヤーの切り替え
		if( IsLoadLevelUiCameraMode(inLoadLevel) )
		{
			CalcCamera.GetCalcCamera.SetCalcCameraMode( CalcCamera.eCalcCameraMode.UI ) ;
		}
		else
		{
			CalcCamera.GetCalcCamera.SetCalcCameraMode( CalcCamera.eCalcCameraMode.Default ) ;
		}
	}
	
	/**
	 *      シーン遷移を行う
	 */
	public static void ChangeLoadLevel( string inLoadLevel )
	{
		//		カメラモードの切り替えチェック
		CheckCameraMode(inLoadLevel);
		//		シーン遷移処理
		Application.LoadLevel(inLoadLevel);
	}
	/**
	 *      シーン遷移を行う(加算)
	 */
	public static void ChangeLoadLevelAdditive( string inLoadLevel )
	{
		//		カメラモードの切り替えチェック
		CheckCameraMode(inLoadLevel);
		//		シーン遷移処理
		Application.LoadLevelAdditive(inLoadLevel);
	}
	
	public static System.String DropSurrogatePairCodes( System.String targetString )
	{
		// Encoding.Unicode is UTF-16 little-endian, so every code unit is 2 bytes and the high
		// byte sits at the odd index. A high byte from 0xD8 to 0xDF marks a unit in the surrogate
		// range D800 to DFFF. Both halves of a pair are dropped; for example, U+1F600 is stored as
		// D83D DE00 and vanishes entirely. An empty string returns empty.
		byte[] AfterConv = System.Text.Encoding.Unicode.GetBytes( targetString );
		byte[] workString = new byte[ AfterConv.Length ];
		int work_cnt = 0;
		
		for ( int check_cnt = 0 ; check_cnt < AfterConv.Length ; check_cnt += 2 )
		{
			
			if ( ( AfterConv[ check_cnt + 1 ] >= 0xD8 ) && ( AfterConv[ check_cnt + 1 ] < 0xE0 ) )
			{
				continue ;
			}
			workString[ work_cnt ] = AfterConv[ check_cnt ];
			workString[ work_cnt + 1] = AfterConv[ check_cnt + 1];
			work_cnt+=2;
		}
		
		byte[] struct_workString = new byte[ work_cnt ];
		System.Array.Copy( workString , struct_workString , work_cnt );
		
		return System.Text.Encoding.Unicode.GetString( struct_workString );
	}
}
