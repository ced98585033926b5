/*
 * Battle behaviour for a monster: it looks up sounds by label, controls display and shadow, sets
 * facing, clamps the monster to the screen, and runs per-frame state machines for appearing,
 * taking damage, being blown back, being caught, being released and dying. The state machines
 * share two fields, _BtlEnm_phase and _BtlEnm_cnt, and each returns true while it is still running
 * and false when it is done. S_InitProc, reached through BtlEnm_InitProc, resets both fields to
 * zero so that the next machine starts at its first phase. A counter of zero marks the first frame
 * of a phase, so every phase change resets it. Per-monster state lives in enemy bit flags read
 * with BtlEnm_GetFlag and in BattleMonster flags; S_BackupClip and S_RestoreClip save and put back
 * the CLIP_OFF flag around knock-backs.
 */
using System;

using static mm.Params;

namespace mm
{
	public abstract partial class Monster : Rigidbody
	{
		/// <summary>
		/// Picks the sound set from the monster's Label parameter. Trim removes any run of the
		/// lowercase characters p, a and r from both ends before upper-casing, so a label
		/// "paraenm001" becomes "enm001", then "ENM001", and gives entry 1. Any label that matches
		/// no case after trimming gets entry 60, so _enmSndTbl needs at least 61 entries.
		/// </summary>
		private Monster.BTLENM_SND GetEnmSndTbl(int id)
		{
			string label = this.mParam[Member.Label];

			// Trim treats this array as a set of characters, so the repeated 'a' changes nothing.
			char[] charsToTrim = { 'p', 'a', 'r', 'a' };
			label = label.Trim(charsToTrim).ToUpper();

			switch (label) {
			case "ENM000":
				return this._enmSndTbl[0];
			case "ENM001":
				return this._enmSndTbl[1];
			case "ENM002":
				return this._enmSndTbl[2];
			case "ENM003":
				return this._enmSndTbl[3];
			case "ENM004":
				return this._enmSndTbl[4];
			// Table positions follow the order of these cases, not the number in the label: ENM006
			// is entry 5 because ENM005 has no case.
			case "ENM006":
				return this._enmSndTbl[5];
			case "ENM010":
				return this._enmSndTbl[6];
			case "ENM011":
				return this._enmSndTbl[7];
			case "ENM012":
				return this._enmSndTbl[8];
			case "ENM013":
				return this._enmSndTbl[9];
			case "ENM014":
				return this._enmSndTbl[10];
			case "ENM015":
				return this._enmSndTbl[11];
			case "ENM019":
				return this._enmSndTbl[12];
			case "ENM021":
				return this._enmSndTbl[13];
			case "ENM022":
				return this._enmSndTbl[14];
			case "ENM023":
				return this._enmSndTbl[15];
			case "ENM024":
				return this._enmSndTbl[16];
			case "ENM026":
				return this._enmSndTbl[17];
			case "ENM026_01":
				return this._enmSndTbl[18];
			case "ENM026_02":
				return this._enmSndTbl[19];
			case "ENM026_03":
				return this._enmSndTbl[20];
			case "ENM026_04":
				return this._enmSndTbl[21];
			case "ENM026_05":
				return this._enmSndTbl[22];
			case "ENM026_06":
				return this._enmSndTbl[23];
			case "ENM026_07":
				return this._enmSndTbl[24];
			case "ENM026_08":
				return this._enmSndTbl[25];
			case "ENM026_09":
				return this._enmSndTbl[26];
			case "ENM026_10":
				return this._enmSndTbl[27];
			case "ENM026_11":
				return this._enmSndTbl[28];
			case "ENM026_12":
				return this._enmSndTbl[29];
			case "ENM028":
				return this._enmSndTbl[30];
			case "ENM044":
				return this._enmSndTbl[31];
			case "BOSS00SML":
				return this._enmSndTbl[32];
			case "BOSS00LRG":
				return this._enmSndTbl[33];
			case "BOSS01":
				return this._enmSndTbl[34];
			case "BOSS02_00":
				return this._enmSndTbl[35];
			case "BOSS02_01":
				return this._enmSndTbl[36];
			case "BOSS02_02":
				return this._enmSndTbl[37];
			case "BOSS02_03":
				return this._enmSndTbl[38];
			case "BOSS02_04":
				return this._enmSndTbl[39];
			case "BOSS02_EX":
				return this._enmSndTbl[40];
			case "BOSS02_SDWB02":
				return this._enmSndTbl[41];
			case "BOSS02_SDWB03":
				return this._enmSndTbl[42];
			case "BOSS03_00":
				return this._enmSndTbl[43];
			case "BOSS03_01":
				return this._enmSndTbl[44];
			case "BOSS03_02":
				return this._enmSndTbl[45];
			case "BOSS03_03":
				return this._enmSndTbl[46];
			case "BOSS03_04":
				return this._enmSndTbl[47];
			case "BOSS04":
				return this._enmSndTbl[48];
			case "BOSS05":
				return this._enmSndTbl[49];
			case "BOSS05_BINDSHOT":
				return this._enmSndTbl[50];
			case "BOSS06":
				return this._enmSndTbl[51];
			case "BOSS06_BINDSHOT":
				return this._enmSndTbl[52];
			case "BOSS10":
				return this._enmSndTbl[53];
			case "BOSS11":
				return this._enmSndTbl[54];
			case "BOSS15UG":
				return this._enmSndTbl[55];
			case "BOSS15RG":
				return this._enmSndTbl[56];
			case "BOSS16UG":
				return this._enmSndTbl[57];
			case "BOSS16RG":
				return this._enmSndTbl[58];
			case "BOSSPLAYER01":
				return this._enmSndTbl[59];
			default:
				return this._enmSndTbl[60];
			}
		}

