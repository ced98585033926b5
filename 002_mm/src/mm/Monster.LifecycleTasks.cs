/*
 * Builds a battle monster from its id and runs its life in battle. Factory picks a concrete
 * subclass from the monster's table label and places it relative to the centre of the battle
 * field's clip area. OnInitialize creates the BattleMonster component and wires the per-frame
 * callbacks. The OnStart overloads then load the sprite, a noise overlay, per-monster materials
 * and a collision entry. Each frame, OnPret snapshots the state, OnUpdate dispatches the
 * BattleMonster's pending request to a handler, and OnPost runs the damage flash and steps the
 * animations. Shared step methods for appear, hide, dead and catch, and thin wrappers over a
 * lazily created BossDeadEffect, serve subclasses.
 */
using System;
using UnityEngine;
using elledex;

namespace mm
{
    public abstract partial class Monster : Rigidbody
    {
        /// <summary>
        /// Pairs an animation frame number with a 2D offset; the constructor packs the two floats
        /// into offset.x and offset.y.
        /// </summary>
        public struct BTLANM_OFFSET
        {
            public int frame;
            public Vector2 offset;

            public BTLANM_OFFSET(int in_frame, float in_offsetx, float in_offsety)
            {
                this.frame = in_frame;
                this.offset.x = in_offsetx;
                this.offset.y = in_offsety;
            }
        };

        /// <summary>
        /// Groups the three sound-effect labels used when a monster appears, takes damage and dies.
        /// </summary>
        public struct BTLENM_SND
        {
            public SoundManager.eSELabel appear;
            public SoundManager.eSELabel damage;
            public SoundManager.eSELabel dying;

            public BTLENM_SND(SoundManager.eSELabel in_appear, SoundManager.eSELabel in_damage, SoundManager.eSELabel in_dying)
            {
                this.appear = in_appear;
                this.damage = in_damage;
                this.dying = in_dying;
            }
        }

        /// <summary>
        /// Creates the subclass matching the monster's table label, passing the id and
        /// field-centred coordinates to its constructor.
        /// </summary>
        public static Monster Factory(EMonster eMonster, float x, float y)
        {
            int monster_id = (int)eMonster;
            string param13 = MonsterManager.Instance.Param[monster_id][Params.Member.Label];
            // Trim drops any run of the characters p, a and r from both ends, so "paraenm001"
            // becomes "enm001" and then "ENM001"; letters from that set at the end of a label are
            // stripped as well.
            param13 = param13.Trim("para".ToCharArray()).ToUpper();

            BattleField.ClipMoveField move = BattleField.GetBattleField.GetClipField();

            // x and y arrive as offsets from the centre of the movable clip area, for example
            // ClipLeft 20, ClipRight 220 and x 10 give 10 + 20 + 100 = 130.
            x = x + move.ClipLeft + (move.ClipRight - move.ClipLeft) / 2;
            // ClipTop takes the x already shifted on the line above, so these two lines must stay
            // in this order.
            y = y + move.ClipTop(x) + (move.ClipDown - move.ClipTop(x)) / 2;
            switch (param13)
            {
                case "ENM000": return new ENM000(monster_id, x, y);
                case "ENM001": return new ENM001(monster_id, x, y);
                case "ENM002": return new ENM002(monster_id, x, y);
                case "ENM003": return new ENM003(monster_id, x, y);
                case "ENM004": return new ENM004(monster_id, x, y);
                case "ENM006": return new ENM006(monster_id, x, y);
                case "ENM010": return new ENM010(monster_id, x, y);
                case "ENM011": return new ENM011(monster_id, x, y);
                case "ENM012": return new ENM012(monster_id, x, y);
                case "ENM013": return new ENM013(monster_id, x, y);
                case "ENM014": return new ENM014(monster_id, x, y);
                case "ENM015": return new ENM015(monster_id, x, y);
                case "ENM019": return new ENM019(monster_id, x, y);
                case "ENM021": return new ENM021(monster_id, x, y);
                case "ENM022": return new ENM022(monster_id, x, y);
                case "ENM023": return new ENM023(monster_id, x, y);
                case "ENM024": return new ENM024(monster_id, x, y);
                // All thirteen ENM026 labels build the same class; only the monster_id passed in
                // tells them apart.
                case "ENM026":
                case "ENM026_01":
                case "ENM026_02":
                case "ENM026_03":
                case "ENM026_04":
                case "ENM026_05":
                case "ENM026_06":
                case "ENM026_07":
                case "ENM026_08":
                case "ENM026_09":
                case "ENM026_10":
                case "ENM026_11":
                case "ENM026_12": return new ENM026(monster_id, x, y);
                case "ENM028": return new ENM028(monster_id, x, y);

                case "ENM044": return new ENM044(monster_id, x, y);


                case "BOSS00LRG": return new BOSS00(monster_id, x, y);
                case "BOSS01": return new BOSS01(monster_id, x, y);
                case "BOSS02_00": return new BOSS02_00(monster_id, x, y);
                case "BOSS02_01": return new BOSS02_01(monster_id, x, y);
                case "BOSS02_02": return new BOSS02_02(monster_id, x, y);
                case "BOSS02_03": return new BOSS02_03(monster_id, x, y);
                case "BOSS02_04": return new BOSS02_04(monster_id, x, y);
                case "BOSS02_EX": return new BOSS02_Ex(monster_id, x, y);
                case "BOSS02_SDWB02": return new BOSS02_SdwB02(monster_id, x, y);
                case "BOSS02_SDWB03": return new BOSS02_SdwB03(monster_id, x, y);
                case "BOSS03_00": return new BOSS03_00(monster_id, x, y);
                case "BOSS03_01": return new BOSS03_01(monster_id, x, y);
                case "BOSS03_02": return new BOSS03_02(monster_id, x, y);
                case "BOSS03_03": return new BOSS03_03(monster_id, x, y);
                case "BOSS03_04": return new BOSS03_04(monster_id, x, y);
                case "BOSS04": return new BOSS04(monster_id, x, y);
                case "BOSS05": return new BOSS05(monster_id, x, y);

                case "BOSS06": return new BOSS06(monster_id, x, y);


                case "BOSS10": return new BOSS10(monster_id, x, y);
                case "BOSS11": return new BOSS11(monster_id, x, y);

                // Both label variants of BOSS15 and of BOSS16 map to a single class each.
                case "BOSS15UG":
                case "BOSS15RG": return new BOSS15(monster_id, x, y);

                case "BOSS16UG":
                case "BOSS16RG": return new BOSS16(monster_id, x, y);
            }
            // Any label not listed yields null, so callers must handle a missing monster.
            return null;
        }

