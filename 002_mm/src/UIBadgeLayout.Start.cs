public partial class UIBadgeLayout : UnityEngine.MonoBehaviour {
    //初期化、準備
    private void Start() {
        // Touch input is started before its flick limits are set, and both axes get the same limit
        // of 48. All sprite and text creation below runs only after this.
        mUITouch.Start();
        mUITouch.SetFlicLimitX(48);
        mUITouch.SetFlicLimitY(48);

        PackedSprite badgeatlas_spr, uiatlas_spr, windowatlas_spr, plateatlas_spr;
        PackedSprite help_spr;

        // With the screen-process flag set, the numbers work out as follows: mBasewidth = 1440 /
        // 1.125 = 1280, mBaseScaleW = 1280 / 960 ≈ 1.333, mBaseScaleH = 960 / 640 / 1.125 ≈ 1.333,
        // and mBaseOffsetY = (960 − 853.33) / 2 ≈ 53.33. Both scales come out equal, so the layout
        // keeps its proportions.
        if (CalcCamera.IsNeedIPadScreenProccess()) {
            mYtouchscale = 1.125f;
            mBasewidth = 1440f / mYtouchscale;
            mBaseheight = 960f;
            mBaseScaleW = mBasewidth / 960f;
            mBaseScaleH = mBaseheight / 640f / mYtouchscale;
            mBaseOffsetY = (960f - (960f / mYtouchscale)) / 2f;

            mCharaSize = 42.5f;
        } else {
            // Without the flag, both scales are 960-to-1440 and 640-to-960, which is 1.5, with no
            // vertical offset. mCharaSize is not assigned on this branch, so for Japanese it keeps
            // the value the field already held.
            mYtouchscale = 1f;
            mBasewidth = 1440f;
            mBaseheight = 960f;
            mBaseScaleW = mBasewidth / 960f;
            mBaseScaleH = mBaseheight / 640f;
            mBaseOffsetY = 0f;
        }

        // isJP is fixed once here and picks character sizes, animation numbers and prefabs for the
        // rest of Start. Non-Japanese text is smaller: 33.75 with the screen flag, otherwise 38.
        // The text area width is multiplied by mBaseScaleW, for example ×1.5 without the flag.
        // mTextYoffset of 6 is later added to the y of several text positions.
        isJP = (Global.LanguageType == Global.eLanguageType.JA);
        if (isJP == false) {
            if (CalcCamera.IsNeedIPadScreenProccess()) {
                mCharaSize = 33.75f;
            } else {
                mCharaSize = 38f;
            }
            mTextAreaWidth = mTextAreaWidth * mBaseScaleW;
            mTextYoffset = 6;
        }

        // These atlases are loaded once as templates, and every sprite below is an Instantiate
        // copy of one of them. The locals are cleared at the end so the templates themselves can
        // be unloaded.
        badgeatlas_spr = PackedSprite.LoadFromResource("Prefabs/UI/UI_Badge/UI_Badge");
        uiatlas_spr = PackedSprite.LoadFromResource("Prefabs/Bay/Bay_Badge");
        windowatlas_spr = PackedSprite.LoadFromResource("Prefabs/UI/UI_Badge/UI_Badge_Plate");
        plateatlas_spr = PackedSprite.LoadFromResource("Prefabs/UI/UI_Item/UI_Plate");
        PackedSprite bdgbase_spr = PackedSprite.LoadFromResource("Prefabs/UI/UI_Badge/BadgeBaseB");
        PackedSprite bdgparts_atlas = PackedSprite.LoadFromResource("Prefabs/UI/UI_Badge/BadgeParts");
        help_spr = PackedSprite.LoadFromResource("Prefabs/UI/UI_Mingle/UI_MingleHelp");

        // mYtouchscale differs from 1 only on the screen-flag branch above. A scene object named
        // DebugCamera must exist here, because the result of Find is used without a check before
        // its orthographic size is set to 512.
        if (mYtouchscale != 1) {
            UnityEngine.GameObject dbgcam_obj = UnityEngine.GameObject.Find("DebugCamera");
            UnityEngine.Camera dbgcam_cam = dbgcam_obj.GetComponent("Camera") as UnityEngine.Camera;
            dbgcam_cam.orthographicSize = 512f;
        }

        // Both frame animation numbers depend on language. badgeframe_spr[0] plays stockanimno and
        // badgeframe_spr[1] plays masteranimno.
        if (isJP) {
            stockanimno = 34;
            masteranimno = 32;
        } else {
            stockanimno = 35;
            masteranimno = 33;
        }

        // Unlike most sprites here, this base frame is placed at an absolute position without
        // calcoffset. It uses a TEXTURE_OFFSET anchor, and its prefab is chosen by language.
        bdg_base_f_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource((isJP ? "Prefabs/UI/UI_Badge/BadgeBaseF" : "Prefabs/UI/UI_Badge/BadgeBaseFE")));
        bdg_base_f_spr.CalcCamera = CalcCamera.GetCamera;
        bdg_base_f_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
        bdg_base_f_spr.transform.position = new UnityEngine.Vector3(0f, 0f, mainframe_distance);
        bdg_base_f_spr.PlayAnim(0);

        // This sprite plays the animation number held in lpofsx. It shares the y = 4 row with the
        // config and help buttons further down.
        com_back_spr = PackedSprite.Instantiate(badgeatlas_spr);
        com_back_spr.CalcCamera = CalcCamera.GetCamera;
        com_back_spr.transform.position = calcoffset(new UnityEngine.Vector3(
            838f, 4f, 14.01f));
        com_back_spr.PlayAnim(lpofsx);

        // Each row of the scrolling badge list gets a badge icon, a level plate, an experience
        // plate, a bar and a level text. All of them start hidden and get no position here. Badge
        // icons use an upper-left anchor, pixel-perfect sizing and a 1.75 scale.
        for (int i = 0; i < cItemIconListNum; i++) {
            badgelist_spr[i] = PackedSprite.Instantiate(uiatlas_spr);
            badgelist_spr[i].CalcCamera = CalcCamera.GetCamera;
            badgelist_spr[i].Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
            badgelist_spr[i].pixelPerfect = true;
            badgelist_spr[i].transform.localScale = new UnityEngine.Vector3(1.75f, 1.75f, 1f);
            badgelist_spr[i].Hide(true);

            levellist_spr[i] = PackedSprite.Instantiate(bdgparts_atlas);
            levellist_spr[i].CalcCamera = CalcCamera.GetCamera;
            // The level plate animation depends on language. For Japanese, the value of
            // FLG_BAR_DRAG2 is passed as the animation number.
            levellist_spr[i].PlayAnim(
                                            isJP ? FLG_BAR_DRAG2 :
                                            25);
            levellist_spr[i].Hide(true);

            expplate_spr[i] = PackedSprite.Instantiate(bdgparts_atlas);
            expplate_spr[i].CalcCamera = CalcCamera.GetCamera;
            expplate_spr[i].Hide(true);

            expbar_spr[i] = PackedSprite.Instantiate(bdgparts_atlas);
            expbar_spr[i].CalcCamera = CalcCamera.GetCamera;
            expbar_spr[i].PlayAnim(8);
            expbar_spr[i].Hide(true);

            // List level texts are right-aligned with an upper-right anchor, so their number grows
            // leftward from a fixed right edge.
            leveltext[i] = getInstantiate();
            leveltext[i].CalcCamera = CalcCamera.GetCamera;
            leveltext[i].SetCharacterSize(mCharaSize);
            leveltext[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
            leveltext[i].SetAlignment(SpriteText.Alignment_Type.Right);
            leveltext[i].Hide(true);
        }

        // Six deck slots are spaced 116 apart from x = 162, so slot 0 is at 162 and slot 5 at 742.
        // Stars sit 32 to the right of each slot. The z values differ in the fourth decimal to
        // keep overlapping sprites ordered. Only indices 0–5 are filled here, which the later loop
        // over Mb_Work.expMax relies on.
        for (int i = 0; i < 6; i++) {
            badgesel_spr[i] = PackedSprite.Instantiate(uiatlas_spr);
            badgesel_spr[i].CalcCamera = CalcCamera.GetCamera;
            badgesel_spr[i].Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
            badgesel_spr[i].pixelPerfect = true;
            badgesel_spr[i].transform.localScale = new UnityEngine.Vector3(1.75f, 1.75f, 1f);
            badgesel_spr[i].Hide(true);

            levelsel_spr[i] = PackedSprite.Instantiate(bdgparts_atlas);
            levelsel_spr[i].CalcCamera = CalcCamera.GetCamera;
            levelsel_spr[i].transform.position = calcoffset(new UnityEngine.Vector3(162 + (116 * i),
                         162f, 14.9899f));
            levelsel_spr[i].PlayAnim(isJP ? FLG_BAR_DRAG2 :
                                            25);
            levelsel_spr[i].Hide(true);

            selstar_spr[i] = PackedSprite.Instantiate(badgeatlas_spr);
            selstar_spr[i].CalcCamera = CalcCamera.GetCamera;
            selstar_spr[i].transform.position = calcoffset(new UnityEngine.Vector3(162 + (116 * i) + 32, 162f, 14.9898f));
            selstar_spr[i].PlayAnim(54);
            selstar_spr[i].Hide(true);

            levelseltext[i] = getInstantiate();
            levelseltext[i].CalcCamera = CalcCamera.GetCamera;
            levelseltext[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
            levelseltext[i].SetAlignment(SpriteText.Alignment_Type.Right);
            levelseltext[i].SetCharacterSize(mCharaSize);
            levelseltext[i].Hide(true);

            expbarsel_spr[i] = PackedSprite.Instantiate(bdgparts_atlas);
            expbarsel_spr[i].CalcCamera = CalcCamera.GetCamera;
            expbarsel_spr[i].PlayAnim(8);
            // Slot bars start from ybaundary rather than 162. Each sits at ybaundary + 116·i + 6,
            // with slot 2 at ybaundary + 238.
            expbarsel_spr[i].transform.position = calcoffset(new UnityEngine.Vector3(ybaundary + (116 * i) - 4 + 10, 188f, 14.9898f));
            expbarsel_spr[i].Hide(true);
        }

        // The detail icon copies the list icon setup (anchor, pixel-perfect, 1.75 scale) and gets
        // a fixed place in the detail area. The float icon below has the same setup but no
        // position.
        badgedetail_spr = PackedSprite.Instantiate(uiatlas_spr);
        badgedetail_spr.CalcCamera = CalcCamera.GetCamera;
        badgedetail_spr.Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
        badgedetail_spr.pixelPerfect = true;
        badgedetail_spr.transform.localScale = new UnityEngine.Vector3(1.75f, 1.75f, 1f);
        badgedetail_spr.transform.position = calcoffset(new UnityEngine.Vector3(frame_distance, 228f, onframe_distance));
        badgedetail_spr.Hide(true);

        badgefloat_spr = PackedSprite.Instantiate(uiatlas_spr);
        badgefloat_spr.CalcCamera = CalcCamera.GetCamera;
        badgefloat_spr.Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
        badgefloat_spr.pixelPerfect = true;
        badgefloat_spr.transform.localScale = new UnityEngine.Vector3(1.75f, 1.75f, 1f);
        badgefloat_spr.Hide(true);

        // The badge base plays animation 2 of the BadgeBaseB template. The detail plate and error
        // window below come from the same template with animations 0 and 3.
        badgebase_spr = PackedSprite.Instantiate(bdgbase_spr);
        badgebase_spr.CalcCamera = CalcCamera.GetCamera;
        badgebase_spr.transform.position = calcoffset(new UnityEngine.Vector3(512f, 224f, frame_distance));
        badgebase_spr.PlayAnim(2);
        badgebase_spr.Hide(false);

        // Both frames share one position. The second is deactivated at creation, so only the stock
        // frame shows after Start.
        badgeframe_spr[0] = PackedSprite.Instantiate(badgeatlas_spr);
        badgeframe_spr[0].CalcCamera = CalcCamera.GetCamera;
        badgeframe_spr[0].transform.position = calcoffset(new UnityEngine.Vector3(512f, 212f, 14.001f));
        badgeframe_spr[0].PlayAnim(stockanimno);
        badgeframe_spr[0].Hide(false);

        badgeframe_spr[1] = PackedSprite.Instantiate(badgeatlas_spr);
        badgeframe_spr[1].CalcCamera = CalcCamera.GetCamera;
        badgeframe_spr[1].transform.position = calcoffset(new UnityEngine.Vector3(512f, 212f, 14.001f));
        badgeframe_spr[1].PlayAnim(masteranimno);
        badgeframe_spr[1].Hide(false);

        // Hide(false) was already called on this frame, so reactivating its GameObject is enough
        // to make it visible.
        badgeframe_spr[1].gameObject.active = false;

        // Two back/front plate pairs are built, each copy 0.005 further in z. The back plates are
        // at 15.99 and 15.995, and the front plates at 14.99 and 14.995. Animations 8 and 9 here
        // are replaced below with ones chosen by the current deck.
        for (int i = 0; i < 2; i++) {
            deck_plate_b_spr[i] = PackedSprite.Instantiate(plateatlas_spr);
            deck_plate_b_spr[i].CalcCamera = CalcCamera.GetCamera;
            deck_plate_b_spr[i].transform.position = calcoffset(new UnityEngine.Vector3(0f,
                                                               70f, 15.99f + ((float)i * 0.005f)));
            // Both plates get the same grey tint with full alpha. The black screen below uses the
            // same colour.
            deck_plate_b_spr[i].SetColor(new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f));
            deck_plate_b_spr[i].PlayAnim(8);
            deck_plate_b_spr[i].Hide(false);

            deck_plate_f_spr[i] = PackedSprite.Instantiate(plateatlas_spr);
            deck_plate_f_spr[i].CalcCamera = CalcCamera.GetCamera;
            deck_plate_f_spr[i].transform.position = calcoffset(new UnityEngine.Vector3(0f,
                    70f, 14.99f + ((float)i * 0.005f)));
            deck_plate_f_spr[i].SetColor(new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f));
            deck_plate_f_spr[i].PlayAnim(9);
            deck_plate_f_spr[i].Hide(false);
        }

        detailplate_spr = PackedSprite.Instantiate(bdgbase_spr);
        detailplate_spr.CalcCamera = CalcCamera.GetCamera;
        detailplate_spr.transform.position = calcoffset(new UnityEngine.Vector3(0f, 330f, frame_distance));
        detailplate_spr.PlayAnim(0);
        detailplate_spr.Hide(false);

        // The deck number sprite uses animation 1 for Japanese or 87 otherwise. It is reset
        // further down with an offset of twice the deck index.
        deck_num_spr = PackedSprite.Instantiate(badgeatlas_spr);
        deck_num_spr.CalcCamera = CalcCamera.GetCamera;
        deck_num_spr.transform.position = calcoffset(new UnityEngine.Vector3(8f, 94f, 14.98f));
        deck_num_spr.PlayAnim(isJP ? 1 : 87);
        deck_num_spr.Hide(false);

        // The deck select window and its number sprite start hidden and get no position here.
        deck_sel_spr = PackedSprite.Instantiate(windowatlas_spr);
        deck_sel_spr.CalcCamera = CalcCamera.GetCamera;
        deck_sel_spr.Hide(true);

        deck_sel_num_spr = PackedSprite.Instantiate(badgeatlas_spr);
        deck_sel_num_spr.CalcCamera = CalcCamera.GetCamera;
        deck_sel_num_spr.Hide(true);

        // The cursor array holds twelve entries. Index i plays animation 80 and index i + 6 plays
        // 81, both at the same arrow position but with z differing by 0.00001. Both are shown but
        // deactivated, so turning the GameObject on is enough. Per-slot experience number,
        // sub-plate and cover sprites start hidden without positions.
        for (int i = 0; i < 6; i++) {
            arrowicon_spr[i] = PackedSprite.Instantiate(badgeatlas_spr);
            arrowicon_spr[i].CalcCamera = CalcCamera.GetCamera;
            arrowicon_spr[i].PlayAnim(82);
            arrowicon_spr[i].transform.position = calcoffset(new UnityEngine.Vector3(arrowposx[i],
                                                             arrowposy, 15.985f));
            arrowicon_spr[i].Hide(true);

            arrowCursorspr[i] = PackedSprite.Instantiate(badgeatlas_spr);
            arrowCursorspr[i].CalcCamera = CalcCamera.GetCamera;
            arrowCursorspr[i].PlayAnim(80);
            arrowCursorspr[i].transform.position = calcoffset(new UnityEngine.Vector3(arrowposx[i],
                                                               arrowposy, 14.98999f));
            arrowCursorspr[i].Hide(false);
            arrowCursorspr[i].gameObject.active = false;

            arrowCursorspr[i + 6] = PackedSprite.Instantiate(badgeatlas_spr);
            arrowCursorspr[i + 6].CalcCamera = CalcCamera.GetCamera;
            arrowCursorspr[i + 6].PlayAnim(81);
            arrowCursorspr[i + 6].transform.position = calcoffset(new UnityEngine.Vector3(arrowposx[i],
                                                                          arrowposy, 14.98998f));
            arrowCursorspr[i + 6].Hide(false);
            arrowCursorspr[i + 6].gameObject.active = false;

            expnum_spr[i] = PackedSprite.Instantiate(bdgparts_atlas);
            expnum_spr[i].CalcCamera = CalcCamera.GetCamera;
            expnum_spr[i].Hide(true);

            subplate_spr[i] = PackedSprite.Instantiate(bdgparts_atlas);
            subplate_spr[i].CalcCamera = CalcCamera.GetCamera;
            subplate_spr[i].Hide(true);

            cover_cover_spr[i] = PackedSprite.Instantiate(plateatlas_spr);
            cover_cover_spr[i].CalcCamera = CalcCamera.GetCamera;
            cover_cover_spr[i].Hide(true);
        }

        //UIButtonのような使い方をするスプライト類
        //スクロール量によってタッチした場所を判定したいので独自ボタンを作る
        selbtn_spr = PackedSprite.Instantiate(badgeatlas_spr);
        // This sprite and the dust box are plain sprites, not buttons, so touches on them must be
        // hit-tested by position against the scroll offset.
        selbtn_spr.CalcCamera = CalcCamera.GetCamera;
        selbtn_spr.transform.position = calcoffset(new UnityEngine.Vector3(824f, 72f, onframe_distance));
        selbtn_spr.PlayAnim(22);
        selbtn_spr.Hide(false);

        dustbox_spr = PackedSprite.Instantiate(badgeatlas_spr);
        dustbox_spr.CalcCamera = CalcCamera.GetCamera;
        dustbox_spr.transform.position = calcoffset(new UnityEngine.Vector3(800f, 56f, 15.001f));
        dustbox_spr.PlayAnim(83);
        dustbox_spr.Hide(false);

        // The black screen is placed absolutely, not through calcoffset, and scaled 42.6875 ×
        // 48.03125. At z = 13.99 it lies between the dialog windows at 13.8–13.98 and the main UI
        // at 14 and above.
        blackscreen_spr = PackedSprite.Instantiate(plateatlas_spr);
        blackscreen_spr.CalcCamera = CalcCamera.GetCamera;
        blackscreen_spr.SetAnchor(SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET);
        blackscreen_spr.transform.position = new UnityEngine.Vector3(0f, 0f, 13.99f);
        blackscreen_spr.transform.localScale = new UnityEngine.Vector3(42.6875f, 48.03125f, 1f);
        blackscreen_spr.SetColor(new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1f));
        blackscreen_spr.PlayAnim(20);
        blackscreen_spr.Hide(true);

        brand_spr = PackedSprite.Instantiate(badgeatlas_spr);
        brand_spr.CalcCamera = CalcCamera.GetCamera;
        brand_spr.transform.position = calcoffset(new UnityEngine.Vector3(300f, 218f, onframe_distance));
        brand_spr.Hide(true);

        detailnumtxt = getInstantiate();
        detailnumtxt.CalcCamera = CalcCamera.GetCamera;
        detailnumtxt.SetCharacterSize(mCharaSize);
        // The y value includes mTextYoffset. For non-Japanese it is 220 + 6 = 226.
        detailnumtxt.transform.position = calcoffset(new UnityEngine.Vector3(164f, 220 + mTextYoffset, onframe_distance));
        detailnumtxt.Hide(true);

        // detailwinanim is a two-row table: row 0 gives the four animation numbers for Japanese
        // and row 1 for other languages. The cast to int suggests the table holds another numeric
        // type.
        for (int i = 0; i < 4; i++) {
            detailwin_spr[i] = PackedSprite.Instantiate(badgeatlas_spr);
            detailwin_spr[i].CalcCamera = CalcCamera.GetCamera;
            if (isJP) {
                detailwin_spr[i].PlayAnim((int)detailwinanim[0, i]);
            } else {
                detailwin_spr[i].PlayAnim((int)detailwinanim[1, i]);
            }
            detailwin_spr[i].Hide(true);
        }

        detail_ind_spr = PackedSprite.Instantiate(badgeatlas_spr);
        detail_ind_spr.CalcCamera = CalcCamera.GetCamera;
        // The indicator and the right arrow take their animation numbers from the fields bsize and
        // hsize. The left arrow uses a literal 28.
        detail_ind_spr.PlayAnim(bsize);
        detail_ind_spr.transform.position = calcoffset(new UnityEngine.Vector3(176f, 600f, onframe_distance));
        detail_ind_spr.Hide(false);

        detail_arleft_spr = PackedSprite.Instantiate(badgeatlas_spr);
        detail_arleft_spr.CalcCamera = CalcCamera.GetCamera;
        detail_arleft_spr.PlayAnim(28);
        detail_arleft_spr.transform.position = calcoffset(new UnityEngine.Vector3(0f, 592f, onframe_distance));
        detail_arleft_spr.Hide(false);


        detail_arright_spr = PackedSprite.Instantiate(badgeatlas_spr);
        detail_arright_spr.CalcCamera = CalcCamera.GetCamera;
        detail_arright_spr.PlayAnim(hsize);
        detail_arright_spr.transform.position = calcoffset(new UnityEngine.Vector3(420f, 592f, onframe_distance));
        detail_arright_spr.Hide(false);

        // The left and right touch sprites sit at x = 64 and 402 on the same row, slightly in
        // front at z = 14.8, and start hidden.
        lefttouch_spr = PackedSprite.Instantiate(badgeatlas_spr);
        lefttouch_spr.CalcCamera = CalcCamera.GetCamera;
        lefttouch_spr.PlayAnim(50);
        lefttouch_spr.transform.position = calcoffset(new UnityEngine.Vector3(64f, 478f, 14.8f));
        lefttouch_spr.Hide(true);


        righttouch_spr = PackedSprite.Instantiate(badgeatlas_spr);
        righttouch_spr.CalcCamera = CalcCamera.GetCamera;
        righttouch_spr.PlayAnim(51);
        righttouch_spr.transform.position = calcoffset(new UnityEngine.Vector3(402f, 478f, 14.8f));
        righttouch_spr.Hide(true);


        // Each of the four cursors plays the animation at the same index in this local table, for
        // example CursorSpr[2] plays 77.
        int[] ANMCHG_DTL = { 75, 76, 77, 78, };

        for (int i = 0; i < 4; i++) {
            CursorSpr[i] = PackedSprite.Instantiate(badgeatlas_spr);
            CursorSpr[i].CalcCamera = CalcCamera.GetCamera;
            CursorSpr[i].PlayAnim(ANMCHG_DTL[i]);
            CursorSpr[i].Hide(true);
        }

        lvtext = getInstantiate();
        lvtext.CalcCamera = CalcCamera.GetCamera;
        lvtext.SetCharacterSize(mCharaSize);
        lvtext.Hide(true);

        detailstar_spr = PackedSprite.Instantiate(badgeatlas_spr);
        detailstar_spr.CalcCamera = CalcCamera.GetCamera;
        detailstar_spr.transform.position = calcoffset(new UnityEngine.Vector3(220f, 226f, onframe_distance));
        detailstar_spr.PlayAnim(54);
        detailstar_spr.Hide(true);

        // The name text is the only detail text here given a position and a y offset. The centred
        // texts that follow get their anchor and alignment but no position.
        badgenametext = getInstantiate();
        badgenametext.CalcCamera = CalcCamera.GetCamera;
        badgenametext.SetCharacterSize(mCharaSize);
        badgenametext.transform.position = calcoffset(new UnityEngine.Vector3(212f, 290 + mTextYoffset, onframe_distance));
        badgenametext.Hide(true);

        brandnametext = getInstantiate();
        brandnametext.CalcCamera = CalcCamera.GetCamera;
        brandnametext.SetCharacterSize(mCharaSize);
        brandnametext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        brandnametext.SetAlignment(SpriteText.Alignment_Type.Center);
        brandnametext.Hide(true);

        psynametext = getInstantiate();
        psynametext.CalcCamera = CalcCamera.GetCamera;
        psynametext.SetCharacterSize(mCharaSize);
        psynametext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        psynametext.SetAlignment(SpriteText.Alignment_Type.Center);
        psynametext.Hide(true);

        nextleveltext = getInstantiate();
        nextleveltext.CalcCamera = CalcCamera.GetCamera;
        nextleveltext.SetCharacterSize(mCharaSize);
        nextleveltext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        nextleveltext.SetAlignment(SpriteText.Alignment_Type.Center);
        nextleveltext.Hide(true);

        // Three detail bars start on animation 0 and hidden, with no position.
        for (int i = 0; i < 3; i++) {
            detailbar_spr[i] = PackedSprite.Instantiate(badgeatlas_spr);
            detailbar_spr[i].CalcCamera = CalcCamera.GetCamera;
            detailbar_spr[i].PlayAnim(0);
            detailbar_spr[i].Hide(true);
        }

        spectext = getInstantiate();
        spectext.CalcCamera = CalcCamera.GetCamera;
        spectext.SetCharacterSize(mCharaSize);
        spectext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        spectext.SetAlignment(SpriteText.Alignment_Type.Center);
        spectext.Hide(true);

        classtext = getInstantiate();
        classtext.CalcCamera = CalcCamera.GetCamera;
        classtext.SetCharacterSize(mCharaSize);
        classtext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        classtext.SetAlignment(SpriteText.Alignment_Type.Center);
        classtext.Hide(true);

        limittext = getInstantiate();
        limittext.CalcCamera = CalcCamera.GetCamera;
        limittext.SetCharacterSize(mCharaSize);
        limittext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        limittext.SetAlignment(SpriteText.Alignment_Type.Center);
        limittext.Hide(true);

        pricetext = getInstantiate();
        pricetext.CalcCamera = CalcCamera.GetCamera;
        pricetext.SetCharacterSize(mCharaSize);
        pricetext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        pricetext.SetAlignment(SpriteText.Alignment_Type.Center);
        pricetext.Hide(true);

        boottext = getInstantiate();
        boottext.CalcCamera = CalcCamera.GetCamera;
        boottext.SetCharacterSize(mCharaSize);
        boottext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        boottext.SetAlignment(SpriteText.Alignment_Type.Center);
        boottext.Hide(true);

        reboottext = getInstantiate();
        reboottext.CalcCamera = CalcCamera.GetCamera;
        reboottext.SetCharacterSize(mCharaSize);
        reboottext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        reboottext.SetAlignment(SpriteText.Alignment_Type.Center);
        reboottext.Hide(true);

        trgtypetext = getInstantiate();
        trgtypetext.CalcCamera = CalcCamera.GetCamera;
        trgtypetext.SetCharacterSize(mCharaSize);
        trgtypetext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        trgtypetext.SetAlignment(SpriteText.Alignment_Type.Center);
        trgtypetext.Hide(true);

        // Wrapping width is set only for non-Japanese. It uses mTextAreaWidth, which was already
        // multiplied by mBaseScaleW at the top of Start under the same language condition.
        help1text = getInstantiate();
        help1text.CalcCamera = CalcCamera.GetCamera;
        help1text.SetCharacterSize(mCharaSize);
        if (Global.LanguageType != Global.eLanguageType.JA) {
            help1text.maxWidth = mTextAreaWidth;
        }
        help1text.Hide(true);

        help2text = getInstantiate();
        help2text.CalcCamera = CalcCamera.GetCamera;
        help2text.SetCharacterSize(mCharaSize);
        if (Global.LanguageType != Global.eLanguageType.JA) {
            help2text.maxWidth = mTextAreaWidth;
        }
        help2text.Hide(true);

        mbsbasetext = getInstantiate();
        mbsbasetext.CalcCamera = CalcCamera.GetCamera;
        mbsbasetext.SetCharacterSize(mCharaSize);
        // This text is set once here: a black colour tag followed by message 0, and it is not
        // rebuilt later in Start.
        mbsbasetext.Text = "[#000000]" + MENU_BDGHELPM_.GetMessage(0);
        mbsbasetext.Hide(true);

        // Seven right-aligned help value texts are created, one more than the six deck slots.
        for (int i = 0; i < 7; i++) {
            mbstext[i] = getInstantiate();
            mbstext[i].CalcCamera = CalcCamera.GetCamera;
            mbstext[i].SetCharacterSize(mCharaSize);
            mbstext[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
            mbstext[i].SetAlignment(SpriteText.Alignment_Type.Right);
            mbstext[i].Hide(true);
        }

        // The error, sort and register windows sit at z 13.98 or 13.8, in front of the black
        // screen at 13.99.
        errwin_spr = PackedSprite.Instantiate(bdgbase_spr);
        errwin_spr.CalcCamera = CalcCamera.GetCamera;
        errwin_spr.transform.position = calcoffset(new UnityEngine.Vector3(158f, 166f, 13.98f));
        errwin_spr.PlayAnim(3);
        errwin_spr.Hide(true);

        sortwin_spr = PackedSprite.Instantiate(windowatlas_spr);
        sortwin_spr.CalcCamera = CalcCamera.GetCamera;
        sortwin_spr.transform.position = calcoffset(new UnityEngine.Vector3(222f, 68f, 13.98f));
        sortwin_spr.PlayAnim(0);
        sortwin_spr.Hide(true);

        regi_yes_spr = PackedSprite.Instantiate(windowatlas_spr);
        regi_yes_spr.CalcCamera = CalcCamera.GetCamera;
        // The yes and no buttons pick language-specific animations. For non-Japanese, the no
        // button uses the value of FLG_BAR_DRAG2 as its animation number.
        regi_yes_spr.PlayAnim(isJP ? 12 : 18);
        regi_yes_spr.transform.position = calcoffset(new UnityEngine.Vector3(510f, 460f, 13.8f));
        regi_yes_spr.Hide(true);

        regi_no_spr = PackedSprite.Instantiate(windowatlas_spr);
        regi_no_spr.CalcCamera = CalcCamera.GetCamera;
        regi_no_spr.PlayAnim(isJP ? 10 : FLG_BAR_DRAG2);
        regi_no_spr.transform.position = calcoffset(new UnityEngine.Vector3(190f, 460f, 13.8f));
        regi_no_spr.Hide(true);

        // The plus and minus sprites sit 344 apart at x = 606 and 262, on the same row at y = 298.
        regi_plus_spr = PackedSprite.Instantiate(badgeatlas_spr);
        regi_plus_spr.CalcCamera = CalcCamera.GetCamera;
        regi_plus_spr.PlayAnim(59);
        regi_plus_spr.transform.position = calcoffset(new UnityEngine.Vector3(606f, 298f, 13.8f));
        regi_plus_spr.Hide(true);

        regi_minus_spr = PackedSprite.Instantiate(badgeatlas_spr);
        regi_minus_spr.CalcCamera = CalcCamera.GetCamera;
        regi_minus_spr.PlayAnim(57);
        regi_minus_spr.transform.position = calcoffset(new UnityEngine.Vector3(262f, 298f, 13.8f));
        regi_minus_spr.Hide(true);

        reginametext = getInstantiate();
        reginametext.CalcCamera = CalcCamera.GetCamera;
        reginametext.SetCharacterSize(mCharaSize);
        reginametext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        reginametext.SetAlignment(SpriteText.Alignment_Type.Center);
        reginametext.Hide(true);

        regicommenttext = getInstantiate();
        regicommenttext.CalcCamera = CalcCamera.GetCamera;
        regicommenttext.SetCharacterSize(mCharaSize);
        regicommenttext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        regicommenttext.SetAlignment(SpriteText.Alignment_Type.Center);
        // This comment text is fixed to message 250 with a dark colour tag. The name, money and
        // number texts of the same dialog are left empty here.
        regicommenttext.Text = "[#1C1C1C]" + MENU_SYSTEM_.GetMessage(250);
        regicommenttext.transform.position = calcoffset(new UnityEngine.Vector3(480f, 102 + mTextYoffset, 13.8f));
        regicommenttext.Hide(true);

        regimoneytext = getInstantiate();
        regimoneytext.CalcCamera = CalcCamera.GetCamera;
        regimoneytext.SetCharacterSize(mCharaSize);
        regimoneytext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
        regimoneytext.SetAlignment(SpriteText.Alignment_Type.Right);
        regimoneytext.Hide(true);

        reginumtext = getInstantiate();
        reginumtext.CalcCamera = CalcCamera.GetCamera;
        reginumtext.SetCharacterSize(mCharaSize);
        reginumtext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
        reginumtext.SetAlignment(SpriteText.Alignment_Type.Right);
        reginumtext.Hide(true);

        // The config, help and back sprites share the y = 4 row, spaced 110 apart at x = 618, 728
        // and 838.
        config_spr = PackedSprite.Instantiate(badgeatlas_spr);
        config_spr.CalcCamera = CalcCamera.GetCamera;
        config_spr.PlayAnim(46);
        config_spr.transform.position = calcoffset(new UnityEngine.Vector3(
            618f, 4f, 14.01f));
        config_spr.Hide(false);

        helpbtn_spr = PackedSprite.Instantiate(badgeatlas_spr);
        helpbtn_spr.CalcCamera = CalcCamera.GetCamera;
        helpbtn_spr.PlayAnim(isJP ? 48 : 84);
        helpbtn_spr.transform.position = calcoffset(new UnityEngine.Vector3(
            728f, 4f, 14.01f));
        helpbtn_spr.Hide(false);

        // ソート画面
        sortback_spr = PackedSprite.Instantiate(windowatlas_spr);
        sortback_spr.CalcCamera = CalcCamera.GetCamera;
        sortback_spr.PlayAnim(14);
        sortback_spr.transform.position = calcoffset(new UnityEngine.Vector3(636f, 76f, 13.8f));
        sortback_spr.Hide(true);

        // The four sort choices stack at x = 234, 106 apart, at y = 136, 242, 348 and 454. For
        // non-Japanese, two of them take their animation numbers from the fields bsize and lnofsx.
        sortnum_spr = PackedSprite.Instantiate(windowatlas_spr);
        sortnum_spr.CalcCamera = CalcCamera.GetCamera;
        sortnum_spr.PlayAnim(isJP ? 1 : 22);
        sortnum_spr.transform.position = calcoffset(new UnityEngine.Vector3(234f, 136f, 13.8f));
        sortnum_spr.Hide(true);

        sortpsy_spr = PackedSprite.Instantiate(windowatlas_spr);
        sortpsy_spr.CalcCamera = CalcCamera.GetCamera;
        sortpsy_spr.PlayAnim(isJP ? 3 : bsize);
        sortpsy_spr.transform.position = calcoffset(new UnityEngine.Vector3(234f, 242f, 13.8f));
        sortpsy_spr.Hide(true);

        sortuse_spr = PackedSprite.Instantiate(windowatlas_spr);
        sortuse_spr.CalcCamera = CalcCamera.GetCamera;
        sortuse_spr.PlayAnim(isJP ? 5 : lnofsx);
        sortuse_spr.transform.position = calcoffset(new UnityEngine.Vector3(234f, 348f, 13.8f));
        sortuse_spr.Hide(true);

        sortget_spr = PackedSprite.Instantiate(windowatlas_spr);
        sortget_spr.CalcCamera = CalcCamera.GetCamera;
        sortget_spr.PlayAnim(isJP ? 7 : 20);
        sortget_spr.transform.position = calcoffset(new UnityEngine.Vector3(234f, 454f, 13.8f));
        sortget_spr.Hide(true);

        //スクロールスライダー
        scrbar_spr = PackedSprite.Instantiate(badgeatlas_spr);
        scrbar_spr.CalcCamera = CalcCamera.GetCamera;
        scrbar_spr.PlayAnim(53);
        scrbar_spr.Hide(true);

        scrtop_spr = PackedSprite.Instantiate(badgeatlas_spr);
        scrtop_spr.CalcCamera = CalcCamera.GetCamera;
        scrtop_spr.PlayAnim(52);
        scrtop_spr.Hide(true);

        scrbtm_spr = PackedSprite.Instantiate(badgeatlas_spr);
        scrbtm_spr.CalcCamera = CalcCamera.GetCamera;
        scrbtm_spr.PlayAnim(79);
        scrbtm_spr.Hide(true);

        //TIPS
        for (int i = 0; i < 14; i++) {
            // The fourteen help windows and nine help texts are hidden by deactivating their
            // GameObjects rather than through Hide.
            helpwin_spr[i] = PackedSprite.Instantiate(help_spr);
            helpwin_spr[i].CalcCamera = CalcCamera.GetCamera;
            helpwin_spr[i].gameObject.active = false;
        }

        for (int i = 0; i < 9; i++) {
            helpwintext[i] = getInstantiate();
            helpwintext[i].CalcCamera = CalcCamera.GetCamera;
            helpwintext[i].SetCharacterSize(mCharaSize);
            helpwintext[i].gameObject.active = false;
        }

        //PlayerParamのBadgeSortMode、IsBadgeAutoSortを調整
        if (!PlayerParam.GetPlayerParam.Neku.IsBadgeAutoSort) {
            // After this block IsBadgeAutoSort is always true. When it was false, the sort mode is
            // also reset to None. When it was already true, both values are left as they were.
            PlayerParam.GetPlayerParam.Neku.BadgeSortMode = PlayerParam.eBadgeSortType.None;
            PlayerParam.GetPlayerParam.Neku.IsBadgeAutoSort = true;
        }

        // The list starts scrolled to the top with the first item selected, before the shared
        // badge work is initialised and the first stock badge is copied as the selection.
        mItemListTop = 0f;
        mItemSelNo = 0;
        SetCursorMode = 0;
        isSetUseCursor = false;

        //共通のワークを初期化
        Mb_Work.S_Init();

        //選択中デッキの選択中のバッジを初期選択バッジ
        Mb_Work.selBdg.Copy(Mb_Work.stkLst[0]);

        mItemSelNo = 0;
        SetCursorMode = 0;

        //所持金表示の設定
        moneytext = getInstantiate();
        // The money text needs its size, anchor and alignment set before moneytextupdate fills it,
        // and it is shown only after that call.
        moneytext.CalcCamera = CalcCamera.GetCamera;
        moneytext.SetCharacterSize(mCharaSize);
        moneytext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
        moneytext.SetAlignment(SpriteText.Alignment_Type.Right);

        moneytextupdate();

        moneytext.Hide(false);

        // The loop reads the current deck's slot list. For any slot whose id equals 65535, no
        // level text is written or positioned, though its bar below is still set. Other slots show
        // nowLv in white at x = 152 + 116·i + FLG_UPTAB_CHANGE.
        for (int i = 0; i < Mb_Work.expMax; i++) {
            if (Mb_Work.setLst[Mb_Work.deck, i].id != 65535) {
                levelseltext[i].Text = "[#FFFFFF]" + Mb_Work.setLst[Mb_Work.deck, i].nowLv.ToString();
                levelseltext[i].transform.position = calcoffset(new UnityEngine.Vector3(
                    152 + (116 * i) + FLG_UPTAB_CHANGE, 156 + mTextYoffset, 14.9898f));
            }

                // BP最大すると、ゲージを橙に
            if (Mb_Work.setLst[Mb_Work.deck, i].nowLv == Mb_Work.setLst[Mb_Work.deck, i].maxLV || Mb_Work.setLst[Mb_Work.deck, i].bpNow >= Mb_Work.setLst[Mb_Work.deck, i].bpConst) {
                // A slot at its maximum level, or with bpNow at or above bpConst, gets a
                // full-width orange bar.
                expbarsel_spr[i].transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
                expbarsel_spr[i].SetColor(Col_Orange);
            } else {
                // Otherwise the bar is scaled horizontally by progress within the current level.
                // With bpMin 100, bpMax 300 and bpNow 150, the scale is (150 − 100) / (300 − 100)
                // = 0.25, drawn in white. The cast to float keeps the division from truncating to
                // 0.
                expbarsel_spr[i].transform.localScale = new UnityEngine.Vector3(
                    ((float)Mb_Work.setLst[Mb_Work.deck, i].bpNow -
                        Mb_Work.setLst[Mb_Work.deck, i].bpMin) /
                    ((float)Mb_Work.setLst[Mb_Work.deck, i].bpMax -
                       Mb_Work.setLst[Mb_Work.deck, i].bpMin),
                    1f, 1f);
                expbarsel_spr[i].SetColor(Col_White);
            }
        }

        // Each deck has a back/front plate animation pair two numbers apart. Deck 0 uses 8 and 9,
        // deck 2 uses 12 and 13, and the deck number follows the same stride.
        deck_plate_b_spr[0].PlayAnim(8+(Mb_Work.deck*2));
        deck_plate_f_spr[0].PlayAnim(9+(Mb_Work.deck*2));
        deck_plate_b_spr[1].PlayAnim(8+(Mb_Work.deck*2));
        deck_plate_f_spr[1].PlayAnim(9+(Mb_Work.deck*2));
        deck_num_spr.PlayAnim((isJP ? 1 : 87)+(Mb_Work.deck*2));

        // The two centred message texts start both hidden and inactive.
        inmessage = getInstantiate();
        inmessage.CalcCamera = CalcCamera.GetCamera;
        inmessage.SetCharacterSize(mCharaSize);
        inmessage.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
        inmessage.SetAlignment(SpriteText.Alignment_Type.Center);
        inmessage.Hide(true);
        inmessage.gameObject.active = false;

        inmessages = getInstantiate();
        inmessages.CalcCamera = CalcCamera.GetCamera;
        inmessages.SetCharacterSize(mCharaSize);
        inmessages.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
        inmessages.SetAlignment(SpriteText.Alignment_Type.Center);
        inmessages.Hide(true);
        inmessages.gameObject.active = false;

        // The fade toward transparent white over 0.2 is started only after every sprite and text
        // is built, with FadeinDelegate passed as its callback.
        Global.CameraFade.StartFade(new UnityEngine.Color(1f, 1f, 1f, 0f),
                                    0.2f, FadeinDelegate);

        // Clearing the template locals leaves only the instantiated copies referencing the
        // atlases. UnloadUnusedAssets can then free whatever no scene object or script still uses.
        badgeatlas_spr = null;
        uiatlas_spr = null;
        windowatlas_spr = null;
        plateatlas_spr = null;
        bdgbase_spr = null;
        bdgparts_atlas = null;
        help_spr = null;

        UnityEngine.Resources.UnloadUnusedAssets();
    }
}
