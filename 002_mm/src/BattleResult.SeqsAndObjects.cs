/*
 * Runs the per-frame step sequence of a result screen. Each S_SeqMain_* step returns -1 to stay in
 * the current _main_mode, or returns the next mode, which its dispatcher stores. One counting step
 * raises a BP total and every equipped badge toward _rep_totalBpTrg. An evolution step then visits
 * the badges one by one and starts each evolution at the peak of the flash cycle that
 * S_FlashTaskAnime advances. The battle path first feeds belt entries through a handshake on bit
 * 2u of _rep_flg and ends with a rank jingle. The helpers create, update and end the per-badge
 * task objects and handle the OK button.
 */
using ICSharpCode.SharpZipLib.BZip2;
using UnityEngine;

public partial class BattleResult : MonoBehaviour
{
    /// <summary>
    /// Runs once per frame during the MarbleSlash BP count. Returns -1 while counting, 3 to enter
    /// the evolution step, or 4 to skip it. The total and each badge get the same BpAdd on every
    /// call, so the badge tasks started below stay in step with the counter.
    /// </summary>
    private int S_SeqMain_MabuSura1_1()
    {
        int result = -1;
        _rep_flg &= ~RESULT_FLG_SKIP;
        int BpAdd = 1;
        // Holding a touch inside this rectangle sets the skip flag and raises the step from 1 to 5
        // per frame. The flag is cleared first on every call, so it reflects only the current
        // frame.
        if( mUITouch.isActiveRect( new Rect(1, 1, 960, 640 ) ) ){
            _rep_flg |= RESULT_FLG_SKIP;
            BpAdd = 5;
        }

        // The check runs before adding, so the last step can overshoot and is clamped on the next
        // call. Example: now 98, target 100, held: 98 becomes 103, and the next call clamps it to
        // 100 and stops the loop sound.
        if ( _rep_totalBpNow >= _rep_totalBpTrg )
        {
            _rep_totalBpNow = _rep_totalBpTrg;
            if ( _bpCountSE != null )
            {
                _bpCountSE.Stop();
                _bpCountSE = null;
            }

            bool hasEvoBadge = false;
            _pobj_cnt = 0;
            // Any single evolving badge is enough to route into the evolution step. _pobj_cnt is
            // reset here because that step uses it as its badge cursor.
            for ( int i = 0, max = TempMarbleSlash.BadgeEquipMax; i < max; ++i )
            {
                if ( TempMarbleSlash.SetBadgeList[i].IsEvolution )
                    hasEvoBadge = true;
            }

            // The evolution step first counts this 60 down, one per call, before it looks at any
            // badge.
            if ( hasEvoBadge )
            {
                _pobj_wait = 60;
                result = 3;
            }
            else
            {
                _pobj_wait = 0;
                result = 4;
            }
            return result;
        }
        else
            _rep_totalBpNow += BpAdd;

        // The badge index also indexes _flash, _lvup, _star and _evo, which the Init helpers
        // create for six slots. BadgeEquipMax therefore must not exceed six.
        for ( int i = 0; i < TempMarbleSlash.BadgeEquipMax; ++i )
        {
            ResultShare.eBadgeResultState state = TempMarbleSlash.SetBadgeList[i].AddBadgeBP( ResultShare.eBadgeTargeBP.Access, BpAdd, _rep_totalBpTrg );
            if ( state == ResultShare.eBadgeResultState.Evolution )
            {
            // 光演出.
                _flash[i].Tsk_Result_flash_Entry( i );
            }
            else if ( state == ResultShare.eBadgeResultState.LevelUP )
            {
                _lvup[i].Tsk_Result_lvup_Entry( i );
                for ( int j = 0; j < BDGSTAR_MAX; ++j )
                {
                    // Level-up star tasks get 0 as their second argument. The evolution step
                    // passes 1.
                    _star[i, j].Tsk_Result_star_Entry( i, 0 );
                }
            }
        }
        // Advances the shared flash cycle while counting, so the evolution step later finds it
        // already running.
        S_FlashTaskAnime();
        return result;
    }