        /// <summary>
        /// Puts the sprite back on its own material with the default shader and a white tint,
        /// cancelling any flash or synchro look, then shows or hides it. It is set as the
        /// BattleMonster's VisibleAction, so it relies on mSprite and mMaterial having been created
        /// by OnStart(AnimSprite).
        /// </summary>
        protected void Visible(bool show)
        {
            SpriteMesh sprite = (SpriteMesh)this.mSprite.Sprite.spriteMesh;

            sprite.material = this.mMaterial;

            this.mMaterial.shader = this.mDefaultShader;
            this.mSprite.Sprite.SetColor(new Color(1.0f, 1.0f, 1.0f));

            this.mSprite.SetShow(show);
        }

        /// <summary>
        /// The version is copied onto the BattleMonster in OnStart(AnimSprite), so it must be set
        /// before that runs.
        /// </summary>
        protected void SetVersion(int version)
        {
            this.mMonsterVersion = version;
        }

        /// <summary>
        /// Creates a fresh GameObject holding a BattleMonster, registers it as an enemy and hooks
        /// this monster's methods into its update, start and visibility callbacks.
        /// </summary>
        public override void OnInitialize()
        {
            GameObject gameObj = new GameObject("Monster");

            this.mBattleMonster = gameObj.AddComponent<BattleMonster>();

            BattleManager.AddEnemy(this.mBattleMonster);

            this.mBattleMonster.UpdateAction = this.UpdateMB;
            this.mBattleMonster.UpdatePostAction = this.UpdatePost;
            this.mBattleMonster.StartAction = this.OnStart;
            this.mBattleMonster.VisibleAction = this.Visible;
            // Param, position and Z offset are copied at this point, so they must already be
            // filled in before OnInitialize runs.
            this.mBattleMonster.Param = this.mParam;
            this.mBattleMonster.ScreenPosition = this.mPosition;
            this.mBattleMonster.ZOffset = this.mZOffset;

            base.OnInitialize();
        }

        public override void OnRelease()
        {
            // A monster that was never initialized has nothing to release.
            if (this.mBattleMonster == null)
            {
                return;
            }

            // The enemy is taken off the BattleManager before its BattleMonster is released.
            BattleManager.RemoveEnemy(this.mBattleMonster);

            this.mBattleMonster.Release();

            // Each sprite is removed from MonsterManager's list before it is deleted, and each
            // material has its texture cleared before the reference is dropped.
            if (this.mSprite != null)
            {
                MonsterManager.Instance.RemoveSprite(this.mSprite);
                this.mSprite.DeleteSprite();
                this.mSprite = null;
            }

            if (this.mMaterial != null)
            {
                this.mMaterial.mainTexture = null;
                this.mMaterial = null;
            }
            if (this.mNoise != null)
            {
                MonsterManager.Instance.RemoveSprite(this.mNoise);
                this.mNoise.DeleteSprite();
                this.mNoise = null;
            }

            if (this.mNoiseMaterial != null)
            {
                this.mNoiseMaterial.mainTexture = null;
                this.mNoiseMaterial = null;
            }
            if (this.mSynchroMaterial != null)
            {
                this.mSynchroMaterial.mainTexture = null;
                this.mSynchroMaterial = null;
            }

            base.OnRelease();
        }

        /// <summary>
        /// Head of the start chain, called through the BattleMonster's StartAction; it builds a
        /// resource path such as "Prefabs/Enemy/ENM001" from the label, trimmed the same way as in
        /// Factory.
        /// </summary>
        public virtual void OnStart()
        {
            if (this.mBattleMonster == null)
            {
                return;
            }

            string param13 = this.mParam[Params.Member.Label];
            param13 = param13.Trim("para".ToCharArray()).ToUpper();

            this.OnStart("Prefabs/Enemy/" + param13);
        }

