/*
 * Plays short battle effect animations from a pool of 16 sprites, built once from the
 * "BattleEffect" prefab and registered with BattleUtility's time-stop list. The constructor
 * publishes the instance for the static accessor and EntryHitEffect. Both entry methods take the
 * first inactive sprite, place and rotate it, start the animation for the effect type and play its
 * 3D sound. When all 16 sprites are active nothing is shown. ReleaseTexture unregisters and
 * deletes every sprite and drops the pool.
 */
using UnityEngine;

public class BattleEffectManager {
	public enum eEffectType
	{
		NONE,
		SLASH_SMALL,
		SLASH_BIG,
		STRIKE_SMALL,
		STRIKE_BIG,
		POKE_S,
		POKE_L,
		ENEMY_SMALL,
		ENEMY_BIG,
		BOMB_S,
		BOMB_L,
		LIGHT,
		ICE,
		WATER,
		FIRE,
		BLUEFIRE,
		DARK,
		THUNDER,
		BLACK,
		SMOKE,
		WARPIN,
		WARPOUT,
		GUARD,
		MAX,
	}

	public enum eEffectPos
	{
		NONE,
		OBJECT,
		DAMAGE,
		HIT,
	}

	private const  int	cSpriteMax = 16;

	/// <summary>
	/// Set by each constructor call, so the most recently built manager is the one the static
	/// members use.
	/// </summary>
	private static BattleEffectManager	sBattleEffectManager = null;

	public static BattleEffectManager GetBattleEffectManager
	{
		get { return sBattleEffectManager; }
	}

	private AnimSprite[]		mEffectSprite;

	public BattleEffectManager() {
		sBattleEffectManager = this;

		SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;

		SpritePrefab.PrefabInfo info = prefab.FindSpritePrefab( "BattleEffect" );

		mEffectSprite = new AnimSprite[cSpriteMax];
		for ( int i = 0; i < cSpriteMax; i++ )
		{
			mEffectSprite[i] = new AnimSprite( info.CreateSprite( Vector3.zero ) );
			mEffectSprite[i].Hide( true );
			mEffectSprite[i].SetActive( false );

			BattleUtility.AddTimeStopSprite( mEffectSprite[i].Sprite );
		}
	}

	public void ReleaseTexture()
	{
		foreach ( AnimSprite sprite in mEffectSprite )
		{
			BattleUtility.RemoveTimeStopSprite( sprite.Sprite );
			sprite.DeleteSprite();
		}
		mEffectSprite = null;
	}

