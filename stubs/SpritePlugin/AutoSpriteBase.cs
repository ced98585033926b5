// Stand-in for the sprite and button plug-in: a sprite with a list of animations played by index or name.
using System.Collections.Generic;
using UnityEngine;

public class AutoSpriteBase : SpriteBase
{
	public List<TextureAnimationInstance> animations = new List<TextureAnimationInstance>();

	protected TextureAnimationInstance curAnim;
	private int loopsLeft;

	// A copy made by Instantiate plays its own copies of the animations.
	protected override void Awake()
	{
		base.Awake();
		List<TextureAnimationInstance> own = new List<TextureAnimationInstance>();
		TextureAnimationInstance cur = null;
		foreach( TextureAnimationInstance anim in animations ) {
			TextureAnimationInstance copy = anim.Copy();
			if( anim == curAnim ) {
				cur = copy;
			}
			own.Add( copy );
		}
		animations = own;
		if( curAnim != null ) {
			curAnim = cur ?? curAnim.Copy();
		}
	}

	public int CurAnimIndex
	{
		get { return curAnim != null ? curAnim.index : -1; }
	}

	public AnimationInstance GetCurAnim()
	{
		return curAnim;
	}

	public string GetCurAnimName()
	{
		return curAnim != null ? curAnim.name : null;
	}

	public void PlayAnim( int index )
	{
		PlayAnim( index, 0 );
	}

	// An index the sprite has no animation for plays a blank one under that index.
	public void PlayAnim( int index, int frame )
	{
		TextureAnimationInstance anim;
		if( index >= 0 && index < animations.Count ) {
			anim = animations[index];
			anim.index = index;
		} else {
			anim = new TextureAnimationInstance();
			anim.index = index;
		}
		Play( anim, frame );
	}

	public void PlayAnim( string name )
	{
		PlayAnim( name, 0 );
	}

	// A name the sprite has no animation for plays a blank one under that name.
	public void PlayAnim( string name, int frame )
	{
		for( int i = 0; i < animations.Count; i++ ) {
			if( animations[i].name == name ) {
				PlayAnim( i, frame );
				return;
			}
		}
		TextureAnimationInstance anim = new TextureAnimationInstance();
		anim.name = name;
		Play( anim, frame );
	}

	public void SetCurFrame( int frame )
	{
		if( curAnim == null ) {
			return;
		}
		curAnim.SetCurPosition( frame );
		ShowFrame();
	}

	public override void StepAnim( float time )
	{
		if( curAnim == null || !animating || curAnim.framerate <= 0f ) {
			return;
		}
		timeSinceFrame += time;
		float frameTime = 1f / curAnim.framerate;
		while( animating && timeSinceFrame >= frameTime ) {
			timeSinceFrame -= frameTime;
			int next = curAnim.GetCurPosition() + 1;
			if( next >= curAnim.FrameCount ) {
				if( loopsLeft == 0 ) {
					animating = false;
					if( curAnim.onAnimEnd == AnimationInstance.ANIM_END_ACTION.Deactivate ) {
						gameObject.active = false;
					}
					break;
				}
				if( loopsLeft > 0 ) {
					loopsLeft--;
				}
				next = 0;
			}
			curAnim.SetCurPosition( next );
			ShowFrame();
		}
	}

	private void Play( TextureAnimationInstance anim, int frame )
	{
		curAnim = anim;
		curAnim.SetCurPosition( frame );
		loopsLeft = anim.loopCycles;
		timeSinceFrame = 0f;
		animating = anim.FrameCount > 1 || ( anim.FrameCount == 1 && anim.loopCycles != 0 );
		ShowFrame();
	}

	private void ShowFrame()
	{
		if( curAnim.frames.Length > 0 ) {
			spriteMesh.uvRect = curAnim.GetCurrentFrame();
		}
		FrameChanged( curAnim.GetCurPosition() );
	}
}