        /// <summary>
        /// Loads the packed sprite once and instantiates it twice: the first copy goes down the
        /// overload chain to become the main sprite with its materials and collision, and the
        /// second becomes the noise overlay. Subclasses can call or override this to use another
        /// prefab.
        /// </summary>
        public virtual void OnStart(string prefabName)
        {
            if (this.mBattleMonster == null)
            {
                return;
            }

            PackedSprite packedSprite = PackedSprite.LoadFromResource(prefabName);
            this.OnStart(PackedSprite.Instantiate(packedSprite, Vector3.zero, Quaternion.identity));

            // The noise overlay loops animation 0 but starts hidden; the appear steps later show
            // it and OnPost keeps it on the main sprite.
            this.mNoise = new AnimSprite(PackedSprite.Instantiate(packedSprite, Vector3.zero, Quaternion.identity));
            MonsterManager.Instance.AddSprite(this.mNoise);
            this.mNoise.Sprite.CalcCamera = CalcCamera.GetCamera;
            this.mNoise.Sprite.SetColor(new Color(1.0f, 1.0f, 1.0f));
            this.mNoise.PlayAnimation(0, true);
            this.mNoise.Hide(true);
            SpriteMesh sprite = (SpriteMesh)this.mNoise.Sprite.spriteMesh;
            // Each monster gets its own copy of the noise material, using this sprite's texture,
            // with _Clip at 0.5 and the noise texture tiled by GetMonsterNoiseScale.
            this.mNoiseMaterial = new Material(BattleManager.GetBattleManager.NoizeShaderMaterial);
            this.mNoiseMaterial.mainTexture = sprite.texture;
            this.mNoiseMaterial.SetFloat("_Clip", 0.5f);
            this.mNoiseMaterial.SetTextureScale("_NoiseTex", this.GetMonsterNoiseScale(this.mParamID));
            sprite.material = this.mNoiseMaterial;
        }

        /// <summary>
        /// Wraps the instance in an AnimSprite, gives it the shared camera lookup and registers it
        /// with MonsterManager before the final setup.
        /// </summary>
        public virtual void OnStart(PackedSprite packedSprite)
        {
            if (this.mBattleMonster == null)
            {
                return;
            }

            this.mSprite = new AnimSprite(packedSprite);
            this.mSprite.Sprite.CalcCamera = CalcCamera.GetCamera;

            MonsterManager.Instance.AddSprite(this.mSprite);

            this.OnStart(this.mSprite);
        }

        public virtual void OnStart(AnimSprite animSprite)
        {
            if (this.mBattleMonster == null)
            {
                return;
            }

            // The monster link, id and version must be on the BattleMonster before SetInitParam
            // runs.
            this.mBattleMonster.Monster = this;
            this.mBattleMonster.MonsterId = (EMonster)this.mParamID;
            this.mBattleMonster.MonsterVersion = this.mMonsterVersion;
            this.mBattleMonster.SetInitParam();
            // Automatic animation is off because OnPost steps the animation itself with StepAnim;
            // the sprite stays hidden until an appear step shows it.
            animSprite.Sprite.AutoAnimation = false;
            animSprite.Sprite.SetColor(new Color(1.0f, 1.0f, 1.0f));
            animSprite.Hide(true);

            SpriteMesh sprite = (SpriteMesh)animSprite.Sprite.spriteMesh;

            // The original shader is kept so damage and flash code can switch back to it; the
            // sprite then draws with a new copied material, so later shader and colour changes
            // touch only this copy.
            this.mDefaultShader = sprite.material.shader;

            this.mMaterial = new Material(this.mDefaultShader);
            this.mMaterial.CopyPropertiesFromMaterial(sprite.material);


            sprite.material = this.mMaterial;

            // Colour-mask material tinted with cSynchroColor, swapped in by OnDamage, OnBlow and
            // the flash while IsSynchro is true.
            this.mSynchroMaterial = new Material(BattleManager.GetBattleManager.ColorMaskMaterial);
            this.mSynchroMaterial.mainTexture = sprite.texture;
            this.mSynchroMaterial.SetColor("_Color", BattleDraw.cSynchroColor);

            float height = this.mBattleMonster.Height;
            float thick = this.mBattleMonster.Thick;
            // Collision size is adjusted for some ids: with Height 1.0 and Thick 0.4, id 30 gives
            // 2.0 and 0.8, id 15 gives thickness 0.2, and id 56 gives 0.264; other ids keep the
            // BattleMonster's values.
            if (this.mParamID == 20 || this.mParamID == 21 || (this.mParamID >= 29 && this.mParamID <= 32))
            {
                height *= 2.0f;
                thick *= 2.0f;
            }
            else if (this.mParamID >= 14 && this.mParamID <= 16)
            {
                thick *= 0.5f;
            }
            else if (this.mParamID >= 55 && this.mParamID <= 57)
            {
                thick *= 0.66f;
            }
            else if (this.mParamID == 135)
            {
                height *= 2.0f;
                thick *= 2.0f;
            }

            // The collision is entered with the adjusted size and disabled at once; the common
            // appear, hide and dead steps in this file only ever disable it.
            this.mBattleMonster.CollisionInfo = BattleManager.GetBattleManager.CollisionManager.EntryCollision(BattleCollision.eCollisionType.ENEMY, height, thick);
            this.mBattleMonster.CollisionInfo.DisableCollision();

            // Parent is cast to World, and the monster is attached to that world's FiberManager;
            // with no parent nothing is attached.
            if (this.Parent != null)
            {
                ((mm.World)this.Parent).FiberManager.Attach(this);
            }
        }

        /// <summary>
        /// Set as the BattleMonster's UpdateAction, it recomputes the draw priority from the
        /// current screen position each time it is called, so sorting follows movement.
        /// </summary>
        protected void UpdateMB()
        {
            if (this.mBattleMonster == null)
            {
                return;
            }

            this.mBattleMonster.Priority = BattleObject.CalcDrawPriority(this.mBattleMonster.ScreenPosition);
        }

        public void UpdatePost()
        {
            if (this.mBattleMonster == null)
            {
                return;
            }
        }

