/*
 * Turns a sprite animation's current position into a 2D offset by walking a table of segments,
 * each with a length and an offset. AnimOffsetInit sets the table and resets the cursor. Repeated
 * UpdateAnimOffset calls move the cursor forward as the position passes each segment end, and
 * return that segment's offset, with x negated when not facing left. After AnimOffsetEnd, updates
 * return zero.
 */
using UnityEngine;

/// <summary>
/// 
/// アニメーションの位置を調整する機能
/// フレーム等によって移動すると足の位置を調整できない場合に利用する
/// </summary>
public class AnimOffset
{
	public class SetAnimOffsetParam
	{
		public SetAnimOffsetParam( int inOffsetCount, Vector2 inAddOffset )
		{
			OffsetCount = inOffsetCount;
			AddOffset = inAddOffset;
		}
		public int			OffsetCount	{ get; set; }
		public Vector2	AddOffset		{ get; set; }
	}
	
	public AnimOffset()	{ TargetTable = null; }

	SetAnimOffsetParam[]	TargetTable	{ get; set; }
	int						CurrentParam { get; set; }
	int						BaseAnimPosition { get; set; }
	
	/// <summary>
	/// 初期化
	/// </summary>
	public void AnimOffsetInit( SetAnimOffsetParam[] inTargetTable )
	{
		CurrentParam = 0;
		BaseAnimPosition = 0;
		TargetTable = inTargetTable;
	}
	/// <summary>
	/// 終了
	/// </summary>
	public void AnimOffsetEnd()
	{
		TargetTable = null;
	}
	/// <summary>
	/// アニメーター更新情報から移動量を取得
	/// </summary>
	public Vector2 UpdateAnimOffset( PackedSprite inReferenceSprite, bool inIsLeft )
	{
		if( TargetTable == null ) {
			return Vector2.zero;
		}
		
			TextureAnimationInstance	ba = inReferenceSprite.GetCurAnim() as TextureAnimationInstance;
		int											pos = ba.GetCurPosition();
		
		bool		isLoop = false;
		Vector2		result = Vector2.zero;
		
		// Loops so one call can skip several segments. Example: counts {10, 5}, pos 12 → base 10,
		// index 1, returns entry 1's offset.
		do {
			isLoop = false;
			// Once every segment has been passed, the last entry's offset is kept.
			if( CurrentParam >= TargetTable.Length ) {
				result = TargetTable[ CurrentParam - 1 ].AddOffset;
			}
			
			// 次のテーブル位置に移動
			else if( pos > ( TargetTable[ CurrentParam ].OffsetCount + BaseAnimPosition ) ) {
				BaseAnimPosition += TargetTable[ CurrentParam ].OffsetCount;
				++CurrentParam;
				isLoop = true;
			}
			
			// 加算	
			else {
				result = TargetTable[ CurrentParam ].AddOffset;
			}
		}while( isLoop );
		
		if( !inIsLeft ) {
			result.x = -result.x;
		}
		return result;
	}
}
