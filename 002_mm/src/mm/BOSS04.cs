#define CBG_ENABLE
using System;
using UnityEngine;

namespace mm
{
    public class BOSS04 : Monster
    {
        private const int PIPELINE_MAIN = 0;

        private const int PIPELINE_PROC = 1;

        private const int PIPELINE_DRAW = 2;

        //
        // ボスの座標オフセット
        // 何故かこれで正しい位置に表示できる
        //
        private const float cSitOffset = -106.0f;

        private const float cStandOffset = -170.0f;

        //
        // 下半身のみ補正オフセット
        // 何故かこれで正しい位置に表示できる
        //
        private const float cOffsetLowerBody = -266.0f;

        private const float cCheckPlayerY = 108.0f;
        private const float cProcAppearWait = 1.6666666f;
        private const float cProcSitAbsorbWait = 2.0f;
        private const int cBossGaugeMax = 4;
        private const int cAbsorbCheckCounter = 10;
        private const float cProcAttackAbsorbSitOffset = -246.0f;
        private const float cProcAttackAbsorbStandOffset = -294.0f;
        private const float cProcAttackLightningBaseSitOffset = -210.0f;
        private const float cProcAttackLightningBaseStandOffset = -258.0f;
        private const float cProcAttackLightningBallSitOffset = 72.0f;
        private const float cProcAttackLightningBallStandOffset = 120.0f;
        private const float cProcAttackLightningBallOffset = 120.0f;
        private const float cProcStandLightningSEFrame00 = 0.56666666f;
        private const int cProcStandLightningNum = 3;
        private const float cProcStandLightningWait = 0.5f;
        private const float cProcSitLightningSEFrame00 = 1.15f;
        private const float cProcLightningLoopLimit = 5.0f;
        private const float cProcSitLightningSmallSet = 0.41666666f;
        private const float cProcSit2StandWait0 = 1.0f;
        private const float cProcSit2StandWait1 = 2.0f;
        private const float cProcIdleStandCheckOffset = 300.0f;
        private const float cProcAttackStandPunchWait0 = 1.2666667f;
        private const float cProcAttackStandPunchWait1 = 0.033333335f;
        private const float cProcPunchOffsetX = 120.0f;
        private const float cProcPunchOffsetY = 150.0f;
        private const float cProcAttackStandCutWait0 = 1.2666667f;
        private const float cProcAttackStandCutWait1 = 0.033333335f;
        private const float cProcAttackStandCutWait11 = 0.06666667f;
        private const float cProcAttackCutSize0 = 300.0f;
        private const float cProcAttackCutSize1 = 564.0f;
        private const float cProcAttackCutSize2 = 816.0f;
        private const float cStoreColorFrame = 1.0f;
        private const float cStoreScaleTarget = 2.25f;
        private const float cProcAttackCutInertiaVectorX = 12.0f;
        private const float cProcAttackCutGravity = -8.0f;
        private const float cProcPunchLoopOffsetX = 40.0f;
        private const int cRushCounterMax = 5;
        private const int cCrushLoopFrame = 30;
        private const int cCrushRandomFrame = 30;

        private enum eAnimAID
        {
            Boss04_00u_0 = 0,
            Boss04_10u_0,
            Boss04_10u_2,
            Boss04_12u_0,
            Boss04_12u_1,
            Boss04_12u_2,
            Boss04_13u_L_0,
            Boss04_13u_L_1,
            Boss04_13u_L_2 ,
            Boss04_10u_1,
        }
        enum eAnimBID
        {
            Boss04_14u_L_0 = 0,
            Boss04_14u_L_1,
            Boss04_14u_L_2,
            Boss04_14u_R_0,
            Boss04_14u_R_1,
            Boss04_14u_R_2,
            Boss04_15u_0,
            Boss04_15u_1,
            Boss04_15u_2,
            Boss04_15u_3,
            Boss04_13u_R_0,
            Boss04_13u_R_1,
            Boss04_13u_R_2,
        }
        enum eAnimCID
        {
            Boss04_17u_0 = 0,
            Boss04_17u_1,
            Boss04_17u_2,
            Boss04_18u_0,
            Boss04_18u_1,
            Boss04_18u_2,
            Boss04_19u_0,
            Boss04_19u_1,
            Boss04_19u_2,
            Boss04_19u_3,
            Boss04_19u_4,
            Boss04_19u_5,
            Boss04_16u_0,
            Boss04_UG_dead_0,
            Boss04_UGBG_0_0,
            Bossac04_UGBG_1_0,
            Boss04_20u_0,
        }
        enum eAnimSpriteID
        {
            AnimA = 0,
            AnimB,
            AnimC,
            LowerBody,
            Max,
        }
        public enum eVirtualAnimID
        {
            Idle = 0,

            Absorb_Start,
            Absorb_Loop,
            Absorb_End,

            Crash_Start,
            Crash_Loop,
            Crash_End,

            Punch_L_Start,  // 左叩き付け（開始）
            Punch_L_Loop,   // 左叩き付け（殴り）
            Punch_L_End,    // 左叩き付け（終了

            Cut_L_Start,
            Cut_L_Loop,
            Cut_L_End,

            Cut_R_Start,
            Cut_R_Loop,
            Cut_R_End,

            Lightning_Start,    // 雷攻撃（開始）
            Lightning_Loop,     // 雷攻撃（雷魔法）
            Lightning_Crush,    // 雷攻撃（クラッシュ）
            Lightning_End,      // 雷攻撃（終了）

            Punch_R_Start,  // 右叩き付け（開始）
            Punch_R_Loop,   // 右叩き付け（殴り）
            Punch_R_End,    // 右叩き付け（終了

            Rush_R_Start,
            Rush_R_Stop,
            Rush_R_End,

            Rush_L_Start,
            Rush_L_Stop,
            Rush_L_End,

            Dead,

            Sit_Idle = 30,
            Sit_Absorb_Start,
            Sit_Absorb_Loop,
            Sit_Absorb_End,
            Sit_Lightning_Start,
            Sit_Lightning_Loop,
            Sit_Lightning_End,
        }

        private int mVersion = 0;

        private AnimSprite[] mSpriteList;

        //=========================================================================
        // システム変数
        //=========================================================================
        public BOSS04(int paramId, float x, float y) : base(paramId, x, y)
        {
            mInstance = this;
        }
        // 参照を作成
        private static BOSS04 mInstance = null;

        public bool IsBossStand
        {
            get;
            set;
        }
        private float Limit
        {
            get;
            set;
        }
        private int BossGauge
        {
            get;
            set;
        }
        private int AbsorbCount
        {
            get;
            set;
        }
        private int GaugeColorID
        {
            get;
            set;
        }
        private bool IsPinch
        {
            get;
            set;
        }
        private BattleDamage.eResult DamageResult
        {
            get;
            set;
        }
        private float FieldScreenCenterX
        {
            get;
            set;
        }
        public Rect FieldRect
        {
            get;
            set;
        }
        private BattleManager BattleManagerObject
        {
            get;
            set;
        }
        private BattleFieldSheep BattleFieldSheepObject
        {
            get;
            set;
        }
        public PsychicsAbsorb PsychicsAbsorbTask
        {
            get;
            set;
        }
        private Material[] CopyMaterial
        {
            get;
            set;
        }
        private Material[] SynchroMaterialList
        {
            get;
            set;
        }
        public eVirtualAnimID VirtualAnimID
        {
            get;
            set;
        }
        private AnimSprite ReferenceSprite
        {
            get;
            set;
        }
        private AnimSprite[] StoreSpriteList
        {
            get;
            set;
        }
        private AnimSprite RefefenceStore
        {
            get;
            set;
        }
        private Material[] StoreMaterial
        {
            get;
            set;
        }
        private Color StoreSrcColor
        {
            get;
            set;
        }
        private Color StoreDstColor
        {
            get;
            set;
        }
        private Color StoreTargetColor
        {
            get;
            set;
        }
        private bool IsStoreFirstTargetColor
        {
            get;
            set;
        }
        private float StoreColorSpeed
        {
            get;
            set;
        }
        private float StoreColorFrame
        {
            get;
            set;
        }
        private float StoreColorFrameMax
        {
            get;
            set;
        }
        private float StoreScale
        {
            get;
            set;
        }
        private Vector2 ScreenPosition
        {
            get;
            set;
        }
        private Color BaseColor
        {
            get;
            set;
        }
        public bool IsLightningEffect
        {
            get;
            set;
        }
        private AnimSprite[] RentEffectList
        {
            get;
            set;
        }
        private bool[] IsRentEffect
        {
            get;
            set;
        }
        private int Phase
        {
            get;
            set;
        }
        private float Timer
        {
            get;
            set;
        }
        private float PhaseTimer
        {
            get;
            set;
        }
        private bool PhaseFlag
        {
            get;
            set;
        }
        private int PhaseCounter
        {
            get;
            set;
        }
        private bool IsRight
        {
            get;
            set;
        }
        private bool IsPlaySE
        {
            get;
            set;
        }
        private SoundObject SEHandle
        {
            get;
            set;
        }

        public static BOSS04 Instance
        {
            get { return BOSS04.mInstance; }
        }
        public override void OnRelease()
        {
            base.OnRelease();
            mInstance = null;

            // 参照を抜く
            this.ReferenceSprite = null;
            this.RefefenceStore = null;

            // エフェクト用アニメーションスプライト
            for (int i = 0; i < cRentSpriteMax; ++i)
            {
                MonsterManager.Instance.RemoveSprite(this.RentEffectList[i]);
                this.RentEffectList[i].DeleteSprite();
            }
            this.RentEffectList = null;

            for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
            {
                // リストから外す
                MonsterManager.Instance.RemoveSprite(this.mSpriteList[i]);
                this.mSpriteList[i].DeleteSprite();

                // ストアスプライトから外す
                MonsterManager.Instance.RemoveSprite(this.StoreSpriteList[i]);
                this.StoreSpriteList[i].DeleteSprite();

                // コピーマテリアル
                this.CopyMaterial[i].mainTexture = null;
                this.CopyMaterial[i] = null;

                // ストアマテリアル
                this.StoreMaterial[i].mainTexture = null;
                this.StoreMaterial[i] = null;

                // 専用合体用マテリアル
                this.SynchroMaterialList[i].mainTexture = null;
                this.SynchroMaterialList[i] = null;
            }

            this.mSpriteList = null;
            this.StoreSpriteList = null;
            this.CopyMaterial = null;
            this.StoreMaterial = null;
            this.SynchroMaterialList = null;

            // 吸い込みタスク
            this.PsychicsAbsorbTask.ReleasePsychicsAbsorb();
            this.PsychicsAbsorbTask = null;

            SpritePrefab battlePrefab = BattleManager.GetBattleManager.BattlePrefab;
            battlePrefab.RemoveSpritePrefab("Boss04Effect");
        }

