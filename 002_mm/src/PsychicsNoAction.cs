/// <summary>
/// Psychics BattleBadge makes for these badge kinds, whose workings the first commit does not
/// hold. Like an unknown kind, such a badge shows its picture but never starts.
/// </summary>
public abstract class PsychicsNoAction : PsychicsBase
{
	/// <summary>
	/// Each subclass below routes through this constructor, passing only its own name to
	/// PsychicsBase, so every one of these badge kinds is built the same way.
	/// </summary>
	public PsychicsNoAction( string inName, BattleBadge inParentBadge ) : base( inName, inParentBadge )
	{
		SpritePrefab		lPrefab		= BattleManager.GetBattleManager.BattlePrefab;
		// PsychicsRecovery registers the same prefab name and path, so these badges draw from the
		// same "Other" sprite set as the healing ones.
		SpritePrefab.PrefabInfo	lPrefabInfo	= lPrefab.AddSpritePrefab( "Other", "Player/psychics/BtlPsy_Other" );
		// Only the badge's own picture is made from that prefab; unlike PsychicsRecovery, no
		// effect sprite is created or added to the time-stop list.
		ParentBadge.CreateBadgeSprite( lPrefabInfo );
	}

	/// <summary>
	/// inIsBoot is ignored, so neither a touch nor any other condition reports that the badge
	/// should start.
	/// </summary>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		return false;
	}

	/// <summary>
	/// Should such a task still be run, it removes itself on its first update and so never acts or
	/// draws anything.
	/// </summary>
	public override void UpdateTask()
	{
		RemoveTask();
	}
}

// FIREWAVE_D
public class Pyrokinesis : PsychicsNoAction
{
	/// <summary>
	/// This and every class below differ only in the name string, which matches the class name;
	/// none overrides any member.
	/// </summary>
	public Pyrokinesis( BattleBadge inParentBadge ) : base( "Pyrokinesis", inParentBadge ) {}
}

// FIRESTORM_P
public class FireStomeP : PsychicsNoAction
{
	public FireStomeP( BattleBadge inParentBadge ) : base( "FireStomeP", inParentBadge ) {}
}

// ICEPILLAR_S
public class PiercingPillarSlash : PsychicsNoAction
{
	public PiercingPillarSlash( BattleBadge inParentBadge ) : base( "PiercingPillarSlash", inParentBadge ) {}
}

// ICEPILLAR_R
public class PiercingPillarRepeat : PsychicsNoAction
{
	public PiercingPillarRepeat( BattleBadge inParentBadge ) : base( "PiercingPillarRepeat", inParentBadge ) {}
}

// ICEBIND_P
public class Freeze : PsychicsNoAction
{
	public Freeze( BattleBadge inParentBadge ) : base( "Freeze", inParentBadge ) {}
}

// ROCKBIND_T
public class RockBind : PsychicsNoAction
{
	public RockBind( BattleBadge inParentBadge ) : base( "RockBind", inParentBadge ) {}
}

// FIREBALL_S
public class FlamePoint : PsychicsNoAction
{
	public FlamePoint( BattleBadge inParentBadge ) : base( "FlamePoint", inParentBadge ) {}
}

// THUNDERBALL_Z
public class SparkPoint : PsychicsNoAction
{
	public SparkPoint( BattleBadge inParentBadge ) : base( "SparkPoint", inParentBadge ) {}
}

// WATERBALL_T
public class SplashPoint : PsychicsNoAction
{
	public SplashPoint( BattleBadge inParentBadge ) : base( "SplashPoint", inParentBadge ) {}
}

// ELECTRICGEN_R
public class DischargeRepeat : PsychicsNoAction
{
	public DischargeRepeat( BattleBadge inParentBadge ) : base( "DischargeRepeat", inParentBadge ) {}
}

// PSYCHOBOMB_T
public class TimeBomb : PsychicsNoAction
{
	public TimeBomb( BattleBadge inParentBadge ) : base( "TimeBomb", inParentBadge ) {}
}

// FIREWORKS_P
public class Explosion : PsychicsNoAction
{
	public Explosion( BattleBadge inParentBadge ) : base( "Explosion", inParentBadge ) {}
}

// OBJECTBOMB_P
public class PressurizeMine : PsychicsNoAction
{
	public PressurizeMine( BattleBadge inParentBadge ) : base( "PressurizeMine", inParentBadge ) {}
}

// BLACKHOLL_P
public class Sweeper : PsychicsNoAction
{
	public Sweeper( BattleBadge inParentBadge ) : base( "Sweeper", inParentBadge ) {}
}

// BLACKHOLL_Z
public class BlackHole : PsychicsNoAction
{
	public BlackHole( BattleBadge inParentBadge ) : base( "BlackHole", inParentBadge ) {}
}

// LOCKONTHUNDER_T
public class ThunderBolt : PsychicsNoAction
{
	public ThunderBolt( BattleBadge inParentBadge ) : base( "ThunderBolt", inParentBadge ) {}
}

// LOCKONTHUNDER_D
public class ThunderStorm : PsychicsNoAction
{
	public ThunderStorm( BattleBadge inParentBadge ) : base( "ThunderStorm", inParentBadge ) {}
}

// LOCKONTHUNDER_P
public class ThunderCloud : PsychicsNoAction
{
	/// <summary>
	/// A further kind with no workings is added the same way: a subclass whose constructor passes
	/// its name and badge to this base.
	/// </summary>
	public ThunderCloud( BattleBadge inParentBadge ) : base( "ThunderCloud", inParentBadge ) {}
}