    /// <summary>
    /// Visits one badge per call, with _pobj_cnt as the cursor, and returns 4 once every badge has
    /// been visited. Example with three badges where only badge 1 evolves: badge 0 is skipped in
    /// one call. Badge 1 waits for the flash peak, evolves, and then holds for EVO_WAIT_TIME calls.
    /// Badge 2 is skipped, and that same call returns 4.
    /// </summary>
    private int S_SeqMain_MabuSura2_0()
    {
        int result = -1;

        if ( _pobj_wait > 0 )
        {
            _pobj_wait--;
        }
        else if ( TempMarbleSlash.SetBadgeList[_pobj_cnt].IsEvolution )
        {
            // _rep_flashMode 20 has the highest alpha in FlashAlphaTable. A wait of 0 means the
            // previous S_FlashTaskAnime call has finished that mode's hold, so the evolution
            // starts at the brightest point of the flash.
            if ( ( _rep_flashMode == 20 ) && ( _rep_flashWait == 0 ) )
            {
            // 進化演出開始.

                TempMarbleSlash.SetBadgeList[_pobj_cnt].BadgeEvolution();
                S_BdgTsk_Entry( _pobj_cnt );
                _evo[_pobj_cnt].Tsk_Result_evo_Entry( _pobj_cnt );
                for ( int j = 0; j < BDGSTAR_MAX; ++j )
                {
                    _star[_pobj_cnt, j].Tsk_Result_star_Entry( _pobj_cnt, 1 );
                }
                StopRequestFlash( _pobj_cnt );

                // The next badge is not examined until this wait has been counted down, so
                // evolutions of neighboring badges do not overlap.
                _pobj_wait = EVO_WAIT_TIME;
                _pobj_cnt++;
            }
        }
        else
        {
            _pobj_cnt++;
        }

        S_FlashTaskAnime();

        // The check runs right after the increment, so _pobj_cnt never indexes past the last badge
        // on a later call.
        if ( _pobj_cnt >= TempMarbleSlash.BadgeEquipMax )
            result = 4;

        return result;
    }

    /// <summary>
    /// Clearing mOnAnimation lets CloseButtonControl react to the OK button. Resetting the touch
    /// state stops a touch held from the skip area from carrying over into a click.
    /// </summary>
    private int S_SeqMain_MabuSura3_0()
    {
        int result = -1;
        mOnAnimation = false;
        mUITouch.ResetState();
        result = 5;
        return result;
    }

    /// <summary>
    /// Maps _main_mode onto the friend-exchange steps through the S_SeqMainFriendEx enum. The plain
    /// mode numbers the steps return must therefore match that enum's values.
    /// </summary>
    private void S_SeqMain_FriendExchange()
    {
        int _next = -1;
        switch ( _main_mode )
        {
        case (int)S_SeqMainFriendEx.Mode0:
            _next = S_SeqMain_Mode0();
            break;
           
        case (int)S_SeqMainFriendEx.Fex1_0:
            _next = S_SeqMain_FriendEx1_0();
            break;

        case (int)S_SeqMainFriendEx.Fex1_1:
            _next = S_SeqMain_FriendEx1_1();
            break;

        case (int)S_SeqMainFriendEx.Fex2_0:
            _next = S_SeqMain_FriendEx2_0();
            break;

        case (int)S_SeqMainFriendEx.Fex3_0:
            _next = S_SeqMain_FriendEx3_0();
            break;
            
        case (int)S_SeqMainFriendEx.End:
            _next = S_SeqMain_Sleep_End();
            break;
        }
        // A step that returns -1 leaves the mode unchanged, so the same step runs again next
        // frame.
        if ( _next != -1 )
            _main_mode = _next;
    }

    /// <summary>
    /// Records _rep_exit_mode, then starts the looping count sound only if there is BP left to
    /// count. The count step stops that sound when it reaches the target.
    /// </summary>
    private int S_SeqMain_FriendEx1_0()
    {
        int result = -1;

        _rep_exit_mode = 4;
        
        if ( _rep_totalBpNow < _rep_totalBpTrg )
            _bpCountSE = SoundManager.PlaySE( SoundManager.eSELabel.Btl_result_counterloop );
        result = 2;
        return result;
    }

    /// <summary>
    /// Same counting logic as the MarbleSlash step, but it reads badges from TempFriendExchange,
    /// including the same clamp-on-next-call behavior and the same 3 or 4 result.
    /// </summary>
    private int S_SeqMain_FriendEx1_1()
    {
        int result = -1;
        _rep_flg &= ~RESULT_FLG_SKIP;
        int BpAdd = 1;
        if( mUITouch.isActiveRect( new Rect(1, 1, 960, 640 ) ) ){
            _rep_flg |= RESULT_FLG_SKIP;
            BpAdd = 5;
        }

        if ( _rep_totalBpNow >= _rep_totalBpTrg )
        {
            _rep_totalBpNow = _rep_totalBpTrg;
            if ( _bpCountSE != null )
            {
                _bpCountSE.Stop();
                _bpCountSE = null;
            }

            bool hasEvoBadge = false;
            _pobj_cnt = 0;
            for ( int i = 0, max = TempFriendExchange.BadgeEquipMax; i < max; ++i )
            {
                if ( TempFriendExchange.SetBadgeList[i].IsEvolution )
                    hasEvoBadge = true;
            }

            if ( hasEvoBadge )
            {
                _pobj_wait = 60;
                result = 3;
            }
            else
            {
                _pobj_wait = 0;
                result = 4;
            }
            return result;
        }
        else
            _rep_totalBpNow += BpAdd;

        for ( int i = 0; i < TempFriendExchange.BadgeEquipMax; ++i )
        {
            ResultShare.eBadgeResultState state = TempFriendExchange.SetBadgeList[i].AddBadgeBP( ResultShare.eBadgeTargeBP.Access, BpAdd, _rep_totalBpTrg );
            if ( state == ResultShare.eBadgeResultState.Evolution )
            {
            // 光演出.
                _flash[i].Tsk_Result_flash_Entry( i );
            }
            else if ( state == ResultShare.eBadgeResultState.LevelUP )
            {
                _lvup[i].Tsk_Result_lvup_Entry( i );
                for ( int j = 0; j < BDGSTAR_MAX; ++j )
                {
                    _star[i, j].Tsk_Result_star_Entry( i, 0 );
                }
            }
        }
        S_FlashTaskAnime();
        return result;
    }