	/// <summary>
	/// Works out a screen position, a depth offset and a facing for one hit, then plays it on a
	/// free sprite.
	/// </summary>
	public void DoEntryHitEffect(
		BattleObject		inObject,
		DamageParam.DamageData	inDamageData,
		Vector2				inPosition,
		float				inZOffset,
		BattleDamage.eJudgeType	inType
		)
	{
		Vector2		dstPosition = Vector2.zero;

		float		OffsetZ = 0;

		float		srcPositionX = 0;

		Vector2		outPosition = Vector2.zero;


		float outZoffset = 0;

		// LOCATE and DISPLAY use the given point and depth. DIRECT uses the object's mark point
		// and depth and keeps the given x only to decide facing. Any other judge type leaves all
		// three at zero.
		switch ( inType )
		{
		case BattleDamage.eJudgeType.LOCATE:
		case BattleDamage.eJudgeType.DISPLAY:
			dstPosition = inPosition;
			OffsetZ = inZOffset;

			srcPositionX = dstPosition.x;
			break;

		case BattleDamage.eJudgeType.DIRECT:
			dstPosition = inObject.ScreenPosition;
			dstPosition.y += inObject.MarkOffset.y;

			OffsetZ = inObject.ZOffset;
			srcPositionX = inPosition.x;
			break;
		}
		
		switch ( inDamageData.EffectPos )
		{
		// Places the effect halfway between the object's near edge and the hit area's near edge.
		// Example: object x 100, Thick 40, target x 200, hit width 30 gives (100 + 40 + 200 − 30)
		// / 2 = 155. Vertically the object edge uses half of Thick.
		case eEffectPos.HIT:
			Vector2		damageArea = new Vector2( inObject.Thick, inObject.Thick / 2 );
			Vector2		hitArea = new Vector2( inDamageData.Size.x, inDamageData.Size.y );
		
			Vector2		objectPosition = inObject.ScreenPosition;

			if ( objectPosition.x < dstPosition.x )
			{
				outPosition.x = ( objectPosition.x + damageArea.x + ( dstPosition.x - hitArea.x ) ) / 2;
			}
			else
			{
				outPosition.x = ( objectPosition.x - damageArea.x + ( dstPosition.x + hitArea.x ) ) / 2;
			}

			if ( objectPosition.y < dstPosition.y )
			{
				outPosition.y = ( objectPosition.y + damageArea.y + ( dstPosition.y - hitArea.y ) ) / 2;
			}
			else
			{
				outPosition.y = ( objectPosition.y - damageArea.y + ( dstPosition.y + hitArea.y ) ) / 2;
			}

			// Depth averages the object's ZOffset less its mark height with the offset chosen
			// above; NONE leaves position and depth at zero.
			outZoffset = ( inObject.ZOffset - inObject.MarkOffset.y + OffsetZ ) / 2;

			break;

		case eEffectPos.DAMAGE:
			outPosition = dstPosition;
			outZoffset = OffsetZ;
			break;

		case eEffectPos.OBJECT:
			outPosition = inObject.ScreenPosition;
			outPosition.y += inObject.MarkOffset.y;
			outZoffset = inObject.ZOffset;

			break;
		}

		// When set, facing is judged against the player's screen x instead of the hit's.
		if ( inDamageData.IsSrcPoint )
		{
			srcPositionX = BattlePlayer.GetBattlePlayer.ScreenPosition.x;
		}

		foreach ( AnimSprite sprite in mEffectSprite )
		{
			if ( sprite.IsActive() )
			{
				continue;
			}

			sprite.SetActive( true );

			// These adjustments run once, since the loop breaks after the first free sprite. y is
			// lowered by the depth offset, then both axes are jittered by up to 24 units each way.
			outPosition.y -= outZoffset;

			const float RandomOffsetRange = 24;
			outPosition.x += Random.Range( -RandomOffsetRange, RandomOffsetRange );
			outPosition.y += Random.Range( -RandomOffsetRange, RandomOffsetRange );
		
			sprite.transform.position = CalcCamera.ScreenToGlobal( outPosition, (float)BattleDraw.ePriority.EFFECT );

			float deg = 0;
			// The effect is turned 180° about y when the object is at or right of the source x.
			if ( inObject.ScreenPosition.x >= srcPositionX )
			{
				deg = 180;
			}

			sprite.transform.rotation = Quaternion.Euler( 0, deg, 0 );

			sprite.SetShow( true );
			sprite.PlayAnimation( GetEffectID( inDamageData.EffectID ), true );

			EffectPlaySE( inDamageData.EffectID, sprite.transform.position );

			sprite.Color = new Color( 1, 1, 1, 0.66f );

			break;
		}
	}


	/// <summary>
	/// Forwards to the instance stored by the constructor and dereferences it directly, so a
	/// manager must have been built first.
	/// </summary>
	public static void EntryHitEffect(
		BattleObject			inObject,
		DamageParam.DamageData	inDamageData,
		Vector2					inPosition,
		float					inZOffset,
		BattleDamage.eJudgeType	inType
		)
	{
		BattleEffectManager		manager = sBattleEffectManager;

		manager.DoEntryHitEffect( inObject, inDamageData, inPosition, inZOffset, inType);
	}



