/*
 * Runs a boss enemy as a per-tick state machine with two variants. Version 0 is the full boss: it
 * handles the Kindan manager, sequence changes, badge throws and the NOIS attack. Every other
 * version is lighter, and its movement choice is always a warp. boot registers S_FuncMain and
 * S_FuncDraw on their pipelines, and S_FuncInit installs the first behaviour proc on the PROC
 * pipeline. From then on each S_Proc method hands control to the next through S_SetProc, using
 * _phase for its sub-step and _cnt == 0 for one-time setup, so every phase change also zeroes
 * _cnt. Blow and death requests arrive through mNextState, which S_FuncMain consumes once per
 * tick, and shared boss work goes through the BOSS03 object in mCommon.
 */
using UnityEngine;

namespace mm
{
  public class BOSS03_01 : Monster
  {
    /// <summary>
    /// Pipeline slots passed to Next: MAIN runs S_FuncMain, PROC runs whichever behaviour proc
    /// S_SetProc last installed, DRAW runs S_FuncDraw.
    /// </summary>
    private const int PIPELINE_MAIN = 0;
    private const int PIPELINE_PROC = 1;
    private const int PIPELINE_DRAW = 2;
    private const float MOVE_SPEED = 12f;
    /// <summary>
    /// Indexes into _timerTbl and the middle dimension of _S_TimerDataTbl; TIMER_ID_MAX bounds the
    /// loops that reset and tick every timer.
    /// </summary>
    private const int TIMER_ID_WARP = 0;
    private const int TIMER_ID_NOIS_ATTK = 1;
    private const int TIMER_ID_RECOVER = 2;
    private const int TIMER_ID_MAX = 3;
    /// <summary>
    /// Cool-down loaded into _fromSeq3Timer when this boss is rebuilt by the third branch of
    /// S_FuncInit_SubBoss; until it drains to zero, the idle proc will not start the 70 sequence
    /// change again.
    /// </summary>
    private const int FROM_SEQ3_TIMER = 1800;
    private const int MOVENORM_PHASE_CHARGE = 0;
    private const int MOVENORM_PHASE_LOOP = 1;
    private const int MOVENORM_PHASE_RETURN = 2;
    private const int MOVE_UG_PHASE_WARP_OUT = 0;
    private const int MOVE_UG_PHASE_WARP_IN = 1;
    private const int MOVE_RG_PHASE_WARP_OUT = 0;
    private const int MOVE_RG_PHASE_WARP_IN = 1;
    private const int THROWBADGE_PHASE_THROW = 0;
    private const int THROWBADGE_PHASE_WAIT = 1;
    private const int ATTKFRNG2_PHASE_CHARGE = 0;
    private const int ATTKFRNG2_PHASE_LOOP = 1;
    private const int ATTKFRNG2_PHASE_RETURN = 2;
    private const int ATTKFRNG3_PHASE_CHARGE = 0;
    private const int ATTKFRNG3_PHASE_LOOP = 1;
    private const int ATTKFRNG3_PHASE_RETURN = 2;
    private const int DIR_SEQ23_PHASE_BLACKBALL = 0;
    private const int DIR_SEQ23_PHASE_SHOUT0 = 1;
    private const int DIR_SEQ23_PHASE_SHOUT1 = 2;
    private const int DIR_SEQ23_PHASE_SHOUT2 = 3;
    private const int DIR_SEQ23_PHASE_SHOUT3 = 4;
    private const int DIR_SEQ23_PHASE_CHANGE = 5;
    private const int DIR_SEQ23_PHASE_WAIT = 6;
    private const int DIR_TO4_PHASE_FLASH_IN1 = 0;
    private const int DIR_TO4_PHASE_FLASH_OUT = 1;
    private const int DIR_TO4_PHASE_THRW_BDGE = 2;
    private const int DIR_TO4_PHASE_SHOUT0 = 3;
    private const int DIR_TO4_PHASE_SHOUT1 = 4;
    private const int DIR_TO4_PHASE_SHOUT2 = 5;
    private const int DIR_TO4_PHASE_SHOUT3 = 6;
    private const int DIR_TO4_PHASE_CHANGE = 7;
    private const int DIR_TO4_PHASE_WAIT = 8;
    private const int FROMSEQ3_PHASE_FADE = 0;
    private const int FROMSEQ3_PHASE_WAIT = 1;

    /// <summary>
    /// Variant selector read from the spawn parameters in OnStart. Most branches only test zero
    /// against non-zero, but the gauge setup also admits 1 and the pinch voice needs exactly 1.
    /// </summary>
    private int mVersion;
    /// <summary>
    /// Shared BOSS03 instance that handles Kindan, badges, flashes and sequence changes; it is
    /// taken from BOSS03.GetInstance or created in the constructor.
    /// </summary>
    private BOSS03 mCommon;

    /// <summary>
    /// Base animation id of the current motion. S_ProcMoveNormal plays _anmId, +1 and +2 for start,
    /// loop and return, and S_SimpleAttackFiring uses it as its own state key; sharing works
    /// because only the installed proc touches it.
    /// </summary>
    private int _anmId;
    /// <summary>
    /// Ticks spent in the current phase; 0 means the next call is the phase's first and runs its
    /// setup. Warp, flash and throw helpers receive it post-incremented, so they see 0 exactly
    /// once.
    /// </summary>
    private int _cnt;
    private int _limit;
    /// <summary>
    /// Countdown lowered by GetDeltaTime each tick; idle, the move loop and the timed waits leave
    /// their phase once it drops below zero.
    /// </summary>
    private float _delta;
    private int _phase;
    /// <summary>
    /// Destination chosen in the charge phase of a ground move.
    /// </summary>
    private Vector3 _n;
    /// <summary>
    /// Per-tick displacement toward _n, filled by S_LimitMoveByP2Speed_3D and added to _obj on
    /// every move-loop tick.
    /// </summary>
    private Vector3 _m;
    /// <summary>
    /// Loop duration handed by ref to S_SimpleAttackFiring, which drains this field in place across
    /// ticks.
    /// </summary>
    private float _ProcFrame;
    /// <summary>
    /// Set when the player touches the boss in idle. It forces the next choice to be a movement
    /// rather than an attack and is cleared only when a warp is chosen.
    /// </summary>
    private bool _isTouch;
    private bool _Flag_isPinch;    // ピンチ演出用フラグ
    /// <summary>
    /// True while a hit may start the blow reaction. Idle, ground-move and attack procs set it;
    /// warp, badge and direction procs clear it so S_FuncMain does not interrupt them with a blow.
    /// </summary>
    private bool _Flag_isThroughReq;
    /// <summary>
    /// Remaining time per timer id; S_TickTimer clamps it at 0 so that S_CheckTimer can test for
    /// exactly 0.
    /// </summary>
    private float[] _timerTbl = new float[TIMER_ID_MAX];
    /// <summary>
    /// Indexed as [version row, timer id, {base, jitter}]; row 0 serves version 0 and row 1 every
    /// other version. S_ResetTimer loads base plus a random offset drawn between -jitter and
    /// +jitter.
    /// </summary>
    private int[, ,] _S_TimerDataTbl = new int[,,]
    {
      {
        { 1200, 300 },
        {  720,  60 },
        {    0,   0 },
      },
      {
        { 600, 300 },
        {   0,   0 },
        { 300,   0 },
      },
    };

    private static System.Collections.Generic.Dictionary<string, int> vp;

    /// <summary>
    /// Carries a NOIS attack timer that S_FuncMain drains, clamped at zero, during battle sequence
    /// 2.
    /// </summary>
    private BOSS03.BOSS03_SEQ2_CONNECT _connect;
    /// <summary>
    /// Set only by the third branch of S_FuncInit_SubBoss; together with _fromSeq3Timer it holds
    /// back the 70 sequence change in idle.
    /// </summary>
    private bool _fromSeq3;
    private float _fromSeq3Timer;

    /// <summary>
    /// Once-only guard so the badge throw in S_ProcThrowBadge happens on a single tick after the
    /// animation passes frame 24.
    /// </summary>
    private bool _is_throw_badge;
    /// <summary>
    /// Shot templates filled by BtlEnmShot_Init and offset before being handed to an entry call;
    /// _shot1st and _shot2nd are the two stages of the non-zero version's rapid-slow volley.
    /// </summary>
    private BTLENMSHOT _shot;
    private BTLENMSHOT _shot1st;
    private BTLENMSHOT _shot2nd;
    /// <summary>
    /// Per-attack once-only guards, cleared in each attack's setup tick and set when its shots
    /// spawn, because the frame checks stay true for many ticks.
    /// </summary>
    private bool _is_attack_firing1;
    private bool _is_SE_B005_firing_rapid_slow;

