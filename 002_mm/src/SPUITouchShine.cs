/*
 * Creates the icon sprite hidden and doesn't position or show it here. Destroy hides, deletes and
 * destroys it, and a second call does nothing because the field is nulled.
 */
using UnityEngine;

public class SPUITouchShine
{
	private PackedSprite mSprite;
	
	public SPUITouchShine ( float zOffset )
	{
		mSprite = null;
		mSprite = PackedSprite.Instantiate(
					PackedSprite.LoadFromResource("Prefabs/UI/SpecialUI/SPUIIcon"),
					Vector3.zero,
					Quaternion.identity);
		mSprite.CalcCamera = CalcCamera.GetCamera;
        mSprite.Hide(true);
	}
	
	public void Destroy()
	{
		if (mSprite != null)
        {
			mSprite.Hide(true);
			mSprite.Delete();
			GameObject.Destroy(mSprite.gameObject);
            mSprite = null;
        }
	}
}