		/// <summary>
		/// Maps an enemy ID to the first ID of its block, so related IDs compare equal in
		/// BtlEnm_GetPairID. For example, 40 lies in 38–43 and gives 38. The ranges 171–173 and
		/// 177–179 fold into the blocks before them, so 172 gives 168. IDs in no listed range, such
		/// as 131–137, 140, 141, 145–148, 167, negatives or anything above 179, come back unchanged
		/// and match only themselves.
		/// </summary>
		private int GetMonsterIdGroup(int enmID)
		{
			if (enmID >= 0 && enmID <= 1)
			{
				return 0;
			}
			if (enmID >= 2 && enmID <= 13)
			{
				return 2;
			}
			if (enmID >= 14 && enmID <= 16)
			{
				return 14;
			}
			if (enmID >= 17 && enmID <= 19)
			{
				return 17;
			}
			if (enmID >= 20 && enmID <= 21)
			{
				return 20;
			}
			if (enmID >= 22 && enmID <= 24)
			{
				return 22;
			}
			if (enmID >= 25 && enmID <= 28)
			{
				return 25;
			}
			if (enmID >= 29 && enmID <= 32)
			{
				return 29;
			}
			if (enmID >= 33 && enmID <= 37)
			{
				return 33;
			}
			if (enmID >= 38 && enmID <= 43)
			{
				return 38;
			}
			if (enmID >= 44 && enmID <= 47)
			{
				return 44;
			}
			if (enmID >= 48 && enmID <= 50)
			{
				return 48;
			}
			if (enmID >= 51 && enmID <= 54)
			{
				return 51;
			}
			if (enmID >= 55 && enmID <= 57)
			{
				return 55;
			}
			if (enmID >= 58 && enmID <= 59)
			{
				return 58;
			}
			if (enmID >= 60 && enmID <= 62)
			{
				return 60;
			}
			if (enmID >= 63 && enmID <= 65)
			{
				return 63;
			}
			if (enmID >= 66 && enmID <= 115)
			{
				return 66;
			}
			if (enmID >= 116 && enmID <= 121)
			{
				return 116;
			}
			if (enmID >= 122 && enmID <= 126)
			{
				return 122;
			}
			if (enmID >= 127 && enmID <= 128)
			{
				return 127;
			}
			if (enmID >= 129 && enmID <= 130)
			{
				return 129;
			}
			if (enmID >= 138 && enmID <= 139)
			{
				return 138;
			}
			if (enmID >= 142 && enmID <= 144)
			{
				return 142;
			}
			if (enmID >= 149 && enmID <= 154)
			{
				return 149;
			}
			if (enmID >= 155 && enmID <= 160)
			{
				return 155;
			}
			if (enmID >= 161 && enmID <= 166)
			{
				return 161;
			}
			if (enmID >= 168 && enmID <= 170)
			{
				return 168;
			}
			if (enmID >= 171 && enmID <= 173)
			{
				return 168;
			}
			if (enmID >= 174 && enmID <= 176)
			{
				return 174;
			}
			if (enmID >= 177 && enmID <= 179)
			{
				return 174;
			}
			return enmID;
		}

		/// <summary>
		/// Works on a copy of ScreenPosition, and the clipped x is used only for the test. When
		/// BtlFld_ClipPosX returns false with a margin of twice Thick while CLIP_OFF is set,
		/// CLIP_OFF is lifted and enemy flag bit 8 records this so S_RestoreClip can set it again.
		/// A second call before a restore sees CLIP_OFF already cleared and changes nothing.
		/// </summary>
		private void S_BackupClip()
		{
			UnityEngine.Vector2 screenPosition = this.BattleMonster.ScreenPosition;
			if (!this.BtlFld_ClipPosX(ref screenPosition.x, this.BattleMonster.Thick * 2f) && this.BattleMonster.IsFlag(BattleObject.eFlag.CLIP_OFF))
			{
				this.BtlEnm_SetFlag(8u);
				this.BattleMonster.DeleteFlag(BattleObject.eFlag.CLIP_OFF);
			}
		}

		/// <summary>
		/// Undoes S_BackupClip only if that call cleared CLIP_OFF; the bit-8 check keeps this from
		/// setting CLIP_OFF on a monster that never had it.
		/// </summary>
		private void S_RestoreClip()
		{
			if (this.BtlEnm_GetFlag(8u))
			{
				this.BtlEnm_ResFlag(8u);
				this.BattleMonster.SetFlag(BattleObject.eFlag.CLIP_OFF);
			}
		}

		/// <summary>
		/// Resets the shared phase and counter so the next Proc state machine starts at phase 0 on
		/// its first-frame branch. It restores any CLIP_OFF saved during a knock-back and drops
		/// damage, blow, catch, throw and guard state.
		/// </summary>
		private void S_InitProc()
		{
			this._BtlEnm_phase = 0;
			this._BtlEnm_cnt = 0f;
			this.S_RestoreClip();
			this.BattleMonster.DeleteFlag(BattleObject.eFlag.DAMAGE);
			this.BattleMonster.DeleteFlag(BattleObject.eFlag.DMG_BLOW);
			this.BattleMonster.DeleteFlag(BattleObject.eFlag.CATCH);
			this.BattleMonster.DeleteFlag(BattleObject.eFlag.THROW);
			this.BattleMonster.DeleteFlag(BattleObject.eFlag.GUARD);
		}

		public int BtlEnm_GetPhase()
		{
			return this._BtlEnm_phase;
		}

		public float BtlEnm_GetCnt()
		{
			return this._BtlEnm_cnt;
		}

		/// <summary>
		/// This method and BtlEnm_IsEffOff both report only whether the battle manager's cut-in
		/// flag is active.
		/// </summary>
		public bool BtlEnm_IsOff()
		{
			return this.BtlMgr_GetFlag(BTLMGR_FLG_ACTIVE_CUTIN);
		}

		public bool BtlEnm_IsEffOff()
		{
			return this.BtlMgr_GetFlag(BTLMGR_FLG_ACTIVE_CUTIN);
		}

