using UnityEngine;

namespace mm
{
	public partial class ENM006 : Monster
	{
		// The patrol points the turtle circles: MOVE_POS_MAX points round an ellipse on the field
		// centre, ENM006_MOVENORMAL_WIDTH0 to each side and ENM006_MOVENORMAL_DEPTH up and down, so
		// that they lie on the field; point 0 at its left end and point MOVE_POS_MAX / 2 at its right
		// end; an index past the last wraps round.
		private void S_GetMoveNormalPos(ref Vector2 pos, int idx)
		{
			idx = ((idx % MOVE_POS_MAX) + MOVE_POS_MAX) % MOVE_POS_MAX;
			float deg = 180f + 360f * idx / MOVE_POS_MAX;
			float cx = BtlFld_GetCenterX();
			pos = new Vector2(cx, BtlFld_GetCenterY(cx)) + BtlMath_Ellipse_Deg(deg, ENM006_MOVENORMAL_WIDTH0, ENM006_MOVENORMAL_DEPTH / ENM006_MOVENORMAL_WIDTH0);
		}
	}
}
