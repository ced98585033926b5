/*
 * Creates a one-hit-point monster flagged IGNORE that attaches itself to its parent World's fiber
 * manager. On boot it plays a sound at the field centre and, for each of the first six set-badge
 * entries whose ID is not 65535, spawns a type-2 badge entry through the shared BOSS02 object near
 * the player's screen position. Its main step does nothing.
 */
using UnityEngine;

namespace mm
{
	public class BOSS02_04 : Monster
	{
		const int PIPELINE_MAIN = 0;
		const int PIPELINE_PROC = 1;
		const int PIPELINE_DRAW = 2;
		
		int mVersion;
		
		BOSS02 mCommon;
		
		public BOSS02_04(int paramId,float x,float y) : base(paramId,x,y)
		{
			mCommon = BOSS02.GetInstance;
			if (mCommon == null)
			{
				mCommon = new BOSS02(this);
			}
		}
		
		public override void OnInitialize()
		{
			base.OnInitialize();
		}

		public override void OnRelease()
		{
			base.OnRelease();
		}

		public override void OnStart()
		{
			SetVersion(mVersion);
			
			mBattleMonster.HP = mBattleMonster.MaxHP = 1;
			mBattleMonster.SetFlag(BattleObject.eFlag.IGNORE);
			
			((World)Parent).FiberManager.Attach(this);
			
		}

		protected override void boot()
		{
			mNextState = string.Empty;
			
			S_FuncInit();
			Next(PIPELINE_MAIN,S_FuncMain);
		}
		
		protected override void settle()
		{
			S_FuncTerm();
		}
		
		void S_FuncInit()
		{
			BtlSnd_PlaySE(SoundManager.eSELabel.SE_B008_genkakuhoukai, BtlFld_GetCenterX());
			
			PlayerParam s_player = PlayerParam.GetPlayerParam;
			PlayerParam.SetBadgeData r_badge = s_player.SetBadge;
			Vector2 bpos = BattlePlayer.GetBattlePlayer.ScreenPosition;
			Vector2 pos = Vector2.zero;
			// Offsets use the int Random.Range, whose maximum is exclusive, then scale by 3. x
			// therefore falls in -192..189 and y in -144..141 around the player.
			for (int i=0; i < 6; i++ )
			{
 				PlayerParam.SetBadgeInfo badgeinfo = r_badge.SetBadgeArray[i];

				if( badgeinfo.ID != 65535 )
				{
					pos = new Vector2( UnityEngine.Random.Range( -64, 64 )*3, UnityEngine.Random.Range( -48, 48 )*3 );
					mCommon.Boss02_BadgeEntry( this, 2, bpos+pos , 0f, 0f);
				}
			}
		}

		void S_FuncMain()
		{
		}

		void S_FuncDraw()
		{	
		}

		void S_FuncTerm()
		{
		}
	}
}
