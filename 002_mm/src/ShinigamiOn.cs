/*
 * Shows one packed sprite that starts hidden near START_POS and plays a touch sound when created.
 * It is then moved by anim number to one of three fixed field positions, all shifted vertically by
 * EventHati's offset, and it is torn down by Destroy.
 */
using System;
using UnityEngine;

public class ShinigamiOn
{
	/// <summary>
	/// Values 1 to 3 are anim numbers shown at mPositions 0 to 2; the value 4, like 0, hides the
	/// sprite in PwarkAnimNum.
	/// </summary>
	public enum eCoinState
	{
		ON_COIN_START = 1,
		ON_COIN_SHRINE = 1,
		ON_COIN_WHITE = 2,
		ON_COIN_BLACK = 3,
		ON_COIN_MAX = 4,
		ON_COIN_OTHER = 4
	}

	private Vector2 START_POS = new Vector2(128f, 96f);

	private PackedSprite mSprite;

	private Vector2[] mPositions = new Vector2[]
	{
		new Vector2(466f, 130f),
		new Vector2(308f, 323f),
		new Vector2(624f, 323f)
	};

	private float mOffsetZ;

	public ShinigamiOn(float inOffsetZ)
	{
		this.mOffsetZ = inOffsetZ;
		this.mSprite = null;
		this.mSprite = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/SpecialUI/ShinigamiOn"), Vector3.zero, Quaternion.identity);
		this.mSprite.CalcCamera = CalcCamera.GetCamera;
		this.mSprite.transform.localScale = new Vector3(1f, 1f, 1f);
		this.mSprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.UPPER_LEFT);
		this.mSprite.transform.position = EventUtility.FieldToWorldPos(new Vector2(this.START_POS.x, this.START_POS.y + EventHati.instance.mCalcOfset), this.mOffsetZ);
		this.PwarkAnimNum(4);
		SoundManager.PlaySE3D(SoundManager.eSELabel.SE_hachikou_touch, this.mSprite.transform.position);
		// The offset is added after the sprite has been placed; mPositions is a per-instance
		// array, so each instance shifts its own entries once.
		for (int i = 0; i < this.mPositions.Length; i++)
		{
			this.mPositions[i].y = this.mPositions[i].y + EventHati.instance.mCalcOfset;
		}
	}

	public bool TaskFldShinigamiON_SetAnime(int anmNum)
	{
		this.PwarkAnimNum(anmNum);
		return true;
	}

	public void Destroy()
	{
		if (this.mSprite != null)
		{
			this.mSprite.Hide(true);
			this.mSprite.Delete();
			UnityEngine.Object.Destroy(this.mSprite.gameObject);
			this.mSprite = null;
		}
	}

	private void PwarkAnimNum(int anmNum)
	{
		if (this.mSprite != null)
		{
			// Anim 1 to 3 plays clip anmNum-1 at mPositions[anmNum-1]; any value outside 0 to 4
			// indexes past mPositions and throws.
			if (anmNum == 4 || anmNum == 0)
			{
				this.mSprite.Hide(true);
			}
			else
			{
				this.mSprite.PlayAnim(anmNum - 1);
				this.mSprite.transform.position = EventUtility.FieldToWorldPos(this.mPositions[anmNum - 1], this.mOffsetZ);
				this.mSprite.Hide(false);
			}
		}
	}
}