    /// <summary>
    /// Same one-badge-per-call evolution walk as the MarbleSlash version, over TempFriendExchange
    /// badges and gated on the same flash peak.
    /// </summary>
    private int S_SeqMain_FriendEx2_0()
    {
        int result = -1;

        if ( _pobj_wait > 0 )
        {
            _pobj_wait--;
        }
        else if ( TempFriendExchange.SetBadgeList[_pobj_cnt].IsEvolution )
        {
            if ( ( _rep_flashMode == 20 ) && ( _rep_flashWait == 0 ) )
            {
            // 進化演出開始.

                TempFriendExchange.SetBadgeList[_pobj_cnt].BadgeEvolution();
                S_BdgTsk_Entry( _pobj_cnt );
                _evo[_pobj_cnt].Tsk_Result_evo_Entry( _pobj_cnt );
                for ( int j = 0; j < BDGSTAR_MAX; ++j )
                {
                    _star[_pobj_cnt, j].Tsk_Result_star_Entry( _pobj_cnt, 1 );
                }
                StopRequestFlash( _pobj_cnt );

                _pobj_wait = EVO_WAIT_TIME;
                _pobj_cnt++;
            }
        }
        else
        {
            _pobj_cnt++;
        }

        S_FlashTaskAnime();

        if ( _pobj_cnt >= TempFriendExchange.BadgeEquipMax )
            result = 4;

        return result;
    }

    private int S_SeqMain_FriendEx3_0()
    {
        int result = -1;
        mOnAnimation = false;
        mUITouch.ResetState();
        result = 5;
        return result;
    }

    /// <summary>
    /// Battle uses plain mode numbers. 0 is the shared start step, 1 feeds the belts, 2 counts BP,
    /// 3 runs evolutions, 4 and 5 handle the rank jingle, 6 passes through and 7 is the end.
    /// </summary>
    void S_SeqMain_Battle()
    {
        int _next = -1;
        switch ( _main_mode )
        {
        case 0:
            _next = S_SeqMain_Mode0();
            if ( _next != -1 )
                _main_mode = _next;
            break;
           
        case 1:
            _next = S_SeqMain_Battle1_0();
            if ( _next != -1 )
                _main_mode = _next;
            break;

        case 2:
            _next = S_SeqMain_Battle1_1();
            if ( _next != -1 )
                _main_mode = _next;
            break;

        case 3:
            _next = S_SeqMain_Battle2_0();
            if ( _next != -1 )
                _main_mode = _next;
            break;

        case 4:
            _next = S_SeqMain_Battle3_0();
            if ( _next != -1 )
                _main_mode = _next;
            break;

        case 5:
            _next = S_SeqMain_Battle3_1();
            if ( _next != -1 )
                _main_mode = _next;
            break;

        case 6:
            _next = S_SeqMain_Battle4_0();
            if ( _next != -1 )
                _main_mode = _next;
            break;

        case 7:
            _next = S_SeqMain_Battle_End();
            if ( _next != -1 )
                _main_mode = _next;
            break;
        }
    }

    /// <summary>
    /// Shared start step. It counts _pobj_wait down, then resets the badge cursor. For Sleep,
    /// MarbleSlash and FriendExchange it moves straight to mode 1.
    /// </summary>
    int S_SeqMain_Mode0()
    {
        int result = -1;
        if ( _pobj_wait > 0 )
        {
            _pobj_wait--;
        }
        else
        {
            _pobj_cnt  = 0;
            _pobj_wait = 0;

            // Sleepだったらモードポイント変える
            if(_resultType == ResultShare.eResultType.Sleep)
            {
                result = 1;
            }
            else if(_resultType == ResultShare.eResultType.MarbleSlash)
            {
                result = 1;
            }
            else if(_resultType == ResultShare.eResultType.FriendExchange)
            {
                result = 1;
            }
            else{
                // Any other result type, battle included, stays here until _beltStartFlag is set.
                // Setting bit 2u then primes the first belt handshake in Battle1_0.
                if ( _beltStartFlag )
                {
                    _rep_flg |= 2u;
                    result = 1;
                }
            }
            // Runs on every call after the wait ends, even while waiting for the belt flag. The
            // count step therefore never finds a leftover sound handle.
            _bpCountSE = null;
        }
        return result;
    }

