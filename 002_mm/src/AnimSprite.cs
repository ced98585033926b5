using System;
using UnityEngine;

/// <summary>
/// スプライトをアニメーションさせる拡張スプライト
/// </summary>
public class AnimSprite
{
	/// <summary>
	/// Animation numbers shared by callers; the first commit does not give their values.
	/// </summary>
	public enum eAnimID
	{
		PC0_GLOW_0,
	}

	/// <summary>
	/// PackedSpriteから初期化する
	/// </summary>
	/// <param name="inSprite"></param>
	public AnimSprite( PackedSprite inSprite )
	{
		mSprite = inSprite;

		mAnimationName = null;
		// The name of an animation already running is cached, so Hide(false) can restart it later.
		if( mSprite.IsAnimating() )
		{
			mAnimationName = mSprite.GetCurAnimName();
		}
		
		mIsShow = true;
		IsFlip = false;
	}

	/// <summary>
	/// 反転フラグを取得
	/// </summary>
	public bool IsFlip { get; private set; }
	/// <summary>
	/// 現在の位置
	/// </summary>
	public Transform transform
	{
		get { return mSprite.transform; }
	}
	
	/// <summary>
	/// 現在の位置を取得/設定
	/// </summary>
	public Vector3 Position
	{
		set	{ mSprite.transform.localPosition = value; }
		get	{ return mSprite.transform.localPosition; }
	}

	/// <summary>
	/// スプライトを取得
	/// </summary>
	public PackedSprite Sprite
	{
		get	{ return mSprite; }
	}

	/// <summary>
	/// 優先度を設定/取得
	/// </summary>
	public float Priority
	{
		get	{ return mPriority; }
		set	{ mPriority = value; }
	}
	
	/// <summary>
	/// 色を設定/取得
	/// </summary>
	public Color Color
	{
		get	{ return mSprite.color; }
		set	{ mSprite.SetColor( value );}
	}
	
	/// <summary>
	/// 現在再生中のアニメーションのインデックスを取得
	/// </summary>
	public int CurAnimIndex
	{
		get	{ return mSprite.CurAnimIndex; }
	}
	
	
	/// <summary>
	/// スプライトを削除
	/// </summary>
	public void DeleteSprite()
	{
		// Safe to call twice. After this every other member except IsShow will fail because
		// mSprite is null.
		if( mSprite == null ) {
			return;
		}
		
		UnityEngine.Object.Destroy( mSprite.gameObject );
		mSprite = null;
		mAnimationName = null;
		mIsShow = false;
	}
	
	/// <summary>
	/// 表示状態を設定
	/// </summary>
	/// <param name="inIsShow">表示状態(true:表示)</param>
	public void SetShow( bool inIsShow )
	{
		Hide( !inIsShow );
	}
	
	/// <summary>
	/// スプライトを表示/非表示
	/// </summary>
	/// <param name="tf">非表示にする場合はtrue</param>
	public void Hide( bool tf )
	{
		mSprite.Hide( tf );
		// Showing a sprite that was hidden restarts the last known animation, since hiding it may
		// have stopped playback. Calling Hide(false) while already shown does not restart it.
		if ( !tf && !mIsShow && null != mAnimationName ) {
			mSprite.PlayAnim( mAnimationName );
		}
		
		mIsShow = !tf;
	}
	
	/// <summary>
	/// スプライトアニメーション再生
	/// </summary>
	/// <param name="inAnimName">アニメーション名</param>
	public void PlayAnimation( string inAnimName )
	{
		PlayAnimation( inAnimName, false );
	}
	
	/// <summary>
	/// スプライトアニメーション再生
	/// </summary>
	/// <param name="inAnimName">アニメーション名</param>
	/// <param name="inIsSetAnim">
	/// 途中でアニメーションを設定した場合にtrueを指定する。
	/// ※ 再生状態をリセットして指定アニメを再生する
	/// </param>
	public void PlayAnimation( string inAnimName, bool inIsSetAnim )
	{
		// The same name is skipped unless forced, so calling this every frame does not restart the
		// animation from its first frame.
		if( !inIsSetAnim && mAnimationName == inAnimName ) {
			return;
		}
		
		mAnimationName = inAnimName;
		mSprite.PlayAnim( mAnimationName );
	}
	
	/// <summary>
	/// スプライトアニメーション再生
	/// </summary>
	/// <param name="inAnimName">アニメーション名</param>
	/// <param name="inFrame">アニメーション再生を開始するフレーム</param>
	public void PlayAnimation( string inAnimName, int inFrame )
	{
		PlayAnimation( inAnimName, inFrame, false );
	}
	
