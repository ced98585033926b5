/*
 * Draws a fading afterimage. ProcessStart copies a target AnimSprite's position, scale, rotation
 * and current animation frame into a frozen copy, tints it with the given color at BaseAlpha, and
 * enters Main. Main lowers alpha each frame until it falls below MinAlpha, then removes the task,
 * which marks it idle again for reuse. While the boss death effect runs, the sprite is hidden and
 * State.Update is skipped, so the fade pauses too.
 */
using UnityEngine;

public class PsychicsBlurEffectTask : TaskBase
{
	/// <summary>
	/// Alpha starts at 10/62 and falls by 0.5/62 per 60 fps frame; it drops below the 2/62 floor
	/// after about 17 frames.
	/// </summary>
	private const float cBlurBaseAlpha = 10.0f/62.0f;
	private const float cBlurMinAlpha = 2.0f/62.0f;
	private const float cBlurDiffAlpha = 2.0f/62.0f/4.0f;
	
	///////////////////////////
	// メンバ変数
	///////////////////////////
	
	// エフェクトスプライト.
	protected AnimSprite 			EffectSprite { get; set; }

	// フリー状態かどうか.
	public bool 					IsProcessIdle { get; set; } 
	
	// 初期のアルファ値.
	protected float 				BaseAlpha { get; set; }

	// 徐々に減る値.
	protected float 				DiffAlpha { get; set; }

	// 最小のアルファ値.
	protected float 				MinAlpha { get; set; }

	///////////////////////////
	// パブリック関数.
	///////////////////////////
	public PsychicsBlurEffectTask( SpritePrefab.PrefabInfo inPrefabInfo ) : base( "PsychicsBlurEffect" )
	{
		IsProcessIdle	= true;
		
		// エフェクト.
		EffectSprite = new AnimSprite( inPrefabInfo.CreateSprite(Vector2.zero) );
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );
		
		BaseAlpha = cBlurBaseAlpha;
		DiffAlpha = cBlurDiffAlpha;
		MinAlpha = cBlurMinAlpha;

		// ステート.
		State.Add( new StateFuncs.StateFuncBase( "Main", Func_Main, null ) );
	}
	/// <summary>
	/// Deletes the sprite; the task cannot be started again afterwards.
	/// </summary>
	public virtual void ReleaseTexture()
	{
		EffectSprite.DeleteSprite();
		EffectSprite = null;
	}
	private void Func_Main()
	{
		EffectSprite.SetShow( true );

		// α値を徐々に減らす.
		Color thSetColor = EffectSprite.Color;
		// The fade is scaled to 60 fps units, so it lasts the same time at any frame rate.
		float thActorSecFrame = 60.0f*Time.deltaTime;
		thSetColor.a -= DiffAlpha*thActorSecFrame;
		EffectSprite.Color = thSetColor;
		
		if( thSetColor.a < MinAlpha )
		{
			RemoveTask();
		}
	}
	public virtual void ProcessStart( AnimSprite inTargetSprite, Color inBaseColor )
	{
		// 状態リセット.
		IsProcessIdle = false;
		EffectSprite.SetActive( true );

		Vector3 thSetPosition = inTargetSprite.Sprite.transform.position;
		// A tiny z shift keeps the copy from sharing the exact depth of the sprite it mirrors.
		thSetPosition.z += 10.0f/1000000.0f;
		EffectSprite.transform.position = thSetPosition;
		EffectSprite.transform.localScale = inTargetSprite.transform.localScale;
		EffectSprite.transform.rotation = inTargetSprite.Sprite.transform.rotation;
		
		// The target's current animation is assumed to be a TextureAnimationInstance, so its play
		// position can be copied.
		TextureAnimationInstance thTarget = inTargetSprite.Sprite.GetCurAnim() as TextureAnimationInstance;
		EffectSprite.Sprite.PlayAnim( inTargetSprite.CurAnimIndex, thTarget.GetCurPosition() );
		// Freezes the copied frame so the afterimage does not keep animating.
		EffectSprite.Sprite.SuperPauseAnim();
		
		Color thSetColor = inBaseColor;
		thSetColor.a = BaseAlpha;
		EffectSprite.Color = thSetColor;
		
		// ステート変更.
		State.SetState("Main");
	}

	///////////////////////////
	// プライベート関数.
	///////////////////////////
	public override void UpdateTask()
	{
		// ボス演出中なら表示しない.
		if( mm.BossDeadEffect.IsActiveBossDeadEffect == true )
		{
			EffectSprite.SetShow( false );
			return;
		}
		EffectSprite.SetShow( true );

		State.Update();
	}

	public override void DoFinishTask()
	{
		IsProcessIdle = true;
		EffectSprite.Hide( true );
		EffectSprite.SetActive( false );
	}
}
