using UnityEngine;

/// <summary>
/// A pool of ray sprites that each start at a point (or around a target object), point along one
/// of MaxDegree directions and move, fade and animate until they end. Used for charge, spark and
/// splash effects; the owner adds the task with EntryRequestTask and takes it out with
/// RemoveRequestTask.
/// </summary>
public class ConvergentEffectTask : TaskBase
{
	public delegate void ConvergentDelegateFunc( ConvergentRay inRay );

	// Depth used when there is no target object to follow.
	private const float cBasePriority = 47f;

	/// <summary>
	/// One ray of the pool.
	/// </summary>
	public class ConvergentRay
	{
		public ConvergentRay( SpritePrefab.PrefabInfo inPrefabInfo )
		{
			EffectSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
			EffectSprite.Hide( true );
			EffectSprite.SetActive( false );
			BattleUtility.AddTimeStopSprite( EffectSprite.Sprite );
			IsIdleProcess = true;
		}

		public AnimSprite	EffectSprite	{ get; set; }
		public bool			IsIdleProcess	{ get; set; }
		public object		ReferensObject	{ get; set; }
		public int			SetDegree		{ get; set; }	// direction number, 0 to MaxDegree-1
		public Vector2		BaseOffset		{ get; set; }	// start point on screen
		public Vector2		OffsetPosition	{ get; set; }	// position relative to BaseOffset
		public Vector2		Vector			{ get; set; }	// direction of travel
		public float		Speed			{ get; set; }
		public float		Accel			{ get; set; }
		public float		Length			{ get; set; }	// start distance from BaseOffset
		public float		Alpha			{ get; set; }
		public float		AddAlpha		{ get; set; }
		public bool			IsAlpha			{ get; set; }
		public float		ZOffset			{ get; set; }
		public Vector2		EntryOffset		{ get; set; }
		// Removed when travel reaches the start point, and when the animation ends.
		public bool			IsEndVector		{ get; set; }
		public bool			IsEndAnimation	{ get; set; }

		public void RemoveRay()
		{
			IsIdleProcess = true;
			EffectSprite.SetShow( false );
			EffectSprite.SetActive( false );
		}
	}

	public ConvergentEffectTask( BattleObject inTargetObject, SpritePrefab.PrefabInfo inPrefabInfo, int inEffectNum, int inMaxDegree ) : base( "ConvergentEffect" )
	{
		TargetObject = inTargetObject;
		MaxDegree = inMaxDegree;
		RayList = new ConvergentRay[ inEffectNum ];
		for( int i = 0; i < inEffectNum; i++ ){
			RayList[ i ] = new ConvergentRay( inPrefabInfo );
		}
		EntryDelegate = null;
		UpdateDelegate = null;
	}

	public ConvergentDelegateFunc EntryDelegate { get; set; }
	public ConvergentDelegateFunc UpdateDelegate { get; set; }

	private BattleObject TargetObject { get; set; }
	private int MaxDegree { get; set; }
	private ConvergentRay[] RayList { get; set; }

	public ConvergentRay[] GetConvergentRayList()
	{
		return RayList;
	}

	public void SetTargetObject( BattleObject inTargetObject )
	{
		TargetObject = inTargetObject;
	}

	public void ReleaseTexture()
	{
		foreach( ConvergentRay ray in RayList ){
			BattleUtility.RemoveTimeStopSprite( ray.EffectSprite.Sprite );
			ray.EffectSprite.DeleteSprite();
			ray.EffectSprite = null;
		}
		RayList = new ConvergentRay[ 0 ];
	}

	public void EntryRequestTask()
	{
		BattleManager.GetBattleManager.PsychicsTaskManager.AddTask( this );
	}

	public void RemoveRequestTask()
	{
		foreach( ConvergentRay ray in RayList ){
			if( ! ray.IsIdleProcess ) ray.RemoveRay();
		}
		RemoveTask();
	}

	// A ray that only plays its animation where it is put.
	public ConvergentRay EntryConvergentEffect( int inAnimID, Vector2 inOffset, float inZOffset )
	{
		return EntryConvergentEffect( inAnimID, inOffset, 0f, 0f, 0f, inZOffset );
	}

	// A ray that starts inLength out along its direction and travels at inSpeed, growing by
	// inAccel each frame: inward when it has a length, outward from the point when not.
	public ConvergentRay EntryConvergentEffect( int inAnimID, Vector2 inOffset, float inSpeed, float inAccel, float inLength, float inZOffset )
	{
		return Entry( inAnimID, inOffset, inSpeed, inAccel, inLength, inZOffset, false, 1f, 0f );
	}

