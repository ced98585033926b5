using UnityEngine;

namespace BarrierBase
{
	/// <summary>
	/// The barrier's attribute.
	/// </summary>
	public enum eBarrierType
	{
		Water,
		Fire,
		Dark,
	}

	/// <summary>
	/// The barrier drawn around the player while PsychicsBarrier holds it up. The fire and dark
	/// barriers hurt what they touch; the water barrier only shields.
	/// </summary>
	public class PsychicsBarrierChildTask : TaskBase
	{
		private enum eAnimID
		{
			Water	= 0,
			Fire	= 1,
			Dark	= 2,
		}

		public PsychicsBarrierChildTask( PsychicsBarrier inParent, SpritePrefab.PrefabInfo inPrefabInfo ) : base( "PsychicsBarrierChild" )
		{
			Parent = inParent;
			IsProcessIdle = true;

			BarrierSprite = new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
			BarrierSprite.Hide( true );
			BarrierSprite.SetActive( false );
			BattleUtility.AddTimeStopSprite( BarrierSprite.Sprite );
		}

		public bool IsProcessIdle { get; set; }

		private PsychicsBarrier Parent { get; set; }
		private AnimSprite BarrierSprite { get; set; }
		private int AnimID { get; set; }
		private bool IsDamage { get; set; }
		private DamageParam.eDamageID DamageID { get; set; }

		public void ReleaseTexture()
		{
			BattleUtility.RemoveTimeStopSprite( BarrierSprite.Sprite );
			BarrierSprite.DeleteSprite();
			BarrierSprite = null;
		}

		public void SetTypeParam( eBarrierType inType )
		{
			IsDamage = true;
			switch( inType )
			{
			case eBarrierType.Fire:
				AnimID = (int)eAnimID.Fire;
				DamageID = DamageParam.eDamageID.FIREBARRIER;
				break;
			case eBarrierType.Dark:
				AnimID = (int)eAnimID.Dark;
				DamageID = DamageParam.eDamageID.DARKBARRIER;
				break;
			default:
				AnimID = (int)eAnimID.Water;
				IsDamage = false;
				break;
			}
		}

		public void ProcessStart()
		{
			IsProcessIdle = false;
			BarrierSprite.SetActive( true );
			BarrierSprite.SetShow( true );
			BarrierSprite.PlayAnimation( AnimID, true );
			UpdatePosition();
		}

		public void ProcessEnd()
		{
			if( ! IsProcessIdle ) RemoveTask();
		}

		private void UpdatePosition()
		{
			BattlePlayer player = Parent.PlayerObject;
			Vector2 lScreenPosition = player.DrawPosition;
			lScreenPosition.y += player.MarkOffset.y;
			BarrierSprite.Priority = player.Priority - 0.0001f;
			BarrierSprite.transform.position = CalcCamera.ScreenToGlobal( lScreenPosition, BarrierSprite.Priority );
		}

		public override void UpdateTask()
		{
			UpdatePosition();
			if( ! BarrierSprite.IsAnimating() ) BarrierSprite.PlayAnimation( AnimID, true );

			if( IsDamage ){
				BattlePlayer player = Parent.PlayerObject;
				PsychicUtility.DamageLocate( Parent, DamageID, player.ScreenPosition, player.ZOffset );
			}
		}

		public override void DoFinishTask()
		{
			IsProcessIdle = true;
			BarrierSprite.Hide( true );
			BarrierSprite.SetActive( false );
		}
	}
}