    /// <summary>
    /// Belt entry state machine driven by _pobj_modeU. The states are 0 for badge belts, 1 for
    /// bonus belts, 2 and 3 for the two food slots, 4 to compute the extra belt-up steps, 5 to run
    /// them and 99 to finish. Each entry consumes bit 2u and sets 1u, then waits for 2u again
    /// before the next entry.
    /// </summary>
    int S_SeqMain_Battle1_0()
    {
        int result = -1;

        // Bit 1u, RESULT_FLG_BELT_FOOD and RESULT_FLG_BELT_UP are cleared at the start of the next
        // call after being set. Each one therefore stays up for exactly one frame.
        if( ( _rep_flg & 1u ) == 1u )
        {
            _rep_flg &= ( ~ 1u );
        }
        if( ( _rep_flg & RESULT_FLG_BELT_FOOD ) == RESULT_FLG_BELT_FOOD )
        {
            _rep_flg &= ( ~ RESULT_FLG_BELT_FOOD );
        }
        if( ( _rep_flg & RESULT_FLG_BELT_UP ) == RESULT_FLG_BELT_UP )
        {
            _rep_flg &= ( ~ RESULT_FLG_BELT_UP );
        }
        // An empty category moves on without waiting for the handshake. _pobj_cnt is reset so that
        // each category starts from its own first slot.
        if ( _pobj_modeU == 0 )
        {
            if ( TempBattle.GetBadgeTagNum == 0 )
            {
                _pobj_cnt = 0;
                _pobj_modeU = 1;
                return result;
            }
            // Each badge belt goes into slot _pobj_cnt. Its slot number is appended to
            // _beltEntryIndex in the order of entry, and _beltEntryCounter counts all entries so
            // far.
            if ( ( _rep_flg & 2u ) == 2u )
            {
                _rep_flg &= ( ~ 2u );
                _rep_flg |= 1u;
                
                _belt[_pobj_cnt].Tsk_Result_beltU_Entry(0, _pobj_cnt);    
                _beltEntryIndex[_beltEntryCounter++] = _pobj_cnt;

                _pobj_cnt++;
                if (_pobj_cnt >= TempBattle.GetBadgeTagNum)
                {
                    _pobj_cnt = 0;
                    _pobj_modeU = 1;
                }
            }
        }
        else if ( _pobj_modeU == 1 )
        {
            if ( TempBattle.GetBonusTagNum == 0 )
            {
                _pobj_cnt = 0;
                _pobj_modeU = 2;
                return result;
            }
            if ( ( _rep_flg & 2u ) == 2u )
            {
                _rep_flg &= ( ~ 2u );
                _rep_flg |= 1u;
                
                // Bonus belts sit after the badge slots, starting at RESULT_GETBDG_MAX. Bonus 0
                // uses slot RESULT_GETBDG_MAX, bonus 1 the next slot, and so on.
                int index = RESULT_GETBDG_MAX + _pobj_cnt;
                _belt[index].Tsk_Result_beltU_Entry(2, _pobj_cnt);
                _beltEntryIndex[_beltEntryCounter++] = index;
                
                _pobj_cnt++;
                if ( _pobj_cnt >= TempBattle.GetBonusTagNum )
                {
                    _pobj_cnt = 0;
                    _pobj_modeU = 2;
                }
            }
        }
        else if ( _pobj_modeU == 2 )
        {
            if ( TempBattle.GetFoodTagNum == 0 )
            {
                _pobj_cnt = 0;
                _pobj_modeU = 4;
                return result;
            }
            // If food slot 0 is not Digest, the code moves on to slot 1 at once without consuming
            // a handshake.
            if ( TempBattle.FoodInfoList[0].Status == ResultShare.ResultTemporaryBattle.ResultFoodInfo.eStatus.Digest )
            {
                if ( ( _rep_flg & 2u ) == 2u )
                {
                    _rep_flg &= ( ~ 2u );
                    _rep_flg |= 1u;
                    _rep_flg |= RESULT_FLG_BELT_FOOD;
                    int index = 48;
                    _belt[index].Tsk_Result_beltU_Entry(1, 0);
                    _beltEntryIndex[_beltEntryCounter++] = index;

                    _pobj_cnt++;
                    _pobj_modeU = 3;
                }
            }
            else
                _pobj_modeU = 3;
        }
        else if ( _pobj_modeU == 3 )
        {
            
            // Reached only when GetFoodTagNum is nonzero, and it reads FoodInfoList[1], so the
            // list must then hold two entries. If food 0 was entered, _pobj_cnt is 1 and the index
            // is 49. Otherwise _pobj_cnt is still 0 and food 1 uses 48.
            if ( TempBattle.FoodInfoList[1].Status == ResultShare.ResultTemporaryBattle.ResultFoodInfo.eStatus.Digest )
            {
                if ( ( _rep_flg & 2u ) == 2u )
                {
                    _rep_flg &= ( ~ 2u );
                    _rep_flg |= 1u;
                    _rep_flg |= RESULT_FLG_BELT_FOOD;
                    int index = 48 + _pobj_cnt;
                    _belt[index].Tsk_Result_beltU_Entry(1, 1);
                    _beltEntryIndex[_beltEntryCounter++] = index;

                    _pobj_modeU = 4;
                }
            }
            else
                _pobj_modeU = 4;
        }
        else if ( _pobj_modeU == 4 )
        {
            
            // Pads the belt to three moves. One entry gives two belt-up steps, and two entries
            // give one. No entries, which gives 3, or three or more entries, which gives 0 or
            // less, skip straight to the finish.
            _beltUpCounter = 3 - _beltEntryCounter;
            if ( ( _beltUpCounter > 0 ) && ( _beltUpCounter != 3 ) )
            {
                _pobj_modeU = 5;
            }else{
                _pobj_modeU = 99;
            }
        }
        else if ( _pobj_modeU == 5 )
        {
            // Each belt-up step consumes the handshake like an entry does, but it raises
            // RESULT_FLG_BELT_UP instead of 1u and places no belt.
            if ( ( _rep_flg & 2u ) == 2u )
            {
                _rep_flg &= ( ~ 2u );
                _rep_flg |= RESULT_FLG_BELT_UP;
                _beltUpCounter--;
                if ( _beltUpCounter <= 0 )
                {
                    _pobj_modeU = 99;
                }
            }
        }
        else if ( _pobj_modeU == 99 )
        {
            // Signals that all belts are entered, starts the count loop sound if BP remains, and
            // moves to mode 2.
            _beltEntryEndFlag = true;


            if ( _rep_totalBpNow < _rep_totalBpTrg )
                _bpCountSE = SoundManager.PlaySE( SoundManager.eSELabel.Btl_result_counterloop );
            result = 2;
        }

        return result;
    }

