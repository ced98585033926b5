// Stand-in for the sprite and button plug-in: one animation of a sprite and where it has got to.
using UnityEngine;

public class AnimationInstance
{
	public string name;
	public int index = -1;
	// Frames a second: one a game frame.
	public float framerate = 60f;
	// Times the animation runs again after its first pass; -1 runs it for ever.
	public int loopCycles;
	// What the sprite does once the last pass ends.
	public ANIM_END_ACTION onAnimEnd;

	public enum ANIM_END_ACTION
	{
		Do_Nothing,
		Deactivate,
	}

	protected int curFrame;

	public int Index
	{
		get { return index; }
	}

	public virtual int FrameCount
	{
		get { return 0; }
	}

	public bool HasAnimation
	{
		get { return FrameCount > 0; }
	}

	public int GetCurPosition()
	{
		return curFrame;
	}

	public void SetCurPosition( int frame )
	{
		curFrame = FrameCount > 0 ? Mathf.Clamp( frame, 0, FrameCount - 1 ) : 0;
	}

	public float GetDuration()
	{
		return framerate > 0f ? FrameCount / framerate : 0f;
	}
}

public class TextureAnimationInstance : AnimationInstance
{
	// A blank animation (one the missing art would define) plays this many frames, up to frame 80, the
	// highest frame a monster waits for (ENM013's last bomb) that still ends within a boss's timed opening.
	public const int BlankFrameCount = 81;

	// The UVs of each frame on the sprite's texture; none for a blank animation.
	public Rect[] frames = new Rect[0];
	// The frames a blank animation plays, unless its sprite's prefab gives another count.
	public int blankFrameCount = BlankFrameCount;

	public override int FrameCount
	{
		get { return frames.Length > 0 ? frames.Length : blankFrameCount; }
	}

	public TextureAnimationInstance Copy()
	{
		TextureAnimationInstance copy = (TextureAnimationInstance)MemberwiseClone();
		copy.frames = (Rect[])frames.Clone();
		return copy;
	}

	public Rect GetCurrentFrame()
	{
		return frames[curFrame];
	}
}