    private bool _is_attack_firing2;
   
    private BTLENMSHOT _shotp;    // penetrating
    private BTLENMSHOT _shotc;    // chain
    private bool _is_attack_firing3;

    /// <summary>
    /// Once-only guard for the Boss03_KindanMgr_SetBlackBallAbsor call in the first phase of
    /// S_ProcDirectionToSeq3.
    /// </summary>
    private bool _is_directiontoseq3; // 舞台2の演出で使用するフラグ

    // シーケンス4移行時の1回目のバッジ投げ済みフラグ
    private bool _toseq4_throw_badge0;

    // シーケンス4移行時の2回目のバッジ投げ済みフラグ
    private bool _toseq4_throw_badge1;

    /// <summary>
    /// Works through the existing shared BOSS03 instance when there is one, creating it otherwise;
    /// parameter 142 also has it set up its sprites.
    /// </summary>
    public BOSS03_01( int paramId, float x, float y ):base( paramId, x, y)
    {
      mCommon = BOSS03.GetInstance;
      if( mCommon == null )
      {
        mCommon = new BOSS03( this );
      }

      if(paramId == 142)
      {
        mCommon.SetupSprite();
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
      // mVersion is assigned only here and S_FuncInit reads it, so this has to run before boot;
      // otherwise the field still holds 0 and the version-0 path would be taken.
      mVersion = int.Parse( mParam[ Params.Member.Version ] );
      SetVersion( mVersion );

      if( mVersion == 0 )
      {
        base.OnStart( mCommon.GetPrefabName( 2, false ) );      // ぬえ
      }
      else
      {
        base.OnStart( mCommon.GetPrefabName( 3, false ) );      // フォルネウス
      }
    }

    public override void OnBlow()
    {
      // The request is only queued here; S_FuncMain picks it up on its next tick and decides
      // whether the blow is honoured.
      mNextState = StateBlow;
      base.OnBlow();
    }

    public override void OnDead()
    {
      mNextState = StateDead;
      base.OnDead();
    }

    protected override void boot()
    {
      // 初期値セット
      mNextState = string.Empty;

      // S_FuncInit comes first so the first proc and the timers are in place before the main and
      // draw pipelines are registered.
      S_FuncInit();

      Next( PIPELINE_MAIN, S_FuncMain );
      Next( PIPELINE_DRAW, S_FuncDraw );
    }

    protected override void settle()
    {
      // S_FuncTerm has no body, so the work done here is taking this monster out of the UG world's
      // list.
      S_FuncTerm();
      BattleMonster.RemoveMonster( BattleMonster.WORLD_ID.UG, this );
    }

    private void S_SetProc( System.Action pvProc )
    {
      // Replacing the PROC entry switches behaviour. The common proc state, _phase and _cnt are
      // reset so the new proc starts at its first phase with its setup tick.
      Next( PIPELINE_PROC, pvProc );

      BtlEnm_InitProc();
      _phase = 0;
      _cnt = 0;
    }

    private void S_SetProcAction()
    {
      // Every non-zero version answers with a warp and drops the touch flag.
      if( mVersion != 0 )
      {
        S_SetProc( S_ProcMoveWarpUG );
        _isTouch = false;
        return;
      }

      // For version 0, a roll below 40 chooses the warp and clears _isTouch; any other roll
      // chooses a ground move and leaves _isTouch as it was. For example, a roll of 35 warps and a
      // roll of 60 walks.
      int rand = Randi( 100 );
      if( ( _isTouch && rand < 20 ) || rand < 40 )
      {
        S_SetProc( S_ProcMoveWarpUG );
        _isTouch = false;
      }
      else
      {
        S_SetProc( S_ProcMoveNormal );
      }
    }

    private void S_SetProcAttack()
    {
      // Rolls below 40 pick S_ProcAttackFiring1, rolls from 40 to 69 pick S_ProcAttackFiring2, and
      // higher rolls pick S_ProcAttackFiring3; a roll of 55 gives the spiral attack.
      int rand = Randi( 100 );
      if( rand < 40 )
      {
        S_SetProc( S_ProcAttackFiring1 );
      }
      else if( rand < 70 )
      {
        S_SetProc( S_ProcAttackFiring2 );
      }
      else
      {
        S_SetProc( S_ProcAttackFiring3 );
      }
    }

    // 登場
    private void S_ProcAppear()
    {
      if( _cnt == 0 )
      {
        _cnt += 1;

        // Versions 0 and 1 register the boss gauge and switch the battle manager to direct mode,
        // on the first tick only.
        if( mVersion == 0 || mVersion == 1 )
        {
          BtlEnm_EntryGaugeBS();
          BtlMgr_SetMode_Direct();
        }
      }

      // BtlEnm_ProcAppear reports true while the entry is still running; once it reports done,
      // control moves to idle.
      if( !BtlEnm_ProcAppear() )
      {
        S_SetProc( S_ProcIdleNormal );
      }
    }

    // ワープイン
    private void S_ProcWarpIn()
    {
      if( _cnt == 0 )
      {
        // Blow reactions are blocked from here until the warp-in finishes and idle turns them back
        // on.
        _Flag_isThroughReq = false;

        // 座標ランダム
        S_SetPosRand();

        // A warp voice is picked 50/50 between two streams and placed at the boss's x.
        if( !SndMgr_IsPlaying( SoundManager.eStreamLabel.STRM_minami_btl_fb06 ) ||
            !SndMgr_IsPlaying( SoundManager.eStreamLabel.STRM_minami_btl_fb01 ) )
        {
          SoundManager.eStreamLabel name;
          if( Randi( 100 ) < 50 )
          {
            name = SoundManager.eStreamLabel.STRM_minami_btl_fb06;
          }
          else
          {
            name = SoundManager.eStreamLabel.STRM_minami_btl_fb01;
          }
          BtlSnd_PlaySE_Disp( name, _obj_x );
        }
      }

      // _cnt is still 0 on the first call, so S_SimpleWarpIn starts its animation once; its false
      // return means the boss has fully reappeared.
      if( !S_SimpleWarpIn( _cnt++ ) )
      {
        S_SetProc( S_ProcIdleNormal );
      }
    }

    // 立ちモーション
    private void S_ProcIdleNormal()
    {
      if( _cnt == 0)
      {
        
        _cnt += 1;
        _Flag_isThroughReq = true;
        if( mVersion == 0 )
        {
          BtlAnm_SetAnm( 0, 0 );
        }
        else
        {
          BtlAnm_SetAnm( 0, 0 );
        }

        // The wait before the next decision comes from BtlEnm_GetFrq and is counted down further
        // below.
        _delta = BtlEnm_GetFrq();
      }

      // Awaiting Kindan take priority: while the manager reports any, version 0 leaves idle at
      // once to throw badges.
      if( mVersion == 0 && mCommon.Boss03_KindanMgr_AwaitKindanCnt() > 0 )
      {
        // バッジ投げる
        S_SetProc( S_ProcThrowBadge );
        return;
      }

      BtlEnm_Flip2Ply();

      // Sequence checks run only for version 0 and only while object flag 8192 is clear. The 30
      // check is tested before the 70 check, so when both hold, the sequence-4 direction wins.
      if( mVersion == 0 )
      {
        if( !BtlObj_GetFlag( 8192u ) )
        {
          // シーケンス遷移確認
          if( BtlEnm_IsRestHpPercent( 30 ) )
          {
            S_SetProc( S_ProcDirectionToSeq4 );
            return;
          }
          if( BtlEnm_IsRestHpPercent( 70 ) )
          {
            // The 70 change is held back only while a rebuilt boss still has cool-down left in
            // _fromSeq3Timer.
            if( ! _fromSeq3 || ( _fromSeq3 && _fromSeq3Timer == 0 ) )
            {
              S_SetProc( S_ProcDirectionToSeq3 );
              return;
            }
          }

          // Needs the timer at exactly zero, which ticking only produces during sequence 2, and
          // every Kindan in its idle animation. Firing reloads the timer and returns with idle
          // still installed.
          if( S_CheckTimer( TIMER_ID_NOIS_ATTK ) &&
              mCommon.Boss03_KindanMgr_AllAnmIdle() )
          {
            S_ResetTimer( TIMER_ID_NOIS_ATTK );
            mCommon.Boss03_NoisAttk_Entry();
            return;
          }
        }
      }

      if( BtlTouch_IsTouch( this ) )
      {
        _isTouch = true;
      }

      // A touch ends the wait at once and always leads to a movement choice. When the wait runs
      // out without a touch, BtlEnm_IsFrqAtk decides between attack and movement.
      _delta -= GetDeltaTime;
      if( _isTouch || _delta < 0 )
      {
        if( _isTouch || !BtlEnm_IsFrqAtk() )
        {
          S_SetProcAction();
        }
        else
        {
          S_SetProcAttack();
        }
      }
    }

    // 移動モーション
    private void S_ProcMoveNormal()
    {
      switch( _phase )
      {
      case MOVENORM_PHASE_LOOP:
        if( _cnt == 0 )
        {
          _cnt += 1;
          // The loop animation is the charge id plus one: 3 after a charge of 2, and 6 after a
          // charge of 5.
          BtlAnm_SetAnm( (int)_anmId + 1, 0 );
          BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_tsuujyou_idou, _obj_x );

          _delta = _limit;
        }

        // _m is added once per tick, and the loop ends when the _limit countdown runs out or the
        // boss leaves the field, whichever comes first.
        _obj += _m;
        _delta -= GetDeltaTime;
        if( _delta < 0 || !BtlObj_OnField() )
        {
          _phase = MOVENORM_PHASE_RETURN;
          _cnt = 0;
        }
        break;
      case MOVENORM_PHASE_CHARGE:
        if( _cnt == 0 )
        {

          //--- 移動
          _cnt += 1;
          _Flag_isThroughReq = true;

          // 出現範囲からランダム指定
          BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();
          // The target is drawn from the clip field; y is drawn after x because ClipTop takes x as
          // its argument.
          _n.x = Randf( field.ClipLeft, field.ClipRight );
          _n.y = Randf( field.ClipTop( _n.x ), field.ClipDown );
          _n.z = 0;

          // Fills _m with the step toward _n at MOVE_SPEED, and the returned count becomes the
          // loop duration.
          _limit = S_LimitMoveByP2Speed_3D( MOVE_SPEED );

          // Set 2 is used when the target lies on the side the boss faces, set 5 otherwise. Facing
          // L with the target left of _obj_x gives 2, 3 and 4 for charge, loop and return.
          if( ( Orient == Rigidbody.ORIENT.L && _n.x < _obj_x ) || ( Orient == Rigidbody.ORIENT.R && _n.x >= _obj_x ) )
          {
            _anmId = 2;
          }
          else
          {
            _anmId = 5;
          }
          BtlAnm_SetAnm( _anmId, 1 );

        }

        if( BtlAnm_IsEnd() )
        {

          _phase = MOVENORM_PHASE_LOOP;
          _cnt = 0;
        }
        break;
      case MOVENORM_PHASE_RETURN:
        if( _cnt == 0 )
        {
          _cnt += 1;
          // The return animation is the charge id plus two.
          BtlAnm_SetAnm( (int)_anmId + 2, 1 );
        }
        if( BtlAnm_IsEnd() )
        {
          S_SetProc( S_ProcIdleNormal );
        }
        break;
      }
    }

