/*
 * Runs one underground battle enemy that hides below ground, surfaces from holes, claws, bombs or
 * drill-dives at the player, and digs new holes. boot registers S_FuncMain and S_FuncDraw, and
 * S_FuncInit installs the first proc. The proc pipeline then runs one S_Proc* method at a time.
 * Each is installed by S_SetProc, which resets the shared _phase and _cnt counters. The On*
 * callbacks only store mNextState, and S_FuncMain turns it into a new proc according to the
 * current _pvProc. Hole slots in _S_holes are filled by Hole fibers and claimed through the
 * allocation helpers, while nested Fiber classes animate effects on sprites this monster owns.
 */
using mm;
using UnityEngine;
using System;

namespace elledex {
    public class ENM022 : Monster {
        /// <summary>
        /// Pipeline slots: 0 runs S_FuncMain, 1 runs whichever proc S_SetProc installed last, 2
        /// runs S_FuncDraw; the nested fibers reuse slots 0 and 2 for their own main and draw
        /// steps.
        /// </summary>
        const int PIPELINE_MAIN = 0;                                    //!< 毎フレーム実行パイプライン
        const int PIPELINE_PROC = 1;                                    //!< 毎フレーム実行パイプライン
        const int PIPELINE_DRAW = 2;                                    //!< 毎フレーム実行パイプライン

        /// <summary>
        /// Indices into the table GetAnimTable returns; both tables hold exactly ANM_ID_MAX (26)
        /// names, so a new ID needs a new entry in both tables and a raised ANM_ID_MAX.
        /// </summary>
        const int ANM_ID_IDLE = 0;                                      //!< アニメパターンID_idle
        const int ANM_ID_IDLE2 = 1;                                     //!< アニメパターンID_idle2
        const int ANM_ID_MOVE0 = 2;                                     //!< アニメパターンID_move0
        const int ANM_ID_MOVE1 = 3;                                     //!< アニメパターンID_move1
        const int ANM_ID_MOVE2 = 4;                                     //!< アニメパターンID_move2
        const int ANM_ID_MOVE3 = 5;                                     //!< アニメパターンID_move3
        const int ANM_ID_MOVE4 = 6;                                     //!< アニメパターンID_move4
        const int ANM_ID_MOVE5 = 7;                                     //!< アニメパターンID_move5
        const int ANM_ID_MOVE6 = 8;                                     //!< アニメパターンID_move6
        const int ANM_ID_DAMAGE0_0 = 9;                                 //!< アニメパターンID_damage0_0
        const int ANM_ID_DAMAGE0_1 = 10;                                //!< アニメパターンID_damage0_1
        const int ANM_ID_DAMAGE0_2 = 11;                                //!< アニメパターンID_damage0_2
        const int ANM_ID_DAMAGE1_0 = 12;                                //!< アニメパターンID_damage1_0
        const int ANM_ID_DAMAGE1_1 = 13;                                //!< アニメパターンID_damage1_1
        const int ANM_ID_DAMAGE1_2 = 14;                                //!< アニメパターンID_damage1_2
        const int ANM_ID_DAMAGE2_0 = 15;                                //!< アニメパターンID_damage2_0
        const int ANM_ID_DAMAGE2_1 = 16;                                //!< アニメパターンID_damage2_1
        const int ANM_ID_DAMAGE2_2 = 17;                                //!< アニメパターンID_damage2_2
        const int ANM_ID_CATCH0 = 18;                                   //!< アニメパターンID_catch0
        const int ANM_ID_CATCH1 = 19;                                   //!< アニメパターンID_catch1
        const int ANM_ID_ATTACK0 = 20;                                  //!< アニメパターンID_attack0
        const int ANM_ID_ATTACK1_BACK = 21;                             //!< アニメパターンID_attack1
        const int ANM_ID_ATTACK2_0 = 22;                                //!< アニメパターンID_attack2_0
        const int ANM_ID_ATTACK2_1 = 23;                                //!< アニメパターンID_attack2_1
        const int ANM_ID_ATTACK2_2 = 24;                                //!< アニメパターンID_attack2_2
        const int ANM_ID_ATTACK2_3 = 25;                                //!< アニメパターンID_attack2_3
        const int ANM_ID_MAX = 26;                                      //!< アニメパターンID 最大数

        /// <summary>
        /// Indices into mDrill and Drill_S_anmTbl, and the selector BtlEnm022_EntryDrill switches
        /// on; E4 starts no effect there.
        /// </summary>
        const int ANM_ID_DRILL_ATTACK2_E0 = 0;                          //!< アニメ ドリルアタック2 エフェクト 0
        const int ANM_ID_DRILL_ATTACK2_E1 = 1;                          //!< アニメ ドリルアタック2 エフェクト 1
        const int ANM_ID_DRILL_ATTACK2_E2 = 2;                          //!< アニメ ドリルアタック2 エフェクト 2
        const int ANM_ID_DRILL_ATTACK2_E3 = 3;                          //!< アニメ ドリルアタック2 エフェクト 3
        const int ANM_ID_DRILL_ATTACK2_E4 = 4;                          //!< アニメ ドリルアタック2 エフェクト 4
        const int ANM_ID_DRILL_ATTACK2_E5 = 5;                          //!< アニメ ドリルアタック2 エフェクト 5
        const int ANM_ID_DRILL_MAX = 6;                                 //!< モーションレイヤ 最大数

        /// <summary>
        /// Counts are advanced by GetDeltaTime, so these waits are in the same units as _cnt.
        /// </summary>
        const int APPEAR_WAIT = 90;                                     //!< 出現までの時間
        const int APPEAR_RAND = 60;                                     //!< 出現までのランダム時間
        const float MOVE_SPEED = 3.0f;                                      //!< 移動速度

        /// <summary>
        /// DRILL_HIGHT is the z height the drill jump eases toward and also the horizontal range
        /// within which S_ProcIdleHole picks the claw attack.
        /// </summary>
        const float DRILL_HIGHT = 288.0f;                                   //!< 高さ(画面)
        const float DRILL_LOW = 48.0f;                                      //!< 深さ(画面)
        const float DRILL_SPEED = 6.0f;                                     //!< 移動速度(画面)
        /// <summary>
        /// The new hole is dug this far ahead of where the drill lands; the drill target, EffPebble
        /// and the final x shift all use the same distance.
        /// </summary>
        const float DRILL_HOLE_OFFSET = 90.0f;                              //!< ホールの間隔
        const int DRILL_DIG_CNT = 24;                                       //!< 掘り間隔

        /// <summary>
        /// S_ProcIdleHole takes the CHANCE_WAIT branch when Randi(CHANCE_FRQ) returns 0.
        /// </summary>
        const int CHANCE_FRQ = 4;                                       //!< 追加攻撃確率
        const int CHANCE_WAIT = 180;                                    //!< 追加攻撃インターバル
        /// <summary>
        /// HOLE_SIZE is both the duration of the drill jump phase and the margin added to an
        /// obstacle's thickness when testing whether it covers a hole.
        /// </summary>
        const int HOLE_SIZE = 36;                                       //!< ホールサイズ
        /// <summary>
        /// Capacity of _S_holes; the fixed starting holes use the first HOLE_MAX/4 slots and dug
        /// holes fill the rest.
        /// </summary>
        const int HOLE_MAX = 16;                                        //!< ホール最大数

        const int SEQ_START = 0;                                        //!< シーケンス：開始
        const int SEQ_WAIT_APPEAR = 1;                                  //!< シーケンス：出現時間待ち
        const int SEQ_APPEAR = 2;                                       //!< シーケンス：出現
        const int SEQ_IDLE = 3;                                         //!< シーケンス：待機
        const int SEQ_WAIT_BATTLE = 4;                                  //!< シーケンス：戦闘開始待ち


        /// <summary>
        /// Member names become animation names through ToString, and member positions become the
        /// ints cast in the effect tables, so inserting or reordering members shifts those ints.
        /// </summary>
        private enum ENM022_prefab {
            ENM022_00_0,
            ENM022_00_1,
            ENM022_00hole_0,
            ENM022_01_0,
            ENM022_01_1,
            ENM022_01_2,
            ENM022_01_3,
            ENM022_01_4,
            ENM022_01_5,
            ENM022_01_6,
            ENM022_02_0,
            ENM022_02_1,
            ENM022_02_2,
            ENM022_02_3,
            ENM022_02_4,
            ENM022_02_5,
            ENM022_02_6,
            ENM022_02_7,
            ENM022_02_8,
            ENM022_02_9,
            ENM022_02_10,
            ENM022_10_0,
            ENM022_10eff_0,
            ENM022_11_0,
            ENM022_11_1,
            ENM022_11eff_0,
            ENM022_11eff_1,
            ENM022_11eff_2,
            ENM022_11eff_3,
            ENM022_11eff_4,
            ENM022_11eff_5,
            ENM022_12_0
        };

        private enum ENM022a_prefab {
            ENM022a_00_0,
            ENM022a_00_1,
            ENM022a_01_0,
            ENM022a_01_1,
            ENM022a_01_2,
            ENM022a_01_3,
            ENM022a_01_4,
            ENM022a_01_5,
            ENM022a_01_6,
            ENM022a_02_0,
            ENM022a_02_1,
            ENM022a_02_2,
            ENM022a_02_3,
            ENM022a_02_4,
            ENM022a_02_5,
            ENM022a_02_6,
            ENM022a_02_7,
            ENM022a_02_8,
            ENM022a_02_9,
            ENM022a_02_10,
            ENM022a_10_0,
            ENM022a_10eff_0,
            ENM022a_11_0,
            ENM022a_11_1,
            ENM022a_11eff_0,
            ENM022a_11eff_1,
            ENM022a_11eff_2,
            ENM022a_11eff_3,
            ENM022a_11eff_4,
            ENM022a_11eff_5,
            ENM022a_12_0,
            ENM022a_12_1,
            ENM022a_12_2,
            ENM022a_12_3,
            ENM022a_12_4,
            ENM022a_12eff_0,
            ENM022a_12eff_1,
            ENM022a_12eff_2,
            ENM022a_12eff_3,
            ENM022a_12eff_4,
        };