        /// <summary>
        /// During hit stop the frame is frozen: no state snapshot is taken and base pre-processing
        /// is skipped.
        /// </summary>
        public override void OnPret()
        {
            if (this.mBattleMonster == null)
            {
                return;
            }

            if (this.mBattleMonster.IsHitStop)
            {
                return;
            }

            // Snapshot compared with mState in OnPost to detect a state change made during this
            // frame.
            this.mOldState = this.mState;

            base.OnPret();
        }

        public override void OnUpdate()
        {
            if (this.mBattleMonster == null)
            {
                return;
            }

            // No request is read and no handler or base update runs while in hit stop.
            if (this.mBattleMonster.IsHitStop)
            {
                return;
            }

            // The request is kept in mLastRequest so DoUpdateDamageFlash can see a DEAD request;
            // at most one handler runs per frame, and request types not listed run none.
            this.mLastRequest = this.mBattleMonster.GetRequest();
            switch (this.mLastRequest)
            {
                case BattleObject.eRequestType.DAMAGE: this.OnDamage(); break;
                case BattleObject.eRequestType.BLOW: this.OnBlow(); break;
                case BattleObject.eRequestType.DODGE: this.OnDodge(); break;
                case BattleObject.eRequestType.CATCH: this.OnCatch(); break;
                case BattleObject.eRequestType.THROW: this.OnThrow(); break;
                case BattleObject.eRequestType.GUARD: this.OnGuard(); break;
                case BattleObject.eRequestType.DEAD: this.OnDead(); break;
                case BattleObject.eRequestType.SPECIAL: this.OnSpecial(); break;
            }

            base.OnUpdate();
        }

        public override void OnPost()
        {
            if (this.mBattleMonster == null)
            {
                return;
            }

            // In hit stop only the flash keeps toggling; its timer does not run down then, as
            // DoUpdateDamageFlash checks IsHitStop.
            if (this.mBattleMonster.IsHitStop)
            {
                this.UpdateDamageFlash();
                return;
            }

            // The Idling flag is changed only on frames where the state changed since OnPret, set
            // on entering StateIdle and cleared on entering any other state.
            if (this.mOldState != this.mState)
            {
                if (this.mState == Monster.StateIdle)
                {
                    this.SetFlag(Monster.Flag.Idling);
                }
                else
                {
                    this.ResetFlag(Monster.Flag.Idling);
                }
            }

            this.UpdateDamageFlash();

            if (this.mSprite != null)
            {
                // Manual stepping, needed because AutoAnimation was turned off in
                // OnStart(AnimSprite).
                this.mSprite.Sprite.StepAnim(Time.deltaTime);
                if (this.mNoise != null && this.mNoise.IsActive())
                {
                    // While active, the noise overlay takes the sprite's position with z lowered
                    // by 0.01 and the same rotation, and switches to the sprite's animation index
                    // when they differ; its scale is not copied here.
                    Vector3 v = this.mSprite.transform.position;
                    v.z -= (0.01f);
                    this.mNoise.transform.position = v;
                    this.mNoise.transform.rotation = this.mSprite.transform.rotation;
                    if (this.mNoise.CurAnimIndex != this.mSprite.CurAnimIndex)
                    {
                        this.mNoise.PlayAnimation(this.mSprite.CurAnimIndex);
                    }
                }
            }

            base.OnPost();
        }

        public override void OnDetached(mm.Object parent)
        {
            if (this.mBattleMonster == null)
            {
                return;
            }
        }

        /// <summary>
        /// Returns the sprite to its own material and default shader, cutting short any flash
        /// phase; ids 116 to 121 keep their current tint, and the synchro material replaces the
        /// normal one while IsSynchro holds.
        /// </summary>
        public virtual void OnDamage()
        {
            if (this.mSprite != null)
            {
                SpriteMesh sprite = (SpriteMesh)this.mSprite.Sprite.spriteMesh;

                sprite.material = this.mMaterial;

                this.mMaterial.shader = this.mDefaultShader;
                if ((this.mParamID >= 116) && (this.mParamID <= 121))
                {
                    //なにもしない
                }
                else
                {
                    this.mSprite.Sprite.SetColor(new Color(1.0f, 1.0f, 1.0f));
                }

                if (this.mBattleMonster.IsSynchro)
                {
                    sprite.material = this.mSynchroMaterial;
                }
            }
            if ((this.mParamID == 129) || (this.mParamID == 130))
            {
            }
            else
            {
                // A damage source left of the monster gives RIGHT, otherwise LEFT: source x 100
                // and monster x 150 give RIGHT, equal x gives LEFT; ids 129 and 130 keep their
                // orientation.
                this.mOrient = (this.mBattleMonster.DamageSrcPos.x < this.mBattleMonster.ScreenPosition.x) ? ORIENT.RIGHT : ORIENT.LEFT;
            }
        }

        /// <summary>
        /// Same material and orientation handling as OnDamage, and also marks the BattleMonster
        /// with DMG_BLOW.
        /// </summary>
        public virtual void OnBlow()
        {
            if (this.mSprite != null)
            {
                SpriteMesh sprite = (SpriteMesh)this.mSprite.Sprite.spriteMesh;

                sprite.material = this.mMaterial;

                this.mMaterial.shader = this.mDefaultShader;
                if ((this.mParamID >= 116) && (this.mParamID <= 121))
                {
                    //なにもしない
                }
                else
                {
                    this.mSprite.Sprite.SetColor(new Color(1.0f, 1.0f, 1.0f));
                }

                if (this.mBattleMonster.IsSynchro)
                {
                    sprite.material = this.mSynchroMaterial;
                }
            }

            this.mBattleMonster.SetFlag(BattleObject.eFlag.DMG_BLOW);

            if ((this.mParamID == 129) || (this.mParamID == 130))
            {
            }
            else
            {
                this.mOrient = (this.mBattleMonster.DamageSrcPos.x < this.mBattleMonster.ScreenPosition.x) ? ORIENT.RIGHT : ORIENT.LEFT;
            }
        }