	// As above, and the ray's alpha starts at inAlpha and changes by inAddAlpha each frame; it
	// ends when it fades out.
	public ConvergentRay EntryConvergentAlphaEffect( int inAnimID, Vector2 inOffset, float inSpeed, float inAccel, float inAlpha, float inAddAlpha, float inLength, float inZOffset )
	{
		return Entry( inAnimID, inOffset, inSpeed, inAccel, inLength, inZOffset, true, inAlpha, inAddAlpha );
	}

	private ConvergentRay Entry( int inAnimID, Vector2 inOffset, float inSpeed, float inAccel, float inLength, float inZOffset, bool inIsAlpha, float inAlpha, float inAddAlpha )
	{
		ConvergentRay ray = null;
		foreach( ConvergentRay r in RayList ){
			if( r.IsIdleProcess ){
				ray = r;
				break;
			}
		}
		// Every ray is in use: nothing is added.
		if( ray == null ) return null;

		ray.IsIdleProcess = false;
		ray.IsEndVector = true;
		ray.IsEndAnimation = true;
		ray.SetDegree = Random.Range( 0, MaxDegree );
		float degree = ( 360.0f / MaxDegree ) * ray.SetDegree;
		// Screen y grows downward.
		Vector2 dir = new Vector2( Mathf.Cos( degree * Mathf.Deg2Rad ), -Mathf.Sin( degree * Mathf.Deg2Rad ) );
		ray.EntryOffset = inOffset;
		ray.BaseOffset = GetBasePosition( inOffset );
		ray.Length = inLength;
		ray.OffsetPosition = dir * inLength;
		ray.Vector = ( inLength > 0f ) ? -dir : dir;
		ray.Speed = inSpeed;
		ray.Accel = inAccel;
		ray.ZOffset = inZOffset;
		ray.IsAlpha = inIsAlpha;
		ray.Alpha = inAlpha;
		ray.AddAlpha = inAddAlpha;

		AnimSprite sprite = ray.EffectSprite;
		sprite.SetActive( true );
		sprite.SetShow( true );
		sprite.PlayAnimation( inAnimID, true );
		sprite.transform.rotation = Quaternion.Euler( 0f, 0f, degree );
		sprite.Color = new Color( 1f, 1f, 1f, inIsAlpha ? inAlpha : 1f );
		UpdateRayPosition( ray );

		if( EntryDelegate != null ) EntryDelegate( ray );
		return ray;
	}

	private Vector2 GetBasePosition( Vector2 inOffset )
	{
		if( TargetObject == null ) return inOffset;
		return TargetObject.ScreenPosition + inOffset;
	}

	private void UpdateRayPosition( ConvergentRay inRay )
	{
		float priority = ( ( TargetObject != null ) ? TargetObject.Priority : cBasePriority ) + inRay.ZOffset;
		inRay.EffectSprite.Priority = priority;
		inRay.EffectSprite.Position = CalcCamera.ScreenToGlobal( inRay.BaseOffset + inRay.OffsetPosition, priority );
	}

	public override void UpdateTask()
	{
		foreach( ConvergentRay ray in RayList ){
			if( ! ray.IsIdleProcess ){
				if( TargetObject != null ) ray.BaseOffset = GetBasePosition( ray.EntryOffset );

				Vector2 before = ray.OffsetPosition;
				ray.OffsetPosition += ray.Vector * ray.Speed;
				ray.Speed += ray.Accel;
				// A ray coming in ends once it passes its start point.
				if( ray.IsEndVector && ray.Length > 0f && Vector2.Dot( before, ray.OffsetPosition ) <= 0f ){
					ray.RemoveRay();
				}
				else if( ray.IsAlpha ){
					ray.Alpha += ray.AddAlpha;
					ray.EffectSprite.Color = new Color( 1f, 1f, 1f, Mathf.Clamp01( ray.Alpha ) );
					if( ray.Alpha <= 0f ) ray.RemoveRay();
				}
				if( ! ray.IsIdleProcess ){
					if( ray.IsEndAnimation && ! ray.EffectSprite.IsAnimating() ){
						ray.RemoveRay();
					}
					else{
						UpdateRayPosition( ray );
					}
				}
			}
			if( UpdateDelegate != null ) UpdateDelegate( ray );
		}
	}
}