    // ワープ移動
    private void S_ProcMoveWarpUG()
    {
      switch( _phase )
      {
      case MOVE_UG_PHASE_WARP_OUT:
        if( _cnt == 0)
        {
          // Blow reactions stay blocked through both halves of the warp.
          _Flag_isThroughReq = false;
        }

        if( !S_SimpleWarpOut( _cnt++ ) )
        {
          _phase = MOVE_UG_PHASE_WARP_IN;
          _cnt = 0;
        }
        break;
      case MOVE_UG_PHASE_WARP_IN:
        if( _cnt == 0 )
        {

          // 半径 192 ～ 384
          float radius = Randf( 192, 384 );

          // ほんのりランダム
          int flat = BtlObj_SafeMoveAngle( _obj, radius, BTLENM_GVA );

          // 1bit
          int sel = Randi( MATH_CountPopulation( (uint)flat ) );
          // The mask from BtlObj_SafeMoveAngle marks candidate directions, and sel is a random
          // index among its set bits. The loop walks the mask from bit 0, counting sel down at
          // each set bit, and stops at the sel-th one. For mask 0b1010, sel 1 skips bit 1 and
          // stops at bit 3, giving 3 × 11.25 = 33.75 degrees; 32 bits span 360 degrees.
          int deg = 0;
          for( ; deg < 32; ++deg )
          {
            if( ( flat & 1 ) != 0 )
            {
              if( sel == 0 )
              {
                break;
              }
              --sel;
            }
            flat >>= 1;
          }

          // 楕円移動
          Vector2 move = BtlMath_Ellipse_Deg( (float)deg * 11.25f, radius, BTLENM_GVA );
          // The offset comes from an ellipse shaped by BTLENM_GVA at the chosen angle and radius,
          // applied to x and y only.
          _obj_x += move.x;
          _obj_y += move.y;

          if( !SndMgr_IsPlaying( SoundManager.eStreamLabel.STRM_minami_btl_fb06 ) ||
              !SndMgr_IsPlaying( SoundManager.eStreamLabel.STRM_minami_btl_fb01 ) )
          {
            SoundManager.eStreamLabel name;
            if( Randi( 100 ) < 50 )
            {
              name = SoundManager.eStreamLabel.STRM_minami_btl_fb06;
            }
            else
            {
              name = SoundManager.eStreamLabel.STRM_minami_btl_fb01;
            }
            BtlSnd_PlaySE_Disp( name, _obj_x );
          }
        }
        if( !S_SimpleWarpIn( _cnt++ ) )
        {
          S_SetProc( S_ProcIdleNormal );
        }
        break;
      }
    }

    // ボス戦けもせん版ワープ
    private void S_ProcMoveWarpRG_Boss()
    {
      if ( _cnt == 0 )
      {
        _Flag_isThroughReq = false;
      }

      // Once the boss has vanished, flag 16 is set and control passes to S_ProcWarpIn, which
      // reappears at a random point of the play area rather than near the old spot.
      if( !S_SimpleWarpOut( _cnt++ ) )
      {
        BtlObj_SetFlag( 16u );
        S_SetProc( S_ProcWarpIn );
      }
    }

    // ザコ戦けもせん版ワープ
    private void S_ProcMoveWarpRG_Kindan()
    {
      // Warps out and back in at the same position, then sets damage-ignore before returning to
      // idle.
      switch( _phase )
      {
      case MOVE_RG_PHASE_WARP_OUT:
        if( _cnt == 0)
        {
          _Flag_isThroughReq = false;
        }

        if( !S_SimpleWarpOut( _cnt++ ) )
        {
          _phase = MOVE_RG_PHASE_WARP_IN;
          _cnt = 0;
        }
        break;
      case MOVE_RG_PHASE_WARP_IN:
        if( _cnt == 0 )
        {
          if( !SndMgr_IsPlaying( SoundManager.eStreamLabel.STRM_minami_btl_fb06 ) ||
              !SndMgr_IsPlaying( SoundManager.eStreamLabel.STRM_minami_btl_fb01 ) )
          {
            SoundManager.eStreamLabel name;
            if( Randi( 100 ) < 50 )
            {
              name = SoundManager.eStreamLabel.STRM_minami_btl_fb06;
            }
            else
            {
              name = SoundManager.eStreamLabel.STRM_minami_btl_fb01;
            }
            BtlSnd_PlaySE_Disp( name, _obj_x );
          }
        }
        if( !S_SimpleWarpIn( _cnt++ ) )
        {
          BtlEnm_SetDmgIgnore(true);

          S_SetProc( S_ProcIdleNormal );
        }
        break;
      }
    }