		/// <summary>
		/// Converts pos to field-relative coordinates before creating the monster. The y centre is
		/// looked up with the x that has already been shifted, so the order of these two lines
		/// matters. A non-null result is registered in the UG world; a null result is returned as
		/// is.
		/// </summary>
		public Monster BtlEnm_EntryTask(int id, UnityEngine.Vector3 pos)
		{
			pos.x -= this.BtlFld_GetCenterX();
			pos.y -= this.BtlFld_GetCenterY(pos.x);
			Monster monster = Monster.Factory((EMonster)id, pos.x, pos.y);
			if (monster != null)
			{
				global::BattleMonster.SetMonster(global::BattleMonster.WORLD_ID.UG, monster);
			}
			return monster;
		}

		/// <summary>
		/// Returns the first monster in EnemyList whose ID falls in the same GetMonsterIdGroup
		/// block as enmID, or null when none does. Entries with no Monster are passed over, but no
		/// other entry is skipped, so a monster of the caller's own kind, including the caller if
		/// it is listed, can be the answer.
		/// </summary>
		public Monster BtlEnm_GetPairID(int enmID)
		{
			enmID = GetMonsterIdGroup(enmID);

			BattleManager battleManager = BattleManager.GetBattleManager;

			foreach (BattleMonster item in battleManager.EnemyList)
			{
				if (item.Monster != null && enmID == GetMonsterIdGroup((int)item.MonsterId))
				{
					return item.Monster;
				}
			}
			return null;
		}

		public void BtlEnm_EntryGaugeBS()
		{
			HPBossInfo.HPBossBarTaskEntry();
		}

		public void BtlEnm_Init()
		{
			this.BtlEnm_InitProc();
			this.BtlAnm_Init();
		}

		public void BtlEnm_InitProc()
		{
			this.S_InitProc();
		}

		public void BtlEnm_ClearDamage()
		{
		}

		/// <summary>
		/// Base value plus a random extra from Randi(FrqRnd). The overload below uses Agi and
		/// AgiRnd instead when isRG is true.
		/// </summary>
		public int BtlEnm_GetFrq()
		{
			return this.BattleMonster.Frq + this.Randi(this.BattleMonster.FrqRnd);
		}

		public int BtlEnm_GetFrq(bool isRG)
		{
			if (isRG)
			{
				return this.BattleMonster.Agi + this.Randi(this.BattleMonster.AgiRnd);
			}
			return this.BattleMonster.Frq + this.Randi(this.BattleMonster.FrqRnd);
		}

		/// <summary>
		/// A random roll against FrqAtk: with FrqAtk at 30, any Randi(100) draw below 30 gives
		/// true. The overload below rolls against AgiAtk when isRG is true.
		/// </summary>
		public bool BtlEnm_IsFrqAtk()
		{
			return this.Randi(100) < this.FrqAtk;
		}

		public bool BtlEnm_IsFrqAtk(bool isRG)
		{
			if (isRG)
			{
				return this.Randi(100) < this.AgiAtk;
			}
			return this.Randi(100) < this.FrqAtk;
		}

		/// <summary>
		/// Does nothing while a special is active or while the monster is caught. Otherwise it
		/// clamps the screen position. With CLIP_OFF set, only y is clamped, using half of Thick,
		/// and param IDs 58 and 59 skip even that; without CLIP_OFF, both axes are clamped.
		/// ScreenPosition is a copied Vector2, so the result must be stored back.
		/// </summary>
		public void BtlEnm_Main()
		{
			if (this.BtlMgr_GetFlag(BTLMGR_FLG_ACTIVE_SPECIAL))
			{
				return;
			}
			if (!this.BtlEnm_GetFlagCatch())
			{
				UnityEngine.Vector2 screenPosition = this.BattleMonster.ScreenPosition;
				if (this.BattleMonster.IsFlag(BattleObject.eFlag.CLIP_OFF))
				{
					if (this.mParamID != 58 && this.mParamID != 59)
					{
						this.BtlFld_ClipY(ref screenPosition.y, this.BattleMonster.Thick / 2f, screenPosition.x);
					}
				}
				else
				{
					this.BtlFld_ClipPos(ref screenPosition.x, ref screenPosition.y, this.BattleMonster.Thick, this.BattleMonster.Thick / 2f);
				}
				this.BattleMonster.ScreenPosition = screenPosition;
			}
		}