    /// <summary>
    /// Battle BP count. It differs from the other count steps in two ways: it adds BP with the
    /// Battle target type, and on the no-evolution path it skips mode 3 with a wait of 10.
    /// </summary>
    int S_SeqMain_Battle1_1()
    {
        int result = -1;
        int i, j;

        int BpAdd;
        if( mUITouch.isActiveRect( new Rect(1, 1, 960, 640 ) ) ){
            _rep_flg |= RESULT_FLG_SKIP;
            BpAdd = 5;
        }else{
            _rep_flg &= ~RESULT_FLG_SKIP;
            BpAdd = 1;
        }
        if ( _rep_totalBpNow >= _rep_totalBpTrg )
        {
            _rep_totalBpNow = _rep_totalBpTrg;
            if ( _bpCountSE != null )
            {
                _bpCountSE.Stop();
                _bpCountSE = null;
            }

            bool hasEvoBadge = false;
            _pobj_cnt = 0;
            int max = TempBattle.BadgeEquipMax;
            for ( i = 0; i < max; ++i )
            {
                if ( TempBattle.SetBadgeList[i].IsEvolution )
                    hasEvoBadge = true;
            }

            if ( hasEvoBadge )
            {
                _pobj_wait = 60;
                result = 3;
            }
            else
            {
                // Bit 8u is set on both routes into mode 4, and the wait here is shorter than the
                // 60 used after the evolution step.
                _pobj_wait = 10;
                _rep_flg |= 8u;
                result = 4;
            }
            return result;
        }
        else
            _rep_totalBpNow += BpAdd;

        for ( i = 0; i < TempBattle.BadgeEquipMax; ++i )
        {
            ResultShare.eBadgeResultState state = TempBattle.SetBadgeList[i].AddBadgeBP( ResultShare.eBadgeTargeBP.Battle, BpAdd, _rep_totalBpTrg );
            if ( state == ResultShare.eBadgeResultState.Evolution )
            {
            // 光演出.
                _flash[i].Tsk_Result_flash_Entry( i );
            }
            else if ( state == ResultShare.eBadgeResultState.LevelUP )
            {
                _lvup[i].Tsk_Result_lvup_Entry( i );
                for ( j = 0; j < BDGSTAR_MAX; ++j )
                {
                    _star[i, j].Tsk_Result_star_Entry( i, 0 );
                }
            }
        }
        S_FlashTaskAnime();
        return result;
    }

    /// <summary>
    /// Same evolution walk as the other types, over TempBattle. On finishing, it also sets the wait
    /// and bit 8u that the jingle step needs.
    /// </summary>
    int S_SeqMain_Battle2_0()
    {
        int result = -1;

        if ( _pobj_wait > 0 )
        {
            _pobj_wait--;
        }
        else if ( TempBattle.SetBadgeList[_pobj_cnt].IsEvolution )
        {
            if ( ( _rep_flashMode == 20 ) && ( _rep_flashWait == 0 ) )
            {
            // 進化演出開始.

                TempBattle.SetBadgeList[_pobj_cnt].BadgeEvolution();
                S_BdgTsk_Entry( _pobj_cnt );
                _evo[_pobj_cnt].Tsk_Result_evo_Entry( _pobj_cnt );
                for ( int j = 0; j < BDGSTAR_MAX; ++j )
                {
                    _star[_pobj_cnt, j].Tsk_Result_star_Entry( _pobj_cnt, 1 );
                }
                StopRequestFlash( _pobj_cnt );

                _pobj_wait = EVO_WAIT_TIME;
                _pobj_cnt++;
            }
        }
        else
        {
            _pobj_cnt++;
        }

        S_FlashTaskAnime();

        if ( _pobj_cnt >= TempBattle.BadgeEquipMax )
        {
            _pobj_wait = 60;
            _rep_flg |= 8u;
            result = 4;
        }

        return result;
    }

