/*
 * Scrolls a wave phase on this object's material: mPeriodOffset moves by mPeriodSpeed per second,
 * stays between 0 and 1, and is sent each frame with mPower and mPeriodCount as shader floats.
 */
using UnityEngine;

public class RasterScroll : MonoBehaviour 
{
	//***************************************************************
	//インスペクター設定項目.
	//***************************************************************
	public	float	mPeriodOffset;
	public	float	mPower			= 0.02f;
	public	float	mPeriodSpeed	= 0.5f;
	public	float	mPeriodCount	= 1.5f;
	
	void Update() {
		mPeriodOffset += Time.deltaTime*mPeriodSpeed;
		// Wrapping adds or subtracts one, so the offset stays in range only while each frame's
		// step is less than 1.
		if( mPeriodOffset>=1.0f ){
			mPeriodOffset--;
		}
		if( mPeriodOffset<0.0f ){
			mPeriodOffset++;
		}
		gameObject.renderer.material.SetFloat( "mPower", mPower );
		gameObject.renderer.material.SetFloat( "mPeriodOffset",	mPeriodOffset );
		gameObject.renderer.material.SetFloat( "mPeriodCount", mPeriodCount );
	}
}