	/// <summary>
	/// Maps an effect type to an animation index of the effect sprite; NONE, MAX and any unlisted
	/// value give 0.
	/// </summary>
	private int		GetEffectID( eEffectType inType )
	{
		int		effectID = 0;
		switch ( inType )
		{
		case eEffectType.SLASH_SMALL:		effectID	= 27;	break;
		case eEffectType.SLASH_BIG:			effectID	= 26;	break;

		case eEffectType.STRIKE_SMALL:		effectID	= 30;	break;
		case eEffectType.STRIKE_BIG:		effectID	= 29;	break;

		case eEffectType.ENEMY_SMALL:		effectID	= 19;	break;
		case eEffectType.ENEMY_BIG:			effectID	= 18;	break;

		case eEffectType.POKE_S:			effectID	= 25;	break;
		case eEffectType.POKE_L:			effectID	= 24;	break;

		case eEffectType.LIGHT:				effectID	= 23;	break;
		case eEffectType.ICE:				effectID	= 21;	break;
		case eEffectType.FIRE:				effectID	= 20;	break;
		case eEffectType.BLUEFIRE:			effectID	= 15;	break;
		case eEffectType.DARK:				effectID	= 17;	break;
		case eEffectType.BLACK:				effectID	= 14;	break;

		case eEffectType.BOMB_L:			effectID	= 13;	break;
		case eEffectType.BOMB_S:			effectID	= 16;	break;

		case eEffectType.THUNDER:			effectID	= 33;	break;

		case eEffectType.WATER:				effectID	= 34;	break;

		case eEffectType.SMOKE:				effectID	= 28;	break;
		case eEffectType.WARPIN:			effectID	= 31;	break;
		case eEffectType.WARPOUT:			effectID	= 32;	break;

		case eEffectType.GUARD:				effectID	= 12;	break;
		}

		return effectID;
	}


	private void EffectPlaySE( eEffectType inEffectType, Vector3 inPosition)
	{
		// -1 means silent: SMOKE, GUARD, NONE and MAX play nothing, and WARPIN and WARPOUT share
		// one label.
		int	playerSE = -1;
		switch ( inEffectType )
		{
		case eEffectType.SLASH_SMALL:		playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_slash_s;		break;
		case eEffectType.SLASH_BIG:			playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_slash_l;		break;

		case eEffectType.STRIKE_SMALL:		playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_strike_s;		break;
		case eEffectType.STRIKE_BIG:		playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_strike_l;		break;

		case eEffectType.ENEMY_SMALL:		playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_enemy_s;		break;
		case eEffectType.ENEMY_BIG:			playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_enemy_l;		break;

		case eEffectType.POKE_S:			playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_poke_s;		break;
		case eEffectType.POKE_L:			playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_poke_l;		break;

		case eEffectType.LIGHT:				playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_light;		break;
		case eEffectType.ICE:				playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_ice;		break;
		case eEffectType.FIRE:				playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_fire;		break;
		case eEffectType.BLUEFIRE:			playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_bluefire;	break;
		case eEffectType.DARK:				playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_dark;		break;
		case eEffectType.BLACK:				playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_black;		break;
		case eEffectType.BOMB_L:			playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_bomb_l;			break;
		case eEffectType.BOMB_S:			playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_bomb_s;			break;
		case eEffectType.THUNDER:			playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_thunder;	break;

		case eEffectType.WATER:				playerSE	= (int)SoundManager.eSELabel.SE_btleffect_ug_water;			break;

		case eEffectType.SMOKE:				playerSE	= -1;	break;
		case eEffectType.WARPIN:			playerSE	= (int)SoundManager.eSELabel.SE_psy_teleport01_01;	break;
		case eEffectType.WARPOUT:			playerSE	= (int)SoundManager.eSELabel.SE_psy_teleport01_01;	break;
		case eEffectType.GUARD:				playerSE	= -1;	break;
		}

		if ( playerSE >= 0 )
		{
			BattleUtility.BattlePlaySE3D( (SoundManager.eSELabel)playerSE, inPosition );
		}
	}


	/// <summary>
	/// Starts an effect at a screen position and depth with a y rotation in degrees, without
	/// jitter. It returns the sprite for the caller to follow, or null when all 16 are busy.
	/// </summary>
	public AnimSprite	EntryEffect( eEffectType inEffect, Vector2 inDrawPosition, float inZSort, float inDeg )
	{
		AnimSprite			spriteObject = null;

		foreach ( AnimSprite sprite in mEffectSprite )
		{
			if ( sprite.IsActive() )
			{
				continue;
			}

			sprite.SetActive( true );
			sprite.transform.position = CalcCamera.ScreenToGlobal( inDrawPosition, inZSort );
			sprite.transform.rotation = Quaternion.Euler( 0, inDeg, 0 );

			EffectPlaySE( inEffect, sprite.transform.position );

			sprite.SetShow( true );
			sprite.PlayAnimation( GetEffectID( inEffect ), true );

			spriteObject = sprite;

			break;
		}

		return spriteObject;
	}
}