        /// <summary>
        /// Column indices into Attack1_S_anmTbl; column 0 is the foreground layer used by
        /// Attack1_Fore, and the E columns are used by Attack1_E.
        /// </summary>
        private const int ANM_ID_ATTACK1_FORE = 0;
        private const int ANM_ID_ATTACK1_E0 = 1;
        private const int ANM_ID_ATTACK1_E1 = 2;
        private const int ANM_ID_ATTACK1_E2 = 3;
        private const int ANM_ID_ATTACK1_E3 = 4;
        private const int ANM_ID_ATTACK1_E4 = 5;
        private const int ANM_ID_ATTACK1_E5 = 6;
        private const int ANM_ID_ATTACK1_MAX = 7;

        /// <summary>
        /// Parsed in OnStart and used to index two-element tables, so only 0 or 1 fits; 1 also
        /// creates the mDrill sprites.
        /// </summary>
        private int mVersion;                                                                       //!< バージョン
        /// <summary>
        /// mFore and mClaw are created once in OnStart and released in OnRelease; the Attack1_Fore
        /// and EffClaw fibers only switch them active, animate them and draw them.
        /// </summary>
        private AnimSprite mFore;
        private AnimSprite mClaw;

        /// <summary>
        /// Index 0 also supplies every Hole sprite, and index 1 always supplies the drill effect
        /// sprites, whatever the version.
        /// </summary>
        private string[] ENM022_PrefabName = new string[] {                                         //!< モンスター プレハブ名（Unity用）
            "Prefabs/Enemy/ENM022",
            "Prefabs/Enemy/ENM022a"
        };

        /// <summary>
        /// Version 0 maps ANM_ID_ATTACK2_0 through ANM_ID_ATTACK2_3 all to the same ENM022_12_0
        /// name, while the version 1 table below gives them four names.
        /// </summary>
        private string[] ENM022_PrefabAnim = new string[] {                                         //!< アニメパターンテーブル
            ENM022_prefab.ENM022_00_0.ToString(),
            ENM022_prefab.ENM022_00_1.ToString(),
            ENM022_prefab.ENM022_01_0.ToString(),
            ENM022_prefab.ENM022_01_1.ToString(),
            ENM022_prefab.ENM022_01_2.ToString(),
            ENM022_prefab.ENM022_01_3.ToString(),
            ENM022_prefab.ENM022_01_4.ToString(),
            ENM022_prefab.ENM022_01_5.ToString(),
            ENM022_prefab.ENM022_01_6.ToString(),
            ENM022_prefab.ENM022_02_0.ToString(),
            ENM022_prefab.ENM022_02_1.ToString(),
            ENM022_prefab.ENM022_02_2.ToString(),
            ENM022_prefab.ENM022_02_3.ToString(),
            ENM022_prefab.ENM022_02_4.ToString(),
            ENM022_prefab.ENM022_02_5.ToString(),
            ENM022_prefab.ENM022_02_6.ToString(),
            ENM022_prefab.ENM022_02_7.ToString(),
            ENM022_prefab.ENM022_02_8.ToString(),
            ENM022_prefab.ENM022_02_9.ToString(),
            ENM022_prefab.ENM022_02_10.ToString(),
            ENM022_prefab.ENM022_10_0.ToString(),
            ENM022_prefab.ENM022_11_0.ToString(),
            ENM022_prefab.ENM022_12_0.ToString(),
            ENM022_prefab.ENM022_12_0.ToString(),
            ENM022_prefab.ENM022_12_0.ToString(),
            ENM022_prefab.ENM022_12_0.ToString()
        };

        private string[] ENM022a_PrefabAnim = new string[] {                                          //!< アニメパターンテーブル
            ENM022a_prefab.ENM022a_00_0.ToString(),
            ENM022a_prefab.ENM022a_00_1.ToString(),
            ENM022a_prefab.ENM022a_01_0.ToString(),
            ENM022a_prefab.ENM022a_01_1.ToString(),
            ENM022a_prefab.ENM022a_01_2.ToString(),
            ENM022a_prefab.ENM022a_01_3.ToString(),
            ENM022a_prefab.ENM022a_01_4.ToString(),
            ENM022a_prefab.ENM022a_01_5.ToString(),
            ENM022a_prefab.ENM022a_01_6.ToString(),
            ENM022a_prefab.ENM022a_02_0.ToString(),
            ENM022a_prefab.ENM022a_02_1.ToString(),
            ENM022a_prefab.ENM022a_02_2.ToString(),
            ENM022a_prefab.ENM022a_02_3.ToString(),
            ENM022a_prefab.ENM022a_02_4.ToString(),
            ENM022a_prefab.ENM022a_02_5.ToString(),
            ENM022a_prefab.ENM022a_02_6.ToString(),
            ENM022a_prefab.ENM022a_02_7.ToString(),
            ENM022a_prefab.ENM022a_02_8.ToString(),
            ENM022a_prefab.ENM022a_02_9.ToString(),
            ENM022a_prefab.ENM022a_02_10.ToString(),
            ENM022a_prefab.ENM022a_10_0.ToString(),
            ENM022a_prefab.ENM022a_11_0.ToString(),
            ENM022a_prefab.ENM022a_12_0.ToString(),
            ENM022a_prefab.ENM022a_12_1.ToString(),
            ENM022a_prefab.ENM022a_12_2.ToString(),
            ENM022a_prefab.ENM022a_12_3.ToString(),
        };

        /// <summary>
        /// Each offset table ends with an entry whose first value is -1; S_FuncDraw and EffRotate
        /// pick a table from the current body animation ID, whatever the version.
        /// </summary>
        BTLANM_OFFSET[] ENM022a_01_2_Offset = new BTLANM_OFFSET[] {                                 //!< アニメーションオフセット テーブル
                new BTLANM_OFFSET(22, 9.0f, -2.0f),
                new BTLANM_OFFSET(-1, 0.0f, 0.0f)
        };

        BTLANM_OFFSET[] ENM022a_01_3_Offset = new BTLANM_OFFSET[] {                                 //!< アニメーションオフセット テーブル
                new BTLANM_OFFSET(27, 9.0f, -2.0f),
                new BTLANM_OFFSET(-1, 0.0f, 0.0f)
        };

        BTLANM_OFFSET[] ENM022a_12_1_Offset = new BTLANM_OFFSET[] {                                 //!< アニメーションオフセット テーブル
                new BTLANM_OFFSET(12, -1.0f, -3.0f),
                new BTLANM_OFFSET(-1, 0.0f, 0.0f)
        };

        BTLANM_OFFSET[] ENM022a_12_3_Offset = new BTLANM_OFFSET[] {                                 //!< アニメーションオフセット テーブル
                new BTLANM_OFFSET(4, 11.0f, 7.0f),
                new BTLANM_OFFSET(8, -1.0f, -3.0f),
                new BTLANM_OFFSET(12, 10.0f, 10.0f),
                new BTLANM_OFFSET(16, 1.0f, -4.0f),
                new BTLANM_OFFSET(20, 10.0f, 7.0f),
                new BTLANM_OFFSET(24, -2.0f, -2.0f),
                new BTLANM_OFFSET(-1, 0.0f, 0.0f)
        };

        //
        //	フィールドデータ
        //
        public ENM022(int paramId, float x, float y)
                : base(paramId, x, y) {
        }

        public override void OnInitialize() {
            base.OnInitialize();
        }

        public override void OnRelease() {

            // Both shared sprites exist for every version, so they are always released; the drill
            // loop mirrors OnStart's condition so only sprites that were created are released.
            base.BtlAnm_Leave(ref mFore);
            base.BtlAnm_Leave(ref mClaw);

            if (mVersion == 1) {
                for (int i = 0; i < 6; i++) {
                    base.BtlAnm_Leave(ref mDrill[i]);
                }
            }

            base.OnRelease();
        }

        public override void OnStart() {

            // The version must be parsed before GetPrefabName is called, because that method
            // indexes by mVersion; int.Parse throws if the parameter is not numeric.
            mVersion = int.Parse(mParam[Params.Member.Version]);
            this.SetVersion(mVersion);

            base.OnStart(this.GetPrefabName());

            //
            //  スプライト作成
            //
            base.BtlAnm_Entry(ref mFore, this.GetPrefabName());
            // Both effect sprites start inactive so that nothing draws until an attack fiber
            // activates them.
            base.BtlAnm_Entry(ref mClaw, this.GetPrefabName());
            base.BtlAnm_Active(mFore, false);
            base.BtlAnm_Active(mClaw, false);

            if (mVersion == 1) {
                for (int i = 0; i < 6; i++) {
                    // Six matches ANM_ID_DRILL_MAX; these sprites exist only in version 1, which
                    // is also the only version whose underground pick can reach S_ProcAttackDrill.
                    base.BtlAnm_Entry(ref mDrill[i], ENM022_PrefabName[1]);
                    base.BtlAnm_Active(mDrill[i], false);
                }
            }
        }

        /// <summary>
        /// Each callback only records the requested state; S_FuncMain reads it on its next run, so
        /// the proc change happens there and not inside the callback.
        /// </summary>
        public override void OnDamage() {
            mNextState = StateDamage;
            base.OnDamage();
        }

        public override void OnBlow() {
            mNextState = StateBlow;
            base.OnBlow();
        }

        public override void OnCatch() {
            mNextState = StateCatch;
            base.OnCatch();
        }

        public override void OnThrow() {
            mNextState = StateThrow;
            base.OnThrow();
        }

        public override void OnDead() {
            mNextState = StateDead;
            base.OnDead();
        }

        protected override void boot() {

            // Cleared before the pipelines start so S_FuncMain does not act on a state requested
            // before boot.
            mNextState = string.Empty;

            S_FuncInit();

            Next(PIPELINE_MAIN, S_FuncMain);
            Next(PIPELINE_DRAW, S_FuncDraw);
        }

        protected override void settle() {

            S_FuncTerm();

            // Removes the monster from the UG world list after its hole claim is dropped by
            // S_FuncTerm.
            BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
        }

        string GetPrefabName() {
            return ENM022_PrefabName[mVersion];
        }

        string[] GetAnimTable() {

            // Version 0 gets the ENM022 table; any other value gets the ENM022a table.
            if (mVersion == 0) {
                return ENM022_PrefabAnim;
            }

            return ENM022a_PrefabAnim;
        }

        /// <summary>
        /// Last body animation ID set through the wrapper below; S_FuncDraw and EffRotate read it
        /// to choose a position offset table.
        /// </summary>
        int _anmId;
        /// <summary>
        /// Records the ID and passes the table's animation name to the base class for the body
        /// sprite; the eoa argument is not forwarded.
        /// </summary>
        void BtlAnm_SetAnm(int id, int eoa) {
            _anmId = id;

            base.BtlAnm_SetAnm(mSprite, GetAnimTable()[id]);
        }

