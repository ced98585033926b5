/*
 * Drives two per-frame parts of an item slot screen. arrowdraw shows or hides the arrow cursors
 * and icons over the equipment slots for the currently selected item, then advances the pulsing
 * alpha those sprites use. detailfunc turns button releases, flicks and horizontal drags on a
 * detail panel into a page-change direction in mDetailAnimDir, and sets mOnAnimation. Both read
 * Me_Work.selItem, and both stay inactive while its id is 9999.
 */
using UnityEngine;


public partial class UIButtonLayout : MonoBehaviour
{ 
	private void arrowdraw()
	{
		// pno selects the row of Me_Work.setLst and Me_Work.status; without a partner it is the
		// integer value of ePartnerType.None.
		int pno= (int)((mIsPartner) ? param.Neku.Partner : PlayerParam.ePartnerType.None);
		if(Me_Work.selItem.id != 9999)
		{
			// All five slots are hidden while isSetUseCursor is set, unless a box is being
			// dragged.
			if(!isSetUseCursor || mSetBoxOnDrugging)
			{
				if(Me_Work.selItem.type == 2)
				{
					// f becomes true when any of the first four slots already holds an item of the
					// same part; while dragging it is cleared, so the "hide" branch below can only
					// trigger on brave.
					bool		f= false;
					for(int i = 0;i< 4;i++)
					{
						if(Me_Work.selItem.part == Me_Work.setLst[pno,i].part)
						{
							f= true;
						}
					}
					
					if(mSetBoxOnDrugging)
					{
						f= false;
					}
					
					// Checks run in priority order for each slot: same id shows the cursor, same
					// part within braveMax shows the cursor, f or an excessive brave hides
					// everything, otherwise the cursor shows. Cursor pairs are index i and i+5, so
					// slot 2 uses arrowcursorspr[2] and [7].
					for(int i = 0;i< 4;i++)
					{
						if(Me_Work.selItem.id ==Me_Work.setLst[pno,i].id)
						{
							arrowcursorspr[i].gameObject.active = true;
							arrowcursorspr[i].Hide(false);
							arrowcursorspr[i + 5].gameObject.active = true;
							arrowcursorspr[i + 5].Hide(false);
							arrowcursorspr[i + 5].SetColor(new Color(1,1,1,animalpha));
							arrowiconspr[i].Hide(true);
							arrowiconspr[i].gameObject.active = false;
							continue;
						}
						
						if(Me_Work.selItem.part == Me_Work.setLst[pno,i].part
							&& Me_Work.selItem.brave <= Me_Work.status[pno].braveMax)
                        {
							arrowcursorspr[i].gameObject.active = true;
							arrowcursorspr[i].Hide(false);
							arrowcursorspr[i + 5].gameObject.active = true;
							arrowcursorspr[i + 5].Hide(false);
							arrowcursorspr[i + 5].SetColor(new Color(1,1,1,animalpha));
							arrowiconspr[i].Hide(true);
							arrowiconspr[i].gameObject.active = false;
							continue;
                        }
					
						if(f || Me_Work.selItem.brave > Me_Work.status[pno].braveMax)
						{
							arrowcursorspr[i].gameObject.active = false;
							arrowcursorspr[i].Hide(true);
							arrowcursorspr[i + 5].gameObject.active = false;
							arrowiconspr[i].gameObject.active = false;
							arrowiconspr[i].Hide(true);
							continue;
						}
						
						arrowcursorspr[i].gameObject.active = true;
						arrowcursorspr[i].Hide(false);
						arrowcursorspr[i + 5].gameObject.active = true;
						arrowcursorspr[i + 5].Hide(false);
						arrowcursorspr[i + 5].SetColor(new Color(1,1,1,animalpha));
						
						// In the fallthrough case the extra icon appears only on a slot whose id
						// is 9999.
						if(Me_Work.setLst[pno,i].id == 9999)
						{
							arrowiconspr[i].gameObject.active = true;
							arrowiconspr[i].Hide(false);
							arrowiconspr[i].SetColor(new Color(1,1,1,animalpha));
						}
						else
						{
							arrowiconspr[i].Hide(true);
							arrowiconspr[i].gameObject.active = false;
						}									
					}
					// Type 2 items never point at the fifth slot (cursor 4/9, icon 4).
					arrowcursorspr[4].Hide(true);
					arrowcursorspr[4].gameObject.active = false;
					arrowcursorspr[9].gameObject.active = false;
					arrowiconspr[4].Hide(true);
					arrowiconspr[4].gameObject.active = false;
				}
				else
				{
					for(int i = 0;i< 4;i++)
					{
						arrowcursorspr[i].Hide(true);
						arrowcursorspr[i].gameObject.active = false;
						arrowcursorspr[i + 5].gameObject.active = false;
						arrowiconspr[i].Hide(true);
						arrowiconspr[i].gameObject.active = false;									
					}
					// Types 3 and 5 only target the fifth slot, and only when that slot's id is
					// 9999.
					if(Me_Work.selItem.type == 3 || Me_Work.selItem.type == 5)
					{
						if(Me_Work.setLst[pno,4].id == 9999)
						{
							arrowcursorspr[4].gameObject.active = true;
							arrowcursorspr[4].Hide(false);
							arrowcursorspr[9].gameObject.active = true;
							arrowcursorspr[9].Hide(false);
							arrowcursorspr[9].SetColor(new Color(1,1,1,animalpha));
							arrowiconspr[4].gameObject.active = true;
							arrowiconspr[4].Hide(false);
							arrowiconspr[4].SetColor(new Color(1,1,1,animalpha));
						}
						else
						{
							arrowcursorspr[4].Hide(true);
							arrowcursorspr[4].gameObject.active = false;
							arrowcursorspr[9].gameObject.active = false;
							arrowiconspr[4].Hide(true);
							arrowiconspr[4].gameObject.active = false;
						}
					}
					else
					{
						arrowcursorspr[4].Hide(true);
						arrowcursorspr[4].gameObject.active = false;
						arrowcursorspr[9].gameObject.active = false;
						arrowiconspr[4].Hide(true);
						arrowiconspr[4].gameObject.active = false;
					}
				}
			}
			else
			{
				for(int i = 0;i< 5;i++)
				{
					arrowcursorspr[i].Hide(true);
					arrowcursorspr[i].gameObject.active = false;
					arrowcursorspr[i + 5].gameObject.active = false;
					arrowiconspr[i].Hide(true);
					arrowiconspr[i].gameObject.active = false;
				}
			}			
		}
		else
		{
			for(int i = 0;i< 5;i++)
			{
				arrowcursorspr[i].Hide(true);
				arrowcursorspr[i].gameObject.active = false;
				arrowcursorspr[i + 5].gameObject.active = false;
				arrowiconspr[i].Hide(true);
				arrowiconspr[i].gameObject.active = false;
			}
		}
		
		// animcount wraps every second. The alpha follows alphamax*sin(pi*t), rising from 0 to
		// alphamax at t=0.5 and falling back; at t=0.25 it is about 0.707*alphamax. It is computed
		// after the sprites are coloured, so they use the previous frame's value.
		animcount += Time.deltaTime;
		
		if(animcount >= 1)
		{
			animcount = 0;
		}
			
		animalpha = alphamax * Mathf.Sin(Mathf.PI * (animcount / 1));
	}
	
