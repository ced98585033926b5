/*
 * Draws a paged detail panel for the currently selected sale-list entry and animates sliding
 * between its pages. Two window sprites are used: the current page (`Sh_Work.textTab`) and, while
 * the panel is off-centre or animating, one neighbouring page placed 530 units to its left or
 * right. `mDetailXofs` is the shared horizontal offset, and `mDetailAnimDir` counts queued page
 * steps, positive toward higher pages and negative toward lower ones. The method steps the offset,
 * moves `textTab` when a full page width is crossed, and clears `mOnAnimation` when motion ends.
 * Each frame it hides every text and icon, then shows and places only those belonging to the two
 * visible pages, laid out per entry type.
 */
using UnityEngine;

public partial class UIShopLayout : MonoBehaviour
{
	/// <summary>
	/// Must be called every frame, because the motion is stepped by `Time.deltaTime` and all texts
	/// are hidden and re-placed on each call. When the selected entry's id is 9999, only the plate
	/// offset is updated. The windows and texts are then left as the last call set them.
	/// </summary>
	void detaildraw()
	{
		
		// Extra z added to the plate, windows and texts. It stays 0 while the panel is at rest and
		// becomes 2.5 during any motion.
		float detaildepth = 0.0f;
		
		// Motion is any queued page step, a drag in progress, or an offset that has not yet
		// settled back to zero.
		if( mDetailAnimDir != 0 || mDetailDrugf || mDetailXofs != 0.0f ){
			detaildepth = 2.5f;
		}
		
		// Only the plate's z changes here. Its x and y offsets are always set to zero.
		detailplate_spr.SetOffset(new Vector3(0.0f,0.0f,detaildepth));
		
		// Both `saleLst` and `lastLstID` come from `Sh_Work`. Everything below, including the
		// offset animation, is skipped for an entry whose id is 9999.
		if(Sh_Work.saleLst[Sh_Work.lastLstID].id != 9999){
			
			// The entry type is stored 1-based and used as a 0-based row of `detailwindowanim` and
			// as the layout selector below. For example, a stored type of 2 selects row 1.
			ushort type = (ushort)(Sh_Work.saleLst[Sh_Work.lastLstID].type-1);
			
			// Page index of the neighbouring window. It stays -1 when no neighbour is shown, so
			// the second layout switch of each type matches no case and only the current page's
			// texts appear.
			int nextidx = -1;
			
			// Horizontal shift applied to the neighbour page's texts so they travel with window 1.
			// It is -530 when the neighbour sits to the left, +530 when it sits to the right, and
			// 0 when there is none.
			int	leftadd = 0;
			
			//スクロールしていない
			if( mDetailAnimDir==0 ){
				//左へスクロール
				if( mDetailXofs > 0.0f ){
					// With no queued step and a positive offset, the panel is pulled right, so the
					// previous page is shown to the left. Index 0 wraps to the last page,
					// `detailtotalpage - 1`.
					nextidx = Sh_Work.textTab-1;

					if(nextidx < 0){
						nextidx = detailtotalpage-1;
					}
					// Each window plays the animation chosen by the entry type and the page it
					// shows. Swapping the page therefore changes the window's artwork.
					detailwindow_spr[0].PlayAnim((int)detailwindowanim[type,Sh_Work.textTab]);
					detailwindow_spr[1].PlayAnim((int)detailwindowanim[type,nextidx]);
					
					// Window 0 follows the offset directly. Its base x of -6 also appears in every
					// text position below, so texts stay aligned with their window.
					detailwindow_spr[0].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f,362.0f,item_distance+detaildepth));
					// The neighbour sits one page width (530) to the left. For example, with an
					// offset of 100, window 0 is at x 94 and window 1 at x -436.
					detailwindow_spr[1].transform.position = calcoffset(new Vector3(mDetailXofs-530.0f-6.0f,362.0f,item_distance+detaildepth));
					detailwindow_spr[0].Hide(false);
					detailwindow_spr[1].Hide(false);
				
					// Matches the -530 used for window 1, so the previous page's texts line up
					// with it.
					leftadd = -530;
				}else if( mDetailXofs < 0.0f ){
					// A negative offset means the panel is pulled left, so the next page is shown
					// to the right. The last page wraps to page 0.
					nextidx = Sh_Work.textTab+1;

					if(nextidx >= detailtotalpage){
						nextidx = 0;
					}
					detailwindow_spr[0].PlayAnim((int)detailwindowanim[type,Sh_Work.textTab]);
					detailwindow_spr[1].PlayAnim((int)detailwindowanim[type,nextidx]);
					
					detailwindow_spr[0].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f,362.0f,item_distance+detaildepth));
					// The next page sits one width to the right. With an offset of -100, window 1
					// is at 530 - 100 - 6 = 424.
					detailwindow_spr[1].transform.position = calcoffset(new Vector3(mDetailXofs+530.0f-6.0f,362.0f,item_distance+detaildepth));
					detailwindow_spr[0].Hide(false);
					detailwindow_spr[1].Hide(false);
					
