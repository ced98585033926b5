/*
 * Recognises a circle drawn with one touch drag in battle. While the attempt runs, each update
 * stores the touch screen position in a 256-entry buffer and sprays particles along the stroke,
 * adding interpolated particles across fast moves. It also moves a spray sprite to the finger.
 * After each sample the stroke is tested as a closed circle: a match fades the particles out and
 * ends as Success with CenterPosition and LastPosition filled in. Releasing the drag ends as
 * Failed, and passing 2 seconds or filling the buffer ends as TimeUp.
 */
using UnityEngine;
using static StateFuncs;

namespace BattleCircleCheck
{
	public class CircleCheck : TaskBase
	{
		private enum eStatus
		{
			None,
			Sampling,
			Success_Mark,
			Success_End,
			Failed,
		}

		private enum eAnimID
		{
			SprayAnim = 192,
		}

		private const float cCheckTime = 2.0f;

		public const int cBufferSize = 256;
		public const float cParticleSize = 100;
		private const float	cNearLengthMax = 18;
		private const float cJoingLimitLength = 48;
		private const float cDiameterMin = 144;
		private const float cDiameterMax = 768;
		private const float cLimitRangeDiff = 192;
		private const float cInterpolationLengthMax = 96;
		private const int	cInterpolationMax = 4;
		private const float cAlphaParam = 2.9032257f;


		/// <summary>
		/// Builds the spray sprite once, bound to the UI camera and UI layer and left hidden and
		/// inactive; the two state names registered here are the ones SetState switches between.
		/// </summary>
		public CircleCheck() : base( "CircleCheck")
		{
			BattleManagerObject = BattleManager.GetBattleManager;
			BattlePlayerObject = BattlePlayer.GetBattlePlayer;
			BattleTouchObject = BattlePlayerObject.BattleTouch;

			TouchList = new Vector2[ cBufferSize ];
			ParticleDraw = BattleManager.GetBattleManager.Spray;

			SpritePrefab prefab = BattleManager.GetBattleManager.BattlePrefab;

			SpritePrefab.PrefabInfo info = prefab.FindSpritePrefab( "Touch" );
			SpraySprite = new AnimSprite( info.CreateSprite( Vector3.zero ) );
			SpraySprite.Sprite.SetCamera( UICamera.GetUICamera().GetCamera() );
			SpraySprite.Sprite.gameObject.layer = LayerMask.NameToLayer( "UI" );
			SpraySprite.Hide( true );
			SpraySprite.SetActive( false );

			State.Add( new StateFuncBase( "CircleCheck", Func_CircleCheck ) );
			State.Add( new StateFuncBase( "Success", Func_Success ) );

			IsProcess = false;
		}

		public void ReleaseTexture()
		{
			SpraySprite.DeleteSprite();
			SpraySprite = null;
		}

		
		private void Func_CircleCheck()
		{
			// Any command other than a drag ends the attempt as Failed before the sample is
			// stored.
			if ( BattleTouchObject.TouchCommand != BattleTouch.eTouchCommand.DRAG )
			{
				RemoveTask();
				Result = eResult.Failed;
				return;
			}

			// Interpolation needs at least three stored samples and only fires when the finger
			// moved more than 18 units since the last one.
			if ( CurrentIndex > 2 )
			{
				Vector2 nowPos = BattleTouchObject.TouchToScreenPos;
				Vector2 lengthPos = TouchList[CurrentIndex-1] - nowPos;
				if ( lengthPos.sqrMagnitude > ( cNearLengthMax ) * ( cNearLengthMax ) )
				{
					float len = lengthPos.magnitude;

					int Num = 0;
					// The filler count grows with distance, up to 4. A 60-unit jump gives (int)(4
					// × 60/96) = 2, a 20-unit jump gives 0 and is raised to 1, and 96 or more
					// gives 4.
					if ( len >= cInterpolationLengthMax )
					{
						Num = cInterpolationMax;
					}
					else
					{
						Num = (int)(cInterpolationMax * ( len / cInterpolationLengthMax ));
						if ( Num <= 0 )
						{
							Num = 1;
						}
					}

					// Fillers sit at multiples of 1/(Num+2) from the current point toward the
					// previous one, so with Num 2 they fall at 0.25 and 0.5 and neither end point
					// is repeated.
					float step = 1.0f / ( Num + 2 );
					float val = step;
					for ( int i = 0; i < Num; i++ )
					{
						Vector2 iterpolationPos = Vector2.Lerp( BattleTouchObject.TouchToScreenPos, TouchList[CurrentIndex-1], val );
						Vector3 splayPos = CalcCamera.ScreenToGlobal( iterpolationPos, 47 );
						ParticleDraw.AddParticle( splayPos );
						val += step;
					}
				}
			}

			// CurrentIndex stays below 256 here, because the attempt ends as soon as it reaches
			// the buffer size below.
			TouchList[CurrentIndex] = BattleTouchObject.TouchToScreenPos;

			Vector2 currentPos = TouchList[CurrentIndex];
			Vector3 globalPos = CalcCamera.ScreenToGlobal( currentPos, 47 );
			ParticleDraw.AddParticle( globalPos );

			CurrentIndex++;

			DrawSplay( globalPos );

			// A recognised circle wins over the time and buffer limits in the same update.
			if ( CheckDrawCircle() )
			{
				State.SetState( "Success" );
			}
			else if ( State.Timer >= cCheckTime || CurrentIndex >= cBufferSize )
			{
				RemoveTask();
				Result = eResult.TimeUp;
			}
		}