        //
        public override void OnStart(string prefabName)
        {
            this.BattleManagerObject = BattleManager.GetBattleManager;

            // バトルフィールドを取得
            this.BattleFieldSheepObject = BattleField.GetBattleField as BattleFieldSheep;

            this.mSpriteList = new AnimSprite[(int)eAnimSpriteID.Max];
            this.StoreSpriteList = new AnimSprite[(int)eAnimSpriteID.Max];

            #region preload

            PackedSprite prefab;

            // Aアニメーション
            prefab = PackedSprite.LoadFromResource("Prefabs/Boss/Boss04_ma");
            this.mSpriteList[(int)eAnimSpriteID.AnimA] = new AnimSprite(PackedSprite.Instantiate(prefab, Vector3.zero, Quaternion.identity));
            this.StoreSpriteList[(int)eAnimSpriteID.AnimA] = new AnimSprite(PackedSprite.Instantiate(prefab, Vector3.zero, Quaternion.identity));

            // Bアニメーション
            prefab = PackedSprite.LoadFromResource("Prefabs/Boss/Boss04_mb");
            this.mSpriteList[(int)eAnimSpriteID.AnimB] = new AnimSprite(PackedSprite.Instantiate(prefab, Vector3.zero, Quaternion.identity));
            this.StoreSpriteList[(int)eAnimSpriteID.AnimB] = new AnimSprite(PackedSprite.Instantiate(prefab, Vector3.zero, Quaternion.identity));

            // Cアニメーション
            prefab = PackedSprite.LoadFromResource("Prefabs/Boss/Boss04_mc");
            this.mSpriteList[(int)eAnimSpriteID.AnimC] = new AnimSprite(PackedSprite.Instantiate(prefab, Vector3.zero, Quaternion.identity));
            this.mSpriteList[(int)eAnimSpriteID.LowerBody] = new AnimSprite(PackedSprite.Instantiate(prefab, Vector3.zero, Quaternion.identity));

            this.StoreSpriteList[(int)eAnimSpriteID.AnimC] = new AnimSprite(PackedSprite.Instantiate(prefab, Vector3.zero, Quaternion.identity));
            this.StoreSpriteList[(int)eAnimSpriteID.LowerBody] = new AnimSprite(PackedSprite.Instantiate(prefab, Vector3.zero, Quaternion.identity));

            #endregion

            // define camera
            for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
            {
                this.mSpriteList[i].SetShow(false);
                this.mSpriteList[i].Sprite.CalcCamera = CalcCamera.GetCamera;
                MonsterManager.Instance.AddSprite(this.mSpriteList[i]);
            }

            // 拡縮ストアスプラとの初期化
            this.StoreMaterial = new Material[(int)eAnimSpriteID.Max];
            for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
            {
                this.StoreSpriteList[i].SetShow(false);
                this.StoreSpriteList[i].Sprite.CalcCamera = CalcCamera.GetCamera;
                this.StoreSpriteList[i].Sprite.transform.localScale = new Vector3(2.0f, 2.0f, 1.0f);
                MonsterManager.Instance.AddSprite(this.StoreSpriteList[i]);

                this.StoreMaterial[i] = new Material(BattleManagerObject.TextShaderMaterial);
                var mesh = (SpriteMesh)this.StoreSpriteList[i].Sprite.spriteMesh;
                this.StoreMaterial[i].mainTexture = mesh.texture;
                this.StoreMaterial[i].color = Color.clear;
                mesh.material = this.StoreMaterial[i];
            }

            // default shader
            mDefaultShader = ((SpriteMesh)mSpriteList[(int)eAnimSpriteID.AnimA].Sprite.spriteMesh).material.shader;

            // damage material
            this.CopyMaterial = new Material[(int)eAnimSpriteID.Max];
            for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
            {
                var mesh = (SpriteMesh)mSpriteList[i].Sprite.spriteMesh;

                // メッシュの状態をに新しく確保したマテリアルにコピーする
                CopyMaterial[i] = new Material(mesh.material);
                CopyMaterial[i].CopyPropertiesFromMaterial(mesh.material);

                // 新しく確保したマテリアルを設定する
                mesh.material = CopyMaterial[i];

                // 元のマテリアルに変化が無いならコピー元と同じ色をしているはず
                CopyMaterial[i].color = BattleDraw.cFlashColor;
            }
            this.SynchroMaterialList = new Material[(int)eAnimSpriteID.Max];
            for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
            {
                var mesh = (SpriteMesh)mSpriteList[i].Sprite.spriteMesh;

                // メッシュの状態をに新しく確保したマテリアルにコピーする
                this.SynchroMaterialList[i] = new Material(BattleManager.GetBattleManager.TextShaderMaterial);
                this.SynchroMaterialList[i].mainTexture = mesh.texture;

                // 元のマテリアルに変化が無いならコピー元と同じ色をしているはず
                this.SynchroMaterialList[i].SetColor("_Color", BattleDraw.cBigSynchroColor);
            }

            // BattleMonster初期化処理
            mBattleMonster.Monster = this;
            mBattleMonster.MonsterId = (EMonster)mParamID;
            mBattleMonster.MonsterVersion = mMonsterVersion;
            mBattleMonster.SetInitParam();
            mBattleMonster.CollisionInfo = BattleManager.GetBattleManager.CollisionManager.EntryCollision(BattleCollision.eCollisionType.ENEMY, this.mBattleMonster.Height, this.mBattleMonster.Thick);
            mBattleMonster.CollisionInfo.DisableCollision();
            if (this.Parent != null)
                (this.Parent as World).FiberManager.Attach(this);
        }

        //
        public override void OnStart()
        {
            SetVersion(this.mVersion);
            this.OnStart("Dummy");

            this.BaseColor = Color.white;
            this.IsLightningEffect = false;
            this.SEHandle = null;

            // エフェクト用アニメーションスプライト
            var sp = BattleManager.GetBattleManager.BattlePrefab;
            var spInfo = sp.AddSpritePrefab("Boss04Effect", "Boss/Boss04eff");
            this.RentEffectList = new AnimSprite[cRentSpriteMax];
            this.IsRentEffect = new bool[cRentSpriteMax];
            for (int i = 0; i < cRentSpriteMax; ++i)
            {
                this.RentEffectList[i] = new AnimSprite(spInfo.CreateSprite(Vector3.zero));
                this.RentEffectList[i].Hide(true);
                this.IsRentEffect[i] = false;
                MonsterManager.Instance.AddSprite(this.RentEffectList[i]);
            }


            this.PsychicsAbsorbTask = new PsychicsAbsorb();
            this.BtlMgr_SetBossBattle();
            this.BtlEnm_EntryGaugeBS();
        }

        //
        public override void OnDamage()
        {
            for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
            {
                var mesh = (SpriteMesh)mSpriteList[i].Sprite.spriteMesh;

                mesh.material = CopyMaterial[i];
                CopyMaterial[i].shader = mDefaultShader;
                mSpriteList[i].Sprite.SetColor(new Color(1, 1, 1));

                if (mBattleMonster.IsSynchro == true)
                {
                    mesh.material = this.SynchroMaterialList[i];
                }
            }
            mOrient = (mBattleMonster.DamageSrcPos.x < mBattleMonster.ScreenPosition.x) ? Rigidbody.ORIENT.LEFT : Rigidbody.ORIENT.RIGHT;
        }

        //
        public override void OnDead()
        {
            mNextState = StateDead;
            base.OnDead();
        }

        //
        protected override void boot()
        {
            mNextState = string.Empty;
            this.S_FuncInit();
            this.mBattleMonster.DisablePhysics();
            this.Next(PIPELINE_MAIN, this.S_FuncMain);
            this.Next(PIPELINE_DRAW, this.S_FuncDraw);
        }

        //
        protected override void settle()
        {
            BattleMonster.RemoveMonster(BattleMonster.WORLD_ID.UG, this);
        }

