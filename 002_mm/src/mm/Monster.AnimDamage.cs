/*
 * Gives each monster a set of helpers its behaviour code calls every frame: reading and moving its
 * own screen position and the player's, random numbers, creating, posing, advancing and releasing
 * AnimSprite objects, collision, screen fades, shadows, touch tests, smoothing, damage requests
 * and a bitmask of state flags. A sprite is created hidden by BtlAnm_Entry, posed by
 * BtlAnm_SetPos, SetAfn or SetScale, advanced by BtlAnm_Main, unhidden by BtlAnm_Draw and released
 * by BtlAnm_Leave. The effect id, effect countdown, blink counter and animation mode are single
 * fields shared by every sprite the monster passes in, and BtlAnm_Init resets them together. Throw
 * damage works in two steps: BtlDmg_ThrowInit stores an id and attack parameters, and a later
 * BtlDmg_Throw uses them before the thrown object's own. The damage helpers turn each BattleDamage
 * result into 1 for a hit, 2 for a guard and 0 otherwise.
 */
using UnityEngine;

namespace mm
{
    public abstract partial class Monster : Rigidbody
    {
        #region // ***** Monster *****

        /// <summary>
        /// Player Pos
        /// </summary>
        public Vector3 _ply
        {
            get
            {
                // Fetches the battle player again on every read. x and y come from its screen
                // position and z from its ZOffset, so the vector holds screen coordinates plus a
                // depth value.
                BattleObject player = BattlePlayer.GetBattlePlayer;
                return new Vector3(player.ScreenPosition.x, player.ScreenPosition.y, player.ZOffset);
            }
        }

        public float _ply_x
        {
            get
            {
                // Uses the same source as _ply but returns only one component, fetching the player
                // again on each call.
                BattleObject player = BattlePlayer.GetBattlePlayer;
                return player.ScreenPosition.x;
            }
        }

        public float _ply_y
        {
            get
            {
                BattleObject player = BattlePlayer.GetBattlePlayer;
                return player.ScreenPosition.y;
            }
        }

        public float _ply_z
        {
            get
            {
                BattleObject player = BattlePlayer.GetBattlePlayer;
                return player.ZOffset;
            }
        }

        public Vector3 _obj
        {
            get
            {
                // Packs this monster's screen x and y with its ZOffset as z, the same layout _ply
                // uses for the player.
                BattleObject monster = this.BattleMonster;
                return new Vector3(monster.ScreenPosition.x, monster.ScreenPosition.y, monster.ZOffset);
            }
            set
            {
                // The setter splits the vector back: x and y go into ScreenPosition and z into
                // ZOffset.
                BattleObject monster = this.BattleMonster;
                monster.ScreenPosition = value;
                monster.ZOffset = value.z;
            }
        }

        /// <summary>
        /// X position
        /// </summary>
        public float _obj_x
        {
            get
            {
                BattleObject monster = this.BattleMonster;
                return monster.ScreenPosition.x;
            }
            set
            {
                BattleObject monster = this.BattleMonster;
                // Rebuilds ScreenPosition with the current y so only x changes; ZOffset is not
                // touched.
                monster.ScreenPosition = new Vector2(value, monster.ScreenPosition.y);
            }
        }

        /// <summary>
        /// Y position
        /// </summary>
        public float _obj_y
        {
            get
            {
                BattleObject monster = this.BattleMonster;
                return monster.ScreenPosition.y;
            }
            set
            {
                BattleObject monster = this.BattleMonster;
                monster.ScreenPosition = new Vector2(monster.ScreenPosition.x, value);
            }
        }

        /// <summary>
        /// Z position
        /// </summary>
        public float _obj_z
        {
            get
            {
                BattleObject monster = this.BattleMonster;
                return monster.ZOffset;
            }
            set
            {
                BattleObject monster = this.BattleMonster;
                // Only the depth changes; the screen x and y stay as they are.
                monster.ZOffset = value;
            }
        }

        public float GetDeltaTime
        {
            get
            {
                // Converts frame time into 60 Hz frame units. At 60 fps it is 1.0, and at 30 fps
                // (deltaTime about 0.0333) it is about 2.0, so counters reduced by it run at the
                // same real-time rate at any frame rate.
                return Time.deltaTime * 60f;
            }
        }

        public int Randi(int a)
        {
            // Both Randi overloads pass their bounds straight to the monster's mRand generator.
            return mRand.Next(a);
        }
    
        public int Randi(int a, int b)
        {
            return mRand.Next(a, b);
        }

        public float Randf(float a)
        {
            float et_rand_max, et_rand_min;

            // Orders the bounds so the result lies between 0 and a for either sign: Randf(-5)
            // calls Range(-5, 0) and Randf(5) calls Range(0, 5).
            if (a < 0.0f)
            {
                et_rand_min = 0.0f;
                et_rand_max = a;
            }
            else
            {
                et_rand_min = a;
                et_rand_max = 0.0f;
            }

            return UnityEngine.Random.Range(et_rand_max, et_rand_min);
        }

        public float Randf(float a, float b)
        {
            float et_rand_max = a;
            float et_rand_min = b;
            // Passes a and b to Unity's Random.Range in the order given, so Randf(2, 4) yields a
            // value from 2 to 4.
            return UnityEngine.Random.Range(et_rand_max, et_rand_min);
        }

        #endregion



        #region // ***** バトル用アニメ *****

        /// <summary>
        /// バトル用アニメ テクスチャが同じでフレームの範囲で持っているとき用
        /// </summary>
        public void BtlAnm_SetAnm(AnimSprite anm, int animID, int eoa, bool inIsSetAnim)
        {
            if (anm != null)
            {
                // Plays animID with the inIsSetAnim flag; a null anm is ignored.
                anm.PlayAnimation(animID, inIsSetAnim);
            }
        }
        /// <summary>
        /// 値から変換する
        /// </summary>
        public void BtlAnm_SetAfn(AnimSprite anm, float rot, Vector2 scale)
        {
            // Splits the Vector2 and calls the float overload, which applies the flip, the 1.5
            // factor and the rotation.
            BtlAnm_SetAfn(anm, rot, scale.x, scale.y);
        }

        /// <summary>
        /// 値から変換する
        /// </summary>
        public void BtlAnm_SetAfn(AnimSprite anm, float rot, float scalex, float scaley)
        {
            // The flip is read before the rotation is overwritten, because after that a negative x
            // scale is the only sign of a flip.
            if (anm != null)
            {
                // 反転してるかどうか
                if (BtlAnm_GetFlipH(anm))
                {
                    // A flipped sprite is mirrored by a negative x scale, since the z rotation below
                    // replaces the flip rotation; BtlAnm_GetFlipH reads that negative scale as flipped
                    // on the next call. The 1.5 factor below is applied to every scale, so a scale of
                    // (1, 1) becomes (1.5, 1.5, 1.5).
                    scalex = -scalex;
                }

                // Example: a scale of (1, 1) on a flipped sprite becomes (-1.5, 1.5, 1.5).
                anm.transform.localScale = new Vector3(scalex, scaley, 1) * 1.5f;

                //Rotate するとき
                anm.transform.rotation = Quaternion.AngleAxis(-rot, Vector3.forward);           
            }

        }

