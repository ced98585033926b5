/*
 * Drives a boss monster that crosses the battle field in repeated passes: a small high pass, a
 * larger high pass, and a low glide that can grab a ground obstacle or a dedicated bus object and
 * later drop it near the player. boot installs S_FuncMain on the main pipeline and S_FuncDraw on
 * the draw pipeline, while S_SetProc swaps the routine on the proc pipeline. The proc routines
 * share _cnt, _phase, _seqBoss01 and the carried-object fields, and each hands control to the next
 * through S_SetProc, which resets those counters. Nested Fiber classes run independent effect
 * tasks that borrow the sprite pools created in OnStart and hide them again in settle.
 */
using mm;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace elledex
{
    public class BOSS01 : Monster
    {
        // PARAMs ------------------------------------
        const int   APPEAR_WAIT     = 180;
        /// <summary>
        /// Durations passed to CameraFade.StartFade for the blackout after the intro pass and for
        /// the return from it in S_ProcAppear.
        /// </summary>
        const float APPEAR_FADEOUT  = 1.5f;
        const float APPEAR_FADEIN   = 1.5f;

        /// <summary>
        /// S_FuncMain adds one minion only when a Randi(SUPPLE_INTERVAL) draw returns 0 and fewer
        /// than SUPPLE_MAX of type 32 are registered; the FADEIN phase spawns SUPPLE_MAX at once.
        /// </summary>
        const int   SUPPLE_INTERVAL = 180;
        const int   SUPPLE_MAX      = 4;
        
        /// <summary>
        /// Margin beyond the clip field: S_IsOut reports the boss out only once it is this far past
        /// the edge it is heading to, and S_FuncInit places it this far left of the left edge.
        /// </summary>
        const float SIZ_W       = 384;
        /// <summary>
        /// Starting heights (_obj_z) of the small and large high passes; GLIDE_Z is the glide
        /// height when nothing is targeted.
        /// </summary>
        const float HEIGHT_S    = 1536;
        const float HEIGHT_L    = 1400;
        const float GLIDE_Z     = 192;
        /// <summary>
        /// Horizontal speeds per unit of GetDeltaTime for the small pass, large pass and glide; the
        /// sign comes from facing.
        /// </summary>
        const float SPEED_S     = 9;
        const float SPEED_L     = 12;
        const float SPEED_0     = 12;
        const float SPEED_DOWN  = 6;

        /// <summary>
        /// Scales for the shadow sprite during each pass; S_FuncDraw multiplies the chosen one by
        /// 1.5.
        /// </summary>
        const float SCALE_S     = 0.4f;
        const float SCALE_L     = 0.8f;
        const float SCALE_0     = 1;

        /// <summary>
        /// OBS_Z is the height a carried obstacle is held at and is added to a target's Height for
        /// the glide altitude; OBS_V is the sideways throw speed on a drop and also feeds the
        /// drop-range estimate.
        /// </summary>
        const float OBS_Z       = 24;
        const float OBS_V       = 7.5f;

        const int   CNT_S       = 2;

        /// <summary>
        /// Fixed screen position the bus is entered at, and the screen y the glide uses when it
        /// goes for the bus.
        /// </summary>
        const float BUS_ENTRY_SCR_X = 1061f;
        const float BUS_ENTRY_SCR_Y = 176f;
        const float BUS_CATCH_SCR_Y = 176f;
        const float BUS_CATCH_POS_Z = 200f; // バスの高さと合わせる

        // section2
        const int   BOSS01S_LAND_X      = 470;
        /// <summary>
        /// Ground anchor of the landed companion sprite; BOSS01S_LAND_X also bounds one of the two
        /// random x bands used by the flying companions.
        /// </summary>
        const int   BOSS01S_LAND_Y      = 44;

        /// <summary>
        /// Height above which a flying companion counts as flown out and begins its airborne wait.
        /// </summary>
        const int   BOSS01S_FLY_OUT_Z   = 430;

        /// <summary>
        /// Size of the particle pool handed out through _sprEffFlag by GetSprEffIndex.
        /// </summary>
        const int   EFF_MAX             = 16;

        const int   BOMB_MAX            = 5;

        // RGモード時にクリアまで少し溜める.(レスポンス改善)
        const int   RG_PROC_WAIT        = 120;
        
        // TASK_PIPELINE_ID -----------------------------------
        const int   PIPELINE_MAIN       = 0;
        /// <summary>
        /// Pipeline indices passed to Next: boot installs the main and draw routines, S_SetProc
        /// puts the proc routine on PIPELINE_PROC.
        /// </summary>
        const int   PIPELINE_PROC       = 1;
        const int   PIPELINE_DRAW       = 2;
        
        const bool  EASYTASK_HDL_INVALID    = false;
        const bool  EASYTASK_HDL_VALID      = true;

        // ANM_ID ------------------------------------
        enum ANM_ID
        {
            /// <summary>
            /// Only ATTACK0 is played; MAX doubles as the starting value of _anmID, so the first
            /// BtlAnm_SetAnm call does not loop.
            /// </summary>
            ATTACK0,
            MAX,
        }

        // VER_ID ------------------------------------
        enum BOSS01_VER_ID
        {
            a,
            MAX,
        }

        // SEQ_ID ------------------------------------
        public enum SEQ
        {
            /// <summary>
            /// Values kept in _seqBoss01. Their order matters: S_FuncMain tops up minions only once
            /// the value is above SEQ_APPEAR, and S_ProcShadowL branches on SEQ_APPEAR to recognise
            /// the intro pass.
            /// </summary>
            SEQ_START = 0,
            SEQ_APPEAR,
            SEQ_SHADOW_S,
            SEQ_SHADOW_L,
            SEQ_GLIDE_UG,
            SEQ_GLIDE_RG,
            SEQ_MAX,
        }

        // SEQ_APPEAR_ID ------------------------------------
        enum SEQ_APPEAR
        {
            /// <summary>
            /// Phase values for S_ProcAppear's _phase. FADEOUT is entered from S_ProcShadowL, which
            /// sets _phase directly after its intro pass.
            /// </summary>
            WAIT = 0,
            CAW,
            SHADOW,
            FADEOUT,
            FADEIN,
            SMALL,
        }

        // assets ------------------------------------
        string[]    PrefabName = new string[]{
            "Prefabs/Enemy/ENM011b",
        };
        
        /// <summary>
        /// Animation names indexed by ANM_ID; GetAnimTable returns this table for every version.
        /// </summary>
        string[]    AnimName01 = new string[]{
            "ENM011b_00_0",
        };
        
        // vol
        int             _ver;

        /// <summary>
        /// Set once S_FuncMain has activated the shadow sprite; S_FuncInit clears it so the first
        /// main tick that passes the off check shows it.
        /// </summary>
        bool            _sprKarasuSdwActiveFlag;

        /// <summary>
        /// Half-transparent black copy of the boss drawn at ground height (z 0), sized from _scale;
        /// created in OnStart and hidden in S_ProcDead.
        /// </summary>
        AnimSprite  mSpriteKarasuSdw;

        /// <summary>
        /// Cleared in S_ProcDead on the first tick BossExp1_IsActive reports true; S_FuncInit sets
        /// it back to true.
        /// </summary>
        bool        _isFirst = true;

        /// <summary>
        /// Slot-in-use flags for mSpriteEff: a Task_Boss01_Eff sets its slot true when created and
        /// false in settle, and GetSprEffIndex hands out the first false one.
        /// </summary>
        bool[]      _sprEffFlag = new bool[EFF_MAX];
        AnimSprite[]mSpriteEff = new AnimSprite[EFF_MAX];

        const int   FLY_NUM = 5;
        /// <summary>
        /// One sprite per Task_Boss01s_FlyUG, indexed by that task's entryIndex.
        /// </summary>
        AnimSprite[]mSpriteFlyUG = new AnimSprite[FLY_NUM];

        AnimSprite  mSpriteLandUG;

        /// <summary>
        /// Explosion sprites; Task_BtlEff_Fall requests them by fixed index 0 to 4.
        /// </summary>
        AnimSprite[]mSpriteBomb = new AnimSprite[BOMB_MAX];

        /// <summary>
        /// Single falling-object effect sprite shared by every Task_BtlEff_Fall.
        /// </summary>
        AnimSprite  mSpriteFall;

        // vol
        float          _cnt;
        /// <summary>
        /// Threshold _cntEff must exceed before Boss01_EffProc spawns the next particle; redrawn
        /// with Randi(10,20) after each spawn.
        /// </summary>
        int            _limit;
        /// <summary>
        /// Sub-step inside the current proc routine; S_SetProc resets it to 0.
        /// </summary>
        int            _phase;
        /// <summary>
        /// Routine last installed by the one-argument S_SetProc; S_FuncDraw compares it with
        /// S_ProcDead to stop drawing during death.
        /// </summary>
        System.Action  _pvProc;
        float          _cntEff;
        /// <summary>
        /// Signed horizontal speed, negative when facing left; a catch reduces its magnitude by dp.
        /// </summary>
        float          _v;
        /// <summary>
        /// Result of BtlDmgEnm_LocateID for the current glide; zeroed at glide start, and the
        /// locate is retried each tick while it is still 0.
        /// </summary>
        int            _dmgRet;
        float          _scale;
        /// <summary>
        /// Obstacle targeted or carried; null when there is none or the bus is the target.
        /// </summary>
        BattleObs      _pobs;
        /// <summary>
        /// True while the bus is the target or the carried object; S_GetObs resets it on every
        /// call.
        /// </summary>
        bool           _obsBusFlag = false;
        /// <summary>
        /// Bus entered once in S_FuncInit; whether it may still be chosen is tracked by _busFlag,
        /// which the bus explosion clears.
        /// </summary>
        BOSS01BusObject _busObj;
        /// <summary>
        /// True from the tick a glide catches an object until it is thrown; while true every pass
        /// zeroes the carried object's Gravity.
        /// </summary>
        bool           _isCatchObs;
        /// <summary>
        /// Drop decision made at the start of a small pass while carrying; S_SetProc resets it.
        /// </summary>
        bool           _isDrop = false;
        /// <summary>
        /// Distance an object thrown at OBS_V slides before air resistance stops it,
        /// OBS_V²/(2·AirRes). With AirRes 0.5: t = 15 and range = 112.5 − 56.25 = 56.25, so the
        /// drop window opens 168.75 before the player.
        /// </summary>
        float          _range = 0f;

        // ver2.
        bool        _busFlag = true;

        /// <summary>
        /// Current SEQ value as an int; S_ProcAction dispatches on it and S_FuncMain compares it
        /// with SEQ_APPEAR.
        /// </summary>
        public  int    _seqBoss01 = 0;
        
        /// <summary>
        /// Time spent in SEQ_GLIDE_RG; reset when a glide ends and compared with RG_PROC_WAIT in
        /// S_ProcAction.
        /// </summary>
        float _RG_ProcWaitCount = 0f;
        
        // BtlAnm_SetAnm ------------------------------------
        ANM_ID  _anmID = ANM_ID.MAX;
        
        //	ゲームオブジェクトの登録..
        static Dictionary<string, int>  vg;
        
        public BOSS01( int paramId, float x, float y ) : base( paramId, x, y ) {}
        
        string GetPrefabName(){
            return PrefabName[_ver];
        }
        
        /// <summary>
        /// Every _ver, including values without a case, yields AnimName01.
        /// </summary>
        string[] GetAnimTable(){
            switch(_ver){
            case 0: return AnimName01;
            }
            return AnimName01;
        }
        
        string GetAnimName( ANM_ID id ){
            return GetAnimTable()[(int)id];
        }
        
        /// <summary>
        /// Passing the same id as the previous call replays it looping; a different id plays once.
        /// The loop argument is not read.
        /// </summary>
        void BtlAnm_SetAnm( ANM_ID id, int loop ){
            
            // 同じアニメの場合はループさせる.
            // 違う場合はループさせない.
            if(id==_anmID) {
                mSprite.PlayAnimation( GetAnimName(id), true);
            }
            else {
                mSprite.PlayAnimation( GetAnimName(id));
            }
            _anmID = id;
        }
        
        // SEQ_SET_LOOP ------------------------------------
        void BtlAnm_SetSeq( ANM_ID id, int loop ){
            BtlAnm_SetAnm( id, loop );
        }

        /// <summary>
        /// Installs function on the proc pipeline, runs BtlEnm_InitProc and resets _phase, _cnt and
        /// _isDrop, so the new routine's "_cnt == 0" setup block runs on its next tick. Only this
        /// overload records _pvProc for S_FuncDraw.
        /// </summary>
        void S_SetProc( System.Action function ){
            Next( PIPELINE_PROC, function );    BtlEnm_InitProc();
            _pvProc = function;
            _phase = 0;
            _cnt = 0;
            _isDrop = false;
        }

        /// <summary>
        /// Same reset on any pipeline, leaving _pvProc unchanged.
        /// </summary>
        void S_SetProc( int pipeline, System.Action function ){
            Next( pipeline, function );    BtlEnm_InitProc();
            _phase = 0;
            _cnt = 0;
            _isDrop = false;
        }

        /// <summary>
        /// True when facing right; Boss01_EffProc passes it to Task_Boss01_Eff, whose S_FuncInit
        /// replaces it with a random orientation.
        /// </summary>
        bool BtlAnm_GetFlagFLIP(){
            if(Orient==ORIENT.L) return false;
            return true;
        }
        
        /// <summary>
        /// Truncates toward zero (−1.5 gives −1), whereas FX_Whole floors (−1.5 gives −2).
        /// </summary>
        int Fx32_ToInt( float value ){
            return       (int)(value);
        }
        
        /// <summary>
        /// Identity conversion: the values handled here are already plain floats.
        /// </summary>
        float Fx32_IntTo( int value ){
            return value;
        }
        
        int FX_Whole( float v ){
            return Mathf.FloorToInt( v );
        }
        
        // Init ========================================
        public override void OnInitialize(){
            base.OnInitialize();
        }
        
        // OnRelease ========================================
        public override void OnRelease() {

            // Returns every pooled sprite made in OnStart and clears the particle slot flags
            // before the base release.
            BtlAnm_Leave(ref mSpriteKarasuSdw);
            for( int i=0;i<EFF_MAX; ++i ){
                _sprEffFlag[i] = false;
                BtlAnm_Leave(ref mSpriteEff[i]);
            }
            for( int i=0;i<FLY_NUM; ++i ){
                BtlAnm_Leave(ref mSpriteFlyUG[i]);
            }
            BtlAnm_Leave(ref mSpriteLandUG);
            for( int i=0;i<BOMB_MAX; ++i ){
                BtlAnm_Leave(ref mSpriteBomb[i]);
            }
            BtlAnm_Leave(ref mSpriteFall);
            base.OnRelease();
        }
        
        // OnStart ========================================
        public override void OnStart(){
            
            // パラメーターからバージョンを見る.

            string str = mParam[Params.Member.Version];

            // "boss" in any letter case keeps _ver at its default 0; any other text goes through
            // int.Parse, which throws on non-numeric input.
            if( str.ToLower() == "boss")
            {
                // ボスだったらデフォルトバージョンを設定する.
            }
            else {
                _ver = int.Parse(str);
            }
            // The version has to be settled before base.OnStart, which receives the prefab that
            // GetPrefabName picks from _ver.
            SetVersion(_ver);
            
            base.OnStart( GetPrefabName() );
            
            // The shadow sprite starts on the boss's first animation, half-transparent black, and
            // stays hidden until S_FuncMain activates it.
            BtlAnm_Entry( ref mSpriteKarasuSdw, GetPrefabName(), AnimName01[0]);
            mSpriteKarasuSdw.Color = new Color(0,0,0,0.5f);
            BtlAnm_Active( mSpriteKarasuSdw, false );

            // Each pool sprite is created hidden; the task that owns a slot activates and
            // positions it later.
            for( int i=0;i<EFF_MAX; ++i )
            {
                _sprEffFlag[i] = false;
                BtlAnm_Entry( ref mSpriteEff[i], GetPrefabName());
                BtlAnm_Active( mSpriteEff[i], false );
            }

            for( int i=0;i<FLY_NUM; ++i )
            {
                BtlAnm_Entry( ref mSpriteFlyUG[i], GetPrefabName());
                BtlAnm_Active( mSpriteFlyUG[i], false );
            }

            BtlAnm_Entry(ref mSpriteLandUG, GetPrefabName());
            BtlAnm_Active( mSpriteLandUG, false );

            for( int i=0;i<BOMB_MAX; ++i )
            {
                BtlAnm_Entry( ref mSpriteBomb[i], GetPrefabName());
                BtlAnm_Active( mSpriteBomb[i], false );
            }

            BtlAnm_Entry( ref mSpriteFall, GetPrefabName());
            BtlAnm_Active( mSpriteFall, false );
        }
        
        // OnDamage =====================================
        public override void OnDamage(){
            // Only records the request; S_FuncMain applies it on its next tick, where StateDamage
            // leaves the current routine running.
            mNextState = StateDamage;
        }
        
        // OnBlow =====================================
        public override void OnBlow(){}
        
        // OnDead =====================================
        public override void OnDead(){
            
            // S_FuncMain switches the proc pipeline to S_ProcDead when it consumes this state.
            mNextState = StateDead;

            base.OnDead();
        }
        
        // OnCatch =====================================
        public override void OnCatch(){
        }
        
        // OnThrow =====================================
        public override void OnThrow(){
        }
        
        // boot ========================================
        protected override void boot(){
            
            // mNextState is cleared first so S_FuncMain starts with no pending request; S_FuncInit
            // then installs S_ProcStart on the proc pipeline.
            mNextState = string.Empty;

            this.S_FuncInit();

            Next( PIPELINE_MAIN, S_FuncMain );    // system update state
            Next( PIPELINE_DRAW, S_FuncDraw );    // system drawing state
        }
        
        // settle =========================================
        protected override void settle(){

            // Unregisters this monster from the UG world list when the fiber settles.
            global::BattleMonster.RemoveMonster(global::BattleMonster.WORLD_ID.UG, this);
        }
        
        /// <summary>
        /// Out only past the edge in the travel direction: facing left with ClipLeft 0 means x
        /// below −384; facing right with ClipRight 1920 means x above 2304.
        /// </summary>
        bool S_IsOut(){
            BattleField.ClipMoveField clip_info = BattleField.GetBattleField.GetClipField();
            return ( BtlObj_IsDirLt() && _obj_x < clip_info.ClipLeft - SIZ_W ) || ( !BtlObj_IsDirLt() && _obj_x > clip_info.ClipRight + SIZ_W );
        }

        void S_Supple(){

            // Spawns an ENM011 with param id 32 at screen (0,0) into the UG world.
            int paramId = 32;
            
            Vector2 ppos = Vector2.zero;

            Monster result = new ENM011( paramId, ppos.x, ppos.y );

            global::BattleMonster.SetMonster( global::BattleMonster.WORLD_ID.UG, result );
        }

        bool S_IsCatchableObs( BattleObs pobs ){
            // Catchable only when the base checks pass, the obstacle has zero inertia on both axes
            // and rests exactly at ZOffset 0; the float comparisons are exact, so an object still
            // sliding or settling is skipped.
            return BtlEnm_CanCatchObj(pobs) && pobs.InertiaVector.x == 0f && pobs.InertiaVector.y == 0f && pobs.ZOffset == 0f;
        }

        bool BtlEnm_CanCatchObj( BattleObs pobj ){
            // Rejects objects still inside an invalid-frame window, already caught, dead or
            // flagged IGNORE.
            if( pobj.InvalidFrame > 0f ||
               pobj.IsFlag( BattleObject.eFlag.CATCH ) ||
               pobj.IsFlag( BattleObject.eFlag.DEAD ) ||
               pobj.IsFlag( BattleObject.eFlag.IGNORE ) ){
                return false;
            }

            return true;
        }

        bool S_IsCatchableObsExp( BattleObs pobs, bool isExp ){
            // isExp true keeps only bombs, false keeps only non-bombs; the catchable test is then
            // applied.
            if(isExp && !BtlObs_IsBomb(pobs)){
                return false;
            }
            if(!isExp && BtlObs_IsBomb(pobs)){
                return false;
            }
            return S_IsCatchableObs(pobs);
        }

        /// <summary>
        /// Picks a random catchable obstacle: listIdx is a random list position, and the walk
        /// returns the first match at that position or later, otherwise the last match before it,
        /// or null. With matches at positions 1 and 4: listIdx 0 gives 1, listIdx 3 gives 4,
        /// listIdx 5 gives 4.
        /// </summary>
        BattleObs S_GetObsStd( bool isExp ){
            
            BattleObs pobsTrg = null;

            // 登録数をとる.
            int entry_num = BtlObs_GetEntryNum();
            
            // 何番目を見るか.
            int listIdx = Randi(entry_num);

            int rndcnt = 0;

            BattleManager instance = BattleManager.GetBattleManager;
            foreach( BattleObs pobs in instance.ObstacleList ){
                if( S_IsCatchableObsExp(pobs, isExp) ){
                    if( rndcnt < listIdx ){
                        pobsTrg = pobs;
                    }
                    else{
                        return pobs;
                    }
                }
                // Counts every obstacle, matching or not, so listIdx is compared against list
                // positions.
                ++rndcnt;
            }

            return pobsTrg;
        }

        /// <summary>
        /// Both searches run on every call, and _obsBusFlag is reset before the bus test, so the
        /// flag can only end up true through the bus branch.
        /// </summary>
        BattleObs S_GetObs(){
            BattleObs result = S_GetObsStd(false);
            BattleObs expResult = S_GetObsStd(true);

            // 今回持つのがBusのほうだって最初に設定する.
            _obsBusFlag = false;

            // HPが半分を切ったら、片方のバスは画面外に出ちゃうので、もう一方だけ.
            if(mBattleMonster.HP <= mBattleMonster.MaxHP/2 && _busObj!=null && _busFlag){
                // Bus mode: at or below half HP, with the bus present and _busFlag set, the bus
                // outranks every obstacle and null is returned with _obsBusFlag true. MaxHP 1000
                // enters bus mode at HP 500.
                _obsBusFlag = true;
                return null;
            }

            // Otherwise a bomb is preferred over a normal obstacle.
            if(expResult != null){
                return expResult;
            }
            return result;
        }

        bool S_IsCatchableObsBus( BOSS01BusObject busObj ){
            // Same stillness test as S_IsCatchableObs, applied to the bus.
            return BtlEnm_CanCatchObjBus(busObj) && busObj.InertiaVector.x == 0f && busObj.InertiaVector.y == 0f && busObj.ZOffset == 0f;
        }
        
        bool BtlEnm_CanCatchObjBus( BOSS01BusObject busObj ){
            // Like BtlEnm_CanCatchObj but without the IGNORE check.
            if( busObj.InvalidFrame > 0f ||
               busObj.IsFlag( BattleObject.eFlag.CATCH ) ||
               busObj.IsFlag( BattleObject.eFlag.DEAD ) ){
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Holds here, re-checking every tick, until no enemies of type 29 remain registered.
        /// </summary>
        void S_ProcStart(){

            // 敵の残存数が0.
            if( BtlEnm_GetEntryNumByType( 29 ) == 0 ){
                
                // _seqBoss01 becomes SEQ_APPEAR before the intro starts; S_ProcShadowL reads it to
                // treat its pass as the intro one.
                _seqBoss01 = (int)SEQ.SEQ_APPEAR;
                
                S_SetProc(S_ProcAppear);
            }
        }
        /// <summary>
        /// Intro sequence: wait, advance, hand over to S_ProcShadowL for a large intro pass, then
        /// (re-entered at FADEOUT) fade to black, create the gauge, companions and minions while
        /// the screen is black, fade back and start the first small pass.
        /// </summary>
        void S_ProcAppear(){

            // off判定.
            if( BtlEnm_IsOff() ) return ;

            switch( _phase ){
                case (int)SEQ_APPEAR.WAIT:
                    // _cnt accumulates GetDeltaTime until it exceeds APPEAR_WAIT.
                    if(_cnt > APPEAR_WAIT){
                        _cnt = 0;
                        _phase++;
                    }
                    else{
                        _cnt += GetDeltaTime;
                    }
                    break;
                case (int)SEQ_APPEAR.CAW:
                    _phase++;
                    break;
                case (int)SEQ_APPEAR.SHADOW:
                    // S_SetProc resets _phase, so the return path from S_ProcShadowL has to set
                    // _phase itself.
                    S_SetProc(S_ProcShadowL);
                    break;
                case (int)SEQ_APPEAR.FADEOUT:
                    // The fade is started only once; bumping _cnt makes later ticks just poll the
                    // colour.
                    if(_cnt==0){
                        // start blackout.
                        Global.CameraFade.SetScreenOverlayColor( new Color(0,0,0,0) );
                        Global.CameraFade.StartFade( new Color(0,0,0,1), APPEAR_FADEOUT );
                        _cnt += GetDeltaTime;
                    }

                    // Exact colour equality: the phase advances only once the fade reports fully
                    // opaque black.
                    if( Global.CameraFade.CurrentColor == new Color(0,0,0,1) ){
                        _cnt = 0;
                        _phase++;
                    }
                    break;
                case (int)SEQ_APPEAR.FADEIN:
                    // The entry block runs only while _cnt is 0, the first FADEIN tick; the else
                    // branch below grows _cnt while the fade is still running.
                    if(_cnt==0){
                        Global.CameraFade.SetScreenOverlayColor( new Color(0,0,0,1) );
                        Global.CameraFade.StartFade( new Color(0,0,0,0), APPEAR_FADEIN );

                        // エントリ.
                        BtlEnm_EntryGaugeBS();
                        Boss01s_LandUG_Entry();
                        Boss01s_FlyUG_Entry();

                        // Spawns SUPPLE_MAX minions at once; later S_FuncMain tops up one at a
                        // time.
                        for( int i=0;i<SUPPLE_MAX;++i ){
                            S_Supple();
                        }
                    }
                    
                    if( Global.CameraFade.CurrentColor == new Color(0,0,0,0) ){
                        
                        // Leaves a fully transparent white overlay once the fade-in has finished.
                        Global.CameraFade.SetScreenOverlayColor( new Color(1,1,1,0) );

                        // Re-enables the pause and cut-ins that S_ProcShadowL forbade when the
                        // intro pass ended.
                        BattleManager.GetBattleManager.DeleteFlag( BattleManager.eFlag.FORBID_PAUSE );
                        BattleManager.GetBattleManager.DeleteFlag( BattleManager.eFlag.FORBID_CUTIN );
                        
                        _seqBoss01 = (int)SEQ.SEQ_SHADOW_S;
                        S_SetProc(S_ProcShadowS);
                    }
                    else {
                        _cnt += GetDeltaTime;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Dispatcher installed when a glide ends: SEQ_SHADOW_S starts a small pass immediately;
        /// SEQ_GLIDE_RG holds until _RG_ProcWaitCount reaches RG_PROC_WAIT, then sets SEQ_SHADOW_S
        /// so the next tick starts the pass. Other values do nothing.
        /// </summary>
        void S_ProcAction(){

            // off判定.
            if( BtlEnm_IsOff() ) return ;
            
            switch( _seqBoss01 ){
                
                case (int)SEQ.SEQ_SHADOW_S:
                    S_SetProc(S_ProcShadowS);
                    break;
                // -> SEQ_GLIDE_UG
                case (int)SEQ.SEQ_GLIDE_RG:

                    //見やすくするために割った数でこするまでに一定間隔.
                    _RG_ProcWaitCount += GetDeltaTime;
                    if( _RG_ProcWaitCount >= RG_PROC_WAIT ){
                        _seqBoss01 = (int)SEQ.SEQ_SHADOW_S;
                    }

                    break;
            }
        }
        
        /// <summary>
        /// Small high pass. The first tick faces centre, sets object flag 16u, matches the player's
        /// y at HEIGHT_S and picks a speed; while carrying it may decide to drop. Each tick it
        /// moves, keeps a carried object attached, drops it near the player, and once off-screen
        /// chooses the next pass.
        /// </summary>
        void S_ProcShadowS(){
            
            // off判定.
            if( BtlEnm_IsOff() ) return ;

            // Setup runs while _cnt is still 0, which S_SetProc guarantees on entry; _cnt only
            // grows in the on-screen branch below.
            if(_cnt==0){
                // up flip.
                BtlEnm_Flip2Center();
                
                // up collos off flag.
                BtlObj_SetFlag( 16u );
                
                _scale = SCALE_S;
                
                // random start height.
                _obj_y = _ply_y;
                _obj_z = HEIGHT_S;
                
                // 移動方向
                if(BtlObj_IsDirLt()){
                    _v = -SPEED_S;
                }
                else{
                    _v = SPEED_S;
                }

                if(_isCatchObs){
                    // Coin-flip drop. The range uses the time to stop t = OBS_V/AirRes and
                    // distance OBS_V·t − AirRes·t²/2; with no obstacle held the bus's AirRes is
                    // used.
                    _isDrop = Randi(2) == 0;
                    if(_isDrop){
                        if(_pobs!=null)
                        {
                            var t = OBS_V / _pobs.AirRes;
                            _range = OBS_V * t - _pobs.AirRes * t * t / 2;
                        }
                        else
                        {
                            var t = OBS_V / _busObj.AirRes;
                            _range = OBS_V * t - _busObj.AirRes * t * t / 2;
                        }
                    }
                }
            }

            // Position advances by speed times delta each tick.
            _obj_x += _v * GetDeltaTime;

            if(_isCatchObs){
                if(_pobs!=null){
                    // last is a scratch copy of x so the clip test below can adjust it without
                    // moving the boss.
                    float last = _obj_x;

                    Vector3 v = new Vector3();
                    v.y = _obj_y;
                    // Clamps the carried obstacle's y inside the field using half its thickness,
                    // and the boss adopts that clamped y so both stay aligned.
                    BtlFld_ClipY( ref v.y, Fx32_IntTo((int)(_pobs.Thick/2f)), _obj_x );
                    _obj_y = v.y;
                    // The obstacle tracks the boss's screen position and height every tick.
                    _pobs.ScreenPosition = (Vector2)_obj;
                    _pobs.ZOffset = _obj_z;
                
                    if(_isDrop){
                        // Drop window: moving right, once x passes player x minus three ranges;
                        // moving left, once x is below player x plus three ranges. Range 56.25
                        // with the player at 800 opens it at x > 631.25 when moving right.
                        if( (_v > 0 && _obj_x > _ply_x - _range * 3)
                           || (_v < 0 && _obj_x < _ply_x + _range * 3))
                        {
                            // 抗った結果、移動してしまった場合は、その場で落とす.
                            if(!BtlFld_ClipPosX( ref last, Fx32_IntTo((int)_pobs.Thick) ))
                            {
                                // Throws sideways at OBS_V in the facing direction with no
                                // vertical speed and no gravity; the fall task then watches
                                // ZOffset for the landing.
                                BtlEnm_ThrowObj( DamageParam.eDamageID.BOS01_OBS_NORMAL, _pobs, BtlObj_IsDirLt() ? -OBS_V : OBS_V, 0, 0 );

                                // Bombs land with the explosion id; other obstacles pass MAX,
                                // which the fall task treats as no damage.
                                if( BtlObs_IsBomb(_pobs) ){
                                    BtlEff_Fall(_pobs, DamageParam.eDamageID.BOS01_OBS_EXP);
                                }else{
                                    BtlEff_Fall(_pobs, DamageParam.eDamageID.MAX);
                                }

                                // Clearing the carried state lets the out check below pick a new
                                // pass instead of repeating the small one.
                                _pobs = null;
                                _obsBusFlag = false;
                                _isCatchObs = false;
                            }
                        }
                    }
                }
                else
                {
                    float last = _obj_x;

                    Vector3 v = new Vector3();
                    v.y = _obj_y;
                    // Same carry handling for the bus, sized by the bus's own thickness.
                    BtlFld_ClipY( ref v.y, Fx32_IntTo((int)(_busObj.Thick/2f)), _obj_x );
                    _obj_y = v.y;
                    _busObj.ScreenPosition = (Vector2)_obj;
                    _busObj.ZOffset = _obj_z;

                    if(_isDrop){
                        if( (_v > 0 && _obj_x > _ply_x - _range * 3)
                           || (_v < 0 && _obj_x < _ply_x + _range * 3))
                        {
                            // 抗った結果、移動してしまった場合は、その場で落とす.
                            if(!BtlFld_ClipPosX( ref last, Fx32_IntTo((int)_busObj.Thick) ))
                            {
                                BtlEnm_ThrowObjBus( DamageParam.eDamageID.BOS01_OBS_NORMAL, _busObj, BtlObj_IsDirLt() ? -OBS_V : OBS_V, 0, 0 );
                                
                                // On a bus drop the fall task gets a null obstacle, which it reads
                                // as the bus, and the bus is set to ZOffset 864 so the task does
                                // not detonate until ZOffset reaches BUS_BOMB_POS_Y (300) or
                                // below.
                                if( _obsBusFlag ){
                                    BtlEff_Fall(_pobs, DamageParam.eDamageID.BOS01_OBS_BUS);

                                    _busObj.ZOffset = (864);
                                    _obsBusFlag = false;
                                }

                                _obsBusFlag = false;
                                _isCatchObs = false;
                            }
                        }
                    }
                }
            }

            // outvideo.
            if( S_IsOut() ){
                
                // check is take obs.
                BattleObs pobs = S_GetObs();

                // Still carrying means the drop was skipped or not yet triggered, so another small
                // pass follows.
                if( _isCatchObs ){

                    var next = (int)SEQ.SEQ_SHADOW_S;
                    _seqBoss01 = next;            S_SetProc(S_ProcShadowS);

                }else if( pobs == null && _obsBusFlag ){

                    // In bus mode the next pass depends on x: negative x repeats a small pass,
                    // otherwise a large pass leads into the glide that goes for the bus.
                    if (_obj_x < 0){
                        var next = (int)SEQ.SEQ_SHADOW_S;
                        _seqBoss01 = next;            S_SetProc(S_ProcShadowS);
                    }else{
                        // shadow_l ===========================
                        var next = (int)SEQ.SEQ_SHADOW_L;
                        _seqBoss01 = next;            S_SetProc(S_ProcShadowL);
                    }
                    
                }else if( BtlLst_GetHead() ){

                    // shadow_l ===========================
                    var next = (int)SEQ.SEQ_SHADOW_L;
                    // With any obstacle registered a large pass follows, then a glide;
                    // BtlLst_GetHead checks only the count, not catchability.
                    _seqBoss01 = next;            S_SetProc(S_ProcShadowL);
                    
                }else{
                    
                    // With no obstacles, a random choice between another small pass and a large
                    // pass.
                    if(Randi(2)!=0){
                        // shadow_s ===========================
                        var next = (int)SEQ.SEQ_SHADOW_S;
                        _seqBoss01 = next;            S_SetProc(S_ProcShadowS);
                        
                    }else{
                        // shadow_l ===========================
                        var next = (int)SEQ.SEQ_SHADOW_L;
                        _seqBoss01 = next;            S_SetProc(S_ProcShadowL);
                    }
                }
            }
            else{
                // _cnt grows only while on-screen; after S_SetProc it is 0 again for the next
                // routine.
                _cnt += GetDeltaTime;
            }

            // Gravity is zeroed on every tick of every pass while carrying, so the held object
            // does not build up fall speed.
            if(_isCatchObs){
                if(_pobs!=null){
                    _pobs.Gravity = 0;
                }else{
                    _busObj.Gravity = 0;
                }
            }
        }
        
        /// <summary>
        /// Large high pass: the same setup as the small pass with HEIGHT_L, SPEED_L and SCALE_L and
        /// no drop logic. Off-screen, the intro pass returns to S_ProcAppear at FADEOUT and any
        /// other pass leads into the glide.
        /// </summary>
        void S_ProcShadowL(){
            
            // off判定.
            if( BtlEnm_IsOff() ) return ;

            if(_cnt==0){
                // up flip.
                BtlEnm_Flip2Center();
                
                // up collos off flag.
                BtlObj_SetFlag( 16u );
                
                _scale = SCALE_L;
                
                // random start height.
                _obj_y = _ply_y;
                _obj_z = HEIGHT_L;
                
                if(BtlObj_IsDirLt()){
                    _v = -SPEED_L;
                }
                else{
                    _v = SPEED_L;
                }
                
                // This sound plays only on the intro pass; the glide plays the same sound itself.
                if( _seqBoss01 == (int)SEQ.SEQ_APPEAR ){
                    BtlEnm_PlaySE( SoundManager.eSELabel.SE_011B_sp01 );
                }
            }

            _obj_x += _v * GetDeltaTime;

            if( S_IsOut() ){

                if( _seqBoss01 == (int)SEQ.SEQ_APPEAR ){

                    S_SetProc(S_ProcAppear);
                    // Set after S_SetProc, which would otherwise leave _phase at WAIT.
                    _phase = (int)SEQ_APPEAR.FADEOUT;

                    // フェードアウト終了してから戦闘開始.
                    BattleManager.GetBattleManager.SetFlag( BattleManager.eFlag.FORBID_PAUSE );
                    BattleManager.GetBattleManager.SetFlag( BattleManager.eFlag.FORBID_CUTIN );
                }
                else {
                    _seqBoss01 = (int)SEQ.SEQ_GLIDE_UG;
                    S_SetProc(S_ProcGlide);
                }
            }
            else{
                _cnt += GetDeltaTime;
            }
            if(_isCatchObs){
                if(_pobs!=null){
                    _pobs.Gravity = 0;
                }else{
                    _busObj.Gravity = 0;
                }
            }
        }
        
        /// <summary>
        /// Low pass that can grab an object: the first tick asks S_GetObs for a target and sets
        /// height and y to reach it; each tick it moves, tries to catch within ±12 x of the target,
        /// applies body damage and spawns particles. Off-screen it hands over to S_ProcAction with
        /// SEQ_SHADOW_S (carrying the bus) or SEQ_GLIDE_RG.
        /// </summary>
        void S_ProcGlide(){
            
            // off判定.
            if( BtlEnm_IsOff() ) return ;

            if(_cnt==0){
                // Re-chosen every glide, which also recomputes _obsBusFlag.
                _pobs = S_GetObs();
                
                // up flip.
                BtlEnm_Flip2Center();
                
                // up collos off flag.
                BtlObj_ResFlag( 16u );
                
                // The glide is the only pass that clears flag 16u; the out branch below sets it
                // again.
                _scale = SCALE_0;
                
                // Re-arms the one-shot damage locate below.
                _dmgRet = 0;

                if( _pobs != null ){
                    // Lines up with the target: same screen y, flying OBS_Z above its Height.
                    _obj_y = _pobs.ScreenPosition.y;
                    _obj_z = _pobs.Height+OBS_Z;
                }else{
                    // Facing left, the bus target is abandoned for this glide, which then lines up
                    // with the player instead.
                    if(_obsBusFlag){
                        if(BtlObj_IsDirLt())
                        {
                            // BS角のほうへ移動していくのでオブジェクトが出す時にスクリーン外へ行き毎回"_obsBusFlag = false"にしてしまう回避処理
                            // ここから処理抜けていけば"_obsBusFlag = false"が消えて初めてBusに当たり判定がでるようになる.

                            _obsBusFlag = false;
                        }
                    }

                    if(_obsBusFlag){

                        // バスは地上高度にないので一定値にする.
                        _obj_y = BUS_CATCH_SCR_Y;
                        // Bus target: fixed y BUS_CATCH_SCR_Y and BUS_CATCH_POS_Z above the bus's
                        // Height.
                        _obj_z = _busObj.Height+BUS_CATCH_POS_Z;
                    }else{

                        // job player.
                        _obj_y = _ply_y;
                        // No target: fly at the player's y at GLIDE_Z.
                        _obj_z = GLIDE_Z;
                    }
                }
                
                if(BtlObj_IsDirLt()){
                    _v = -SPEED_0;
                }
                else{
                    _v = SPEED_0;
                }

                BtlEnm_PlaySE( SoundManager.eSELabel.SE_011B_sp01 );

                _cntEff = 0;
                // First particle comes once _cntEff exceeds a fresh Randi(10,20).
                _limit = Randi(10,20);
            }

            _obj_x += _v * GetDeltaTime;

            if( _pobs != null ){
                // _objにはプレイヤー座標ベースの疑似3Dに変換した座標を入れてくれている.
                // その座標でオブジェクトを操作すると、物捕もうとすると、物を疑似3Dの変換した座標の位置まで持ち上げてしまう
                // 本来は、ゲーム進行で戻ったときに3Dで掴んだ物が前にやっぱり戻るのだが足りないので、もってあげるオブジェクトは別に当たり範囲を保持してあげる.

                // 自分が掴んだオブジェクトは当たり範囲を変える.
                if (_isCatchObs) {
                    // A carried obstacle is pinned to the boss at OBS_Z every tick.
                    _pobs.ScreenPosition = (Vector2)_obj;
                    _pobs.ZOffset = OBS_Z;
                }

                // Catch window is 24 wide: x at least target x − 12 and below target x + 12. A
                // per-tick step of 12 lands inside it on one or two ticks; a step larger than 24
                // can jump past it.
                if( _obj_x >= _pobs.ScreenPosition.x - 12){
                    if( _obj_x < _pobs.ScreenPosition.x + 12 ){

                        // The catch test is repeated because the target may have moved or been
                        // caught since it was chosen.
                        if( S_IsCatchableObs(_pobs) ){
                            // thorough catch flag.
                            BtlEnm_SetFlagCatch(_pobs);
                            
                            // The held object's catch priority stays MAX until BtlEnm_ThrowObj
                            // sets it back to NONE.
                            _pobs.PsychicCatchPriority = PsychicUtility.ePsychicCatchPriority.MAX;
                            _isCatchObs = true;
                            
                            // 転がっていく方向.
                            BtlEnm_PlaySE( SoundManager.eSELabel.SE_011B_obj_catch );
                            
                            // Heavier objects slow the glide: dp = 6·Thick·Height/2048, capped at
                            // 6. Thick 32 and Height 32 give 3, so −12 becomes −9; Thick 64 and
                            // Height 64 give 12, capped to 6.
                            float dp = 6*_pobs.Thick*_pobs.Height/64/32;
                            if(dp > 6) dp = 6;
                            if(BtlObj_IsDirLt()){
                                _v += dp;
                            }
                            else{
                                _v -= dp;
                            }
                        }
                    }
                }
            } else if( _obsBusFlag ) {
                // _objにはプレイヤー座標ベースの疑似3Dに変換した座標を入れてくれている.
                // その座標でオブジェクトを操作すると、物捕もうとすると、物を疑似3Dの変換した座標の位置まで持ち上げてしまう
                // 本来は、ゲーム進行で戻ったときに3Dで掴んだ物が前にやっぱり戻るのだが足りないので、もってあげるオブジェクトは別に当たり範囲を保持してあげる.

                // 自分が掴んだオブジェクトは当たり範囲を変える.
                if (_isCatchObs) {
                    // Same pinning for a carried bus.
                    _busObj.ScreenPosition = (Vector2)_obj;
                    _busObj.ZOffset = OBS_Z;
                }

                if( _obj_x >= _busObj.ScreenPosition.x - 12){
                    if( _obj_x < _busObj.ScreenPosition.x + 12 ){

                        // The bus uses its own catch test and gets CATCH set directly on the
                        // object.
                        if( S_IsCatchableObsBus(_busObj) ){

                            // thorough catch flag.
                            _busObj.SetFlag(BattleObject.eFlag.CATCH);

                            _busObj.PsychicCatchPriority = PsychicUtility.ePsychicCatchPriority.MAX;
                            _isCatchObs = true;
                            
                            // 転がっていく方向.
                            BtlEnm_PlaySE( SoundManager.eSELabel.SE_011B_obj_catch );

                            float dp = 6*_busObj.Thick*_busObj.Height/64/32;
                            if(dp > 6) dp = 6;
                            if(BtlObj_IsDirLt()){
                                _v += dp;
                            }
                            else{
                                _v -= dp;
                            }
                        }
                    }
                }
            }

            // Damage ========================
            if(_dmgRet==0){
                // Locates the glide's damage once; retried each tick while the result is still 0.
                _dmgRet = BtlDmgEnm_LocateID(DamageParam.eDamageID.BOS01_0_UG,_obj);
            }

            // Effect.
            Boss01_EffProc();

            if( S_IsOut() ){
                
                // Restores flag 16u, which the glide cleared.
                BtlObj_SetFlag( 16u );
                
                // Without a catch the target is forgotten, so the next selection starts fresh.
                if (!_isCatchObs)
                {
                    _pobs = null;
                    _obsBusFlag = false;
                }

                // Is take a bus in self
                if( _busObj != null && _pobs == null && _obsBusFlag ){

                    // Carrying the bus skips the RG wait and goes straight to a small pass, where
                    // it can be dropped.
                    var next = (int)SEQ.SEQ_SHADOW_S;
                    _seqBoss01 = next;
                    S_SetProc(S_ProcAction);

                }else{

                    // anyway -> SEQ_GLIDE_RG
                    var next = (int)SEQ.SEQ_GLIDE_RG;
                    // All other outcomes (an obstacle carried, or nothing) pause through
                    // SEQ_GLIDE_RG first.
                    _seqBoss01 = next;
                    _RG_ProcWaitCount = 0f;
                    S_SetProc(S_ProcAction);
                }
            }else{
                _cnt += GetDeltaTime;
            }

            if(_isCatchObs){
                if(_pobs!=null){
                    _pobs.Gravity = 0;
                }else{
                    _busObj.Gravity = 0;
                }
            }
        }
        
        /// <summary>
        /// Death routine: the first tick starts the boss explosion and hides both boss sprites;
        /// each tick advances the explosion, and when BossExp1_Proc returns false it kills all
        /// remaining enemies through BtlEnm_DeadAll and then kills this fiber.
        /// </summary>
        void S_ProcDead(){

            // off判定.
            if( BtlEnm_IsOff() ) return ;

            if( _cnt==0 ){
                
                // entry dead effect.
                BossExp1_InitEnm(GetPrefabName(),0);

                BtlAnm_Hide(mSprite);

                BtlAnm_Hide(mSpriteKarasuSdw);
            }

            bool proc = BossExp1_Proc();
            
            // Flips _isFirst once, on the first tick the explosion reports active.
            if( BossExp1_IsActive() && _isFirst ){
                _isFirst = false;
            }

            if( !proc ){    BtlEnm_DeadAll();   }

            if( !proc ){
                Kill();
            }else{
                _cnt += GetDeltaTime;
            }
        }

        // init -------------------------------------
        void S_FuncInit(){
        
            // vol
            _cnt = 0;
            // Resets the shared counters that the proc routines expect to start at 0.
            _phase = 0;
            _isFirst = true;
            _RG_ProcWaitCount = 0f;

            _sprKarasuSdwActiveFlag = false;

            // common.
            BtlEnm_Init();
        
            // animation.
            BtlAnm_SetTable(GetAnimTable(), 1);
            // With _anmID still at MAX this plays ATTACK0 without looping.
            BtlAnm_SetAnm( ANM_ID.ATTACK0, 0 );
            
            // shadowテキスチャではなく枠の丸影を消す
            mBattleMonster.SetFlag(BattleObject.eFlag.SHADOW_OFF);
            mBattleMonster.HideShadow();

            // flip.
            BtlEnm_Flip2Center();
            
            // collos off flag.
            BtlObj_SetFlag( 16u );
            
            // up collos off flag.
            BtlObj_SetFlag( BTLOBJ_FLG_CLIP_OFF );
            
            // ノックバック（気絶）無効
            this.BattleMonster.DisablePhysics();
            // Gravity and its coefficient are zeroed so _obj_z changes only through the proc
            // routines.
            this.BattleMonster.Gravity = 0;
            this.BattleMonster.GravityCof = 0;

            // pos.
            BattleField.ClipMoveField clip_info = BattleField.GetBattleField.GetClipField();
            // Starting x is SIZ_W left of the clip field, already outside it.
            _obj_x = clip_info.ClipLeft - SIZ_W;
            _obj_y = 0;
            _obj_z = GLIDE_Z;

            _scale = SCALE_0;

            // var.
            _busObj = BtlObs_EntryBus();
            // The bus starts selectable; Task_BtlEff_Fall clears _busFlag when the dropped bus
            // explodes.
            _busFlag = true;
            
            // set procedure.
            _seqBoss01 = (int)SEQ.SEQ_START;
            // SEQ_START with S_ProcStart: nothing more happens until the type-29 enemies are gone.
            S_SetProc(S_ProcStart);
            
            // battle.
            BtlMgr_SetBossBattle();

        }
        
        /// <summary>
        /// Main tick: refreshes boss HP for the battle, stops while off, applies a pending damage
        /// or death request, tops up minions, then runs BtlEnm_Main.
        /// </summary>
        void S_FuncMain(){
            
            // battle.
            BtlMgr_GetBossBattleHP();
            
            // off判定.
            if( BtlEnm_IsOff() ) return ;

            // Runs once, on the first main tick that passes the off check.
            if (!_sprKarasuSdwActiveFlag)
            {
                BtlAnm_Active(mSpriteKarasuSdw, true);
                BtlAnm_Draw(mSpriteKarasuSdw);
                _sprKarasuSdwActiveFlag = true;
            }
            
            // Consumes the request from OnDamage or OnDead once; StateDamage changes nothing,
            // StateDead installs S_ProcDead.
            if(mNextState != string.Empty ){
                
                mState = mNextState;
                
                switch (mState) {
                    case StateDamage:{
                        break;
                    }
                    case StateDead:{
                        S_SetProc(S_ProcDead);
                        break;
                    }
                }
                mNextState = string.Empty;
            }

            // 補充.
            if( _seqBoss01 > ((int)SEQ.SEQ_APPEAR) ){

                // Top-up only after the intro, with fewer than SUPPLE_MAX type-32 enemies, a
                // Randi(SUPPLE_INTERVAL) result of 0 and object flag 4u clear.
                if( BtlEnm_GetEntryNumByType(32) < SUPPLE_MAX &&
                   Randi(SUPPLE_INTERVAL) == 0 && !BtlObj_GetFlag(4u)){
                    S_Supple();
                }
            }

            // post.
            BtlEnm_Main();
        }
        
        /// <summary>
        /// Draws the boss at its position with priority 50 and the black shadow at ground height
        /// with priority 98, both mirrored when facing right. Delegates compare equal when they
        /// wrap the same method on the same instance, so the new S_ProcDead delegate matches
        /// _pvProc during death and drawing stops.
        /// </summary>
        void S_FuncDraw(){

            // 死亡時の描画抜け.
            if(_pvProc == new System.Action(S_ProcDead)) return ;

            // Clears TOUCH whenever it is set.
            if( mBattleMonster.IsFlag( BattleObject.eFlag.TOUCH ) ){
                mBattleMonster.DeleteFlag( BattleObject.eFlag.TOUCH );
            }
            // draw.
            Vector3 vPos = _obj;
            
            // While display is off both sprites are deactivated and nothing is positioned.
            if( BtlEnm_IsDispOff() ){
                BtlAnm_Active(mSprite, false);
                BtlAnm_Active(mSpriteKarasuSdw, false);
                return;
            }

            BtlAnm_Active(mSprite, true);
            BtlAnm_SetPos( mSprite, vPos, 50f);
            BtlAnm_SetFlipH( mSprite, (Orient==ORIENT.R)? true : false );
            BtlAnm_Draw( mSprite);
            
            // The shadow uses the same x and y with z forced to 0.
            vPos.z = 0;

            BtlAnm_Active(mSpriteKarasuSdw, true);

            BtlAnm_SetPos( mSpriteKarasuSdw, vPos, 98f );
            BtlAnm_SetFlipH( mSpriteKarasuSdw, (Orient==ORIENT.R)? true : false );
            if(mSpriteKarasuSdw!=null){
                // Scale examples: SCALE_S 0.4 gives 0.6, SCALE_L 0.8 gives 1.2, SCALE_0 gives 1.5.
                mSpriteKarasuSdw.transform.localScale = new Vector3( _scale, _scale, 1)*1.5f;
            }
            BtlAnm_Draw( mSpriteKarasuSdw );
        }

        // 障害物が無い時はDropさせない.
        bool BtlLst_GetHead(){
            
            // 登録数をとる.
            int entry_num = BtlObs_GetEntryNum();
            
            // True with any registered obstacle, catchable or not.
            if( entry_num > 0 ){    return true;    }

            return false;
        }

        
        /// <summary>
        /// Hands a held obstacle back to the battle system: sets inertia and gravity, resets catch
        /// priority, requests THROW and records enemy-sourced damage dmgID with AttackUp taken from
        /// RevThrow.
        /// </summary>
        void BtlEnm_ThrowObj( DamageParam.eDamageID dmgID, BattleObs pobs, float mx, float my, float gv ){
            
            BattleObject.AttackParam param = new BattleObject.AttackParam();
            
            // prm.
            param.AttackUp = (pobs.RevThrow);

            Vector2 vInertia;
            vInertia.x = mx;
            vInertia.y = my;

            // 落とす持ち上げて投げた時の接地判定処理を残した物体は再度接地判定処理を切る
            if (_pobs.ObstacleType == ObstacleData.eObstacleType.Obstacle10 ||
                _pobs.ObstacleType == ObstacleData.eObstacleType.Obstacle11 ||
                _pobs.ObstacleType == ObstacleData.eObstacleType.Obstacle12 ||
                _pobs.ObstacleType == ObstacleData.eObstacleType.Obstacle13 ||
                _pobs.ObstacleType == ObstacleData.eObstacleType.Obstacle14 ||
                _pobs.ObstacleType == ObstacleData.eObstacleType.None)
            {
                // Collision is switched off for the listed types; Task_BtlEff_Fall shows its fall
                // sprite for the same list.
                _pobs.CollisionInfo.DisableCollision();
            }

            pobs.InertiaVector = vInertia;
            pobs.Gravity = gv;
            pobs.PsychicCatchPriority = PsychicUtility.ePsychicCatchPriority.NONE;
            pobs.SetRequest( BattleObject.eRequestType.THROW );
            pobs.ThrowInfo.SetParam( BattleDamage.eDamageSrc.ENEMY, dmgID, param );
        }
        
        /// <summary>
        /// Bus version of the throw, with no collision special case and a default AttackParam.
        /// </summary>
        void BtlEnm_ThrowObjBus( DamageParam.eDamageID dmgID, BOSS01BusObject busObj, float mx, float my, float gv ){
            
            Vector2 vInertia;
            vInertia.x = mx;
            vInertia.y = my;
            
            busObj.InertiaVector = vInertia;
            busObj.Gravity = gv;
            busObj.PsychicCatchPriority = PsychicUtility.ePsychicCatchPriority.NONE;
            busObj.SetRequest( BattleObject.eRequestType.THROW );
            busObj.ThrowInfo.SetParam( BattleDamage.eDamageSrc.ENEMY, dmgID, new BattleObject.AttackParam() );
        }
        
        /// <summary>
        /// Removes a landed obstacle through zero HP plus a DEAD request and flag.
        /// </summary>
        void BtlObs_RecLeave( BattleObs pobs ){
            pobs.HP = 0; // ダメージで殺すとdropItemするし倒したことが分かるのでやらない.
            pobs.SetRequest(BattleObject.eRequestType.DEAD);
            pobs.SetFlag( BattleObject.eFlag.DEAD );
        }

        // Effect.
        void Boss01_EffProc()
        {
            // Spawns once _cntEff exceeds _limit and a slot is free; if all EFF_MAX slots are
            // busy, _cntEff keeps growing and the spawn is retried next tick.
            if( _cntEff > _limit){
                
                int idx = GetSprEffIndex();
                if( idx !=  -1){
                    Vector3 pos;
                    
                    if(BtlObj_IsDirLt()){
                        // Particles appear 72 to 144 behind the boss (larger x when moving left,
                        // smaller when moving right), within ±192 of its height.
                        pos.x = _obj_x + Randi( 72, 144 );
                    }else{
                        pos.x = _obj_x - Randi( 72, 144 );
                    }
                    pos.y = _obj_y;
                    pos.z = _obj_z + Randi(-192, 192 );
                    
                    int rev = BtlAnm_GetFlagFLIP() ? 1 : 0;
                    // The task attaches itself to the fiber manager in its constructor.
                    var task = new Task_Boss01_Eff( this, idx, pos, rev );
                    _cntEff = 0;
                    _limit = Randi(10,20);
                }
            }

            _cntEff += GetDeltaTime;
        }

        /// <summary>
        /// Linear scan; −1 means all EFF_MAX slots are in use.
        /// </summary>
        int GetSprEffIndex(){
            for( int i=0;i<EFF_MAX; ++i ){
                if(!_sprEffFlag[i]){ return i; }
            }
            return -1;
        }

        /// <summary>
        /// One task per fly slot, created during the intro fade-in.
        /// </summary>
        void Boss01s_FlyUG_Entry(){
            for( int i=0;i<FLY_NUM; ++i ){
                new Task_Boss01s_FlyUG( this, i );
            }
        }
        void Boss01s_LandUG_Entry(){
            new TaskBoss01s_LandUG( this );
        }
    
        // BOMB ------------------------------------
        void BtlEff_Bomb( int entryIndex, DamageParam.eDamageID dmgID, float x, float y, float z ){
            // Immediate explosion, wait 0.
            BtlEff_BombWait(entryIndex, dmgID, x, y, z, 0);
        }
            
        void BtlEff_BombWait( int entryIndex, DamageParam.eDamageID dmgID, float x, float y, float z, int wait ){
            Vector3 pos = new Vector3(x,y,z);
            new Task_BtlEff_Bomb( this, entryIndex, dmgID, pos, wait );
        }

        /// <summary>
        /// A null pobs makes the task follow the bus instead of an obstacle.
        /// </summary>
        void BtlEff_Fall( BattleObs pobs, DamageParam.eDamageID dmgID ){
            new Task_BtlEff_Fall( this, pobs, dmgID );
        }

        // BOS01BusObject_Fiber ------------------------------------
        class BOSS01BusObject_Fiber : Fiber
        {
            /// <summary>
            /// Ties the bus's removal to a fiber: settle removes the boss's _busObj.
            /// </summary>
            private BOSS01 mBoss = null;

            public BOSS01BusObject_Fiber( BOSS01 boss )
            {
                MonsterManager.Instance.FiberManager.Attach( this );
                mBoss = boss;
            }

            protected override void settle()
            {
                // _busObj is read at settle time, after BtlObs_EntryBus has assigned it.
                mBoss._busObj.RemoveObject();
            }
        }
            
        BOSS01BusObject BtlObs_EntryBus(){
            
            // The fiber is created before the bus exists; it reads _busObj only when it settles.
            new BOSS01BusObject_Fiber(this);
            
            Vector2 vPos;
            vPos.x = BUS_ENTRY_SCR_X;
            vPos.y = BUS_ENTRY_SCR_Y;

            // The bus always enters at BUS_ENTRY_SCR_X and BUS_ENTRY_SCR_Y.
            return BOSS01BusObject.EntryBoss01BusObject( this, vPos );
        }

        // Task for Effect.
        protected class Task_Boss01_Eff : Fiber
        {
            // ANM_ID ------------------------------------
            enum ANM_ID
            {
                ATTACK0_E0,
                ATTACK0_E1,
                ATTACK0_E2,
                ATTACK0_E3,
                ATTACK0_E4,
                MAX,
            }

            // prm --------------------------------
            BOSS01  _enm;

            /// <summary>
            /// Index into _enm.mSpriteEff and _enm._sprEffFlag, held by this task until settle.
            /// </summary>
            int     _entryIndex;
            int     _orient;
            Vector3 _pos;

            /// <summary>
            /// Five animation names; S_FuncInit picks one at random.
            /// </summary>
            string[]    S_anmTbl = { "ENM011b_00_1",
                "ENM011b_00_2",
                "ENM011b_00_3",
                "ENM011b_00_4",
                "ENM011b_00_5"};

            int     _cnt;
            int     _phase;

            /// <summary>
            /// _grav is the vertical rate applied to _pos.z each tick; _mx is the horizontal drift
            /// per unit delta.
            /// </summary>
            float   _grav;
            float   _mx;
            
            /// <summary>
            /// Attaches to the fiber manager, claims the slot in S_FuncInit, then puts main on
            /// pipeline 0 and draw on pipeline 1.
            /// </summary>
            public Task_Boss01_Eff( BOSS01 monster, int entryIndex, Vector3 pos, int orient )
            {
                _enm = monster;
                
                _entryIndex = entryIndex;
                _pos = pos;
                _orient = orient;

                MonsterManager.Instance.FiberManager.Attach( this );

                S_FuncInit();

                Next( 0, S_FuncMain );  // system update state
                Next( 1, S_FuncDraw );  // system drawing state
            }

            // settle =========================================
            protected override void settle()
            {
                // Frees the slot so GetSprEffIndex can hand it out again.
                _enm._sprEffFlag[_entryIndex] = false;
                _enm.BtlAnm_Active( _enm.mSpriteEff[_entryIndex], false );
            }
            // init -------------------------------------
            void S_FuncInit(){
                _cnt = 0; _phase = 0;
                _enm._sprEffFlag[_entryIndex] = true;
                _enm.BtlAnm_Active( _enm.mSpriteEff[_entryIndex], true );
                // The animation is set while the sprite is briefly active, then it is hidden until
                // the first main tick shows it.
                _enm.BtlAnm_SetAnm( _enm.mSpriteEff[_entryIndex], S_anmTbl[_enm.Randi(5)] );
                _enm.BtlAnm_Active( _enm.mSpriteEff[_entryIndex], false );

                // Replaces the orientation passed in with a random one.
                _orient = (_enm.Randi(2)==0) ? 0 : 1;
                
                _mx = _enm.Randf( -4.2f, 4.2f );
                // The starting rate is negative (−1.2 to −OBS_V), so phase 0 begins with _pos.z
                // dropping.
                _grav = -_enm.Randf(1.2f, OBS_V);
            }

            // main -------------------------------------
            void S_FuncMain(){
                
                // off判定.
                if( _enm.BtlEnm_IsEffOff() ){

                    // 自身のタスクをKill.1回だけ起こす.
                    Kill();
                    return ;
                }
                
                // Phase 0 raises _grav by 0.21 per tick (not scaled by delta) until it exceeds
                // 0.54; from −3.0 that takes 17 ticks. Phase 1 lowers _pos.z by _grav·delta while
                // _grav decays by 0.15 per tick; each time it turns negative it resets to 2.4–4.5
                // and the drift reverses, giving a swaying descent.
                switch( _phase ){
                case 0:
                    // The first tick shows the sprite.
                    if(_cnt==0){
                        _enm.BtlAnm_Active( _enm.mSpriteEff[_entryIndex], true );
                        _enm.BtlAnm_Draw( _enm.mSpriteEff[_entryIndex]);
                    }

                    _pos.x += _mx * _enm.GetDeltaTime;
                    _pos.z += _grav * _enm.GetDeltaTime;
                    _grav  += 21.0f/100.0f;
                    
                    // start buzz down.
                    if(_grav > 54.0f/100.0f){
                        _cnt = 0;
                        _phase++;
                    }
                    else{
                        _cnt++;
                    }
                    break;
                
                case 1:
                    // drop
                    _pos.x += _mx * _enm.GetDeltaTime;
                    _pos.z -= _grav * _enm.GetDeltaTime;
                    _grav  -= 15f/100.0f;
                    
                    // 滞空.
                    if(_grav < 0){
                        
                        _grav = _enm.Randf( 2.4f, 4.5f );
                        if( _mx > 0){
                            _mx = -_enm.Randf( 1.5f, 4.5f );
                        }else{
                            _mx = _enm.Randf( 1.5f, 4.5f );
                        }
                    }
                    
                    // touchdown.
                    if(_pos.z <= 0){
                        
                        // Reaching z 0 ends the task; settle then frees the slot.
                        Kill();
                        return ;
                    }
                    break;
                }
            }

            // drawing -------------------------------------
            void S_FuncDraw(){

                // Only positions and flips; visibility is handled by main and settle.
                _enm.BtlAnm_SetPos( _enm.mSpriteEff[_entryIndex], _pos);
                _enm.BtlAnm_SetFlipH( _enm.mSpriteEff[_entryIndex], _orient==1 );
            }
        }

        // Task for Flying
        protected class Task_Boss01s_FlyUG : Fiber
        {
            // const ---------------------------------------
            const float VZ_MIN = 6;
            /// <summary>
            /// Take-off vertical speed starts at VZ_MIN, grows by AZ per tick and is capped at
            /// VZ_MAX; VX is the horizontal speed, sign chosen at random.
            /// </summary>
            const float VZ_MAX = 12;
            const float AZ     = 1.5f;   // Accell of Z
            const float VX     = 3;    // X Speed

            const int   OFS_X_MIN = -144;
            const int   OFS_X_MAX = 48;

            const int   OFS_X_R = 144;
            const int   OFS_Y = 24;

            /// <summary>
            /// Ground and air stays are drawn from these ranges with Randi and counted in
            /// GetDeltaTime units; DOWN_CNT is the landing countdown.
            /// </summary>
            const int   LAND_CNT_MIN   = 5*60;
            const int   LAND_CNT_MAX   = 10*60;
            const int   AIR_CNT_MIN    = 5*60;
            const int   AIR_CNT_MAX    = 10*60;
            const int   DOWN_CNT  = 30;

            // ANM_ID ------------------------------------
            enum ANM_ID
            {
                FLY,
                LAND0,
                LAND1,
                MAX,
            }

            // prm --------------------------------
            BOSS01 _enm;

            /// <summary>
            /// Index of this task's sprite in _enm.mSpriteFlyUG.
            /// </summary>
            int _entryIndex;
            int _orient;
            Vector3 _pos;
            /// <summary>
            /// _v holds the take-off speed in phase 1 and is reused as the landing target in phase
            /// 3.
            /// </summary>
            Vector3 _v;

            float _cnt;
            int    _limit;
            int   _phase;
            /// <summary>
            /// Set while effects are off, so the first draw after they return reactivates and
            /// redraws the sprite.
            /// </summary>
            bool  _specialFlag;

            /// <summary>
            /// Index 0 is the flight animation; 1 and 2 are the landed ones, chosen at random.
            /// </summary>
            static string[] S_anmTbl = {
                "ENM011s_00_4",
                "ENM011s_00_5",
                "ENM011s_00_6" };

            // CTOR ------------------------------------
            public Task_Boss01s_FlyUG( BOSS01 monster, int entryIndex ){
                    
                _enm = monster;
                _entryIndex = entryIndex;

                MonsterManager.Instance.FiberManager.Attach( this );

                S_FuncInit();

                Next( 0, S_FuncMain );  // system update state
                Next( 1, S_FuncDraw );  // system drawing state
            }
            
            // settle =========================================
            protected override void settle()
            {
                _enm.BtlAnm_Active( _enm.mSpriteFlyUG[_entryIndex], false );
            }

            // init -------------------------------------
            void S_FuncInit(){
                _cnt = 0; _limit = 0; _phase = 0;
                _specialFlag = false;
                _enm.BtlAnm_Active( _enm.mSpriteFlyUG[_entryIndex], true );
                _enm.BtlAnm_SetAnm( _enm.mSpriteFlyUG[_entryIndex], S_anmTbl[0] );
                _enm.BtlAnm_Active( _enm.mSpriteFlyUG[_entryIndex], false );

                _orient = 0;

                Vector3 result = Vector3.zero;
                // Initial perch comes from S_InitPos.
                S_InitPos(out result);
                _pos = result;
            }

            /// <summary>
            /// Random ground spot in one of two x bands, 326–518 or BOSS01S_LAND_X–614, with y
            /// 20–68 and z 0.
            /// </summary>
            void S_InitPos( out Vector3 pos ){
            
                if(_enm.Randi(2) != 0){     // 布陣変更で分割したので変更.
                    pos.x = _enm.Randi( 326, 518 );
                    pos.y = _enm.Randi( 20, 68 );
                }
                else{
                    pos.x = _enm.Randi( BOSS01S_LAND_X, 614 );
                    pos.y = _enm.Randi( 20, 68 );
                }
                
                pos.z = 0;
            }

            // main -------------------------------------
            void S_FuncMain(){
                
                // 強制終了するオーバーロードしたので、おいておく.
                if( _enm.BossExp1_IsActive() ){
                    
                    // 自身のタスクをKill.1回だけ起こす.
                    Kill();
                    return ;
                }

                // off判定.
                if( _enm.BtlEnm_IsEffOff() ){
                    // While effects are off, every phase timer pauses.
                    return ;
                }
                
                // Cycle: 0 perch, 1 take off until above BOSS01S_FLY_OUT_Z, 2 stay airborne, 3
                // descend onto a new spot over DOWN_CNT, then back to 0.
                switch( _phase ){
                case 0:
                    if(_cnt==0){
                        _enm.BtlAnm_Active( _enm.mSpriteFlyUG[_entryIndex], true );
                        // Picks landed animation 1 or 2.
                        _enm.BtlAnm_SetAnm( _enm.mSpriteFlyUG[_entryIndex], S_anmTbl[1+_enm.Randi(2)] );
                        _enm.BtlAnm_Draw( _enm.mSpriteFlyUG[_entryIndex] );
                        _limit = _enm.Randi(LAND_CNT_MIN, LAND_CNT_MAX );
                    }
                    
                    if(_cnt>_limit){
                        _cnt = 0;
                        _phase++;
                    }
                    else{
                        _cnt += _enm.GetDeltaTime;
                    }
                    break;
                
                case 1:
                    if(_cnt==0){
                        _enm.BtlAnm_SetAnm( _enm.mSpriteFlyUG[_entryIndex], S_anmTbl[0] );
                        _v.x = (_enm.Randi( 2 ) != 0) ? VX : -VX;    // Speed of distance.
                        
                        _v.z = VZ_MIN;      // Start speed of height.
                    }
                    
                    // AZ is added per tick, not per delta; from 6 the cap of 12 is reached after 4
                    // ticks.
                    _v.z += AZ;
                    if(_v.z >= VZ_MAX){
                        _v.z = VZ_MAX;
                    }
                    
                    _pos.x += _v.x * _enm.GetDeltaTime;
                    _pos.z += _v.z * _enm.GetDeltaTime;
                    
                    // max height.
                    if(_pos.z > BOSS01S_FLY_OUT_Z){
                        
                        _cnt = 0;
                        _phase++;
                    }
                    else{
                        // In this phase _cnt only marks that the setup block has run.
                        _cnt++;
                    }
                    break;
                
                case 2:
                    if(_cnt==0){
                        _limit = _enm.Randi(AIR_CNT_MIN,AIR_CNT_MAX);
                    }
                    
                    if(_cnt>_limit){
                        _cnt = 0;
                        _phase++;
                    }
                    else{
                        _cnt += _enm.GetDeltaTime;
                    }
                    break;
                
                case 3:
                    if(_cnt==0){
                        Vector3 result = Vector3.zero;
                        // The new landing spot becomes the target in _v; x restarts 96 to one side
                        // of it while y and z keep their airborne values.
                        S_InitPos(out result);
                        _v = result;

                        if(_enm.Randi(2) != 0){ _pos.x = _v.x + 96;
                        }else{                  _pos.x = _v.x - 96;
                        }
                        
                        // _cnt now counts down from DOWN_CNT and is passed as the remaining steps
                        // to the smoothing helpers.
                        _cnt = DOWN_CNT;
                    }
                    
                    if(_cnt>0){
                        // x eases with SMOOTH_cnt, y and z with SMOOTH_cnt2, each toward the
                        // target using the remaining count.
                        _pos.x = _enm.SMOOTH_cnt( _pos.x, _v.x, (int)_cnt );
                        _pos.y = _enm.SMOOTH_cnt2( _pos.y, _v.y, (int)_cnt );
                        _pos.z = _enm.SMOOTH_cnt2( _pos.z, _v.z, (int)_cnt );
                        _cnt -= _enm.GetDeltaTime;
                    }
                    
                    // Reaching zero returns to the perch phase, where _cnt 0 triggers a new landed
                    // animation and stay length.
                    if(_cnt<=0){
                        _cnt = 0;
                        _phase = 0;
                    }
                    break;
                }
            }

            // drawing -------------------------------------
            void S_FuncDraw(){
                
                // 強制終了するオーバーロードしたので、おいておく.
                if( _enm.BtlEnm_IsEffOff() ){
                    
                    // Hides the sprite while effects are off and remembers to restore it.
                    _specialFlag = true;
                    
                    _enm.BtlAnm_Active( _enm.mSpriteFlyUG[_entryIndex], false );
                    return ;
                }
                else{
                    if(_specialFlag){
                        _specialFlag = false;
                        _enm.BtlAnm_Active( _enm.mSpriteFlyUG[_entryIndex], true );
                        _enm.BtlAnm_Draw( _enm.mSpriteFlyUG[_entryIndex]);
                    }
                }

                // Position and flip are applied every draw tick once effects are on.
                _enm.BtlAnm_SetPos( _enm.mSpriteFlyUG[_entryIndex], _pos);
                _enm.BtlAnm_SetFlipH( _enm.mSpriteFlyUG[_entryIndex], _orient==1 );
            }
        }

        
        // Task for Land
        protected class TaskBoss01s_LandUG : Fiber
        {
            // ANM_ID ------------------------------------
            enum ANM_ID
            {
                LAND,
                MAX,
            }

            // prm --------------------------------
            BOSS01 _enm;

            int _orient;
            Vector3 _pos;

            int _cnt;
            bool    _specialFlag;

            static string[] S_anmTbl = {
                "ENM011s_00_2"};    // tips

            // CTOR ------------------------------------
            public TaskBoss01s_LandUG( BOSS01 monster ){
                _enm = monster;

                MonsterManager.Instance.FiberManager.Attach( this );

                S_FuncInit();

                Next( 0, S_FuncMain );  // system update state
                Next( 1, S_FuncDraw );  // system drawing state
            }

            // settle =========================================
            protected override void settle() {
                _enm.BtlAnm_Active( _enm.mSpriteLandUG, false );
            }

            // init -------------------------------------
            void S_FuncInit(){
                _cnt = 0;
                _specialFlag = false;
                _enm.BtlAnm_Active( _enm.mSpriteLandUG, true );
                _enm.BtlAnm_SetAnm( _enm.mSpriteLandUG, S_anmTbl[0] );
                _enm.BtlAnm_Active( _enm.mSpriteLandUG, false );

                _orient = 0;
                
                // Fixed perch at BOSS01S_LAND_X and BOSS01S_LAND_Y on the ground.
                _pos.x = BOSS01S_LAND_X;
                _pos.y = BOSS01S_LAND_Y;
                _pos.z = 0;

                // Called once here so the sprite has its position before the first draw tick.
                S_FuncDraw();
            }

            // main -------------------------------------
            void S_FuncMain(){

                // 強制終了するオーバーロードしたので、おいておく.
                if( _enm.BossExp1_IsActive() ){
                    
                    // 自身のタスクをKill.1回だけ起こす.
                    Kill();
                    return ;
                }

                // off判定.
                if( _enm.BtlEnm_IsEffOff() ) return ;
                    
                // Shows the sprite on the first main tick with effects on; _cnt then stays 1, so
                // this runs once.
                if(_cnt==0){
                    _enm.BtlAnm_Active( _enm.mSpriteLandUG, true );
                    _enm.BtlAnm_Draw( _enm.mSpriteLandUG);
                    _cnt++;
                }
            }

            // drawing -------------------------------------
            void S_FuncDraw(){
                // 強制終了するオーバーロードしたので、おいておく.
                if( _enm.BtlEnm_IsEffOff() ){
                    
                    // Same hide-and-restore handling as the flying companions.
                    _specialFlag = true;
                    
                    _enm.BtlAnm_Active( _enm.mSpriteLandUG, false );
                    return ;
                }
                else{
                    if(_specialFlag){
                        _specialFlag = false;
                        _enm.BtlAnm_Active( _enm.mSpriteLandUG, true );
                        _enm.BtlAnm_Draw( _enm.mSpriteLandUG);
                    }
                }
                _enm.BtlAnm_SetPos( _enm.mSpriteLandUG, _pos);
                _enm.BtlAnm_SetFlipH( _enm.mSpriteLandUG, _orient==1 );
            }
        }

        // Task for BombEffect.
        protected class Task_BtlEff_Bomb : Fiber
        {
            // ANM_ID ------------------------------------
            enum ANM_ID {
                BOMB,
                MAX,
            }
            
            // prm --------------------------------
            BOSS01  _enm;

            int     _entryIndex;
            DamageParam.eDamageID _dmgID;
            /// <summary>
            /// Starts at 0; the damage locate is retried each phase-1 tick until it returns
            /// non-zero.
            /// </summary>
            int     _dmgRet;
            int     _orient;
            /// <summary>
            /// Delay before the blast, counted in GetDeltaTime units; the sprite is already visible
            /// during the wait.
            /// </summary>
            int     _wait;

            Vector3 _pos;

            static string[] S_anmTbl = {"ENM011b_00eff1_0"}; // 一発爆発

            float   _cnt;
            int      _phase;

            public Task_BtlEff_Bomb( BOSS01 monster, int entryIndex, DamageParam.eDamageID dmgID, Vector3 pos, int wait )
            {
                _enm = monster;
                
                _entryIndex = entryIndex;
                _dmgID = dmgID;
                _pos = pos;
                _wait = wait;

                MonsterManager.Instance.FiberManager.Attach( this );

                S_FuncInit();

                Next( 0, S_FuncMain );  // system update state
                Next( 1, S_FuncDraw );  // system drawing state
            }

            // settle =========================================
            protected override void settle()
            {
                _enm.BtlAnm_Active( _enm.mSpriteBomb[_entryIndex], false );
            }

            // init -------------------------------------
            void S_FuncInit(){
                _cnt = 0; _phase = 0;
                _enm.BtlAnm_Active( _enm.mSpriteBomb[_entryIndex], true );
                _enm.BtlAnm_SetAnm( _enm.mSpriteBomb[_entryIndex], S_anmTbl[0] );
                _enm.BtlAnm_Active( _enm.mSpriteBomb[_entryIndex], false );

                _orient = 0;
            }

            // main -------------------------------------
            void S_FuncMain(){
                // Phase 0 shows the sprite and waits _wait; phase 1 restarts the animation, plays
                // the ground sound at _pos.x, applies damage at _pos and ends when the animation
                // finishes.
                switch( _phase ){
                case 0:
                    if(_cnt==0){
                        _enm.BtlAnm_Active( _enm.mSpriteBomb[_entryIndex], true );
                        _enm.BtlAnm_Draw( _enm.mSpriteBomb[_entryIndex]);
                    }

                    if(_cnt>=_wait){
                        _cnt=0;
                        _phase = 1;
                    }else{
                        _cnt += _enm.GetDeltaTime;
                    }
                    break;
                case 1:
                    // _cnt is 0 on the first phase-1 tick because phase 0 reset it.
                    if(_cnt==0){
                        _enm.BtlAnm_SetAnm( _enm.mSpriteBomb[_entryIndex], S_anmTbl[0] );

                        _enm.BtlSnd_PlaySE( SoundManager.eSELabel.SE_011B_obj_ground, _pos.x );
                    }

                    // Damage ========================
                    if(_dmgRet==0){
                        _dmgRet = _enm.BtlDmgEff_LocateID(_dmgID,_pos);
                    }
            
                    // Lifetime follows the animation, not a timer.
                    if(_enm.BtlAnm_IsEnd( _enm.mSpriteBomb[_entryIndex])){
                    
                        // 自身のタスクをKill.1回だけ起こす.
                        Kill();
                        return ;
                    }
                    _cnt += _enm.GetDeltaTime;
                    break;
                }
            }

            // drawing -------------------------------------
            void S_FuncDraw(){

                _enm.BtlAnm_SetPos( _enm.mSpriteBomb[_entryIndex], _pos);
                _enm.BtlAnm_SetFlipH( _enm.mSpriteBomb[_entryIndex], _orient==1 );
            }
        }

        // Task for FallEffect.
        protected class Task_BtlEff_Fall : Fiber
        {
            // ANM_ID ------------------------------------
            enum ANM_ID {
                FALL0,
                FALL1,
                FALL2,
                MAX,
            }
            
            /// <summary>
            /// Offsets added to ZOffset before it is subtracted from screen y; BUS_BOMB_POS_Y is
            /// the bus ZOffset at or below which the bus detonates.
            /// </summary>
            const float EFFECT_OFFSET_Y = -30;                      // 通常オブジェクトの着弾地点修正値
            const float BUS_EFFECT_OFFSET_Y = -315;                   // バス着弾地点修正値
            const float BUS_BOMB_POS_Y = 300;                         // バススタートからゼロ高度にいるかの判定値

            // prm --------------------------------
            BOSS01  _enm;

            int     _orient;
            /// <summary>
            /// Null means the task follows _enm._busObj instead of an obstacle.
            /// </summary>
            BattleObs _pobs;
            DamageParam.eDamageID   _dmgID;

            int _cnt;
            /// <summary>
            /// Whether the fall sprite is shown at all: true for the listed obstacle types and for
            /// the bus.
            /// </summary>
            bool  _sprFallFlag;
            bool  _specialFlag;

            static string[] S_anmTbl = {
                "ENM011b_00eff0_0",    // コンクリート
                "ENM011b_00eff0_1",    // 荷車
                "ENM011b_00eff0_2" };   // 羽

            // CTOR ------------------------------------
            public Task_BtlEff_Fall( BOSS01 monster, BattleObs pobs, DamageParam.eDamageID dmgID ){
                _enm = monster;
                _pobs = pobs;
                _dmgID = dmgID;

                MonsterManager.Instance.FiberManager.Attach( this );

                S_FuncInit();

                Next( 0, S_FuncMain );  // system update state
                Next( 1, S_FuncDraw );  // system drawing state
            }
            
            // settle =========================================
            protected override void settle() {
                _enm.BtlAnm_Active( _enm.mSpriteFall, false );
            }
            // init -------------------------------------
            void S_FuncInit(){
                _cnt = 0;
                _specialFlag = false;
                _enm.BtlAnm_Active( _enm.mSpriteFall, true );
                _enm.BtlAnm_SetAnm( _enm.mSpriteFall, S_anmTbl[0] );
                _enm.BtlAnm_Active( _enm.mSpriteFall, false );

                _orient = 0;

                // The obstacle type decides whether the fall sprite shows; the bus branch always
                // shows it.
                if(_pobs != null)
                {
                    switch (_pobs.ObstacleType)
                    {
                        // 止まり棒系は鉄筋当たり判定で落下タイミングが異なるため.
                        case ObstacleData.eObstacleType.Obstacle10:
                        case ObstacleData.eObstacleType.Obstacle11:
                        case ObstacleData.eObstacleType.Obstacle12:
                        case ObstacleData.eObstacleType.Obstacle13:
                        case ObstacleData.eObstacleType.Obstacle14:
                        case ObstacleData.eObstacleType.None:
                            _sprFallFlag = true;
                            break;
                        default:
                            _sprFallFlag = false;
                            break;
                    }
                    // Fall sound at the object's x.
                    _enm.BtlSnd_PlaySE( SoundManager.eSELabel.SE_011B_obj_fall, _pobs.ScreenPosition.x );
                }else{
                    _sprFallFlag = true;
                    _enm.BtlSnd_PlaySE( SoundManager.eSELabel.SE_011B_obj_fall, _enm._busObj.ScreenPosition.x );
                }
            }

            // main -------------------------------------
            void S_FuncMain(){

                if(_cnt==0){
                    // The first main tick activates the sprite only when _sprFallFlag allows it;
                    // _cnt then stays 1.
                    if(_sprFallFlag)
                    {
                        _enm.BtlAnm_Active( _enm.mSpriteFall, true );
                        _enm.BtlAnm_Draw( _enm.mSpriteFall);
                    }
                    _cnt++;
                }
                
                if(_pobs!=null){
                    // Landing test: ZOffset at or below 0.
                    if(_pobs.ZOffset<=0){
                        // 自身のタスクをKill.1回だけ起こす.
                        Kill();

                        // damage.
                        if(_dmgID != DamageParam.eDamageID.MAX)
                        {
                            Vector3 pos = (Vector3)_pobs.ScreenPosition;

                            // Bomb obstacles produce one explosion at ground level on slot 0.
                            if( _dmgID == DamageParam.eDamageID.BOS01_OBS_EXP ){
                                _enm.BtlEff_Bomb(0, _dmgID, pos.x, pos.y, 0  );
                            }else{
                                // Other damaging drops chain five explosions on slots 0–4: (x, z
                                // 0, wait 0), (x+96, 48, 4), (x−120, 144, 7), (x+72, GLIDE_Z, 14),
                                // (x−48, 312, 14), all at the landing y.
                                _enm.BtlEff_BombWait(0, _dmgID, pos.x +   0, pos.y,   0, 0 );
                                _enm.BtlEff_BombWait(1, _dmgID, pos.x +  96, pos.y,  48, 4 );
                                _enm.BtlEff_BombWait(2, _dmgID, pos.x - 120, pos.y, 144, 7 );
                                _enm.BtlEff_BombWait(3, _dmgID, pos.x +  72, pos.y, GLIDE_Z, 14 );
                                _enm.BtlEff_BombWait(4, _dmgID, pos.x -  48, pos.y, 312, 14 );
                            }


                            // Type None gets a DAMAGE request; every other type is removed through
                            // BtlObs_RecLeave.
                            if(_pobs.ObstacleType == ObstacleData.eObstacleType.None)
                            {
                                _pobs.SetRequest(BattleObject.eRequestType.DAMAGE);
                            }
                            else
                            {
                                _enm.BtlObs_RecLeave(_pobs);
                            }
                        }
                    }
                }    else if( _enm._busObj.ZOffset <= BUS_BOMB_POS_Y ) {
                        // 自身のタスクをKill.1回だけ起こす.
                        Kill();

                        // damage.
                        if(_dmgID != DamageParam.eDamageID.MAX)
                        {
                            // The bus explodes the same way, measured from its own screen
                            // position.
                            Vector3 pos = (Vector3)_enm._busObj.ScreenPosition;

                            if( _dmgID == DamageParam.eDamageID.BOS01_OBS_EXP ){
                                _enm.BtlEff_Bomb(0, _dmgID, pos.x, pos.y, 0  );
                            }else{
                                _enm.BtlEff_BombWait(0, _dmgID, pos.x +   0, pos.y,   0, 0 );
                                _enm.BtlEff_BombWait(1, _dmgID, pos.x +  96, pos.y,  48, 4 );
                                _enm.BtlEff_BombWait(2, _dmgID, pos.x - 120, pos.y, 144, 7 );
                                _enm.BtlEff_BombWait(3, _dmgID, pos.x +  72, pos.y, GLIDE_Z, 14 );
                                _enm.BtlEff_BombWait(4, _dmgID, pos.x -  48, pos.y, 312, 14 );
                            }

                            // Clearing _busFlag stops S_GetObs from choosing the bus again; the
                            // bus is then removed without damage.
                            _enm._busFlag = false;
                            _enm._busObj.HP = 0; // ダメージで殺すとdropItemするし倒したことが分かるのでやらない.
                            _enm._busObj.SetRequest(BattleObject.eRequestType.DEAD);
                            _enm._busObj.SetFlag( BattleObject.eFlag.DEAD );
                        }
                }
            }

            // drawing -------------------------------------
            void S_FuncDraw(){

                // 強制終了するオーバーロードしたので、おいておく.
                if( _enm.BtlEnm_IsEffOff() ){
                    
                    _specialFlag = true;
                    
                    _enm.BtlAnm_Active( _enm.mSpriteFall, false );
                    return ;
                }
                else{
                    if(_specialFlag){
                        _specialFlag = false;
                        _enm.BtlAnm_Active( _enm.mSpriteFall, true );
                        _enm.BtlAnm_Draw( _enm.mSpriteFall);
                    }
                }
                
                Vector2 vPos;
                float pz;

                if(_pobs != null){
                    vPos = _pobs.ScreenPosition;

                    pz = BattleObject.CalcDrawPriority(vPos);
                    // Offsets the priority by 0.00001 from the obstacle's own value so the two do
                    // not tie.
                    pz += 0.00001f;

                    // The sprite rises with the object: at ZOffset 100, y moves by 100 − 30 = 70.
                    vPos.y -= (_pobs.ZOffset+EFFECT_OFFSET_Y);

                    _enm.BtlAnm_SetPos( _enm.mSpriteFall, vPos, pz );
                    _enm.BtlAnm_SetFlipH( _enm.mSpriteFall, _orient==1 );
                }else{
                    vPos = _enm._busObj.ScreenPosition;

                    // The bus branch uses the bus's priority with no offset.
                    pz = BattleObject.CalcDrawPriority(vPos);

                    // Bus example: at ZOffset 864, y moves by 864 − 315 = 549.
                    vPos.y -= (_enm._busObj.ZOffset+BUS_EFFECT_OFFSET_Y);

                    _enm.BtlAnm_SetPos( _enm.mSpriteFall, vPos, pz );
                    _enm.BtlAnm_SetFlipH( _enm.mSpriteFall, _orient==1 );
                }
            }
        }
    }
}