        /// <summary>
        /// Dodge, catch, throw and guard requests only set the matching flag on the BattleMonster;
        /// the catch steps below wait for CATCH to be cleared.
        /// </summary>
        public virtual void OnDodge()
        {
            this.mBattleMonster.SetFlag(BattleObject.eFlag.DODGE);
        }

        public virtual void OnCatch()
        {
            this.mBattleMonster.SetFlag(BattleObject.eFlag.CATCH);
        }

        public virtual void OnThrow()
        {
            this.mBattleMonster.SetFlag(BattleObject.eFlag.THROW);
        }


        public virtual void OnGuard()
        {
            this.mBattleMonster.SetFlag(BattleObject.eFlag.GUARD);
        }

        /// <summary>
        /// Zeroing mFlashTime ends any flash; since DEAD is also the last request,
        /// DoUpdateDamageFlash returns early and leaves the material chosen here in place.
        /// </summary>
        public virtual void OnDead()
        {
            this.mFlashTime = 0.0f;

            // Unless the GAUGE_BS flag is set or the id is 25 to 28, the main sprite switches to
            // the noise material, pointed at the main sprite's current texture.
            if (!this.BtlObj_GetFlag(Monster.BTLOBJ_FLG_GAUGE_BS))
            {
                if (this.mParamID >= 25 && this.mParamID <= 28)
                {
                }
                else
                {
                    if (this.mSprite != null)
                    {
                        SpriteMesh mesh = (SpriteMesh)this.mSprite.Sprite.spriteMesh;
                        if (this.mNoiseMaterial != null)
                        {
                            this.mNoiseMaterial.mainTexture = mesh.texture;
                            mesh.material = this.mNoiseMaterial;
                        }
                    }
                }

            }

            // The shadow is hidden and the Dead flag set whether or not the material was switched.
            this.mBattleMonster.HideShadow();

            this.SetFlag(Monster.Flag.Dead);
        }

        /// <summary>
        /// Only requests the special state; the switch itself is left to whatever reads mNextState.
        /// </summary>
        public virtual void OnSpecial()
        {
            this.mNextState = Monster.StateSpecial;
        }

        /// <summary>
        /// Both bounds are inclusive because Next excludes its upper bound: Random(1, 3) returns 1,
        /// 2 or 3.
        /// </summary>
        protected int Random(int min, int max)
        {
            return this.mRand.Next(min, max + 1);
        }

        /// <summary>
        /// Virtual hook so subclasses can replace or wrap the flash handling that OnPost calls
        /// every frame.
        /// </summary>
        protected virtual void UpdateDamageFlash()
        {
            this.DoUpdateDamageFlash();
        }

        protected void DoUpdateDamageFlash()
        {
            // After a DEAD request the flash is skipped so the noise material set in OnDead is not
            // overwritten.
            if (this.mLastRequest == BattleObject.eRequestType.DEAD)
            {
                return;
            }

            // DMG_FLASH is consumed here and starts a 0.2 second flash with the flash colour on
            // the material; a new flag during a flash restarts the timer.
            if (this.mBattleMonster.IsFlag(BattleObject.eFlag.DMG_FLASH))
            {
                this.mBattleMonster.DeleteFlag(BattleObject.eFlag.DMG_FLASH);
                this.mFlashTime = 0.2f;
                this.mMaterial.color = BattleDraw.cFlashColor;
            }

            if (this.mFlashTime <= 0f)
            {
                return;
            }

            // Relies on mSprite being set whenever a flash is running.
            SpriteMesh sprite = (SpriteMesh)this.mSprite.Sprite.spriteMesh;

            // The counter rises every call, so the look alternates each frame: even counts show
            // the default shader, odd counts the synchro material or the text shader. At 60 frames
            // per second a 0.2 second flash covers about 12 calls.
            if (++this.mFlashCount % 2 == 0)
            {
                sprite.material = this.mMaterial;
                this.mMaterial.shader = this.mDefaultShader;
            }
            else if (this.mBattleMonster.IsSynchro)
            {
                sprite.material = this.mSynchroMaterial;
            }
            else
            {
                sprite.material = this.mMaterial;
                this.mMaterial.shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
            }

            // The timer only runs down outside hit stop, so blinking continues for as long as hit
            // stop lasts.
            if (!this.mBattleMonster.IsHitStop)
            {
                this.mFlashTime -= Time.deltaTime;
                // At the end the default shader and white colour come back, and the counter reset
                // makes the next flash start on a flash frame.
                if (this.mFlashTime <= 0.0f)
                {
                    sprite.material = this.mMaterial;
                    this.mMaterial.shader = this.mDefaultShader;
                    this.mMaterial.color = Color.white;
                    this.mFlashTime = 0.0f;
                    this.mFlashCount = 0;
                }
            }
        }

        private partial class Aura : Fiber
        {
            /// <summary>
            /// Monster this aura belongs to.
            /// </summary>
            private Monster mMonster;