					// Positive shift so the next page's texts follow window 1 on the right.
					leftadd = 530;
				}else{
					// At rest with zero offset, only the current page is drawn. Window 1 is hidden
					// and `nextidx` stays -1.
					detailwindow_spr[0].PlayAnim((int)detailwindowanim[type,Sh_Work.textTab]);
	 				detailwindow_spr[0].transform.position = calcoffset(new Vector3(-6.0f,362.0f,item_distance+detaildepth));
					detailwindow_spr[0].Hide(false);
					detailwindow_spr[1].Hide(true);
				}
				
				// While `mDetailDrugf` is set, this method leaves `mDetailXofs` unchanged, so the
				// panel stays where it is held. Once released, the offset returns toward zero at
				// 2560 units per second.
				if( !mDetailDrugf ){
					if( mDetailXofs > 0.0f ){
						// At 60 fps, `deltaTime` is about 0.0167, giving a step of about 42.7
						// units per frame. An offset of 200 therefore settles in about 5 frames.
						mDetailXofs -= 2560.0f*Time.deltaTime;
						
						// The clamp stops a large final step from overshooting past zero into the
						// other direction. Reaching zero also clears `mOnAnimation`.
						if( mDetailXofs <= 0.0f ){
							mDetailXofs = 0.0f;
							mOnAnimation = false;
							
							// The page-change sound plays only when the settle followed a flick.
							// Clearing `isflicked` makes it play once.
							if( isflicked ){
								isflicked = false;
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
							}
						}
					}else if( mDetailXofs < 0.0f ){
						// Mirror of the positive case: it moves up toward zero at the same speed,
						// then clamps.
						mDetailXofs += 2560.0f*Time.deltaTime;
					
						if( mDetailXofs >= 0.0f ){
							mDetailXofs = 0.0f;
							mOnAnimation = false;
							
							if( isflicked ){
								isflicked = false;
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
							}
						}
					}
				}
			//右にスクロール
			}else if( mDetailAnimDir >= 1 ){
				// For a positive queued step, the next page (wrapping to 0) is drawn to the right
				// of the current one.
				nextidx = Sh_Work.textTab+1;
				
				if(nextidx >= detailtotalpage){
					nextidx = 0;
				}
				detailwindow_spr[0].PlayAnim((int)detailwindowanim[type,Sh_Work.textTab]);
				detailwindow_spr[1].PlayAnim((int)detailwindowanim[type,nextidx]);
				
				// These positions are identical to the at-rest negative-offset case, so a release
				// and a queued step use the same layout.
				detailwindow_spr[0].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f,362.0f,item_distance+detaildepth));
				detailwindow_spr[1].transform.position = calcoffset(new Vector3(mDetailXofs+530.0f-6.0f,362.0f,item_distance+detaildepth));
				detailwindow_spr[0].Hide(false);
				detailwindow_spr[1].Hide(false);
				
				leftadd = 530;
				
				// The offset moves left by 2560 units per second regardless of drag state, so the
				// next page slides in from the right.
				mDetailXofs -= 2560.0f*Time.deltaTime;
				
				// Crossing a full page width (530) means the next page is now centred. `textTab`
				// advances with wrap to 0, and one queued step is consumed.
				if( mDetailXofs <= -530.0f ){
					Sh_Work.textTab++;
					
					if(Sh_Work.textTab >= detailtotalpage){
						Sh_Work.textTab = 0;
					}
					
					// The step counter moves toward zero. For example, starting at 2, this runs
					// twice before the animation ends.
					mDetailAnimDir--;
					
					// When the last queued step is done, the offset snaps to 0, so any overshoot
					// past -530 is discarded.
					if( mDetailAnimDir == 0 ){
						mDetailXofs = 0.0f;
						mOnAnimation = false;
						
						if( isflicked ){
							isflicked = false;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
					}else{
						// With more steps queued, adding 530 re-bases the offset onto the new
						// current page and keeps the overshoot. For example, -540 becomes -10, so
						// motion continues without a jump.
						mDetailXofs += 530.0f;
					}
				}
			//左にスクロール
			}else if( mDetailAnimDir <= -1 ){
				// For a negative queued step, the previous page (wrapping to the last) is drawn to
				// the left of the current one.
				nextidx = Sh_Work.textTab-1;
				
				if(nextidx < 0){
					nextidx = detailtotalpage-1;
				}
				detailwindow_spr[0].PlayAnim((int)detailwindowanim[type,Sh_Work.textTab]);
				detailwindow_spr[1].PlayAnim((int)detailwindowanim[type,nextidx]);
				
				detailwindow_spr[0].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f,362.0f,item_distance+detaildepth));
				detailwindow_spr[1].transform.position = calcoffset(new Vector3(mDetailXofs-530.0f-6.0f,362.0f,item_distance+detaildepth));
				detailwindow_spr[0].Hide(false);
				detailwindow_spr[1].Hide(false);
				
				leftadd = -530;
				
				// The offset moves right at 2560 units per second, so the previous page slides in
				// from the left.
				mDetailXofs += 2560.0f*Time.deltaTime;
				
				// At +530, the previous page is centred, so `textTab` steps back one page.
				if( mDetailXofs >= 530.0f ){	
					
					// Zero is checked before decrementing, so the index wraps to the last page
					// instead of going below zero.
					if(Sh_Work.textTab == 0){
						Sh_Work.textTab = (ushort)(detailtotalpage-1);
					}else{
						Sh_Work.textTab--;
					}
					// A negative step count rises toward zero, one per page crossed.
					mDetailAnimDir++;
				
					if( mDetailAnimDir == 0 ){
						mDetailXofs = 0.0f;
						mOnAnimation = false;
						
						if( isflicked ){
							isflicked = false;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
					}else{
						// Mirror of the forward case. Subtracting 530 keeps the overshoot, so 545
						// becomes 15 and the slide continues.
						mDetailXofs -= 530.0f;
					}
				}
			}
			
			//テキスト非表示
			for(int i=0; i<bsize; i++){
				// Every text is hidden before the switches below show only those used by the
				// current and neighbour pages. Without this, texts from a page that slid away
				// would stay on screen.
				detailtext[i].Hide(true);
			}
			
			for(int i=0; i<4; i++){
				// The four icons are hidden for the same reason. Only page 0 of type 1 shows them
				// again.
				braveicon_spr[i].Hide(true);
			}
			
			// Texts sit 0.01 below the windows' z, so texts and windows never share the same
			// depth. Like the windows, they move by the 2.5 motion depth.
			float text_depth = item_distance + detaildepth - 0.01f;
			
			// The layout depends on the 0-based entry type. Within one type, each page uses its
			// own set of `detailtext` indices, so the current and neighbour pages can be shown
			// together. Types 0 and 5 share one layout, as do types 2 and 4. Any other type shows
			// no texts.
			switch(type){

				case 0:
				case 5:
				
					// For types 0 and 5, pages 0 to 4 are laid out. A page index with no case
					// leaves its texts hidden.
					switch(Sh_Work.textTab){
				
					case 0:
						// The right-anchored column ends at x 322 past the window's -6 base, so
						// values line up on their right edge.
						detailtext[0].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[0].SetAlignment(SpriteText.Alignment_Type.Right);
	 					// Rows are 32 units apart, starting at y 360, and `langtextofsy` shifts
	 					// every row by the same amount. Text 0 is at 360 and text 4 at 488.
	 					detailtext[0].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,360.0f + langtextofsy,text_depth));
						detailtext[0].Hide(false);
		
						detailtext[1].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[1].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[1].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,392.0f + langtextofsy,text_depth));
						detailtext[1].Hide(false);
						
						detailtext[2].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[2].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[2].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,424.0f + langtextofsy,text_depth));
						detailtext[2].Hide(false);
						
						detailtext[3].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[3].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[3].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,456.0f + langtextofsy,text_depth));
						detailtext[3].Hide(false);
						
						detailtext[4].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[4].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[4].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,488.0f + langtextofsy,text_depth));
						detailtext[4].Hide(false);
						
					break;
					
					case 1:
						// Single-block pages are left-anchored at x 34 inside the window, one row
						// at y 410.
						detailtext[5].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[5].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[5].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[5].Hide(false);
					break;
					
					case 2:
						detailtext[6].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[6].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[6].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[6].Hide(false);
					break;
					
					case 3:
						detailtext[7].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[7].SetAlignment(SpriteText.Alignment_Type.Left);
						
						// The header text sits 32 units right of the left margin when `isJP` is
						// set, and 48 units further left otherwise. That gives 66 versus 18 past
						// the -6 base.
						if(isJP){
	 						detailtext[7].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+32.0f,410.0f + langtextofsy,text_depth));
						}else{
	 						detailtext[7].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+32.0f-48.0f,410.0f + langtextofsy,text_depth));
						}
						detailtext[7].Hide(false);
						
						// Texts 8 to 14 are centred at per-index offsets, taken from
						// `mbsxofs`/`mbsyofs` when `isJP` is set and from `mbsxofse`/`mbsyofse`
						// otherwise. Each table needs at least 7 entries.
						for(int j=0; j<7; j++){
							detailtext[8+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
							detailtext[8+j].SetAlignment(SpriteText.Alignment_Type.Center);
							if(isJP){
		 						detailtext[8+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+mbsxofs[j],410 + mbsyofs[j] + langtextofsy,text_depth));
							}else{
		 						detailtext[8+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+mbsxofse[j],410 + mbsyofse[j] + langtextofsy,text_depth));							
							}
							detailtext[8+j].Hide(false);
						}
						
					break;
					
					case 4:
						// This is a three-column grid of three rows. The columns are at x 18, 278
						// and 346 (34 - 16, 34 + 244, 34 + 312), and the rows are at y 410, 442
						// and 474. For example, j = 2 places texts 17, 20 and 23 on the third row.
						for(int j=0; j<3; j++){
							detailtext[15+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[15+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[15+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f-16.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[15+j].Hide(false);
							
							detailtext[18+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[18+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[18+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+244.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[18+j].Hide(false);
							
							detailtext[21+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[21+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[21+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+312.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[21+j].Hide(false);
						}
					break;
						
					default:
					break;
					
					}
					
					// The neighbour page uses the same layouts as the current page, plus
					// `leftadd`, so its texts stay on window 1. With `nextidx` at -1, nothing
					// matches.
					switch(nextidx){
				
					case 0:
						detailtext[0].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[0].SetAlignment(SpriteText.Alignment_Type.Right);
	 					// The same rows as the current-page case, shifted by `leftadd`. For
	 					// example, with an offset of -100 and a `leftadd` of 530, text 0's x is
	 					// 746.
	 					detailtext[0].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,360.0f + langtextofsy,text_depth));
						detailtext[0].Hide(false);
		
						detailtext[1].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[1].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[1].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,392.0f + langtextofsy,text_depth));
						detailtext[1].Hide(false);
						
						detailtext[2].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[2].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[2].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,424.0f + langtextofsy,text_depth));
						detailtext[2].Hide(false);
						
						detailtext[3].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[3].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[3].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,456.0f + langtextofsy,text_depth));
						detailtext[3].Hide(false);
						
						detailtext[4].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[4].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[4].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,488.0f + langtextofsy,text_depth));
						detailtext[4].Hide(false);
						
					break;
					
					case 1:
						detailtext[5].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[5].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[5].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[5].Hide(false);
					break;
					
					case 2:
						detailtext[6].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[6].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[6].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[6].Hide(false);
					break;
					
					case 3:
						detailtext[7].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[7].SetAlignment(SpriteText.Alignment_Type.Left);
						
						if(isJP){
	 						detailtext[7].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+32.0f,410.0f + langtextofsy,text_depth));
						}else{
	 						detailtext[7].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+32.0f-48.0f,410.0f + langtextofsy,text_depth));							
						}
						detailtext[7].Hide(false);
						
						for(int j=0; j<7; j++){
							detailtext[8+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
							detailtext[8+j].SetAlignment(SpriteText.Alignment_Type.Center);
							if(isJP){
		 						detailtext[8+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+mbsxofs[j],410 + mbsyofs[j] + langtextofsy,text_depth));
							}else{
		 						detailtext[8+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+mbsxofse[j],410 + mbsyofse[j] + langtextofsy,text_depth));
							}
							detailtext[8+j].Hide(false);
						}
						
					break;
					
					case 4:
						for(int j=0; j<3; j++){
							detailtext[15+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[15+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[15+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f-16.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[15+j].Hide(false);
							
							detailtext[18+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[18+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[18+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+244.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[18+j].Hide(false);
							
							detailtext[21+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[21+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[21+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+312.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[21+j].Hide(false);
						}
					break;
						
					default:
					break;
					
					}
					
				// This break ends the type 0/5 layout. The other types follow the same two-switch
				// pattern with different text indices.
				break;
				
				case 1:
					// For type 1, pages 0 to 3 are laid out.
					switch(Sh_Work.textTab){
				
					case 0:
						detailtext[0].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[0].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[0].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,360.0f + langtextofsy,text_depth));
						detailtext[0].Hide(false);
					
						// The row order differs from the index order. Text 4 is at y 392, texts 2
						// and 3 at 424 and 456, text 1 at 488, and texts 5 and 6 continue to 520
						// and 552.
						detailtext[4].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[4].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[4].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,392.0f + langtextofsy,text_depth));
						detailtext[4].Hide(false);
						
						detailtext[3].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[3].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[3].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,456.0f + langtextofsy,text_depth));
						detailtext[3].Hide(false);
						
						detailtext[2].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[2].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[2].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,424.0f + langtextofsy,text_depth));
						detailtext[2].Hide(false);
						
						detailtext[1].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[1].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[1].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,488.0f + langtextofsy,text_depth));
						detailtext[1].Hide(false);
						
						detailtext[5].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[5].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[5].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,520.0f + langtextofsy,text_depth));
						detailtext[5].Hide(false);
						
						detailtext[6].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[6].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[6].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+322.0f,552.0f + langtextofsy,text_depth));
						detailtext[6].Hide(false);
						
						// Page 0 of type 1 also shows the four icons, at y 494 and spaced 28 units
						// right to left. Their x positions past the offset are 480, 452, 424 and
						// 396.
						for(int j=0; j<4; j++){
							// The icons use `text_depth` but no `langtextofsy`, so a language row
							// shift does not move them.
							braveicon_spr[j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+486.0f-28*j,494.0f,text_depth));
							braveicon_spr[j].Hide(false);
						}
					
					break;
					
					case 1:
						detailtext[7].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[7].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[7].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[7].Hide(false);
					break;
					
					case 2:
						detailtext[8].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[8].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[8].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[8].Hide(false);
					break;
					
					case 3:
						// The same three-by-three grid as type 0's page 4, using texts 9 to 17.
						for(int j=0; j<3; j++){
							detailtext[9+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[9+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[9+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f-16.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[9+j].Hide(false);
							
							detailtext[12+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[12+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[12+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+244.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[12+j].Hide(false);
							
							detailtext[15+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[15+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[15+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+312.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[15+j].Hide(false);
						}
					break;
						
					default:
					break;
					
					}
					
					// Neighbour layouts for type 1 repeat the current-page ones, shifted by
					// `leftadd`. That includes the icons when the neighbour is page 0.
					switch(nextidx){
				
					case 0:
						detailtext[0].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[0].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[0].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,360.0f + langtextofsy,text_depth));
						detailtext[0].Hide(false);
					
						detailtext[4].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[4].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[4].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,392.0f + langtextofsy,text_depth));
						detailtext[4].Hide(false);
						
						detailtext[3].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[3].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[3].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,456.0f + langtextofsy,text_depth));
						detailtext[3].Hide(false);
						
						detailtext[2].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[2].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[2].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,424.0f + langtextofsy,text_depth));
						detailtext[2].Hide(false);
						
						detailtext[1].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[1].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[1].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,488.0f + langtextofsy,text_depth));
						detailtext[1].Hide(false);
						
						detailtext[5].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[5].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[5].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,520.0f + langtextofsy,text_depth));
						detailtext[5].Hide(false);
						
						detailtext[6].SetAnchor(SpriteText.Anchor_Pos.Middle_Right);
						detailtext[6].SetAlignment(SpriteText.Alignment_Type.Right);
	 					detailtext[6].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+322.0f,552.0f + langtextofsy,text_depth));
						detailtext[6].Hide(false);
						
						for(int j=0; j<4; j++){
							// The icons follow the neighbour window too. Since only page 0 shows
							// them, they appear on at most one of the two pages.
							braveicon_spr[j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+486.0f-28*j,494.0f,text_depth));
							braveicon_spr[j].Hide(false);
						}
					
					break;
					
					case 1:
						detailtext[7].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[7].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[7].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[7].Hide(false);
					break;
					
					case 2:
						detailtext[8].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[8].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[8].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[8].Hide(false);
					break;
					
					case 3:
						for(int j=0; j<3; j++){
							detailtext[9+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[9+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[9+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f-16.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[9+j].Hide(false);
							
							detailtext[12+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[12+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[12+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+244.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[12+j].Hide(false);
							
							detailtext[15+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[15+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[15+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+312.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[15+j].Hide(false);
						}
					break;
						
					default:
					break;
					
					}
				
				
				break;
				
				case 2:
				case 4:

				
					// For types 2 and 4, pages 0 to 2 are laid out. Pages 0 and 1 each use two
					// left-anchored rows at y 410 and 442.
					switch(Sh_Work.textTab){
				
					case 0:
						detailtext[0].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[0].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[0].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[0].Hide(false);

						detailtext[1].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[1].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[1].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,442.0f + langtextofsy,text_depth));
						detailtext[1].Hide(false);
					break;
					
					case 1:
						detailtext[2].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[2].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[2].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[2].Hide(false);
						
						detailtext[3].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[3].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[3].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,442.0f + langtextofsy,text_depth));
						detailtext[3].Hide(false);
					break;
					
					case 2:
						// The last page uses the three-by-three grid with texts 4 to 12.
						for(int j=0; j<3; j++){
							detailtext[4+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[4+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[4+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f-16.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[4+j].Hide(false);
							
							detailtext[7+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[7+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[7+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+244.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[7+j].Hide(false);
							
							detailtext[10+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[10+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[10+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+312.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[10+j].Hide(false);
						}
					break;
						
					default:
					break;
					
					}
					
					// The type 2/4 neighbour layouts match the current-page ones, plus `leftadd`.
					switch(nextidx){
				
					case 0:
						detailtext[0].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[0].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[0].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[0].Hide(false);

						detailtext[1].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[1].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[1].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,442.0f + langtextofsy,text_depth));
						detailtext[1].Hide(false);
					break;
					
					case 1:
						detailtext[2].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[2].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[2].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[2].Hide(false);
						
						detailtext[3].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[3].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[3].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,442.0f + langtextofsy,text_depth));
						detailtext[3].Hide(false);
					break;
					
					case 2:
						for(int j=0; j<3; j++){
							detailtext[4+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[4+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[4+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f-16.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[4+j].Hide(false);
							
							detailtext[7+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[7+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[7+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+244.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[7+j].Hide(false);
							
							detailtext[10+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[10+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[10+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+312.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[10+j].Hide(false);
						}
					break;
						
					default:
					break;
					
					}
				break;
				
				
				case 3:
				
				
					// For type 3, only pages 0 and 1 are laid out. Page 0 uses two rows, and page
					// 1 uses the grid with texts 2 to 10.
					switch(Sh_Work.textTab){
				
					case 0:
						detailtext[0].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[0].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[0].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[0].Hide(false);

						detailtext[1].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[1].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[1].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f,442.0f + langtextofsy,text_depth));
						detailtext[1].Hide(false);
					break;
					
					case 1:
						// Grid columns and rows are the same as in the other types, only starting
						// at text index 2.
						for(int j=0; j<3; j++){
							detailtext[2+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[2+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[2+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f-16.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[2+j].Hide(false);
							
							detailtext[5+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[5+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[5+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+244.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[5+j].Hide(false);
							
							detailtext[8+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[8+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[8+j].transform.position = calcoffset(new Vector3(mDetailXofs-6.0f+34.0f+312.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[8+j].Hide(false);
						}
					break;
						
					default:
					break;
					
					}
					
					// The type 3 neighbour layouts match the current-page ones, plus `leftadd`.
					switch(nextidx){
				
					case 0:
						detailtext[0].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[0].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[0].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,410.0f + langtextofsy,text_depth));
						detailtext[0].Hide(false);

						detailtext[1].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
						detailtext[1].SetAlignment(SpriteText.Alignment_Type.Left);
	 					detailtext[1].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f,442.0f + langtextofsy,text_depth));
						detailtext[1].Hide(false);
					break;
					
					case 1:
						for(int j=0; j<3; j++){
							detailtext[2+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[2+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[2+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f-16.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[2+j].Hide(false);
							
							detailtext[5+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[5+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[5+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+244.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[5+j].Hide(false);
							
							detailtext[8+j].SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
							detailtext[8+j].SetAlignment(SpriteText.Alignment_Type.Left);
		 					detailtext[8+j].transform.position = calcoffset(new Vector3(mDetailXofs+leftadd-6.0f+34.0f+312.0f,410 + 32*j + langtextofsy,text_depth));
							detailtext[8+j].Hide(false);
						}
					break;
						
					default:
					break;
					
					}
				break;
				
				// Types without a case keep every text hidden, while their windows are still drawn
				// above.
				default:
				break;
			
			}
			
					
		}
	}
}
