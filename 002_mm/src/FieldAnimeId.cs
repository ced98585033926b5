using UnityEngine;

/// <summary>
/// Animation numbers of the field sprites: the hero (Prefabs/Player/NEKU_Field, in the order of
/// FieldPlayer's own animation list) and the phone button of Prefabs/UI/UI_Field.
/// </summary>
public enum ANIME_ID
{
	ANM_CELL_ENABLE_ID = 0,
	ANM_CELL_IDLE_ID,
	ANM_CELL_TOUCH_ID,

	ANM_FIELD_RUN_SH_FRONT_ID = 4,		// RUN_FRONT
	ANM_FIELD_WAIT_DOWN_ID = 9,			// WAIT_FRONT
}