            /// <summary>
            /// Attaches itself to MonsterManager's FiberManager rather than the world's, runs
            /// S_FuncInit at once, then registers S_FuncMain under index 0 and S_FuncDraw under
            /// index 1.
            /// </summary>
            public Aura(Monster monster)
            {
                MonsterManager.Instance.FiberManager.Attach(this);
                this.mMonster = monster;
                this.S_FuncInit();

                this.Next(0, this.S_FuncMain);
                this.Next(1, this.S_FuncDraw);
            }

            /// <summary>
            /// Runs S_FuncTerm when the fiber is settled.
            /// </summary>
            protected override void settle()
            {
                this.S_FuncTerm();
            }
        }

        /// <summary>
        /// Chooses the noise texture tiling from mParamID; for example id 15 gives 2 across and 4
        /// down. Ids not listed, such as 119, 154, 160, 171 to 173 and anything above 176, keep the
        /// default of 1 by 1.
        /// </summary>
        public UnityEngine.Vector2 GetMonsterNoiseScale(int id)
        {
            Vector2 scale = Vector2.one;

            switch (this.mParamID)
            {
                case 0:
                case 1: scale.x = 0.5f; scale.y = 0.5f; break;
                case 2:
                case 13: scale.x = 2.0f; scale.y = 2.0f; break;
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12: scale.x = 2.0f; scale.y = 1.0f; break;
                case 14:
                case 15:
                case 16: scale.x = 2.0f; scale.y = 4.0f; break;
                case 17:
                case 18:
                case 19: scale.x = 4.0f; scale.y = 4.0f; break;
                case 20:
                case 21: scale.x = 1.0f; scale.y = 1.0f; break;
                case 22: scale.x = 2.0f; scale.y = 4.0f; break;
                case 23:
                case 24: scale.x = 4.0f; scale.y = 2.0f; break;
                case 25:
                case 26:
                case 27:
                case 28: scale.x = 4.0f; scale.y = 4.0f; break;
                case 29:
                case 30:
                case 31:
                case 32: scale.x = 2.0f; scale.y = 2.0f; break;
                case 33:
                case 34: scale.x = 4.0f; scale.y = 2.0f; break;
                case 35:
                case 36: scale.x = 4.0f; scale.y = 4.0f; break;
                case 37: scale.x = 4.0f; scale.y = 2.0f; break;
                case 38:
                case 39: scale.x = 2.0f; scale.y = 2.0f; break;
                case 40:
                case 41: scale.x = 2.0f; scale.y = 4.0f; break;
                case 42: scale.x = 2.0f; scale.y = 2.0f; break;
                case 43: scale.x = 4.0f; scale.y = 4.0f; break;
                case 44: scale.x = 4.0f; scale.y = 2.0f; break;
                case 45:
                case 46:
                case 47: scale.x = 4.0f; scale.y = 4.0f; break;
                case 48:
                case 49:
                case 50: scale.x = 4.0f; scale.y = 4.0f; break;
                case 51:
                case 53: scale.x = 2.0f; scale.y = 1.0f; break;
                case 52:
                case 54: scale.x = 2.0f; scale.y = 2.0f; break;
                case 55:
                case 56: scale.x = 2.0f; scale.y = 2.0f; break;
                case 57: scale.x = 2.0f; scale.y = 4.0f; break;
                case 58: scale.x = 2.0f; scale.y = 2.0f; break;
                case 59: scale.x = 2.0f; scale.y = 4.0f; break;
                case 60:
                case 61:
                case 62: scale.x = 4.0f; scale.y = 2.0f; break;
                case 63:
                case 64:
                case 65: scale.x = 4.0f; scale.y = 2.0f; break;
                case 66:
                case 67:
                case 68:
                case 69:
                case 70:
                case 71:
                case 72:
                case 73:
                case 74:
                case 75:
                case 76:
                case 77:
                case 78:
                case 79:
                case 80:
                case 81:
                case 82:
                case 83:
                case 84:
                case 85:
                case 86:
                case 87:
                case 88:
                case 89:
                case 90:
                case 91:
                case 92:
                case 93:
                case 94:
                case 95:
                case 96:
                case 97:
                case 98:
                case 99:
                case 100:
                case 101:
                case 102:
                case 103:
                case 104:
                case 105:
                case 106:
                case 107:
                case 108:
                case 109:
                case 110:
                case 111:
                case 112:
                case 113:
                case 114:
                case 115: scale.x = 1.0f; scale.y = 1.0f; break;

                case 116: scale.x = 2.0f; scale.y = 1.0f; break;
                case 117:
                case 118: scale.x = 2.0f; scale.y = 2.0f; break;
                case 122:
                case 124: scale.x = 1.0f; scale.y = 1.0f; break;
                case 123:
                case 125:
                case 126: scale.x = 1.0f; scale.y = 2.0f; break;
                case 127:
                case 128: scale.x = 1.0f; scale.y = 1.0f; break;
                case 129:
                case 130: scale.x = 4.0f; scale.y = 4.0f; break;
                case 131: scale.x = 2.0f; scale.y = 2.0f; break;
                case 132:
                case 133:
                case 134:
                case 135:
                case 136:
                case 137:
                case 138:
                case 139:
                case 140: scale.x = 4.0f; scale.y = 4.0f; break;
                case 141:
                case 142: scale.x = 4.0f; scale.y = 2.0f; break;
                case 143:
                case 144: scale.x = 2.0f; scale.y = 1.0f; break;
                case 145:
                case 146:
                case 147: scale.x = 4.0f; scale.y = 4.0f; break;
                case 148: scale.x = 4.0f; scale.y = 4.0f; break;
                case 149:
                case 150:
                case 151:
                case 152:
                case 153: scale.x = 4.0f; scale.y = 4.0f; break;
                case 155:
                case 156:
                case 157:
                case 158:
                case 159: scale.x = 4.0f; scale.y = 4.0f; break;
                case 161:
                case 162:
                case 163:
                case 164:
                case 165:
                case 166: scale.x = 2.0f; scale.y = 4.0f; break;
                case 167: scale.x = 4.0f; scale.y = 2.0f; break;
                case 168:
                case 169:
                case 170: scale.x = 4.0f; scale.y = 2.0f; break;
                case 174:
                case 175:
                case 176: scale.x = 4.0f; scale.y = 2.0f; break;

            }

            return scale;
        }