    /// <summary>
    /// Chooses a result jingle by rank and partner once _pobj_wait has run down, then moves to mode
    /// 5.
    /// </summary>
    int S_SeqMain_Battle3_0()
    {
        int result = -1;
        PlayerParam.ePartnerType type; 

        // Row 0 is the jingle for Rank_S and row 1 the jingle for Rank_E. The columns are indexed
        // by PartnerType, so that enum must stay within 0..3. When isNeku is set, column 0 is
        // always used.
        SoundManager.eStreamLabel[,] strm = new SoundManager.eStreamLabel[2,4]{{SoundManager.eStreamLabel.STRM_neku_btl_rizalt01,
                                                                              SoundManager.eStreamLabel.STRM_shiki_btl_rizalt01,
                                                                              SoundManager.eStreamLabel.STRM_yoshua_btl_rizalt01,
                                                                              SoundManager.eStreamLabel.STRM_biito_btl_rizalt01},
                                                                             {SoundManager.eStreamLabel.STRM_neku_btl_rizalt02,
                                                                              SoundManager.eStreamLabel.STRM_shiki_btl_rizalt02,
                                                                              SoundManager.eStreamLabel.STRM_yoshua_btl_rizalt02,
                                                                              SoundManager.eStreamLabel.STRM_biito_btl_rizalt02,
                                                                              }};
        type = TempBattle.PartnerType;
        // This counts down the wait set by Battle1_1 or Battle2_0. No jingle starts until it
        // reaches 0.
        if ( _pobj_wait > 0 )
        {
            _pobj_wait--;
        }
        else
        {
            // ストリームを鳴らす
           if ( TempBattle.ResultTotalRank == ResultShare.eResultRank.Rank_S)
            {
                if ( isNeku ){
                    _stream = SoundManager.PlayStream( strm[0,0]);
                }
                else{
                    _stream = SoundManager.PlayStream( strm[0,(int)type]);
                }
            }
            else if(TempBattle.ResultTotalRank == ResultShare.eResultRank.Rank_E )
            {
                if ( isNeku ){
                    _stream = SoundManager.PlayStream( strm[1,0]);
                }
                else{
                    _stream = SoundManager.PlayStream( strm[1,(int)type]);
                }
            }
            // Ranks other than Rank_S and Rank_E play nothing, but the sequence still moves on.
            result = 5;
        }
        return result;
    }

    /// <summary>
    /// Holds mode 5 until _stream is null. If this step played nothing and _stream was already
    /// null, it passes on the first call.
    /// </summary>
    int S_SeqMain_Battle3_1()
    {
        int result = -1;
        if ( _stream == null )
        {
            result = 6;
        }
        return result;
    }

    /// <summary>
    /// A single pass-through step into the end mode.
    /// </summary>
    int S_SeqMain_Battle4_0()
    {
        int result = -1;
        result = 7;
        return result;
    }

    /// <summary>
    /// Always returns -1, so the battle sequence stays in mode 7 from here on.
    /// </summary>
    int S_SeqMain_Battle_End()
    {
        int result = -1;
        return result;
    }

    /// <summary>
    /// True as soon as any equipped badge of the current result type has IsEvolution set. Any type
    /// other than Sleep, MarbleSlash or FriendExchange reads TempBattle. S_FlashTaskAnime calls
    /// this on every frame.
    /// </summary>
    bool S_IsEvolutionBadge()
    {
        int i;
        int max = 0;
        bool flg = false;

        // Sleepだったら分岐変える
        if(_resultType == ResultShare.eResultType.Sleep)
        {
            max = TempSleep.BadgeEquipMax;
        }
        else if(_resultType == ResultShare.eResultType.MarbleSlash)
        {
            max = TempMarbleSlash.BadgeEquipMax;
        }
        else if(_resultType == ResultShare.eResultType.FriendExchange)
        {
            max = TempFriendExchange.BadgeEquipMax;
        }
        else{
            max = TempBattle.BadgeEquipMax;
        }
        
        for ( i = 0; i < max; ++i ){
            // Sleepだったら分岐変える
            if(_resultType == ResultShare.eResultType.Sleep)
            {
                flg = TempSleep.SetBadgeList[i].IsEvolution;
            }
            else if(_resultType == ResultShare.eResultType.MarbleSlash)
            {
                flg = TempMarbleSlash.SetBadgeList[i].IsEvolution;
            }
            else if(_resultType == ResultShare.eResultType.FriendExchange)
            {
                flg = TempFriendExchange.SetBadgeList[i].IsEvolution;
            }
            else{
                flg = TempBattle.SetBadgeList[i].IsEvolution;
            }
            if(flg) return true;
        }
        return false;
    }