	/// <summary>
	/// スプライトアニメーション再生
	/// </summary>
	/// <param name="inAnimName">アニメーション名</param>
	/// <param name="inFrame">アニメーション再生を開始するフレーム</param>
	/// <param name="inIsSetAnim">
	/// 途中でアニメーションを設定した場合にtrueを指定する。
	/// ※ 再生状態をリセットして指定アニメを再生する
	/// </param>
	public void PlayAnimation( string inAnimName, int inFrame, bool inIsSetAnim )
	{
		if( !inIsSetAnim && mAnimationName == inAnimName ) {
			return;
		}
			
		mAnimationName = inAnimName;
		mSprite.PlayAnim( mAnimationName, inFrame );
	}
	
	/// <summary>
	/// スプライトアニメーション再生
	/// </summary>
	/// <param name="inAnimID">再生するアニメーションインデックス</param>
	public void PlayAnimation( int inAnimID )
	{
		PlayAnimation( inAnimID, false );
	}
	
	/// <summary>
	/// スプライトアニメーション再生
	/// </summary>
	/// <param name="inAnimID">再生するアニメーションインデックス</param>
	/// <param name="inIsSetAnim">
	/// 途中でアニメーションを設定した場合にtrueを指定する。
	/// ※ 再生状態をリセットして指定アニメを再生する
	/// </param>
	public void PlayAnimation( int inAnimID, bool inIsSetAnim )
	{
		// Index requests compare against the sprite's live index instead of the cached name, then
		// refresh the name so the name-based calls and IsPlayAnimation stay in step.
		if( !inIsSetAnim && mSprite.CurAnimIndex == inAnimID ) {
			return;
		}

		mSprite.PlayAnim( inAnimID );
		mAnimationName = mSprite.GetCurAnimName();
	}
	
	/// <summary>
	/// スプライトアニメーション再生
	/// </summary>
	/// <param name="inAnimID">再生するアニメーションインデックス</param>
	/// <param name="inFrame">アニメーション再生を開始するフレーム</param>
	public void PlayAnimation( int inAnimID, int inFrame )
	{
		PlayAnimation( inAnimID, inFrame, false );
	}
	
	/// <summary>
	/// スプライトアニメーション再生
	/// </summary>
	/// <param name="inAnimID">再生するアニメーションインデックス</param>
	/// <param name="inFrame">アニメーション再生を開始するフレーム</param>
	/// <param name="inIsSetAnim">
	/// 途中でアニメーションを設定した場合にtrueを指定する。
	/// ※ 再生状態をリセットして指定アニメを再生する
	/// </param>
	public void PlayAnimation( int inAnimID, int inFrame, bool inIsSetAnim )
	{
		if( !inIsSetAnim && mSprite.CurAnimIndex == inAnimID ) {
			return;
		}
			
		mSprite.PlayAnim( inAnimID, inFrame );
		mAnimationName = mSprite.GetCurAnimName();
	}
	
	/// <summary>
	/// スプライトがアニメーション中かどうか
	/// </summary>
	public bool IsAnimating()
	{
		return mSprite.IsAnimating();
	}
	
	/// <summary>
	/// スプライトが表示中かどうか
	/// </summary>
	public bool IsShow()
	{
		return mIsShow;
	}

	/// <summary>
	/// 指定のアニメーションが再生中かどうか
	/// </summary>
	/// <param name="inAnimationName">アニメーション名</param>
	public bool IsPlayAnimation( string inAnimationName )
	{
		// This checks the last requested name only; it does not report whether the sprite is still
		// animating.
		if ( mAnimationName == inAnimationName ) {
			return true;
		}
		else {
			return false;
		}
	}
	
	
	/// <summary>
	/// オブジェクトをアクティブに
	/// </summary>
	/// <param name="inIsActive">trueの場合、ゲームオブジェクトをアクティブにする</param>
	public void SetActive( bool inIsActive )
	{
		// The obsolete 'active' flag is used, which sets only this object and not its children's
		// own flags.
		this.Sprite.gameObject.active = inIsActive;
	}
	
	/// <summary>
	/// ゲームオブジェクトがアクティブかを取得
	/// </summary>
	/// <returns>true:ゲームオブジェクトのActiveステータスがtrue、false:それ以外</returns>
	public bool IsActive()
	{
		return this.Sprite.gameObject.active;
	}
	
	/// <summary>
	/// 左右に反射
	/// </summary>
	/// <param name="inIsFlip">左右に反射させる場合はtrue</param>
	public void SetFlipMode( bool inIsFlip )
	{
		if ( IsFlip != inIsFlip ) {
			IsFlip = inIsFlip;
			if ( IsFlip ) {
				// Mirroring is done by turning the sprite 180 degrees about Y instead of using a
				// negative scale; the rotation is only rewritten when the flag changes.
				this.Sprite.transform.rotation = Quaternion.Euler( 0f, 180f, 0f );
			}
			else {
				this.Sprite.transform.rotation = Quaternion.Euler( 0f, 0f, 0f );
			}
		}
	}
	
	private string		mAnimationName;
	private PackedSprite	mSprite;
	private bool		mIsShow;
	private float mPriority;
}
