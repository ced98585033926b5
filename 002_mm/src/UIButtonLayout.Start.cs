/*
 * Builds every sprite and text object of an item-list screen in the Start method of a partial
 * MonoBehaviour, storing each in fields that the class's other methods read later. It first works
 * out screen scale factors and text sizes from the display kind and the game language, and loads
 * three shared sprite prefabs. It then creates the fixed plates, the partner plates and icons, the
 * list rows, the slot sprites, the windows, the texts and the sort buttons; most are created
 * hidden and inactive, to be shown later. Only after all of these exist does it set up the item
 * list data, refresh the texts, pick the first item of the current sort category, draw the boxes
 * and start a fade-in. It ends by dropping its prefab references and unloading unused assets.
 */
using UnityEngine;


public partial class UIButtonLayout : MonoBehaviour
{

    /// <summary>
    /// Runs once when the component starts; every later layout call in the class relies on the
    /// fields filled in here.
    /// </summary>
    void Start () {
        // The touch controller is created and started before anything else; its flick thresholds
        // are both 49.
        mUITouch = new UITouchControl();
        mUITouch.Start();
        mUITouch.SetFlicLimitX( 49 );
        mUITouch.SetFlicLimitY( 49 );

        Camera mc = CalcCamera.GetCamera;
        // On screens that take the special iPad path, the 1440x960 base layout shrinks by a touch
        // scale of 1.125 and is centred vertically. Worked numbers: mBasewidth = 1440/1.125 =
        // 1280, mBaseScaleW = 1280/960 ≈ 1.333, mBaseScaleH = 960/640/1.125 ≈ 1.333, and
        // mBaseOffsetY = (960 − 853.33)/2 ≈ 53.33.
        if( CalcCamera.IsNeedIPadScreenProccess() ){
            mYtouchscale = 1.125f;
            mBasewidth = 1440.0f / mYtouchscale;
            mBaseheight = 960.0f;
            mBaseScaleW = mBasewidth / 960.0f;
            mBaseScaleH = mBaseheight/640.0f / mYtouchscale;
            mBaseOffsetY = (960.0f - (960.0f/mYtouchscale) )/2.0f;
            charsize = 42.5f;
        }else{
            // Default path: no touch scaling and no vertical offset, so both scale factors are
            // 960/640 = 1440/960 = 1.5. charsize is not set on this path, so Japanese text keeps
            // the field's existing value.
            mYtouchscale = 1.0f;
            mBasewidth = 1440.0f;
            mBaseheight = 960.0f;
            mBaseScaleW = mBasewidth / 960.0f;
            mBaseScaleH = mBaseheight/640.0f;
            mBaseOffsetY  = 0.0f;
        }
        // Text rows are drawn this many units above their nominal y; the text positions below
        // subtract mTextYOffset, so detail text at 256 lands at 248 here, or at 254 once the
        // non-Japanese value of 2 applies.
        mTextYOffset = 8;
        isJP = (Global.LanguageType == Global.eLanguageType.JA) ? true : false;
        // Non-Japanese text gets its own character size for each screen path, a smaller y offset
        // and a wider wrapping width.
        if( isJP == false ){
            if( CalcCamera.IsNeedIPadScreenProccess() ){
                charsize = 33.75f;
            }else{
                charsize = 38.0f;
            }
            mTextYOffset = 2;
            // Multiplies in place. On the default path a width W becomes 1.5·W, and on the iPad
            // path ≈1.333·W. The help texts later use the result as maxWidth.
            mTextAreaWidth *=  mBaseScaleW;
        }
        // GameClearFlag only depends on whether stock item 408 has a nonzero count. It decides
        // further down whether the partner-select controls are built.
        GameClearFlag = param.StockItem.StockItemArray[408].Num > 0 ? true : false;
        // These three prefabs are the templates for almost all sprites below. The fields are
        // nulled at the end so the assets can be unloaded.
        etcPrefab = PackedSprite.LoadFromResource( "Prefabs/UI/UI_Item/UI_Etc" );
        platePrefab = PackedSprite.LoadFromResource( "Prefabs/UI/UI_Item/UI_Plate" );
        iconPrefab = PackedSprite.LoadFromResource( "Prefabs/UI/ItemIcon" );

        // Only on the iPad path: resizes the orthographic camera named "DebugCamera" to a
        // half-height of 512. GameObject.Find returns null when no such object exists, and the
        // next line needs that object to have a Camera component.
        if( mYtouchscale != 1.0f ){
            GameObject dc = GameObject.Find ("DebugCamera");
            Camera cm = dc.GetComponent( "Camera" ) as Camera;
            cm.orthographicSize = 1024.0f/2.0f;
        }

        // Animation indices for the four cursor corners. Both the partner-select cursor and the
        // general CursorSpr set use this array, one entry per corner index.
        int[] anm = new int[]{ 60, 61, 62, 63 };

        // Most sprites go through ChangeMat straight after being created. Some below do not (the
        // cursor corners, the second arrow cursor set, the ability detail marks, the error window
        // and button, and the scroll-bar bottom).
        baseplatespr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        baseplatespr.CalcCamera = CalcCamera.GetCamera;
        // Positions given in layout units go through calcoffset. Only baseframespr and
        // blackscreen_spr are placed with raw world coordinates.
        baseplatespr.transform.position = calcoffset( new Vector3( 512.0f, 248.0f, frame_distance ) );
        baseplatespr.PlayAnim( cItemIconListNum );
        baseplate2spr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        baseplate2spr.CalcCamera = CalcCamera.GetCamera;
        baseplate2spr.transform.position = calcoffset( new Vector3( 0.0f, 360.0f, frame_distance ) );
        baseplate2spr.PlayAnim( 41 );
		// The main frame's prefab is chosen by language, ItemBaseF for Japanese and ItemBaseFE
		// otherwise. It is anchored at HALF_UP and placed at the origin without calcoffset.
		baseframespr = ChangeMat( PackedSprite.Instantiate( PackedSprite.LoadFromResource( isJP ? "Prefabs/UI/UI_Item/ItemBaseF" : "Prefabs/UI/UI_Item/ItemBaseFE" ) ) );
        baseframespr.CalcCamera = CalcCamera.GetCamera;
        baseframespr.anchor  = SpriteRoot.ANCHOR_METHOD.HALF_UP;
        baseframespr.transform.position = new Vector3( 0.0f, 0.0f, mainframe_distance );
        baseframespr.PlayAnim( 0 );
        // Two pairs of player plates share one position. Pair 1 (plate at z 14.7, back plate at
        // 14.8) has alpha 1, and pair 2 has alpha 0, so only pair 1 shows at first.
        playerplatespr1 = ChangeMat( PackedSprite.Instantiate( platePrefab ) );
        playerplatespr1.CalcCamera = CalcCamera.GetCamera;
        playerplatespr1.transform.position = calcoffset( new Vector3( 0.0f, 72.0f, 14.7f ) );
        playerplatespr1.PlayAnim( isJP ? 5 : 41 );
        playerplatespr1.SetColor( new Color( 0.5f, 0.5f, 0.5f, 1.0f ) );
        playerplatebspr1 = ChangeMat( PackedSprite.Instantiate( platePrefab ) );
        playerplatebspr1.CalcCamera = CalcCamera.GetCamera;
        playerplatebspr1.transform.position = calcoffset( new Vector3( 0.0f, 72.0f, 14.8f ) );
        playerplatebspr1.PlayAnim( 4 );
        playerplatebspr1.SetColor( new Color( 0.5f, 0.5f, 0.5f, 1.0f ) );
        // The partner value, cast to int, indexes platenumber or platenumberE (by language) and
        // platebnumber, so those tables need one entry per partner value.
        int num = (int)param.Neku.Partner;
        playerplatespr2 = ChangeMat( PackedSprite.Instantiate( platePrefab ) );
        playerplatespr2.CalcCamera = CalcCamera.GetCamera;
        playerplatespr2.transform.position = calcoffset( new Vector3( 0.0f, 72.0f, 14.7f ) );
        playerplatespr2.PlayAnim( isJP ? platenumber[num] : platenumberE[num] );
        playerplatespr2.SetColor( new Color( 0.5f, 0.5f, 0.5f, 0.0f ) );
        playerplatebspr2 = ChangeMat( PackedSprite.Instantiate( platePrefab ) );
        playerplatebspr2.CalcCamera = CalcCamera.GetCamera;
        playerplatebspr2.transform.position = calcoffset( new Vector3( 0.0f, 72.0f, 14.8f ) );
        playerplatebspr2.PlayAnim( platebnumber[num] );
        playerplatebspr2.SetColor( new Color( 0.5f, 0.5f, 0.5f, 0.0f ) );
        playericonspr1 = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        playericonspr1.CalcCamera = CalcCamera.GetCamera;
        playericonspr1.transform.position = calcoffset( new Vector3( mainframe_distance, 112.0f, 14.5f ) );
        playericonspr1.PlayAnim( 8 );
		// The partner icon and the change icon are created only for a nonzero partner value. For
		// partner 0, playericonspr2 and playericonchgspr are not assigned here.
		if ( (int)param.Neku.Partner != 0 ) {
            playericonspr2 = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            playericonspr2.CalcCamera = CalcCamera.GetCamera;
            playericonspr2.transform.position = calcoffset( new Vector3( 32.0f, 122.0f, 14.6f ) );
            playericonspr2.PlayAnim( playericonnumber[(int)param.Neku.Partner] );
            playericonchgspr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            playericonchgspr.CalcCamera = CalcCamera.GetCamera;
            playericonchgspr.transform.position = calcoffset( new Vector3( 6.0f, 138.0f, 14.4f ) );
            playericonchgspr.PlayAnim( 5 );
        }
        // The partner-select label, the three choice sprites and the four-corner cursor are built
        // only when both GameClearFlag is set and a partner exists. Otherwise these fields are not
        // assigned here.
        if( GameClearFlag == true && (int)param.Neku.Partner != 0 ){
            partnertextspr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            partnertextspr.CalcCamera = CalcCamera.GetCamera;
            partnertextspr.transform.position = calcoffset( new Vector3( 220.0f, 44.0f, onframe_distance ) );
            partnertextspr.PlayAnim( isJP ? 39 : 79 );
            partnerselspr1 = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            partnerselspr1.CalcCamera = CalcCamera.GetCamera;
            partnerselspr1.transform.position = calcoffset( new Vector3( 314.0f, 4.0f, onframe_distance ) );
            partnerselspr1.PlayAnim( 9 );
            partnerselspr2 = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            partnerselspr2.CalcCamera = CalcCamera.GetCamera;
            partnerselspr2.transform.position = calcoffset( new Vector3( 410.0f, 4.0f, onframe_distance ) );
            partnerselspr2.PlayAnim( 7 );
            partnerselspr3 = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            partnerselspr3.CalcCamera = CalcCamera.GetCamera;
            partnerselspr3.transform.position = calcoffset( new Vector3( 506.0f, 4.0f, onframe_distance ) );
            partnerselspr3.PlayAnim( 6 );

            // The partner cursor corners are created visible, unlike the general CursorSpr set
            // further down, which starts hidden.
            for( int csi=0; csi<4; csi++ ){
                PselCursorSpr[csi] = PackedSprite.Instantiate( etcPrefab );
                PselCursorSpr[csi].CalcCamera = CalcCamera.GetCamera;
                PselCursorSpr[csi].PlayAnim( anm[csi] );
                PselCursorSpr[csi].Hide( false );
            }
            // The corners form a 2x2 frame around the current partner's choice. With a table
            // offset x, the corners sit at (x,2), (x+64,2), (x,46) and (x+64,46).
            PselCursorSpr[0].transform.position = calcoffset( new Vector3( (float)partnerselcurofs[(int)param.Neku.Partner], 2.0f, 14.9f ) );
            PselCursorSpr[1].transform.position = calcoffset( new Vector3( (float)(partnerselcurofs[(int)param.Neku.Partner]+64), 2.0f, 14.9f ) );
            PselCursorSpr[2].transform.position = calcoffset( new Vector3( (float)partnerselcurofs[(int)param.Neku.Partner], 46.0f, 14.9f ) );
            PselCursorSpr[3].transform.position = calcoffset( new Vector3( (float)(partnerselcurofs[(int)param.Neku.Partner]+64), 46.0f, 14.9f ) );
        }
        // One icon per list entry (cItemIconListNum of them), scaled 1.5x in x and y, and created
        // hidden and inactive.
        for( int i=0; i<cItemIconListNum; ++i ){
			itemiconspr[i] = ChangeMat( PackedSprite.Instantiate( iconPrefab ) );
            itemiconspr[i].CalcCamera = CalcCamera.GetCamera;
            itemiconspr[i].Hide( true );
			itemiconspr[i].transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
			itemiconspr[i].gameObject.active = false;
		}
		// Twenty list rows each get a count text, a count plate and an ability mark, all hidden
		// and inactive.
		for( int i=0; i<20; ++i ){
            itemnumtextspr[i] = getInstantiate();
            itemnumtextspr[i].CalcCamera = CalcCamera.GetCamera;
            itemnumtextspr[i].SetCharacterSize( charsize );
			itemnumtextspr[i].Hide( true );
			itemnumtextspr[i].gameObject.active = false;
            // 9999 marks a row with no item assigned. It is the same sentinel that is checked
            // against itmLstCtgr below.
            mItemIconID[i] = 9999;

            // Each count plate plays animation FOOD_MAX; the constant is used here directly as an
            // animation index.
            itemnumplatespr[i] = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            itemnumplatespr[i].CalcCamera = CalcCamera.GetCamera;
            itemnumplatespr[i].PlayAnim( FOOD_MAX );
            itemnumplatespr[i].Hide( true );
			itemnumplatespr[i].gameObject.active = false;

            abliconspr[i] = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            abliconspr[i].CalcCamera = CalcCamera.GetCamera;
            abliconspr[i].PlayAnim( 64 );
            abliconspr[i].Hide( true );
			abliconspr[i].gameObject.active = false;
		}
        // The five item-box slots each get an icon, an arrow icon and two arrow cursors, all at
        // the slot's table position. The slight z differences (14.799, 14.6, 14.595) fix how these
        // overlapping sprites stack.
        for( int i=0; i<5; ++i ){
			itemiconupspr[i] = ChangeMat( PackedSprite.Instantiate( iconPrefab ) );
            itemiconupspr[i].CalcCamera = CalcCamera.GetCamera;
            itemiconupspr[i].transform.position = calcoffset( new Vector3( (float)itemboxposx[i], (float)itemboxposy, 14.75f ) );
            itemiconupspr[i].Hide( true );
			itemiconupspr[i].transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
			itemiconupspr[i].gameObject.active = false;

            arrowiconspr[i] = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            arrowiconspr[i].CalcCamera = CalcCamera.GetCamera;
            arrowiconspr[i].Hide( true );
            arrowiconspr[i].PlayAnim( 70 );
            arrowiconspr[i].transform.position = calcoffset( new Vector3( (float)arrowcurposx[i], (float)arrowcurposy, 14.799f ) );
            arrowiconspr[i].gameObject.active = false;
            arrowcursorspr[i] = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            arrowcursorspr[i].CalcCamera = CalcCamera.GetCamera;
            arrowcursorspr[i].Hide( true );
            arrowcursorspr[i].PlayAnim( 71 );
            arrowcursorspr[i].transform.position = calcoffset( new Vector3( (float)arrowcurposx[i], (float)arrowcurposy, 14.6f ) );
            arrowcursorspr[i].gameObject.active = false;
			// The second arrow cursor for slot i is stored at i+5, so arrowcursorspr needs at
			// least ten entries. Entries 5–9 play animation 69, while entries 0–4 play 71.
			arrowcursorspr[i+5] = PackedSprite.Instantiate( etcPrefab );
            arrowcursorspr[i+5].CalcCamera = CalcCamera.GetCamera;
            arrowcursorspr[i+5].Hide( true );
            arrowcursorspr[i+5].PlayAnim( 69 );
            arrowcursorspr[i+5].transform.position = calcoffset( new Vector3( (float)arrowcurposx[i], (float)arrowcurposy, 14.595f ) );
            arrowcursorspr[i+5].gameObject.active = false;
        }
        // The detail icon uses the same 1.5x scale as the list icons. The floating icon keeps the
        // prefab's scale.
        itemdetailiconspr = ChangeMat( PackedSprite.Instantiate( iconPrefab ) );
        itemdetailiconspr.CalcCamera = CalcCamera.GetCamera;
        itemdetailiconspr.Hide( true );
		itemdetailiconspr.transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
		itemdetailiconspr.gameObject.active = false;

        itemfloaticonspr = ChangeMat( PackedSprite.Instantiate( iconPrefab ) );
        itemfloaticonspr.CalcCamera = CalcCamera.GetCamera;
        itemfloaticonspr.Hide( true );
		itemfloaticonspr.gameObject.active = false;

        // The sort-button sprite stays active and shown, while its floating copy starts hidden and
        // inactive.
        sortbtnonspr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        sortbtnonspr.CalcCamera = CalcCamera.GetCamera;
        sortbtnfloatspr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        sortbtnfloatspr.CalcCamera = CalcCamera.GetCamera;
        sortbtnfloatspr.Hide( true );
        sortbtnfloatspr.gameObject.active = false;

        // One food icon per stomach slot up to PARAM_STOMACH_MAX, each placed from the fposx/fposy
        // tables.
        for( int csi=0; csi<PARAM_STOMACH_MAX; csi++ ){
            foodiconspr[csi] = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            foodiconspr[csi].CalcCamera = CalcCamera.GetCamera;
            foodiconspr[csi].transform.position = calcoffset( new Vector3( (float)fposx[csi], (float)fposy[csi], 14.6f ) );
            foodiconspr[csi].Hide( true );
	        foodiconspr[csi].gameObject.active = false;
        }
		// Both detail plates load the prefab path chosen by language (dtlpname or dtlpnameE).
		for( int i=0; i<2; ++i ){
			detailplatespr[i] = ChangeMat( PackedSprite.Instantiate( PackedSprite.LoadFromResource( isJP ? dtlpname : dtlpnameE ) ) );
            detailplatespr[i].CalcCamera = CalcCamera.GetCamera;
            detailplatespr[i].Hide( true );
			detailplatespr[i].gameObject.active = false;
		}
        brandiconspr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        brandiconspr.CalcCamera = CalcCamera.GetCamera;
        brandiconspr.Hide( true );
        brandiconspr.gameObject.active = false;
		// All three detail buttons are created hidden and inactive. Only entries 1 and 2 are then
		// switched on and placed at y 592, so entry 0 stays hidden.
		for( int i=0; i<3; ++i ){
            detailbuttonsspr[i] = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
            detailbuttonsspr[i].CalcCamera = CalcCamera.GetCamera;
            detailbuttonsspr[i].Hide( true );
			detailbuttonsspr[i].gameObject.active = false;
		}
        detailbuttonsspr[1].gameObject.active = true;
        detailbuttonsspr[1].PlayAnim( 17 );
        detailbuttonsspr[1].transform.position = calcoffset( new Vector3( 0.0f, 592.0f, onframe_distance ) );
        detailbuttonsspr[1].Hide( false );
        detailbuttonsspr[2].gameObject.active = true;
        detailbuttonsspr[2].PlayAnim( 19 );
        detailbuttonsspr[2].transform.position = calcoffset( new Vector3( 420.0f, 592.0f, onframe_distance ) );
        detailbuttonsspr[2].Hide( false );
        backbuttonspr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        backbuttonspr.CalcCamera = CalcCamera.GetCamera;
        backbuttonspr.PlayAnim( 3 );
        backbuttonspr.transform.position = calcoffset( new Vector3( 838.0f, 4.0f, onframe_distance ) );
        backbuttonspr.Hide( false );

        // The general cursor corners start hidden. Each ability detail mark is placed 4 units
        // right of and 12 below one of the first four item-box positions, which leaves the fifth
        // slot without one.
        for( int csi=0; csi<4; csi++ ){
            CursorSpr[csi] = PackedSprite.Instantiate( etcPrefab );
            CursorSpr[csi].CalcCamera = CalcCamera.GetCamera;
            CursorSpr[csi].PlayAnim( anm[csi] );
            CursorSpr[csi].Hide( true );
			abldetailspr[csi] = PackedSprite.Instantiate( etcPrefab );
            abldetailspr[csi].CalcCamera = CalcCamera.GetCamera;
            abldetailspr[csi].PlayAnim( 64 );
			abldetailspr[csi].transform.position = calcoffset( new Vector3( (float)(itemboxposx[csi]+4), (float)(itemboxposy+12), 14.74f ) );
            abldetailspr[csi].Hide( true );
			abldetailspr[csi].gameObject.active = false;
        }
        // The error window (z 13.98) and its button (z 13.8) have lower z values than the rest of
        // the UI and start hidden.
        errwindowspr = PackedSprite.Instantiate( etcPrefab );
        errwindowspr.CalcCamera = CalcCamera.GetCamera;
        errwindowspr.PlayAnim( 65 );
        errwindowspr.transform.position = calcoffset( new Vector3( 158.0f, 166.0f, 13.98f ) );
        errwindowspr.Hide( true );
		errwindowspr.gameObject.active = false;
        errwinbtnspr = PackedSprite.Instantiate( etcPrefab );
        errwinbtnspr.CalcCamera = CalcCamera.GetCamera;
        errwinbtnspr.PlayAnim( 66 );
        errwinbtnspr.transform.position = calcoffset( new Vector3( 350.0f, 360.0f, 13.8f ) );
        errwinbtnspr.Hide( true );
		errwinbtnspr.gameObject.active = false;

        detailnumtextspr = getInstantiate();
        detailnumtextspr.CalcCamera = CalcCamera.GetCamera;
        detailnumtextspr.SetCharacterSize( charsize );
        // Text y positions subtract mTextYOffset so the glyph baseline lines up differently per
        // language.
        detailnumtextspr.transform.position = calcoffset( new Vector3( 166.0f, (float)(256-mTextYOffset), onframe_distance ) );
		detailnumtextspr.Hide( true );
		detailnumtextspr.gameObject.active = false;

        // The eight status number texts are the only text objects here left neither hidden nor
        // inactive.
        for( int i=0; i<8; ++i ){
            statusnumspr[i] = getInstantiate();
            statusnumspr[i].CalcCamera = CalcCamera.GetCamera;
            statusnumspr[i].SetCharacterSize( charsize );
        }
        itemnamespr = getInstantiate();
        itemnamespr.CalcCamera = CalcCamera.GetCamera;
        itemnamespr.SetCharacterSize( charsize );
        itemnamespr.transform.position = calcoffset( new Vector3( 227.0f, (float)(334-mTextYOffset), onframe_distance ) );
        itemnamespr.Hide( true );
		itemnamespr.gameObject.active = false;
        
        // The left and right touch arrows sit at the same height and at floating_distance depth,
        // and start hidden.
        lefttouch_spr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        lefttouch_spr.CalcCamera = CalcCamera.GetCamera;
        lefttouch_spr.transform.position = calcoffset( new Vector3( 64.0f, 428.0f, floating_distance ) );
        lefttouch_spr.PlayAnim( 43 );
        lefttouch_spr.Hide( true );
		lefttouch_spr.gameObject.active = false;
        righttouch_spr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        righttouch_spr.CalcCamera = CalcCamera.GetCamera;
        righttouch_spr.transform.position = calcoffset( new Vector3( 402.0f, 428.0f, floating_distance ) );
        righttouch_spr.PlayAnim( 44 );
        righttouch_spr.Hide( true );
		righttouch_spr.gameObject.active = false;

        // The seven texts from brand name to ability share one setup: the common character size,
        // upper-centre anchor, centre alignment, and hidden and inactive. None of them gets a
        // position here.
        brandnametext = getInstantiate();
        brandnametext.CalcCamera = CalcCamera.GetCamera;
        brandnametext.SetCharacterSize( charsize );
        brandnametext.SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
        brandnametext.SetAlignment( SpriteText.Alignment_Type.Center );
        brandnametext.Hide( true );
		brandnametext.gameObject.active = false;

        atkaddtext = getInstantiate();
        atkaddtext.CalcCamera = CalcCamera.GetCamera;
        atkaddtext.SetCharacterSize( charsize );
        atkaddtext.SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
        atkaddtext.SetAlignment( SpriteText.Alignment_Type.Center );
        atkaddtext.Hide( true );
		atkaddtext.gameObject.active = false;

        defaddtext = getInstantiate();
        defaddtext.CalcCamera = CalcCamera.GetCamera;
        defaddtext.SetCharacterSize( charsize );
        defaddtext.SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
        defaddtext.SetAlignment( SpriteText.Alignment_Type.Center );
        defaddtext.Hide( true );
		defaddtext.gameObject.active = false;

        hpaddtext = getInstantiate();
        hpaddtext.CalcCamera = CalcCamera.GetCamera;
        hpaddtext.SetCharacterSize( charsize );
        hpaddtext.SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
        hpaddtext.SetAlignment( SpriteText.Alignment_Type.Center );
        hpaddtext.Hide( true );
		hpaddtext.gameObject.active = false;

        bravetext = getInstantiate();
        bravetext.CalcCamera = CalcCamera.GetCamera;
        bravetext.SetCharacterSize( charsize );
        bravetext.SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
        bravetext.SetAlignment( SpriteText.Alignment_Type.Center );
        bravetext.Hide( true );
		bravetext.gameObject.active = false;

        categorytext = getInstantiate();
        categorytext.CalcCamera = CalcCamera.GetCamera;
        categorytext.SetCharacterSize( charsize );
        categorytext.SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
        categorytext.SetAlignment( SpriteText.Alignment_Type.Center );
        categorytext.Hide( true );
		categorytext.gameObject.active = false;

        abilitytext = getInstantiate();
        abilitytext.CalcCamera = CalcCamera.GetCamera;
        abilitytext.SetCharacterSize( charsize );
        abilitytext.SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
        abilitytext.SetAlignment( SpriteText.Alignment_Type.Center );
        abilitytext.Hide( true );
		abilitytext.gameObject.active = false;

        help1text = getInstantiate();
        help1text.CalcCamera = CalcCamera.GetCamera;
        help1text.SetCharacterSize( charsize );
        // A maximum width is set only for non-Japanese help text, using the width scaled earlier,
        // so long lines wrap inside the text area.
        if( Global.LanguageType != Global.eLanguageType.JA ){
            help1text.maxWidth = mTextAreaWidth;
        }
        help1text.Hide( true );
		help1text.gameObject.active = false;

        help2text = getInstantiate();
        help2text.CalcCamera = CalcCamera.GetCamera;
        help2text.SetCharacterSize( charsize );
        if( Global.LanguageType != Global.eLanguageType.JA ){
            help2text.maxWidth = mTextAreaWidth;
        }
        help2text.Hide( true );
		help2text.gameObject.active = false;

        // The error message is centred on both axes at x 480 and sits at z 13.97, next to the
        // error window's layers.
        errmessage = getInstantiate();
        errmessage.CalcCamera = CalcCamera.GetCamera;
        errmessage.SetCharacterSize( charsize );
        errmessage.SetAnchor( SpriteText.Anchor_Pos.Middle_Center );
        errmessage.SetAlignment( SpriteText.Alignment_Type.Center );
        errmessage.transform.position = calcoffset( new Vector3( 480.0f, (float)(264-mTextYOffset), 13.97f ) );
        errmessage.Hide( true );
		errmessage.gameObject.active = false;

        // Scroll bar, top and bottom sprites use animations 13, 12 and 68, and start hidden.
        scrbar_spr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        scrbar_spr.CalcCamera = CalcCamera.GetCamera;
        scrbar_spr.PlayAnim( 13 );
        scrbar_spr.Hide( true );
		scrbar_spr.gameObject.active = false;
        scrtop_spr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        scrtop_spr.CalcCamera = CalcCamera.GetCamera;
        scrtop_spr.PlayAnim( 12 );
        scrtop_spr.Hide( true );
		scrtop_spr.gameObject.active = false;
        scrbtm_spr = PackedSprite.Instantiate( etcPrefab );
        scrbtm_spr.CalcCamera = CalcCamera.GetCamera;
        scrbtm_spr.PlayAnim( 68 );
        scrbtm_spr.Hide( true );
		scrbtm_spr.gameObject.active = false;

        // A plate is stretched by 85.375 x 96.0625 and anchored at HALF_UP to cover the screen.
        // Its z of 13.99 puts it between the error-window layers (13.8–13.98) and the rest of the
        // UI (14.x and above).
        blackscreen_spr = ChangeMat( PackedSprite.Instantiate( platePrefab ) );
        blackscreen_spr.CalcCamera = CalcCamera.GetCamera;
        blackscreen_spr.transform.localScale = new Vector3( 85.375f, 96.0625f, 1.0f );
        blackscreen_spr.anchor = SpriteRoot.ANCHOR_METHOD.HALF_UP;
        // Placed in raw world coordinates, not through calcoffset, like the main frame.
        blackscreen_spr.transform.position = new Vector3( 0.5f, 0.5f, 13.99f );
        blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, 1.0f ) );
        blackscreen_spr.PlayAnim( 20 );
        blackscreen_spr.Hide( true );
		blackscreen_spr.gameObject.active = false;

        helpbtn_spr = ChangeMat( PackedSprite.Instantiate( etcPrefab ) );
        helpbtn_spr.CalcCamera = CalcCamera.GetCamera;
        helpbtn_spr.transform.position = calcoffset( new Vector3( 728.0f, 4.0f, onframe_distance ) );
        // The help button's animation is chosen by language: 10 for Japanese, 72 otherwise.
        helpbtn_spr.PlayAnim( isJP ? 10 : 72 );
        helpbtn_spr.Hide( false );

		// The help window prefab is loaded only for these thirteen panels. The local reference is
		// cleared afterwards so the unload at the end is not held back by it.
		PackedSprite hpsp = PackedSprite.LoadFromResource( "Prefabs/UI/UI_Mingle/UI_MingleHelp" );

        for( int i=0; i<13; ++i ){
            helpwin_spr[i] = ChangeMat( PackedSprite.Instantiate( hpsp ) );
            helpwin_spr[i].CalcCamera = CalcCamera.GetCamera;
			helpwin_spr[i].gameObject.active = false;
        }

		hpsp = null;

        // Eight help-window texts, created inactive with the shared character size.
        for( int i=0; i<8; ++i ){
            helpwintext[i] = getInstantiate();
            helpwintext[i].CalcCamera = CalcCamera.GetCamera;
            helpwintext[i].SetCharacterSize( charsize );
			helpwintext[i].gameObject.active = false;
        }

		// The order here follows the sort-button order: index i plays animcode[i] at x
		// sortbtnx[i], with the last entry for the all-items plate.
		ANIM_[] animcode = {
			ANIM_.ItmSortHeadOff,
			ANIM_.ItmSortTopOff,
			ANIM_.ItmSortBtmOff,
			ANIM_.ItmSortOverOff,
			ANIM_.ItmSortShoeOff,
			ANIM_.ItmSortAccrOff,
			ANIM_.ItmSortFoodOff,
			ANIM_.ItmSortEtcOff,
			ANIM_.ITmSortAllOff,
		};

		for( int cntsort=0; cntsort<9; ++cntsort ){
			SortPlateSpr[cntsort] = PackedSprite.Instantiate( etcPrefab );
			SortPlateSpr[cntsort].CalcCamera = CalcCamera.GetCamera;
			SortPlateSpr[cntsort].transform.position = calcoffset( new Vector3( (float)sortbtnx[cntsort], 590.0f, 15.01f ) );
			// For non-Japanese text, the last sort plate plays animation 77 instead of its entry
			// in animcode.
			if ( cntsort == 8 && !isJP ) SortPlateSpr[cntsort].PlayAnim( 77 );
            else SortPlateSpr[cntsort].PlayAnim( (int)animcode[cntsort] );
			SortPlateSpr[cntsort].Hide( false );
		}

		// Resets the work flag before the item list data is built.
		Me_Work.flg = 0;

        // The list data is set up and the texts refreshed only after every sprite above exists, so
        // anything these calls reach on the screen has already been created.
        Me_Work.ME_InitItemPstLst();
		Me_Work.ME_InitItemLstPstData();
        SyncTextUpdate();
		StatusTextUpdate();

		// When the first slot of the current sort category's list holds a real index (not the 9999
		// empty marker), that item is copied into selItem. Otherwise selItem is left unchanged.
		if ( Me_Work.itmLstCtgr[(int)mSortKind,0] != 9999 ) {
			Me_Work.selItem.Copy( Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind,0]] );
		}

        // Draws the boxes, then fades from transparent white over 0.2 seconds; FadeinDelegate is
        // the callback passed to the fade.
        setboxdraw();
        Global.CameraFade.StartFade( new Color( 1.0f, 1.0f, 1.0f, 0.0f ), 0.2f, FadeinDelegate );

		// The three prefab fields are nulled before UnloadUnusedAssets so that these references do
		// not keep the loaded templates in memory; the instances created above stay in the scene.
		etcPrefab = null;
		platePrefab = null;
		iconPrefab = null;
		Resources.UnloadUnusedAssets();
    }
}