        /// <summary>
        /// First step of the shared appear sequence, chained through Next from 00 to 01 to 02: both
        /// sprites are hidden, collision is off and mTime is reset.
        /// </summary>
        protected void commontask_appear_00()
        {
            this.mBattleMonster.CollisionInfo.DisableCollision();
            if (this.mSprite != null)
            {
                this.mSprite.Hide(true);
            }
            if (this.mNoise != null)
            {
                this.mNoise.Hide(true);
            }

            this.mTime = 0.0f;

            this.Next(this.commontask_appear_01);
        }

        protected void commontask_appear_01()
        {
            if (this.mNoise != null)
            {
                this.mNoise.Hide(false);
            }
            // Both sprites start collapsed to zero width at the full height of 1.5, with the noise
            // visible and the shadow shown.
            this.mScale = new Vector3();
            this.mScale.x = 0.0f;
            this.mScale.y = 1.5f;
            this.mScale.z = 1.0f;
            if (this.mSprite != null)
            {
                this.mSprite.transform.localScale = this.mScale;
            }
            if (this.mNoise != null)
            {
                this.mNoise.transform.localScale = this.mScale;
            }
            this.mCount = 0;
            this.mBattleMonster.ShowShadow();
            this.Next(this.commontask_appear_02);
        }

        protected void commontask_appear_02()
        {
            // Width closes a tenth of the remaining gap each call, 0 then 0.15 then 0.285, so it
            // comes within 0.01 of 1.5 on the 48th call.
            this.mScale.x += (1.5f - this.mScale.x) / 10;
            if (this.mSprite != null)
            {
                this.mSprite.transform.localScale = this.mScale;
            }
            if (this.mNoise != null)
            {
                this.mNoise.transform.localScale = this.mScale;
            }
            // The main sprite is forced hidden each call, so only the noise shows while the width
            // grows; the branches below show the sprite again once it has.
            if (this.mSprite != null)
            {
                this.mSprite.Hide(true);
            }
            if (Mathf.Abs(this.mScale.x - 1.5f) < 0.01f)
            {
                // mTime counts in sixtieths of a second here. Below 10 the sprite and noise swap
                // every call; from 10 to 20 the noise shows when the whole part is divisible by 3,
                // so at 12.3 the noise shows and at 13.1 the sprite does.
                if (this.mTime < 10.0f)
                {
                    if ((this.mCount++ % 2) == 0)
                    {
                        if (this.mSprite != null)
                        {
                            this.mSprite.Hide(false);
                        }
                        if (this.mNoise != null)
                        {
                            this.mNoise.Hide(true);
                        }
                    }
                    else
                    {
                        if (this.mSprite != null)
                        {
                            this.mSprite.Hide(true);
                        }
                        if (this.mNoise != null)
                        {
                            this.mNoise.Hide(false);
                        }
                    }
                }
                else if ((int)this.mTime % 3 == 0)
                {
                    if (this.mSprite != null)
                    {
                        this.mSprite.Hide(true);
                    }
                    if (this.mNoise != null)
                    {
                        this.mNoise.Hide(false);
                    }
                }
                else
                {
                    if (this.mSprite != null)
                    {
                        this.mSprite.Hide(false);
                    }
                    if (this.mNoise != null)
                    {
                        this.mNoise.Hide(true);
                    }
                }
                // At 60 frames per second each call adds about 1, giving roughly 10 frames of fast
                // swapping and 10 frames of slower flicker.
                this.mTime += Time.deltaTime * 60.0f;
                if (this.mTime < 20.0f)
                {
                    return;
                }
                // Finish: the sprite is shown, the noise hidden and deactivated so OnPost stops
                // syncing it, the sprite's width set to exactly 1.5, StateIdle requested and
                // Zombie called.
                if (this.mSprite != null)
                {
                    this.mSprite.Hide(false);
                }
                if (this.mNoise != null)
                {
                    this.mNoise.Hide(true);
                    this.mNoise.SetActive(false);
                }
                this.mScale.x = 1.5f;
                if (this.mSprite != null)
                {
                    this.mSprite.transform.localScale = this.mScale;
                }
                this.mNextState = Monster.StateIdle;
                this.Zombie();
            }
        }

        /// <summary>
        /// Removes the monster from view and from hit checks in one step, then calls Kill.
        /// </summary>
        protected void commontask_hide_00()
        {
            if (this.mSprite != null)
            {
                this.mSprite.Hide(true);
            }
            if (this.mNoise != null)
            {
                this.mNoise.Hide(true);
            }
            this.mBattleMonster.HideShadow();

            this.mBattleMonster.CollisionInfo.DisableCollision();

            this.Kill();
        }

        /// <summary>
        /// Starts the death effect at the main sprite's position, so mSprite must be set here;
        /// collision is disabled first.
        /// </summary>
        protected void commontask_dead_00()
        {
            this.mBattleMonster.CollisionInfo.DisableCollision();
            this.mDeadEffectTask = new DeadEffect(this.mSprite.transform.position);
            this.mTime = 0.0f;
            this.Next(this.commontask_dead_01);
        }