        /// <summary>
        /// Clears exactly the flags BtlEnm022_Hide sets and marks the monster as above ground.
        /// </summary>
        void BtlEnm022_Appear() {
            //	障害物？
            BtlObj_ResFlag(16u);
            BtlObj_ResFlag(32u);
            //	モンスター
            BtlEnm_ResFlag(1u);

            _flag_underground = false;
        }

        /// <summary>
        /// Clears the object state before setting the flags, then marks the monster as underground;
        /// S_HoleAlloc reads that mark to decide whether to teleport.
        /// </summary>
        void BtlEnm022_Hide() {
            //	障害物？
            BtlObj_ClearState();
            BtlObj_SetFlag(16u);
            BtlObj_SetFlag(32u);
            //	モンスター
            BtlEnm_SetFlag(1u);

            _flag_underground = true;
        }

        /// <summary>
        /// Scales the base interval by remaining HP with integer math, multiplying first: a base of
        /// 200 at 30 of 100 HP gives 200*30/100 = 60, and 0 HP gives 0.
        /// </summary>
        int BtlEnm022_GetFrq() {
            return (BtlEnm_GetFrq()*BattleMonster.HP / BattleMonster.MaxHP);
        }

        /// <summary>
        /// _cnt and _phase belong to whichever proc is current and are zeroed by S_SetProc; most
        /// procs treat _cnt == 0 as their first-frame test.
        /// </summary>
        float _cnt;
        int _limit;
        int _phase;
        /// <summary>
        /// The installed proc, compared by delegate in S_FuncMain to decide how damage and blows
        /// are handled.
        /// </summary>
        System.Action _pvProc;
        Vector3 _pos;
        Vector3 _vec;
        /// <summary>
        /// Gravity coefficient saved in S_FuncInit; S_SetProc restores it on every proc change,
        /// which undoes the zero the drill attack sets.
        /// </summary>
        float _gva;
        /// <summary>
        /// Result of the last damage placement; a drill phase keeps calling BtlDmgEnm_LocateID each
        /// frame while it is still 0.
        /// </summary>
        int _dmgRet;
        bool _flag_underground;
        bool _hole_leave;
        /// <summary>
        /// _hole is a copy of the claimed slot taken at claim time, so S_ProcMove and the drill
        /// attack steer by the position as it was then.
        /// </summary>
        BtlEnm022_Hole _hole;
        /// <summary>
        /// -1 means no hole is claimed; while a hole is claimed, S_FuncMain turns physics off.
        /// </summary>
        int _hole_index = -1;

        /// <summary>
        /// Keeps an existing claim; otherwise claims a random free slot. When the monster is
        /// underground, it also moves to that hole and turns toward the player, which places it
        /// before it surfaces. Returns false only when no slot qualifies.
        /// </summary>
        bool S_HoleAlloc() {
            int index;

            if (_hole_index != -1) {
                return true;
            }

            index = BtlEnm022_HoleAllocRandom();

            if (index == -1) {
                return false;
            }

            if (_flag_underground) {
                _obj = _S_holes[index].pos;
                BtlEnm_Flip2Ply();
            }

            _hole = _S_holes[index];
            _hole_index = index;

            return true;
        }

        /// <summary>
        /// Safe to call repeatedly: only a held claim is released, and the index is reset so a
        /// later S_HoleAlloc claims anew.
        /// </summary>
        void S_HoleFree() {
            if (_hole_index != -1) {
                BtlEnm022_HoleFree(_hole_index);
                _hole_index = -1;
            }
        }

        void S_Appear() {
            BtlEnm022_Appear();
        }

        void S_Hide() {
            BtlEnm022_Hide();
        }

        /// <summary>
        /// Replaces the proc in pipeline 1, resets the base proc state, restores gravity from _gva,
        /// and zeroes _phase and _cnt so the new proc begins at its first-frame branch.
        /// </summary>
        void S_SetProc(System.Action pvProc) {
            Next(PIPELINE_PROC, pvProc);
            BtlEnm_InitProc();

            BattleMonster.GravityCof = _gva;

            _pvProc = pvProc;
            _phase = 0;
            _cnt = 0;
        }

        /// <summary>
        /// Opening sequence: claim a hole (phase 0), wait a random time (1), play the surfacing
        /// animation (2), then idle until the battle sequence value is 2 (3); with no free hole it
        /// waits underground instead (4).
        /// </summary>
        void S_ProcAppear() {

            switch (_phase) {

            case 0:
                if (S_HoleAlloc()) {
                    _phase++;
                }
                else {
                    // Phase 4 skips surfacing and hands over to S_ProcUnderground once the battle
                    // sequence allows it.
                    _phase = 4;
                }
                break;

            case 1:

                // The random part is drawn again on every frame, so the wait ends on the first
                // frame where _cnt exceeds 90 plus that frame's draw, somewhere from 90 up to 149
                // counts.
                if (_cnt > (APPEAR_WAIT + Randi(APPEAR_RAND))) {
                    _phase++;
                    _cnt = 0;
                }
                else {
                    _cnt += GetDeltaTime;
                }
                break;

            case 2:

                // _cnt is incremented inside the first-frame block so the block runs only once
                // before the animation starts.
                if (_cnt == 0) {
                    _cnt++;
                    BtlAnm_SetAnm((int)ANM_ID_MOVE1, 1);
                    BtlEnm022_Appear();
                    _is_SE_022_holeout01 = false;
                    _is_SE_022_holeout02 = false;
                }

                // Each surfacing sound plays once when the animation frame reaches its threshold;
                // the flags reset in the first-frame block allow the sounds to play again on the
                // next surfacing.
                if (base.BtlAnm_GetFrame() >= ANM_ID_DAMAGE1_0 && !_is_SE_022_holeout01) {
                    _is_SE_022_holeout01 = true;

                    BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_holeout01);
                }

                if (base.BtlAnm_GetFrame() >= 30 && !_is_SE_022_holeout02) {
                    _is_SE_022_holeout02 = true;

                    BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_holeout02);
                }

                if (base.BtlAnm_IsEnd()) {
                    _phase++;
                    _cnt = 0;
                }
                break;

            case 3:
                if (_cnt == 0) {
                    _cnt++;
                    BtlAnm_SetAnm((int)ANM_ID_IDLE, 0);
                }

                // Only when BtlMgr_GetSeq() reports 2 does the monster leave the opening and start
                // its idle loop.
                if (BtlMgr_GetSeq() == 2) {
                    S_SetProc(S_ProcIdleHole);
                }

                break;

