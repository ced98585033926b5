/*
 * Runs one phase of a boss battle as a per-frame state machine. The constructor reuses the shared
 * BOSS03 object or creates it. boot runs S_FuncInit and registers the main and draw callbacks on
 * their pipelines, and S_SetProc puts the current action on the process pipeline. Actions go from
 * appear to idle, then alternate between throwing badges and idle while kindan enemies wait.
 * S_FuncMain counts kindan deaths into _connect, and once four have died, idle hands over to the
 * transition into the next sequence.
 */
using System.Collections.Generic;
using UnityEngine;

namespace mm
{
	// 南丁格尔_1進行（投げ針・扉）
	public class BOSS03_00 : Monster
	{
		// パイプライン
		private const int PIPELINE_MAIN = 0;
		private const int PIPELINE_PROC = 1;
		private const int PIPELINE_DRAW = 2;

		// ディレクション
		private const int DIR_SEQ_ID_THRW_BDGE = 0;
		private const int DIR_SEQ_ID_WARP_OUT = 1;
		private const int DIR_SEQ_ID_WAIT = 2;

		private int mVersion;
		private BOSS03 mCommon;

		// 局所変数
		private int _cnt;
		private float _delta;
		private int _phase;

		private int _numEnm;
		private BOSS03.BOSS03_SEQ1_CONNECT _connect;
		private bool _is_throw_badge;

        private static Dictionary<string, int> vo;

		// コンストラクタ
		public BOSS03_00(int paramId, float x, float y)  : base (paramId, x, y)
		{
			// Instances share one BOSS03; only the first instance creates it, passing itself.
			mCommon = BOSS03.GetInstance;
			if(mCommon == null)
			{
				mCommon = new BOSS03(this);
			}
			mCommon.SetupSprite();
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
			base.OnStart(mCommon.GetPrefabName(PIPELINE_DRAW, false));
		}
		
		// 起動ハンドリング
		protected override void boot()
		{
			mNextState = string.Empty;
			S_FuncInit();
			Next(PIPELINE_MAIN, S_FuncMain);
			Next(PIPELINE_DRAW, S_FuncDraw);
		}
		
		// 停止ハンドリング
		protected override void settle()
		{
			S_FuncTerm();
			BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
		}

		// プロセス初期化
		private void S_SetProc(System.Action pvProc)
		{
			// Resets _phase and _cnt, which every process uses as its step counter, so each
			// process sees _cnt == 0 on its first frame.
			Next(PIPELINE_PROC, pvProc);
			BtlEnm_InitProc();
			_phase = 0;
			_cnt = 0;
		}
		
		// バトル登場演出
		private void S_ProcAppear()
		{
			if(_cnt == 0)
			{
				_cnt++;
				BtlEnm_EntryGaugeBS();
				BtlMgr_SetMode_Direct();
			}
			
			// Appear continues until BtlEnm_ProcAppear returns false, then idle begins with
			// collision asleep.
			if(!BtlEnm_ProcAppear())
			{
				BtlCol_Sleep(true);
				S_SetProc(S_ProcIdle);
			}
		}

		// 常時待機
		private void S_ProcIdle()
		{
			if(_cnt == 0)
			{
				_cnt++;
				BtlAnm_SetAnm(1, 0);
				// _delta is a countdown decreased by GetDeltaTime, so throwing is only allowed
				// once it has reached zero and at least one kindan is waiting.
				_delta = 10.0f;
			}

			// The sequence change is checked first, so it wins over a pending throw.
			if (_connect.isToSeq2)
			{
				S_SetProc(S_ProcDirectionToSeq2);
				return;
			}
			if (_delta <= 0.0f && mCommon.Boss03_KindanMgr_AwaitKindanCnt() > 0)
			{
				S_SetProc(S_ProcThrowBadge);
				return;
			}
			if (_delta > 0.0f)
			{
				_delta -= GetDeltaTime;
			}
		}
		
		// バッジ一斉投擲
		private void S_ProcThrowBadge()
		{
			if(_cnt == 0)
			{
				BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_minami_btl_fb04, _obj_x);
			}
			
			// _cnt++ passes the old value, so S_SimpleThrowBadge gets 0 on the first frame and
			// starts its animation.
			if(!S_SimpleThrowBadge(_cnt++))
			{
				S_SetProc(S_ProcIdle);
			}
		}

		private void S_ProcDirectionToSeq2()
		{
			switch (_phase)
			{
				case 0:
				{
					if(_cnt == 0)
					{
						BtlSnd_PlaySE_Disp(SoundManager.eStreamLabel.STRM_minami_btl_fb03, _obj_x);
					}
		
					if(!S_SimpleThrowBadge(_cnt++))
					{
						_phase = 1;
						_cnt = 0;
					}
					break;
				}

				case 1:
				{
					if (_cnt == 0)
					{
						_cnt++;
						BtlAnm_SetAnm(8, 1);
					}

					if (BtlAnm_IsEnd())
					{
						BtlObj_SetFlag(16u);
						BtlObj_SetFlag(4u);
						BtlCol_Sleep(true);
						BtlEnm_SetFlag(1u);
						
						// Requests sequence 1 for this enemy, after the flags above and sleeping
						// collision have taken it out of play.
						BOSS03.BOSS03_SEQCHG_PARAM param;
						param.enm = this;
						param.seqID = 1;
						mCommon.Boss03_SeqChg_Entry(param);

						_phase = 2;
						_cnt = 0;
					}
					break;
				}
				case 2:
				{
					// _cnt only counts frames on which a type 142 entry exists; the boss battle is
					// removed and this enemy killed on the third such frame.
					var res = BtlEnm_GetEntryByType(142, 0);
					if (res)
					{
						if ((_cnt += 1) > 2)
						{
							BtlMgr_RemoveBossBattle();
							Kill();
						}
					}

					break;
				}
			}

		}
		