        /// <summary>
        /// The sprite stays visible for the first 0.1 seconds and is hidden after that; mTime is in
        /// seconds here, unlike the appear steps. Once the effect's Manager is null, StateHide is
        /// requested.
        /// </summary>
        protected void commontask_dead_01()
        {
            if (this.mSprite != null)
            {
                this.mSprite.Hide((this.mTime > 0.1f));
            }
            this.mTime += Time.deltaTime;
            if (this.mDeadEffectTask.Manager == null)
            {
                this.mNextState = Monster.StateHide;
                this.Zombie();
            }
        }

        /// <summary>
        /// The first catch step only moves on; the second checks every call and returns to
        /// StateIdle once the CATCH flag has been cleared.
        /// </summary>
        protected void commontask_catch_00()
        {
            this.Next(this.commontask_catch_01);
        }

        protected void commontask_catch_01()
        {
            if (!this.mBattleMonster.IsFlag(BattleObject.eFlag.CATCH))
            {
                this.mNextState = Monster.StateIdle;
                this.Zombie();
            }
        }


        /// <summary>
        /// Number of obstacle types held in BTLOBS_ID_BOMB.
        /// </summary>
        protected int BtlObs_GetBombMax()
        {
            return this.BTLOBS_ID_BOMB.Length;
        }

        /// <summary>
        /// Linear scan that returns true on the first match and false when nothing matches or the
        /// list is empty.
        /// </summary>
        protected bool BtlObs_IsBombID(ObstacleData.eObstacleType id)
        {
        	for(int	no=0; no<this.BtlObs_GetBombMax(); no++ )
		    {
		    	if(	this.BTLOBS_ID_BOMB[no]==id )
		    	{
		    		return	true;
		    	}
		    }
		    return false;
        }
        protected bool BtlObs_IsBomb(BattleObs obs)
        {
            return this.BtlObs_IsBombID(obs.ObstacleType);
        }

        /// <summary>
        /// Sets CATCH on the obstacle, not on this monster.
        /// </summary>
        protected void BtlEnm_SetFlagCatch(BattleObs obs)
        {
            obs.SetFlag(BattleObject.eFlag.CATCH);
        }





        /// <summary>
        /// Holds a prefab name, a dead animation id and an X/Y offset; the constructor takes X
        /// before Y.
        /// </summary>
        public struct DeadExp1Data
        {
            public string exp1_PrefabName;
            public int exp1_DeadAnimID;

            public float exp1_OffsetY;
            public float exp1_OffsetX;

            public DeadExp1Data(string in_prefabName, int in_deadAnimID, float in_offsetX, float in_offsetY)
            {
                this.exp1_PrefabName = in_prefabName;
                this.exp1_DeadAnimID = in_deadAnimID;
                this.exp1_OffsetX = in_offsetX;
                this.exp1_OffsetY = in_offsetY;
            }
        };

        /// <summary>
        /// Returns false until one of the init methods below has created the effect.
        /// </summary>
        protected bool BossExp1_IsActive()
        {
            if (this.mBossDeadEffect != null)
            {
                return this.mBossDeadEffect.BossExp1_IsActive();
            }
            return false;
        }

        /// <summary>
        /// Each init wrapper creates the BossDeadEffect on first use and reuses it afterwards,
        /// passing this monster along.
        /// </summary>
        protected void BossExp1_Init(BossDeadEffect.BossExp1Arg arg1, BossDeadEffect.BossExp1Arg arg2)
        {
            if (this.mBossDeadEffect == null)
            {
                this.mBossDeadEffect = new BossDeadEffect();
            }

            // イニシャライズ処理
            this.mBossDeadEffect.BossExp1_Init(arg1, arg2, this);
        }

        /// <summary>
        /// Uses a fixed prefab path and dead animation 0.
        /// </summary>
        protected void BossExp1_Init()
        {
            if (this.mBossDeadEffect == null)
            {
                this.mBossDeadEffect = new BossDeadEffect();
            }

            // イニシャライズ処理
            this.mBossDeadEffect.BossExp1_InitEnm("Prefabs/Boss/Boss00_b", 0, this);
        }

        protected void BossExp1_Init1(BossDeadEffect.BossExp1Arg arg)
        {
            if (this.mBossDeadEffect == null)
            {
                this.mBossDeadEffect = new BossDeadEffect();
            }
            this.mBossDeadEffect.BossExp1_Init1(arg, this);
        }

        protected void BossExp1_InitEnm(string inPrefabName, int inDeadAnimID)
        {
            if (this.mBossDeadEffect == null)
            {
                this.mBossDeadEffect = new BossDeadEffect();
            }

            // イニシャライズ処理
            this.mBossDeadEffect.BossExp1_InitEnm(inPrefabName, inDeadAnimID, this);
        }

        protected void BossExp_HasAnimation(BossDeadEffect.BossExp1Arg arg1, BossDeadEffect.BossExp1Arg arg2)
        {
            if (this.mBossDeadEffect == null)
            {
                this.mBossDeadEffect = new BossDeadEffect();
            }
            this.mBossDeadEffect.BossExp_HasAnimation(arg1, arg2, this);
        }

        /// <summary>
        /// Does not create the effect, so one of the init methods must have run first; returns
        /// whatever BossExp1_proc reports for this call.
        /// </summary>
        protected bool BossExp1_Proc()
        {
            // 爆発処理
            return this.mBossDeadEffect.BossExp1_proc(this);
        }
    }
}