    // バッジ投げて退去
    private void S_ProcThrowBadge()
    {
      switch( _phase )
      {
      case THROWBADGE_PHASE_THROW:
        if( _cnt == 0 )
        {
          _cnt += 1;
          _Flag_isThroughReq = false;

          // Whether the 70 check holds decides which flag the Kindan manager's reset receives.
          if( BtlEnm_IsRestHpPercent( 70 ) )
          {
            mCommon.Boss03_KindanMgr_ResetAppeared( true );   // 黒球使用可、再出現不可
          }
          else
          {
            mCommon.Boss03_KindanMgr_ResetAppeared( false );  // 黒球使用不可
          }

          // Throw animation 15; the badges leave on the first tick at or after frame 24.
          BtlAnm_SetAnm( 15, 1 );

          BtlEnm_SetFlipH( false );

          //SE
          SoundManager.eStreamLabel name;
          if( Randi( 100 ) < 50 )
          {
            name = SoundManager.eStreamLabel.STRM_minami_btl_atcM02;
          }
          else
          {
            name = SoundManager.eStreamLabel.STRM_minami_btl_atcS03;
          }
          BtlSnd_PlaySE_Disp( name, _obj_x );

          _is_throw_badge = false;
        }

        if( BtlAnm_GetFrame() >= 24 && !_is_throw_badge)
        {
          _is_throw_badge = true;

          // Throws one badge per awaiting Kindan. The loop ends only because each
          // Boss03_SetThrowBadge call lowers Boss03_KindanMgr_AwaitKindanCnt.
          while( mCommon.Boss03_KindanMgr_AwaitKindanCnt() > 0 )
          {
            mCommon.Boss03_SetThrowBadge( this, 0 );
          }

          //SE
          BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_badge_nage01, _obj_x );
        }

        if( BtlAnm_IsEnd() )
        {
          _phase = THROWBADGE_PHASE_WAIT;
          _cnt = 0;
        }
        break;
      case THROWBADGE_PHASE_WAIT:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 0, 0 );
          // Holds the idle pose for 0.5 × 60 = 30 units of GetDeltaTime before warping away.
          _delta = 0.5f * 60.0f;
        }
        _delta -= GetDeltaTime;
        if( _delta < 0 )
        {
          // Leaves through S_ProcMoveWarpRG_Boss, which ends in S_ProcWarpIn at a random spot.
          S_SetProc( S_ProcMoveWarpRG_Boss );
        }
        break;
      }
    }

    // いのしし弾
    private void S_ProcAttackFiring1()
    {
      if( _cnt == 0)
      {
        _Flag_isThroughReq = true;

        //SE
        SoundManager.eStreamLabel name;
        if( mVersion == 0 )
        {
          name = SoundManager.eStreamLabel.STRM_minami_btl_atcM04;
        }
        else
        {
          name = SoundManager.eStreamLabel.STRM_minami_h_btl_atcS03;
        }
        BtlSnd_PlaySE_Disp( name, _obj_x );


        // Gives the firing motion 1 × 60 = 60 units of loop time.
        _ProcFrame = 1.0f * 60.0f;
        _is_attack_firing1 = false;

        _is_SE_B005_firing_rapid_slow = false;
      }
      // S_SimpleAttackFiring moves through start, loop and end animations, and BtlAnm_GetFrame
      // below reads whichever one is current, so the once-only flags keep shots from repeating.
      bool is_playing = S_SimpleAttackFiring( ref _ProcFrame, false, _cnt++ );

      if( BtlAnm_GetFrame() >= 24/2 && !_is_attack_firing1)
      {
        _is_attack_firing1 = true;

        string prefab_name;
        float pos_gap_x, angle;
        if( Orient == Rigidbody.ORIENT.L )
        {
          // Shots start 24 × 6 = 144 units ahead of the boss on the facing side, at 180 degrees
          // when facing L and 0 degrees otherwise.
          pos_gap_x = -24f * 6f;
          angle     = 180;
        }
        else
        {
          pos_gap_x = 24f * 6f;
          angle     = 0;
        }

        if( mVersion == 0 )
        {
          prefab_name = mCommon.GetPrefabName( 2, false );
          BtlEnmShot_Init( ref _shot, prefab_name, 38, DamageParam.eDamageID.BOSS03_UG_HUM_BLT );
          BtlEnmShot_ClrEndFlg( ref _shot );
          BtlEnmShot_SetEndFlg( ref _shot, 32 );
          _shot.pos.x += pos_gap_x;
          _shot.pos.z += 160f;
          // Version 0 fires one shotgun entry from the single template, with MOVE_SPEED, 22.5 and
          // 5 as its settings.
          BtlEnmShot_ShotGun_Entry( _shot, angle, MOVE_SPEED, 22.5f, 5 );

          //SE
          BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_firing_shot, _obj_x );
        }
        else
        {
          prefab_name = mCommon.GetPrefabName( 3, false );
          BtlEnmShot_Init( ref _shot1st, prefab_name, 14, DamageParam.eDamageID.BOSS03_UG_HUM_BLT );
          BtlEnmShot_Init( ref _shot2nd, prefab_name, 14, DamageParam.eDamageID.BOSS03_UG_HUM_BLT );
          BtlEnmShot_ClrEndFlg( ref _shot1st );
          BtlEnmShot_SetEndFlg( ref _shot1st, 32 );
          BtlEnmShot_ClrEndFlg( ref _shot2nd );
          BtlEnmShot_SetEndFlg( ref _shot2nd, 32 );
          _shot1st.pos.x += pos_gap_x;
          _shot1st.pos.z += 160f;
          _shot2nd.pos.x += pos_gap_x;
          _shot2nd.pos.z += 160f;
          // Two-stage volley: the first template runs at MOVE_SPEED, the second at 24 × 0.375 = 9,
          // both along the facing angle.
          BtlEnmShot_RapidSlow_Entry( _shot1st, MOVE_SPEED, angle, 22.5f, 4,
                                      _shot2nd, 24f * 0.375f, angle, 22.5f, 3, 30 );

          //SE
          BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_firing_rapid_slow, _obj_x );
        }
      }

      // フォルネウスだけ
      if( mVersion != 0 && BtlAnm_GetFrame() >= 42 && !_is_SE_B005_firing_rapid_slow )
      {
        // The second rapid-slow sound plays once per attack, when the current animation reaches
        // frame 42.
        _is_SE_B005_firing_rapid_slow = true;

        //SE
        BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_firing_rapid_slow, _obj_x );
      }

      if( !is_playing )
      {
        S_SetProc( S_ProcIdleNormal );
      }
    }

    // 渦弾
    private void S_ProcAttackFiring2()
    {
      switch( _phase )
      {
      case ATTKFRNG2_PHASE_CHARGE:
        if( _cnt == 0)
        {
          _cnt += 1;
          _Flag_isThroughReq = true;

          // Version 0 uses animation pairs 27, 29 and 30 through charge, loop and return; other
          // versions use 6, 8 and 9.
          if( mVersion == 0 )
          {
            BtlAnm_SetAnm( 27, 1 );
          }
          else
          {
            BtlAnm_SetAnm( 6, 1 );
          }

          //SE
          SoundManager.eStreamLabel name;
          if( mVersion == 0 )
          {
            name = SoundManager.eStreamLabel.STRM_minami_btl_fb05;
          }
          else
          {
            name = SoundManager.eStreamLabel.STRM_minami_h_btl_atcS01;
          }
          BtlSnd_PlaySE_Disp( name, _obj_x );

          _is_attack_firing2 = false;
        }

        if( BtlAnm_GetFrame() >= 19 && !_is_attack_firing2)
        {
          _is_attack_firing2 = true;

          string prefab_name;
          int effectId;
          if( mVersion == 0 )
          {
            prefab_name = mCommon.GetPrefabName( 2, false );
            effectId = 38;
          }
          else
          {
            prefab_name = mCommon.GetPrefabName( 3, false );
            effectId = 14;
          }

          BtlEnmShot_Init( ref _shot, prefab_name, effectId, DamageParam.eDamageID.BOSS03_UG_HUM_BLT );
          BtlEnmShot_ClrEndFlg( ref _shot );
          BtlEnmShot_SetEndFlg( ref _shot, 32 );
          // The spawn point is 24 × 9 = 216 units ahead on the facing side and raised by 24 × 7.5
          // = 180 in z.
          if( Orient == Rigidbody.ORIENT.L )
          {
            _shot.pos.x -= 24 * 9;
          }
          else
          {
            _shot.pos.x += 24 * 9;
          }
          _shot.pos.z += 24 * 7.5f;
          // Eight spiral entries share one template, one every 45 degrees from 0 to 315.
          for( int deg = 0; deg < 360; deg += 45 )
          {
            BtlEnmShot_Spiral_Entry(
              _shot,
              deg, // 射出初角度(1回転の時計回りが360°)
              24 * 0.25f, // 速度
              24 * 0.0625f,
              5.625f,
              0.5f );
          }

          //SE
          BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_firing_spiral, _obj_x );
        }

        if( BtlAnm_IsEnd() )
        {
          _phase = ATTKFRNG2_PHASE_LOOP;
          _cnt = 0;
        }
        break;
      case ATTKFRNG2_PHASE_LOOP:
        if( _cnt == 0 )
        {
          _cnt += 1;

          if( mVersion == 0 )
          {
            BtlAnm_SetAnm( 29, 0 );
          }
          else
          {
            BtlAnm_SetAnm( 8, 0 );
          }

          // Holds the loop pose for 1 × 60 = 60 units before the return animation.
          _delta = 1 * 60.0f;
        }
        _delta -= GetDeltaTime;
        if( _delta < 0 )
        {
          _phase = ATTKFRNG2_PHASE_RETURN;
          _cnt = 0;
        }
        break;
      case ATTKFRNG2_PHASE_RETURN:
        if( _cnt == 0 )
        {
          _cnt += 1;

          if( mVersion == 0 )
          {
            BtlAnm_SetAnm( 30, 1 );
          }
          else
          {
            BtlAnm_SetAnm( 9, 1 );
          }
        }
        if( BtlAnm_IsEnd() )
        {
          S_SetProc( S_ProcIdleNormal );
        }
        break;
      }
    }

    // 広域攻撃
    private void S_ProcAttackFiring3()
    {
      switch( _phase )
      {
      case ATTKFRNG3_PHASE_CHARGE:
        if( _cnt == 0)
        {
          _cnt += 1;
          _Flag_isThroughReq = true;

          if( mVersion == 0 )
          {
            BtlAnm_SetAnm( 32, 1 );
          }
          else
          {
            BtlAnm_SetAnm( 11, 1 );
          }

          //SE
          SoundManager.eStreamLabel name;
          if( mVersion == 0 )
          {
            name = SoundManager.eStreamLabel.STRM_minami_btl_fb07;
          }
          else
          {
            int rand = Randi( 100 );
            if( rand < 50 )
            {
              name = SoundManager.eStreamLabel.STRM_minami_h_btl_atcS02;
            }
            else
            {
              name = SoundManager.eStreamLabel.STRM_minami_h_btl_fb07;
            }
          }
          BtlSnd_PlaySE_Disp( name, _obj_x );

          _is_attack_firing3 = false;
        }

        if( BtlAnm_GetFrame() >= 19 && !_is_attack_firing3)
        {
          _is_attack_firing3 = true;

          float posgap_x, pos_x;

          // Shot templates start 24 × 4.5 = 108 units ahead, while the split or burst centre sits
          // 24 × 12 = 288 ahead at z 320.
          if( Orient == Rigidbody.ORIENT.L )
          {
            posgap_x = -24 * 4.5f;
            pos_x = -24 * 12f;
          }
          else
          {
            posgap_x =  24 * 4.5f;
            pos_x =  24 * 12f;
          }

          if( mVersion == 0 )
          {
            // Version 0 gives shotP and shotC separate templates 37 and 36 in a split; other
            // versions use template 14 for both in a two-stage burst.
            mCommon.Boss03_SetShotEff( this, mVersion );

            string prefab_name = mCommon.GetPrefabName( 2, false );

            BtlEnmShot_Init( ref _shotp, prefab_name, 37, DamageParam.eDamageID.BOSS03_UG_HUM_BLT );
            BtlEnmShot_Init( ref _shotc, prefab_name, 36, DamageParam.eDamageID.BOSS03_UG_HUM_BLT );

            BtlEnmShot_ClrEndFlg( ref _shotp );
            BtlEnmShot_SetEndFlg( ref _shotp, 32 );
            BtlEnmShot_ClrEndFlg( ref _shotc );
            BtlEnmShot_SetEndFlg( ref _shotc, 32 );

            _shotp.pos.x += posgap_x;
            _shotp.pos.z += 200f;
            _shotc.pos.x += posgap_x;
            _shotc.pos.z += 200f;

            SHOT_SPLIT work = new SHOT_SPLIT();
            work.shotP = _shotp;
            work.shotC = _shotc;
            work.time = 30;
            work.pos.x = ( _obj_x + pos_x );
            work.pos.y = _obj_y;
            work.pos.z = 320f;
            work.wait = 30;
            work.num = 8;
            work.adh = MOVE_SPEED;
            work.adv = MOVE_SPEED;
            work.dec = 0.8f;
            work.flat = BTLENM_GVA;
            BtlEnmShot_Split_EntryEx( work );

            //SE
            BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_firing_split, _obj_x );
          }
          else
          {
            mCommon.Boss03_SetShotEff( this, mVersion );

            string prefab_name = mCommon.GetPrefabName( 3, false );

            BtlEnmShot_Init( ref _shotp, prefab_name, 14, DamageParam.eDamageID.BOSS03_UG_HUM_BLT );
            BtlEnmShot_Init( ref _shotc, prefab_name, 14, DamageParam.eDamageID.BOSS03_UG_HUM_BLT );

            BtlEnmShot_ClrEndFlg( ref _shotp );
            BtlEnmShot_SetEndFlg( ref _shotp, 32 );
            BtlEnmShot_ClrEndFlg( ref _shotc );
            BtlEnmShot_SetEndFlg( ref _shotc, 32 );

            _shotp.pos.x += posgap_x;
            _shotp.pos.z += 200f;
            _shotc.pos.x += posgap_x;
            _shotc.pos.z += 200f;

            SHOT_BURST work = new SHOT_BURST();
            work.shotP = _shotp;
            work.shotC = _shotc;
            work.time = 30;
            work.pos.x = ( _obj_x + pos_x );
            work.pos.y = _obj_y;
            work.pos.z = 320f;
            work.wait1 = 30;
            work.num1 = 8;
            work.adh1 = MOVE_SPEED;
            work.adv1 = MOVE_SPEED;
            work.dec1 = 0.5f;
            work.wait2 = 60;
            work.num2 = 8;
            work.adh2 = MOVE_SPEED;
            work.adv2 = MOVE_SPEED;
            work.dec2 = 0.25f;
            work.flat = BTLENM_GVA;
            BtlEnmShot_Burst_EntryEx( work );

            //SE
            BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_firing_burst, _obj_x );
          }
        }

        if( BtlAnm_IsEnd() )
        {
          _phase = ATTKFRNG3_PHASE_LOOP;
          _cnt = 0;
        }
        break;
      case ATTKFRNG3_PHASE_LOOP:
        if( _cnt == 0 )
        {
          _cnt += 1;

          if( mVersion == 0 )
          {
            BtlAnm_SetAnm( 33, 1 );
          }
          else
          {
            BtlAnm_SetAnm( 12, 1 );
          }

          _delta = 1 * 60.0f;
        }
        _delta -= GetDeltaTime;
        // Unlike the spiral attack, this loop waits for both the animation end and the 60-unit
        // countdown.
        if( BtlAnm_IsEnd() && _delta < 0 )
        {
          _phase = ATTKFRNG3_PHASE_RETURN;
          _cnt = 0;
        }
        break;
      case ATTKFRNG3_PHASE_RETURN:
        if( _cnt == 0 )
        {
          _cnt += 1;

          if( mVersion == 0 )
          {
            BtlAnm_SetAnm( 34, 1 );
          }
          else
          {
            BtlAnm_SetAnm( 13, 1 );
          }
        }
        if( BtlAnm_IsEnd() )
        {
          S_SetProc( S_ProcIdleNormal );
        }
        break;
      }
    }

    // シーケンス２へ移行
    private void S_ProcDirectionToSeq3()
    {
      switch( _phase )
      {
      // Steps run in order: black ball, four shout steps, change, then wait; most steps move on
      // when their animation ends.
      case DIR_SEQ23_PHASE_BLACKBALL:
        if( _cnt == 0 )
        {
          _Flag_isThroughReq = false;
          // Clears any carried momentum so the boss stays in place through the direction.
          this.BattleMonster.InertiaVector = Vector2.zero;

          // Runs the firing motion for 0.5 × 60 = 30 units of loop; the black-ball call goes out
          // once the current animation reaches frame 12.
          _ProcFrame = 0.5f * 60.0f;
          _is_directiontoseq3 = false;
        }

        bool is_play = S_SimpleAttackFiring( ref _ProcFrame, false, _cnt++ );

        if( BtlAnm_GetFrame() >= 24/2 && !_is_directiontoseq3 )
        {
          _is_directiontoseq3 = true;
          mCommon.Boss03_KindanMgr_SetBlackBallAbsor();
        }

        if( !is_play )
        {
          _phase = DIR_SEQ23_PHASE_SHOUT0;
          _cnt = 0;
        }
        break;
      case DIR_SEQ23_PHASE_SHOUT0:
        if( _cnt == 0)
        {
          _cnt += 1;
          BtlAnm_SetAnm( 40, 1);
        }
        if( BtlAnm_IsEnd() )
        {
          _phase = DIR_SEQ23_PHASE_SHOUT1;
          _cnt = 0;
        }
        break;
      case DIR_SEQ23_PHASE_SHOUT1:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 41, 0);
        }

        // Moves on in the same tick that starts animation 41, without waiting for it to end.
        _phase = DIR_SEQ23_PHASE_SHOUT2;
        _cnt = 0;
        break;
      case DIR_SEQ23_PHASE_SHOUT2:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 42, 1 );

          BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_minami_btl_other01 , _obj_x );
        }

        if( BtlAnm_IsEnd() )
        {
          _phase = DIR_SEQ23_PHASE_SHOUT3;
          _cnt = 0;
        }
        break;
      case DIR_SEQ23_PHASE_SHOUT3:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 43, 1 );
          BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_ningen_lion_henshin, _obj_x );
        }
        if( BtlAnm_IsEnd() )
        {
          _phase = DIR_SEQ23_PHASE_CHANGE;
          _cnt = 0;
        }
        break;
      case DIR_SEQ23_PHASE_CHANGE:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 45, 1 );
        }
        if( BtlAnm_IsEnd() )
        {
          // Clears every Kindan, starts a fade and asks the shared manager for sequence change 2.
          // The boss then sets object flags 16 and 4 and puts its collider to sleep while it
          // waits.
          mCommon.Boss03_KindanMgr_DeadAll();

          EasyFade_Set( 2, 16, 1.0f );
          BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_B005_ningen_lion_henshin02 );

          BOSS03.BOSS03_SEQCHG_PARAM work;
          work.enm = this;
          work.seqID = 2;   // 生き様
          mCommon.Boss03_SeqChg_Entry( work );

          BtlObj_SetFlag( 16u );
          BtlObj_SetFlag( 4u );

          BtlCol_Sleep( true );

          _phase = DIR_SEQ23_PHASE_WAIT;
          _cnt = 0;
        }
        break;
      case DIR_SEQ23_PHASE_WAIT:
        // Waits for a monster of type 145 and counts the ticks it is present. On the third such
        // tick, when _cnt exceeds 2, the boss leaves the boss battle and kills itself.
        if( BtlEnm_GetEntryByType( 145, 0 ) != null )
        {
          if( ( _cnt += 1 ) > 2 )
          {
            BtlMgr_RemoveBossBattle();
            Kill();
          }
        }
        break;
      }
    }

    // シーケンス４演出
    private void S_ProcDirectionToSeq4()
    {
      switch( _phase )
      {
      case DIR_TO4_PHASE_FLASH_IN1:
        // This step has no _cnt guard: the flash starts and the phase advances in the same call.
        _Flag_isThroughReq = false;

        mCommon.Boss03_SimpleFlashIn( 0 );

        _phase = DIR_TO4_PHASE_FLASH_OUT;
        _cnt = 0;
        break;
      case DIR_TO4_PHASE_FLASH_OUT:
        if( _cnt == 0 )
        {
          // 座標再配置
          Vector3 objTrans = _obj;
          // The shared picker writes a new position into a local copy, which is then stored back
          // into _obj.
          mCommon.Boss03_SetPosRand( ref objTrans );
          _obj = objTrans;

          this.BattleMonster.ZOffset = 0;
          BtlEnm_Flip2Ply();
        }

        // The post-increment lets the flash-out see 0 on its first call; both volley guards are
        // cleared when it finishes.
        if( !mCommon.Boss03_SimpleFlashOut( _cnt++ ) )
        {
          _phase = DIR_TO4_PHASE_THRW_BDGE;
          _cnt = 0;

          _toseq4_throw_badge0 = false;
          _toseq4_throw_badge1 = false;
        }
        break;
      case DIR_TO4_PHASE_THRW_BDGE:
        if( _cnt == 0)
        {
          mCommon.Boss03_SetThrowBadgeMadFlag( true );
        }

        // Plays the mad throw animation 46, and the two badge volleys below key off its frames.
        bool play = S_SimpleThrowBadge( isMad: true, cnt: _cnt++ );

        // Column-0 values in the tables are multiplied by sc, so they stay as listed when facing L
        // and are mirrored when facing R; the first badge's -4.2 becomes 4.2.
        int sc = ( Orient == Rigidbody.ORIENT.L ) ? 1 : -1;

        // Frames 14 to 47 release the first volley of five badges, and frames from 48 the second
        // volley of four, each once thanks to its guard.
        if( BtlAnm_GetFrame() >= 14 && BtlAnm_GetFrame() < 48 )
        {
          if( !_toseq4_throw_badge0 )
          {
            _toseq4_throw_badge0 = true;
            for( int num = 0; num < 5; ++num )
            {
              float[,] param_tbl =
              {
                {  -4.2f, (  -9.6f ) },
                {  -5.7f, ( -10.8f ) },
                {  -7.8f, (  -8.4f ) },
                {  -9.6f, (  -9.0f ) },
                { -12.0f, (  -8.7f ) }
              };

              Vector2 param = new Vector2();
              param.x = param_tbl[ num, 0] * sc;
              // Column 0 scaled by sc becomes x and y gets a random spread of ±1.5. Column 1 is
              // passed on its own, and each badge gets 2 × 60 = 120 as its last argument.
              param.y = Randf( -1.5f, 1.5f );

              mCommon.Boss03_SetThrowBadgeMad( this, param, param_tbl[ num, 1 ] ,
                                               2/*sec*/ * 60 );
            }
          }

          //SE
          BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_badge_nage01, _obj_x );
        }
        else if( BtlAnm_GetFrame() >= 48 )
        {
          if( !_toseq4_throw_badge1 )
          {
            _toseq4_throw_badge1 = true;
            for( int num = 0; num < 4; ++num )
            {
              float[,] param_tbl =
              {
                {  3.0f, ( -9.0f ) },
                {  4.5f, (-10.5f ) },
                {  6.0f, (-12.0f ) },
                {  7.5f, (-11.4f ) }
              };

              Vector2 param = new Vector2();
              param.x = param_tbl[ num, 0] * sc;
              param.y = Randf( -1.5f, 1.5f );

              mCommon.Boss03_SetThrowBadgeMad( this, param, param_tbl[ num, 1 ] ,
                                               2/*sec*/ * 60 );
            }
          }

          //SE
          BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_badge_nage01, _obj_x );
        }

        if( !play )
        {
          _phase = DIR_TO4_PHASE_SHOUT0;
          _cnt = 0;
        }
        break;
      case DIR_TO4_PHASE_SHOUT0:
        if( _cnt == 0 )
        {
          _cnt += 1;
          // Black-ball absorption starts with the first shout here, not in a separate phase as in
          // the sequence-3 direction.
          BtlAnm_SetAnm( 40, 1 );

          mCommon.Boss03_KindanMgr_SetBlackBallAbsor();
        }
        if( BtlAnm_IsEnd() )
        {
          _phase = DIR_TO4_PHASE_SHOUT1;
          _cnt = 0;
        }
        break;
      case DIR_TO4_PHASE_SHOUT1:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 41, 1 );
          _delta = 0.5f * 60.0f;
        }

        _delta -= GetDeltaTime;
        if( _delta < 0 )
        {
          _phase = DIR_TO4_PHASE_SHOUT2;
          _cnt = 0;
        }
        break;
      case DIR_TO4_PHASE_SHOUT2:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 42, 1 );

          BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_minami_btl_other02, _obj_x );
        }

        if( BtlAnm_IsEnd() )
        {
          _phase = DIR_TO4_PHASE_SHOUT3;
          _cnt = 0;
        }
        break;
      case DIR_TO4_PHASE_SHOUT3:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 42, 1 );
          BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_ningen_lion_henshin, _obj_x );
          _delta = 0.5f * 60.0f;
        }

        _delta -= GetDeltaTime;
        if( _delta < 0 )
        { 
          _phase = DIR_TO4_PHASE_CHANGE;
          _cnt = 0;
        }
        break;
      case DIR_TO4_PHASE_CHANGE:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 45, 1 );
        }
        if( BtlAnm_IsEnd() )
        {
          // Mad-throw mode is switched off before the Kindan are cleared and sequence change 3 is
          // requested through the shared manager.
          mCommon.Boss03_SetThrowBadgeMadFlag( false );

          mCommon.Boss03_KindanMgr_DeadAll();

          mCommon.Boss03_SimpleFlashIn( 0 );
          BtlSnd_PlaySE_FixPan( SoundManager.eSELabel.SE_B005_ningen_lion_henshin02 );

          BtlEnm_SetFlag( 1u );

          BtlObj_SetFlag( 16u );
          BtlObj_SetFlag( 4u );

            BtlCol_Sleep( true );

          BOSS03.BOSS03_SEQCHG_PARAM work;
          work.enm = this;
          work.seqID = 3;  // 斬る
          mCommon.Boss03_SeqChg_Entry( work );

          _phase = DIR_TO4_PHASE_WAIT;
          _cnt = 0;
        }
        break;
      case DIR_TO4_PHASE_WAIT:
        // Same hand-over as the sequence-3 wait, but this one watches for type 146.
        if( BtlEnm_GetEntryByType( 146, 0 ) != null )
        {
          if( ( _cnt += 1 ) > 2 )
          {
            BtlMgr_RemoveBossBattle();
            Kill();
          }
        }
        break;
      }
    }

    // シーケンス２から移行
    private void S_ProcDirectionFromSeq3()
    {
      switch( _phase )
      {
      case FROMSEQ3_PHASE_FADE:
        if( _cnt == 0)
        {
          _cnt += 1;
          _Flag_isThroughReq = false;

          // The fade starts once, and the next phase begins when EasyFade_IsEnd reports done.
          EasyFade_Set( 0, 0, 1.0f);
        }

        if( EasyFade_IsEnd() )
        {
          _phase = FROMSEQ3_PHASE_WAIT;
          _cnt = 0;
        }
        break;

      case FROMSEQ3_PHASE_WAIT:
        if( _cnt == 0 )
        {
          _cnt += 1;
          BtlAnm_SetAnm( 0, 0);

          _limit = 30;
        }

        // The boss stands in its idle pose until the 30 check holds or the Kindan manager reports
        // all dead, then returns to idle.
        if( BtlEnm_IsRestHpPercent( 30 ) || mCommon.Boss03_KindanMgr_IsDeadAll() )
        {
          S_SetProc( S_ProcIdleNormal );
        }
        break;
      }
    }

    // のけぞり
    private void S_ProcBlow()
    {
      if( _cnt == 0)
      {
        _cnt += 1;

        // A damage voice starts only when neither voice is already playing, and then one is picked
        // 50/50.
        if( !SndMgr_IsPlaying( SoundManager.eStreamLabel.STRM_minami_btl_dmg01 ) &&
            !SndMgr_IsPlaying( SoundManager.eStreamLabel.STRM_minami_btl_dmg02 ) )
        {
          SoundManager.eStreamLabel name;
          if( Randi( 100 ) < 50 )
          {
            name = SoundManager.eStreamLabel.STRM_minami_btl_dmg01;
          }
          else
          {
            name = SoundManager.eStreamLabel.STRM_minami_btl_dmg02;
          }
          BtlSnd_PlaySE_Disp( name, _obj_x );
        }
      }

      // 再生時間
      int time;
      if( mVersion == 0 )
      {
        time = 13;
      }
      else
      {
        time = 4;
      }

      // BtlEnm_ProcBlow runs the reaction with the per-version value and reports false when done,
      // at which point the boss goes back to idle.
      if( !BtlEnm_ProcBlow( time ) )
      {
        S_SetProc( S_ProcIdleNormal );
      }
    }

    // 死亡
    private void S_ProcDead()
    {
      // Death handling runs in BtlEnm_ProcDead; once it reports false, the monster is removed with
      // Kill.
      if( !BtlEnm_ProcDead() )
      {
        Kill();
      }
    }

    // 特殊演出
    private void S_ProcSpecial()
    {
      int time;
      if( mVersion == 0 )
      {
        time = 0;
      }
      else
      {
        time = 0;
      }

      // BtlEnm_ProcSpecial gets the same value for both arguments, and the boss returns to idle
      // when it reports done.
      if( !BtlEnm_ProcSpecial( time, time ) )
      {
        S_SetProc( S_ProcIdleNormal );
      }
    }

    // 退去
    private bool S_SimpleWarpOut( int cnt )
    {
      // Returns true while the vanish animation plays. The call with cnt 0 sets flag 16, puts
      // collision to sleep and starts the animation; the call that sees the animation end sets
      // enemy flag 1 and returns false.
      if( cnt == 0 )
      {
        BtlObj_SetFlag( 16u );
        BtlCol_Sleep( true );
        if( mVersion == 0 )
        {
          BtlAnm_SetAnm( 8, 1 );
        }
        else
        {
          BtlAnm_SetAnm( 1, 1 );
        }
        BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_kuukann_tenni_disappear, _obj_x );
      }
      if( BtlAnm_IsEnd() )
      {
        BtlEnm_SetFlag( 1u );
        return false;
      }
      return true;
    }

    // 登場
    private bool S_SimpleWarpIn( int cnt )
    {
      // Counterpart of S_SimpleWarpOut. It clears enemy flag 1 and turns toward the player on the
      // first call, then clears flag 16 and wakes collision once the animation ends, undoing the
      // three changes the warp-out made.
      if( cnt == 0 )
      {
        BtlEnm_ResFlag( 1u );
        if( mVersion == 0 )
        {
          BtlAnm_SetAnm( 9, 1 );
        }
        else
        {
          BtlAnm_SetAnm( 2, 1 );
        }
        BtlEnm_Flip2Ply();
        BtlSnd_PlaySE_Disp( SoundManager.eSELabel.SE_B005_kuukann_tenni_appear, _obj_x );
      }
      if( BtlAnm_IsEnd() )
      {
        BtlObj_ResFlag( 16u );
        BtlCol_Sleep( false );
        return false;
      }
      return true;
    }

    // バッジ投げるだけ独立させた
    private bool S_SimpleThrowBadge( bool isMad, int cnt )
    {
      if ( cnt == 0 )
      {
        if( isMad )
        {
          BtlAnm_SetAnm( 46, 1 );
        }
        else
        {
          BtlAnm_SetAnm( 15, 1 );
        }
      }

      // True while the throw animation is still playing.
      return !BtlAnm_IsEnd();
    }

    // 射撃モーション
    private bool S_SimpleAttackFiring( ref float loopTime, bool loop, int cnt)
    {
      if( cnt == 0 )
      {
        if( mVersion == 0 )
        {
          _anmId = 27;
        }
        else
        {
          _anmId = 6;
        }
        BtlAnm_SetAnm( _anmId, 1 );
      }

      // _anmId acts as the state here. The start animation (27 or 6) leads to the loop (28 or 7),
      // which runs until loopTime drops below zero, and then to the end animation (30 or 9); the
      // call that sees the end animation finish returns false.
      switch( _anmId )
      {
      case 27:
      case 6:
        if( BtlAnm_IsEnd() )
        {
          if( mVersion == 0 )
          {
            _anmId = 28;
          }
          else
          {
            _anmId = 7;
          }
          BtlAnm_SetAnm( _anmId, 1 );
        }
        break;
      case 28:
      case 7:
        if( loop && BtlAnm_IsEnd() )
        {
          BtlAnm_Reboot();
        }
        // loopTime is the caller's field passed by ref, so the countdown carries over between
        // ticks.
        loopTime -= GetDeltaTime;
        if( loopTime < 0 )
        {
          if( mVersion == 0 )
          {
            _anmId = 30;
          }
          else
          {
            _anmId = 9;
          }
          BtlAnm_SetAnm( _anmId, 1 );
        }
        break;
      case 30:
      case 9:
        if( BtlAnm_IsEnd() )
        {
          return false;
        }
        break;
      }

      return true;
    }

    // 座標をプレイエリアからランダムで取得
    private void S_SetPosRand()
    {
      // プレイエリア取得
      BattleField.ClipMoveField field = BattleField.GetBattleField.GetClipField();
      // プレイエリアでランダム
      _obj_x = Randf( field.ClipLeft, field.ClipRight );
      // y is drawn after x because the top edge of the play area depends on x, and z is reset to
      // 0.
      _obj_y = Randf( field.ClipTop( _obj_x ), field.ClipDown );
      _obj_z = 0;
    }

    // 絶対時間で最高speed.
    private int S_LimitMoveByP2Speed_3D( float speed )
    {
      // Fills _m for a move from _obj toward _n at the given speed and returns the step count.
      return BtlMath_LimitMoveByP2Speed_3D( ref _m, _obj, _n, speed );
    }

    // (整えていない)移動量の指定
    private void S_SetMoveValue( Vector3 m )
    {
      _m = m;
    }

    // 次座標に到達するまでの距離
    private float S_MoveNextLength()
    {
      // Distance from _obj to the move target _n.
      return BtlMath_LengthP2_3D( _obj, _n );
    }

    // 指定タイマーをリセット
    private void S_ResetTimer( int timerID )
    {
      int version;
      if( mVersion == 0 )
      {
        version = 0;
      }
      else
      {
        version = 1;
      }
      int origin = _S_TimerDataTbl[ version, timerID, 0 ];
      int offset = _S_TimerDataTbl[ version, timerID, 1 ];

      // For version 0 and TIMER_ID_NOIS_ATTK the row gives base 720 and jitter 60, so the timer
      // restarts at 720 plus Randi(-60, 60).
      _timerTbl[ timerID ] = (float)origin + Randi( -offset, offset );
    }

    // 指定タイマー進行
    private void S_TickTimer( int timerID )
    {
      // Counts down by GetDeltaTime and clamps at 0, so the exact-zero test in S_CheckTimer can
      // match.
      _timerTbl[ timerID ] -= GetDeltaTime;
      if( _timerTbl[ timerID ] < 0 )
      {
        _timerTbl[ timerID ] = 0;
      }
    }

    // 指定タイマー確認
    private bool S_CheckTimer( int timerID )
    {
      // The exact comparison works because S_TickTimer stores 0 instead of a negative value.
      return ( _timerTbl[ timerID ] == 0 );
    }

    // 指定タイマー取得
    private float S_GetTimer( int timerID )
    {
      return _timerTbl[ timerID ];
    }

    // 指定タイマーセット
    private void S_SetTimer( int timerID, float timer )
    {
      _timerTbl[ timerID ] = timer;
    }

    // 初期化_初回
    private void S_FuncInit_SubBoss()
    {
      BattleMonster entry0 = null;
      BattleMonster entry1 = null;

      // Both lookups come first. Which branch runs depends on the battle sequence number and on
      // whether type 141 is present.
      entry0 = BtlEnm_GetEntryByType( 141, 0 );
      entry1 = BtlEnm_GetEntryByType( 145, 0 );

      if( BtlMgr_GetSeq() == 0 )
      {
        _Flag_isThroughReq = true;
        BtlMgr_SetBossBattle();
        S_SetProc( S_ProcAppear );
      }
      else
      if( entry0 != null ) // シーケンス２から、とじて
      {
        // 非表示にして
        BtlEnm_SetFlag( 1u );
        // 待機させて
        BtlObj_SetFlag( 16u );
        // 作動しない
        BtlCol_Sleep( true );

        BtlMgr_AddBossBattle();
        S_SetProc( S_ProcWarpIn );
      }
      else // シーケンス４から、とじて
      {
        _fromSeq3 = true;
        _fromSeq3Timer = FROM_SEQ3_TIMER;

        // The third branch takes HP and position from the type-145 monster, so that monster has to
        // exist at this point.
        this.BattleMonster.HP = entry1.HP;
        if( BtlEnm_IsRestHpPercent( 70 ) )
        {
          mCommon.Boss03_KindanMgr_ResetAppeared( true );   // 黒球使用可、再出現不可
        }
        else
        {
          mCommon.Boss03_KindanMgr_ResetAppeared( false );  // 黒球使用不可
        }

        _obj = entry1.Monster._obj;
        BtlMgr_AddBossBattle();
        S_SetProc( S_ProcDirectionFromSeq3 );
      }
    }

    // 初期化_初回
    private void S_FuncInit_SubKindan()
    {
      _Flag_isThroughReq = true;

      BtlMgr_SetBossBattle();
      S_SetProc( S_ProcAppear );
    }

    // 初期化( Constructor )
    private void S_FuncInit()
    {
      // The Kindan manager is set up at most once: only for version 0, only in sequence 0, and
      // only while the shared manager reports it is not yet initialised.
      if( mVersion == 0 &&              // ぬえ
          BtlMgr_GetSeq() == 0 &&       // 初回シーケンス
          !mCommon.Boss03_KindanMgr_IsInit() )  // 出さてない
      {
        mCommon.Boss03_KindanMgr_Init( this );
      }

      BtlEnm_Init();
      BtlAnm_SetMode( 1 );

      if( mVersion == 0 )
      {
        BtlAnm_SetAnm( 0, 0, true );
      }
      else
      {
        BtlAnm_SetAnm( 0, 0, true );
      }

      BtlEnm_Flip2Ply();
      BtlObj_SetFlag( 1073741824u );

      // Every timer is loaded from its table row before the first proc is chosen.
      for( int timerID = 0; timerID < TIMER_ID_MAX; ++timerID )
      {
        S_ResetTimer( timerID );
      }

      // ピンチ演出用フラグ
      _Flag_isPinch = false;

      _Flag_isThroughReq = false;

      _fromSeq3 = false;
      _fromSeq3Timer = 0;

      // Version 0 chooses among first appearance and the two rebuild paths, while every other
      // version always uses the plain appearance.
      if( mVersion == 0 )
      {
        S_FuncInit_SubBoss();   // 呼ばれ方、初回か、２からか、４からか
      }
      else
      {
        S_FuncInit_SubKindan();
      }
    }

    // 主処理
    private void S_FuncMain()
    {
      if( mVersion == 0 || mVersion == 1 )
      {
        // ゲージ減らしに使われる値の取得
        BtlMgr_GetBossBattleHP();
      }

      // ピンチ演出
      if ((mVersion == 1) && (_Flag_isPinch == false) && BtlEnm_IsRestHpPercent(10))
      {
        // The pinch voice plays once per life of this object, on the first tick the 10 check holds
        // for version 1.
        _Flag_isPinch = true;

        //SE
        BtlSnd_PlaySE_Disp( SoundManager.eStreamLabel.STRM_minami_btl_pnc01, _obj_x );
      }


      // A queued state is consumed once: mState takes it, the matching proc is installed, and
      // mNextState is cleared so the same request is not handled twice.
      if( mNextState != string.Empty )
      {
        // シーケンス遷移
        mState = mNextState;
        switch( mState )
        {
        case StateBlow:
          // While _Flag_isThroughReq is false, a blow only zeroes gravity and the current proc
          // keeps running.
          if( _Flag_isThroughReq )    // 移行演出でのけぞりが強制発生するのを回避
          {
            BtlCol_Sleep( false );
            S_SetProc( S_ProcBlow );
          }
          else
          {
            this.BattleMonster.Gravity = 0;
          }
          break;
        case StateDead:
          // Death clears every Kindan and puts collision to sleep before the death proc takes
          // over.
          mCommon.Boss03_KindanMgr_DeadAll();
          BtlCol_Sleep( true );
          S_SetProc( S_ProcDead );
          break;
        case StateSpecial:
          S_SetProc( S_ProcSpecial );
          break;
        }
        mNextState = string.Empty;
      }

      // 絶対時間タイマー
      if( BtlMgr_GetSeq() == 2 && !BtlEnm_IsOff() )
      {
        // Timers and the _connect value advance only in battle sequence 2 while BtlEnm_IsOff is
        // false; at other times they keep their values.
        for( int timerID = 0; timerID < TIMER_ID_MAX; ++timerID )
        {
          S_TickTimer( timerID );
        }

        _connect.timerNoisAttk -= GetDeltaTime;
        if( _connect.timerNoisAttk < 0 )
        {
          _connect.timerNoisAttk = 0;
        }
      }

      // 霊体回復
      if( BtlMgr_GetSeq() == 2 && mVersion != 0 &&
          !BtlObj_GetFlag( 4u ) && S_CheckTimer( TIMER_ID_RECOVER ) )
      {
        // Non-zero versions recover in sequence 2 each time the recover timer expires while object
        // flag 4 is clear; row 1 gives that timer base 300 with jitter 0.
        S_ResetTimer( TIMER_ID_RECOVER );
        BtlEnm_SetRecover( 33, true );
      }

      // 共通処理
      BtlEnm_Main();

      // シーケンス移行後のタイマー
      if(_fromSeq3 && (_fromSeq3Timer > 0)){
        // Cool-down after a rebuild; once it reaches 0, the idle proc may start the 70 sequence
        // change again.
        _fromSeq3Timer -= GetDeltaTime;

        if( _fromSeq3Timer < 0 )
        {
          _fromSeq3Timer = 0;
        }
      }
    }

    // 描画
    private void S_FuncDraw()
    {
      // The draw pipeline hands everything to BtlEnm_Draw.
      BtlEnm_Draw();
    }

    // 解放
    private void S_FuncTerm()
    {
    }
  }
}