		private void Func_Success()
		{
			// Alpha starts at 1 and drops by about 2.9 per second, so the fade takes roughly 0.34
			// s before Success is set.
			SetAlpha -= cAlphaParam * Time.deltaTime;
			Color alpha = new Color( 1, 1, 1, SetAlpha );

			ParticleDraw.SetColorAll( alpha );

			if ( SetAlpha <= 0.0f )
			{
				ParticleDraw.ClearParticle();
				Result = eResult.Success;
				RemoveTask();
			}
		}


		/// <summary>
		/// Treats the first and the middle sample as the two ends of a diameter. It passes only
		/// when the newest sample is within 48 units of the first, that diameter is 144 to 768
		/// units, and distances from its midpoint to the earlier samples differ by at most 192.
		/// With 11 samples, index 5 is the opposite point and index 10 must close the loop.
		/// </summary>
		private bool CheckDrawCircle()
		{
			if ( CurrentIndex <= 2 )
			{
				return false;
			}

			int lastcount = CurrentIndex - 1;
			Vector2 centerPos = Vector2.zero;

			Vector2 startDif = TouchList[lastcount] - TouchList[0];
			if ( startDif.sqrMagnitude > cJoingLimitLength * cJoingLimitLength )
			{
				return false;
			}

			int centertray = lastcount / 2;
			Vector2 diff = TouchList[centertray] - TouchList[0];
			float centerDiff = diff.sqrMagnitude;
			if ( centerDiff < cDiameterMin*cDiameterMin || centerDiff > cDiameterMax*cDiameterMax )
			{
				return false;
			}

			centerPos = TouchList[0] + ( diff / 2 );

			float minRange = float.MaxValue;
			float maxRange = 0;
			// The newest sample is left out of the spread and only checked for closing the loop.
			for ( int i = 0; i < lastcount; i++ )
			{
				Vector2 len = centerPos - TouchList[i];
				float val = len.sqrMagnitude;
				if ( minRange > val )
				{
					minRange = val;
				}

				if ( maxRange < val )
				{
					maxRange = val;
				}
			}

			minRange = Mathf.Sqrt( minRange );
			maxRange = Mathf.Sqrt( maxRange );

			if ( maxRange - minRange > cLimitRangeDiff )
			{
				return false;
			}

			CenterPosition = centerPos;
			LastPosition = TouchList[lastcount];
			return true;
		}


		/// <summary>
		/// Maps the world point through the touch camera's viewport into UI camera space, so the
		/// sprite lands on the same screen spot, and forces its depth to 45.
		/// </summary>
		private void DrawSplay( Vector3 inSplayPosition )
		{
			SpraySprite.SetShow( true );
			SpraySprite.PlayAnimation( (int)(eAnimID.SprayAnim) );

			BattleCamera battleCamera = BattleCamera.GetBattleCamera;
			UICamera uiCamera = UICamera.GetUICamera();

			Vector2 viewportPos = battleCamera.GetTouchCamera().WorldToViewportPoint( inSplayPosition );
			Vector3 localPos = uiCamera.GetCamera().ViewportToWorldPoint( viewportPos );

			localPos.z = 45;
			SpraySprite.Position = localPos;
		}


		/// <summary>
		/// Result is cleared before queuing, so pollers see None until the attempt ends.
		/// </summary>
		public void ProcessStart()
		{
			Result = eResult.None;
			IsProcess = true;

			BattleManagerObject.PsychicsTaskManager.AddTask( this );
		}


		public void ProcessEnd()
		{
			if ( IsProcess == true )
			{
				RemoveTask();
			}
		}


		public override void UpdateTask()
		{
			if ( IsProcess && SpraySprite.IsActive() )
			{
				// While the boss death effect runs, the sprite is hidden and the state machine
				// skips that frame.
				if ( mm.BossDeadEffect.IsActiveBossDeadEffect )
				{
					SpraySprite.SetShow( false );
					return;
				}
				else
				{
					SpraySprite.SetShow( true );
				}
			}


			State.Update();
		}


		/// <summary>
		/// The sprite becomes active here but stays hidden until the first DrawSplay.
		/// </summary>
		public override void DoInitTask()
		{
			SetAlpha = 1.0f;
			ParticleDraw.ClearParticle();
			ParticleDraw.SetColorAll( new Color( 1, 1, 1, SetAlpha ) );

			CurrentIndex = 0;

			SpraySprite.SetActive( true );
			State.SetState( "CircleCheck" );
		}

		public override void DoFinishTask()
		{
			// Clearing IsProcess makes a later ProcessEnd do nothing.
			IsProcess = false;

			ParticleDraw.ClearParticle();

			SpraySprite.SetShow( false );
			SpraySprite.SetActive( false );
		}



		private BattleManager			BattleManagerObject;
		private BattlePlayer			BattlePlayerObject;
		private BattleTouch				BattleTouchObject;

		private bool					IsProcess { get; set; }

		/// <summary>
		/// Stroke in draw order; CurrentIndex is both the count of valid entries and the next slot
		/// to write.
		/// </summary>
		private Vector2[]				TouchList { get; set; }
		private int						CurrentIndex { get; set; }

		public Vector2					CircleCenter { get; set; }
		
		private float					SetAlpha { get; set; }

		private SprayParticle			ParticleDraw { get; set; }
		private AnimSprite				SpraySprite { get; set; }

		public eResult					Result { get; set; }

		public Vector2 					CenterPosition { get; set; }
		public Vector2 					LastPosition { get; set; }
	}
}