        //=========================================================================
        // システム関数
        //=========================================================================
        private void SetAnimation(eVirtualAnimID inAnimID)
        {
            if (this.ReferenceSprite != null)
            {
                this.ReferenceSprite.SetShow(false);
            }
            if (this.RefefenceStore != null)
            {
                this.RefefenceStore.SetShow(false);
            }

            switch (inAnimID)
            {
                case eVirtualAnimID.Idle:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimA, (int)eAnimAID.Boss04_00u_0);
                    break;
                case eVirtualAnimID.Absorb_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimA, (int)eAnimAID.Boss04_10u_0);
                    break;
                case eVirtualAnimID.Absorb_Loop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimA, (int)eAnimAID.Boss04_10u_1);
                    break;
                case eVirtualAnimID.Absorb_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimA, (int)eAnimAID.Boss04_10u_2);
                    break;

                case eVirtualAnimID.Crash_Loop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimA, (int)eAnimAID.Boss04_12u_1);
                    break;
                case eVirtualAnimID.Crash_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimA, (int)eAnimAID.Boss04_12u_2);
                    break;

                case eVirtualAnimID.Punch_L_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimA, (int)eAnimAID.Boss04_13u_L_0);
                    break;
                case eVirtualAnimID.Punch_L_Loop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimA, (int)eAnimAID.Boss04_13u_L_1);
                    break;
                case eVirtualAnimID.Punch_L_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimA, (int)eAnimAID.Boss04_13u_L_2);
                    break;

                case eVirtualAnimID.Cut_L_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_14u_L_0);
                    break;

                case eVirtualAnimID.Cut_L_Loop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_14u_L_1);
                    break;

                case eVirtualAnimID.Cut_L_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_14u_L_2);
                    break;

                case eVirtualAnimID.Cut_R_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_14u_R_0);
                    break;

                case eVirtualAnimID.Cut_R_Loop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_14u_R_1);
                    break;

                case eVirtualAnimID.Cut_R_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_14u_R_2);
                    break;

                // 攻撃・雷攻撃
                case eVirtualAnimID.Lightning_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_15u_0);
                    break;
                case eVirtualAnimID.Lightning_Loop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_15u_1);
                    break;
                case eVirtualAnimID.Lightning_Crush:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_15u_2);
                    break;
                case eVirtualAnimID.Lightning_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_15u_3);
                    break;

                // 攻撃・右Hit攻撃
                case eVirtualAnimID.Punch_R_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_13u_R_0);
                    break;
                case eVirtualAnimID.Punch_R_Loop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_13u_R_1);
                    break;
                case eVirtualAnimID.Punch_R_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimB, (int)eAnimBID.Boss04_13u_R_2);
                    break;

                case eVirtualAnimID.Rush_L_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_19u_3);
                    break;
                case eVirtualAnimID.Rush_L_Stop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_19u_4);
                    break;
                case eVirtualAnimID.Rush_L_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_19u_5);
                    break;
                case eVirtualAnimID.Rush_R_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_19u_0);
                    break;
                case eVirtualAnimID.Rush_R_Stop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_19u_1);
                    break;
                case eVirtualAnimID.Rush_R_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_19u_2);
                    break;

                case eVirtualAnimID.Sit_Idle:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_16u_0);
                    break;

                case eVirtualAnimID.Sit_Absorb_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_17u_0);
                    break;
                case eVirtualAnimID.Sit_Absorb_Loop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_17u_1);
                    break;
                case eVirtualAnimID.Sit_Absorb_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_17u_2);
                    break;
                case eVirtualAnimID.Sit_Lightning_Start:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_18u_0);
                    break;
                case eVirtualAnimID.Sit_Lightning_Loop:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_18u_1);
                    break;
                case eVirtualAnimID.Sit_Lightning_End:
                    this.SetAnimSprite((int)eAnimSpriteID.AnimC, (int)eAnimCID.Boss04_18u_2);
                    break;
            }


            // Lower Bodyの設定
            this.mSpriteList[(int)eAnimSpriteID.LowerBody].SetShow(true);
            this.StoreSpriteList[(int)eAnimSpriteID.LowerBody].SetShow(true);
            if (inAnimID >= eVirtualAnimID.Sit_Idle)
            {
                // SitAnimIDを使う
                this.mSpriteList[(int)eAnimSpriteID.LowerBody].PlayAnimation((int)eAnimCID.Bossac04_UGBG_1_0);
                this.StoreSpriteList[(int)eAnimSpriteID.LowerBody].PlayAnimation((int)eAnimCID.Bossac04_UGBG_1_0);
            }
            else
            {
                // NotSitAnimIDを使う
                this.mSpriteList[(int)eAnimSpriteID.LowerBody].PlayAnimation((int)eAnimCID.Boss04_UGBG_0_0);
                this.StoreSpriteList[(int)eAnimSpriteID.LowerBody].PlayAnimation((int)eAnimCID.Boss04_UGBG_0_0);
            }

            this.VirtualAnimID = inAnimID;
        }

        //
        private void SetAnimSprite(int inListID, int inAnimID)
        {
            // A,B,Cアニメから選択する
            this.ReferenceSprite = this.mSpriteList[inListID];
            this.ReferenceSprite.SetShow(true);
            this.ReferenceSprite.PlayAnimation(inAnimID, true);

            // ストア用
            this.RefefenceStore = this.StoreSpriteList[inListID];
            this.RefefenceStore.SetShow(true);
            this.RefefenceStore.PlayAnimation(inAnimID, true);
            this.RefefenceStore.Sprite.transform.localScale = new Vector3(this.StoreScale, this.StoreScale, 1.0f);
        }

        //
        public void S_AddAbsorbCnt(int inCounter)
        {
            AbsorbCount += inCounter;
            BossGauge = AbsorbCount / cAbsorbCheckCounter;
            if (BossGauge >= cBossGaugeMax)
            {
                BossGauge = cBossGaugeMax - 1;
            }
            this.SetupGaugeColor(BossGauge);
        }

        //
        private void SetupGaugeColor(int inGaugeColor)
        {
            if (inGaugeColor == GaugeColorID)
            {
                return;
            }

            switch (inGaugeColor)
            {
                case 0:
                    this.StoreTargetColor = Color.clear;
                    this.StoreDstColor = Color.clear;
                    break;
                case 1:
                    this.StoreTargetColor = new Color(90.0f / 255.0f, 0.0f, 156.0f / 255.0f, 0.8f);
                    this.StoreDstColor = new Color(122.0f / 255.0f, 13.0f / 255.0f, 255.0f / 255.0f, 0.0f);
                    this.StoreColorFrameMax = 5.0f / 6.0f;
                    break;

                case 2:
                    this.StoreTargetColor = new Color(136.0f / 255.0f, 36.0f / 255.0f, 255.0f / 255.0f, 0.6f);
                    this.StoreDstColor = new Color(170.0f / 255.0f, 97.0f / 255.0f, 255.0f / 255.0f, 0.0f);
                    this.StoreColorFrameMax = 2.0f / 3.0f;
                    break;

                case 3:
                    this.StoreTargetColor = new Color(115.0f / 255.0f, 122.0f / 255.0f, 255.0f / 255.0f, 0.9f);
                    this.StoreDstColor = new Color(163.0f / 255.0f, 185.0f / 255.0f, 255.0f / 255.0f, 0.0f);
                    this.StoreColorFrameMax = 2.0f / 4.0f;
                    break;

                case 4:
                    this.StoreTargetColor = new Color(0.0f, 183.0f / 255.0f, 1.0f, 1.0f);
                    this.StoreDstColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                    this.StoreColorFrameMax = 1.0f / 3.0f;
                    break;
            }
            this.StoreSrcColor = this.StoreMaterial[0].GetColor("_Color");
            this.GaugeColorID = inGaugeColor;
            this.StoreColorFrame = 0.0f;
            this.IsStoreFirstTargetColor = true;
        }

        private void UpdateGaugeColor()
        {
            // カラー設定が全部ゼロならスルー
            if (this.StoreSrcColor.a <= 0.0f && this.StoreDstColor.a <= 0.0f && this.StoreTargetColor.a <= 0.0f)
            {
                return;
            }

            this.StoreColorFrame += Time.deltaTime;
            var ratio = this.StoreColorFrame / this.StoreColorFrameMax;

            var newColor = Color.Lerp(this.StoreSrcColor, this.StoreDstColor, ratio);
            this.StoreScale = Utility.Smooth(cStoreScaleTarget, 2.0f, ratio);

            // 値を反映して次へ
            for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
            {
                this.StoreMaterial[i].color = newColor;
            }

            // 終了条件をチェックしている
            if (this.StoreColorFrame >= this.StoreColorFrameMax)
            {
                this.StoreSrcColor = this.StoreTargetColor;
                this.StoreColorFrame = 0.0f;
                this.IsStoreFirstTargetColor = false;
            }
        }

        private void Set_Sit()
        {
            this.IsBossStand = false;
            this.SetAnimation(eVirtualAnimID.Sit_Idle);
        }

        //
        private void Set_Stand()
        {
            this.IsBossStand = true;
            this.SetAnimation(eVirtualAnimID.Idle);
        }

        private void Set_CutDamage(float inSize)
        {
            if (this.DamageResult == BattleDamage.eResult.NONE)
            {
                // アタックパラーメーターの調整
                var param = new BattleObject.AttackParam();
                param.ReSizeAttack = new Vector3(inSize, 144.0f, 384.0f);
                Vector2 setPosition;
                if (this.IsRight == true)
                {
                    setPosition = new Vector2(this.FieldRect.xMin, this.FieldRect.yMin + 120.0f);
                }
                else
                {
                    setPosition = new Vector2(this.FieldRect.xMax, this.FieldRect.yMin + 120.0f);
                }
                this.DamageResult = BattleDamage.LocateDamage(BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS04_UG_CUT, param, setPosition, 0.0f);
                if (this.DamageResult != BattleDamage.eResult.NONE)
                {
                    BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_big_swish_hit, this.BattleMonster.ScreenPosition);

                    // 切られたらちょっと飛ばす
                    var inertia = BattlePlayer.GetBattlePlayer.InertiaVector;
                    if (this.IsRight == true)
                    {
                        inertia.x = cProcAttackCutInertiaVectorX * 3.0f;
                    }
                    else
                    {
                        inertia.x = -cProcAttackCutInertiaVectorX * 3.0f;
                    }
                    BattlePlayer.GetBattlePlayer.InertiaVector = inertia;
                    BattlePlayer.GetBattlePlayer.Gravity = cProcAttackCutGravity * 3.0f;
                }
            }
        }

        #region 処理関数定義

        private void S_ProcAppear()
        {
            if (Timer == 0.0f)
            {
                Timer = cProcAppearWait;
            }
            else
            {
                this.Timer -= Time.deltaTime;
            }


            if (Timer <= 0.0f)
            {
                SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_higashi_n_btl_other03);
                this.S_SetProc(this.S_ProcIdleSit);
            }
        }

        private void S_ProcIdleSit()
        {
            // 待機
            //  - 攻撃
            if (Timer == 0.0f)
            {
                if (this.IsBossStand == true)
                {
                    this.Set_Sit();
                }
                this.SetAnimation(eVirtualAnimID.Sit_Idle);
                Limit = this.BtlEnm_GetFrq() / 60.0f;
            }

            if (Timer >= this.Limit)
            {
                if (this.BossGauge < cBossGaugeMax - 1)
                {
                    S_SetProc(S_ProcAttackAbsorb);
                }
                else
                {
                    S_SetProc(S_ProcAttackSitLightning);
                }
            }
            else
            {
                Timer += Time.deltaTime;
            }


            #region Dead

            if (this.BattleMonster.HP < this.BattleMonster.MaxHP * 6 / cAbsorbCheckCounter)
            {
                // 立ち上がる
                this.S_SetProc(this.S_ProcSit2Stand);
            }
            #endregion
        }

        private void S_ProcIdleStand()
        {
            // 待機
            //  - 攻撃
            if (Timer == 0.0f)
            {
                if (this.IsBossStand == false)
                {
                    this.Set_Stand();
                }
                this.SetAnimation(eVirtualAnimID.Idle);
                Limit = this.BtlEnm_GetFrq(true) / 60.0f;
            }

            if (Timer >= this.Limit)
            {
                var pPosition = BattlePlayer.GetBattlePlayer.ScreenPosition;

                if (pPosition.x < this.FieldScreenCenterX)
                {
                    // 右に向いて攻撃
                    this.IsRight = true;

                    if (pPosition.x < (this.FieldScreenCenterX - cProcIdleStandCheckOffset))
                    {
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            S_SetProc(S_ProcAttackStandPunch);
                        }
                        else
                        {
                            S_SetProc(S_ProcAttackStandCut);
                        }
                    }
                    else
                    {
                        var mode = UnityEngine.Random.Range(0, 100);
                        if (mode < 60)
                        {
                            S_SetProc(S_ProcAttackStandPunch);
                        }
                        else if (mode < 80)
                        {
                            S_SetProc(S_ProcAttackStandPunchLoop);
                        }
                        else
                        {
                            S_SetProc(S_ProcAttackStandCut);
                        }
                    }
                }
                else
                {
                    // 左に向いて攻撃
                    this.IsRight = false;

                    if (pPosition.x > (this.FieldScreenCenterX + cProcIdleStandCheckOffset))
                    {
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            S_SetProc(S_ProcAttackStandPunch);
                        }
                        else
                        {
                            S_SetProc(S_ProcAttackStandCut);
                        }
                    }
                    else
                    {
                        var mode = UnityEngine.Random.Range(0, 100);
                        if (mode < 60)
                        {
                            S_SetProc(S_ProcAttackStandPunch);
                        }
                        else if (mode < 80)
                        {
                            S_SetProc(S_ProcAttackStandPunchLoop);
                        }
                        else
                        {
                            S_SetProc(S_ProcAttackStandCut);
                        }
                    }
                }

                // 吸収攻撃
                if (UnityEngine.Random.Range(0, 6) == 0)
                {
                    this.S_SetProc(this.S_ProcAttackAbsorb);
                }

                // 雷追加
                if (this.BossGauge >= cBossGaugeMax - 1)
                {
                    this.S_SetProc(this.S_ProcAttackStandLightning);
                }
            }
            else
            {
                Timer += Time.deltaTime;
            }

            if (this.VirtualAnimID == eVirtualAnimID.Idle)
            {
                var animSprite = this.mSpriteList[(int)eAnimSpriteID.AnimA].Sprite.GetCurAnim() as TextureAnimationInstance;
                if (this.IsPlaySE == false)
                {
                    if (animSprite.GetCurPosition() >= 172)
                    {
                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_SPattack04, BattleMonster.ScreenPosition);
                        this.IsPlaySE = true;
                    }
                }
                else
                {
                    if (animSprite.GetCurPosition() < cAbsorbCheckCounter)
                    {
                        this.IsPlaySE = false;
                    }
                }
            }
        }

        private void S_ProcAttackStandPunch()
        {
            switch (this.Phase)
            {
                case 0:
                    if (Timer == 0.0f)
                    {
                        if (this.IsRight == true)
                        {
                            this.SetAnimation(eVirtualAnimID.Punch_R_Start);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Punch_L_Start);
                        }
                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_voc_attack01, BattleMonster.ScreenPosition);
                        SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_higashi_n_btl_fb04);
                    }

                    Timer += Time.deltaTime;
                    if (Timer >= cProcAttackStandPunchWait0)
                    {
                        Phase = 1;
                        Timer = 0.0f;
                    }
                    break;

                case 1:
                    if (this.Timer == 0.0f)
                    {
                        if (this.IsRight == true)
                        {
                            this.SetAnimation(eVirtualAnimID.Punch_R_Loop);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Punch_L_Loop);
                        }
                    }
                    Timer += Time.deltaTime;

                    if (Timer >= cProcAttackStandPunchWait1 && this.PhaseFlag == false)
                    {
                        // エフェクト生成
                        var setPosition = this.ScreenPosition;
                        if (this.IsRight == true)
                        {
                            setPosition.x -= cProcPunchOffsetX;
                        }
                        else
                        {
                            setPosition.x += cProcPunchOffsetX;
                        }
                        setPosition.y += cProcPunchOffsetY;
                        new Boss04PunchEffect(this, setPosition);

                        this.PhaseFlag = true;
                    }
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        this.Phase = 2;
                        this.Timer = 0.0f;
                    }
                    break;

                case 2:
                    if (this.Timer == 0.0f)
                    {
                        if (this.IsRight == true)
                        {
                            this.SetAnimation(eVirtualAnimID.Punch_R_End);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Punch_L_End);
                        }
                    }
                    Timer += Time.deltaTime;
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        this.S_SetProc(S_ProcIdleStand);
                    }
                    break;
            }
        }

        private void S_ProcAttackStandCut()
        {
            switch (this.Phase)
            {
                case 0:
                    if (Timer == 0.0f)
                    {
                        if (this.IsRight == true)
                        {
                            this.SetAnimation(eVirtualAnimID.Cut_R_Start);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Cut_L_Start);
                        }

                        this.IsPlaySE = false;
                    }

                    Timer += Time.deltaTime;
                    if (this.IsPlaySE == false && Timer >= 0.05f)
                    {
                        this.IsPlaySE = true;
                        SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_higashi_n_btl_fb03);
                    }
                    if (Timer >= cProcAttackStandCutWait0)
                    {
                        Phase = 10;
                        Timer = 0.0f;
                    }
                    break;

                case 10:
                    if (this.Timer == 0.0f)
                    {
                        if (this.IsRight == true)
                        {
                            this.SetAnimation(eVirtualAnimID.Cut_R_Loop);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Cut_L_Loop);
                        }

                        this.DamageResult = BattleDamage.eResult.NONE;

                        this.Set_CutDamage(cProcAttackCutSize0);

                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_big_swish, this.BattleMonster.ScreenPosition);
                    }

                    Timer += Time.deltaTime;
                    if (Timer >= cProcAttackStandCutWait1)
                    {
                        if (this.PhaseFlag == false)
                        {
                            this.Set_CutDamage(cProcAttackCutSize1);
                            this.PhaseFlag = true;
                        }

                        if (Timer >= cProcAttackStandCutWait11)
                        {
                            this.Set_CutDamage(cProcAttackCutSize2);

                            this.Phase = 11;
                            this.Timer = 0.0f;
                        }
                    }
                    break;
                case 11:
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        this.Phase = 2;
                        this.Timer = 0.0f;
                    }
                    break;

                case 2:
                    if (this.Timer == 0.0f)
                    {
                        if (this.IsRight == true)
                        {
                            this.SetAnimation(eVirtualAnimID.Cut_R_End);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Cut_L_End);
                        }
                    }
                    Timer += Time.deltaTime;
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        this.S_SetProc(S_ProcIdleStand);
                    }
                    break;
            }
        }

        private void S_ProcAttackStandPunchLoop()
        {
            switch (Phase)
            {
                case 0:
                    if (Timer == 0.0f && UnityEngine.Random.Range(0, 2) == 0)
                    {
                        this.IsRight = true;
                    }
                    else if (Timer == 0.0f)
                    {
                        this.IsRight = false;
                    }

                    if (Timer == 0.0f)
                    {
                        // SEを再生
                        SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_higashi_n_btl_fb04);

                        if (this.IsRight == true)
                        {
                            this.SetAnimation(eVirtualAnimID.Rush_R_Start);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Rush_L_Start);
                        }
                    }
                    Timer += Time.deltaTime;
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        Phase = 1;
                        Timer = 0.0f;
                    }
                    break;

                case 1:
                    if (this.Timer == 0.0f)
                    {
                        if (this.IsRight == true)
                        {
                            this.SetAnimation(eVirtualAnimID.Rush_R_Stop);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Rush_L_Stop);
                        }

                        var setPosition = this.ScreenPosition;
                        if (this.IsRight == true)
                        {
                            setPosition.x += (-1 * cProcPunchOffsetX);
                        }
                        else
                        {
                            setPosition.x += cProcPunchOffsetX;
                        }
                        setPosition.y += cProcPunchOffsetY;

                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_punch_big, this.BattleMonster.ScreenPosition);

                        var result = BattleDamage.LocateDamage(BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS04_UG_PUNCH_LOOP, new BattleObject.AttackParam(), setPosition, 0.0f);

                        if (result != BattleDamage.eResult.NONE)
                        {
                            BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_punch_big_hit, this.BattleMonster.ScreenPosition);
                        }
                        this.PhaseCounter++;
                    }

                    Timer += Time.deltaTime;
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        Phase = 2;
                        Timer = 0.0f;
                    }
                    break;

                case 2:
                    if (this.Timer == 0.0f)
                    {
                        if (this.IsRight == true)
                        {
                            this.SetAnimation(eVirtualAnimID.Punch_R_End);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Punch_L_End);
                        }
                    }
                    Timer += Time.deltaTime;
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        if (this.PhaseCounter > cRushCounterMax)
                        {
                            this.S_SetProc(S_ProcIdleStand);
                        }
                        else
                        {
                            // リピートさせる
                            this.IsRight = !this.IsRight;

                            Phase = 1;
                            Timer = 0.0f;
                        }
                    }
                    break;
            }
        }

        private void S_ProcAttackAbsorb()
        {
            // 貯める
            switch (this.Phase)
            {
                case 0:
                    if (this.Timer == 0.0f)
                    {
                        if (this.IsBossStand == false)
                        {
                            SetAnimation(eVirtualAnimID.Sit_Absorb_Start);
                        }
                        else
                        {
                            SetAnimation(eVirtualAnimID.Absorb_Start);
                        }

                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_voc_pre_attack, this.BattleMonster.ScreenPosition);

                        SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_higashi_n_btl_fb05);

                        this.SetupGaugeColor(this.BossGauge + 1);
                    }

                    Timer += Time.deltaTime;
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        this.Phase = 1;
                        this.Timer = 0.0f;
                    }
                    break;


                case 1:
                    if (this.Timer == 0.0f)
                    {
                        this.BtlObj_SetFlag(524288u);
                        if (this.IsBossStand == false)
                        {
                            SetAnimation(eVirtualAnimID.Sit_Absorb_Loop);
                        }
                        else
                        {
                            SetAnimation(eVirtualAnimID.Absorb_Loop);
                        }

                        var setPosition = this.ScreenPosition;
                        if (this.IsBossStand == false)
                        {
                            setPosition.y += cProcAttackAbsorbSitOffset;
                        }
                        else
                        {
                            setPosition.y += cProcAttackAbsorbStandOffset;
                        }

                        new Boss04AbsorbEffect(this, setPosition);

                        this.Limit = cProcSitAbsorbWait;
                    }

                    Timer += Time.deltaTime;
                    if (Timer >= Limit)
                    {
                        this.BtlObj_ResFlag(524288u);
                        Phase = 2;
                        Timer = 0.0f;
                    }
                    break;

                case 2:
                    if (this.Timer == 0.0f)
                    {
                        if (this.IsBossStand == false)
                        {
                            this.SetAnimation(eVirtualAnimID.Sit_Absorb_End);
                        }
                        else
                        {
                            this.SetAnimation(eVirtualAnimID.Absorb_End);
                        }

                        this.S_AddAbsorbCnt(10);
                    }
                    Timer += Time.deltaTime;
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        if (this.IsBossStand == false)
                        {
                            this.S_SetProc(S_ProcIdleSit);
                        }
                        else
                        {
                            this.S_SetProc(S_ProcIdleStand);
                        }
                    }
                    break;
            }
        }

        private void S_ProcAttackSitLightning()
        {
            // 雷攻撃
            switch (this.Phase)
            {
                case 0:
                    // 溜め
                    if (Timer == 0.0f)
                    {
                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_voc_pre_attack, this.BattleMonster.ScreenPosition);

                        SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_higashi_n_btl_fb06);

                        this.SetAnimation(eVirtualAnimID.Sit_Lightning_Start);
                        this.IsPlaySE = false;
                        this.StoreColorSpeed = 3.0f;
                        this.SetupGaugeColor(cBossGaugeMax);
                    }

                    if (this.IsPlaySE == false && Timer >= cProcSitLightningSEFrame00)
                    {
                        this.IsPlaySE = true;
                        this.SEHandle = BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_SPattack01, this.BattleMonster.ScreenPosition);
                    }

                    Timer += Time.deltaTime;
                    if (this.PhaseFlag == false && Timer >= cProcSitLightningSEFrame00)
                    {
                        this.PhaseFlag = true;
                    }

                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        this.Timer = 0.0f;
                        this.Phase = 1;
                    }
                    break;

                case 1:
                    if (Timer == 0.0f)
                    {
                        this.SetAnimation(eVirtualAnimID.Sit_Lightning_Loop);

                        // 雷を発生させる
                        var setPosition = this.ScreenPosition;
                        setPosition.y += cProcAttackLightningBaseSitOffset;
                        new Boss04LightningBase(this, setPosition);
                        this.Limit = cProcLightningLoopLimit;

                        this.PhaseTimer = cProcSitLightningSmallSet;
                    }

                    Timer += Time.deltaTime;
                    this.PhaseTimer -= Time.deltaTime;
                    if (this.PhaseTimer <= 0.0f)
                    {
                        // 小型の球を生成
                        var setPosition = this.ScreenPosition;
                        setPosition.y += cProcAttackLightningBallOffset;
                        float zOffset = cProcAttackLightningBallSitOffset + setPosition.y;
                        new Boss04LightningBall(this, setPosition, zOffset);
                        this.PhaseTimer = cProcSitLightningSmallSet;
                    }

                    if (Timer >= Limit)
                    {
                        Timer = 0.0f;
                        this.Phase = 2;
                        if (this.SEHandle != null)
                        {
                            this.SEHandle.Stop();
                            this.SEHandle = null;
                        }

                    }
                    break;

                case 2:
                    if (this.Timer == 0.0f)
                    {
                        this.SetAnimation(eVirtualAnimID.Sit_Lightning_End);
                    }
                    Timer += Time.deltaTime;
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        this.BossGauge = 0;
                        this.AbsorbCount = 0;
                        this.SetupGaugeColor(this.BossGauge);
                        this.S_SetProc(this.S_ProcIdleSit);
                    }
                    break;
            }
        }

        private void S_ProcAttackStandLightning()
        {
            // 雷攻撃
            switch (this.Phase)
            {
                case 0:
                    // 溜め
                    if (Timer == 0.0f)
                    {
                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_voc_pre_attack, this.BattleMonster.ScreenPosition);

                        SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_higashi_n_btl_fb06);

                        this.SetAnimation(eVirtualAnimID.Lightning_Start);
                        this.IsPlaySE = false;
                        this.StoreColorSpeed = 3.0f;
                        this.SetupGaugeColor(cBossGaugeMax);
                    }

                    if (this.IsPlaySE == false && Timer >= cProcStandLightningSEFrame00)
                    {
                        this.IsPlaySE = true;
                        this.SEHandle = BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_SPattack01, this.BattleMonster.ScreenPosition);
                    }
                    Timer += Time.deltaTime;
                    if (this.PhaseFlag == false && Timer >= cProcStandLightningSEFrame00)
                    {
                        this.PhaseFlag = true;
                    }
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        this.Timer = 0.0f;
                        this.Phase = 1;
                    }
                    break;

                case 1:
                    if (Timer == 0.0f)
                    {
                        this.SetAnimation(eVirtualAnimID.Lightning_Loop);

                        // 雷を発生させる
                        var setPosition = this.ScreenPosition;
                        setPosition.y += cProcAttackLightningBaseStandOffset;
                        new Boss04LightningBase(this, setPosition);
                        Limit = cProcLightningLoopLimit;

                        this.PhaseTimer = cProcSitLightningSmallSet;
                    }

                    Timer += Time.deltaTime;
                    this.PhaseTimer -= Time.deltaTime;
                    if (this.PhaseTimer <= 0.0f)
                    {
                        this.PhaseTimer = cProcSitLightningSmallSet;

                        // 小型の球を生成
                        var setPosition = this.ScreenPosition;
                        setPosition.y += cProcAttackLightningBallOffset;
                        float zOffset = cProcAttackLightningBallSitOffset + setPosition.y;
                        new Boss04LightningBall(this, setPosition, zOffset);
                    }

                    if (Timer >= Limit)
                    {
                        Timer = 0.0f;
                        this.Phase = 2;
                    }
                    break;

                case 2:
                    if (this.Timer == 0.0f)
                    {
                        this.SetAnimation(eVirtualAnimID.Lightning_Crush);

                        // 画面を白く光らせる
                        this.Limit = 2.0f;
                        Global.CameraFade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 0.5f));
                        Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), this.Limit);
                        this.BattleFieldSheepObject.IsActiveLightning = false;

                        // 攻撃が当たる
                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_SPattack02, this.BattleMonster.ScreenPosition);

                        this.PhaseTimer = cProcStandLightningWait;
                    }
                    Timer += Time.deltaTime;

                    this.PhaseTimer -= Time.deltaTime;
                    if (this.PhaseTimer <= 0.0f)
                    {
                        // アタックを生成
                        new Boss04LightningEffect(this);
                        this.PhaseTimer = cProcStandLightningWait;
                    }

                    if (Timer >= Limit)
                    {
#if CBG_ENABLE
                        this.BattleFieldSheepObject.IsActiveLightning = true;
#endif

                        if (this.SEHandle != null)
                        {
                            this.SEHandle.Stop();
                            this.SEHandle = null;
                        }

                        this.Timer = 0.0f;
                        this.Phase = 3;
                    }
                    break;

                case 3:
                    if (this.Timer == 0.0f)
                    {
                        this.SetAnimation(eVirtualAnimID.Lightning_End);
                    }
                    Timer += Time.deltaTime;
                    if (this.ReferenceSprite.IsAnimating() == false)
                    {
                        this.BossGauge = 0;
                        this.AbsorbCount = 0;
                        this.SetupGaugeColor(this.BossGauge);
                        this.S_SetProc(this.S_ProcIdleStand);
                    }
                    break;
            }
        }

        private void S_ProcSit2Stand()
        {
            // 待機から起き上がるアレを処理する
            switch (this.Phase)
            {
                case 0:
                    // 画面を白く光らせる
                    if (Timer == 0.0f)
                    {
                        this.BtlObj_SetFlag(16u);
                        Limit = 1.0f;
                        Global.CameraFade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 0.5f));
                        Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), this.Limit);
                        this.BattleFieldSheepObject.IsActiveLightning = false;
                        BattleFieldSheepObject.ChangeLightningBG(true);

                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_flash01, this.BattleMonster.ScreenPosition);
                    }

                    Timer += Time.deltaTime;
                    if (Timer > this.Limit)
                    {
                        this.Phase = 1;
                        this.Timer = 0.0f;
                    }
                    break;

                case 1:
                    if (this.Timer == 0.0f)
                    {
                        Limit = 2.0f;
                        if (this.IsBossStand == true)
                        {
                            Set_Sit();
                        }
                        else
                        {
                            Set_Stand();
                        }

                        Global.CameraFade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 0.5f));
                        Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), this.Limit);
