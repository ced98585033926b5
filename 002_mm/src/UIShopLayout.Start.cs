/*
 * Builds the whole shop screen once when the component starts. It sets up touch input, picks an
 * iPad or standard layout, instantiates every sprite and text object from a few template prefabs,
 * then fills them from the shop state in Sh_Work. The layout and language values computed first
 * (scales, textsize, langtextofsy, mTextAreaWidth) are read by nearly every later step, so that
 * block must stay at the top. Most elements are created hidden; the frame, plates, register, cart
 * button and the shop and cast readouts are shown here. S_Init runs midway, and only the code
 * after it reads shop, cast, sale list and slot data.
 */
using UnityEngine;


public partial class UIShopLayout : MonoBehaviour {
    private void Start()
    {
        // mUITouch is started before its flick limits are set, with the same threshold of 48 on
        // both axes.
        mUITouch.Start();
        mUITouch.SetFlicLimitX(48.0f);
        mUITouch.SetFlicLimitY(48.0f);
        Camera main_camera = CalcCamera.GetCamera;
        // The iPad branch shrinks the base width by mYtouchscale: 1440 / 1.125 = 1280, so
        // mBaseScaleW = 1280 / 960 ≈ 1.333, mBaseScaleH = 960 / 640 / 1.125 ≈ 1.333 and
        // mBaseOffsetY = (960 − 853.33) / 2 ≈ 53.33. The standard branch gives 1.5 for both scales
        // and no offset. Only the iPad branch sets textsize here.
        if ( CalcCamera.IsNeedIPadScreenProccess() ) {
            mYtouchscale  = 1.125f;
            mBasewidth    = (1440.0f/mYtouchscale);
            mBaseheight   = 960.0f;
            mBaseScaleW   = mBasewidth/960.0f;
            mBaseScaleH   = mBaseheight/640.0f/mYtouchscale;
            // Both branches set the item scales to 1.0, so the many localScale products with
            // mItemBaseScaleW/H below reduce to their bare factors of 1, 1.5 or 1.75.
            mItemBaseScaleW = 1.0f;
            mItemBaseScaleH = 1.0f;
            mBaseOffsetY  = (960 - (960.0f/mYtouchscale))/2.0f;
            textsize      = 42.5f;
        } else {
            mYtouchscale   = 1.0f;
            mBasewidth    = 1440;
            mBaseheight   = 960;
            mBaseScaleW   = mBasewidth/960.0f;
            mBaseScaleH   = mBaseheight/640.0f;
            mItemBaseScaleW = 1.0f;
            mItemBaseScaleH = 1.0f;
            mBaseOffsetY  = 0.0f;
        }
        // Non-Japanese text gets a smaller size (33.75 on iPad, 38 otherwise) and a y shift of 2
        // through langtextofsy on every text row that adds it. Its text area is widened by the
        // base scale, e.g. ×1.5 on the standard layout, and the detail text loop later applies it
        // as maxWidth.
        isJP        = ( Global.LanguageType == Global.eLanguageType.JA );
        langtextofsy    = 0.0f;
        if ( !isJP ) {
            if ( CalcCamera.IsNeedIPadScreenProccess() ) {
                textsize = 33.75f;
            } else {
                textsize  = 38.0f;
            }
            langtextofsy  = 2.0f;
            mTextAreaWidth *= mBaseScaleW;
        }
        // These four prefabs serve only as templates for Instantiate. The instances below are
        // separate copies, and the locals are cleared at the end.
        PackedSprite bagespr = PackedSprite.LoadFromResource( "Prefabs/Bay/Bay_Badge" );
        PackedSprite itmespr = PackedSprite.LoadFromResource( "Prefabs/UI/ItemIcon" );
        PackedSprite gameobj = PackedSprite.LoadFromResource( "Prefabs/UI/UI_Shop/UI_Shop" );
        PackedSprite etcspr = PackedSprite.LoadFromResource( "Prefabs/UI/UI_Item/UI_Etc" );
        // mYtouchscale is 1.125 only in the iPad branch, so only that layout sets the orthographic
        // size of the camera on the object named DebugCamera to 512.
        if ( mYtouchscale != 1.0f ) {
            GameObject debug_camera_go = GameObject.Find("DebugCamera");
            Camera debug_camera = debug_camera_go.GetComponent("Camera") as Camera;
            debug_camera.orthographicSize = 512.0f;
        }
        // The main frame comes from a separate prefab per language. Unlike most sprites, it is
        // placed with a raw position rather than through calcoffset.
        shop_base_f_spr = PackedSprite.Instantiate( PackedSprite.LoadFromResource( isJP ? "Prefabs/UI/UI_Shop/ShopBaseF" : "Prefabs/UI/UI_Shop/ShopBaseFE" ) );
        shop_base_f_spr.CalcCamera = CalcCamera.GetCamera;
        shop_base_f_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
        shop_base_f_spr.transform.position = new Vector3( 0.0f, 0.0f, (float)mainframe_distance );
        shop_base_f_spr.PlayAnim( 0 );
        shop_base_f_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        shp_exit_spr = PackedSprite.Instantiate(gameobj);
        shp_exit_spr.CalcCamera = CalcCamera.GetCamera;
        shp_exit_spr.transform.position = calcoffset( new Vector3(834,mainframe_distance,14.01f) );
        shp_exit_spr.PlayAnim(9);
        shp_exit_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        // Creates one set of sprites per shop slot, PSTPOS_MAX in all: item icon, badge, price
        // plate, price text, ability icon and two plate shadows. All start hidden; the slot loop
        // near the end sets each plate animation or price text.
        for( int i = 0 ; i < (int)PSTPOS_MAX ; ++i ) {
            item_spr[i] = PackedSprite.Instantiate(itmespr);
            item_spr[i].CalcCamera = CalcCamera.GetCamera;
            item_spr[i].Hide(true);
            item_spr[i].transform.localScale = new Vector3( 1.5f*mItemBaseScaleW, 1.5f*mItemBaseScaleH, 1.0f );
            badge_spr[i] = PackedSprite.Instantiate(bagespr);
            badge_spr[i].CalcCamera = CalcCamera.GetCamera;
            badge_spr[i].Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
            badge_spr[i].pixelPerfect = true;
            badge_spr[i].transform.localScale = new Vector3( 1.75f*mItemBaseScaleW, 1.75f*mItemBaseScaleH, 1.0f );
            badge_spr[i].Hide(true);
            priceplate_spr[i] = PackedSprite.Instantiate(gameobj);
            priceplate_spr[i].CalcCamera = CalcCamera.GetCamera;
            priceplate_spr[i].PlayAnim(23);
            priceplate_spr[i].Hide(true);
            priceplate_spr[i].transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
            // getInstantiate supplies each new text object. Price tags use size 38 on iPad and 44
            // otherwise, independent of textsize.
            pricetagtext[i] = getInstantiate();
            if( CalcCamera.IsNeedIPadScreenProccess() ) {
                pricetagtext[i].SetCharacterSize(38.0f);
            } else {
                pricetagtext[i].SetCharacterSize(44.0f);
            }
            pricetagtext[i].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
            pricetagtext[i].SetAlignment(SpriteText.Alignment_Type.Center);
            pricetagtext[i].Hide(true);
            ablicon_spr[i] = PackedSprite.Instantiate(gameobj);
            ablicon_spr[i].CalcCamera = CalcCamera.GetCamera;
            ablicon_spr[i].PlayAnim(27);
            ablicon_spr[i].Hide(true);
            ablicon_spr[i].transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
            // Both shadows load the same plate prefab and differ in tint: half-grey at half alpha,
            // versus half-grey opaque with ANIM_PlateShadow. Besides Hide, their GameObjects are
            // also deactivated.
            shadow_spr[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Item/UI_Plate"));
            shadow_spr[i].CalcCamera = CalcCamera.GetCamera;
            shadow_spr[i].SetColor(new Color(0.5f,0.5f,0.5f,0.5f));
            shadow_spr[i].Hide(true);
            shadow_spr[i].gameObject.active = false;
            plateshadow_spr[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Item/UI_Plate"));
            plateshadow_spr[i].CalcCamera = CalcCamera.GetCamera;
            plateshadow_spr[i].SetColor(new Color(0.5f,0.5f,0.5f,1.0f));
            plateshadow_spr[i].PlayAnim(ANIM_PlateShadow);
            plateshadow_spr[i].Hide(true);
            plateshadow_spr[i].gameObject.active = false;
        }
        // The detail, register and drag previews each pair an item icon with a badge and share the
        // icon (1.5) and badge (1.75) scale factors. The detail and register pairs place icon and
        // badge at the same point; the drag pair gets no position here. The register pair uses the
        // factors without mItemBaseScaleW/H.
        detail_item_spr = PackedSprite.Instantiate(itmespr);
        detail_item_spr.CalcCamera = CalcCamera.GetCamera;
        detail_item_spr.transform.position = calcoffset( new Vector3( floating_distance, 256, onframe_distance ) );
        detail_item_spr.Hide(true);
        detail_item_spr.transform.localScale = new Vector3( 1.5f*mItemBaseScaleW, 1.5f*mItemBaseScaleH, 1.0f );
        detail_badge_spr = PackedSprite.Instantiate(bagespr);
        detail_badge_spr.CalcCamera = CalcCamera.GetCamera;
        detail_badge_spr.Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
        detail_badge_spr.pixelPerfect = true;
        detail_badge_spr.transform.position = calcoffset( new Vector3( floating_distance, 256, onframe_distance ) );
        detail_badge_spr.transform.localScale = new Vector3( 1.75f*mItemBaseScaleW, 1.75f*mItemBaseScaleH, 1.0f );
        detail_badge_spr.Hide(true);
        regi_item_spr = PackedSprite.Instantiate(itmespr);
        regi_item_spr.CalcCamera = CalcCamera.GetCamera;
        regi_item_spr.transform.position = calcoffset( new Vector3( 434, 212, 13.8f ) );
        regi_item_spr.Hide(true);
        regi_item_spr.transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
        regi_badge_spr = PackedSprite.Instantiate(bagespr);
        regi_badge_spr.CalcCamera = CalcCamera.GetCamera;
        regi_badge_spr.Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
        regi_badge_spr.pixelPerfect = true;
        regi_badge_spr.transform.position = calcoffset( new Vector3( 434, 212, 13.8f ) );
        regi_badge_spr.transform.localScale = new Vector3( 1.75f, 1.75f, 1.0f );
        regi_badge_spr.Hide(true);
        shop_icon_spr = PackedSprite.Instantiate(itmespr);
        shop_icon_spr.CalcCamera = CalcCamera.GetCamera;
        shop_icon_spr.transform.position = calcoffset(new Vector3(mainframe_distance,frame_distance,16.01f));
        shop_icon_spr.Hide(true);
        shop_icon_spr.transform.localScale = new Vector3( 1.5f * mItemBaseScaleW, 1.5f * mItemBaseScaleH, 1.0f );
        cartbtn_spr = PackedSprite.Instantiate(gameobj);
        cartbtn_spr.CalcCamera = CalcCamera.GetCamera;
        cartbtn_spr.transform.position = calcoffset(new Vector3(824,222,onframe_distance));
        cartbtn_spr.PlayAnim(25);
        // The cart button is visible from the start; its animation is chosen again from
        // Sh_Work.flg near the end.
        cartbtn_spr.Hide(false);
        cartbtn_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        drag_item_spr = PackedSprite.Instantiate(itmespr);
        drag_item_spr.CalcCamera = CalcCamera.GetCamera;
        drag_item_spr.Hide(true);
        drag_item_spr.transform.localScale = new Vector3( 1.5f * mItemBaseScaleW, 1.5f * mItemBaseScaleH, 1.0f );
        drag_badge_spr = PackedSprite.Instantiate(bagespr);
        drag_badge_spr.CalcCamera = CalcCamera.GetCamera;
        drag_badge_spr.Anchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
        drag_badge_spr.pixelPerfect = true;
        drag_badge_spr.Hide(true);
        drag_badge_spr.transform.localScale = new Vector3( 1.75f * mItemBaseScaleW, 1.75f * mItemBaseScaleH, 1.0f );
        itemplate_spr = PackedSprite.Instantiate(gameobj);
        itemplate_spr.CalcCamera = CalcCamera.GetCamera;
        itemplate_spr.transform.position = calcoffset(new Vector3(512,408,17.999f));
        itemplate_spr.PlayAnim(7);
        itemplate_spr.Hide(false);
        itemplate_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        detailplate_spr = PackedSprite.Instantiate(gameobj);
        detailplate_spr.CalcCamera = CalcCamera.GetCamera;
        detailplate_spr.transform.position = calcoffset(new Vector3(0,360,17.05f));
        detailplate_spr.PlayAnim(8);
        detailplate_spr.Hide(false);
        detailplate_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        // The comment text is centred, with tighter line spacing (0.72) for Japanese and 1.0
        // otherwise.
        castcommenttext = getInstantiate();
        castcommenttext.CalcCamera = CalcCamera.GetCamera;
        castcommenttext.SetCharacterSize(textsize);
        castcommenttext.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
        castcommenttext.SetAlignment(SpriteText.Alignment_Type.Center);
        castcommenttext.SetLineSpacing( isJP ? 0.72f : 1.0f );
        castcommenttext.transform.position = calcoffset(new Vector3(502,116+langtextofsy,onframe_distance));
        castcommenttext.Hide(true);
        brandicon_spr = PackedSprite.Instantiate(etcspr);
        brandicon_spr.CalcCamera = CalcCamera.GetCamera;
        brandicon_spr.transform.position = calcoffset(new Vector3(302,250,onframe_distance));
        brandicon_spr.Hide(true);
        brandicon_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        // Creates two detail windows from a per-language prefab and two gauge bars at the same
        // spot with animations 28 and 29. The bars' z differs by 0.001, so their overlap has a
        // fixed order. Their widths are set from cast values near the end.
        for( int i = 0 ; i < 2 ; i++ ){
            detailwindow_spr[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource( isJP ? DTLpname : DTLpnameE));
            detailwindow_spr[i].CalcCamera = CalcCamera.GetCamera;
            detailwindow_spr[i].Hide(true);
            detailwindow_spr[i].transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
            fsgbar_spr[i] = PackedSprite.Instantiate(gameobj);
            fsgbar_spr[i].CalcCamera = CalcCamera.GetCamera;
            fsgbar_spr[i].transform.position = calcoffset(new Vector3(104, 178, onframe_distance+0.001f*(float)i) );
            fsgbar_spr[i].PlayAnim(28+i);
            fsgbar_spr[i].Hide(true);
            fsgbar_spr[i].transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        }
        detail_ind_spr = PackedSprite.Instantiate(gameobj);
        detail_ind_spr.CalcCamera = CalcCamera.GetCamera;
        detail_ind_spr.transform.position = calcoffset(new Vector3(160,600,onframe_distance));
        detail_ind_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        detail_ind_spr.Hide(true);
        detail_left_spr = PackedSprite.Instantiate(gameobj);
        detail_left_spr.CalcCamera = CalcCamera.GetCamera;
        detail_left_spr.transform.position = calcoffset(new Vector3(0,592,onframe_distance));
        detail_left_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        // The left and right detail sprites are shown at once with animations 0 and 2. The detail
        // indicator before them stays hidden and has no animation set here.
        detail_left_spr.PlayAnim(0);
        detail_left_spr.Hide(false);
        
        detail_right_spr = PackedSprite.Instantiate(gameobj);
        detail_right_spr.CalcCamera = CalcCamera.GetCamera;
        detail_right_spr.transform.position = calcoffset(new Vector3(420,592,onframe_distance));
        detail_right_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        detail_right_spr.PlayAnim(2);
        detail_right_spr.Hide(false);
        // The plate prefab is stretched by a large non-uniform scale and tinted. It stays hidden,
        // as do the error window and register confirm buttons after it.
        blackscreen_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Item/UI_Plate"));
        blackscreen_spr.CalcCamera = CalcCamera.GetCamera;
        blackscreen_spr.transform.localScale = new Vector3(42.6666666f,48.0f,1.0f);
        blackscreen_spr.transform.position = calcoffset(new Vector3(0,0,13.99f));
        blackscreen_spr.SetColor(new Color(0.5f,0.5f,0.5f,1.0f));
        blackscreen_spr.PlayAnim(20);
        blackscreen_spr.Hide(true);
        errwin_spr = PackedSprite.Instantiate(gameobj);
        errwin_spr.CalcCamera = CalcCamera.GetCamera;
        errwin_spr.transform.position = calcoffset(new Vector3(158,166,13.98f));
        errwin_spr.PlayAnim(35);
        errwin_spr.Hide(true);
        regi_yes_spr = PackedSprite.Instantiate(gameobj);
        regi_yes_spr.CalcCamera = CalcCamera.GetCamera;
        // The yes and no buttons pick their animation by language: 44 and 42 for Japanese, 60 and
        // 58 otherwise.
        regi_yes_spr.PlayAnim( isJP ? 44 : 60 );
        regi_yes_spr.transform.position = calcoffset(new Vector3(510,404,13.8f));
        regi_yes_spr.Hide(true);
        regi_no_spr = PackedSprite.Instantiate(gameobj);
        regi_no_spr.CalcCamera = CalcCamera.GetCamera;
        regi_no_spr.PlayAnim( isJP ? 42 : 58 );
        regi_no_spr.transform.position = calcoffset(new Vector3(190,404,13.8f));
        regi_no_spr.Hide(true);
        // Each of the bsize detail rows gets the base text size and starts hidden.
        for( int i = 0 ; i < bsize ; i++ ){
            detailtext[i] = getInstantiate();
            detailtext[i].SetCharacterSize(textsize);
            detailtext[i].CalcCamera = CalcCamera.GetCamera;
            detailtext[i].Hide(true);
            // 日本語以外の場合は表示幅を制限する
            if ( !isJP ) {
                detailtext[i].maxWidth =  mTextAreaWidth;
            }
        }
        lefttouch_spr = PackedSprite.Instantiate(gameobj);
        lefttouch_spr.CalcCamera = CalcCamera.GetCamera;
        lefttouch_spr.PlayAnim(4);
        lefttouch_spr.transform.position = calcoffset(new Vector3(64,478,14.8f));
        lefttouch_spr.Hide(true);
        lefttouch_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        righttouch_spr = PackedSprite.Instantiate(gameobj);
        righttouch_spr.CalcCamera = CalcCamera.GetCamera;
        righttouch_spr.PlayAnim(5);
        righttouch_spr.transform.position = calcoffset(new Vector3(402,478,14.8f));
        righttouch_spr.Hide(true);
        righttouch_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        // Three message-window text objects, each hidden at the base text size.
        meswintext[0] = getInstantiate();
        meswintext[0].CalcCamera = CalcCamera.GetCamera;
        meswintext[0].SetCharacterSize(textsize);
        meswintext[0].Hide(true);
        meswintext[1] = getInstantiate();
        meswintext[1].CalcCamera = CalcCamera.GetCamera;
        meswintext[1].SetCharacterSize(textsize);
        meswintext[1].Hide(true);
        meswintext[2] = getInstantiate();
        meswintext[2].CalcCamera = CalcCamera.GetCamera;
        meswintext[2].SetCharacterSize(textsize);
        meswintext[2].Hide(true);

        scrbar_spr = PackedSprite.Instantiate(gameobj);
        scrbar_spr.CalcCamera = CalcCamera.GetCamera;
        // The scroll bar parts reuse the animation indices held in ANIM_ItemShadow and
        // ANIM_BadgeShadow, plus 50 for the bottom piece.
        scrbar_spr.PlayAnim(ANIM_ItemShadow);
        scrbar_spr.Hide(true);
        scrtop_spr = PackedSprite.Instantiate(gameobj);
        scrtop_spr.CalcCamera = CalcCamera.GetCamera;
        scrtop_spr.PlayAnim(ANIM_BadgeShadow);
        scrtop_spr.Hide(true);
        scrbtm_spr = PackedSprite.Instantiate(gameobj);
        scrbtm_spr.CalcCamera = CalcCamera.GetCamera;
        scrbtm_spr.PlayAnim(50);
        scrbtm_spr.Hide(true);
        // Cursor sprite i plays cursoranimid[i], so the four cursors get animations 46 to 49 in
        // order.
        int[] cursoranimid = new int[] { 46,47,48,49, };
        for( int i = 0 ; i < 4 ; i++ ) {
            CursorSpr[i] = PackedSprite.Instantiate(gameobj);
            CursorSpr[i].CalcCamera = CalcCamera.GetCamera;
            CursorSpr[i].PlayAnim(cursoranimid[i]);
            CursorSpr[i].Hide(true);
        }
        regi_spr = PackedSprite.Instantiate(gameobj);
        regi_spr.CalcCamera = CalcCamera.GetCamera;
        regi_spr.PlayAnim(52);
        regi_spr.transform.position = calcoffset(new Vector3(776,264,15.01f));
        regi_spr.Hide(false);
        // The flash overlay shares the register's x and y, at z 15.015 against 15.01. It is made
        // visible here, but regiflashenable starts false.
        regi_flash_spr = PackedSprite.Instantiate(gameobj);
        regi_flash_spr.CalcCamera = CalcCamera.GetCamera;
        regi_flash_spr.PlayAnim(57);
        regi_flash_spr.transform.position = calcoffset(new Vector3(776,264,15.015f));
        regi_flash_spr.Hide(false);
        regiflashenable = false;

        // Four icons are instantiated with no animation, and their GameObjects are deactivated.
        for( int i = 0 ; i < 4 ; i++ ) {
            braveicon_spr[i] = PackedSprite.Instantiate(gameobj);
            braveicon_spr[i].CalcCamera = CalcCamera.GetCamera;
            braveicon_spr[i].gameObject.active = false;
        }
        // isclearflag is true only when stock item 408 has a count above zero. It is set before
        // S_Init is called.
        if ( PlayerParam.GetPlayerParam.StockItem.StockItemArray[408].Num > 0 ) {
            Sh_Work.isclearflag = true;
        } else {
            Sh_Work.isclearflag = false;
        }
        // Everything below reads Sh_Work.shop, cast, saleLst or pst, so S_Init must stay ahead of
        // it.
        S_Init();
        // The background prefab is picked by indexing shopbgprefab with shop.bg. It is hidden
        // while its scale and animation are applied, then shown.
        shopbg_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource(shopbgprefab[(int)Sh_Work.shop.bg]));
        shopbg_spr.CalcCamera = CalcCamera.GetCamera;
        shopbg_spr.transform.position = calcoffset(new Vector3(512,8,frame_distance));
        shopbg_spr.Hide(true);
        shopbg_spr.transform.localScale = new Vector3( mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        shopbg_spr.PlayAnim(0);
        shopbg_spr.Hide(false);
        // A board value from 304 to 801 maps to icon animation board − 304, e.g. 310 plays
        // animation 6; any other value hides the icon.
        if( Sh_Work.shop.board >= 304 && Sh_Work.shop.board <= 801 ) {
            shop_icon_spr.PlayAnim(Sh_Work.shop.board - 304);
            shop_icon_spr.Hide(false);
        } else {
            shop_icon_spr.Hide(true);
        }
        shopNametext = getInstantiate();
        shopNametext.CalcCamera = CalcCamera.GetCamera;
        shopNametext.SetCharacterSize(textsize);
        shopNametext.transform.position = calcoffset(new Vector3(124, 26+langtextofsy, 14.001f));
        shopTypeText = getInstantiate();
        shopTypeText.CalcCamera = CalcCamera.GetCamera;
        shopTypeText.SetCharacterSize(textsize);
        shopTypeText.transform.position = calcoffset(new Vector3(124, 72+langtextofsy, 14.001f));
        shopCastText = getInstantiate();
        shopCastText.CalcCamera = CalcCamera.GetCamera;
        shopCastText.SetCharacterSize(textsize);
        shopCastText.transform.position = calcoffset(new Vector3(104, 128+langtextofsy, 14.001f));
        // Each label is a message id offset by the shop or cast id: shop id 3 gives name message
        // 50 and type message 3, and cast id 2 gives message 96. The "[#000000]" prefix tags the
        // text black.
        shopNametext.Text = "[#000000]" + MENU_SHOP_.GetMessage(47+Sh_Work.shop.id);
        shopTypeText.Text = "[#000000]"+ MENU_SHOP_.GetMessage(0+Sh_Work.shop.id);
        shopCastText.Text = "[#000000]"+ MENU_SHOP_.GetMessage(94+Sh_Work.cast.id);
        shopNametext.Hide(false);
        shopTypeText.Hide(false);
        shopCastText.Hide(false);
        detailownnumtext = getInstantiate();
        detailownnumtext.CalcCamera = CalcCamera.GetCamera;
        detailownnumtext.SetCharacterSize(textsize);
        detailownnumtext.transform.position = calcoffset(new Vector3(240, 286+langtextofsy, onframe_distance));
        detailnametext = getInstantiate();
        detailnametext.CalcCamera = CalcCamera.GetCamera;
        detailnametext.SetCharacterSize(textsize);
        detailnametext.transform.position = calcoffset(new Vector3(222, 322+langtextofsy, onframe_distance));
        detailpricetext = getInstantiate();
        detailpricetext.CalcCamera = CalcCamera.GetCamera;
        detailpricetext.SetCharacterSize(textsize);
        detailpricetext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
        detailpricetext.SetAlignment(SpriteText.Alignment_Type.Right);
        // The detail texts are filled through S_ItemInfoUpdate unless the sale list entry at
        // lastLstID has id 9999, in which case the three detail texts are hidden.
        if( Sh_Work.saleLst[(int)Sh_Work.lastLstID].id != 9999 ) {
            S_ItemInfoUpdate();
        } else {
            detailownnumtext.Hide(true);
            detailnametext.Hide(true);
            detailpricetext.Hide(true);
        }

        for( int i = 0 ; i < (int)PSTPOS_MAX ; ++i ) {
            // A quest slot's plate animation starts at 30 (Japanese) or 62, adds 2 when stock is
            // exactly 1, and adds 1 when the quest flag for qID is set. Example: Japanese, stock
            // 1, flag set gives 33, which becomes 51 (66 for other languages) when
            // SH_ItemDragEnableChk returns false for the slot. Non-quest slots get their price as
            // text instead.
            if( Sh_Work.pst[i].quest == true ) {
                int a = (isJP ? 30 : 62)+((Sh_Work.pst[i].stock == 1) ? 2 : 0)+(Sh_Work.Global_IsShopQuestFlag(Sh_Work.pst[i].qID) ? 1 : 0);
                if ( (a == 33)||(a == 65) ) {
                    if ( Sh_Work.SH_ItemDragEnableChk((short)i) == false ) {
                        a = isJP ? 51 : 66;
                    }
                }
                priceplate_spr[i].PlayAnim(a);
            } else {
                pricetagtext[i].Text = Sh_Work.pst[i].price.ToString();
            }
        }
        moneytext = getInstantiate();
        moneytext.CalcCamera = CalcCamera.GetCamera;
        moneytext.SetCharacterSize(textsize);
        moneytext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
        moneytext.SetAlignment(SpriteText.Alignment_Type.Right);
        // moneytext gets its right anchor and alignment before moneytextupdate fills it.
        moneytextupdate();
        moneytext.Hide(false);
        // Bar width is 50 × value / 1000, times the item scale, so 1000 gives 50 and 500 gives 25.
        // Bar 0 uses fsgPerNow and bar 1 fsgPerTrg.
        fsgbar_spr[0].transform.localScale = new Vector3( ((float)50*Sh_Work.cast.fsgPerNow/1000.0f) * mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        fsgbar_spr[1].transform.localScale = new Vector3( ((float)50*Sh_Work.cast.fsgPerTrg/1000.0f) * mItemBaseScaleW, mItemBaseScaleH, 1.0f );
        fsgbar_spr[0].Hide(false);
        fsgbar_spr[1].Hide(false);
        fsgpersenttext = getInstantiate();
        fsgpersenttext.CalcCamera = CalcCamera.GetCamera;
        fsgpersenttext.SetCharacterSize(textsize);
        fsgpersenttext.SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
        fsgpersenttext.SetAlignment(SpriteText.Alignment_Type.Right);
        // Only fsgPerNow is printed, formatted by persenttext.
        fsgpersenttext.Text = "[#000000]" + persenttext(Sh_Work.cast.fsgPerNow) ;
        fsgpersenttext.transform.position = calcoffset(new Vector3(320,164+langtextofsy,onframe_distance) );
        fsgpersenttext.Hide(false);
        castleveltext = getInstantiate();
        castleveltext.CalcCamera = CalcCamera.GetCamera;
        castleveltext.SetCharacterSize(textsize);
        castleveltext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        castleveltext.SetAlignment(SpriteText.Alignment_Type.Center);
        castleveltext.Text = "[#000000]" + Sh_Work.cast.lvNow.ToString();
        castleveltext.transform.position = calcoffset(new Vector3(84,200+langtextofsy,onframe_distance));
        castleveltext.Hide(false);
        castabltext = getInstantiate();
        castabltext.CalcCamera = CalcCamera.GetCamera;
        castabltext.SetCharacterSize(textsize);
        castabltext.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        castabltext.SetAlignment(SpriteText.Alignment_Type.Center);
        // Shows the current and maximum values as "now/max", e.g. "3/5".
        castabltext.Text = "[#000000]" + Sh_Work.cast.ablNow.ToString() + "/" + Sh_Work.cast.ablMax.ToString();
        castabltext.transform.position = calcoffset(new Vector3(266,200+langtextofsy,onframe_distance));
        castabltext.Hide(false);
        // The cast sprite's prefab is chosen from castprefab by grpID, and its animation by
        // cast.anim. Its scale stays at 1 on both layouts.
        cast_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource(castprefab[(int)Sh_Work.cast.grpID]));
        cast_spr.CalcCamera = CalcCamera.GetCamera;
        cast_spr.PlayAnim( (int)Sh_Work.cast.anim );
        cast_spr.transform.position = calcoffset( new Vector3(512+244,256+8,17.9999f) );
        cast_spr.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
        cast_spr.Hide(false);
        // Bit value 4 of Sh_Work.flg selects animation 26 instead of 25, so flg 5 gives 26 and flg
        // 3 gives 25.
        cartbtn_spr.PlayAnim( 25 + ((Sh_Work.flg & 4) != 0 ? 1 : 0) );
        // The shop's BGM value is cast straight to the SoundManager label enum.
        SoundManager.PlayBGM( (SoundManager.eBGMLabel)Sh_Work.shop.BGM );
        // Starts a 0.2 second fade toward transparent white, with FadeinDelegate passed as its
        // callback.
        Global.CameraFade.StartFade(new Color(1.0f,1.0f,1.0f,0.0f),0.2f,FadeinDelegate);
        // Clearing the template locals means these references no longer hold the prefabs when
        // UnloadUnusedAssets runs; the instantiated copies remain.
        bagespr = null;
        itmespr = null;
        gameobj = null;
        etcspr  = null;
        Resources.UnloadUnusedAssets();
    }
}