    /// <summary>
    /// The number of frames each flash mode lasts. Only indexes 0 to 39 are read, and mode 0 holds
    /// for 20 frames. Modes 19 to 22 hold for 4, 6, 8 and 6 frames, and the other modes hold for 2.
    /// One full cycle is 114 frames.
    /// </summary>
    static readonly int[] FlashWaitTable = new int[] {
        20,
        2, 2, 2, 2, 2, 2, 2, 2, 2, 2, //  0~ 9
        2, 2, 2, 2, 2, 2, 2, 2, 4, 6, // 10~19
        8, 6, 2, 2, 2, 2, 2, 2, 2, 2, // 20~29
        2, 2, 2, 2, 2, 2, 2, 2, 2, 2, // 30~39
    };

    /// <summary>
    /// Percentages per flash mode. They rise by 5 to 100 at mode 20 and then fall back to 5 at mode
    /// 39.
    /// </summary>
    static readonly int[] FlashAlphaTable = new int[] {
          0,  5, 10, 15, 20, 25, 30, 35, 40, 45, //  0~ 9
         50, 55, 60, 65, 70, 75, 80, 85, 90, 95, // 10~19
        100, 95, 90, 85, 80, 75, 70, 65, 60, 55, // 20~29
         50, 45, 40, 35, 30, 25, 20, 15, 10,  5, // 30~39
    };

    /// <summary>
    /// Advances the shared flash timer by one frame. A mode lasts its table entry in calls: the
    /// wait is set to the entry minus 1, counts down to 0, and one more call moves to the next
    /// mode, wrapping from 39 to 0.
    /// </summary>
    void S_FlashTaskAnime()
    {
        if ( _rep_flashWait > 0 )
        {
            _rep_flashWait--;
        }
        else
        {
            _rep_flashMode++;
            if ( _rep_flashMode > 39 )
            {
                _rep_flashMode = 0;
            }
            // The alpha is scaled by EVO_WAIT_TIME using integer division, plus 1. Mode 0 gives 1,
            // and mode 20 gives EVO_WAIT_TIME + 1.
            _rep_flashWait = FlashWaitTable[_rep_flashMode] - 1;
            _rep_flashAlpha = ((EVO_WAIT_TIME) * (FlashAlphaTable[_rep_flashMode]) / 100) + 1;
        }
        // Fires once per cycle, on the last frame of the mode-0 hold, and only while some badge
        // can evolve.
        if ( S_IsEvolutionBadge() && ( _rep_flashMode == 0 ) && ( _rep_flashWait == 0 ) )
        {
            SoundManager.PlaySE( SoundManager.eSELabel.Btl_result_evo_flash );
        }
    }

    /// <summary>
    /// The OK button does nothing while a result animation is marked as running.
    /// </summary>
    private void CloseButtonControl(){
        
        if(mOnAnimation) return;
        CloseButtonControl_Ok();
    }
#region ボタン実装
    /// <summary>
    /// Shows the pressed sprite while the OK rectangle is held and the released sprite otherwise.
    /// isJP selects between the two sprite sets.
    /// </summary>
    private void CloseButtonControl_Ok() {
        if(mUITouch.isClickRect(calctouchoffset(new Rect(OkPosX,OkPosY,OkW,OkH)))){
            // A click that is no longer active counts as a release inside the button. _ExitFlag
            // makes the exit sound play only on the first release, and resetting the touch stops
            // the same release from being handled again.
            if(!mUITouch.isActiveRect(calctouchoffset(new Rect(OkPosX,OkPosY,OkW,OkH)))){
                if (!_ExitFlag){
                    _ExitFlag = true;
                    // バトルアウトSE
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_battle_out);
                }    
                _sprOkButton.PlayAnim(isJP ? (int)SPR_ID.RSL_OK_OFF : (int)SPR_ID.RSL_OK_OFFE);
                mUITouch.ResetState();
            }else{
                _sprOkButton.PlayAnim(isJP ? (int)SPR_ID.RSL_OK_ON : (int)SPR_ID.RSL_OK_ONE);
            }
            
        }else{
            _sprOkButton.PlayAnim(isJP ? (int)SPR_ID.RSL_OK_OFF : (int)SPR_ID.RSL_OK_OFFE);
        }
    }