#if CBG_ENABLE
                        BattleFieldSheepObject.ChangeLightningBG(false);
#endif
                        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_flash02, this.BattleMonster.ScreenPosition);
                        SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_higashi_n_btl_fb07);
                    }

                    Timer += Time.deltaTime;
                    if (Timer > this.Limit)
                    {
#if CBG_ENABLE
                        this.BattleFieldSheepObject.IsActiveLightning = true;
#endif
                        this.BtlObj_ResFlag(16u);
                        if (this.IsBossStand == true)
                        {
                            this.S_SetProc(this.S_ProcIdleStand);
                        }
                        else
                        {
                            this.S_SetProc(this.S_ProcIdleSit);
                        }
                    }
                    break;
            }
        }

        private void S_ProcDead()
        {
            if (this.BtlEnm_ProcDead() == false)
            {
                Kill();
            }

            // 死んでるとき専用処理
            if (this.Phase == 0)
            {
                this.PsychicsAbsorbTask.ReleasePsychicsAbsorb();

                // エフェクト用アニメーションスプライトを削除
                var sp = BattleManager.GetBattleManager.BattlePrefab;
                sp.RemoveSpritePrefab("Boss04Effect");

                this.BattleFieldSheepObject.DisableEffectSheepField(true);



                // 演習再生が２種類づつあるので、死ぬときは表示を全部OFFしないとね
                for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
                {
                    this.mSpriteList[i].Hide(true);
                    this.StoreSpriteList[i].Hide(true);
                }

                this.Phase = 1;
            }
        }

        private void S_ProcSpecial()
        {
            if (this.BattleManagerObject.IsSpecial() == false)
            {
                if (this.IsBossStand == true)
                {
                    this.S_SetProc(this.S_ProcIdleStand);
                }
                else
                {
                    this.S_SetProc(this.S_ProcIdleSit);
                }
            }
            else
            {
                for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
                {
                    this.mSpriteList[i].SetShow(false);
                    this.StoreSpriteList[i].SetShow(false);
                }
            }
        }

        #endregion

        private void S_SetProc(Action pvProc)
        {
            Next(PIPELINE_PROC, pvProc);
            this.BtlEnm_InitProc();

            this.Phase = 0;
            this.Timer = 0.0f;
            this.PhaseFlag = false;
            this.PhaseTimer = 0.0f;
            this.PhaseCounter = 0;

            this.IsPlaySE = false;

            this.BtlObj_ResFlag(524288u);
            this.BtlObj_ResFlag(16u);
            this.StoreColorSpeed = 1.0f;
        }

        //
        private void S_FuncInit()
        {
            var clipField = this.BattleFieldSheepObject.GetClipField();

            var screenCenter = clipField.ClipLeft + (clipField.ClipWidth / 2.0f);
            var bossTop = clipField.ClipTop(screenCenter);
            this.FieldScreenCenterX = screenCenter;
            this.ScreenPosition = new Vector2(screenCenter, bossTop);
            this.BattleMonster.ScreenPosition = this.ScreenPosition;

            // 当たり判定を作っておく
            this.FieldRect = new Rect(clipField.ClipLeft, bossTop, clipField.ClipWidth, clipField.ClipDown - bossTop);

            this.SetAnimation(eVirtualAnimID.Sit_Idle);
            this.IsBossStand = false;
            this.BossGauge = 0;
            this.AbsorbCount = 0;

            this.GaugeColorID = -1;
            this.StoreColorSpeed = 1.0f;
            this.SetupGaugeColor(this.BossGauge);


            this.S_FuncDraw();
            this.IsPinch = false;
            this.S_SetProc(this.S_ProcAppear);
        }

        private void S_FuncMain()
        {
            if (mNextState != string.Empty)
            {
                mState = mNextState;

                switch (mState)
                {
                    case StateDead:
                        this.S_SetProc(this.S_ProcDead);
                        break;
                    case StateSpecial:
                        this.S_SetProc(this.S_ProcSpecial);
                        break;
                    default:
                        break;
                }
                mNextState = string.Empty;
            }

            // ゲージ値を制御する
            this.UpdateGaugeColor();


            if (!IsPinch && BattleMonster.HP < BattleMonster.MaxHP * 3 / 4)
            {
                SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_higashi_n_btl_pnc01);
                this.IsPinch = true;
            }
        }

        private void S_FuncDraw()
        {
            var color = this.BaseColor;

            if (this.IsLightningEffect == true)
            {
                color = new Color(0.5f, 0.5f, 0.5f);
            }

            // フィールド描画用
            var priority = BattleObject.CalcDrawPriority(this.ScreenPosition);

            // 下半身描画
            var position = this.ScreenPosition;
            position.y += cOffsetLowerBody;
            var setPosition = CalcCamera.ScreenToGlobal(position, priority);
            this.mSpriteList[(int)eAnimSpriteID.LowerBody].Position = setPosition;
            this.mSpriteList[(int)eAnimSpriteID.LowerBody].Color = color;

            // 下半身拡縮描画
            var localScale = new Vector3(this.StoreScale, this.StoreScale, 1.0f);
            setPosition.z += 0.00001f;
            // 何故かこれで表示できる
            setPosition.y += 6.0f + (220.0f * (this.StoreScale - 2.0f));
            this.StoreSpriteList[(int)eAnimSpriteID.LowerBody].Position = setPosition;
            this.StoreSpriteList[(int)eAnimSpriteID.LowerBody].Sprite.transform.localScale = localScale;

            // その他描画
            position = this.ScreenPosition;

            if (this.VirtualAnimID >= eVirtualAnimID.Sit_Idle)
            {
                position.y += cSitOffset;
            }
            else
            {
                position.y += cStandOffset;
            }

            float spritePriority = 50.0f;

            // プレイヤーがボスの情報より奥に描画されてしまう対策（妹豚部分にプレイヤー）
            if (BattlePlayer.GetBattlePlayer.DrawPosition.y < cCheckPlayerY)
            {
                spritePriority = priority - 0.0001f;
            }

            // 普通スプライト
            setPosition = CalcCamera.ScreenToGlobal(position, spritePriority);

            // 拡大縮小スプライト
            var setPositionStore = setPosition;
            setPositionStore.z += 0.00001f;
            for (int i = 0; i < (int)eAnimSpriteID.LowerBody; ++i)
            {
                // スプライトを設置して
                this.mSpriteList[i].Position = setPosition;
                this.mSpriteList[i].Color = color;
                this.StoreSpriteList[i].Position = setPositionStore;
                this.StoreSpriteList[i].Sprite.transform.localScale = localScale;
            }
        }

        protected override void UpdateDamageFlash()
        {
            if (mLastRequest == BattleObject.eRequestType.DEAD)
                return;

            if (mBattleMonster.IsFlag(BattleObject.eFlag.DMG_FLASH))
            {
                mBattleMonster.DeleteFlag(BattleObject.eFlag.DMG_FLASH);
                mFlashTime = 0.2f;
                for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
                {
                    CopyMaterial[i].color = BattleDraw.cFlashColor;
                }
            }

            if (mFlashTime > 0)
            {
                mFlashCount++;

                for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
                {
                    var smesh = (SpriteMesh)this.mSpriteList[i].Sprite.spriteMesh;
                    if (mFlashCount % 2 == 0)
                    {
                        smesh.material = CopyMaterial[i];
                        CopyMaterial[i].shader = mDefaultShader;
                    }
                    else if (mBattleMonster.IsSynchro == true)
                    {
                        smesh.material = this.SynchroMaterialList[i];
                    }
                    else
                    {
                        smesh.material = CopyMaterial[i];
                        CopyMaterial[i].shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
                    }
                }

                if (mBattleMonster.IsHitStop == false)
                {
                    mFlashTime -= Time.deltaTime;
                    if (mFlashTime <= 0)
                    {
                        for (int i = 0; i < (int)eAnimSpriteID.Max; ++i)
                        {
                            var smesh = (SpriteMesh)this.mSpriteList[i].Sprite.spriteMesh;
                            smesh.material = CopyMaterial[i];
                            CopyMaterial[i].shader = mDefaultShader;
                            CopyMaterial[i].color = Color.white;
                        }
                        mFlashTime = 0.0f;
                        mFlashCount = 0;
                    }
                }
            }
        }

        //=========================================================================
        // vivit関係
        //=========================================================================
        // エフェクト用アニメーションスプライト
        private const int cRentSpriteMax = 14;

        public AnimSprite RentEffect()
        {
            AnimSprite sprite = null;
            for (int i = 0; i < this.RentEffectList.Length; ++i)
            {
                if (this.IsRentEffect[i] == false)
                {
                    sprite = this.RentEffectList[i];
                    this.IsRentEffect[i] = true;
                    break;
                }
            }

            return sprite;
        }

        //
        public void ReturnEffect(AnimSprite inSprite)
        {
            if (this.RentEffectList == null)
            {
                return;
            }
            inSprite.SetShow(false);
            inSprite.Sprite.StopAnim();
            for (int i = 0; i < this.RentEffectList.Length; ++i)
            {
                if (this.RentEffectList[i] != inSprite)
                {
                    continue;
                }

                this.IsRentEffect[i] = false;
                break;
            }
        }

        public bool IsEffectOff()
        {
            if (this.BtlEnm_IsEffOff() == true)
            {
                return true;
            }
            return false;
        }

        public bool IsDeadCheck()
        {
            if (this.BtlObj_GetFlag(4u) == true)
            {
                return true;
            }
            return false;
        }

        #region 待機用アニメーション

        // 雷の土台エフェクト
        public class Boss04LightningBase : Fiber
        {
            private enum eAnimID : int
            {
                Start = 1,
                Loop = 2,
                Crush = 6,
                End = 3,
            }

            public Boss04LightningBase(BOSS04 inParentEnemy, Vector2 inScreenPosition)
            {
                MonsterManager.Instance.FiberManager.Attach(this);
                this.ParentEnemy = inParentEnemy;
                this.BaseEffect = inParentEnemy.RentEffect();
                this.BaseEffect.Hide(true);
                this.BaseEffect.PlayAnimation((int)eAnimID.Start, true);

                // 深度設定
                this.BaseEffect.Priority = 49.99999f;
                this.BaseEffect.transform.position = CalcCamera.ScreenToGlobal(inScreenPosition, this.BaseEffect.Priority);

                BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_SPattack04, this.BaseEffect.Position);
                this.Phase = 0;
                this.Next(PIPELINE_MAIN, this.effect_main);
            }

            protected override void settle()
            {
                if (BOSS04.Instance == null)
                {
                    this.BaseEffect = null;
                }

                if (this.BaseEffect != null)
                {
                    this.ParentEnemy.ReturnEffect(this.BaseEffect);
                }
                this.BaseEffect = null;
                this.ParentEnemy = null;
            }

            private void effect_main()
            {
                if (this.ParentEnemy.IsEffectOff() == true)
                {
                    this.Kill();
                    return;
                }

                if (this.ParentEnemy.IsDeadCheck() == true && this.Phase != 2)
                {
                    this.Phase = 2;
                    this.BaseEffect.PlayAnimation((int)eAnimID.End);
                }

                this.BaseEffect.SetShow(true);

                switch (this.Phase)
                {
                    case 0:
                        if (this.BaseEffect.IsAnimating() == false)
                        {
                            this.BaseEffect.PlayAnimation((int)eAnimID.Loop);
                            this.Phase = 1;
                        }
                        break;

                    case 1:
                        // クラッシュループがきたらあれする
                        if (this.ParentEnemy.VirtualAnimID == eVirtualAnimID.Lightning_Crush)
                        {
                            this.BaseEffect.PlayAnimation((int)eAnimID.Crush);
                            this.Phase = 2;
                        }
                        // 最後のやつを使って終了する
                        else if (this.ParentEnemy.VirtualAnimID == eVirtualAnimID.Sit_Lightning_End)
                        {
                            this.BaseEffect.PlayAnimation((int)eAnimID.End);
                            this.Phase = 2;
                        }
                        break;

                    case 2:
                        if (this.BaseEffect.IsAnimating() == false)
                        {
                            this.Kill();
                        }
                        break;
                }
            }

            private AnimSprite BaseEffect
            {
                get;
                set;
            }

            private BOSS04 ParentEnemy
            {
                get;
                set;
            }

            private int Phase
            {
                get;
                set;
            }
        }

        // 雷エフェクト
        public class Boss04LightningEffect : Fiber
        {
            private enum eAnimID : int
            {
                Lightning = 7,
            }

            public Boss04LightningEffect(BOSS04 inParentEnemy)
            {
                MonsterManager.Instance.FiberManager.Attach(this);
                this.ParentEnemy = inParentEnemy;
                this.SetParam = new BattleObject.AttackParam();
                this.LightningEffect = inParentEnemy.RentEffect();
                this.LightningEffect.Hide(true);
                this.LightningEffect.PlayAnimation((int)eAnimID.Lightning, true);
                this.ScreenPosition = BattlePlayer.GetBattlePlayer.ScreenPosition;

                // (リボンより1あげとく)
                this.LightningEffect.Priority = BattlePlayer.GetBattlePlayer.Priority + 0.00001f;
                this.LightningEffect.transform.position = CalcCamera.ScreenToGlobal(this.ScreenPosition, this.LightningEffect.Priority);

                this.Next(PIPELINE_MAIN, this.effect_main);
            }

            protected override void settle()
            {
                if (BOSS04.Instance == null)
                {
                    this.LightningEffect = null;
                }

                if (this.LightningEffect != null)
                {
                    this.ParentEnemy.ReturnEffect(this.LightningEffect);
                }
                this.LightningEffect = null;
                this.ParentEnemy = null;
            }

            private void effect_main()
            {
                if (this.ParentEnemy.IsEffectOff() == true || this.ParentEnemy.IsDeadCheck() == true)
                {
                    this.Kill();
                    return;
                }

                this.LightningEffect.SetShow(true);
                BattleDamage.LocateDamage(BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS04_UG_LIGHTNING, this.SetParam, this.ScreenPosition, 0.0f);

                if (this.LightningEffect.IsAnimating() == false)
                {
                    this.Kill();
                }
            }

            private AnimSprite LightningEffect
            {
                get;
                set;
            }

            private BOSS04 ParentEnemy
            {
                get;
                set;
            }

            private Vector2 ScreenPosition
            {
                get;
                set;
            }

            private BattleObject.AttackParam SetParam
            {
                get;
                set;
            }
        }

        // 吸い込みエフェクト
        public class Boss04AbsorbEffect : Fiber
        {
            private const float cParticleSetFrame = 1.0f / 6.0f;

            private enum eAnimID : int
            {
                AbsorbEffect = 8,
            }

            public Boss04AbsorbEffect(BOSS04 inParentEnemy, Vector2 inScreenPosition)
            {
                MonsterManager.Instance.FiberManager.Attach(this);
                this.ParentEnemy = inParentEnemy;
                this.EntryPosition = inScreenPosition;
                this.AbsorbEffect = inParentEnemy.RentEffect();
                this.AbsorbEffect.Hide(true);
                this.AbsorbEffect.PlayAnimation((int)eAnimID.AbsorbEffect, true);

                // 深度設定
                this.AbsorbEffect.Priority = 49.99999f;
                this.AbsorbEffect.transform.position = CalcCamera.ScreenToGlobal(inScreenPosition, this.AbsorbEffect.Priority);
                this.ParentEnemy.PsychicsAbsorbTask.EntryAbsorb(inScreenPosition, 0.0f, this.AbsorbDelegate);
                this.ParticleTimer = cParticleSetFrame;
                this.AbsorbSE = BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_vacuum, this.AbsorbEffect.Position);
                this.Next(PIPELINE_MAIN, this.effect_main);
            }

            protected override void settle()
            {
                if (this.AbsorbSE != null)
                {
                    this.AbsorbSE.Stop();
                    this.AbsorbSE = null;
                }

                // インスタンスが無くなっていたらリターンしない
                if (BOSS04.Instance == null)
                {
                    this.AbsorbEffect = null;
                    this.ParentEnemy = null;
                    return;
                }

                if (this.AbsorbEffect != null)
                {
                    this.ParentEnemy.ReturnEffect(this.AbsorbEffect);
                }

                this.AbsorbEffect = null;

                this.ParentEnemy.PsychicsAbsorbTask.RemoveAbsorb();
                this.ParentEnemy = null;
            }

            private void effect_main()
            {
                if (this.ParentEnemy.IsEffectOff() == true || this.ParentEnemy.IsDeadCheck() == true)
                {
                    this.Kill();
                    return;
                }

                this.AbsorbEffect.SetShow(true);

                ParticleTimer -= UnityEngine.Time.deltaTime;
                if (this.ParticleTimer <= 0.0f)
                {
                    this.ParticleTimer = cParticleSetFrame;
                    new Boss04AbsorbParticleEffect(this.ParentEnemy, EntryPosition);
                }

                if (this.ParentEnemy.VirtualAnimID != eVirtualAnimID.Absorb_Loop && this.ParentEnemy.VirtualAnimID != eVirtualAnimID.Sit_Absorb_Loop)
                {
                    this.Kill();
                }
            }

            private void AbsorbDelegate()
            {
                this.ParentEnemy.S_AddAbsorbCnt(1);
            }

            private AnimSprite AbsorbEffect
            {
                get;
                set;
            }

            private BOSS04 ParentEnemy
            {
                get;
                set;
            }

            private float ParticleTimer
            {
                get;
                set;
            }

            private Vector2 EntryPosition
            {
                get;
                set;
            }

            private SoundObject AbsorbSE
            {
                get;
                set;
            }
        }

        // 吸い込みパーティクルエフェクト
        public class Boss04AbsorbParticleEffect : Fiber
        {
            private const float cGravityMin = 0.3f;
            private const float cGravityMax = 30.0f;
            private const float cWidthSize = 48.0f;

            private enum eAnimID : int
            {
                ParticleStart = 10,
                Max = 4,
            }

            public Boss04AbsorbParticleEffect(BOSS04 inParentEnemy, Vector2 inScreenPosition)
            {
                MonsterManager.Instance.FiberManager.Attach(this);
                this.TargetPosition = inScreenPosition;
                this.ParentEnemy = inParentEnemy;
                this.ParticleEffect = inParentEnemy.RentEffect();
                this.ParticleEffect.Hide(true);
                this.ParticleEffect.PlayAnimation((int)eAnimID.ParticleStart + UnityEngine.Random.Range(0, (int)eAnimID.Max), true);

                // カメラ幅
                this.CameraWidth = CalcCamera.GetCamera.orthographicSize;

                var entryPosition = Vector2.zero;

                switch (UnityEngine.Random.Range(0, 4))
                {
                    case 0:
                        entryPosition.x = (inParentEnemy.FieldRect.width / 2.0f) - UnityEngine.Random.Range(0.0f, inParentEnemy.FieldRect.width);
                        entryPosition.y = inParentEnemy.FieldRect.yMin - inParentEnemy.FieldRect.height;
                        break;
                    case 1:
                        entryPosition.x = (inParentEnemy.FieldRect.width / 2.0f) - UnityEngine.Random.Range(0.0f, inParentEnemy.FieldRect.width);
                        entryPosition.y = inParentEnemy.FieldRect.yMax;
                        break;
                    case 2:
                        entryPosition.x = inParentEnemy.FieldRect.xMin - cWidthSize;
                        entryPosition.y = inParentEnemy.FieldRect.yMin + (inParentEnemy.FieldRect.height / 2.0f) - UnityEngine.Random.Range(0.0f, inParentEnemy.FieldRect.height);
                        break;
                    case 3:
                        entryPosition.x = inParentEnemy.FieldRect.xMax + cWidthSize;
                        entryPosition.y = inParentEnemy.FieldRect.yMin + (inParentEnemy.FieldRect.height / 2.0f) - UnityEngine.Random.Range(0.0f, inParentEnemy.FieldRect.height);
                        break;
                }

                this.ScreenPosition = entryPosition;

                // (吸い込みエフェクトよりちょっと小さくしておく)
                this.ParticleEffect.Priority = 49.99998f;
                this.ParticleEffect.transform.position = CalcCamera.ScreenToGlobal(this.ScreenPosition, this.ParticleEffect.Priority);
                this.Next(PIPELINE_MAIN, this.effect_main);
            }

            protected override void settle()
            {
                if (BOSS04.Instance == null)
                {
                    this.ParticleEffect = null;
                    this.ParentEnemy = null;
                    return;
                }

                if (this.ParticleEffect != null)
                {
                    this.ParentEnemy.ReturnEffect(this.ParticleEffect);
                }
                this.ParticleEffect = null;
                this.ParentEnemy = null;
            }

            private void effect_main()
            {
                if (this.ParentEnemy.IsEffectOff() == true || this.ParentEnemy.IsDeadCheck() == true)
                {
                    this.Kill();
                    return;
                }

                this.ParticleEffect.SetShow(true);

                // 発射ベクトル
                Vector2 calcVector = this.TargetPosition - this.ScreenPosition;
                var distance = calcVector.magnitude;

                if (distance < 60.0f)
                {
                    this.Kill();
                    return;
                }

                // 基本30(Max)
                float power = cGravityMax + ((cGravityMax - cGravityMin) / CameraWidth) * distance;
                calcVector = calcVector.normalized * power;

                this.ScreenPosition += calcVector;
                this.ParticleEffect.transform.position = CalcCamera.ScreenToGlobal(this.ScreenPosition, this.ParticleEffect.Priority);

                if (this.ParentEnemy.VirtualAnimID != eVirtualAnimID.Absorb_Loop && this.ParentEnemy.VirtualAnimID != eVirtualAnimID.Sit_Absorb_Loop)
                {
                    this.Kill();
                }
            }

            private BOSS04 ParentEnemy
            {
                get;
                set;
            }

            private AnimSprite ParticleEffect
            {
                get;
                set;
            }

            private Vector2 TargetPosition
            {
                get;
                set;
            }

            private Vector2 ScreenPosition
            {
                get;
                set;
            }

            private float CameraWidth
            {
                get;
                set;
            }
        }

        // 発射用
        public class Boss04LightningBall : Fiber
        {
            private const float cAddOffsetZ = -0.15f;

            private enum eAnimID : int
            {
                Small = 5,
                Large = 4,
            }

            private class BallSizeParam
            {
                public BallSizeParam(int inAnimID, float inSize, Vector2 inMin, Vector2 inMax, DamageParam.eDamageID inDamageID)
                {
                    this.AnimID = inAnimID;
                    this.Size = inSize;
                    this.VectorMin = inMin;
                    this.VectorMax = inMax;
                    this.DamageID = inDamageID;
                }

                public int AnimID
                {
                    get;
                    set;
                }

                public float Size
                {
                    get;
                    set;
                }

                public Vector2 VectorMin
                {
                    get;
                    set;
                }

                public Vector2 VectorMax
                {
                    get;
                    set;
                }

                public DamageParam.eDamageID DamageID
                {
                    get;
                    set;
                }
            }
            private BallSizeParam[] SizeParam =
            {
                new BallSizeParam((int)eAnimID.Small, 36.0f, new Vector2(0.3f, 4.5f), new Vector2(4.5f, 11.1f), DamageParam.eDamageID.BOSS04_UG_BALL_S),
                new BallSizeParam((int)eAnimID.Large, 48.0f, new Vector2(0.3f, 4.5f), new Vector2(4.5f, 10.5f), DamageParam.eDamageID.BOSS04_UG_BALL_L),
            };

            // コンストラクタ
            public Boss04LightningBall(BOSS04 inParentEnemy, Vector2 inScreenPosition, float inZOffset)
            {
                MonsterManager.Instance.FiberManager.Attach(this);
                this.ParentEnemy = inParentEnemy;
                this.SetParam = new BattleObject.AttackParam();
                this.BallEffect = inParentEnemy.RentEffect();
                this.BallEffect.Hide(true);

                // 立っているときは大きい球
                this.BallType = 0;
                if (this.ParentEnemy.IsBossStand == true)
                {
                    this.BallType = 1;
                }

                // 飛ばすベクトルを計算
                // 横は左右ランダム
                this.CalcVector = new Vector2(
                    UnityEngine.Random.Range(this.SizeParam[this.BallType].VectorMin.x, this.SizeParam[this.BallType].VectorMax.x),
                    UnityEngine.Random.Range(this.SizeParam[this.BallType].VectorMin.y, this.SizeParam[this.BallType].VectorMax.y));
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    var calcVector = this.CalcVector;
                    calcVector.x = (calcVector.x * -1.0f);
                    this.CalcVector = calcVector;
                }

                this.BallEffect.PlayAnimation(this.SizeParam[this.BallType].AnimID, true);
                this.ScreenPosition = inScreenPosition;
                this.ZOffset = inZOffset;
                this.UpdatePosition();

                BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_SPattack03, this.BallEffect.Position);
                this.Next(PIPELINE_MAIN, this.effect_main);
                this.Next(PIPELINE_PROC, this.effect_damage);
            }

            protected override void settle()
            {
                if (BOSS04.Instance == null)
                {
                    this.BallEffect = null;
                }

                if (this.BallEffect != null)
                {
                    this.ParentEnemy.ReturnEffect(this.BallEffect);
                }
                this.BallEffect = null;
                this.ParentEnemy = null;
            }

            private void effect_main()
            {
                if (this.ParentEnemy.IsEffectOff() == true || this.ParentEnemy.IsDeadCheck() == true)
                {
                    this.Kill();
                    return;
                }

                this.BallEffect.SetShow(true);

                // 上からの力を足しつつ
                Vector2 calcVector = this.CalcVector;
                calcVector.y = calcVector.y + (-9.0f * Time.deltaTime);
                this.CalcVector = calcVector;

                // 動かす
                calcVector = calcVector * 60.0f * Time.deltaTime;
                var pPosition = this.ScreenPosition;
                pPosition.x += calcVector.x;
                this.ScreenPosition = pPosition;
                this.ZOffset += calcVector.y;

                this.UpdatePosition();

                // 消える処理を入れる
                if (this.ZOffset <= 0.0f)
                {
                    this.Kill();
                }
            }

            private void effect_damage()
            {
                var result = BattleDamage.LocateDamage(BattleDamage.eDamageSrc.ENEMY, this.SizeParam[this.BallType].DamageID, this.SetParam, this.ScreenPosition, this.ZOffset);
                if (result != BattleDamage.eResult.NONE)
                {
                    BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_SPattack_hit, this.BallEffect.Position);
                }
            }

            private void UpdatePosition()
            {
                var position = this.ScreenPosition;

                this.BallEffect.Priority = 48.9998f;
                position.y -= this.ZOffset;

                this.BallEffect.transform.position = CalcCamera.ScreenToGlobal(position, this.BallEffect.Priority);
            }

            private AnimSprite BallEffect
            {
                get;
                set;
            }

            private BOSS04 ParentEnemy
            {
                get;
                set;
            }

            private BattleObject.AttackParam SetParam
            {
                get;
                set;
            }

            private Vector2 ScreenPosition
            {
                get;
                set;
            }

            private float ZOffset
            {
                get;
                set;
            }

            private int BallType
            {
                get;
                set;
            }

            private Vector2 CalcVector
            {
                get;
                set;
            }
        }

        #endregion

        #region 攻撃用アニメーション

        // パンチエフェクトエフェクト
        public class Boss04PunchEffect : Fiber
        {
            private enum eAnimID : int
            {
                PunchEffect = 0,
            }

            public Boss04PunchEffect(BOSS04 inParentEnemy, Vector2 inScreenPosition)
            {
                this.ParentEnemy = inParentEnemy;
                MonsterManager.Instance.FiberManager.Attach(this);
                this.ShakeProcess = new PsychicFieldShake.ShakeProcessTask();
                this.ShakeProcess.EntryProcessTask();

                this.PunchEffect = inParentEnemy.RentEffect();
                this.PunchEffect.PlayAnimation((int)eAnimID.PunchEffect, true);

                // 深度設定
                this.PunchEffect.Priority = BattleObject.CalcDrawPriority(inScreenPosition);
                this.PunchEffect.transform.position = CalcCamera.ScreenToGlobal(inScreenPosition, this.PunchEffect.Priority);


                // とりあえず判定出しとく
                var result = BattleDamage.LocateDamage(BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS04_UG_PUNCH, new BattleObject.AttackParam(), inScreenPosition, 0.0f);

                if (result != BattleDamage.eResult.NONE)
                {
                    BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_punch_ground_hit, this.PunchEffect.Position);
                }
                else
                {
                    BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_B004_punch_ground, this.PunchEffect.Position);

                    // それじゃなかったらとりあえず硬直だけ
                    BattleDamage.SetStan(BattlePlayer.GetBattlePlayer, 0);
                }

                this.Next(PIPELINE_MAIN, this.effect_main);
            }

            protected override void settle()
            {
                if (BOSS04.Instance == null)
                {
                    this.PunchEffect = null;
                }

                if (this.PunchEffect != null)
                {
                    this.ParentEnemy.ReturnEffect(this.PunchEffect);
                }
                this.PunchEffect = null;
                this.ShakeProcess = null;
                this.ParentEnemy = null;
            }

            protected void effect_main()
            {
                this.PunchEffect.SetShow(true);

                if (this.ParentEnemy.IsDeadCheck() == true || this.ParentEnemy.IsEffectOff() == true)
                {
                    this.Kill();
                    return;
                }


                if (this.PunchEffect.IsAnimating() == false)
                {
                    this.Kill();
                    return;
                }
            }

            private BOSS04 ParentEnemy
            {
                get;
                set;
            }
            private AnimSprite PunchEffect
            {
                get;
                set;
            }
            private PsychicFieldShake.ShakeProcessTask ShakeProcess
            {
                get;
                set;
            }
        }
        #endregion

    }

}
