/*
 * Moves badge data between the saved player parameters in param and the working lists that MBWORK
 * keeps for the badge menu, and edits those lists. Loading first copies the equipped set into the
 * current deck row. It then builds setLst for every deck, plus compacted stock and master lists,
 * each entry filled from BadgeParam data and BeBadge_Parm rows, with orgStkLst and orgMstLst kept
 * alongside. MB_InitBdgPstLst loads, sorts and seeds pst from the stock list. Saving writes setLst
 * and the org copies back and mirrors the current deck row into SetBadge. The insert helpers put
 * new badges at the front of the stock or master lists or raise an existing master entry's count,
 * and S_SellBadge credits money, clears sold badges, re-sorts and moves the selection.
 */
using UnityEngine;


public partial class UIBadgeLayout: UnityEngine.MonoBehaviour
{
    private partial class MBWORK
    {
        /*********************************/
        /*  バッジマスターデータ全設定	 */
        /*********************************/
        public void MB_MstBdg_SetAll()
        {
            // Fills mstLst with one entry per regular badge id, each at its BadgeParam maximum
            // level, and copies each entry into orgMstLst. Because the loop stays below cBadgeMax,
            // bid, spid and prmRow all equal cnt on every pass.
            for(int cnt = 0; cnt < Item.ItemParam.cBadgeMax; cnt++)
            {
                ushort bid = (cnt < Item.ItemParam.cBadgeMax) ? (ushort)cnt : (ushort)(Item.ItemParam.cExtraBadgeOffset + (cnt - Item.ItemParam.cBadgeMax));
							
                int spid = cnt < Item.ItemParam.cBadgeMax ? cnt : cnt + 4;
                BadgeParam.BadgeData spd = BadgeParam.GetBadgeData(spid);
                
                mstLst[cnt].id = bid;
                mstLst[cnt].bpAcc = 0;
                mstLst[cnt].bpSlp = 0;
                // nowLv and maxLV both come from MaxLevel, so these entries take the max-level
                // paths wherever nowLv is compared with maxLV, as in S_SellBadge.
                mstLst[cnt].nowLv = (ushort)spd.MaxLevel;
				// 65535 is the largest ushort value and is written to all three BP bounds; the
				// loader gives master entries the same values.
				mstLst[cnt].bpMin = 65535;
				mstLst[cnt].bpNow = 65535;
				mstLst[cnt].bpMax = 65535;
                
                mstLst[cnt].pri = 0;
				// Each entry gets a count of 20 and a battle count of its id modulo 10; for
				// example, id 37 gives a battle count of 7.
				mstLst[cnt].num = 20;
                mstLst[cnt].howGet = 1;
				mstLst[cnt].btlNum = (uint)(bid % 10);
                
                mstLst[cnt].grpID = badgeGrp(bid);
				
                mstLst[cnt].psyID = (ushort)spd.PsychicsID;
                mstLst[cnt].psyRank = (ushort)spd.PsychicsRank;
                mstLst[cnt].brand = (ushort)spd.Brand;
                mstLst[cnt].lvupType = (ushort)spd.LevelUpType;
                // Class is shifted down by one, so a Class value of 1 becomes bdgclass 0.
                mstLst[cnt].bdgclass = (ushort)((int)spd.Class - 1);
                mstLst[cnt].yenBase = (uint)spd.YenBase;
                mstLst[cnt].yenAdd = (short)spd.YenAdd;
                mstLst[cnt].atkBase = (ushort)spd.AttackBase;
                mstLst[cnt].atkAdd = (short)spd.AttackAdd;
                mstLst[cnt].gaugeType = (ushort)spd.GaugeType;
                mstLst[cnt].gaugeBase = (ushort)spd.GaugeBase;
                mstLst[cnt].gaugeAdd = (short)spd.GaugeAdd;
                mstLst[cnt].bootType = (ushort)spd.BootType;
                mstLst[cnt].bootBase = (ushort)spd.BootBase;
                mstLst[cnt].bootAdd = (short)spd.BootAdd;
                mstLst[cnt].rebootType = (ushort)spd.ReBootType;
                mstLst[cnt].rebootBase = (ushort)spd.ReBootBase;
                mstLst[cnt].rebootAdd = (short)spd.ReBootAdd;
                mstLst[cnt].ability = (ushort)spd.AbilityID;
                mstLst[cnt].maxLV = (ushort)spd.MaxLevel;
                mstLst[cnt].trgType = (ushort)spd.PsychicsTrigger;
                
                int prmRow = (cnt < Item.ItemParam.cBadgeMax) ? cnt : (cnt+1);
                // mbsPrm takes these values from BeBadge_Parm row prmRow: column 4 plus one;
                // column 5 divided by 409; column 14 divided by 60; and columns 0 to 3 unchanged.
                // The ushort casts drop any fraction, so 818 in column 5 gives 2 and 125 in column
                // 14 gives 2.
                mstLst[cnt].mbsPrm[0] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 4] + 1);
                mstLst[cnt].mbsPrm[1] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 5] / 409.0f);
                mstLst[cnt].mbsPrm[2] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 14] / 60.0f);
                mstLst[cnt].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[prmRow, 0];
                mstLst[cnt].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[prmRow, 1];
                mstLst[cnt].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[prmRow, 2];
                mstLst[cnt].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[prmRow, 3];
                
                // bpConst is the CalcBadgeNextBP result at max level. It is split one half to
                // battle and one quarter each to access and sleep with integer division, so 1001
                // gives 500, 250 and 250.
                mstLst[cnt].bpConst = ParameterUtility.CalcBadgeNextBP(mstLst[cnt].maxLV, mstLst[cnt].lvupType);
				mstLst[cnt].bpBtl = (ushort)(mstLst[cnt].bpConst / 2);
				mstLst[cnt].bpAcc = (ushort)(mstLst[cnt].bpConst / 4);
				mstLst[cnt].bpSlp = (ushort)(mstLst[cnt].bpConst / 4);

                // An entry is Always when MB_CheckBadgeSlotAlways accepts its psychic id, ability
                // and trigger type, and Main otherwise.
                if(this.MB_CheckBadgeSlotAlways(mstLst[cnt].psyID, mstLst[cnt].ability, mstLst[cnt].trgType) == true)
                {
                    mstLst[cnt].sc = PlayerParam.eBadgeSlotType.Always;
                }
                else
                {
                    mstLst[cnt].sc = PlayerParam.eBadgeSlotType.Main;
                }
                //Copy Orginal
                orgMstLst[cnt].Copy(mstLst[cnt]);
            }
        }

        /// <summary>
        /// Rebuilds all working lists from param. The order of steps matters: the equipped SetBadge
        /// array is first copied over the DeckBadge row for the current deck, so setLst for that
        /// deck reflects the equipped set rather than the older deck record. The stock and master
        /// lists are compacted: saved empty slots are dropped, filled entries keep their relative
        /// order, and the tail is cleared.
        /// </summary>
        public void MB_LoadGlobalBadgeData()
        {
            money = param.Neku.Yen;
            deck = param.Neku.Deck;
            // When IsCheckBadge is true, only FLG_GBG_AUTO is ORed in and other bits keep their
            // values. When it is false, the whole flg word is zeroed, not just that bit. S_Init
            // zeroes flg before calling this.
            if(param.Neku.IsCheckBadge == true)
            {
                flg |= FLG_GBG_AUTO;   
            }
            else{
                flg =  0x0000;
            }
            // param.Neku.Deck is used directly as the row index into DeckBadgeArray, both here and
            // when saving.
            for(int p = 0; p < SETBADGE_MAX; p++)
            {
                param.DeckBadge.DeckBadgeArray[deck, p].ID = param.SetBadge.SetBadgeArray[p].ID;
                param.DeckBadge.DeckBadgeArray[deck, p].Level = param.SetBadge.SetBadgeArray[p].Level;
                param.DeckBadge.DeckBadgeArray[deck, p].BPBattle = param.SetBadge.SetBadgeArray[p].BPBattle;
                param.DeckBadge.DeckBadgeArray[deck, p].BPAccess = param.SetBadge.SetBadgeArray[p].BPAccess;
                param.DeckBadge.DeckBadgeArray[deck, p].BPSleep = param.SetBadge.SetBadgeArray[p].BPSleep;
                param.DeckBadge.DeckBadgeArray[deck, p].Slot = param.SetBadge.SetBadgeArray[p].Slot;
                param.DeckBadge.DeckBadgeArray[deck, p].IsNowGet = param.SetBadge.SetBadgeArray[p].IsNowGet;
                param.DeckBadge.DeckBadgeArray[deck, p].BattleCount = param.SetBadge.SetBadgeArray[p].BattleCount;
            
            }
			
            //Set Deck	
            ushort bid;
            // For each deck and position, an empty ID gives a null entry. Otherwise the saved
            // level, BP parts, slot, obtained flag and battle count are combined with the static
            // BadgeParam data for that id.
            for(int deckCnt = 0; deckCnt < DECK_MAX; deckCnt++)
            {
                for(int p = 0; p < SETPOS_MAX; p++)
                {
                    bid = param.DeckBadge.DeckBadgeArray[deckCnt, p].ID;                  
                    if(bid == BADGE_NONE)
                    {
                        setLst[deckCnt, p].SetNullData();
                    }
                    else{
                        BadgeParam.BadgeData spd = BadgeParam.GetBadgeData(bid);
                        setLst[deckCnt, p].id = bid;
                        setLst[deckCnt, p].bpBtl = param.DeckBadge.DeckBadgeArray[deckCnt, p].BPBattle;
                        setLst[deckCnt, p].bpAcc = param.DeckBadge.DeckBadgeArray[deckCnt, p].BPAccess;
                        setLst[deckCnt, p].bpSlp = param.DeckBadge.DeckBadgeArray[deckCnt, p].BPSleep;
                        setLst[deckCnt, p].nowLv = param.DeckBadge.DeckBadgeArray[deckCnt, p].Level;
                        // bpMin and bpMax are derived from the current level and level-up type,
                        // and bpNow from the three saved BP parts. Stock entries are built the
                        // same way, while master entries use fixed 65535 bounds instead.
                        setLst[deckCnt, p].bpMin = MB_GetBadgeBpMin(setLst[deckCnt, p].nowLv, (ushort)spd.LevelUpType);
                        setLst[deckCnt, p].bpNow = MB_GetBadgeBpNow(setLst[deckCnt, p].bpBtl, setLst[deckCnt, p].bpAcc, setLst[deckCnt, p].bpSlp);
                        setLst[deckCnt, p].bpMax = MB_GetBadgeBpMax(setLst[deckCnt, p].nowLv, (ushort)spd.MaxLevel, (ushort)spd.LevelUpType);
                        // pri records the deck index this entry was loaded from; stock and master
                        // entries get 0.
                        setLst[deckCnt, p].pri = (ushort)deckCnt;
                        setLst[deckCnt, p].num = 1;
                        // The boolean IsNowGet is stored as howGet 1 or 0, and saving turns any
                        // non-zero howGet back into true.
                        setLst[deckCnt, p].howGet = (ushort)(param.DeckBadge.DeckBadgeArray[deckCnt, p].IsNowGet == true ? 1 : 0);
						setLst[deckCnt, p].btlNum = param.DeckBadge.DeckBadgeArray[deckCnt, p].BattleCount;
                        setLst[deckCnt, p].grpID = badgeGrp(bid);
                        
                        setLst[deckCnt, p].psyID = (ushort)spd.PsychicsID;
                        setLst[deckCnt, p].psyRank = (ushort)spd.PsychicsRank;
                        setLst[deckCnt, p].brand = (ushort)spd.Brand;
                        setLst[deckCnt, p].lvupType = (ushort)spd.LevelUpType;
                        setLst[deckCnt, p].bdgclass = (ushort)((int)spd.Class - 1);
                        setLst[deckCnt, p].yenBase = (uint)spd.YenBase;
                        setLst[deckCnt, p].yenAdd = (short)spd.YenAdd;
                        setLst[deckCnt, p].atkBase = (ushort)spd.AttackBase;
                        setLst[deckCnt, p].atkAdd = (short)spd.AttackAdd;
                        setLst[deckCnt, p].gaugeType = (ushort)spd.GaugeType;
                        setLst[deckCnt, p].gaugeBase = (ushort)spd.GaugeBase;
                        setLst[deckCnt, p].gaugeAdd = (short)spd.GaugeAdd;
                        setLst[deckCnt, p].bootType = (ushort)spd.BootType;
                        setLst[deckCnt, p].bootBase = (ushort)spd.BootBase;
                        setLst[deckCnt, p].bootAdd = (short)spd.BootAdd;
                        setLst[deckCnt, p].rebootType = (ushort)spd.ReBootType;
                        setLst[deckCnt, p].rebootBase = (ushort)spd.ReBootBase;
                        setLst[deckCnt, p].rebootAdd = (short)spd.ReBootAdd;
                        setLst[deckCnt, p].ability = (ushort)spd.AbilityID;
                        setLst[deckCnt, p].maxLV = (ushort)spd.MaxLevel;
                        setLst[deckCnt, p].trgType = (ushort)spd.PsychicsTrigger;
                        // Regular ids below cBadgeMax index BeBadge_Parm directly. Other ids are
                        // rebased from cExtraBadgeOffset onto rows from 305 upward, so id
                        // cExtraBadgeOffset + 2 reads row 307.
                        int prmRow = (bid < Item.ItemParam.cBadgeMax) ? bid : (bid - Item.ItemParam.cExtraBadgeOffset + 305);
                        setLst[deckCnt, p].mbsPrm[0] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 4] + 1);
                        setLst[deckCnt, p].mbsPrm[1] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 5] / 409.0f);
                        setLst[deckCnt, p].mbsPrm[2] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 14] / 60.0f);
                        setLst[deckCnt, p].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[prmRow, 0];
                        setLst[deckCnt, p].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[prmRow, 1];
                        setLst[deckCnt, p].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[prmRow, 2];
                        setLst[deckCnt, p].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[prmRow, 3];
                        
                        setLst[deckCnt, p].bpConst = ParameterUtility.CalcBadgeNextBP(setLst[deckCnt, p].maxLV, setLst[deckCnt, p].lvupType);
                        // A set badge keeps its saved Slot unless the Always check succeeds, in
                        // which case Always replaces the saved slot.
                        if(this.MB_CheckBadgeSlotAlways(setLst[deckCnt, p].psyID,setLst[deckCnt, p].ability, setLst[deckCnt, p].trgType) == true)
                        {
                            setLst[deckCnt, p].sc = PlayerParam.eBadgeSlotType.Always;
                        }
                        else
                        {
                            setLst[deckCnt, p].sc = param.DeckBadge.DeckBadgeArray[deckCnt, p].Slot;
                        }
                    }
                }
            }
            //Set StockLst
            int sp = 0;
            // sp is both the write index and the count of filled stock entries so far. For
            // example, a saved stock of A, empty, B yields stkLst[0] = A and stkLst[1] = B, and
            // the clearing loop below starts at 2.
            for(int stkCnt = 0; stkCnt < STKBDG_MAX; stkCnt++)
            {
                bid = param.StockBadge.StockBadgeArray[stkCnt].ID;
                if(bid != BADGE_NONE)
                {
                    BadgeParam.BadgeData spd = BadgeParam.GetBadgeData(bid);
                    
                    stkLst[sp].id = bid;
                    stkLst[sp].bpBtl = param.StockBadge.StockBadgeArray[stkCnt].BPBattle;
                    stkLst[sp].bpAcc = param.StockBadge.StockBadgeArray[stkCnt].BPAccess;
                    stkLst[sp].bpSlp = param.StockBadge.StockBadgeArray[stkCnt].BPSleep;
                    stkLst[sp].nowLv = param.StockBadge.StockBadgeArray[stkCnt].Level;
                    stkLst[sp].bpMin = MB_GetBadgeBpMin(stkLst[sp].nowLv, (ushort)spd.LevelUpType);
                    stkLst[sp].bpNow = MB_GetBadgeBpNow(stkLst[sp].bpBtl, stkLst[sp].bpAcc, stkLst[sp].bpSlp);
                    stkLst[sp].bpMax = MB_GetBadgeBpMax(stkLst[sp].nowLv, (ushort)spd.MaxLevel, (ushort)spd.LevelUpType);
                    stkLst[sp].pri = 0;
                    stkLst[sp].num = 1;
                    stkLst[sp].howGet = (ushort)(param.StockBadge.StockBadgeArray[stkCnt].IsNowGet == true ? 1 : 0);
					stkLst[sp].btlNum = param.StockBadge.StockBadgeArray[stkCnt].BattleCount;
                    stkLst[sp].grpID = badgeGrp(bid);
                    
                    stkLst[sp].psyID = (ushort)spd.PsychicsID;
                    stkLst[sp].psyRank = (ushort)spd.PsychicsRank;
                    stkLst[sp].brand = (ushort)spd.Brand;
                    stkLst[sp].lvupType = (ushort)spd.LevelUpType;
                    stkLst[sp].bdgclass = (ushort)((int)spd.Class - 1);
                    stkLst[sp].yenBase = (uint)spd.YenBase;
                    stkLst[sp].yenAdd = (short)spd.YenAdd;
                    stkLst[sp].atkBase = (ushort)spd.AttackBase;
                    stkLst[sp].atkAdd = (short)spd.AttackAdd;
                    stkLst[sp].gaugeType = (ushort)spd.GaugeType;
                    stkLst[sp].gaugeBase = (ushort)spd.GaugeBase;
                    stkLst[sp].gaugeAdd = (short)spd.GaugeAdd;
                    stkLst[sp].bootType = (ushort)spd.BootType;
                    stkLst[sp].bootBase = (ushort)spd.BootBase;
                    stkLst[sp].bootAdd = (short)spd.BootAdd;
                    stkLst[sp].rebootType = (ushort)spd.ReBootType;
                    stkLst[sp].rebootBase = (ushort)spd.ReBootBase;
                    stkLst[sp].rebootAdd = (short)spd.ReBootAdd;
                    stkLst[sp].ability = (ushort)spd.AbilityID;
                    stkLst[sp].maxLV = (ushort)spd.MaxLevel;
                    stkLst[sp].trgType = (ushort)spd.PsychicsTrigger;
                    int prmRow = (bid < Item.ItemParam.cBadgeMax) ? bid : (bid - Item.ItemParam.cExtraBadgeOffset + 305);
                    stkLst[sp].mbsPrm[0] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 4] + 1);
                    stkLst[sp].mbsPrm[1] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 5] / 409.0f);
                    stkLst[sp].mbsPrm[2] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 14] / 60.0f);
                    stkLst[sp].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[prmRow, 0];
                    stkLst[sp].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[prmRow, 1];
                    stkLst[sp].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[prmRow, 2];
                    stkLst[sp].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[prmRow, 3];
                    
                    stkLst[sp].bpConst = ParameterUtility.CalcBadgeNextBP(stkLst[sp].maxLV, stkLst[sp].lvupType);
                    if(this.MB_CheckBadgeSlotAlways(stkLst[sp].psyID,stkLst[sp].ability, stkLst[sp].trgType) == true)
                    {
                        stkLst[sp].sc = PlayerParam.eBadgeSlotType.Always;
                    }
                    else
                    {
                        // Stock entries only ever get Always or Main here; the stock save path
                        // writes no Slot field.
                        stkLst[sp].sc = PlayerParam.eBadgeSlotType.Main;
                    }
                }
                
                //Copy Orginal
                if(bid == BADGE_NONE)
                {
                    // Empty saved slots skip both the copy and the increment of sp, which is what
                    // closes the gaps.
                    continue;
                }
                // orgStkLst receives the same compacted order as stkLst at load time. The save
                // path reads orgStkLst, not stkLst.
                orgStkLst[sp].Copy(stkLst[sp]);
                
                sp++;
            }
                    
            // Clears every slot from sp to the end in both lists, so no entries from an earlier
            // load are left behind.
            for(; sp < STKBDG_MAX; sp++)
            {
                stkLst[sp].SetNullData();
                orgStkLst[sp].SetNullData();
            }
            //Set MstLst
            sp = 0;
            // Compacts the master list exactly as the stock list above, reusing sp from zero.
            for(int mstCnt = 0; mstCnt < MSTBDG_MAX; mstCnt++)
            {
                bid = param.MasterBadge.MasterBadgeArray[mstCnt].ID;
                
                if(bid != BADGE_NONE)
                {
                    BadgeParam.BadgeData spd = BadgeParam.GetBadgeData(bid);
                    
                    mstLst[sp].id = bid;
                    // Master entries get a fixed 80 for each BP part, the maximum level and 65535
                    // bounds. Only the ID, Num, IsNowGet and BattleCount come from the save
                    // record.
                    mstLst[sp].bpBtl = 80;
                    mstLst[sp].bpAcc = 80;
                    mstLst[sp].bpSlp = 80;
                    mstLst[sp].nowLv = (ushort)spd.MaxLevel;
                    mstLst[sp].bpMin = 65535;
                    mstLst[sp].bpNow = 65535;
                    mstLst[sp].bpMax = 65535;
                    mstLst[sp].pri = 0;
                    mstLst[sp].num = param.MasterBadge.MasterBadgeArray[mstCnt].Num;
                    mstLst[sp].howGet = (ushort)(param.MasterBadge.MasterBadgeArray[mstCnt].IsNowGet == true ? 1 : 0);
					mstLst[sp].btlNum = param.MasterBadge.MasterBadgeArray[mstCnt].BattleCount;
                    mstLst[sp].grpID = badgeGrp(bid);
                    
                    mstLst[sp].psyID = (ushort)spd.PsychicsID;
                    mstLst[sp].psyRank = (ushort)spd.PsychicsRank;
                    mstLst[sp].brand = (ushort)spd.Brand;
                    mstLst[sp].lvupType = (ushort)spd.LevelUpType;
                    mstLst[sp].bdgclass = (ushort)((int)spd.Class - 1);
                    mstLst[sp].yenBase = (uint)spd.YenBase;
                    mstLst[sp].yenAdd = (short)spd.YenAdd;
                    mstLst[sp].atkBase = (ushort)spd.AttackBase;
                    mstLst[sp].atkAdd = (short)spd.AttackAdd;
                    mstLst[sp].gaugeType = (ushort)spd.GaugeType;
                    mstLst[sp].gaugeBase = (ushort)spd.GaugeBase;
                    mstLst[sp].gaugeAdd = (short)spd.GaugeAdd;
                    mstLst[sp].bootType = (ushort)spd.BootType;
                    mstLst[sp].bootBase = (ushort)spd.BootBase;
                    mstLst[sp].bootAdd = (short)spd.BootAdd;
                    mstLst[sp].rebootType = (ushort)spd.ReBootType;
                    mstLst[sp].rebootBase = (ushort)spd.ReBootBase;
                    mstLst[sp].rebootAdd = (short)spd.ReBootAdd;
                    mstLst[sp].ability = (ushort)spd.AbilityID;
                    mstLst[sp].maxLV = (ushort)spd.MaxLevel;
                    mstLst[sp].trgType = (ushort)spd.PsychicsTrigger;
                    int prmRow = (bid < Item.ItemParam.cBadgeMax) ? bid : (bid - Item.ItemParam.cExtraBadgeOffset + 305);
                    mstLst[sp].mbsPrm[0] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 4] + 1);
                    mstLst[sp].mbsPrm[1] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 5] / 409.0f);
                    mstLst[sp].mbsPrm[2] = (ushort)(BeBadge_Parm.badgeparam[prmRow, 14] / 60.0f);
                    mstLst[sp].mbsPrm[3] = (ushort)BeBadge_Parm.badgeparam[prmRow, 0];
                    mstLst[sp].mbsPrm[4] = (ushort)BeBadge_Parm.badgeparam[prmRow, 1];
                    mstLst[sp].mbsPrm[5] = (ushort)BeBadge_Parm.badgeparam[prmRow, 2];
                    mstLst[sp].mbsPrm[6] = (ushort)BeBadge_Parm.badgeparam[prmRow, 3];
                    
                    mstLst[sp].bpConst = ParameterUtility.CalcBadgeNextBP(mstLst[sp].maxLV, mstLst[sp].lvupType);
                    // The slot check reads the BadgeParam fields directly; these are the same
                    // values just stored in psyID, ability and trgType.
                    if(MB_CheckBadgeSlotAlways((ushort)spd.PsychicsID, (ushort)spd.AbilityID, (ushort)spd.PsychicsTrigger) == true)
                    {
                        mstLst[sp].sc = PlayerParam.eBadgeSlotType.Always;
                    }
                    else
                    {
                        mstLst[sp].sc = PlayerParam.eBadgeSlotType.Main;
                    }
                }
                
                //Copy Orginal
                if(bid == BADGE_NONE)
                {
                    continue;
                }
                orgMstLst[sp].Copy(mstLst[sp]);
                
                sp++;
            }
        
            // Clears the unused tail of both master lists, as for stock.
            for(; sp < MSTBDG_MAX; sp++)
            {
                mstLst[sp].SetNullData();
                orgMstLst[sp].SetNullData();
            }
        }

        /// <summary>
        /// Must run before pst or the selection is used. It loads, sorts both lists with the
        /// player's sort mode, and only then copies the first PSTPOS_MAX stock entries into pst, so
        /// pst follows the sorted order.
        /// </summary>
        public void MB_InitBdgPstLst()
        {
            MB_LoadGlobalBadgeData();

            MB_BadgeDataSort(0, param.Neku.BadgeSortMode);
            MB_BadgeDataSort(1, param.Neku.BadgeSortMode);

            for(int cnt = 0; cnt < PSTPOS_MAX; cnt++)
            {
                pst[cnt].Copy(stkLst[cnt]);
            }
            selBdg.SetNullData();
            movBdg.SetNullData();
            // Caches the slot count, the wallet value and the class-limit item count from helpers.
            // S_SellBadge later passes wallet to MB_NekuMoneyMaxCheck.
            expMax = MB_GetBadgeSlotNum();
            wallet = MB_GetNekuWalletNum();
            clsLmtCut = MB_GetClassLimitCutItemHave();

            // MB_Cal_MstBdgNum runs last, after the master list has been loaded and sorted.
            MB_Cal_MstBdgNum();
        }

        /// <summary>
        /// The inverse of MB_LoadGlobalBadgeData. Deck positions are written from setLst, and then
        /// the current deck's row is copied into SetBadge. Stock and master are written from
        /// orgStkLst and orgMstLst rather than stkLst and mstLst, so an edit is saved only if it
        /// reaches the org copies.
        /// </summary>
        public void MB_SaveGlobalBadgeData()
        {
            param.Neku.Yen = money;
            param.Neku.Deck = deck;
            // IsCheckBadge is set to true only when the FLG_GBG_AUTO bit is set in flg.
            if((flg & FLG_GBG_AUTO) != 0)
            {
                param.Neku.IsCheckBadge = true;
            }
            else{
                param.Neku.IsCheckBadge = false;
            }
            ushort bid;
            //Set Deck
            for(int deckCnt = 0; deckCnt < DECK_MAX; deckCnt++)
            {
                for(int p = 0; p < SETPOS_MAX; p++)
                {
                    bid = setLst[deckCnt, p].id;
                    if(bid == BADGE_NONE)
                    {
                        // Empty positions are written with fixed defaults: level 1, zero BP and
                        // battle count, Main slot, and not newly obtained.
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].ID = BADGE_NONE;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].Level = 1;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].BPBattle = 0;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].BPAccess = 0;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].BPSleep = 0;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].Slot = PlayerParam.eBadgeSlotType.Main;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].IsNowGet = false;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].BattleCount = 0;
                    }
                    else{
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].ID = setLst[deckCnt, p].id;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].Level = setLst[deckCnt, p].nowLv;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].BPBattle = setLst[deckCnt, p].bpBtl;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].BPAccess = setLst[deckCnt, p].bpAcc;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].BPSleep = setLst[deckCnt, p].bpSlp;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].Slot = setLst[deckCnt, p].sc;
                        param.DeckBadge.DeckBadgeArray[deckCnt, p].IsNowGet = setLst[deckCnt, p].howGet == 0 ? false : true;
						param.DeckBadge.DeckBadgeArray[deckCnt, p].BattleCount = setLst[deckCnt, p].btlNum;
                    }
                }
            }
        
            // Runs after the deck loop, so SetBadge receives the values just written for row deck.
            for(int p = 0; p < SETBADGE_MAX; p++)
            {
                param.SetBadge.SetBadgeArray[p].ID = param.DeckBadge.DeckBadgeArray[deck, p].ID;
                param.SetBadge.SetBadgeArray[p].Level = param.DeckBadge.DeckBadgeArray[deck, p].Level;
                param.SetBadge.SetBadgeArray[p].BPBattle = param.DeckBadge.DeckBadgeArray[deck, p].BPBattle;
                param.SetBadge.SetBadgeArray[p].BPAccess = param.DeckBadge.DeckBadgeArray[deck, p].BPAccess;
                param.SetBadge.SetBadgeArray[p].BPSleep = param.DeckBadge.DeckBadgeArray[deck, p].BPSleep;
                param.SetBadge.SetBadgeArray[p].Slot = param.DeckBadge.DeckBadgeArray[deck, p].Slot;
                param.SetBadge.SetBadgeArray[p].IsNowGet = param.DeckBadge.DeckBadgeArray[deck, p].IsNowGet;
                param.SetBadge.SetBadgeArray[p].BattleCount = param.DeckBadge.DeckBadgeArray[deck, p].BattleCount;

            }
        
            // Each saved stock index equals its index in orgStkLst. No Slot is written for stock
            // entries, whether empty or filled.
            for(int stkCnt = 0; stkCnt < STKBDG_MAX; stkCnt++)
            {
                bid = orgStkLst[stkCnt].id;
                if(bid == BADGE_NONE)
                {
                    param.StockBadge.StockBadgeArray[stkCnt].ID = BADGE_NONE;
                    param.StockBadge.StockBadgeArray[stkCnt].Level = 1;
                    param.StockBadge.StockBadgeArray[stkCnt].BPBattle = 0;
                    param.StockBadge.StockBadgeArray[stkCnt].BPAccess = 0;
                    param.StockBadge.StockBadgeArray[stkCnt].BPSleep = 0;
                    param.StockBadge.StockBadgeArray[stkCnt].IsNowGet = false;
					param.StockBadge.StockBadgeArray[stkCnt].BattleCount = 0;
                }
                else{
                    param.StockBadge.StockBadgeArray[stkCnt].ID = orgStkLst[stkCnt].id;
                    param.StockBadge.StockBadgeArray[stkCnt].Level = orgStkLst[stkCnt].nowLv;
                    param.StockBadge.StockBadgeArray[stkCnt].BPBattle = orgStkLst[stkCnt].bpBtl;
                    param.StockBadge.StockBadgeArray[stkCnt].BPAccess = orgStkLst[stkCnt].bpAcc;
                    param.StockBadge.StockBadgeArray[stkCnt].BPSleep = orgStkLst[stkCnt].bpSlp;
                    param.StockBadge.StockBadgeArray[stkCnt].IsNowGet = orgStkLst[stkCnt].howGet == 0 ? false : true;
					param.StockBadge.StockBadgeArray[stkCnt].BattleCount = orgStkLst[stkCnt].btlNum;
                }
            }
        
            // A master entry's saved Level is its maxLV, matching the load path, which places
            // master entries at maximum level. Empty entries get MSTBDG_NULL_LEVEL and a count of
            // 0.
            for(int mstCnt = 0; mstCnt < MSTBDG_MAX; mstCnt++)
            {
                bid = orgMstLst[mstCnt].id;
                if(bid == BADGE_NONE)
                {
                    param.MasterBadge.MasterBadgeArray[mstCnt].ID = BADGE_NONE;
                    param.MasterBadge.MasterBadgeArray[mstCnt].Num = 0;
                    param.MasterBadge.MasterBadgeArray[mstCnt].Level = MSTBDG_NULL_LEVEL;
                    param.MasterBadge.MasterBadgeArray[mstCnt].IsNowGet = false;
					param.MasterBadge.MasterBadgeArray[mstCnt].BattleCount = 0;
                }
                else{
                    param.MasterBadge.MasterBadgeArray[mstCnt].ID = orgMstLst[mstCnt].id;
                    param.MasterBadge.MasterBadgeArray[mstCnt].Num = orgMstLst[mstCnt].num;
                    param.MasterBadge.MasterBadgeArray[mstCnt].Level = orgMstLst[mstCnt].maxLV;
                    param.MasterBadge.MasterBadgeArray[mstCnt].IsNowGet = orgMstLst[mstCnt].howGet == 0 ? false : true;
					param.MasterBadge.MasterBadgeArray[mstCnt].BattleCount = orgMstLst[mstCnt].btlNum;
                }
            }
        }

        /// <summary>
        /// Resets the menu state. flg is zeroed first, so after loading it holds either
        /// FLG_GBG_AUTO alone or nothing.
        /// </summary>
        public void S_Init()
        {
            flg = 0x0000;
            
            MB_InitBdgPstLst();

            mode = 0;
            exit_mode = 0;

            // sellNum starts at 1; S_SellBadge uses it as the quantity to sell in manual mode.
            sellNum = 1;

            cnt = 0;
            wait = 0;

            // Marks every pst position as drawable.
            for(int p = 0; p < PSTPOS_MAX; p++)
            {
                bdgDraw[p] = true;
            }

            helpPage = 0;
            overBdgNum = 0;
        }
     
        /// <summary>
        /// Inserts ibd at the front of both stkLst and orgStkLst and shifts the existing entries
        /// back by one. The scan runs down from index 255 to find the last filled entry, so it
        /// relies on filled entries forming a prefix, as the loader leaves them.
        /// </summary>
        public bool S_StkLst_SchBdgSet(MenuBadgeData ibd)
        {
            int cnt = 255;
            bool findFlg = false;

            while(cnt >= 0 && findFlg == false)
            {
                if(stkLst[cnt].id == BADGE_NONE)
                {
                    cnt--;
                }
                else{
                    findFlg = true;
                }
            }
            // No filled entry was found, so ibd goes to index 0 with no shifting.
            if(cnt < 0)
            {
                stkLst[0].Copy(ibd);
                orgStkLst[0].Copy(ibd);
                return true;
            }
            else if(cnt == 255)
            {
                 // Index 255 is occupied, so there is no room to shift into; nothing changes and
                 // false is returned.
                 return false;
            }
            else{
                // cnt moves to the first empty index, then each entry moves one place back, down
                // to index 1. For example, if index 2 is the last filled entry, the code copies 2
                // to 3, 1 to 2 and 0 to 1, then puts ibd at 0. Both lists shift with the same
                // indexes.
                cnt++;
                for(; cnt > 0 ; cnt--)
                {
                    stkLst[cnt].Copy(stkLst[cnt-1]);
                    orgStkLst[cnt].Copy(orgStkLst[cnt-1]);
                }
                stkLst[0].Copy(ibd);
                orgStkLst[0].Copy(ibd);
                return true;
            }
        }
		
        /// <summary>
        /// Looks up ibdgID first in orgMstLst and then in mstLst. In each list it adds one to num,
        /// capped at BADGE_NUM_MAX, and adds BtlCount to btlNum. If the id is not in orgMstLst,
        /// nothing changes and false is returned.
        /// </summary>
        public bool S_MstLst_SchBdgSet(ushort ibdgID, uint BtlCount)
        {
            int cnt = 0;
            bool find = false;
            while(cnt < MSTBDG_MAX && find == false)
            {
                if(orgMstLst[cnt].id == ibdgID)
                {
                    find = true;
                }
                else{
                    cnt++;
                }
            }

            if(find == true)
            {
                // At the cap, the increment and clamp together leave num at BADGE_NUM_MAX.
                orgMstLst[cnt].num++;                       
                if(orgMstLst[cnt].num > BADGE_NUM_MAX)
                {
                    orgMstLst[cnt].num = BADGE_NUM_MAX;
                }
				if((orgMstLst[cnt].btlNum + BtlCount) <= 0xFFFFFFFF)
				{
					orgMstLst[cnt].btlNum += BtlCount;	
				}
				else{
					orgMstLst[cnt].btlNum = 0xFFFFFFFF;
				}
            }
            else{
                return false;
            }
              
            // mstLst is searched by id on its own; the first match gets the same update and ends
            // the method with true.
            for(int p = 0; p < MSTBDG_MAX; p++)
            {
                if(mstLst[p].id == ibdgID)
                {
					mstLst[p].num++;                       
                    if(mstLst[p].num > BADGE_NUM_MAX)
                    {
                        mstLst[p].num = BADGE_NUM_MAX;
                    }
					if((mstLst[p].btlNum + BtlCount) <= 0xffffffff)
					{
                        mstLst[p].btlNum += BtlCount;					
					}
					else{
						mstLst[p].btlNum = 0xffffffff;
                    }
                
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// The master-list counterpart of S_StkLst_SchBdgSet. It scans down from index 304, returns
        /// false when that index is occupied, and otherwise shifts both master lists back by one
        /// and puts ibd at index 0.
        /// </summary>
        public bool S_MstLst_SchBlankSet(MenuBadgeData ibd)
        {
            int cnt = 304;
            bool findFlg = false;

            while(cnt >= 0 && findFlg == false)
            {
                if(mstLst[cnt].id == BADGE_NONE)
                {
                    cnt--;
                }
                else{
                    findFlg = true;
                }
            }
            if(cnt < 0)
            {
                mstLst[0].Copy(ibd);
                orgMstLst[0].Copy(ibd);
                return true;
            }
            else if(cnt == 304)
            {
                return false;
            }
            else{
                cnt++;
                for(; cnt > 0 ; cnt--)
                {
                    mstLst[cnt].Copy(mstLst[cnt-1]);
                    orgMstLst[cnt].Copy(orgMstLst[cnt-1]);
                }
                mstLst[0].Copy(ibd);
                orgMstLst[0].Copy(ibd);
                return true;
            }
        }

        /// <summary>
        /// Adds a badge to the master lists. An existing id has its count and battle count raised,
        /// with ibd.btlNum added as the battle count. Otherwise ibd is inserted at the front. False
        /// is returned only when both attempts fail.
        /// </summary>
        public bool S_MstLst_Set(MenuBadgeData ibd)
        {
            if(S_MstLst_SchBdgSet(ibd.id, ibd.btlNum) == true)
            {
                
                return true;
            }
            if(S_MstLst_SchBlankSet(ibd) == true)
            {
                
                return true;
            }
			
            return false;
        }
		
        /// <summary>
        /// Like S_MstLst_Set, but when the id is not found, ibd is stored in pst[isetID] only if
        /// that position is empty, and the master lists stay unchanged. False is returned when the
        /// position is occupied.
        /// </summary>
        public bool S_MstLst_Set2(MenuBadgeData ibd, ushort isetID)
        {
            if(S_MstLst_SchBdgSet(ibd.id, ibd.btlNum) == true)
            {
                
                return true;
            }
            if(pst[isetID].id == BADGE_NONE)
            {
                pst[isetID].Copy(ibd);
                return true;
            }
            return false;
        }
		
        /// <summary>
        /// Always returns true. When the id is not found in the master lists, pst[isetID] is
        /// overwritten whatever it held and its num is set to 2.
        /// </summary>
        public bool S_MstLst_Set3(MenuBadgeData ibd, ushort isetID)
        {
            if(S_MstLst_SchBdgSet(ibd.id, ibd.btlNum) == true)
            {
                
            }
            else
            {
                pst[isetID].Copy(ibd);
                pst[isetID].num = 2;
            }
            
            return true;
        }
        
        /// <summary>
        /// Sells iselBdg, credits money, re-sorts both lists and, if any entry was cleared, moves
        /// the selection. The unit price comes from MB_GetBadgePrice using yenBase, yenAdd and the
        /// current level.
        /// </summary>
        public void S_SellBadge(ref UIBadgeLayout.MenuBadgeData iselBdg)
        {
            uint price = MB_GetBadgePrice(iselBdg.yenBase, iselBdg.yenAdd, iselBdg.nowLv);
            bool emptied = false;
            // With FLG_GBG_AUTO set, exactly one badge is sold and sellNum is ignored. A badge
            // below max level is cleared; a max-level badge loses one from num and is cleared when
            // num reaches zero.
            if((flg & FLG_GBG_AUTO) != 0)
            {
                money += price;
                MB_NekuMoneyMaxCheck(wallet);
                if(iselBdg.nowLv != iselBdg.maxLV)
                {
                    iselBdg.SetNullData();
                    emptied = true;
                }
                else{
                    iselBdg.num--;
                    if(iselBdg.num == 0)
                    {
                        iselBdg.SetNullData();
                        emptied = true;
                    }
                }
            }
            else{
                // In manual mode, sellNum sets how many badges are sold.
                if(iselBdg.nowLv != iselBdg.maxLV)
                {
                    if(sellNum > 1)
                    {
                        // The copy in bd keeps the match target fixed even if iselBdg is one of
                        // the stkLst entries that get cleared below.
                        MenuBadgeData bd = new MenuBadgeData();
                        bd.Copy(iselBdg);
                        
                        money += price * sellNum;
                        MB_NekuMoneyMaxCheck(wallet);
                        // Scans stkLst down from index 255, clearing each entry for which
                        // isSame(bd) holds, until sellNum entries are gone. The loop has no other
                        // exit, so stkLst must hold at least sellNum matching entries when this
                        // runs.
                        int stkIdx = 255;
                        int sellRest = sellNum;
                        while(sellRest > 0)
                        {
                            if(stkLst[stkIdx].isSame(bd) == true)
                            {
                                stkLst[stkIdx].SetNullData();
                                sellRest--;
                            }
                            stkIdx--;
                        }
                        emptied = true;
                    }
                    else{
                        money += price;
                        MB_NekuMoneyMaxCheck(wallet);
                        iselBdg.SetNullData();
                        emptied = true;
                    }
                }
                else{
                    // Max-level badges are counted, so num drops by sellNum; for example, 5 with 2
                    // sold leaves 3. The entry is cleared only when num reaches exactly zero.
                    money += price * sellNum;
                    MB_NekuMoneyMaxCheck(wallet);
                    iselBdg.num -= sellNum;
                    if(iselBdg.num == 0)
                    {
                        iselBdg.SetNullData();
                        emptied = true;
                    }
                }
            }	
            // Both lists are re-sorted after the sale, so cleared entries are repositioned by the
            // sort mode before the selection reads them.
            MB_BadgeDataSort(0, param.Neku.BadgeSortMode);
            MB_BadgeDataSort(1, param.Neku.BadgeSortMode);
        
            if(emptied == true)
            {
                // The row index comes from the scroll offset: mItemListTop divided by 120 and
                // truncated, then multiplied by 4. So 360 gives 12 and 250 gives 8. Mode 0 reads
                // stkLst; any other mode reads mstLst.
                int y = (int)(UIBadgeLayout.mItemListTop / 120f) * 4;
                if( mode == 0 ) {
                    selBdg.Copy(stkLst[y]);
                }else{
                    selBdg.Copy(mstLst[y]);
                }
                // The static cursor fields in UIBadgeLayout are updated to match the new
                // selection, and isSetUseCursor is set to false.
                UIBadgeLayout.mItemSelNo = y;
                UIBadgeLayout.SetCursorMode = mode;
                UIBadgeLayout.isSetUseCursor = false;
            }
			
        }
    }
}
