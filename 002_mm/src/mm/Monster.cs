/*
 * Holds the shared state, flag constants and data tables of an abstract partial monster class,
 * plus its constructors and the helpers that start and check sprite animations. The parameterised
 * constructor fetches the monster's parameter record from MonsterManager.Instance.Param and stores
 * the spawn x and y in mPosition. Every BtlAnm_SetAnm overload passes a name or numeric id to
 * PlayAnimation on either the monster's own mSprite or a given AnimSprite, and does nothing when
 * that sprite is null. BtlAnm_IsEnd asks the same sprite whether it is still animating. Most of
 * the fields, flags and tables declared here are not read by the methods shown.
 */
namespace mm
{
    using System;
    using UnityEngine;

    public abstract partial class Monster : Rigidbody
    {
        public const int BTLANM_EOA_LOOP = 0;
        public const int BTLANM_EOA_END = 1;
        public const int BTLANM_FLG_LOOP = 0;
        public const int BTLANM_FLG_END = 1;
        public const int BTLANM_EFF_NULL = 0;
        public const int BTLANM_EFF_WHITE = 1;
        public const int BTLANM_EFF_BLINK = 2;
        /// <summary>
        /// BTLANM_MODE_TABLE is 0, the value BtlAnm_SetAnm(int, int) tests _BtlAnm_Mode against to
        /// choose a table lookup; any other mode value, not just BTLANM_MODE_INDEX, makes that
        /// overload treat the id as a sprite animation index.
        /// </summary>
        public const int BTLANM_MODE_TABLE = 0;
        public const int BTLANM_MODE_INDEX = 1;
        /// <summary>
        /// Public but marked NonSerialized, so serialization skips it and its value is not stored
        /// with the object.
        /// </summary>
        [NonSerialized]
        public BTLENM_AURA _btlEnmAura;
        /// <summary>
        /// Names used by BtlAnm_SetAnm(int, int) in table mode; the id indexes it directly, so ids
        /// must lie in 0 to Length - 1 or the lookup throws IndexOutOfRangeException.
        /// </summary>
        private string[] _BtlAnm_Table;
        /// <summary>
        /// Last animation name requested through a string overload or resolved from _BtlAnm_Table;
        /// it is written before the sprite null check, so it changes even when nothing plays.
        /// </summary>
        private string _BtlAnm_Name;
        /// <summary>
        /// Compared only against 0 (BTLANM_MODE_TABLE) in BtlAnm_SetAnm(int, int); any nonzero
        /// value selects the index path.
        /// </summary>
        private int _BtlAnm_Mode;
        private int _BtlAnm_cnt;
        private int _BtlAnm_eff;
        private float _BtlAnm_cntEff;
        public const int WorldScale = 3;
        public const int EASYFADE_MODE_UNIFORM = 0;
        public const int EASYFADE_MODE_SMOOTH = 1;
        public const int EASYFADE_MODE_INSTANT = 2;
        private int _EasyFade_bright;
        public const int BTLSDW_SIZ_NANO = 0;
        public const int BTLSDW_SIZ_MICRO = 1;
        public const int BTLSDW_SIZ_SMALL = 2;
        public const int BTLSDW_SIZ_MIDDLE = 3;
        public const int BTLSDW_SIZ_LARGE = 4;
        public const int BTLSDW_SIZ_HUGE = 5;
        /// <summary>
        /// Three result codes, 0 to 2; BTLDMG_RET_NULL is 0, so a default int reads as that result.
        /// </summary>
        public const int BTLDMG_RET_NULL = 0;
        public const int BTLDMG_RET_HIT = 1;
        public const int BTLDMG_RET_GUARD = 2;
        [NonSerialized]
        private DamageParam.eDamageID _BtlDmg_throw_id = DamageParam.eDamageID.PHYSICS_S;
        [NonSerialized]
        private BattleObject.AttackParam _BtlDmg_throw_atk;
        /// <summary>
        /// Single-bit flags meant to be OR'ed together into _BtlEnm_flag; for example DIE | DEAD
        /// gives 0x20 | 0x40 = 0x60. There is a gap between 0x80 and 0x1000.
        /// </summary>
        public const uint BTLENM_FLAG_DISPOFF = 1;
        public const uint BTLENM_FLAG_LIST = 2;
        public const uint BTLENM_FLAG_DETACHOFF = 4;
        public const uint BTLENM_FLAG_CLIP_OFF = 8;
        public const uint BTLENM_FLAG_SIDEMOVE = 0x10;
        public const uint BTLENM_FLAG_DIE = 0x20;
        public const uint BTLENM_FLAG_DEAD = 0x40;
        public const uint BTLENM_FLAG_MOVE_SCR = 0x80;
        public const uint BTLENM_FLAG_DEADEFFOFF = 0x1000;
        /// <summary>
        /// Bit set built from the BTLENM_FLAG_* constants above.
        /// </summary>
        private uint _BtlEnm_flag;
        private int _BtlEnm_phase;
        private int _BtlEnm_limit;
        private float _BtlEnm_cnt;
        private float _BtlEnm_ZOffset;
        public const float BTLENM_GVA = 0.75f;
        public const float BTLENM_MA = 0.3f;
        private const int _HEIGHT = 0xc0;
        /// <summary>
        /// Label built by casting -1 to SoundManager.eSELabel; _enmSndTbl uses it in place of a
        /// real label wherever an entry has no sound in that position.
        /// </summary>
        public const SoundManager.eSELabel SoundManager_eSELabel_NULL = (SoundManager.eSELabel)(-1);
        private const float SIDE = 240f;
        private const float SIDE_PLY = 384f;
        [NonSerialized]
        private bool _appear_ignore;
        private bool _exp1_isFirst;
        /// <summary>
        /// Each entry takes three labels, which by their names are the appear, damage and dying
        /// sounds, in that order. Entries are reached by position, and many consecutive entries
        /// repeat the same labels. As an instance field initializer, it builds a new array for
        /// every Monster created.
        /// </summary>
        [NonSerialized]
        private BTLENM_SND[] _enmSndTbl = new BTLENM_SND[] { new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager.eSELabel.SE_otama_rollingdamage, SoundManager.eSELabel.SE_otama_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_frog_appear, SoundManager.eSELabel.SE_frog_voc_damage, SoundManager.eSELabel.SE_frog_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_wolf_appear, SoundManager.eSELabel.SE_wolf_voc_damage, SoundManager.eSELabel.SE_wolf_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_bear_appear, SoundManager.eSELabel.SE_bear_voc_damage, SoundManager.eSELabel.SE_bear_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_sbat_appear02, SoundManager.eSELabel.SE_sbat_voc_damage, SoundManager.eSELabel.SE_sbat_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_006_appear, SoundManager.eSELabel.SE_006_voc_damage, SoundManager.eSELabel.SE_006_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_010_appear, SoundManager.eSELabel.SE_010_voc_damage, SoundManager.eSELabel.SE_010_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_011_appear, SoundManager.eSELabel.SE_011_voc_damage, SoundManager.eSELabel.SE_011_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_012_appear, SoundManager.eSELabel.SE_012_voc_damage, SoundManager.eSELabel.SE_012_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_013_appear, SoundManager.eSELabel.SE_013_voc_damage, SoundManager.eSELabel.SE_013_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_014_appear, SoundManager.eSELabel.SE_014_voc_damage, SoundManager.eSELabel.SE_014_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_015_appear, SoundManager.eSELabel.SE_015_voc_damage, SoundManager.eSELabel.SE_015_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_019_appear, SoundManager.eSELabel.SE_019_voc_damage, SoundManager.eSELabel.SE_019_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_021_appear, SoundManager.eSELabel.SE_021_voc_damage, SoundManager.eSELabel.SE_021_voc_dying), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager.eSELabel.SE_022_voc_damage, SoundManager.eSELabel.SE_022_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_023_appear, SoundManager.eSELabel.SE_023_voc_damage, SoundManager.eSELabel.SE_023_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_024_appear, SoundManager.eSELabel.SE_024_voc_damage, SoundManager.eSELabel.SE_024_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_026_appear, SoundManager.eSELabel.SE_026_voc_damage, SoundManager.eSELabel.SE_026_voc_dying), new BTLENM_SND(SoundManager.eSELabel.SE_B000_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_044_appear, SoundManager.eSELabel.SE_044_voc_damage, SoundManager.eSELabel.SE_044_voc_dying), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager.eSELabel.SE_sbat_voc_damage, SoundManager.eSELabel.SE_sbat_voc_dying), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager.eSELabel.SE_lbat_voc_damage, SoundManager.eSELabel.SE_lbat_voc_dying), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B008_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B008_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B008_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B008_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B008_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B008_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B008_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B008_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B005_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B005_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B006_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B007_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B006_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL, SoundManager.eSELabel.SE_B004_voc_dying), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B003_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B009_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B001_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B001_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B002_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_B002_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager.eSELabel.SE_girl_appear, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL), new BTLENM_SND(SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL, SoundManager_eSELabel_NULL) };
        private int _BtlEnmHuman_phase;
        private int _BtlEnmHuman_limit;
        private float _BtlEnmHuman_cnt;
        /// <summary>
        /// Starts at zero so any vector arithmetic done before the first assignment has a defined
        /// value.
        /// </summary>
        private Vector3 _BtlEnmHuman_v = Vector3.zero;
        private int _g_trcNum;
        /// <summary>
        /// This counter and the two below are protected so subclasses can read and write them, and
        /// they are left out of serialization.
        /// </summary>
        [NonSerialized]
        protected int _BtlEnmShot_Focus_hit;
        [NonSerialized]
        protected int _BtlEnmShot_Blossom_hit;
        [NonSerialized]
        protected int _BtlEnmShot_Generator_count;
        private int _BtlMgr_seq;
        /// <summary>
        /// mState, mNextState and mOldState hold state names; the State* string constants below
        /// supply them.
        /// </summary>
        protected string mState;
        protected string mNextState;
        protected string mOldState;
        /// <summary>
        /// Static, so it is read from Environment.TickCount only once, when the class is first
        /// initialised, and is then shared by every instance.
        /// </summary>
        protected static int seed = Environment.TickCount;
        /// <summary>
        /// Each construction post-increments the shared seed, so monsters created in quick
        /// succession still get different seeds; for example, if the seed starts at 1000, the first
        /// monster uses 1000 and the second 1001. This initializer runs before either constructor
        /// body.
        /// </summary>
        protected System.Random mRand = new System.Random(seed++);
        protected BattleMonster mBattleMonster;
        protected Vector3 mPosition = Vector3.zero;
        protected AnimSprite mSprite;
        protected float mFlashTime;
        protected int mFlashCount;
        protected Material mMaterial;
        protected Shader mDefaultShader;
        protected Material mSynchroMaterial;
        protected BattleObject.eRequestType mLastRequest;
        protected int mParamID;
        /// <summary>
        /// Filled by the parameterised constructor from MonsterManager.Instance.Param; stays null
        /// after the parameterless constructor.
        /// </summary>
        protected Params.Param mParam;
        protected float mZOffset;
        protected int mMonsterVersion;
        public AnimSprite mNoise;
        public Material mNoiseMaterial;
        protected uint mFlag;
        private float mTime;
        private Vector3 mScale;
        private int mCount;
        private Fiber mDeadEffectTask;
        private BossDeadEffect mBossDeadEffect;
        /// <summary>
        /// Manager flags grouped by prefix (ACTIVE, DISABLE, FORBID, NODISP and so on), each a
        /// single bit except the composites further down; 0x80000000 uses the top bit, which is why
        /// the type is uint.
        /// </summary>
        public const uint BTLMGR_FLG_ACTIVE_SANDSTORM = 1;
        public const uint BTLMGR_FLG_ACTIVE_CUTIN = 2;
        public const uint BTLMGR_FLG_ACTIVE_MULTIPLE = 4;
        public const uint BTLMGR_FLG_ACTIVE_LVUP = 8;
        public const uint BTLMGR_FLG_ACTIVE_AUTO = 0x10;
        public const uint BTLMGR_FLG_ACTIVE_GAMEOVER = 0x20;
        public const uint BTLMGR_FLG_ACTIVE_TIMESTOP = 0x40;
        public const uint BTLMGR_FLG_ACTIVE_AURA = 0x80;
        public const uint BTLMGR_FLG_ACTIVE_HITSTOP = 0x100;
        public const uint BTLMGR_FLG_DISABLE_FIELD = 0x1000;
        public const uint BTLMGR_FLG_DISABLE_SANDSTORM = 0x2000;
        public const uint BTLMGR_FLG_DISABLE_CARD = 0x4000;
        public const uint BTLMGR_FLG_DISABLE_REINFORCE = 0x8000;
        public const uint BTLMGR_FLG_FORBID_PAUSE = 0x10000;
        public const uint BTLMGR_FLG_FORBID_CUTIN = 0x20000;
        public const uint BTLMGR_FLG_FORBID_ESCAPE = 0x40000;
        public const uint BTLMGR_FLG_FORBID_LEVELUP = 0x80000;
        public const uint BTLMGR_FLG_NODISP_READY = 0x100000;
        public const uint BTLMGR_FLG_NODISP_WIN = 0x200000;
        public const uint BTLMGR_FLG_FAST_READY = 0x400000;
        public const uint BTLMGR_FLG_DIRECT_WIN = 0x20000000;
        public const uint BTLMGR_FLG_ONESIDE_BATTLE = 0x40000000;
        public const uint BTLMGR_FLG_CHAIN_BATTLE = 0x80000000;
        /// <summary>
        /// Same value as BTLMGR_FLG_DISABLE_FIELD (0x1000), so testing either name checks the same
        /// bit.
        /// </summary>
        public const uint BTLMGR_FLG_FIELD_OFF = 0x1000;
        /// <summary>
        /// Composite mask: 6 = ACTIVE_CUTIN (2) | ACTIVE_MULTIPLE (4), so an AND with it is nonzero
        /// when either bit is set.
        /// </summary>
        public const uint BTLMGR_FLG_ACTIVE_SPECIAL = 6;
        /// <summary>
        /// Composite mask: 0x30000 = FORBID_PAUSE (0x10000) | FORBID_CUTIN (0x20000).
        /// </summary>
        public const uint BTLMGR_FLG_EXIT_BATTLE = 0x30000;
        public const float BTLOBJ_BORDER_AIR = 192f;
        public const float BTLOBJ_GRV_MAX = 15f;
        /// <summary>
        /// Object flags, each a single bit and combinable with OR; the highest, SHADOW_OFF at
        /// 0x80000000, needs the unsigned type.
        /// </summary>
        public const uint BTLOBJ_FLG_TOUCH = 1;
        public const uint BTLOBJ_FLG_DAMAGE = 2;
        public const uint BTLOBJ_FLG_DEAD = 4;
        public const uint BTLOBJ_FLG_GUARD = 8;
        public const uint BTLOBJ_FLG_IGNORE = 0x10;
        public const uint BTLOBJ_FLG_TARGET_OFF = 0x20;
        public const uint BTLOBJ_FLG_DODGE = 0x40;
        public const uint BTLOBJ_FLG_CATCH = 0x200;
        public const uint BTLOBJ_FLG_RELEASE = 0x400;
        public const uint BTLOBJ_FLG_DMG_FLASH = 0x1000;
        public const uint BTLOBJ_FLG_DMG_FATAL = 0x2000;
        public const uint BTLOBJ_FLG_DMG_BLOW = 0x4000;
        public const uint BTLOBJ_FLG_ATK_THROW = 0x8000;
        public const uint BTLOBJ_FLG_ATK_FAIL = 0x10000;
        public const uint BTLOBJ_FLG_SURE_BLOW = 0x20000;
        public const uint BTLOBJ_FLG_WAIT_DOLL = 0x40000;
        public const uint BTLOBJ_FLG_NEKUIGNORE = 0x80000;
        public const uint BTLOBJ_FLG_PARTNERIGNORE = 0x100000;
        public const uint BTLOBJ_FLG_GAUGE_BS = 0x8000000;
        public const uint BTLOBJ_FLG_CLIP_OFF = 0x10000000;
        public const uint BTLOBJ_FLG_HITEFF_OFF = 0x20000000;
        public const uint BTLOBJ_FLG_HITBACK_OFF = 0x40000000;
        public const uint BTLOBJ_FLG_SHADOW_OFF = 0x80000000;
        /// <summary>
        /// Composite mask: 0x4002 = DMG_BLOW (0x4000) | DAMAGE (2), so both bits are set or tested
        /// together.
        /// </summary>
        public const uint BTLOBJ_FLG_CTRL_BLOW = 0x4002;
        /// <summary>
        /// State names stored in mState, mNextState and mOldState, so states are compared as
        /// strings and a spelling change here alters every comparison that uses these constants.
        /// </summary>
        protected const string StateNone = "";
        protected const string StateAppear = "Appear";
        protected const string StateIdle = "Idle";
        protected const string StateMove = "Move";
        protected const string StateHide = "Hide";
        protected const string StateDamage = "Damage";
        protected const string StateBlow = "Blow";
        protected const string StateDodge = "Dodge";
        protected const string StateCatch = "Catch";
        protected const string StateThrow = "Throw";
        protected const string StateGuard = "Guard";
        protected const string StateDead = "Dead";
        protected const string StateSpecial = "Special";
        /// <summary>
        /// BTLOBS_ID_MAX_STD and BTLOBS_ID_BS00 share the value Obstacle24, while BTLOBS_ID_MAX is
        /// None.
        /// </summary>
        protected const ObstacleData.eObstacleType BTLOBS_ID_MAX_STD = ObstacleData.eObstacleType.Obstacle24;
        protected const ObstacleData.eObstacleType BTLOBS_ID_BS00 = ObstacleData.eObstacleType.Obstacle24;
        protected const ObstacleData.eObstacleType BTLOBS_ID_MAX = ObstacleData.eObstacleType.None;
        /// <summary>
        /// Eight obstacle types, Obstacle10 to Obstacle17, followed by None, the same value as
        /// BTLOBS_ID_MAX, which closes the list.
        /// </summary>
        protected ObstacleData.eObstacleType[] BTLOBS_ID_BOMB = new ObstacleData.eObstacleType[] { ObstacleData.eObstacleType.Obstacle10, ObstacleData.eObstacleType.Obstacle11, ObstacleData.eObstacleType.Obstacle12, ObstacleData.eObstacleType.Obstacle13, ObstacleData.eObstacleType.Obstacle14, ObstacleData.eObstacleType.Obstacle15, ObstacleData.eObstacleType.Obstacle16, ObstacleData.eObstacleType.Obstacle17, ObstacleData.eObstacleType.None };
        /// <summary>
        /// Status bits 0x8000 and 0x4000 sit apart from the end flags below, which use bits 1 to
        /// 0x40, so both kinds can share one int without colliding.
        /// </summary>
        protected const int BTLENMSHOT_STATUS_USEFLASH = 0x8000;
        protected const int BTLENMSHOT_STATUS_USETRACE = 0x4000;
        protected const int BTLENMSHOT_ENDFLG_FLDOUT = 1;
        protected const int BTLENMSHOT_ENDFLG_ANM = 2;
        protected const int BTLENMSHOT_ENDFLG_HIT = 4;
        protected const int BTLENMSHOT_ENDFLG_ENMHIT = 8;
        protected const int BTLENMSHOT_ENDFLG_ENMDEAD = 0x10;
        protected const int BTLENMSHOT_ENDFLG_DISPOUT = 0x20;
        protected const int BTLENMSHOT_ENDFLG_CNT = 0x40;
        /// <summary>
        /// Effect types 0 and 1, with BTLENMSHOT_EFFTYPE_NUM = 2 as their count, suitable for
        /// sizing a per-type array.
        /// </summary>
        protected const int BTLENMSHOT_EFFTYPE_FLASH = 0;
        protected const int BTLENMSHOT_EFFTYPE_TRACE = 1;
        protected const int BTLENMSHOT_EFFTYPE_NUM = 2;
        protected const int BTLENMSHOT_TRACEFRQ = 4;
        protected const int BTLENMSHOT_TRACERND = 6;
        /// <summary>
        /// 0x30 is 48.
        /// </summary>
        protected const int BTLENMSHOT_TRACEMAX = 0x30;
        private const int ENMSHOTSINGLE_ISHIT2D = 1;
        private const int ENMSHOTSINGLE_ISROT = 2;
        /// <summary>
        /// Two patterns, 0 and 1, with BTLENMSHOT_MGPTN_NUM = 2 as their count.
        /// </summary>
        protected const int BTLENMSHOT_MGPTN_ALWAYS = 0;
        protected const int BTLENMSHOT_MGPTN_POSREC = 1;
        protected const int BTLENMSHOT_MGPTN_NUM = 2;
        /// <summary>
        /// Each entry pairs a prefab path under Prefabs/Enemy or Prefabs/Boss with an int and two
        /// floats; several paths repeat with identical values. As an instance initializer, it is
        /// rebuilt for every Monster created.
        /// </summary>
        protected DeadExp1Data[] S_DeadExp1Data = new DeadExp1Data[] { new DeadExp1Data("Prefabs/Enemy/ENM003a", 0, 30f, 0f), new DeadExp1Data("Prefabs/Enemy/ENM012b", 0x12, 0f, -25f), new DeadExp1Data("Prefabs/Enemy/ENM012b", 0x12, 0f, -25f), new DeadExp1Data("Prefabs/Enemy/ENM013e", 0, 25f, -34f), new DeadExp1Data("Prefabs/Enemy/ENM014c", 0, -60f, 0f), new DeadExp1Data("Prefabs/Enemy/ENM015b", 0, 0f, 30f), new DeadExp1Data("Prefabs/Enemy/ENM023b", 0, 20f, -53f), new DeadExp1Data("Prefabs/Boss/Boss00_a", 1, -23f, 0f), new DeadExp1Data("Prefabs/Boss/Boss00a_c", 0x18, 0f, 0f), new DeadExp1Data("Prefabs/Enemy/ENM011b", 0, 60f, 0f), new DeadExp1Data("Prefabs/Boss/Boss02", 0, 33f, 15f), new DeadExp1Data("Prefabs/Boss/Boss02", 0, 33f, 15f), new DeadExp1Data("Prefabs/Boss/Boss02", 0, 33f, 15f), new DeadExp1Data("Prefabs/Boss/Boss02", 0, 33f, 15f), new DeadExp1Data("Prefabs/Boss/Boss02", 0, 33f, 15f), new DeadExp1Data("Prefabs/Boss/Boss02a", 0, 0f, 0f), new DeadExp1Data("Prefabs/Boss/Boss13", 0, 0f, 27f), new DeadExp1Data("Prefabs/Boss/Boss13", 0, 0f, 27f), new DeadExp1Data("Prefabs/Boss/Boss14", 0, 5f, 25f), new DeadExp1Data("Prefabs/Boss/Boss14", 0, 5f, 25f), new DeadExp1Data("Prefabs/Boss/Boss03_a", 0, 13f, 40f), new DeadExp1Data("Prefabs/Boss/Boss03_a", 0, 13f, 40f), new DeadExp1Data("Prefabs/Boss/Boss03a_a", 0, 0f, 0f), new DeadExp1Data("Prefabs/Boss/Boss04_mc", 13, 0f, 0f), new DeadExp1Data("Prefabs/Boss/Boss05u_a", 0, 0f, 0f), new DeadExp1Data("Prefabs/Boss/Boss06u_c", 0, 0f, 0f), new DeadExp1Data("Prefabs/Boss/Boss10", 0, 10f, 17f), new DeadExp1Data("Prefabs/Boss/Boss10", 0, 10f, 17f), new DeadExp1Data("Prefabs/Boss/Boss10", 0, 10f, 17f), new DeadExp1Data("Prefabs/Boss/Boss10", 0, 10f, 17f), new DeadExp1Data("Prefabs/Boss/Boss10", 0, 10f, 17f), new DeadExp1Data("Prefabs/Boss/Boss10", 0, 10f, 17f), new DeadExp1Data("Prefabs/Boss/Boss11", 0, 7f, 12f), new DeadExp1Data("Prefabs/Boss/Boss15", 0, 12f, 23f), new DeadExp1Data("Prefabs/Boss/Boss15", 0, 12f, 23f), new DeadExp1Data("Prefabs/Boss/Boss15b", 0, 12f, 23f), new DeadExp1Data("Prefabs/Boss/Boss16", 0, 13f, 23f), new DeadExp1Data("Prefabs/Boss/Boss16", 0, 13f, 23f), new DeadExp1Data("Prefabs/Boss/Boss16b", 0, 13f, 23f), new DeadExp1Data("Prefabs/Enemy/ENM006", 0, 35f, -40f), new DeadExp1Data("Prefabs/Enemy/ENM010c", 0, 44f, -100f) };
        /// <summary>
        /// Four direction values spaced 0x4000 apart: LEFT 0, UP 0x4000, RIGHT 0x8000, DOWN 0xc000.
        /// </summary>
        private const int ROOTLASERDIR_LEFT = 0;
        private const int ROOTLASERDIR_RIGHT = 0x8000;
        private const int ROOTLASERDIR_UP = 0x4000;
        private const int ROOTLASERDIR_DOWN = 0xc000;
        /// <summary>
        /// Initial-direction choices 0 to 2, with NULL as 0, so an unset int reads as
        /// ROOTLASER_INITDIR_NULL.
        /// </summary>
        private const int ROOTLASER_INITDIR_NULL = 0;
        private const int ROOTLASER_INITDIR_UP = 1;
        private const int ROOTLASER_INITDIR_DOWN = 2;
        private const int ROOTLASER_MOVE_UD = 0;
        private const int ROOTLASER_MOVE_LR = 1;
        /// <summary>
        /// Sequence numbers 0 to 7; BTLMGR_SEQ_INIT is 0, the default value of an int field such as
        /// _BtlMgr_seq.
        /// </summary>
        public const int BTLMGR_SEQ_INIT = 0;
        public const int BTLMGR_SEQ_APPEAR = 1;
        public const int BTLMGR_SEQ_BATTLE = 2;
        public const int BTLMGR_SEQ_WIN = 3;
        public const int BTLMGR_SEQ_LOSE = 4;
        public const int BTLMGR_SEQ_ESCAPE = 5;
        public const int BTLMGR_SEQ_SUSPEND = 6;
        public const int BTLMGR_SEQ_EXIT = 7;

        /// <summary>
        /// Leaves mParamID at 0, mParam null and mPosition at zero. The field initializers still
        /// run, so mRand, the sound table and the other initialised fields are set up.
        /// </summary>
        public Monster()
        {
        }

        /// <summary>
        /// Looks up the parameter record by paramId through MonsterManager.Instance, so the manager
        /// must already exist and hold that id. Only x and y of mPosition are set, so z stays 0.
        /// </summary>
        public Monster(int paramId, float x, float y)
        {
            this.mParamID = paramId;
            this.mParam = MonsterManager.Instance.Param[this.mParamID];
            this.mPosition.x = x;
            this.mPosition.y = y;
        }

        /// <summary>
        /// Checks the monster's own mSprite by passing it to the overload below.
        /// </summary>
        public bool BtlAnm_IsEnd()
        {
            return this.BtlAnm_IsEnd(this.mSprite);
        }

        /// <summary>
        /// A null sprite counts as finished, so a caller waiting for the end of an animation moves
        /// on instead of waiting forever when there is no sprite.
        /// </summary>
        public bool BtlAnm_IsEnd(AnimSprite anm)
        {
            return ((anm == null) || !anm.IsAnimating());
        }

        /// <summary>
        /// Stores the name first and then plays it on mSprite; with a null sprite only the stored
        /// name changes.
        /// </summary>
        public void BtlAnm_SetAnm(string anim)
        {
            this._BtlAnm_Name = anim;
            if (this.mSprite != null)
            {
                this.mSprite.PlayAnimation(this._BtlAnm_Name);
            }
        }

        /// <summary>
        /// Same as the single-argument form, but inIsSetAnim is passed on to PlayAnimation.
        /// </summary>
        public void BtlAnm_SetAnm(string anim, bool inIsSetAnim)
        {
            this._BtlAnm_Name = anim;
            if (this.mSprite != null)
            {
                this.mSprite.PlayAnimation(this._BtlAnm_Name, inIsSetAnim);
            }
        }

        public void BtlAnm_SetAnm(string anim, int eoa)
        {
            this._BtlAnm_Name = anim;
            if (this.mSprite != null)
            {
                this.mSprite.PlayAnimation(this._BtlAnm_Name);
            }
        }

        public void BtlAnm_SetAnm(string anim, int eoa, bool inIsSetAnim)
        {
            this._BtlAnm_Name = anim;
            if (this.mSprite != null)
            {
                this.mSprite.PlayAnimation(this._BtlAnm_Name);
            }
        }

        /// <summary>
        /// Overloads that take an AnimSprite play on that sprite, yet still overwrite this
        /// monster's _BtlAnm_Name, so playing on another sprite changes the name remembered for
        /// mSprite.
        /// </summary>
        public void BtlAnm_SetAnm(AnimSprite anm, string anim)
        {
            this._BtlAnm_Name = anim;
            if (anm != null)
            {
                anm.PlayAnimation(this._BtlAnm_Name);
            }
        }

        /// <summary>
        /// Passes inIsSetAnim through to the given sprite; the name is stored whether or not anm is
        /// null.
        /// </summary>
        public void BtlAnm_SetAnm(AnimSprite anm, string anim, bool inIsSetAnim)
        {
            this._BtlAnm_Name = anim;
            if (anm != null)
            {
                anm.PlayAnimation(this._BtlAnm_Name, inIsSetAnim);
            }
        }

        public void BtlAnm_SetAnm(AnimSprite anm, string anim, int eoa)
        {
            this._BtlAnm_Name = anim;
            if (anm != null)
            {
                anm.PlayAnimation(this._BtlAnm_Name);
            }
        }

        public void BtlAnm_SetAnm(AnimSprite anm, string anim, int eoa, bool inIsSetAnim)
        {
            this._BtlAnm_Name = anim;
            if (anm != null)
            {
                anm.PlayAnimation(this._BtlAnm_Name, inIsSetAnim);
            }
        }

        /// <summary>
        /// Numeric-id overloads leave _BtlAnm_Name unchanged, so it keeps the last name set through
        /// a string overload or table lookup.
        /// </summary>
        public void BtlAnm_SetAnm(int animID)
        {
            if (this.mSprite != null)
            {
                this.mSprite.PlayAnimation(animID);
            }
        }

        /// <summary>
        /// Numeric id with inIsSetAnim passed on to mSprite; does nothing when mSprite is null.
        /// </summary>
        public void BtlAnm_SetAnm(int animID, bool inIsSetAnim)
        {
            if (this.mSprite != null)
            {
                this.mSprite.PlayAnimation(animID, inIsSetAnim);
            }
        }

        /// <summary>
        /// In table mode (_BtlAnm_Mode 0) the id selects a name from _BtlAnm_Table, which is stored
        /// and played with true; for example, with a table of {"Idle", "Walk"}, id 1 stores and
        /// plays "Walk". If the table is null, nothing happens and the stored name stays as it was.
        /// In any other mode, id goes straight to PlayAnimation(int, true).
        /// </summary>
        public void BtlAnm_SetAnm(int id, int eoa)
        {
            // The table lookup comes before the sprite check, so the name is updated even when
            // mSprite is null.
            if (this._BtlAnm_Mode == 0)
            {
                if (this._BtlAnm_Table != null)
                {
                    this._BtlAnm_Name = this._BtlAnm_Table[id];
                    if (this.mSprite != null)
                    {
                        this.mSprite.PlayAnimation(this._BtlAnm_Name, true);
                    }
                }
            }
            else if (this.mSprite != null)
            {
                this.mSprite.PlayAnimation(id, true);
            }
        }

        /// <summary>
        /// Numeric id played on mSprite with the caller's inIsSetAnim; the stored name is
        /// untouched.
        /// </summary>
        public void BtlAnm_SetAnm(int animID, int eoa, bool inIsSetAnim)
        {
            if (this.mSprite != null)
            {
                this.mSprite.PlayAnimation(animID, inIsSetAnim);
            }
        }

        /// <summary>
        /// Numeric id played on the given sprite; this instance's stored name and mSprite are left
        /// as they were.
        /// </summary>
        public void BtlAnm_SetAnm(AnimSprite anm, int animID)
        {
            if (anm != null)
            {
                anm.PlayAnimation(animID);
            }
        }

        /// <summary>
        /// Passes inIsSetAnim through to the given sprite; a null anm makes the call do nothing.
        /// </summary>
        public void BtlAnm_SetAnm(AnimSprite anm, int animID, bool inIsSetAnim)
        {
            if (anm != null)
            {
                anm.PlayAnimation(animID, inIsSetAnim);
            }
        }

        /// <summary>
        /// Numeric id played on the given sprite with the single-argument PlayAnimation; does
        /// nothing when anm is null.
        /// </summary>
        public void BtlAnm_SetAnm(AnimSprite anm, int animID, int eoa)
        {
            if (anm != null)
            {
                anm.PlayAnimation(animID);
            }
        }
    }
}
