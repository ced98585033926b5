// Stand-in for the sprite and button plug-in: a sprite whose animation runs by the frame (pause, step, frame callback).
using UnityEngine;

public class SpriteBase : SpriteRoot
{
	public delegate void AnimFrameDelegate( SpriteBase sprite, int frame );

	// When false the animation moves only through StepAnim.
	public bool AutoAnimation = true;

	protected bool animating;
	protected bool paused;
	protected bool superPaused;
	protected float timeSinceFrame;
	protected AnimFrameDelegate animFrameDelegate;

	public bool IsAnimating()
	{
		return animating;
	}

	public void SetAnimFrameDelegate( AnimFrameDelegate del )
	{
		animFrameDelegate = del;
	}

	public void PauseAnim()
	{
		paused = true;
	}

	public void UnpauseAnim()
	{
		paused = false;
	}

	// A pause over the ordinary one: the ordinary pause and unpause leave it in place.
	public void SuperPauseAnim()
	{
		superPaused = true;
	}

	public void SuperUnpauseAnim()
	{
		superPaused = false;
	}

	// A super pause lasts while the sprite is out: putting it away (its object deactivated) ends it, so the
	// doll that Shiki's exit freezes moves again when her next entry brings it back.
	protected virtual void OnDisable()
	{
		superPaused = false;
	}

	public virtual void StopAnim()
	{
		animating = false;
		timeSinceFrame = 0f;
	}

	public virtual void StepAnim( float time )
	{
	}

	protected virtual void Update()
	{
		if( AutoAnimation && animating && !paused && !superPaused ) {
			StepAnim( Time.deltaTime );
		}
	}

	protected void FrameChanged( int frame )
	{
		spriteMesh.Rebuild();
		if( animFrameDelegate != null ) {
			animFrameDelegate( this, frame );
		}
	}
}