        /// <summary>
        /// 値から変換する
        /// </summary>
        public void BtlAnm_SetRot(AnimSprite anm, float rot)
        {
            if (anm != null)
            {           
                // Replaces the whole rotation with a z rotation of -rot degrees, so a flip that
                // BtlAnm_SetFlipH stored as a rotation is lost.
                anm.transform.rotation = Quaternion.AngleAxis(-rot, Vector3.forward);
            }
        }

        /// <summary>
        /// 値から変換する
        /// </summary>
        public void BtlAnm_SetScale(AnimSprite anm, Vector2 scale)
        {
            // Splits the Vector2 and calls the float overload.
            BtlAnm_SetScale(anm, scale.x, scale.y);
        }

        /// <summary>
        /// 値から変換する
        /// </summary>
        public void BtlAnm_SetScale(AnimSprite anm, float scalex, float scaley)
        {
            // Mirrors a flipped sprite through a negative x scale and applies the same 1.5 factor
            // as BtlAnm_SetAfn, but leaves the rotation alone. Example: a scale of (2, 1) on a
            // flipped sprite becomes (-3, 1.5, 1.5).
            if (anm != null)
            {
                // 反転してるかどうか
                if (BtlAnm_GetFlipH(anm)) 
                {
                    scalex = -scalex;
                }

                anm.transform.localScale = new Vector3(scalex, scaley, 1) * 1.5f;
            }

        }

        public void BtlAnm_SetPos(AnimSprite anm, Vector2 pos)
        {
            if (anm != null)
            {
                // Converts the screen position to world x and y through the camera. The draw
                // priority computed from the same screen position becomes world z, so depth
                // sorting follows CalcDrawPriority.
                Vector3 global = CalcCamera.ScreenToGlobal(pos);
                float drawPriority = BattleObject.CalcDrawPriority(pos);
                anm.transform.position = new Vector3(global.x, global.y, drawPriority);
            }

        }

        public void BtlAnm_SetPos(AnimSprite anm, Vector3 pos)
        {
            if (anm != null)
            {               
                // Here pos.z is added to world y as a height above the ground point.
                Vector3 global = CalcCamera.ScreenToGlobal(pos);
                float drawPriority = BattleObject.CalcDrawPriority(pos);
                anm.transform.position = new Vector3(global.x, global.y + pos.z, drawPriority);
            }

        }

        public void BtlAnm_SetPos(AnimSprite anm, Vector2 pos, float prio)
        {
            if (anm != null)
            {
                // Uses the caller's prio as world z in place of a computed draw priority.
                Vector3 global = CalcCamera.ScreenToGlobal(pos);
                anm.transform.position = new Vector3(global.x, global.y, prio);
            }

        }

        public void BtlAnm_SetPos(AnimSprite anm, Vector3 pos, float prio)
        {
            if (anm != null)
            {
                Vector3 global = CalcCamera.ScreenToGlobal(pos);
                // Combines the height offset of the Vector3 overload with a priority given by the
                // caller.
                anm.transform.position = new Vector3(global.x, global.y + pos.z, prio);
            }

        }

        public void BtlAnm_SetFlipH(bool blFlip)
        {
            // Acts on the monster's main sprite, mSprite.
            BtlAnm_SetFlipH(mSprite, blFlip);
        }

        public void BtlAnm_SetFlipH(AnimSprite anm, bool blFlip)
        {
            if (anm != null)
            {
                // The flip is stored as a whole rotation, so this replaces any z rotation set
                // earlier, and drops the mirroring BtlAnm_SetAfn keeps in a negative x scale.
                anm.transform.rotation = Quaternion.AngleAxis(blFlip ? 180.0f : 0.0f, Vector3.up);
                // Keeps the y and z scale and removes only a negative x sign, so the 1.5 factor
                // from earlier scaling calls remains.
                anm.transform.localScale = new Vector3(Mathf.Abs(anm.transform.localScale.x), anm.transform.localScale.y, anm.transform.localScale.z);
            }
        }

        /// <summary>
        /// スプライトが左右反転してるかを返す。
        /// </summary>
        public bool BtlAnm_GetFlipH()
        {
            return (BtlAnm_GetFlipH(mSprite));
        }

        /// <summary>
        /// スプライトが左右反転してるかを返す。
        /// </summary>
        public bool BtlAnm_GetFlipH(AnimSprite anm)
        {
            if (anm != null)
            {
                // Flipped means the rotation is exactly 180 degrees about the up axis, the value
                // BtlAnm_SetFlipH writes, or a negative x scale, the mirroring BtlAnm_SetAfn keeps
                // after replacing that rotation. Any other rotation, such as one set by BtlAnm_SetRot,
                // reads as not flipped.
                return (anm.transform.rotation == Quaternion.AngleAxis(180.0f, Vector3.up) || anm.transform.localScale.x < 0);
            }
            // A null sprite reads as not flipped.
            return false;
        }

        /// <summary>
        /// sprite のマテリアルを eff に合わせて変更する
        /// </summary>
        public void BtlAnm_SetEff(int eff)
        {
            BtlAnm_SetEff(mSprite, eff);
        }

        /// <summary>
        /// sprite のマテリアルを eff に合わせて変更する
        /// </summary>
        public void BtlAnm_SetEff(AnimSprite anm, int eff)
        {
            if (anm != null)
            {
                // Changes the shader on the sprite mesh's material directly.
                SpriteMesh mesh = (SpriteMesh)anm.Sprite.spriteMesh;
                Material material;
                material = mesh.material;

                // eff に合わせてマテリアルを変更
                _BtlAnm_eff = eff;
                // The id is stored before the switch so BtlAnm_Draw can read it. 0 restores the
                // default shader, 1 uses the battle text shader, 2 leaves the shader to the
                // alternation in BtlAnm_Draw, and any other value changes only the stored id.
                switch (eff)
                {
                    // 標準
                    case 0:
                        material.shader = mDefaultShader;
                        break;

                    // 文章用
                    case 1:
                        material.shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
                        break;

                    // 点滅
                    case 2:
                        break;
                }
            }
        }

        /// <summary>
        /// BtlAnm_SetEff 後に一時処理したあとでマテリアルを戻す
        /// </summary>
        public void BtlAnm_SetEff_Term(AnimSprite anm, int eff, int cnt)
        {
            // The countdown is set before the effect so BtlAnm_Main counts down from this value.
            // It is measured in 60 Hz frame units, so cnt 30 lasts about half a second before the
            // shader returns to id 0. There is only one countdown field, so a later call replaces
            // an earlier one.
            _BtlAnm_cntEff = cnt;
            BtlAnm_SetEff(anm, eff);
        }