		// 特殊行動
		private void S_ProcSpecial()
		{
			if(!BtlEnm_ProcSpecial(1, 1))
			{
				S_SetProc(S_ProcIdle);
			}
		}

		// バッジ単体投擲
		private bool S_SimpleThrowBadge(int cnt)
		{
			if (cnt == 0)
			{
				BtlAnm_SetAnm(16, 1);
				BtlEnm_SetFlipH(false);
				_is_throw_badge = false;
			}

			// The flag makes the release happen once per throw, at animation frame 24 or later;
			// the loop repeats Boss03_SetThrowBadge until the await count reports zero.
			if (BtlAnm_GetFrame() >= 24 && !_is_throw_badge)
			{
				_is_throw_badge = true;
				while (mCommon.Boss03_KindanMgr_AwaitKindanCnt() > 0)
				{
					mCommon.Boss03_SetThrowBadge(this, 0);
				}

				this.BtlSnd_PlaySE_Disp(global::SoundManager.eSELabel.SE_B005_badge_nage01, this._obj_x);
			}

			// Returning false when the animation ends is what tells callers to move on.
			if (BtlAnm_IsEnd()) return false;

			return true;
		}
		
		private void S_Callback_DeadKindan(int cnt)
		{
		}

		// バトル開始化
		private void S_FuncInit()
		{
			mCommon.Boss03_KindanMgr_Init(this);
			mCommon.Boss03_KindanMgr_ResetAppeared(false);
			mCommon.Boss03_KindanMgr_SetDeadKindanCallback(S_Callback_DeadKindan);
			
			// ステータス初期化
			BtlEnm_Init();
			
			// モーション初期化
			BtlAnm_SetMode(1);
			BtlAnm_SetAnm(1, 0, true);
			
			// 座標初期化
			BtlEnm_Flip2Ply();
			BtlEnm_SetGva(false);
			// The boss is centred horizontally, with its height taken from the top of the clip
			// field at that x.
			_obj_x = BtlFld_GetCenterX();
			_obj_y = BattleField.GetBattleField.GetClipField().ClipTop(_obj_x);
			_obj_z = 222.0f;
			
			BtlObj_SetFlag(32u);
			BtlObj_SetFlag(16u);
			BtlCol_Sleep(true);

			// ボス戦セット
			BtlMgr_SetBossBattle();

			S_SetProc(S_ProcAppear);
		}
		
		// 常時処理
		private void S_FuncMain()
		{
			BtlMgr_GetBossBattleHP();

			{
				if(BtlEnm_IsOff())
				{
					// While the enemy is off, a pending SPECIAL request is taken off, and kill
					// counting and BtlEnm_Main are skipped for the frame.
					if(BattleMonster.Request == BattleObject.eRequestType.SPECIAL)
					{
						BattleMonster.GetRequest();
					}
					return;
				}
				
				// A queued state is applied once and then cleared; only StateSpecial selects a
				// process.
				if(mNextState != string.Empty) 
				{
					mState = mNextState;
					
					switch(mState)
					{
                        case StateSpecial:
	                        S_SetProc(S_ProcSpecial);
	                        break;
					}
					
					mNextState = string.Empty;
				}
			}

			// Example: _numEnm was 3 and 1 remain, so 2 is added to both kill counters, and at a
			// total of 4 the transition is flagged. A rise in the count adds nothing.
			int numEnmKindan = mCommon.Boss03_GetKindanEnmEntryNum();
			if (numEnmKindan < _numEnm)
			{
				int numKill = _numEnm - numEnmKindan;
				_connect.cntTotalKill += numKill;
				_connect.cntKill += numKill;

				if (_connect.cntTotalKill >= 4)
				{
					_connect.isToSeq2 = true;
				}
			}
			_numEnm = numEnmKindan;

			BtlEnm_Main();
		}
		
		// 描画処理
		private void S_FuncDraw()
		{
			BtlEnm_Draw();
		}

		// 組み込みの完了化
		private void S_FuncTerm()
		{

		}

        /*クラス変数一覧
		    変数名                         　型         　初期化/暗黙初期化                  
		    PIPELINE_MAIN                    int          0                              
		    PIPELINE_PROC                    int          1                              
		    PIPELINE_DRAW                    int          2                              
		    DIR_SEQ_ID_THRW_BDGE             int          0                              
		    DIR_SEQ_ID_WARP_OUT              int          1                              
		    DIR_SEQ_ID_WAIT                  int          2
        */
	}
}