            case 4:
                if (BtlMgr_GetSeq() == 2) {
                    S_SetProc(S_ProcUnderground);
                }
                break;
            }
        }

        /// <summary>
        /// Hidden loop: hide and release the hole (phase 0), confirm the underground mark (1), wait
        /// an HP-scaled time of at least 60 counts, then claim a hole and pick the next action (2).
        /// </summary>
        void S_ProcUnderground() {
            if (BtlEnm_IsOff()) {
                return;
            }

            switch (_phase) {
            case 0:
                // _cnt is not advanced here, but _phase moves on unconditionally, so this block
                // runs once.
                if (_cnt == 0) {
                    S_Hide();
                    if (_hole_index != -1) {
                        S_HoleFree();
                    }
                }
                _phase++;

                break;

            case 1:
                if (_flag_underground) {
                    _phase++;
                    _cnt = 0;
                }
                break;

            case 2:
                if (_cnt == 0) {
                    // The wait is computed on the first frame of phase 2 and clamped below at
                    // APPEAR_RAND; at HP 0 BtlEnm022_GetFrq gives 0, so the wait becomes 60.
                    _limit = BtlEnm022_GetFrq();
                    if (_limit < APPEAR_RAND) {
                        _limit = APPEAR_RAND;
                    }
                }

                if (_cnt > _limit) {

                    if (_hole_index == -1) {
                        // A failed claim returns without touching _cnt, so the check repeats every
                        // frame until a hole frees up.
                        if (!S_HoleAlloc()) {
                            return;
                        }

                        // Version 0 draws n from Randi(2) and version 1 from Randi(3), so only
                        // version 1 can pick the drill attack, given that Randi(n) stays below n
                        // as the candidate indexing in BtlEnm022_HoleAllocRandom relies on.
                        System.Action[] acts = new System.Action[3] { S_ProcMovePre0, S_ProcAttackBomb, S_ProcAttackDrill };

                        int n;
                        if (this.mVersion == 0) {
                            n = Randi(2);
                        }
                        else {
                            n = Randi(3);
                        }

                        S_SetProc(acts[n]);
                    }
                }
                else {
                    _cnt += GetDeltaTime;
                }
                break;
            }
        }

        /// <summary>
        /// Row is mVersion, column is an ANM_ID_ATTACK1_* index; the ints are enum positions passed
        /// to the base BtlAnm_SetAnm overload.
        /// </summary>
        int[,] Attack1_S_anmTbl = new int[,] {                                //!< モーションレイヤに設定するアニメーションテーブル
            {   (int)ENM022_prefab.ENM022_11_1,
                    (int)ENM022_prefab.ENM022_11eff_0,
                    (int)ENM022_prefab.ENM022_11eff_1,
                    (int)ENM022_prefab.ENM022_11eff_2,
                    (int)ENM022_prefab.ENM022_11eff_3,
                    (int)ENM022_prefab.ENM022_11eff_4,
                    (int)ENM022_prefab.ENM022_11eff_5
            },
            {   (int)ENM022a_prefab.ENM022a_11_1,
                    (int)ENM022a_prefab.ENM022a_11eff_0,
                    (int)ENM022a_prefab.ENM022a_11eff_1,
                    (int)ENM022a_prefab.ENM022a_11eff_2,
                    (int)ENM022a_prefab.ENM022a_11eff_3,
                    (int)ENM022a_prefab.ENM022a_11eff_4,
                    (int)ENM022a_prefab.ENM022a_11eff_5
            },
        };

        /// <summary>
        /// Surface idle at a hole: after an HP-scaled wait, it claws if the player is close and
        /// otherwise sinks back underground.
        /// </summary>
        void S_ProcIdleHole() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                BtlAnm_SetAnm((int)ANM_ID_IDLE, 0);

                // In one case of four the wait is CHANCE_WAIT scaled by HP: at 30 of 100 HP that
                // is 180*30/100 = 54 counts.
                if (Randi(CHANCE_FRQ) == 0) {
                    _limit = CHANCE_WAIT*BattleMonster.HP / BattleMonster.MaxHP;
                }
                else {
                    _limit = BtlEnm022_GetFrq();
                }
            }

            if (_cnt > _limit) {

                // Close means less than 288 apart horizontally and less than 60 vertically; the
                // claw damage itself is placed 144 ahead by EffClaw.
                if ((Mathf.Abs(_obj_x - _ply_x) < DRILL_HIGHT) &&
                         (Mathf.Abs(_obj_y - _ply_y) < 60.0f)) {
                    S_SetProc(S_ProcAttackClaw);
                }
                else {
                    S_SetProc(S_ProcMoveDown);
                }

            }
            else {
                _cnt += GetDeltaTime;
            }
        }

        /// <summary>
        /// Above-ground idle without a hole, entered after damage or release: it keeps trying to
        /// claim a hole, then walks to it or drops into it if already there.
        /// </summary>
        void S_ProcIdle() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;
                BtlAnm_SetAnm((int)ANM_ID_IDLE2, 0);
            }

            if (_hole_index != -1) {
                if (BtlEnm022_IsAroundHole(_hole_index)) {
                    S_SetProc(S_ProcMoveToDown);
                }
                else {
                    S_SetProc(S_ProcMove);
                }
            }
            else {
                S_HoleAlloc();
            }
        }

        /// <summary>
        /// Sinks into the current hole and then runs the underground loop, whose phase 0 hides the
        /// monster and releases the hole.
        /// </summary>
        void S_ProcMoveDown() {

            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;
                BtlAnm_SetAnm((int)ANM_ID_MOVE0, 1);

                BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_holein01);
            }

            if (base.BtlAnm_IsEnd()) {
                S_SetProc(S_ProcUnderground);
            }
        }

        /// <summary>
        /// Shared by S_ProcAppear phase 2 and S_ProcMoveUp, which play the same surfacing sounds.
        /// </summary>
        bool _is_SE_022_holeout01;
        bool _is_SE_022_holeout02;

        /// <summary>
        /// Surfaces through the claimed hole and then idles at it; S_ProcMovePre2 leads here.
        /// </summary>
        void S_ProcMoveUp() {

            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;
                BtlAnm_SetAnm((int)ANM_ID_MOVE1, 1);
                BtlEnm022_Appear();
                _is_SE_022_holeout01 = false;
                _is_SE_022_holeout02 = false;
            }

            if (base.BtlAnm_GetFrame() >= ANM_ID_DAMAGE1_0 && !_is_SE_022_holeout01) {
                _is_SE_022_holeout01 = true;

                BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_holeout01);
            }

            if (base.BtlAnm_GetFrame() >= 30 && !_is_SE_022_holeout02) {
                _is_SE_022_holeout02 = true;

                BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_holeout02);
            }

            if (base.BtlAnm_IsEnd()) {
                S_SetProc(S_ProcIdleHole);
            }
        }

        /// <summary>
        /// HOLE_MAX/4 = 4 fixed hole positions relative to the field centre; the first is
        /// (-80,-20,0)*3 = (-240,-60,0) before BtlEnm022_HoleInit adds the centre.
        /// </summary>
        Vector3[] _HOLE_POS = new Vector3[HOLE_MAX/4] {      //!< モンスター配置座標
                        new Vector3(-80,-20,0)*3,
                        new Vector3(-80,25,0)*3,
                        new Vector3(80,-20,0)*3,
                        new Vector3(80,25,0)*3
        };

        /// <summary>
        /// Slots [0, _S_holeId) are filled by live Hole fibers; isAlloc marks the slot the monster
        /// has claimed.
        /// </summary>
        BtlEnm022_Hole[] _S_holes = new BtlEnm022_Hole[HOLE_MAX];

        /// <summary>
        /// Walks in a straight line at MOVE_SPEED toward the claimed hole, facing the direction of
        /// travel, until BtlEnm022_IsAroundHole succeeds.
        /// </summary>
        void S_ProcMove() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;
                BtlAnm_SetAnm((int)ANM_ID_MOVE2, 0);

                // Direction and speed are fixed on the first frame, so each later frame adds the
                // same step of length 3.
                _vec = (Vector3)_hole.pos - _obj;
                _vec.Normalize();
                _vec *= MOVE_SPEED;
                BtlEnm_SetFlipH((_vec.x > 0));
            }

            _obj += _vec;

            // The arrival radius equals the step length, so a straight approach cannot skip past
            // the hole between frames.
            if (BtlEnm022_IsAroundHole(_hole_index)) {
                S_SetProc(S_ProcMoveToDown);
            }
        }

        /// <summary>
        /// Drops into the hole after walking to it, then hands over to the underground loop.
        /// </summary>
        void S_ProcMoveToDown() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;
                BtlAnm_SetAnm((int)ANM_ID_MOVE3, 1);

                BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_holein02);
            }

            if (base.BtlAnm_IsEnd()) {
                S_SetProc(S_ProcUnderground);
            }
        }

        /// <summary>
        /// First step of the surfacing wind-up: in two cases of three it continues through MovePre1
        /// and MovePre2 to S_ProcMoveUp; otherwise it goes back underground.
        /// </summary>
        void S_ProcMovePre0() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;
                BtlAnm_SetAnm((int)ANM_ID_MOVE4, 1);
                // Clears monster flag 1 so the monster is no longer in the state BtlEnm022_Hide
                // put it in, even though the full surfacing happens later in S_ProcMoveUp.
                BtlEnm_ResFlag(1u);
            }

            if (base.BtlAnm_IsEnd()) {
                if (Randi(3) != 0) {
                    S_SetProc(S_ProcMovePre1);
                }
                else {
                    S_SetProc(S_ProcUnderground);
                }
            }
        }

        void S_ProcMovePre1() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;

                BtlAnm_SetAnm((int)ANM_ID_MOVE5, 1);
            }

            if (base.BtlAnm_IsEnd()) {
                S_SetProc(S_ProcMovePre2);
            }
        }

        void S_ProcMovePre2() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;
                BtlAnm_SetAnm((int)ANM_ID_MOVE6, 1);
            }

            if (base.BtlAnm_IsEnd()) {
                S_SetProc(S_ProcMoveUp);
            }
        }

        /// <summary>
        /// _is_attack_claw makes the claw effect spawn once per swing; _is_attack_claw_hit is set
        /// by EffClaw when its damage placement returns 1.
        /// </summary>
        bool _is_attack_claw;
        bool _is_attack_claw_hit;

        void S_ProcAttackClaw() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;

                // If the previous swing hit, this swing is skipped and the monster sinks instead;
                // the flag is cleared so the next claw attack swings normally.
                if (this._is_attack_claw_hit) {
                    this._is_attack_claw_hit = false;
                    S_SetProc(S_ProcMoveDown);
                    return;
                }

                BtlAnm_SetAnm(ANM_ID_ATTACK0, 1);
                BtlEnm_Flip2Ply();

                BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_voc_attack);

                _is_attack_claw = false;
            }

            // The claw effect and its damage are spawned once, when the animation frame reaches
            // 33.
            if (base.BtlAnm_GetFrame() >= 33 && !_is_attack_claw) {
                _is_attack_claw = true;
                BtlEnm022_EffClaw();
            }

            if (base.BtlAnm_IsEnd()) {
                S_SetProc(S_ProcIdleHole);
            }
        }

        /// <summary>
        /// Bomb attack from underground: the background animation runs while two fibers play the
        /// foreground layer and the thrown bomb, then the monster sinks again.
        /// </summary>
        void S_ProcAttackBomb() {
            if (BtlEnm_IsOff()) {
                return;
            }

            if (_cnt == 0) {
                _cnt++;

                // When BtlEnm_CanAttack refuses, the monster surfaces normally instead.
                if (!BtlEnm_CanAttack()) {
                    S_SetProc(S_ProcMoveUp);
                    return;
                }

                // The fibers start before the body animation is set; Attack1_E captures _obj at
                // its creation as the throw origin.
                BtlEnm022_Attack1_Fore();
                BtlEnm022_Attack1_E();

                BtlAnm_SetAnm((int)ANM_ID_ATTACK1_BACK, 1);
                base.BtlAnm_Reboot();
                S_Appear();

                BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_holeout02);
            }

            // Returning underground does not wait for the bomb fiber, which keeps running on its
            // own.
            if (base.BtlAnm_IsEnd()) {

                BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_holein01);

                S_SetProc(S_ProcUnderground);
            }
        }

        bool _is_attack_drill;
        /// <summary>
        /// Number of live Hole fibers, each adding one on creation and removing one on settle; it
        /// bounds the random allocation scan and the dig limit.
        /// </summary>
        int _S_holeId;

        /// <summary>
        /// Drill dive: aim (0), jump up while easing toward the hole (1), screw down along the aim
        /// (2), grind below ground (3), dig a new hole and land in it (4), then return underground.
        /// </summary>
        void S_ProcAttackDrill() {
            Vector3 vec;

            if (BtlEnm_IsOff()) {
                return;
            }

            switch (_phase) {
            case 0:
                if (!BtlEnm_AttackEntry()) {
                    S_SetProc(S_ProcMoveUp);
                    return;
                }

                // No dive is made when all HOLE_MAX slots are in use, because phase 3 would need
                // to create a hole.
                if (BtlEnm022_HoleIsMax()) {
                    S_SetProc(S_ProcUnderground);
                    return;
                }

                // The target is shifted 90 ahead, clipped with a margin of 72, and shifted back,
                // so the hole dug 90 ahead of the landing point lies within what BtlFld_ClipX
                // allows.
                vec = _ply;

                if (Orient == Rigidbody.ORIENT.L) {
                    vec.x -= DRILL_HOLE_OFFSET;
                }
                else {
                    vec.x += DRILL_HOLE_OFFSET;
                }

                BtlFld_ClipX(ref vec.x, 72.0f);

                if (Orient == Rigidbody.ORIENT.L) {
                    vec.x += DRILL_HOLE_OFFSET;
                }
                else {
                    vec.x -= DRILL_HOLE_OFFSET;
                }

                // The z component is forced to -240 before normalising, so the step of length 6
                // always points downward in z as well as toward the target.
                _vec = vec - _obj;
                _vec.z = -240.0f;
                _vec.Normalize();
                _vec *= DRILL_SPEED;

                // Zero gravity keeps the scripted motion in control; S_SetProc restores _gva when
                // the dive ends.
                BattleMonster.GravityCof = 0;

                _phase++;
                break;

            case 1:
                if (_cnt == 0) {
                    BtlAnm_SetAnm((int)ANM_ID_ATTACK2_0, 1);
                    _dmgRet = 0;

                    _limit = HOLE_SIZE;
                    S_Appear();

                    BtlEnm022_EntryDrill(0);
                    BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_dril_jump);

                    _is_attack_drill = false;
                }

                // The drift effect starts once _cnt reaches 11, the same point where x starts
                // easing toward the hole.
                if (_cnt >= 11 && !_is_attack_drill) {
                    _is_attack_drill = true;
                    BtlEnm022_EntryDrill(1);
                }

                // The remaining count _limit - _cnt (36 at the start) is passed to the easing
                // helper, so the rise toward 288 is timed to end with this phase.
                _obj_z = SMOOTH_cnt2(_obj_z, DRILL_HIGHT, _limit - _cnt);

                if (_cnt > 11) {

                    float x;
                    if (this.Orient == Rigidbody.ORIENT.L) {
                        x = -12;
                    }
                    else {
                        x = +12;
                    }

                    // The landing x sits 12 on the facing side of the claimed hole's x.
                    _obj_x = SMOOTH_cnt(_obj_x, _hole.pos.x + x, _limit - _cnt);
                }

                if (_dmgRet == 0) {
                    _dmgRet = BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM022_UG_2, _obj);
                }

                // After 36 counts the kick effect starts and the dive phase begins with _cnt reset
                // to 0.
                if (_cnt >= _limit) {
                    BtlEnm022_EntryDrill(2);
                    _phase++;
                    _cnt = 0;
                }
                else {
                    _cnt += GetDeltaTime;
                }
                break;

            case 2:
                if (_cnt == 0) {
                    BtlAnm_SetAnm((int)ANM_ID_ATTACK2_1, 0);

                    BtlEnm022_EntryDrill(3);

                    BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_dril_screw);
                }

                // The step grows with _cnt: with 24-6 = 18, at _cnt 9 it is 1.5 times _vec, a
                // length of 9; at _cnt 18 it is twice _vec.
                _obj += _vec + _vec / (DRILL_DIG_CNT - 6)*_cnt;

                if (_dmgRet == 0) {
                    _dmgRet = BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM022_UG_2, _obj);
                }

                // Descent ends once the monster's z is at or below DRILL_LOW (48); EffRotate
                // watches the same test to switch its animation.
                if (_obj_z <= DRILL_LOW) {
                    _phase++;
                    _cnt = 0;
                }
                else {
                    _cnt += GetDeltaTime;
                }

                break;

            case 3:
                if (_cnt == 0) {
                    BtlAnm_SetAnm((int)ANM_ID_ATTACK2_3, 0);

                    BtlEnm022_EntryDrill(ANM_ID_DRILL_ATTACK2_E5);

                    BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_dril_grind);
                }

                if (_dmgRet == 0) {
                    _dmgRet = BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM022_UG_2, _obj);
                }

                // The grind lasts DRILL_DIG_CNT counts, the same span EffRotate and EffPebble use
                // for their lifetimes.
                if (_cnt > DRILL_DIG_CNT) {

                    vec = _obj;

                    if (Orient == Rigidbody.ORIENT.L) {
                        vec.x -= DRILL_HOLE_OFFSET;
                    }
                    else {
                        vec.x += DRILL_HOLE_OFFSET;
                    }

                    // The new hole is placed 90 ahead of the current position, where EffPebble
                    // drew its effect; BtlEnm022_HoleEntry does nothing if the slots are full.
                    BtlEnm022_HoleEntry(vec);

                    _phase++;
                    _cnt = 0;
                }
                else {
                    _cnt += GetDeltaTime;
                }

                break;

            case 4:
                if (_cnt == 0) {
                    _cnt++;

                    BtlAnm_SetAnm((int)ANM_ID_ATTACK2_2, 1);

                    // The monster jumps the same 90 ahead and drops to z 0 so that it is at the
                    // new hole it just dug.
                    if (Orient == Rigidbody.ORIENT.L) {
                        _obj_x -= DRILL_HOLE_OFFSET;
                    }
                    else {
                        _obj_x += DRILL_HOLE_OFFSET;
                    }

                    _obj_z = 0;

                    BtlEnm022_EntryDrill(ANM_ID_DRILL_ATTACK2_E0);

                    BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_dril_hole);

                    BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_dril_holein);
                }

                if (_dmgRet == 0) {
                    _dmgRet = BtlDmgEnm_LocateID(DamageParam.eDamageID.ENM022_UG_2, _obj);
                }

                if (base.BtlAnm_IsEnd()) {
                    S_SetProc(S_ProcUnderground);
                }

                break;
            }
        }

        /// <summary>
        /// Damage taken while at a hole: drift and gravity are zeroed so the monster stays in
        /// place, and it returns to idling at the hole once BtlEnm_ProcDamage returns false.
        /// </summary>
        void S_ProcDamageHole() {
            if (_cnt == 0) {
                _cnt++;
                BattleMonster.InertiaVector = Vector2.zero;
                BattleMonster.Gravity = 0;
            }

            if (!BtlEnm_ProcDamage((int)ANM_ID_DAMAGE0_0)) {
                S_SetProc(S_ProcIdleHole);
            }
        }

        /// <summary>
        /// Blow taken at a hole: the claim is released, so it recovers into S_ProcIdle, which walks
        /// to a hole again.
        /// </summary>
        void S_ProcBlowHole() {
            if (_cnt == 0) {
                _cnt++;
                S_HoleFree();
            }

            if (!BtlEnm_ProcDamage(ANM_ID_DAMAGE1_0)) {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Damage taken away from a hole; the claim is dropped so physics resumes, and it recovers
        /// into above-ground idle.
        /// </summary>
        void S_ProcDamage() {
            if (_cnt == 0) {
                _cnt++;
                S_HoleFree();
            }

            if (!BtlEnm_ProcDamage(ANM_ID_DAMAGE2_0)) {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// While caught, the hole claim is dropped; when BtlEnm_ProcCatch returns false, the
        /// release proc follows.
        /// </summary>
        void S_ProcCatch() {
            if (_cnt == 0) {
                _cnt++;
                S_HoleFree();
            }

            if (!BtlEnm_ProcCatch(ANM_ID_CATCH0)) {
                S_SetProc(S_ProcRelease);
            }
        }

        void S_ProcRelease() {
            if (_cnt == 0) {
                _cnt++;
                S_HoleFree();
            }

            if (!BtlEnm_ProcRelease(ANM_ID_CATCH0)) {
                S_SetProc(S_ProcIdle);
            }
        }

        /// <summary>
        /// Kill ends the monster's fiber once the base death processing returns false, which leads
        /// to settle.
        /// </summary>
        void S_ProcDead() {
            if (!BtlEnm_ProcDead()) {
                Kill();
            }
        }

        void S_FuncInit() {
            BtlEnm_Init();

            // The table must be set before the first BtlAnm_SetAnm call, since the wrapper and the
            // base read animation names from it.
            base.BtlAnm_SetTable(GetAnimTable(), ANM_ID_MAX);
            BtlAnm_SetAnm((int)ANM_ID_IDLE, 0);

            BtlObj_SetFlag(BTLOBJ_FLG_CLIP_OFF);

            BtlCol_Sleep(true);
            // Saved before any proc change, because S_SetProc writes this value back every time.
            _gva = BattleMonster.GravityCof;
            // Creates the four starting holes unless holes already exist; these must exist before
            // S_ProcAppear tries to claim one.
            BtlEnm022_HoleInit();
            // The monster starts hidden, so S_HoleAlloc's teleport to the hole applies on the
            // first claim.
            S_Hide();
            S_SetProc(S_ProcAppear);
        }

        /// <summary>
        /// Applies a requested state, then runs the base update and sets physics off while a hole
        /// is claimed.
        /// </summary>
        void S_FuncMain() {

            if (BtlEnm_IsOff()) {
                return;
            }

            // A request is handled once and then cleared; a new request arriving before the next
            // run replaces the old one.
            if (mNextState != string.Empty) {
                mState = mNextState;

                switch (mState) {
                case StateDamage:
                    // Procs that keep the monster at its hole map to the hole variants; procs
                    // above ground away from a hole map to S_ProcDamage. Procs in neither list,
                    // such as the underground or wind-up procs, leave the current proc running.
                    if (_pvProc == S_ProcIdleHole ||
                             _pvProc == S_ProcMoveDown ||
                             _pvProc == S_ProcMoveUp ||
                             _pvProc == S_ProcAttackClaw ||
                             _pvProc == S_ProcAttackBomb ||
                             _pvProc == S_ProcDamageHole) {
                        S_SetProc(S_ProcDamageHole);
                    }
                    else if (_pvProc == S_ProcIdle ||
                                 _pvProc == S_ProcMove ||
                                 _pvProc == S_ProcMoveToDown ||
                                 _pvProc == S_ProcAttackDrill ||
                                 _pvProc == S_ProcBlowHole ||
                                 _pvProc == S_ProcDamage ||
                                 _pvProc == S_ProcCatch ||
                                 _pvProc == S_ProcRelease) {
                        S_SetProc(S_ProcDamage);
                    }
                    break;

                case StateBlow:
                    if (_pvProc == S_ProcIdleHole ||
                             _pvProc == S_ProcMoveDown ||
                             _pvProc == S_ProcMoveUp ||
                             _pvProc == S_ProcAttackClaw ||
                             _pvProc == S_ProcAttackBomb ||
                             _pvProc == S_ProcDamageHole) {
                        S_SetProc(S_ProcBlowHole);
                    }
                    else if (_pvProc == S_ProcIdle ||
                                 _pvProc == S_ProcMove ||
                                 _pvProc == S_ProcMoveToDown ||
                                 _pvProc == S_ProcAttackDrill ||
                                 _pvProc == S_ProcBlowHole ||
                                 _pvProc == S_ProcDamage ||
                                 _pvProc == S_ProcCatch ||
                                 _pvProc == S_ProcRelease) {
                        S_SetProc(S_ProcDamage);
                    }
                    break;

                // Catch, throw and death switch proc regardless of the current one.
                case StateCatch:
                    S_SetProc(S_ProcCatch);
                    break;
                case StateThrow:
                    S_SetProc(S_ProcRelease);
                    break;
                case StateDead:
                    S_SetProc(S_ProcDead);
                    break;

                default:
                    break;
                }

                mNextState = string.Empty;
            }

            BtlEnm_Main();

            // Physics is off whenever a hole index is held, which pins the monster at the hole.
            BattleMonster.SetPhysics(_hole_index != -1 ? false : true);
        }

        /// <summary>
        /// Hidden monsters hide their sprite; otherwise the body is drawn with a per-animation
        /// position offset taken from the table for the current _anmId.
        /// </summary>
        void S_FuncDraw() {

            if (BtlEnm_IsOff()) {
                BtlAnm_Hide(mSprite);
                return;
            }

            Vector3 offset = Vector3.zero;

            // Only four animations have offset tables; every other ID draws with a zero offset.
            switch (_anmId) {

            case ANM_ID_MOVE2:
                offset = base.BtlAnm_GetOffset(ENM022a_01_2_Offset);
                break;

            case ANM_ID_MOVE3:
                offset = base.BtlAnm_GetOffset(ENM022a_01_3_Offset);
                break;

            case ANM_ID_ATTACK2_1:
                offset = base.BtlAnm_GetOffset(ENM022a_12_1_Offset);
                break;

            case ANM_ID_ATTACK2_3:
                offset = base.BtlAnm_GetOffset(ENM022a_12_3_Offset);
                break;
            }

            BtlEnm_Draw(offset);
        }

        /// <summary>
        /// Dropping the claim here keeps the slot from staying marked after the monster is gone.
        /// </summary>
        void S_FuncTerm() {
            S_HoleFree();
        }

        //
        //　手前にいるエフェクト
        //
        class Attack1_Fore : Fiber {

            ENM022 mEnemy;
            //
            //　コンストラクタ
            //
            public Attack1_Fore(ENM022 monster) {

                // Attaching to the fiber manager before setting up makes the fiber run main in
                // slot 0 and draw in slot 2, like the monster's own pipelines.
                MonsterManager.Instance.FiberManager.Attach(this);

                mEnemy = monster;

                attack1_fore_init();

                Next(0, attack1_fore_main);
                Next(2, attack1_fore_draw);

            }

            //
            //　ファイバー終了処理
            //
            protected override void settle() {

                attack1_fore_term();

            }

            //
            //　初期化
            //
            private void attack1_fore_init() {

                // Uses the shared mFore sprite, so a second Attack1_Fore running at the same time
                // would act on the same sprite.
                mEnemy.BtlAnm_Active(mEnemy.mFore, true);
                mEnemy.BtlAnm_SetAnm(mEnemy.mFore, (int)mEnemy.Attack1_S_anmTbl[mEnemy.mVersion, ANM_ID_ATTACK1_FORE], 1, true);
                mEnemy.BtlAnm_SetFlipH(mEnemy.mFore, (mEnemy.Orient == Rigidbody.ORIENT.R));
            }

            //
            //　メイン
            //
            private void attack1_fore_main() {

                if (mEnemy.BtlEnm_IsEffOff()) {
                    Kill();
                    return;
                }

                mEnemy.BtlAnm_Main(mEnemy.mFore);

                // Ends with its animation, or early when BtlEnm_GetFlagReq reports a request;
                // settle then deactivates mFore.
                if (mEnemy.BtlAnm_IsEnd(mEnemy.mFore) || mEnemy.BtlEnm_GetFlagReq()) {
                    Kill();
                }

            }

            //
            //　描画
            //
            private void attack1_fore_draw() {

                // Follows the monster each frame, drawn one unit higher in y.
                Vector3 pos = mEnemy._obj;

                pos.y += 1;

                mEnemy.BtlAnm_SetPos(mEnemy.mFore, pos);
                mEnemy.BtlAnm_Draw(mEnemy.mFore);
            }

            //
            //　終了
            //
            private void attack1_fore_term() {

                mEnemy.BtlAnm_Active(mEnemy.mFore, false);
            }

        }

        //
        //　奥にいるエフェクト
        //
        class Attack1_E : Fiber {

            /// <summary>
            /// Owns its own sprite, created in init and released in settle, and keeps its own
            /// position and counters separate from the monster's.
            /// </summary>
            ENM022 mEnemy;

            AnimSprite _anm;
            Vector3 _pos;
            float _cnt;
            int _phase;
            bool _is_attack1_e;
            bool _is_SE_022_bomb_throw;

            //
            //　コンストラクタ
            //
            public Attack1_E(ENM022 monster) {

                MonsterManager.Instance.FiberManager.Attach(this);

                mEnemy = monster;

                attack1_e_init();

                Next(0, attack1_e_main);
                Next(2, attack1_e_draw);
            }

            //
            //　ファイバー終了処理
            //
            protected override void settle() {

                attack1_e_term();

            }

            //
            //　スプライトアニメ設定
            //
            private void BtlAnm_SetAnm(int id, int eoa) {
                // Maps an ANM_ID_ATTACK1_* column to this version's row of Attack1_S_anmTbl.
                mEnemy.BtlAnm_SetAnm(_anm, (int)mEnemy.Attack1_S_anmTbl[mEnemy.mVersion, id], eoa, true);
            }

            //
            //　初期化
            //
            private void attack1_e_init() {

                // The bomb starts at the monster's position when the fiber is created and later
                // moves 96 ahead; it does not follow the monster afterwards.
                _pos = mEnemy._obj;

                mEnemy.BtlAnm_Entry(ref _anm, mEnemy.GetPrefabName());
                BtlAnm_SetAnm(ANM_ID_ATTACK1_E5, 1);

                mEnemy.BtlAnm_SetFlipH(_anm, (mEnemy.Orient == Rigidbody.ORIENT.R));

                _is_attack1_e = false;
                _is_SE_022_bomb_throw = false;
            }

            //
            //　メイン
            //
            private void attack1_e_main() {

                if (mEnemy.BtlEnm_IsEffOff()) {
                    Kill();
                    return;
                }

                switch (_phase) {

                case 0:

                    // An interruption request cancels the bomb only during the first 46 counts;
                    // after that the throw completes even if the monster is hit.
                    if (_cnt < 46 && mEnemy.BtlEnm_GetFlagReq()) {
                        Kill();
                        return;
                    }

                    // The throw sound plays once at count 56, panned at the bomb's x.
                    if (_cnt >= 56 && !_is_SE_022_bomb_throw) {
                        _is_SE_022_bomb_throw = true;
                        mEnemy.BtlSnd_PlaySE(SoundManager.eSELabel.SE_022_bomb_throw, _pos.x);
                    }

                    if (mEnemy.BtlAnm_IsEnd(_anm)) {
                        _phase++;
                        _cnt = 0;
                    }
                    else {
                        _cnt += mEnemy.GetDeltaTime;
                    }
                    break;

                case 1:
                    if (_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK1_E1, 1);

                        // Phases 1 to 3 each play one animation and advance when it ends; their
                        // first-frame blocks bump _cnt, so these phases do not count time.
                        if (mEnemy.Orient == Rigidbody.ORIENT.R) {
                            _pos.x += 96;
                        }
                        else {
                            _pos.x -= 96;
                        }

                        mEnemy.BtlSnd_PlaySE(SoundManager.eSELabel.SE_022_bomb_pre, _pos.x);
                    }

                    if (mEnemy.BtlAnm_IsEnd(_anm)) {
                        _phase++;
                        _cnt = 0;
                    }

                    break;

                case 2:
                    if (_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK1_E2, 1);
                    }

                    if (mEnemy.BtlAnm_IsEnd(_anm)) {
                        _phase++;
                        _cnt = 0;
                    }

                    break;

                case 3:
                    if (_cnt == 0) {
                        _cnt++;
                        BtlAnm_SetAnm(ANM_ID_ATTACK1_E3, 1);
                    }

                    if (mEnemy.BtlAnm_IsEnd(_anm)) {
                        _phase++;
                        _cnt = 0;
                    }

                    break;

                case 4:
                    if (_cnt == 0) {
                        BtlAnm_SetAnm(ANM_ID_ATTACK1_E4, 1);

                        mEnemy.BtlSnd_PlaySE(SoundManager.eSELabel.SE_022_bomb_exp, _pos.x);
                    }

                    // Explosion damage is placed once, 5 counts into the explosion animation.
                    if (_cnt >= 5 && !_is_attack1_e) {
                        _is_attack1_e = true;
                        mEnemy.BtlDmgEff_LocateID(DamageParam.eDamageID.ENM022_UG_1, _pos);
                    }


                    if (mEnemy.BtlAnm_IsEnd(_anm)) {
                        Kill();
                    }
                    else {
                        _cnt += mEnemy.GetDeltaTime;
                    }
                    break;

                }

            }

            //
            //　描画
            //
            private void attack1_e_draw() {

                mEnemy.BtlAnm_SetPos(_anm, _pos);
                mEnemy.BtlAnm_Draw(_anm);
            }

            //
            //　終了
            //
            private void attack1_e_term() {
                mEnemy.BtlAnm_Leave(ref _anm);
            }

        }

        /// <summary>
        /// Claw effect animation per version, indexed by mVersion.
        /// </summary>
        int[] S_anmTbl = new int[] {                                //!< モーションレイヤに設定するアニメーションテーブル
                        (int)ENM022_prefab.ENM022_10eff_0,
                        (int)ENM022a_prefab.ENM022a_10eff_0
        };

        void BtlEnm022_Attack1_Fore() {
            new Attack1_Fore(this);
        }

        void BtlEnm022_Attack1_E() {
            new Attack1_E(this);
        }

        void BtlEnm022_EffClaw() {
            new EffClaw(this);
        }

        /// <summary>
        /// One claw swing: activates mClaw, places the damage 144 units ahead in the facing
        /// direction at once, and records whether it hit for the next S_ProcAttackClaw.
        /// </summary>
        class EffClaw : Fiber {

            ENM022 mEnemy;

            public EffClaw(ENM022 monster) {
                MonsterManager.Instance.FiberManager.Attach(this);

                mEnemy = monster;

                effclaw_init();

                Next(0, effclaw_main);
                Next(2, effclaw_draw);
            }

            protected override void settle() {

                effclaw_term();
            }

            private void effclaw_init() {

                mEnemy.BtlAnm_Active(mEnemy.mClaw, true);
                mEnemy.BtlAnm_SetAnm(mEnemy.mClaw, mEnemy.S_anmTbl[mEnemy.mVersion], 1, true);
                mEnemy.BtlAnm_SetFlipH(mEnemy.mClaw, (mEnemy.Orient == Rigidbody.ORIENT.R));

                Vector3 vec = mEnemy._obj;
                if (mEnemy.Orient == Rigidbody.ORIENT.L) {
                    vec.x -= 144;
                }
                else {
                    vec.x += 144;
                }

                int dmgRet = mEnemy.BtlDmgEff_LocateID(DamageParam.eDamageID.ENM022_UG_0, vec);

                mEnemy.BtlEnm_PlaySE(SoundManager.eSELabel.SE_022_swingattack);

                // A damage placement result of exactly 1 counts as a hit; any other value clears
                // the flag.
                if (dmgRet == 1) {
                    mEnemy._is_attack_claw_hit = true;
                }
                else {
                    mEnemy._is_attack_claw_hit = false;
                }
            }

            private void effclaw_main() {

                if (mEnemy.BtlEnm_IsEffOff()) {
                    Kill();
                    return;
                }

                mEnemy.BtlAnm_Main(mEnemy.mClaw);

                if (mEnemy.BtlAnm_IsEnd(mEnemy.mClaw)) {
                    Kill();
                }
            }

            /// <summary>
            /// Unlike the bomb, the claw effect is redrawn at the monster's current position each
            /// frame.
            /// </summary>
            private void effclaw_draw() {

                mEnemy.BtlAnm_SetPos(mEnemy.mClaw, mEnemy._obj);
                mEnemy.BtlAnm_Draw(mEnemy.mClaw);
            }

            private void effclaw_term() {

                mEnemy.BtlAnm_Active(mEnemy.mClaw, false);
            }

        }

        /// <summary>
        /// One sprite per drill effect index; each Eff* fiber activates the sprite at its own
        /// index, so two fibers of one kind would share it.
        /// </summary>
        AnimSprite[] mDrill = new AnimSprite[ANM_ID_DRILL_MAX];                 //!< スプライト　モーションレイヤ
        /// <summary>
        /// Indexed by ANM_ID_DRILL_* values; EffRotate starts at index 3 and steps to index 4 once
        /// the descent ends.
        /// </summary>
        int[] Drill_S_anmTbl = new int[] {                                      //!< モーションレイヤに設定するアニメーションテーブル
                        (int)ENM022a_prefab.ENM022a_12eff_0,
                        (int)ENM022a_prefab.ENM022a_12eff_1,
                        (int)ENM022a_prefab.ENM022a_12eff_2,
                        (int)ENM022a_prefab.ENM022a_12eff_3,
                        (int)ENM022a_prefab.ENM022a_12eff_4,
                        (int)ENM022a_prefab.ENM022a_12_4,
        };

        /// <summary>
        /// Starts the effect fiber that matches the index, which is also the sprite slot it uses;
        /// E4 starts nothing here, because EffRotate switches to that animation itself.
        /// </summary>
        void BtlEnm022_EntryDrill(int anmId) {
            switch (anmId) {
            case ANM_ID_DRILL_ATTACK2_E0:
                new EffDrill(this, anmId);
                break;
            case ANM_ID_DRILL_ATTACK2_E1:
                new EffDrift(this, anmId);
                break;
            case ANM_ID_DRILL_ATTACK2_E2:
                new EffKick(this, anmId);
                break;
            case ANM_ID_DRILL_ATTACK2_E3:
                new EffRotate(this, anmId);
                break;
            case ANM_ID_DRILL_ATTACK2_E4:
                break;
            case ANM_ID_DRILL_ATTACK2_E5:
                new EffPebble(this, anmId);
                break;
            }
        }

        /// <summary>
        /// Hole-landing effect fixed at the spot where it was created, running until its animation
        /// ends.
        /// </summary>
        class EffDrill : Fiber {

            ENM022 mEnemy;

            int _anmId;
            Vector3 _pos;

            public EffDrill(ENM022 monster, int anmId) {

                MonsterManager.Instance.FiberManager.Attach(this);

                mEnemy = monster;

                drill_init(anmId);

                Next(0, drill_main);
                Next(2, drill_draw);
            }

            protected override void settle() {
                drill_term();
            }

            private void drill_init(int anmId) {

                _anmId = anmId;

                // Captured once, after phase 4 has moved the monster to the new hole.
                _pos = mEnemy._obj;
                _pos.y += 1;

                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], true);

                mEnemy.BtlAnm_SetAnm(mEnemy.mDrill[_anmId], (int)mEnemy.Drill_S_anmTbl[_anmId], 1, true);
            }

            private void drill_main() {

                if (mEnemy.BtlEnm_IsEffOff()) {
                    Kill();
                    return;
                }

                mEnemy.BtlAnm_Main(mEnemy.mDrill[_anmId]);

                if (mEnemy.BtlAnm_IsEnd(mEnemy.mDrill[_anmId])) {
                    Kill();
                }
            }

            private void drill_draw() {

                mEnemy.BtlAnm_SetPos(mEnemy.mDrill[_anmId], _pos);
                mEnemy.BtlAnm_Draw(mEnemy.mDrill[_anmId]);
            }

            private void drill_term() {
                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], false);
            }
        }

        /// <summary>
        /// Jump-trail effect that follows the monster; it also ends when BtlEnm_GetFlagReq reports
        /// a request, so an interrupted dive drops it.
        /// </summary>
        class EffDrift : Fiber {

            ENM022 mEnemy;

            int _anmId;

            public EffDrift(ENM022 monster, int anmId) {

                MonsterManager.Instance.FiberManager.Attach(this);

                mEnemy = monster;

                drift_init(anmId);

                Next(0, drift_main);
                Next(2, drift_draw);
            }

            protected override void settle() {
                drift_term();
            }

            private void drift_init(int anmId) {

                _anmId = anmId;

                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], true);

                mEnemy.BtlAnm_SetAnm(mEnemy.mDrill[_anmId], (int)mEnemy.Drill_S_anmTbl[_anmId], 1, true);
                mEnemy.BtlAnm_SetFlipH(mEnemy.mDrill[_anmId], (mEnemy.Orient == Rigidbody.ORIENT.R));
            }

            private void drift_main() {

                if (mEnemy.BtlEnm_IsEffOff() || mEnemy.BtlEnm_GetFlagReq()) {
                    Kill();
                    return;
                }

                mEnemy.BtlAnm_Main(mEnemy.mDrill[_anmId]);

                if (mEnemy.BtlAnm_IsEnd(mEnemy.mDrill[_anmId])) {
                    Kill();
                }
            }

            private void drift_draw() {

                Vector3 pos = mEnemy._obj;
                pos.y += 1;

                mEnemy.BtlAnm_SetPos(mEnemy.mDrill[_anmId], pos);
                mEnemy.BtlAnm_Draw(mEnemy.mDrill[_anmId]);
            }

            private void drift_term() {
                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], false);
            }

        }


        /// <summary>
        /// Jump-off effect left behind at the take-off point, facing as the monster faced.
        /// </summary>
        class EffKick : Fiber {
            ENM022 mEnemy;
            int _anmId;
            Vector3 _pos;

            public EffKick(ENM022 monster, int anmId) {

                MonsterManager.Instance.FiberManager.Attach(this);

                mEnemy = monster;

                kick_init(anmId);

                Next(0, kick_main);
                Next(2, kick_draw);
            }

            protected override void settle() {
                kick_term();
            }

            private void kick_init(int anmId) {
                _anmId = anmId;

                _pos = mEnemy._obj;
                _pos.y += 1;

                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], true);

                mEnemy.BtlAnm_SetAnm(mEnemy.mDrill[_anmId], (int)mEnemy.Drill_S_anmTbl[_anmId], 1, true);
                mEnemy.BtlAnm_SetFlipH(mEnemy.mDrill[_anmId], (mEnemy.Orient == Rigidbody.ORIENT.R));
            }

            private void kick_main() {

                if (mEnemy.BtlEnm_IsEffOff()) {
                    Kill();
                    return;
                }

                mEnemy.BtlAnm_Main(mEnemy.mDrill[_anmId]);

                if (mEnemy.BtlAnm_IsEnd(mEnemy.mDrill[_anmId])) {
                    Kill();
                }
            }

            private void kick_draw() {
                mEnemy.BtlAnm_SetPos(mEnemy.mDrill[_anmId], _pos);
                mEnemy.BtlAnm_Draw(mEnemy.mDrill[_anmId]);
            }

            private void kick_term() {
                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], false);
            }

        }

        /// <summary>
        /// Spinning-drill effect that follows the body through the dive, then switches to the next
        /// table entry for the grind and ends DRILL_DIG_CNT counts later.
        /// </summary>
        class EffRotate : Fiber {
            ENM022 mEnemy;

            int _anmId;
            int _anmId2;
            float _cnt;
            int _phase;

            public EffRotate(ENM022 monster, int anmId) {

                MonsterManager.Instance.FiberManager.Attach(this);

                mEnemy = monster;

                rotate_init(anmId);

                Next(0, rotate_main);
                Next(2, rotate_draw);
            }

            protected override void settle() {
                rotate_term();
            }

            private void rotate_init(int anmId) {

                _anmId = anmId;
                // _anmId2 starts equal to the sprite index; phase 1 raises it by one to pick the
                // grind animation while keeping the same sprite.
                _anmId2 = anmId;

                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], true);

                mEnemy.BtlAnm_SetAnm(mEnemy.mDrill[_anmId], (int)mEnemy.Drill_S_anmTbl[_anmId2], 0, true);
                mEnemy.BtlAnm_SetFlipH(mEnemy.mDrill[_anmId], (mEnemy.Orient == Rigidbody.ORIENT.R));
            }

            private void rotate_main() {

                if (mEnemy.BtlEnm_IsEffOff() || mEnemy.BtlEnm_GetFlagReq()) {
                    Kill();
                    return;
                }

                switch (_phase) {
                case 0:
                    // Waits for the same depth test that ends phase 2 of S_ProcAttackDrill, so the
                    // switch lines up with the body's grind.
                    if (mEnemy._obj_z <= DRILL_LOW) {
                        _phase++;
                    }
                    break;

                case 1:

                    if (_cnt == 0) {
                        // Not followed by a _cnt increment, so the switch occurs once, because
                        // _cnt moves off zero on the same frame.
                        _anmId2++;

                        mEnemy.BtlAnm_SetAnm(mEnemy.mDrill[_anmId], (int)mEnemy.Drill_S_anmTbl[_anmId2], 0);
                    }

                    if (_cnt > (int)DRILL_DIG_CNT) {
                        Kill();
                    }
                    else {
                        _cnt += mEnemy.GetDeltaTime;
                    }

                    break;

                }

                mEnemy.BtlAnm_Main(mEnemy.mDrill[_anmId]);
            }

            private void rotate_draw() {

                Vector3 offset = Vector3.zero;

                // Applies the body's offset for the current animation so the drill stays aligned
                // with the body sprite.
                if (mEnemy._anmId == ANM_ID_ATTACK2_1) {
                    offset = mEnemy.BtlAnm_GetOffset(mEnemy.ENM022a_12_1_Offset);
                }
                else if (mEnemy._anmId == ANM_ID_ATTACK2_3) {
                    offset = mEnemy.BtlAnm_GetOffset(mEnemy.ENM022a_12_3_Offset);
                }

                // Drawn at a priority 0.01 below the monster's own.
                mEnemy.BtlAnm_SetPos(mEnemy.mDrill[_anmId], mEnemy._obj + offset, mEnemy.BattleMonster.Priority - 0.01f);
                mEnemy.BtlAnm_Draw(mEnemy.mDrill[_anmId]);
            }

            private void rotate_term() {
                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], false);
            }
        }

        /// <summary>
        /// Debris effect at the spot where the new hole will be dug, lasting as long as the grind
        /// phase.
        /// </summary>
        class EffPebble : Fiber {

            ENM022 mEnemy;
            int _anmId;
            Vector3 _pos;
            float _cnt;

            public EffPebble(ENM022 monster, int anmId) {

                MonsterManager.Instance.FiberManager.Attach(this);

                mEnemy = monster;

                pebble_init(anmId);

                Next(0, pebble_main);
                Next(2, pebble_draw);
            }

            protected override void settle() {
                pebble_term();
            }

            private void pebble_init(int anmId) {
                _anmId = anmId;

                // Mirrors the 90-unit offset S_ProcAttackDrill phase 3 uses for
                // BtlEnm022_HoleEntry, at ground level z 0.
                _pos = mEnemy._obj;
                if (mEnemy.Orient == Rigidbody.ORIENT.L) {
                    _pos.x -= DRILL_HOLE_OFFSET;
                }
                else {
                    _pos.x += DRILL_HOLE_OFFSET;
                }
                _pos.y += 1;
                _pos.z = 0;

                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], true);

                mEnemy.BtlAnm_SetAnm(mEnemy.mDrill[_anmId], (int)mEnemy.Drill_S_anmTbl[_anmId], 0, true);
                mEnemy.BtlAnm_SetFlipH(mEnemy.mDrill[_anmId], (mEnemy.Orient == Rigidbody.ORIENT.R));
            }

            private void pebble_main() {

                if (mEnemy.BtlEnm_IsEffOff()) {
                    Kill();
                    return;
                }

                mEnemy.BtlAnm_Main(mEnemy.mDrill[_anmId]);

                // It ends after DRILL_DIG_CNT counts whether or not the animation has finished.
                if (_cnt > DRILL_DIG_CNT) {
                    Kill();
                }
                else {
                    _cnt += mEnemy.GetDeltaTime;
                }
            }

            private void pebble_draw() {

                mEnemy.BtlAnm_SetPos(mEnemy.mDrill[_anmId], _pos);
                mEnemy.BtlAnm_Draw(mEnemy.mDrill[_anmId]);
            }

            private void pebble_term() {
                mEnemy.BtlAnm_Active(mEnemy.mDrill[_anmId], false);
            }
        }

        /// <summary>
        /// Creates one Hole fiber for each fixed position, offset by the field centre.
        /// </summary>
        void BtlEnm022_HoleInit() {
            int i;

            // Holes that already exist are kept, and no second set of fixed holes is created.
            if (_S_holeId > 0) {
                return;
            }

            for (i = 0; i < (HOLE_MAX / 4); i++) {
                Vector3 pos = _HOLE_POS[i];
                pos.x += BtlFld_GetCenterX();
                // The y centre is taken at the hole's shifted x: with a centre x of 640, the first
                // hole has x = -240+640 = 400 and its y offset comes from BtlFld_GetCenterY(400).
                pos.y += BtlFld_GetCenterY(pos.x);
                new Hole(this, pos);
            }
        }

        /// <summary>
        /// True once all 16 slots are in use; both the drill attack and BtlEnm022_HoleEntry refuse
        /// to add holes then.
        /// </summary>
        bool BtlEnm022_HoleIsMax() {
            return _S_holeId >= HOLE_MAX;
        }

        void BtlEnm022_HoleEntry(Vector3 pos) {

            if (BtlEnm022_HoleIsMax()) {
                return;
            }

            new Hole(this, pos);
        }

        /// <summary>
        /// Carries the hole index into the callback, whose signature takes only a count and an
        /// obstacle.
        /// </summary>
        int _IsObsOnHole_idx;

        bool S_IsObsOnHole_Callback(int cnt, BattleObs obs) {
            Vector3 pos = (Vector3)obs.ScreenPosition;

            pos -= this._S_holes[this._IsObsOnHole_idx].pos;

            // Horizontally, the obstacle must be within its thickness plus 36; vertically, half
            // that. With Thick 20 that is |dx| < 56 and |dy| < 28.
            return Mathf.Abs(pos.x) < obs.Thick + HOLE_SIZE &&
                     Mathf.Abs(pos.y) < (obs.Thick + HOLE_SIZE) / 2;
        }

        /// <summary>
        /// True when the obstacle scan reports at least one obstacle matching the callback for this
        /// hole.
        /// </summary>
        bool S_IsObsOnHole(int idx) {
            this._IsObsOnHole_idx = idx;
            return BtlObs_CallBackObsByType((ObstacleData.eObstacleType)(-1), S_IsObsOnHole_Callback) > 0;
        }

        /// <summary>
        /// A slot qualifies only if it is unclaimed and no obstacle covers it.
        /// </summary>
        bool S_IsAllocatable(int idx) {
            return !_S_holes[idx].isAlloc && !S_IsObsOnHole(idx);
        }

        /// <summary>
        /// Takes the lowest qualifying index among all HOLE_MAX slots and marks it claimed.
        /// </summary>
        int BtlEnm022_HoleAlloc() {
            int i;

            for (i = 0; i < HOLE_MAX; i++) {
                if (S_IsAllocatable(i)) {
                    _S_holes[i].isAlloc = true;
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Value type: slot fields are changed through the array element itself, and copies such as
        /// _hole do not see later changes.
        /// </summary>
        struct BtlEnm022_Hole {
            public Vector3 pos;
            public bool isAlloc;
        }

        /// <summary>
        /// Claims the qualifying slot with the smallest BtlMath_LengthP2_2D from the monster in x
        /// and y; the strict comparison keeps the earlier index on ties.
        /// </summary>
        int BtlEnm022_HoleAllocNear() {
            float length;
            int i;
            int idx = -1;
            float len = int.MaxValue;

            for (i = 0; i < HOLE_MAX; i++) {
                if (S_IsAllocatable(i)) {
                    length = BtlMath_LengthP2_2D((Vector2)_obj, (Vector2)_S_holes[i].pos);
                    if (length < len) {
                        idx = i;
                        len = length;
                    }
                }
            }

            if (idx >= 0) {
                _S_holes[idx].isAlloc = true;
                return idx;
            }

            return -1;
        }

        int BtlEnm022_HoleAllocRandom() {
            // Picks at random among the slots in [0, _S_holeId) that are free and not covered by
            // an obstacle, marks the pick as allocated, and returns -1 when none qualifies.
            int[] cand = new int[HOLE_MAX];
            int num = 0;

            // Only slots below _S_holeId are scanned, since those are the ones filled by live Hole
            // fibers.
            for (int i = 0; i < _S_holeId; i++) {
                if (S_IsAllocatable(i)) {
                    cand[num++] = i;
                }
            }

            if (num == 0) {
                return -1;
            }

            int idx = cand[Randi(num)];
            _S_holes[idx].isAlloc = true;
            return idx;
        }

        void BtlEnm022_HoleFree(int index) {
            _S_holes[index].isAlloc = false;
        }

        /// <summary>
        /// Compares the full 3D distance to the hole with MOVE_SPEED, so the test succeeds within
        /// one walking step.
        /// </summary>
        bool BtlEnm022_IsAroundHole(int index) {
            if ((_S_holes[index].pos - _obj).magnitude <= MOVE_SPEED) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Owns one hole's sprite and slot: creation fills the next slot and raises _S_holeId,
        /// settle releases the sprite and lowers it again.
        /// </summary>
        class Hole : Fiber {

            ENM022 mEnemy;

            AnimSprite _anm;
            int _holeId;

            public Hole(ENM022 monster, Vector3 pos) {

                MonsterManager.Instance.FiberManager.Attach(this);

                mEnemy = monster;

                hole_init(pos);

                Next(0, hole_main);
                Next(2, hole_draw);
            }

            protected override void settle() {
                hole_term();
            }

            private void hole_init(Vector3 pos) {

                mEnemy.BtlAnm_Entry(ref _anm, mEnemy.ENM022_PrefabName[0], 2);

                // Slots are taken in creation order from _S_holeId; settle decrements the count
                // without clearing the slot's data.
                _holeId = mEnemy._S_holeId++;

                mEnemy._S_holes[_holeId].pos = pos;
                mEnemy._S_holes[_holeId].pos.z = 0;
            }

            private void hole_main() {

                // All holes end together when the monster's _hole_leave is set.
                if (mEnemy._hole_leave) {
                    Kill();
                    return;
                }

                mEnemy.BtlAnm_Main(_anm);
            }

            private void hole_draw() {

                if (mEnemy.BtlEnm_IsEffOff()) {
                    mEnemy.BtlAnm_Hide(_anm);
                    return;
                }

                // Drawn at the slot's position with fixed priority 98, and hidden whenever
                // BtlEnm_IsEffOff is true.
                mEnemy.BtlAnm_SetPos(_anm, mEnemy._S_holes[_holeId].pos, 98.0f);
                mEnemy.BtlAnm_Draw(_anm);
            }

            private void hole_term() {
                mEnemy.BtlAnm_Leave(ref _anm);
                mEnemy._S_holeId--;
            }

        }
    }
}