        /// <summary>
        /// 生成する
        /// </summary>
        public void BtlAnm_Entry(ref AnimSprite anm, string prefabName)
        {
            // Loads the prefab by resource name and calls the PackedSprite overload.
            BtlAnm_Entry(ref anm, PackedSprite.LoadFromResource(prefabName));
        }
    
        public void BtlAnm_Entry(ref AnimSprite anm, string prefabName, string anim)
        {
            BtlAnm_Entry(ref anm, PackedSprite.LoadFromResource(prefabName));
            // Starts the named animation right after creation; the sprite stays hidden until
            // BtlAnm_Draw.
            anm.PlayAnimation(anim, true);
        }

        public void BtlAnm_Entry(ref AnimSprite anm, string prefabName, int anim)
        {
            BtlAnm_Entry(ref anm, PackedSprite.LoadFromResource(prefabName));
            anm.PlayAnimation(anim, true);
        }

        /// <summary>
        /// 生成する
        /// </summary>
        public void BtlAnm_Entry(ref AnimSprite anm, PackedSprite prefab)
        {
            // The new sprite replaces whatever the ref held. BtlAnm_Leave is the call that
            // unregisters and deletes a sprite.
            anm = new AnimSprite(PackedSprite.Instantiate(prefab, Vector3.zero, Quaternion.identity));
            // Registering with MonsterManager here pairs with RemoveSprite in BtlAnm_Leave.
            MonsterManager.Instance.AddSprite(anm);
            anm.Sprite.CalcCamera = CalcCamera.GetCamera;
            anm.Hide(true);     // 生成直後は描画しない
        }

        public void BtlAnm_Entry(ref AnimSprite anm, PackedSprite prefab, string anim)
        {
            BtlAnm_Entry(ref anm, prefab);
            anm.PlayAnimation(anim, true);
        }

        public void BtlAnm_Entry(ref AnimSprite anm, PackedSprite prefab, int anim)
        {
            BtlAnm_Entry(ref anm, prefab);
            anm.PlayAnimation(anim, true);
        }

        /// <summary>
        /// sprite の解放をする
        /// </summary>
        public void BtlAnm_Leave(ref AnimSprite anm)
        {
            if (anm != null)
            {
                // Unregisters before deleting, then clears the caller's reference so a second call
                // does nothing.
                MonsterManager.Instance.RemoveSprite(anm);
                anm.DeleteSprite();
                anm = null;
            }
        }

        /// <summary>
        /// 描画をしない
        /// </summary>
        public void BtlAnm_Hide(AnimSprite anm)
        {
            if (anm != null)
            {
                // Only hides the sprite; it stays registered and active.
                anm.Hide(true);     // 毎回書かなくては書かなくて良いかもしれない
            }
        }

        /// <summary>
        /// Active移行
        /// </summary>
        public void BtlAnm_Active(AnimSprite anm, bool flag)
        {
            if (anm != null)
            {
                // Deactivating hides the sprite first. Activating does not unhide it, which is
                // left to BtlAnm_Draw.
                if (!flag)
                {
                    anm.Hide(true);
                }
                anm.SetActive(flag);
            }
        }

        /// <summary>
        /// sprite の処理の初期化をする
        /// </summary>
        public void BtlAnm_Init()
        {
            // Resets the blink counter, effect id, effect countdown and mode that every BtlAnm
            // call on this monster shares.
            _BtlAnm_cnt = 0;
            _BtlAnm_eff = 0;
            _BtlAnm_cntEff = 0;
            _BtlAnm_Mode = 0;
        }

        /// <summary>
        /// スプライトを更新する
        /// </summary>
        public void BtlAnm_Main()
        {
            BtlAnm_Main(mSprite);
        }

        /// <summary>
        /// scale」指定でスプライトを更新する
        /// </summary>
        public void BtlAnm_Main(float scale)
        {
            BtlAnm_Main(mSprite, scale);
        }

        /// <summary>
        /// スプライトを更新する
        /// </summary>
        public void BtlAnm_Main(AnimSprite anm)
        {
            // A scale of 1.0 steps the animation by exactly one frame time.
            BtlAnm_Main(anm, 1.0f);
        }

        /// <summary>
        /// scale」指定でスプライトを更新する
        /// </summary>
        public void BtlAnm_Main(AnimSprite anm, float scale)
        {
            if (anm != null)    // たまにおちてた。。。
            {
                // 設定した値以下になったらマテリアルを標準に戻す
                if (_BtlAnm_cntEff > 0)
                {
                    // Counts down in 60 Hz frame units from GetDeltaTime. At zero the count is
                    // clamped and the shader returns to the default; because this also sets the
                    // stored effect to 0, it ends effect 2 blinking too.
                    _BtlAnm_cntEff -= GetDeltaTime;
                    if (_BtlAnm_cntEff <= 0)
                    {
                        _BtlAnm_cntEff = 0;
                        BtlAnm_SetEff(anm, 0);
                    }
                }
                // Only sprites that do not animate themselves are stepped here. scale multiplies
                // the elapsed time, so 0.5 plays at half speed and 2 at double speed.
                if (anm.Sprite.AutoAnimation == false)
                {
                    //加速度反映
                    anm.Sprite.StepAnim(Time.deltaTime * scale);
                }
            }
        }

        /// <summary>
        /// スプライトを描画する
        /// </summary>
        public void BtlAnm_Draw()
        {
            BtlAnm_Draw(mSprite);
        }

        /// <summary>
        /// スプライトを描画する
        /// </summary>
        public void BtlAnm_Draw(AnimSprite anm)
        {
            if (anm != null)
            {
                // Effect 2 blinks by swapping the shader on every draw. The counter is read before
                // it is incremented, so counts 0, 2 and 4 use the default shader and 1, 3 and 5
                // the text shader.
                if (_BtlAnm_eff == 2)
                {
                    SpriteMesh mesh = (SpriteMesh)anm.Sprite.spriteMesh;
                    Material material;
                    material = mesh.material;

                    if (_BtlAnm_cnt++ % 2 != 0)
                    {
                        material.shader = BattleManager.GetBattleManager.TextShaderMaterial.shader;
                    }
                    else
                    {
                        material.shader = mDefaultShader;
                    }
                }
                // Each draw unhides the sprite, reversing the hide done at creation or by
                // BtlAnm_Hide.
                anm.Hide(false);
            }
        }

        /// <summary>
        /// スプライトを再設定する
        /// </summary>
        public void BtlAnm_Reboot()
        {
            BtlAnm_Reboot(mSprite);
        }

        /// <summary>
        /// スプライトを再設定する
        /// </summary>
        public void BtlAnm_Reboot(AnimSprite anm)
        {
            if (anm != null)
            {
                // Plays the current animation index again with the same true flag BtlAnm_Entry
                // passes.
                anm.PlayAnimation(anm.CurAnimIndex, true);
            }
        }