#endregion    
#region 針

    /// <summary>
    /// Each Init/Update/End trio below covers six fixed slots. Init creates every element, so it
    /// must run before the matching Update or End touches the array.
    /// </summary>
    void InitBdgSc()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgSc[i] = new BattleResult.BattleResultBdgSc();
            _bdgSc[i].Init();
        }
    }

    void UpdateBdgSc()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgSc[i].Update();
        }
    }

    void EndBdgSc()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgSc[i].End();
        }
    }

    void InitBdgPri()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgPri[i] = new BattleResult.BattleResultBdgPri();
            _bdgPri[i].Init();
        }
    }

    void UpdateBdgPri()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgPri[i].Update();
        }
    }

    void EndBdgPri()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgPri[i].End();
        }
    }

    /// <summary>
    /// Each level display gets its own SpriteText from getInstantiate during setup.
    /// </summary>
    void InitBdgLv()
    {
        for ( int n = 0; n < 6; n++ )
        {
            _bdgLv[n] = new BattleResult.BattleResultBdgLv();

            SpriteText obj;

            obj = getInstantiate();
            _bdgLv[n].Init( obj );

        }
    }

    void UpdateBdgLv()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgLv[i].Update();
        }
    }

    void EndBdgLv()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgLv[i].End();
        }
    }

    void InitBdgBp()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgBp[i] = new BattleResult.BattleResultBdgBp();
            _bdgBp[i].Init();
        }
    }

    void UpdateBdgBp()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgBp[i].Update();
        }
    }

    void EndBdgBp()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdgBp[i].End();
        }
    }

    void InitBdg()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdg[i] = new BattleResult.BattleResultBdg();
            _bdg[i].Init();
        }
    }

    void UpdateBdg()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdg[i].Update();
        }
    }

    void EndBdg()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _bdg[i].End();
        }
    }

    void InitFlash()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _flash[i] = new BattleResult.BattleResultFlash();
            _flash[i].Init();
        }
    }

    void UpdateFlash()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _flash[i].Update();
        }
    }

    /// <summary>
    /// Only raises the stop request. The flash task acts on it during its own Update.
    /// </summary>
    void StopRequestFlash( int index )
    {
        _flash[index]._reqStop = true;
    }

    void EndFlash()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _flash[i].End();
        }
    }

    void InitLvup()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _lvup[i] = new BattleResult.BattleResultLvup();
            _lvup[i].Init();
        }
    }

    void UpdateLvup()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _lvup[i].Update();
        }
    }

    void EndLvup()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _lvup[i].End();
        }
    }

    /// <summary>
    /// Stars form a six by BDGSTAR_MAX grid, one row per badge slot, matching the _star indexing in
    /// the count and evolution steps.
    /// </summary>
    void InitStar()
    {
        for ( int i = 0; i < 6; i++ )
        {
            for ( int j = 0; j < BDGSTAR_MAX; j++ )
            {
                _star[i, j] = new BattleResult.BattleResultStar();
                _star[i, j].Init();
            }
        }
    }

    void UpdateStar()
    {
        for ( int i = 0; i < 6; i++ )
        {
            for ( int j = 0; j < BDGSTAR_MAX; j++ )
            {
                _star[i, j].Update();
            }
        }
    }

    void EndStar()
    {
        for ( int i = 0; i < 6; i++ )
        {
            for ( int j = 0; j < BDGSTAR_MAX; j++ )
            {
                _star[i, j].End();
            }
        }
    }

    void InitEvo()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _evo[i] = new BattleResult.BattleResultEvo();
            _evo[i].Init();
        }
    }

    void UpdateEvo()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _evo[i].Update();
        }
    }

    void EndEvo()
    {
        for ( int i = 0; i < 6; i++ )
        {
            _evo[i].End();
        }
    }

    void InitRank()
    {
        _rank = new BattleResult.BattleResultRank();
        _rank.Init();
    }

    void UpdateRank()
    {
        _rank.Update();
    }

    void EndRank()
    {
        _rank.End();
    }
    /// <summary>
    /// Resets the entry bookkeeping that Battle1_0 fills in. Each belt gets two SpriteText
    /// instances, and every _beltEntryIndex slot is set to -1, which marks it as not yet entered.
    /// </summary>
    void InitBelt()
    {
        _beltEntryCounter = 0;
        _beltEntryEndFlag = false;
        _beltTouchScrollOkFlag = false;
        
        for ( int i = 0; i < RESULT_BELT_MAX; i++ )
        {
            _belt[i] = new BattleResult.BattleResultBelt();
            
            SpriteText obj;
            SpriteText clone;
            obj = getInstantiate();
            clone = getInstantiate();
            _belt[i].Init( i ,obj , clone );
            _beltEntryIndex[i] = -1;


        }
    }

    /// <summary>
    /// Every belt is updated and drawn each frame, including belts that were never entered.
    /// </summary>
    void UpdateBelt()
    {
        for ( int i = 0; i < RESULT_BELT_MAX; i++ )
        {
            _belt[i].Update();
            _belt[i].Draw();
        }


    }

    void EndBelt()
    {
        for ( int i = 0; i < RESULT_BELT_MAX; i++ )
        {
            _belt[i].End();
        }
    }
    /// <summary>
    /// Puts the belt scroll state back to the top, with no drag or slide in progress and the flick
    /// sound enabled.
    /// </summary>
    void InitBeltTouchScroll()
    {
        _drawEntryEndFlag = false;
        _scrollY = 0;
        _mItemListTop       = 0;
        _mItemListTopBack   = 0;
        _mItemListDrugOfs   = 0;
        _mScrollDir         = 0; 
        _mItemslideover     = false;
        _mItemListDrugF     = false;  
        _mItemListYofs      = 0; 
        _flicksoundenable   = true;
        }
    #endregion
}