		/// <summary>
		/// Enemy flag bit 1 set means hidden; BtlEnm_SetDisp and BtlEnm_ProcDeadEnm set it.
		/// </summary>
		public bool BtlEnm_IsDispOff()
		{
			if (this.BtlEnm_GetFlag(1u))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Updates bit 1 and touches the sprite and shadow only when visibility actually changes,
		/// so repeated calls with the same value have no visible effect. Showing the monster still
		/// hides the shadow if SHADOW_OFF is set.
		/// </summary>
		public void BtlEnm_SetDisp(bool inIsDisp)
		{
			bool wasDispOff = this.BtlEnm_GetFlag(1u);
			bool isChanged = false;
			if (inIsDisp)
			{
				this.BtlEnm_ResFlag(1u);
				if (wasDispOff)
				{
					isChanged = true;
				}
			}
			else
			{
				this.BtlEnm_SetFlag(1u);
				if (!wasDispOff)
				{
					isChanged = true;
				}
			}
			if (isChanged)
			{
				if (inIsDisp)
				{
					if (this.mSprite != null)
					{
						this.mSprite.Hide(false);
					}
					if (this.BattleMonster.IsFlag(BattleObject.eFlag.SHADOW_OFF))
					{
						this.BattleMonster.HideShadow();
					}
					else
					{
						this.BattleMonster.ShowShadow();
					}
				}
				else
				{
					this.BtlAnm_Hide(this.mSprite);
					this.BattleMonster.HideShadow();
				}
			}
		}

		public void BtlEnm_Draw()
		{
			this.BtlEnm_Draw(this.mSprite, UnityEngine.Vector3.zero);
		}

		public void BtlEnm_Draw(UnityEngine.Vector3 offset)
		{
			this.BtlEnm_Draw(this.mSprite, offset);
		}

		public void BtlEnm_Draw(AnimSprite sprite)
		{
			this.BtlEnm_Draw(sprite, UnityEngine.Vector3.zero);
		}

		/// <summary>
		/// Clears TOUCH, places the sprite at _obj plus offset and flips it when the monster faces
		/// right. It reapplies visibility from bit 1 and SHADOW_OFF on every call, unlike
		/// BtlEnm_SetDisp, which acts only on changes.
		/// </summary>
		public void BtlEnm_Draw(AnimSprite sprite, UnityEngine.Vector3 offset)
		{
			if (this.BattleMonster.IsFlag(BattleObject.eFlag.TOUCH))
			{
				this.BattleMonster.DeleteFlag(BattleObject.eFlag.TOUCH);
			}
			UnityEngine.Vector3 pos = this._obj + offset;

			this.BtlAnm_SetPos(sprite, pos);
			this.BtlAnm_SetFlipH(sprite, this.Orient == Rigidbody.ORIENT.R);
			if (this.BtlEnm_IsDispOff())
			{
				this.BtlAnm_Hide(sprite);
				this.BattleMonster.HideShadow();
			}
			else
			{
				if (sprite != null)
				{
					sprite.Hide(false);
				}
				if (this.BattleMonster.IsFlag(BattleObject.eFlag.SHADOW_OFF))
				{
					this.BattleMonster.HideShadow();
				}
				else
				{
					this.BattleMonster.ShowShadow();
				}
			}
		}

		/// <summary>
		/// Positions and flips one sprite only. Unlike BtlEnm_Draw, it leaves TOUCH, visibility and
		/// the shadow alone, and it returns at once for a null sprite.
		/// </summary>
		public void BtlEnm_DrawEasy(AnimSprite sprite, UnityEngine.Vector3 offset)
		{
			if (sprite == null)
			{
				return;
			}
			UnityEngine.Vector3 pos = this._obj + offset;
			this.BtlAnm_SetPos(sprite, pos);
			if (this.Orient == Rigidbody.ORIENT.R)
			{
				sprite.SetFlipMode(true);
			}
			else
			{
				sprite.SetFlipMode(false);
			}
		}

		/// <summary>
		/// true means face right. Orient, the animation flip and the object direction are all set
		/// together so they stay in step.
		/// </summary>
		public void BtlEnm_SetFlipH(bool blFlip)
		{
			this.Orient = (blFlip ? Rigidbody.ORIENT.R : Rigidbody.ORIENT.L);
			if (blFlip)
			{
				this.BtlAnm_SetFlipH(true);
				this.BtlObj_SetDirRt();
			}
			else
			{
				this.BtlAnm_SetFlipH(false);
				this.BtlObj_SetDirLt();
			}
		}

		/// <summary>
		/// Faces toward the player by x: a monster left of the player faces right, and at equal x
		/// it faces left.
		/// </summary>
		public void BtlEnm_Flip2Ply()
		{
			if (this._obj_x < this._ply_x)
			{
				this.BtlEnm_SetFlipH(true);
			}
			else
			{
				this.BtlEnm_SetFlipH(false);
			}
		}

		/// <summary>
		/// Faces away from the player, the opposite choice to BtlEnm_Flip2Ply.
		/// </summary>
		public void BtlEnm_Flip2PlyReverse()
		{
			if (this._obj_x < this._ply_x)
			{
				this.BtlEnm_SetFlipH(false);
			}
			else
			{
				this.BtlEnm_SetFlipH(true);
			}
		}

		/// <summary>
		/// Faces toward the field centre; at the exact centre it faces left.
		/// </summary>
		public void BtlEnm_Flip2Center()
		{
			if (this._obj_x < this.BtlFld_GetCenterX())
			{
				this.BtlEnm_SetFlipH(true);
			}
			else
			{
				this.BtlEnm_SetFlipH(false);
			}
		}

		/// <summary>
		/// Changes only Orient. The sprite flip follows on the next BtlEnm_Draw, which reads
		/// Orient; the object direction set by BtlEnm_SetFlipH is not changed here.
		/// </summary>
		public void BtlEnm_FlipReverse()
		{
			if (this.Orient == Rigidbody.ORIENT.L)
			{
				this.Orient = Rigidbody.ORIENT.R;
			}
			else
			{
				this.Orient = Rigidbody.ORIENT.L;
			}
		}

		/// <summary>
		/// A label of -1 means no sound and returns null. Sound effects are placed at the monster's
		/// x; the stream overload below passes no position.
		/// </summary>
		public SoundObject BtlEnm_PlaySE(SoundManager.eSELabel id)
		{
			if (id != (SoundManager.eSELabel)(-1))
			{
				return this.BtlSnd_PlaySE(id, this._obj_x);
			}
			return null;
		}

		public SoundObject BtlEnm_PlaySE(SoundManager.eStreamLabel id)
		{
			if (id != (SoundManager.eStreamLabel)(-1))
			{
			    return this.BtlSnd_PlaySE(id);
			}
			return null;
		}

		/// <summary>
		/// Always true, so BtlEnm_CanAttack and BtlEnm_AttackEntry are always true as well.
		/// </summary>
		public bool BtlEnm_IsAttack()
		{
			return true;
		}

		public bool BtlEnm_AttackAlloc()
		{
			return true;
		}

		public void BtlEnm_AttackFree()
		{
		}

		public bool BtlEnm_CanAttack()
		{
			return this.BtlEnm_IsAttack();
		}

		public bool BtlEnm_AttackEntry()
		{
			return this.BtlEnm_IsAttack() || this.BtlEnm_AttackAlloc();
		}

		/// <summary>
		/// An id of -1 asks whether any enemy is in EnemyList; any other id asks whether at least
		/// one entry of that type exists.
		/// </summary>
		public bool BtlEnm_IsLiveId(int id)
		{
			if (id == -1)
			{
				return BattleManager.GetBattleManager.EnemyList.Count != 0;
			}
			return this.BtlEnm_GetEntryNumByType(id) != 0;
		}

		public bool BtlEnm_DeadEnd()
		{
			return this.BtlEnm_DeadEnd(this.BattleMonster);
		}

		/// <summary>
		/// Kills the monster once. A monster already flagged DEAD is left alone and false is
		/// returned, so repeating the call has no further effect.
		/// </summary>
		public bool BtlEnm_DeadEnd(BattleMonster monster)
		{
			if (monster.IsFlag(BattleObject.eFlag.DEAD))
			{
				return false;
			}
			monster.HP = 0;
			monster.SetRequest(BattleObject.eRequestType.DEAD);
			monster.SetFlag(BattleObject.eFlag.DEAD);
			return true;
		}

		/// <summary>
		/// Walks the entries from the last index down to 0 by pre-decrementing: with 3 entries it
		/// visits 2, 1 and 0, and with none it does nothing.
		/// </summary>
		public void BtlEnm_DeadAll()
		{
			int i = this.BtlEnm_GetEntryNum();
			while (i != 0)
			{
				this.BtlEnm_DeadEnd(this.BtlEnm_GetEntry(--i));
			}
		}

		/// <summary>
		/// Eases toward pos: each call moves one eighth of the remaining distance, capped at 24 per
		/// axis, and leaves z unchanged. From 400 away in x the step is 50, clamped to 24; from 80
		/// away it is 10.
		/// </summary>
		public void BtlEnm_SlideMove(UnityEngine.Vector3 pos)
		{
			UnityEngine.Vector3 step = (pos - this._obj) / 8f;
			step.x = UnityEngine.Mathf.Clamp(step.x, -24f, 24f);
			step.y = UnityEngine.Mathf.Clamp(step.y, -24f, 24f);
			step.z = 0f;
			_obj += step;
		}

		public bool BtlEnm_GetFlagReq()
		{
			return this.BtlEnm_GetFlagReq(this.BattleMonster);
		}

		public bool BtlEnm_GetFlagReq(BattleMonster monster)
		{
			return monster.IsFlag((BattleObject.eFlag)17926);
		}

		public bool BtlEnm_GetFlagCatch()
		{
			return this.BattleMonster.IsFlag(BattleObject.eFlag.CATCH);
		}

		/// <summary>
		/// Flashes white while the counter, truncated to an integer and divided by 5, is even
		/// (0–4.99, 10–14.99) and turns the effect off otherwise. The flush sound plays only when
		/// the counter is exactly 0, so the phase counter must be reset first. Once the counter
		/// passes 19, the effect is cleared and false is returned.
		/// </summary>
		public bool BtlEnm_ProcAttackSet()
		{
			if (this._BtlEnm_cnt == 0f)
			{
				this.BtlEnm_PlaySE(SoundManager.eSELabel.SE_flush);
			}
			if ((int)this._BtlEnm_cnt / 5 % 2 == 0)
			{
				this.BtlAnm_SetEff(BTLANM_EFF_WHITE);
			}
			else
			{
				this.BtlAnm_SetEff(BTLANM_EFF_NULL);
			}
			if (this._BtlEnm_cnt > 19f)
			{
				this.BtlAnm_SetEff(BTLANM_EFF_NULL);
				return false;
			}
			this._BtlEnm_cnt += this.GetDeltaTime;
			return true;
		}

		/// <summary>
		/// Appear state machine, returning true until the monster has fully entered. In phase 0,
		/// the monster stays hidden while the battle's start scroll runs. Otherwise, once
		/// IsZombie(3) holds, it saves whether IGNORE was set, sets IGNORE and hands
		/// commontask_appear_00 to Next for slot 3. When slot 3 is running commontask_appear_02, it
		/// shows the monster, plays the appear sound and moves to phase 1.
		/// </summary>
		public bool BtlEnm_ProcAppear()
		{
			int phase = this._BtlEnm_phase;
			if (phase != 0)
			{
				if (phase != 1)
				{
					if (phase == 2)
					{
						// Phase 2 waits for the BATTLE flow. It then lifts IGNORE, applies the
						// BADSTS_START ability status if that ability is enabled, and sets IGNORE
						// again only if it was set before the appearance began. Returning false
						// ends the appearance.
						if (this.BtlMgr_GetSeq() == (int)BattleManager.FLOW.BATTLE)
						{
							this.BtlObj_ResFlag(BTLOBJ_FLG_IGNORE);
							if (BattleAbility.GetBattleAbility.IsEnableAbility(AbilityParam.eExecuteType.BADSTS_START))
							{

								DamageParam.eAdditionalStatus addStatus = (DamageParam.eAdditionalStatus)((int)BattleAbility.GetBattleAbility.GetAbilityParam(AbilityParam.eExecuteType.BADSTS_START));

								BattleDamage.SetAdditional(this.BattleMonster, DamageParam.GetAdditionalParam(addStatus));

							}
							if (this._appear_ignore)
							{
								this.BtlObj_SetFlag(BTLOBJ_FLG_IGNORE);
							}
							return false;
						}
					}
				}
				else if (base.IsZombie(3))
				{
					// Phase 1: once slot 3 is done, collision is switched on for every param ID
					// except 135.
					if (this.mParamID != 135)
					{
						this.BattleMonster.CollisionInfo.EnabelCollision();
					}
					this._BtlEnm_phase++;
				}
			}
			else
			{
				if (BattleManager.GetBattleManager.IsStartScroll)
				{
					this.BtlEnm_SetDisp(false);
				}
				else
				{
					if (this.IsZombie(3))
					{
						this._appear_ignore = this.BtlObj_GetFlag(BTLOBJ_FLG_IGNORE);
						this.BtlObj_SetFlag(BTLOBJ_FLG_IGNORE);
						this.Next(3, new System.Action(this.commontask_appear_00));
					}
					// Delegate equality compares method and target, so a fresh Action for
					// commontask_appear_02 matches the one slot 3 holds.
					if (this.IsFunction(3) == new System.Action(this.commontask_appear_02))
					{
						this.BtlEnm_SetDisp(true);
						this.BtlEnm_PlaySE(this.GetEnmSndTbl(this.mParamID).appear);
						this._BtlEnm_phase++;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Floor height for damage, blow and release. Param IDs 20, 21 and 29–32 are held at this
		/// height, and BtlEnm_ProcRelease treats reaching it as landing.
		/// </summary>
		public void BtlEnm_SetDamageZOffset(float zoffset)
		{
			this._BtlEnm_ZOffset = zoffset;
		}

		public float BtlEnm_GetDamageZOffset()
		{
			return this._BtlEnm_ZOffset;
		}

		/// <summary>
		/// Damage state machine, returning false when done or when no animation is set. It uses
		/// animations id, id+1 and id+2 in order, so these must be consecutive. restHeight is three
		/// times the Height parameter, so a Height of "10" gives 30; int.Parse throws if Height is
		/// not an integer.
		/// </summary>
		public bool BtlEnm_ProcDamage(int id)
		{
			if (!this._BtlAnm_IsSetAnm())
			{
				return false;
			}

			int restHeight = int.Parse(this.mParam[Member.Height]) * 3;
			// For param IDs 20, 21 and 29–32, a monster falling below the damage Z offset is
			// stopped and held at that height.
			if (this.mParamID == 20 || this.mParamID == 21 || (this.mParamID >= 29 && this.mParamID <= 32))
			{
				if (this._obj_z < this._BtlEnm_ZOffset && this.BattleMonster.Gravity > 0f)
				{
					this.BattleMonster.GravityCof = 0f;
					this.BattleMonster.Gravity = 0f;
					this.BattleMonster.ZOffset = this._BtlEnm_ZOffset;
				}
			}
			switch (this._BtlEnm_phase)
			{
				case 0:
					// Phase 0, first frame: the counter goes to 1 so this block runs once. The
					// monster turns against the push, so leftward inertia makes it face right, and
					// zero x inertia keeps its facing. With Gravity at 0 it gets air resistance,
					// and if it is at or below a positive restHeight, its gravity is turned off.
					if (this._BtlEnm_cnt == 0f)
					{
						this._BtlEnm_cnt += 1f;
						this.BtlEnm_PlaySE(this.GetEnmSndTbl(this.mParamID).damage);
						this.BtlAnm_SetAnm(id, BTLANM_EOA_END);
						this.BtlAnm_Reboot();
						this.BtlObj_SetFlag(BTLOBJ_FLG_DAMAGE);
						if (this.BattleMonster.InertiaVector.x < 0f)
						{
							this.BtlEnm_SetFlipH(true);
						}
						if (this.BattleMonster.InertiaVector.x > 0f)
						{
							this.BtlEnm_SetFlipH(false);
						}
						if (this.BattleMonster.Gravity == 0f)
						{
							this.BattleMonster.AirRes = 0.3f;
							this.BattleMonster.GravityCof = 0.75f;
							if (restHeight > 0 && this._obj_z <= restHeight)
							{
								this.BattleMonster.GravityCof = 0f;
							}
						}
						else
						{
							this.BattleMonster.AirRes = 0f;
							this.BattleMonster.GravityCof = 0.75f;
						}
						this.S_BackupClip();
					}
					// The next phase starts when the first damage animation ends.
					if (this.BtlAnm_IsEnd())
					{
						this._BtlEnm_phase++;
						this._BtlEnm_cnt = 0f;
					}
					break;
				case 1:
					if (this._BtlEnm_cnt == 0f)
					{
						this._BtlEnm_cnt += 1f;
						this.BtlAnm_SetAnm(id + 1, BTLANM_EOA_END);
					}
					// Phase 1 waits for three conditions: horizontal motion is over (no air
					// resistance or zero inertia), gravity is off or z is at or below restHeight,
					// and PainFrame is 0. A stunned monster then goes to phase 2; any other skips
					// to phase 3.
					if (this.BattleMonster.AirRes == 0f || this.BattleMonster.InertiaVector == UnityEngine.Vector2.zero)
					{
						if (this.BattleMonster.GravityCof == 0f || this._obj_z <= restHeight)
						{
							if (this.BattleMonster.PainFrame == 0f)
							{
								if (this.BattleMonster.AilmentsStatus == BattleObject.eAilmentsType.Stun)
								{
									this._BtlEnm_phase++;
									this._BtlEnm_cnt = 0f;
								}
								else
								{
									this._BtlEnm_phase += 2;
									this._BtlEnm_cnt = 0f;
								}
							}
						}
					}
					break;

				case 2:
					// Phase 2 holds the monster while it is stunned, clearing the damage flag on
					// entry.
					if (this._BtlEnm_cnt == 0f)
					{
					    this._BtlEnm_cnt += 1f;
						this.BtlObj_ResFlag(BTLOBJ_FLG_DAMAGE);
					}
					if (this.BattleMonster.AilmentsStatus != BattleObject.eAilmentsType.Stun)
					{
						this._BtlEnm_phase++;
						this._BtlEnm_cnt = 0f;
					}
					break;
				case 3:
					// Phase 3 plays recovery animation id+2 and ends the machine when it finishes;
					// a positive restHeight keeps gravity off.
					if (this._BtlEnm_cnt == 0f)
					{
						this._BtlEnm_cnt += 1f;
						this.BtlAnm_SetAnm(id + 2, BTLANM_EOA_END);
						this.BattleMonster.AirRes = 0.3f;
						if (restHeight > 0)
						{
							this.BattleMonster.GravityCof = 0f;
						}
						else
						{
							this.BattleMonster.GravityCof = 0.75f;
						}
					}
					if (this.BtlAnm_IsEnd())
					{
						this.BtlObj_ResFlag(BTLOBJ_FLG_DAMAGE);
						return false;
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// Blow-back state machine shared by the BtlEnm_ProcBlow variants, where n picks the
		/// animations. Animation id plays first, id+n-2 loops in the air and id+n-1 plays after
		/// landing. With n at 2 these are id, id and id+1; with n at 3 they are id, id+1 and id+2.
		/// </summary>
		public bool S_ProcBlow(int id, int n)
		{
			const int POSZERO = 0;

			if (!this._BtlAnm_IsSetAnm())
			{
				return false;
			}
			if (this.mParamID == 20 || this.mParamID == 21 || (this.mParamID >= 29 && this.mParamID <= 32))
			{
				if (this._obj_z < this._BtlEnm_ZOffset && this.BattleMonster.Gravity > 0f)
				{
					this.BattleMonster.GravityCof = 0f;
					this.BattleMonster.Gravity = 0f;
					this.BattleMonster.ZOffset = this._BtlEnm_ZOffset;
				}
			}
			switch (this._BtlEnm_phase)
			{
				case 0:
					// Phase 0, first frame: plays the damage sound, sets the blow flag, looks at
					// the damage source, then faces against the push as in BtlEnm_ProcDamage.
					if (this._BtlEnm_cnt == 0f)
					{
						this.BtlEnm_PlaySE(this.GetEnmSndTbl(this.mParamID).damage);
						this.BtlObj_SetFlag(BTLOBJ_FLG_CTRL_BLOW);
						this.BtlObj_LookPos(this.BattleMonster.DamageSrcPos);
						if (this.BattleMonster.InertiaVector.x < 0f)
						{
							this.BtlEnm_SetFlipH(true);
						}
						if (this.BattleMonster.InertiaVector.x > 0f)
						{
							this.BtlEnm_SetFlipH(false);
						}
						this.BtlAnm_SetAnm(id, BTLANM_EOA_END);
						this.S_BackupClip();
						this.BattleMonster.AirRes = 0.3f;
						this.BattleMonster.GravityCof = 0.75f;
					}
					if (this.BtlAnm_IsEnd())
					{
						this.BtlAnm_SetAnm(id + n - 2, BTLANM_EOA_LOOP);
					}
					// The counter grows only in the else branch, so the first frame always counts
					// up and landing (ZOffset at or below 0) is checked only from the second frame
					// on. A stunned monster goes to phase 1; any other goes to phase 2.
					if (this._BtlEnm_cnt > 0f && this.BattleMonster.ZOffset <= POSZERO)
					{
						if (this.BattleMonster.AilmentsStatus == BattleObject.eAilmentsType.Stun)
						{
							this._BtlEnm_phase++;
							this._BtlEnm_cnt = 0f;
							break;
						}
						this._BtlEnm_phase += 2;
						this._BtlEnm_cnt = 0f;
					}
					else
					{
						this._BtlEnm_cnt += 1f;
					}
					break;
				case 1:
					if (this._BtlEnm_cnt == 0f)
					{
						this._BtlEnm_cnt += 1f;
						this.BtlObj_ResFlag(BTLOBJ_FLG_CTRL_BLOW);
					}
					if (this.BattleMonster.AilmentsStatus != BattleObject.eAilmentsType.Stun)
					{
						this._BtlEnm_phase++;
						this._BtlEnm_cnt = 0f;
					}
					break;

				case 2:
					if (this._BtlEnm_cnt == 0f)
					{
						this._BtlEnm_cnt += 1f;
						this.BtlAnm_SetAnm(id + n - 1, BTLANM_EOA_END);
						this.BtlObj_ResFlag(BTLOBJ_FLG_CTRL_BLOW);
					}
					// Ends only when the landing animation is over and the monster has stopped
					// sliding.
					if (this.BtlAnm_IsEnd() && this.BattleMonster.InertiaVector == UnityEngine.Vector2.zero)
					{
						return false;
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// BtlEnm_ProcBlow and BtlEnm_ProcBlow2 both use an n of 2; BtlEnm_ProcBlow3 uses 3.
		/// </summary>
		public bool BtlEnm_ProcBlow(int id)
		{
			return this.S_ProcBlow(id, 2);
		}

		public bool BtlEnm_ProcBlow2(int id)
		{
			return this.S_ProcBlow(id, 2);
		}

		public bool BtlEnm_ProcBlow3(int id)
		{
			return this.S_ProcBlow(id, 3);
		}

		/// <summary>
		/// Air blows reuse the damage state machine, including its id, id+1 and id+2 animations.
		/// </summary>
		public bool BtlEnm_ProcBlowAir(int id)
		{
			return this.BtlEnm_ProcDamage(id);
		}

		/// <summary>
		/// Loops animation id while the monster is caught, restarting it whenever it ends. Once an
		/// animation is set, this returns true every frame, since it has no end phase of its own. A
		/// stun is cleared on the first frame.
		/// </summary>
		public bool BtlEnm_ProcCatch(int id)
		{
			if (!this._BtlAnm_IsSetAnm())
			{
				return false;
			}
			if (this._BtlEnm_cnt == 0f)
			{
				this._BtlEnm_cnt += 1f;
				this.BtlAnm_SetAnm(id, BTLANM_EOA_LOOP);
				this.BtlObj_SetFlag(BTLOBJ_FLG_CATCH);
				if (this.BattleMonster.AilmentsStatus == BattleObject.eAilmentsType.Stun)
				{
					this.BattleMonster.ClearStatusAilments();
				}
			}
			if (this.BtlAnm_IsEnd())
			{
				this.BtlAnm_Reboot();
			}
			return true;
		}

		/// <summary>
		/// Release state machine. Phase 0 loops animation id in the air and calls BtlDmg_Throw
		/// every frame until ZOffset falls to the damage Z offset; as in S_ProcBlow, this is
		/// checked only from the second frame on.
		/// </summary>
		public bool BtlEnm_ProcRelease(int id)
		{
			if (!this._BtlAnm_IsSetAnm())
			{
				return false;
			}
			int restHeight = int.Parse(this.mParam[Member.Height]) * 3;
			switch (this._BtlEnm_phase)
			{
				case 0:
					if (this._BtlEnm_cnt == 0f)
					{
						this.BtlAnm_SetAnm(id, BTLANM_EOA_LOOP);
						this.BtlObj_SetFlag(BTLOBJ_FLG_RELEASE);
						this.S_BackupClip();
					}
					if (this.BtlAnm_IsEnd())
					{
						this.BtlAnm_Reboot();
					}
					this.BtlDmg_Throw();
					if (this._BtlEnm_cnt > 0f && this.BattleMonster.ZOffset <= this._BtlEnm_ZOffset)
					{
						this._BtlEnm_phase++;
						this._BtlEnm_cnt = 0f;
						break;
					}
					this._BtlEnm_cnt += 1f;
					break;
				case 1:
					// Phase 1 plays id+1 and keeps calling BtlDmg_Throw. When inertia reaches
					// zero, it clears the release flag and goes to phase 2 if the monster is
					// stunned, or to phase 3 otherwise.
					if (this._BtlEnm_cnt == 0f)
					{
						this._BtlEnm_cnt += 1f;
						this.BtlAnm_SetAnm(id + 1, BTLANM_EOA_END);
						this.BattleMonster.AirRes = 0.3f;
						this.BattleMonster.GravityCof = 0.75f;
					}
					this.BtlDmg_Throw();
					if (this.BattleMonster.InertiaVector == UnityEngine.Vector2.zero)
					{
						this.BtlObj_ResFlag(BTLOBJ_FLG_RELEASE);
						if (this.BattleMonster.AilmentsStatus == BattleObject.eAilmentsType.Stun)
						{
							this._BtlEnm_phase++;
							this._BtlEnm_cnt = 0f;
						}
						else
						{
							this._BtlEnm_phase += 2;
							this._BtlEnm_cnt = 0f;
						}
					}
					break;
				case 2:
					if (this.BattleMonster.AilmentsStatus != BattleObject.eAilmentsType.Stun)
					{
						this._BtlEnm_phase++;
						this._BtlEnm_cnt = 0f;
					}
					break;
				// Phase 3 sets no animation; it waits for id+1 from phase 1 to end. It then turns
				// gravity off for a positive restHeight and for param IDs 20, 21 and 29–32.
				case 3:
					if (this.BtlAnm_IsEnd())
					{
						if (restHeight > 0)
						{
							this.BattleMonster.GravityCof = 0f;
						}
						if (this.mParamID == 20 || this.mParamID == 21 || (this.mParamID >= 29 && this.mParamID <= 32))
						{
							this.BattleMonster.GravityCof = 0f;
							this.BattleMonster.Gravity = 0f;
						}
						return false;
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// Death state machine, whose phase 0 runs once. It clears ailments, then calls Zombie(3)
		/// if enemy flag 4096 is set, or otherwise hands commontask_dead_00 to Next for slot 3. A
		/// fatal hit on a MonsterId below 180 is counted through BattleUtility.GainDeadEnemy. The
		/// dying sound plays unless the battle's monster set is one of the three listed boss sets.
		/// </summary>
		public bool BtlEnm_ProcDeadEnm()
		{
			int phase = this._BtlEnm_phase;
			if (phase != 0)
			{
				if (phase == 1)
				{
					// Phase 1 waits for IsZombie(3). It then hides the sprite and shadow, disables
					// collision, sets display-off bit 1 and puts collision to sleep before ending.
					if (base.IsZombie(3))
					{
						this.BtlAnm_Hide(this.mSprite);
						this.BattleMonster.HideShadow();
						this.BattleMonster.CollisionInfo.DisableCollision();
						this.BtlEnm_SetFlag(1u);
						this.BtlCol_Sleep(true);
						return false;
					}
				}
			}
			else
			{
				this.BattleMonster.ClearStatusAilments();
				if (this.BtlEnm_GetFlag(4096u))
				{
					this.Zombie(3);
				}
				else
				{
					this.Next(3, new System.Action(this.commontask_dead_00));
				}
				if (this.BtlObj_GetFlag(BTLOBJ_FLG_DMG_FATAL) && (int)this.BattleMonster.MonsterId < 180)
				{
					BattleUtility.GainDeadEnemy(this.BattleMonster);
				}
				switch (this.BtlMgr_GetMonsterSet())
				{
					default:
						this.BtlEnm_PlaySE(this.GetEnmSndTbl(this.mParamID).dying);
						break;
					case EMonsterSet.BOS_15_16:
					case EMonsterSet.BOS_15_16_2:
					case EMonsterSet.BOS_SEC:
						break;
				}
				this._BtlEnm_phase++;
			}
			return true;
		}

		/// <summary>
		/// Only returns true while a special is active. A fatal hit on a monster with a boss gauge
		/// goes to BtlEnm_ProcDeadExp1. The exception is param ID 36, which sets flag 4096 so that
		/// BtlEnm_ProcDeadEnm calls Zombie(3) instead of starting the dead task. All other deaths
		/// use BtlEnm_ProcDeadEnm.
		/// </summary>
		public bool BtlEnm_ProcDead()
		{
			if (this.BtlMgr_IsSpecial())
			{
				return true;
			}
			if (this.BtlObj_GetFlag(BTLOBJ_FLG_GAUGE_BS) && this.BtlObj_GetFlag(BTLOBJ_FLG_DMG_FATAL))
			{
				if (this.mParamID == 35)
				{
					return this.BtlEnm_ProcDeadExp1();
				}
				if (this.mParamID == 36)
				{
					this.BtlEnm_SetFlag(4096u);
					return this.BtlEnm_ProcDeadEnm();
				}
				return this.BtlEnm_ProcDeadExp1();
			}
			else
			{
				return this.BtlEnm_ProcDeadEnm();
			}
		}
    }
}