        /// <summary>
        /// enemy に設定されたアニメかを返す
        /// </summary>
        private bool _BtlAnm_IsSetAnm()
        {
            // Mode 0 counts as set only once a table has been given; any other mode always counts
            // as set.
            if (_BtlAnm_Mode == 0)
            {
                return (_BtlAnm_Table != null);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// mode を変更する
        /// </summary>
        public void BtlAnm_SetMode(int mode)
        {
            _BtlAnm_Mode = mode;
        }

        /// <summary>
        /// アニメのテーブルを設定する
        /// </summary>
        public void BtlAnm_SetTable(string[] table, int num)
        {
            // Setting a table also returns the mode to 0, so _BtlAnm_IsSetAnm depends on the table
            // again.
            _BtlAnm_Table = table;
            _BtlAnm_Mode = 0;
        }

        /// <summary>
        /// スプライトのフレームを取得する
        /// </summary>
        public int BtlAnm_GetFrame()
        {
            return BtlAnm_GetFrame(mSprite);
        }

        /// <summary>
        /// スプライトのフレームを取得する
        /// </summary>
        public int BtlAnm_GetFrame(AnimSprite anm)
        {
            if (anm != null)
            {
                // Reads the position of the current animation as a TextureAnimationInstance; a
                // null sprite reads as frame 0.
                var anim = anm.Sprite.GetCurAnim() as TextureAnimationInstance;
                return anim.GetCurPosition();
            }
            return 0;
        }

        /// <summary>
        /// スプライトのポーズをする
        /// </summary>
        public void BtlAnm_SetPause(bool pause)
        {
            BtlAnm_SetPause(mSprite, pause);
        }

        /// <summary>
        /// スプライトのポーズをする
        /// </summary>
        public void BtlAnm_SetPause(AnimSprite anm, bool pause)
        {
            if (anm != null)
            {
                if (pause)
                {
                    anm.Sprite.SuperPauseAnim();
                }
                else
                {
                    anm.Sprite.SuperUnpauseAnim();
                }
            }
        }

        /// <summary>
        /// 現在のフレームのオフセットを取得
        /// </summary>
        public Vector3 BtlAnm_GetOffset(BTLANM_OFFSET[] table)
        {
            // The overloads without a scale argument use a scale of 3.
            return BtlAnm_GetOffset(mSprite, table, 3f);
        }

        public Vector3 BtlAnm_GetOffset(BTLANM_OFFSET[] table, float scale)
        {
            return BtlAnm_GetOffset(mSprite, table, scale);
        }

        /// <summary>
        /// 現在のフレームのオフセットを取得
        /// </summary>
        public Vector3 BtlAnm_GetOffset(AnimSprite anm, BTLANM_OFFSET[] table)
        {
            return BtlAnm_GetOffset(anm, table, 3f);
        }

        /// <summary>
        /// 現在のフレームのオフセットを取得
        /// </summary>
        public Vector3 BtlAnm_GetOffset(AnimSprite anm, BTLANM_OFFSET[] table, float scale)
        {
            Vector3 offset = Vector3.zero;
            int i = 0;

            // The table must end with an entry whose frame is -1, since the loop has no other
            // limit. The loop picks the first entry whose frame is greater than the current frame,
            // so each entry covers the frames before its own. Example: entries (10, (2, 1)), (20,
            // (4, 3)) and a -1 terminator, at frame 12 with scale 3, give (12, 0, -9). Reaching
            // the -1 entry returns zero.
            for (; ; )
            {
                if (table[i].frame == -1)
                {
                    break;
                }
                if (BtlAnm_GetFrame(anm) < table[i].frame)
                {
                    offset.x = table[i].offset.x * scale;
                    // The table's y becomes a negated z, and y stays 0.
                    offset.z = -table[i].offset.y * scale;
                    if (BtlAnm_GetFlipH(anm))
                    {
                        // Mirrors x when the sprite is flipped, so the offset follows the way the
                        // sprite faces.
                        offset.x = -offset.x;
                    }
                    break;
                }
                i++;
            }

            return offset;
        }

        #endregion

        #region // ***** 当たり判定用関数 *****

        /// <summary>
        /// 当たってるかどうかを返す
        /// </summary>
        public bool BtlCol_IsHit()
        {
            return BtlCol_IsHit(this.BattleMonster);
        }

        /// <summary>
        /// 当たってるかどうかを返す
        /// </summary>
        public bool BtlCol_IsHit(BattleMonster monster)
        {
            // Reads the collision result held for the given monster.
            return monster.CollisionInfo.IsHit;
        }

        /// <summary>
        /// 当たり判定をsleepさせるかどうかを設定する
        /// </summary>
        public void BtlCol_Sleep(bool bSleep)
        {
            BtlCol_Sleep(this.BattleMonster, bSleep);
        }

        /// <summary>
        /// 当たり判定をsleepさせるかどうかを設定する
        /// </summary>
        public void BtlCol_Sleep(BattleMonster monster, bool bSleep)
        {
            if (bSleep)
            {
                // Sleeping disables the monster's collision; waking enables it again.
                monster.CollisionInfo.DisableCollision();
            }
            else
            {
                monster.CollisionInfo.EnabelCollision();
            }
        }

        /// <summary>
        /// 押し出し判定チェック
        /// </summary>
        public void BtlCol_Detach(ref Vector2 pos)
        {
            BtlCol_Detach(this.BattleMonster, ref pos);
        }

        /// <summary>
        /// 押し出し判定チェック
        /// </summary>
        public void BtlCol_Detach(BattleMonster monster, ref Vector2 pos)
        {
            // Adds half of the collision push-out vector, so a Result of (4, -2) moves pos by (2,
            // -1).
            pos += monster.CollisionInfo.Result * 0.5f;
        }

        #endregion

        #region // ***** エフェクト関数 *****

        /// <summary>
        /// 死亡時のエフェクトを行う。
        /// </summary>
        public void BtlEff_Dead(Vector3 pos, bool flag)
        {
            // Creates the effect at the main sprite's current world position.
            DeadEffect dead_anim_effect = new DeadEffect(mSprite.transform.position);
        }

        #endregion




        #region // ***** フェード関数 *****

        /// <summary>
        /// 画面フェードを設定する。
        /// </summary>
        public void EasyFade_Set(int mode, int bri, float val)
        {
            switch (mode)
            {
                case 0:
                    // Mode 0 fades between brightness levels. bri is clamped between 0 and
                    // BTLENMSHOT_ENDFLG_ENMDEAD, and each level adds 1/16 of full white alpha.
                    if (bri < 0) bri = 0;
                    if (bri > BTLENMSHOT_ENDFLG_ENMDEAD) bri = BTLENMSHOT_ENDFLG_ENMDEAD;

                    float fade_st = (_EasyFade_bright > 0) ? (float)_EasyFade_bright / 16.0f : 0;
                    float fade_ed = (bri > 0) ? (float)bri / 16.0f : 0;
                    float diff = Mathf.Abs(fade_st - fade_ed);
                    Global.CameraFade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, fade_st));
                    // Starts from the previous level's alpha, fades to the new one, and uses diff
                    // / val as the fade time, so val acts as an alpha rate. Example: going from
                    // level 0 to bri 8 with val 0.5 fades alpha from 0 to 0.5 with a time of 1.0.
                    Global.CameraFade.StartFade(new Color(1, 1, 1, fade_ed), diff / val);
                    // The new level is kept as the starting point of the next mode 0 fade.
                    _EasyFade_bright = bri;
                    break;
                case 2:
                    // Mode 2 flashes to full white, fades to clear with a time of 1.0 and resets
                    // the stored level to 0. Other modes do nothing.
                    Global.CameraFade.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
                    Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), 1.0f);
                    _EasyFade_bright = 0;
                    break;
            }
        }

        /// <summary>
        /// フェードが終了したかを返す。
        /// </summary>
        public bool EasyFade_IsEnd()
        {
            // True when the camera fade reports that no fade is running.
            return !Global.CameraFade.IsFade();
        }

        #endregion



        #region // ***** 影関数 *****

        /// <summary>
        /// 影を作る
        /// </summary>
        public ObjectShadow BtlSdw_Entry(int size)
        {
            // The size index is shifted by one into eShadowSize, so size 0 maps to the enum value
            // 1.
            ObjectShadow.eShadowSize s = (ObjectShadow.eShadowSize)(size + 1);
            ObjectShadow shadow = new ObjectShadow(s);
            // Starts hidden; BtlSdw_Draw shows it.
            shadow.SetShow(false);
            return shadow;
        }

        /// <summary>
        /// 影を描画する
        /// </summary>
        public void BtlSdw_Draw(ObjectShadow shadow, Vector3 pos)
        {
            pos.z = 0; // これいれないとコマンド中の影がおかしくなることがある　タンクで確認
            // Zeroing z matters because the Vector3 BtlAnm_SetPos adds z to world y. This keeps
            // the shadow at the ground point even while the monster is raised.
            BtlAnm_SetPos(shadow.ShadowSprite, pos);
            // BtlSdw_GetDisp returns true in the code shown, so every draw shows the shadow.
            shadow.SetShow(BtlSdw_GetDisp());
        }

        /// <summary>
        /// 影を開放する
        /// </summary>
        public void BtlSdw_Leave(ref ObjectShadow shadow)
        {
            if (shadow != null)
            {
                // Releases the shadow and then clears the caller's reference, so a repeat call
                // does nothing.
                shadow.ReleaseShadow();
                shadow = null;
            }
        }

        /// <summary>
        /// 影を消す
        /// </summary>
        public void BtlSdw_Hide(ObjectShadow shadow)
        {
            if (shadow != null)
            {
                shadow.SetShow(false);      // 毎回書かなくては書かなくて良いかもしれない
            }
        }

        /// <summary>
        ///  影を表示するかどうかを返す
        /// </summary>
        public bool BtlSdw_GetDisp()
        {
            bool blFlag = true;

            return (blFlag);
        }

        #endregion



        #region // ***** 共通処理 *****

        /// <summary>
        /// 指定の敵がタッチされているかどうかを返す
        /// </summary>
        public bool BtlTouch_IsTouch(Monster enm)
        {
            // Checks the touch trigger first and the current touch second. Either one counts only
            // when it is an ENEMY object and is the same BattleMonster instance as enm's.
            BattleTouch _touch = BattlePlayer.GetBattlePlayer.BattleTouch;
            if (_touch.TouchTriggerObject != null)
            {
                if (_touch.TouchTriggerObject.Type == BattleObject.eBattleObjectType.ENEMY)
                {
                    if (_touch.TouchTriggerObject == enm.BattleMonster)
                    {
                        return true;
                    }
                }
            }
            if (_touch.TouchCurrentObject != null)
            {
                if (_touch.TouchCurrentObject.Type == BattleObject.eBattleObjectType.ENEMY)
                {
                    if (_touch.TouchCurrentObject == enm.BattleMonster)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion


        #region // ***** 汎用処理 *****

        /// <summary>
        /// 回復値をポップ表示する。
        /// </summary>
        public void BtlPop_Recover(int num)
        {
            // Shows num as a recovery-coloured pop number over this monster, with no attribute.
            BattleCommonUI common_ = BattleCommonUI.GetBattleCommonUI;
            common_.EntryPopNumber(this.BattleMonster, num, PopNumberTask.eColor.Recovery, PopNumberTask.eAttribute.None, 1.0f);
        }

        /// <summary>
        /// 範囲内ならtrue、範囲外ならfalseを返します
        /// Marginは画面外からどれくらいでカウントしなくなるか
        /// </summary>
        public bool BtlUtil_CheckIntoDisplay(Vector3 pos, int Margin)
        {
            // The area comes from the battle field's clip rectangle, widened on every side by
            // Margin. The top edge is a function of x, so the allowed y range depends on where pos
            // sits horizontally. Example: with ClipLeft 0 and Margin 16, x = -10 counts as inside
            // and x = -20 does not.
            var field = BattleField.GetBattleField.GetClipField();
            if (pos.x < field.ClipLeft - Margin || pos.x > field.ClipRight + Margin ||
                pos.y < field.ClipTop(pos.x) - Margin || pos.y > field.ClipDown + Margin)
            {
                //範囲外
                return false;
            }

            return true;
        }

        /// <summary>
        /// 範囲内ならtrue、範囲外ならfalseを返します
        /// 横と縦の値が分かれます
        /// </summary>
        public bool BtlUtil_CheckIntoDisplayWH(Vector3 pos, int Width, int Height)
        {
            // Runs the same test, with Width widening the left and right edges and Height the top
            // and bottom edges.
            var field = BattleField.GetBattleField.GetClipField();
            if (pos.x < field.ClipLeft - Width || pos.x > field.ClipRight + Width ||
                pos.y < field.ClipTop(pos.x) - Height || pos.y > field.ClipDown + Height)
            {
                //範囲外
                return false;
            }
            return true;
        }

        #endregion



        #region // ***** 汎用補完 *****

        /// <summary>
        /// Wraps both angles into 0 to 360 degrees, then returns a - b shifted by 360 so its size
        /// is at most 180, which is the shorter turn from b to a. Example: a = 350 and b = 10 give
        /// 340, which is at least 180, so the result is -20.
        /// </summary>
        public float SMOOTH_angGap(float a, float b)
        {
            // キレイじゃないなあ
            while (a < 0)
            {
                a += 360;
            }
            while (a > 360)
            {
                a -= 360;
            }
            while (b < 0)
            {
                b += 360;
            }
            while (b > 360)
            {
                b -= 360;
            }

            // At the boundaries the sign swaps: a difference of exactly -180 returns 180, and
            // exactly 180 returns -180.
            if (a - b <= -180)
            {
                return (a - b + 360);
            }

            if (a - b >= 180)
            {
                return (a - b - 360);
            }

            return (a - b);
        }

        /// <summary>
        /// n f 完了（n/2 ふんぐらいはやりたいとこやが）
        /// </summary>
        private float _cnt_grad(float cnt)
        {
            // Halves the step count with a minimum of 1: 6 becomes 3, and 1.5 becomes 1.
            cnt = cnt / 2;
            if (cnt < 1)
            {
                cnt = 1;
            }

            return cnt;
        }

        /// <summary>
        /// 線型補完
        /// </summary>
        public float SMOOTH_cnt(float now, float aim, float cnt)
        {
            // Moves now by a 1/cnt share of the remaining distance toward aim. A cnt below 1 is
            // raised to 1, which jumps straight to aim without dividing by zero or overshooting.
            // Example: now 0, aim 10 and cnt 4 give 2.5; repeated calls approach 10 without
            // reaching it.
            float a = aim - now;

            if (cnt < 1)
            {
                cnt = 1;
            }
            a = a / cnt;
            return (now + a);
        }

        /// <summary>
        /// 線型補完
        /// </summary>
        public void SMOOTH_cnt(ref float now, float aim,float cnt)
        {
            // Takes the same step as the returning overload but writes the result back into now.
            float a = aim - now;

            if (cnt < 1)
            {
                cnt = 1;
            }
            a = a / cnt;
            now = (now + a);
        }

        /// <summary>
        /// 線型補完を半分の速さでやる
        /// </summary>
        public float SMOOTH_cnt2(float now, float aim, float cnt)
        {
            float a = aim - now;
            // The count is halved first, so the step is twice as large: now 0, aim 10 and cnt 4
            // give cnt 2 and a result of 5.
            cnt = _cnt_grad(cnt);
            a = a / cnt;
            return (now + a);
        }

        /// <summary>
        /// 線型補完を半分の速さでやる
        /// </summary>
        public void SMOOTH_cnt2(ref float now, float aim, float cnt)
        {
            float a = aim - now;
            cnt = _cnt_grad(cnt);
            a = a / cnt;
            now = (now + a);
        }

        #endregion

        #region // ***** Hor 用関数 *****

        public void Hor_SetObjDir(AnimSprite anm)
        {
        }

        public void Hor_SetTargetOff(bool flag)
        {
            // Sets or clears bits 32 and 16 together through BtlObj_SetFlag and BtlObj_ResFlag.
            if (flag)
            {
                BtlObj_SetFlag(32u);
                BtlObj_SetFlag(16u);
            }
            else
            {
                BtlObj_ResFlag(32u);
                BtlObj_ResFlag(16u);
            }
        }

        public float Hor_CalcBasisSign(float val, float num)
        {
            // Adds num to the size while keeping the sign, and clamps to 0 if the result would
            // cross zero. A val of 0 is returned unchanged. Examples: (3, 2) gives 5, (-3, 2)
            // gives -5, and (3, -5) gives 0.
            if (val > 0)
            {
                val += num;
                if (val < 0)
                {
                    val = 0;
                }
            }
            else if (val < 0)
            {
                val -= num;
                if (val > 0)
                {
                    val = 0;
                }
            }
            return val;
        }

        #endregion

        #region // ***** ダメージ共通関数 *****

        public float Hor_GetDmgPrm_sizX(int id)
        {
            // Casts the int to eDamageID and reads one component of that damage entry's Size; the
            // three accessors differ only in which component they read.
            return DamageParam.GetDamageParam((DamageParam.eDamageID)id).Size.x;
        }

        public float Hor_GetDmgPrm_sizY(int id)
        {
            return DamageParam.GetDamageParam((DamageParam.eDamageID)id).Size.y;
        }

        public float Hor_GetDmgPrm_sizZ(int id)
        {
            return DamageParam.GetDamageParam((DamageParam.eDamageID)id).Size.z;
        }

        public bool Hor_ProcDamage(int id)
        {
            // Forwards to BtlEnm_ProcDamage and returns its result.
            return BtlEnm_ProcDamage(id);
        }

        public bool Hor_ProcDead()
        {
            return BtlEnm_ProcDead();
        }

        /// <summary>
        /// ID指定でダメージパラメータ構造体を取得
        /// </summary>
        public DamageParam.DamageData BtlDmg_GetData(DamageParam.eDamageID id)
        {
            return (DamageParam.GetDamageParam(id));
        }

        /// <summary>
        /// 攻撃式指定でダメージ判定を行う （ID指定）
        /// </summary>
        public int BtlDmg_DirectID(DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, BattleObject inTargetObject, Vector3 pos)
        {
            // Applies the damage directly to inTargetObject. HIT maps to 1, GUARD to 2 and every
            // other result to 0, the same mapping every BtlDmg helper here uses.
            BattleDamage.eResult et_result = BattleDamage.DirectDamage(inTargetObject, inAttackID, inParam, pos);
            switch (et_result)
            {
                case BattleDamage.eResult.HIT:
                    return (1);
                case BattleDamage.eResult.GUARD:
                    return (2);
            }
            return (0);
        }

        /// <summary>
        /// 攻撃式指定でダメージ判定を行う （ID指定）
        /// </summary>
        public int BtlDmg_DirectID(DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, Vector3 pos)
        {
            // This overload always targets the battle player.
            BattleDamage.eResult et_result = BattleDamage.DirectDamage(BattlePlayer.GetBattlePlayer, inAttackID, inParam, pos);
            switch (et_result)
            {
                case BattleDamage.eResult.HIT:
                    return (1);
                case BattleDamage.eResult.GUARD:
                    return (2);
            }
            return (0);
        }

        /// <summary>
        /// ダメージパラメータ構造体指定でダメージ判定を行う （ID指定）
        /// </summary>
        // このプロジェクトでは BtlDmg_DirectID と同じになります。
        public int BtlDmg_DirectPlyID(DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, Vector3 pos)
        {
            BattleDamage.eResult et_result = BattleDamage.DirectDamage(BattlePlayer.GetBattlePlayer, inAttackID, inParam, pos);
            switch (et_result)
            {
                case BattleDamage.eResult.HIT:
                    return (1);
                case BattleDamage.eResult.GUARD:
                    return (2);
            }
            return (0);
        }


        /// <summary>
        /// 座標指定でダメージ判定を行う （ID指定）
        /// </summary>
        public int BtlDmg_LocateID(DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, Vector3 pos)
        {
            // Applies damage at a field position with ENEMY as the source; pos.z is passed
            // separately as the depth.
            BattleDamage.eResult et_result = BattleDamage.LocateDamage(BattleDamage.eDamageSrc.ENEMY, inAttackID, inParam, pos, pos.z);
            switch (et_result)
            {
                case BattleDamage.eResult.HIT:
                    return (1);
                case BattleDamage.eResult.GUARD:
                    return (2);
            }
            return (0);
        }

        /// <summary>
        /// 画面座標指定でダメージ判定を行う （ID指定）
        /// </summary>
        public int BtlDmg_DisplayID(DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, Vector2 pos)
        {
            // Applies damage at a 2D screen position with ENEMY as the source.
            BattleDamage.eResult et_result = BattleDamage.DisplayDamage(BattleDamage.eDamageSrc.ENEMY, inAttackID, inParam, pos);
            
            
                     switch (et_result)
            {
                case BattleDamage.eResult.HIT:
                    return (1);
                case BattleDamage.eResult.GUARD:
                    return (2);
            }
            return (0);
        }

        /// <summary>
        /// 攻撃力はオブジェクトのものを取得し、攻撃する
        /// </summary>
        public int BtlDmg_DirectID(DamageParam.eDamageID inAttackID, Vector3 pos)
        {
            // Copies the monster's current attack up and down values into its own Atk before using
            // it, and the values stay in Atk after the call.
            this.BattleMonster.Atk.AttackUp = this.BattleMonster.AttackUp;
            this.BattleMonster.Atk.AttackDown = this.BattleMonster.AttackDown;
            return (BtlDmg_DirectID(inAttackID, this.BattleMonster.Atk, pos));
        }

        /// <summary>
        /// 攻撃力はオブジェクトのものを取得し、攻撃する
        /// </summary>
        // このプロジェクトでは BtlDmg_DirectID と同じになります。
        public int BtlDmg_DirectPlyID(DamageParam.eDamageID inAttackID, Vector3 pos)
        {
            this.BattleMonster.Atk.AttackUp = this.BattleMonster.AttackUp;
            this.BattleMonster.Atk.AttackDown = this.BattleMonster.AttackDown;
            return (BtlDmg_DirectPlyID(inAttackID, this.BattleMonster.Atk, pos));
        }

        /// <summary>
        /// 攻撃力はオブジェクトのものを取得し、攻撃する
        /// </summary>
        public int BtlDmg_LocateID(DamageParam.eDamageID inAttackID, Vector3 pos)
        {
            // Copies the modifiers the same way as the DirectID overload.
            this.BattleMonster.Atk.AttackUp = this.BattleMonster.AttackUp;
            this.BattleMonster.Atk.AttackDown = this.BattleMonster.AttackDown;
            return (BtlDmg_LocateID(inAttackID, this.BattleMonster.Atk, pos));
        }

        /// <summary>
        /// 攻撃力はオブジェクトのものを取得し、攻撃する
        /// </summary>
        public int BtlDmg_DisplayID(DamageParam.eDamageID inAttackID, Vector2 pos)
        {
            this.BattleMonster.Atk.AttackUp = this.BattleMonster.AttackUp;
            this.BattleMonster.Atk.AttackDown = this.BattleMonster.AttackDown;
            return (BtlDmg_DisplayID(inAttackID, this.BattleMonster.Atk, pos));
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エネミー呼び出し)
        /// </summary>
        // 要はBtlDmg_DirectIDを呼ぶ
        public int BtlDmgEnm_DirectID(DamageParam.eDamageID id, BattleObject.AttackParam atk, Vector3 pos)
        {
            return BtlDmg_DirectID(id, atk, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エネミー呼び出し)
        /// </summary>
        // 要はBtlDmg_DirectPlyIDを呼ぶ
        public int BtlDmgEnm_DirectPlyID(DamageParam.eDamageID id, BattleObject.AttackParam atk, Vector3 pos)
        {
            return BtlDmg_DirectPlyID(id, atk, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エネミー呼び出し)
        /// </summary>
        // 要はBtlDmg_LocateIDを呼ぶ
        public int BtlDmgEnm_LocateID(DamageParam.eDamageID id, BattleObject.AttackParam atk, Vector3 pos)
        {
            return BtlDmg_LocateID(id, atk, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エネミー呼び出し)
        /// </summary>
        // 要はBtlDmg_DisplayIDを呼ぶ
        public int BtlDmgEnm_DisplayID(DamageParam.eDamageID id, BattleObject.AttackParam atk, Vector2 pos)
        {
            return BtlDmg_DisplayID(id, atk, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エネミー呼び出し)
        /// </summary>
        // 要はBtlDmg_DirectIDを呼ぶ
        public int BtlDmgEnm_DirectID(DamageParam.eDamageID id, Vector3 pos)
        {
            return BtlDmg_DirectID(id, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エネミー呼び出し)
        /// </summary>
        // 要はBtlDmg_DirectPlyIDを呼ぶ
        public int BtlDmgEnm_DirectPlyID(DamageParam.eDamageID id, Vector3 pos)
        {
            return BtlDmg_DirectPlyID(id, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エネミー呼び出し)
        /// </summary>
        // 要はBtlDmg_LocateIDを呼ぶ
        public int BtlDmgEnm_LocateID(DamageParam.eDamageID id, Vector3 pos)
        {
            return BtlDmg_LocateID(id, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エネミー呼び出し)
        /// </summary>
        // 要はBtlDmg_DisplayIDを呼ぶ
        public int BtlDmgEnm_DisplayID(DamageParam.eDamageID id, Vector2 pos)
        {
            return BtlDmg_DisplayID(id, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エフェクト呼び出し)
        /// </summary>
        // 要はBtlDmg_DirectIDを呼ぶ
        public int BtlDmgEff_DirectID(DamageParam.eDamageID id, Vector3 pos)
        {
            // The effect-call wrappers forward in the same way as the enemy-call ones, using the
            // monster's own Atk.
            return BtlDmg_DirectID(id, pos);
        }


        /// <summary>
        ///  ＤＭＧオブジェクト(エフェクト呼び出し)
        /// </summary>
        // 要はBtlDmg_DirectPlyIDを呼ぶ
        public int BtlDmgEff_DirectPlyID(DamageParam.eDamageID id, Vector3 pos)
        {
            return BtlDmg_DirectPlyID(id, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エフェクト呼び出し)
        /// </summary>
        // 要はBtlDmg_LocateIDを呼ぶ
        public int BtlDmgEff_LocateID(DamageParam.eDamageID id, Vector3 pos)
        {
            return BtlDmg_LocateID(id, pos);
        }

        /// <summary>
        ///  ＤＭＧオブジェクト(エフェクト呼び出し)
        /// </summary>
        // 要はBtlDmg_DisplayIDを呼ぶ
        public int BtlDmgEff_DisplayID(DamageParam.eDamageID id, Vector2 pos)
        {
            return BtlDmg_DisplayID(id, pos);
        }

        /// <summary>
        /// ID及びアタックパラメーターを指定して投げワザダメージ判定を行う
        /// </summary>
        public void BtlDmg_ThrowInit(DamageParam.eDamageID id, BattleObject.AttackParam atk)
        {
            // Stored until BtlDmg_Throw, which uses them before the thrown object's ThrowInfo
            // whenever _BtlDmg_throw_atk is not null. Nothing here clears them.
            _BtlDmg_throw_id = id;
            _BtlDmg_throw_atk = atk;
        }

        /// <summary>
        /// ダメージID指定で投げワザダメージ判定を行う
        /// </summary>
        public void BtlDmg_ThrowInit(DamageParam.eDamageID id)
        {
            // Takes the parameters from the monster's ThrowInfo through CopyParam and applies the
            // monster's attack modifiers before storing them.
            BattleObject.AttackParam atk = this.BattleMonster.ThrowInfo.AttackParam.CopyParam();

            // 攻撃力変化させる
            atk.AttackUp = this.BattleMonster.AttackUp;
            atk.AttackDown = this.BattleMonster.AttackDown;

            BtlDmg_ThrowInit(id, atk);
        }

        /// <summary>
        /// 投げワザダメージ判定を行う
        /// </summary>
        public int BtlDmg_Throw(BattleObject obj, BattleDamage.eDamageSrc src)
        {
            // Returns 0 without testing when obj has no inertia and its gravity is below
            // BTLOBJ_GRV_MAX. Otherwise the parameters come first from the values stored by
            // BtlDmg_ThrowInit, then from obj's ThrowInfo, and last from a new default AttackParam
            // with the stored id.
            DamageParam.eDamageID id;
            BattleObject.AttackParam atk;
            BattleDamage.eResult et_result = BattleDamage.eResult.NONE;

            // 重力が加わってない、または落下ベクトルがない場合はダメージ判定をとらない
            if ((obj.InertiaVector == Vector2.zero) && obj.Gravity < BTLOBJ_GRV_MAX)
            {
                return (0);
            }
            else if (_BtlDmg_throw_atk != null)
            {
                id = _BtlDmg_throw_id;
                atk = _BtlDmg_throw_atk.CopyParam();
            }
            else if (obj.ThrowInfo.AttackParam != null)
            {
                id = obj.ThrowInfo.DamageID;
                atk = obj.ThrowInfo.AttackParam.CopyParam();
            }
            else
            {
                id = _BtlDmg_throw_id;
                atk = new BattleObject.AttackParam();
            }

            if (atk == null)
            {
                return (0);
            }

            if (src == BattleDamage.eDamageSrc.PLAYER)
            {
                // Power is scaled by obj.RevThrow as a percentage and truncated: Power 40 with
                // RevThrow 50 gives 20.
                atk.Power = (int)((float)atk.Power * obj.RevThrow / 100.0f);
                et_result = BattleDamage.ThrowDamage(src, id, atk, obj, false);
            }

            #region // ***** 特殊処理 *****

            // エネミーが座標指定で投げワザダメージを行う場合

            else if (this.BattleMonster.MonsterId == EMonster.Enm044_b )
            {
                // For this one monster id the throw becomes a located hit at obj's screen position
                // and depth, with fixed modifiers of 100 and 90.
                atk.Power = (int)((float)atk.Power * obj.RevThrow / 100.0f);

                // 攻撃UP設定
                atk.AttackUp = (100);
                atk.AttackDown = (90);

                // 大砲攻撃
                obj.SetFlag(BattleObject.eFlag.ATK_THROW);
                // The ATK_THROW flag is set just around the LocateDamage call and removed right
                // after it.
                et_result = BattleDamage.LocateDamage(src, id, atk, obj.ScreenPosition, obj.ZOffset);
                obj.DeleteFlag(BattleObject.eFlag.ATK_THROW);
            }

            #endregion

            // 障害物の場合HPを現象させる
            if (et_result == BattleDamage.eResult.HIT && obj.Type == BattleObject.eBattleObjectType.OBSTACLE)
            {
                // Each hit on an obstacle removes one HP. When HP reaches 0, the obstacle requests
                // damage handling and is flagged DEAD; an obstacle already at 0 HP is left alone.
                if (obj.HP > 0)
                {
                    obj.HP--;
                    if (obj.HP <= 0)
                    {
                        // HPが0になったのでダメージリクエストをする
                        obj.SetRequest(BattleObject.eRequestType.DAMAGE);

                        // 消滅フラグをセットする
                        obj.SetFlag(BattleObject.eFlag.DEAD);
                    }
                }
            }

            // A source other than PLAYER, from a monster other than Enm044_b, leaves the result at
            // NONE and returns 0.
            switch (et_result)
            {
                case BattleDamage.eResult.HIT:
                    return (1);

                case BattleDamage.eResult.GUARD:
                    return (2);
            }
            return (0);
        }

        /// <summary>
        /// 投げワザダメージ判定を行う
        /// </summary>
        public int BtlDmg_Throw()
        {
            // Uses this monster as the thrown object, with PLAYER as the source.
            return (BtlDmg_Throw(this.BattleMonster, BattleDamage.eDamageSrc.PLAYER));
        }

        #endregion

        #region // ***** フラグ処理 *****

        /// <summary>
        /// エネミー状態フラグをたてる
        /// </summary>
        public void BtlEnm_SetFlag(uint stat)
        {
            // The flags form a bitmask: SetFlag ORs bits in, ResFlag clears them and GetFlag tests
            // them.
            _BtlEnm_flag |= stat;
        }

        /// <summary>
        /// エネミー状態フラグをたてる
        /// </summary>
        public void BtlEnm_SetFlag(Monster monster, uint stat)
        {
            if (monster != null)
            {
                // The Monster overloads act on another monster's mask and ignore null.
                monster._BtlEnm_flag |= stat;
            }
        }

        /// <summary>
        /// エネミー状態フラグをおろす
        /// </summary>
        public void BtlEnm_ResFlag(uint stat)
        {
            _BtlEnm_flag &= ~stat;
        }

        /// <summary>
        /// エネミー状態フラグをおろす
        /// </summary>
        public void BtlEnm_ResFlag(Monster monster, uint stat)
        {
            if (monster != null)
            {
                monster._BtlEnm_flag &= ~stat;
            }
        }

        /// <summary>
        /// エネミー状態フラグを取得する
        /// </summary>
        public bool BtlEnm_GetFlag(uint stat)
        {
            // True when any bit of stat is set: a mask of 0b0101 with stat 0b0110 gives true, and
            // a stat of 0 always gives false.
            return !((_BtlEnm_flag & stat) == 0u);
        }

        /// <summary>
        /// エネミー状態フラグを取得する
        /// </summary>
        public bool BtlEnm_GetFlag(Monster monster, uint stat)
        {
            if (monster != null)
            {
                return !((monster._BtlEnm_flag & stat) == 0u);
            }
            // A null monster reads as having no flags set.
            return false;
        }

        #endregion
    }
}