	private void detailfunc()
	{
		// Input is ignored while a page animation is still running, which means mDetailAnimDir is
		// nonzero.
		if(Me_Work.selItem.id != 9999 && mDetailAnimDir == 0)
		{
			// A press counts when the click is in the rect but no longer active there, which means
			// it was released. The three buttons at x 192, 235 and 278 pick a direction from
			// mDetailActivePage. Pressing the current page's own button leaves the direction at 0,
			// so no sound or animation follows.
			if(mUITouch.isClickRect(calctouchoffset(new Rect(192,600,43,32))))
			{
				if(!mUITouch.isActiveRect(calctouchoffset(new Rect(192,600,43,32))))
				{
					if(mDetailActivePage == 1)
					{
						mDetailAnimDir = -1;
					}
					else if(mDetailActivePage == 2)
					{
						mDetailAnimDir = 1;
					}
					
					if(mDetailAnimDir != 0)
					{
						mOnAnimation = true;
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
					mUITouch.ResetState();
				}
			}
				
			if(mUITouch.isClickRect(calctouchoffset(new Rect(235,600,43,32))))
			{	
				if(!mUITouch.isActiveRect(calctouchoffset(new Rect(235,600,43,32))))
				{					
					if(mDetailActivePage == 0)
					{
						mDetailAnimDir = 1;
					}
					else if(mDetailActivePage == 2)
					{
						mDetailAnimDir = -1;
					}
					
					if(mDetailAnimDir != 0)
					{
						mOnAnimation = true;
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
					mUITouch.ResetState();
				}
			}
			
			if(mUITouch.isClickRect(calctouchoffset(new Rect(278,600,43,32))))
			{
				if(!mUITouch.isActiveRect(calctouchoffset(new Rect(278,600,43,32))))
				{				
					if(mDetailActivePage == 0)
					{
						mDetailAnimDir = -1;
					}
					else if(mDetailActivePage == 1)
					{
						mDetailAnimDir = 1;
					}
					
					if(mDetailAnimDir != 0)
					{
						mOnAnimation = true;
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
					mUITouch.ResetState();
				}
			}
			
			// Left and right arrow buttons always move -1 and +1. Animations 17 and 19 are the
			// idle looks, and 18 and 20 show the button held.
			if(mUITouch.isClickRect(calctouchoffset(new Rect(0,592,92,48))))
			{
				if(!mUITouch.isActiveRect(calctouchoffset(new Rect(0,592,92,48))))
				{
					mDetailAnimDir = -1;
					mOnAnimation = true;
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
				 	mUITouch.ResetState();
					detailbuttonsspr[1].PlayAnim(17);
				}
				else
				{
					detailbuttonsspr[1].PlayAnim(18);
				}
			}
			else
			{
				detailbuttonsspr[1].PlayAnim(17);
			}
			
			if(mUITouch.isClickRect(calctouchoffset(new Rect(420,592,92,48))))
			{
				if(!mUITouch.isActiveRect(calctouchoffset(new Rect(420,592,92,48))))
				{
					mDetailAnimDir = 1;
					mOnAnimation = true;
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
				 	mUITouch.ResetState();
					detailbuttonsspr[2].PlayAnim(19);
				}
				else
				{
					detailbuttonsspr[2].PlayAnim(20);
				}
			}
			else
			{
				detailbuttonsspr[2].PlayAnim(19);
			}		
			
			// A flick counts only if both its start and current x lie strictly between 0 and 512.
			// The early return skips drag handling for this frame.
			if(mUITouch.isFlickLeft())
			{
				if(mUITouch.OPosition.x < 512 && mUITouch.StartPosition.x < 512 && mUITouch.OPosition.x > 0  && mUITouch.StartPosition.x > 0)
				{
					mDetailAnimDir = 1;
					mOnAnimation = true;
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
					isflicked = true;
					mUITouch.ResetFlick();
					return;
				}
			}
			if(mUITouch.isFlickRight())
			{
				if(mUITouch.OPosition.x < 512 && mUITouch.StartPosition.x < 512 && mUITouch.OPosition.x > 0  && mUITouch.StartPosition.x > 0)
				{
					mDetailAnimDir = -1;
					mOnAnimation = true;
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
					isflicked = true;
					mUITouch.ResetFlick();
					return;
				}
			}
	
			// While dragging, mDetailXofs is the current x minus the x where the drag began. Once
			// the touch leaves the panel area, offsets beyond ±256 commit a page move; for example
			// +300 gives -1, while +100 gives 0 and still sets mOnAnimation to animate back. An
			// offset of exactly 0 starts nothing.
			if(mDetailDrugf)
			{
				if(mUITouch.isInSideRect(calctouchoffset(new Rect(0,360,512,230))))
				{
					mDetailXofs = mUITouch.OPosition.x - mDetailDrugOfs;
				}
				else
				{
					if(mDetailXofs > 0)
					{
						if(mDetailXofs > 256)
						{
							mDetailAnimDir = -1;
						}
						else
						{
							mDetailAnimDir = 0;							
						}
					}
					else if(mDetailXofs < 0)
					{
						if(mDetailXofs < -256)
						{
							mDetailAnimDir = 1;
						}
						else
						{
							mDetailAnimDir = 0;							
						}
					}
							
					if(mDetailXofs != 0)
					{
						mOnAnimation = true;
						isflicked = true;
					}
				 	mUITouch.ResetState();
					mDetailDrugf = false;
				}
				
			}
			else
			{
				// A drag starts from an active touch inside the panel area, recording the start x
				// and zeroing the offset.
				if(mUITouch.isActiveRect(calctouchoffset(new Rect(0,360,512,230))))
				{
					mDetailDrugOfs = mUITouch.OPosition.x;
					mDetailXofs = 0;
					mDetailDrugf = true;
				}
			}
		}
	}
	
}
