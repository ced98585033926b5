/*
 * Plays a stream of sprites over a downward-scrolling background. The constructor registers a
 * single Battle state, and that state updates both layers on each frame. UpDate returns true until
 * the stream has made 64 sprites, then returns false. Destroy frees both layers.
 */
using UnityEngine;

public class BeatLevel1 : Updater
{
	private const int cNumShowChara = 64;
	private StateFuncs mStateFunc;
	
	private SPEffectUsefulBG BGSprite;
	private string BackAdress = "20_UG_0_0";
	private SPBeatStream mSprites;
	
	public BeatLevel1()
	{
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Battle",Battle,Battle_Init));
		BGSprite = new SPEffectUsefulBG(BackAdress);
		BGSprite.setupStreamPatturn(2.8125f, SPEffectUsefulBG.eStreamgType.DOWN);
		mStateFunc.SetState("Battle");
		mSprites = new SPBeatStream();
	}
	
	private void Battle_Init()
	{
	}
	
	private void Battle()
	{
		BGSprite.update();
		mSprites.update();
	}

	public bool UpDate()
	{
		mStateFunc.Update();
		if(mSprites.getMadeSpriteNum() >= cNumShowChara)
		{
			return false;
		}
		return true;
	}
	
	public void Destroy()
	{
		mSprites.Destroy();
		BGSprite.Destroy();
	}
	
	public bool IsReady()
	{
		return true;
	}
}
