/*
 * Static step procedures, each taking a PrcMgr and returning RETPRC, drive a title screen that
 * leads into a role-selection menu. A step either stays where it is, moves on with
 * imgr.NextStep(), or switches to another step set through SetProcsetCls, and the "_i" steps
 * prepare the static fields that the step after them reads. State is shared through static fields:
 * wkU16a to wkU16d hold counters and the chosen option, wkFX32a and wkFX32b drive the title
 * animation, and button_spr and buttonbase_spr hold the sprites. A tap during the intro jumps to
 * the Title2 step set, and the role menu accepts role buttons only after a first gate button has
 * been tapped.
 */
using System;
using UnityEngine;

public partial class UI_MiniGameResult : MonoBehaviour {
    private partial class OtosuMenuObj {
        /// <summary>
        /// Does no work of its own and only advances the manager to the following step.
        /// </summary>
        public static RETPRC prc_NRM_Parent_Disconnect_NoEnd(PrcMgr imgr) {
            imgr.NextStep();
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Sets up the tutorial menu screen once and advances, so the next step starts with that
        /// screen in place.
        /// </summary>
        public static RETPRC prc_NRM_Main_i(PrcMgr imgr) {
            SetMenuScreenTutorial();
            imgr.NextStep();
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// The touch checks in this file use a 960 by 640 rect at (1,1), and they count a tap only
        /// when isClickRect reports the rect while isActiveRect no longer does. On a tap this step
        /// plays the confirm sound, clears the touch state so the next step does not see the same
        /// tap, and advances. Without a tap it stays on this step.
        /// </summary>
        public static RETPRC prc_NRM_Main_multi(PrcMgr imgr) {
            Rect rect = new Rect(1f, 1f, 960f, 640f);
            if (UI_MiniGameResult.mUITouch.isClickRect(rect) && !UI_MiniGameResult.mUITouch.isActiveRect(rect)) {
                SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                UI_MiniGameResult.mUITouch.ResetState();
                imgr.NextStep();
            }
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Arms the countdown that prc_NRM_Main1_Wait reads. Unlike the other steps here, it
        /// returns PRC_RETRY.
        /// </summary>
        public static RETPRC prc_NRM_Main1_Wait_i(PrcMgr imgr) {
            wkU16c = 30;
            imgr.NextStep();
            return RETPRC.PRC_RETRY;
        }

        /// <summary>
        /// A tap jumps straight to the Title2 step set. Otherwise the counter is tested before it
        /// is decremented. With the 30 set by prc_NRM_Main1_Wait_i, the calls that see 30 down to 1
        /// stay here, and the 31st call, which sees 0, advances.
        /// </summary>
        public static RETPRC prc_NRM_Main1_Wait(PrcMgr imgr) {
            Rect rect = new Rect(1f, 1f, 960f, 640f);
            if (UI_MiniGameResult.mUITouch.isClickRect(rect) && !UI_MiniGameResult.mUITouch.isActiveRect(rect)) {
                imgr.SetProcsetCls(cls_OtosuMenu_Title2, null);
                UI_MiniGameResult.mUITouch.ResetState();
                return RETPRC.PRC_CONTINUE;
            }
            if (wkU16c == 0) {
                imgr.NextStep();
            }
            wkU16c -= 1;
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Builds the title characters and the three title buttons, and seeds the counters that
        /// prc_NRM_Main1 animates. For each index, the prefab at prefabbase plus TitleCharapb[i] is
        /// loaded, cloned, given animation TitleCharaAn[i], placed at tcharasposx/tcharasposy with
        /// depth 16 minus tcharaposz, and shown. TitleCharaAn's length sets the count, so
        /// TitleCharapb and every position array must be at least that long.
        /// </summary>
        public static RETPRC prc_NRM_Main1_i(PrcMgr imgr) {
            SetMenuScreenTitle();
            UI_MiniGameResult.OtosuMenuObj.buttonbase_spr = new PackedSprite[UI_MiniGameResult.OtosuMenuObj.TitleCharaAn.Length];
            for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.TitleCharaAn.Length; i++) {
                PackedSprite packedSprite = PackedSprite.LoadFromResource(UI_MiniGameResult.OtosuMenuObj.prefabbase + UI_MiniGameResult.OtosuMenuObj.TitleCharapb[i]);
                UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i] = PackedSprite.Instantiate(packedSprite);
                UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i].CalcCamera = CalcCamera.GetCamera;
                UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i].PlayAnim(UI_MiniGameResult.OtosuMenuObj.TitleCharaAn[i]);
                UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)UI_MiniGameResult.OtosuMenuObj.tcharasposx[i], (float)UI_MiniGameResult.OtosuMenuObj.tcharasposy[i], 16f - UI_MiniGameResult.OtosuMenuObj.tcharaposz[i]));
                UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i].Hide(false);
                // Clearing the local reference before UnloadUnusedAssets means the loaded template
                // is no longer held here when unused assets are unloaded; only the clone is kept.
                packedSprite = null;
                Resources.UnloadUnusedAssets();
            }
            PackedSprite packedSprite2 = PackedSprite.LoadFromResource("prefabs/UI/UI_Mbs/MbsTitle");
            // The three buttons are cloned from one prefab and differ only in animation, position
            // and depth. isJP picks the animation index for buttons 0 and 2. All three start
            // hidden and are shown later by prc_NRM_MainTitle_i.
            UI_MiniGameResult.OtosuMenuObj.button_spr = new PackedSprite[3];
            UI_MiniGameResult.OtosuMenuObj.button_spr[0] = PackedSprite.Instantiate(packedSprite2);
            UI_MiniGameResult.OtosuMenuObj.button_spr[0].CalcCamera = CalcCamera.GetCamera;
            UI_MiniGameResult.OtosuMenuObj.button_spr[0].PlayAnim((!UI_MiniGameResult.isJP) ? 4 : 1);
            UI_MiniGameResult.OtosuMenuObj.button_spr[0].transform.position = UI_MiniGameResult.calcoffset(new Vector3(346f, 522f, 15.7f));
            UI_MiniGameResult.OtosuMenuObj.button_spr[0].Hide(true);
            UI_MiniGameResult.OtosuMenuObj.button_spr[1] = PackedSprite.Instantiate(packedSprite2);
            UI_MiniGameResult.OtosuMenuObj.button_spr[1].CalcCamera = CalcCamera.GetCamera;
            UI_MiniGameResult.OtosuMenuObj.button_spr[1].PlayAnim(0);
            UI_MiniGameResult.OtosuMenuObj.button_spr[1].transform.position = UI_MiniGameResult.calcoffset(new Vector3(126f, 506f, 15.8f));
            UI_MiniGameResult.OtosuMenuObj.button_spr[1].Hide(true);
            UI_MiniGameResult.OtosuMenuObj.button_spr[2] = PackedSprite.Instantiate(packedSprite2);
            UI_MiniGameResult.OtosuMenuObj.button_spr[2].CalcCamera = CalcCamera.GetCamera;
            UI_MiniGameResult.OtosuMenuObj.button_spr[2].PlayAnim((!UI_MiniGameResult.isJP) ? 3 : 2);
            UI_MiniGameResult.OtosuMenuObj.button_spr[2].transform.position = UI_MiniGameResult.calcoffset(new Vector3(206f, 42f, 15.85f));
            UI_MiniGameResult.OtosuMenuObj.button_spr[2].Hide(true);
            packedSprite2 = null;
            Resources.UnloadUnusedAssets();
            // wkFX32b is the countdown that prc_NRM_Main1 animates from. At 60 units per second,
            // 155 lasts about 2.6 seconds. wkFX32a is read as a vertical offset only in
            // prc_NRM_MainTitle_i's branch that builds the buttons itself.
            UI_MiniGameResult.OtosuMenuObj.wkFX32a = -512f;
            UI_MiniGameResult.OtosuMenuObj.wkFX32b = 155f;
            imgr.NextStep();
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Animates the title characters from the wkFX32b countdown and advances when the countdown
        /// reaches 0. A tap at any point switches to the Title2 step set instead.
        /// </summary>
        public static RETPRC prc_NRM_Main1(PrcMgr imgr) {
            Rect rect = new Rect(1f, 1f, 960f, 640f);
            if (UI_MiniGameResult.mUITouch.isClickRect(rect) && !UI_MiniGameResult.mUITouch.isActiveRect(rect)) {
                imgr.SetProcsetCls(cls_OtosuMenu_Title2, null);
                UI_MiniGameResult.mUITouch.ResetState();
                return RETPRC.PRC_CONTINUE;
            }
            // The decrement at the end of the step can push the counter below 0. Clamping here
            // keeps the sine arguments below from going past a quarter turn, so the characters
            // stop exactly at their end offsets.
            if (UI_MiniGameResult.OtosuMenuObj.wkFX32b < 0f) {
                UI_MiniGameResult.OtosuMenuObj.wkFX32b = 0f;
            }
            for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.TitleCharaAn.Length; i++) {
                // Characters from index 2 on move vertically while the counter b falls from 155 to
                // 65. The angle, 90 − (b − 65) degrees converted to radians by pi/2 over 90, runs
                // from 0 to 90 degrees. At b = 155 the offset is 0; at b = 110 it is sin 45° ≈
                // 0.71 of tcharadisty; near 65 it is almost all of it. Below 65 these characters
                // are left where they are.
                if (i >= 2) {
                    if (UI_MiniGameResult.OtosuMenuObj.wkFX32b > 65f) {
                        float y = (float)UI_MiniGameResult.OtosuMenuObj.tcharasposy[i] + (float)UI_MiniGameResult.OtosuMenuObj.tcharadisty[i] * Mathf.Sin((90f - (UI_MiniGameResult.OtosuMenuObj.wkFX32b - 65f)) * 1.57079637f / 90f);
                        UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)UI_MiniGameResult.OtosuMenuObj.tcharasposx[i], y, 16f - UI_MiniGameResult.OtosuMenuObj.tcharaposz[i]));
                    }
                } else if (UI_MiniGameResult.OtosuMenuObj.wkFX32b < 25f) {
                    // Characters 0 and 1 move horizontally once the counter drops below 25, by
                    // tcharadistx times the sine of (25 − b)/25 of a quarter turn. At b = 12.5
                    // they have covered about 0.71 of the distance, and at b = 0 the whole
                    // distance. Between 65 and 25 nothing moves, which gives a pause of about 0.67
                    // seconds.
                    float x = (float)UI_MiniGameResult.OtosuMenuObj.tcharasposx[i] + (float)UI_MiniGameResult.OtosuMenuObj.tcharadistx[i] * Mathf.Sin((25f - UI_MiniGameResult.OtosuMenuObj.wkFX32b) * 1.57079637f / 25f);
                    UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i].transform.position = UI_MiniGameResult.calcoffset(new Vector3(x, (float)UI_MiniGameResult.OtosuMenuObj.tcharasposy[i], 16f - UI_MiniGameResult.OtosuMenuObj.tcharaposz[i]));
                }
            }
            // The step advances on the call that sees 0 after the clamp. The decrement below still
            // runs on that call.
            if (UI_MiniGameResult.OtosuMenuObj.wkFX32b <= 0f) {
                imgr.NextStep();
            }
            // Scaling by Time.deltaTime makes the animation last the same time at any frame rate.
            UI_MiniGameResult.OtosuMenuObj.wkFX32b -= 60f * Time.deltaTime;
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Seeds wkU16a, wkFX32a and wkFX32b for later steps. prc_NRM_Main2 itself reads none of
        /// them.
        /// </summary>
        public static RETPRC prc_NRM_Main2_i(PrcMgr imgr) {
            UI_MiniGameResult.OtosuMenuObj.wkU16a = 5;
            UI_MiniGameResult.OtosuMenuObj.wkFX32a = 256f;
            UI_MiniGameResult.OtosuMenuObj.wkFX32b = 2f;
            imgr.NextStep();
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Sets an opaque white screen overlay and advances on its first call in both branches. The
        /// tap branch also clears the touch state so that tap is not seen again by the next step.
        /// </summary>
        public static RETPRC prc_NRM_Main2(PrcMgr imgr) {
            Rect rect = new Rect(1f, 1f, 960f, 640f);
            Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 1f));
            if (UI_MiniGameResult.mUITouch.isClickRect(rect) && !UI_MiniGameResult.mUITouch.isActiveRect(rect)) {
                UI_MiniGameResult.mUITouch.ResetState();
                imgr.NextStep();
                return RETPRC.PRC_CONTINUE;
            }
            imgr.NextStep();
            return RETPRC.PRC_CONTINUE;
        }

        public static RETPRC prc_CHG_Title2(PrcMgr imgr) {
            imgr.SetProcsetCls(cls_OtosuMenu_Title2, null);
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Puts the title into its finished state whether or not the intro animation ran. Each
        /// character is snapped to its start position plus its full distance, which is where
        /// prc_NRM_Main1 ends them: characters 0 and 1 are offset on x, the rest on y.
        /// </summary>
        public static RETPRC prc_NRM_MainTitle_i(PrcMgr imgr) {
            for (int i = 0; i < UI_MiniGameResult.OtosuMenuObj.TitleCharaAn.Length; i++) {
                if (i < 2) {
                    float x = (float)UI_MiniGameResult.OtosuMenuObj.tcharasposx[i] + (float)UI_MiniGameResult.OtosuMenuObj.tcharadistx[i];
                    UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i].transform.position = UI_MiniGameResult.calcoffset(new Vector3(x, (float)UI_MiniGameResult.OtosuMenuObj.tcharasposy[i], 16f - UI_MiniGameResult.OtosuMenuObj.tcharaposz[i]));
                } else {
                    float y = (float)UI_MiniGameResult.OtosuMenuObj.tcharasposy[i] + (float)UI_MiniGameResult.OtosuMenuObj.tcharadisty[i];
                    UI_MiniGameResult.OtosuMenuObj.buttonbase_spr[i].transform.position = UI_MiniGameResult.calcoffset(new Vector3((float)UI_MiniGameResult.OtosuMenuObj.tcharasposx[i], y, 16f - UI_MiniGameResult.OtosuMenuObj.tcharaposz[i]));
                }
            }
            Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 1f));
            UI_MiniGameResult.OtosuMenuObj.g_bSkipTitle = true;
            // Starts the blink timer for prc_NRM_MainTitle. On the calls that see 220 down to 210,
            // it does not blink.
            UI_MiniGameResult.OtosuMenuObj.wkU16a = 220;
            // When the buttons were never built, for example when this step set is entered without
            // prc_NRM_Main1_i, they are created here and shown. Otherwise the existing buttons are
            // only unhidden.
            if (UI_MiniGameResult.OtosuMenuObj.button_spr == null) {
                PackedSprite packedSprite = PackedSprite.LoadFromResource("prefabs/UI/UI_Mbs/MbsTitle");
                UI_MiniGameResult.OtosuMenuObj.button_spr = new PackedSprite[3];
                UI_MiniGameResult.OtosuMenuObj.button_spr[0] = PackedSprite.Instantiate(packedSprite);
                UI_MiniGameResult.OtosuMenuObj.button_spr[0].CalcCamera = CalcCamera.GetCamera;
                UI_MiniGameResult.OtosuMenuObj.button_spr[0].PlayAnim((!UI_MiniGameResult.isJP) ? 4 : 1);
                UI_MiniGameResult.OtosuMenuObj.button_spr[0].transform.position = UI_MiniGameResult.calcoffset(new Vector3(346f, 522f + UI_MiniGameResult.OtosuMenuObj.wkFX32a, 15.7f));
                UI_MiniGameResult.OtosuMenuObj.button_spr[0].Hide(false);
                UI_MiniGameResult.OtosuMenuObj.button_spr[1] = PackedSprite.Instantiate(packedSprite);
                UI_MiniGameResult.OtosuMenuObj.button_spr[1].CalcCamera = CalcCamera.GetCamera;
                UI_MiniGameResult.OtosuMenuObj.button_spr[1].PlayAnim(0);
                UI_MiniGameResult.OtosuMenuObj.button_spr[1].transform.position = UI_MiniGameResult.calcoffset(new Vector3(126f, 506f + UI_MiniGameResult.OtosuMenuObj.wkFX32a, 15.8f));
                UI_MiniGameResult.OtosuMenuObj.button_spr[1].Hide(false);
                UI_MiniGameResult.OtosuMenuObj.button_spr[2] = PackedSprite.Instantiate(packedSprite);
                UI_MiniGameResult.OtosuMenuObj.button_spr[2].CalcCamera = CalcCamera.GetCamera;
                UI_MiniGameResult.OtosuMenuObj.button_spr[2].PlayAnim((!UI_MiniGameResult.isJP) ? 3 : 2);
                UI_MiniGameResult.OtosuMenuObj.button_spr[2].transform.position = UI_MiniGameResult.calcoffset(new Vector3(206f, 42f, 15.85f));
                UI_MiniGameResult.OtosuMenuObj.button_spr[2].Hide(false);
                packedSprite = null;
                Resources.UnloadUnusedAssets();
            } else {
                UI_MiniGameResult.OtosuMenuObj.button_spr[0].Hide(false);
                UI_MiniGameResult.OtosuMenuObj.button_spr[1].Hide(false);
                UI_MiniGameResult.OtosuMenuObj.button_spr[2].Hide(false);
            }
            // These fixed positions overwrite the wkFX32a offset that the creation branch applied.
            // Buttons 0 and 1 therefore always end at their base positions.
            UI_MiniGameResult.OtosuMenuObj.button_spr[0].transform.position = UI_MiniGameResult.calcoffset(new Vector3(346f, 522f, 15.7f));
            UI_MiniGameResult.OtosuMenuObj.button_spr[1].transform.position = UI_MiniGameResult.calcoffset(new Vector3(126f, 506f, 15.8f));
            SoundManager.PlayStream(SoundManager.eStreamLabel.STRM_MC_01);
            imgr.NextStep();
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Blinks button 0 and waits for a tap. A tap plays the execute sound, clears the touch
        /// state and advances.
        /// </summary>
        public static RETPRC prc_NRM_MainTitle(PrcMgr imgr) {
            Rect rect = new Rect(1f, 1f, 960f, 640f);
            if (UI_MiniGameResult.OtosuMenuObj.wkU16a < 210) {
                // Within each 30-count cycle, button 0 is hidden when the remainder is 21 to 29
                // and shown when it is 0 to 20. Counting down from 209, this gives 9 hidden calls
                // followed by 21 shown.
                if (UI_MiniGameResult.OtosuMenuObj.wkU16a % 30 > 20) {
                    UI_MiniGameResult.OtosuMenuObj.button_spr[0].Hide(true);
                } else {
                    UI_MiniGameResult.OtosuMenuObj.button_spr[0].Hide(false);
                }
            }
            // The timer is decremented before the tap check, so it moves on every call, including
            // the call that advances.
            UI_MiniGameResult.OtosuMenuObj.wkU16a -= 1;
            if (UI_MiniGameResult.mUITouch.isClickRect(rect) && !UI_MiniGameResult.mUITouch.isActiveRect(rect)) {
                SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
                UI_MiniGameResult.mUITouch.ResetState();
                imgr.NextStep();
                return RETPRC.PRC_CONTINUE;
            }
            // On reaching 0 the timer restarts at PARENT_LIFE_TIME, and the blink resumes once the
            // value is below 210 again.
            if (UI_MiniGameResult.OtosuMenuObj.wkU16a == 0) {
                UI_MiniGameResult.OtosuMenuObj.wkU16a = PARENT_LIFE_TIME;
            }
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Switches to the stage-selection step set. It clears wkU16d so the gate button must be
        /// tapped again before the role buttons respond.
        /// </summary>
        public static RETPRC prc_CHG_SelRole(PrcMgr imgr) {
            imgr.SetProcsetCls(cls_OtosuMenu_Simple_SelStage, null);
            UI_MiniGameResult.OtosuMenuObj.wkU16d = 0;
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Shows the role menu and starts its BGM. wkU16a is set to 65535 to mean that nothing is
        /// chosen; prc_CHG_Sel has no case for that value, so it does nothing until a button stores
        /// a choice.
        /// </summary>
        public static RETPRC prc_NRM_Sel_i(PrcMgr imgr) {
            UI_MiniGameResult.OtosuMenuObj.SetMenuScreen(UI_MiniGameResult.OtosuMenuObj.MENUSCRKIND.SelRole);
            SoundManager.PlayBGM(SoundManager.eBGMLabel.B11);
            UI_MiniGameResult.OtosuMenuObj.wkU16a = 65535;
            // If the gate was already passed, buttons 4 and 5 and message 1 are hidden here, as
            // prc_NRM_Sel does on the gate tap, so the screen matches role-button mode.
            if (UI_MiniGameResult.OtosuMenuObj.wkU16d != 0) {
                UI_MiniGameResult.OtosuMenuObj.button_spr[4].gameObject.active = false;
                UI_MiniGameResult.OtosuMenuObj.button_spr[5].gameObject.active = false;
                UI_MiniGameResult.OtosuMenuObj.mestext[1].gameObject.active = false;
            }
            imgr.NextStep();
            return RETPRC.PRC_CONTINUE;
        }

        public static RETPRC prc_NRM_Sel(PrcMgr imgr) {
            // With wkU16d at 0, only button 5's 260 by 92 rect is live. Releasing it plays the
            // sound, sets wkU16d to 1, hides buttons 4 and 5 and message 1, and stays in this
            // step, so the role buttons take over on the next call.
            if (UI_MiniGameResult.OtosuMenuObj.wkU16d == 0) {
                Rect rect = UI_MiniGameResult.calctouchoffset(new Rect((float)UI_MiniGameResult.OtosuMenuObj.SelRoleBtnX[5], (float)UI_MiniGameResult.OtosuMenuObj.SelRoleBtnY[5], 260f, 92f));
                if (UI_MiniGameResult.mUITouch.isClickRect(rect)) {
                    if (!UI_MiniGameResult.mUITouch.isActiveRect(rect)) {
                        SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
                        UI_MiniGameResult.OtosuMenuObj.wkU16d = 1;
                        UI_MiniGameResult.OtosuMenuObj.button_spr[4].gameObject.active = false;
                        UI_MiniGameResult.OtosuMenuObj.button_spr[5].gameObject.active = false;
                        UI_MiniGameResult.OtosuMenuObj.mestext[1].gameObject.active = false;
                        UI_MiniGameResult.mUITouch.ResetState();
                        return RETPRC.PRC_CONTINUE;
                    }
                    // While the button is held inside the rect and not yet released, it shows the
                    // pressed animation. That is SelRoleBtnPO, or SelRoleBtnPOE when isJP is
                    // false.
                    UI_MiniGameResult.OtosuMenuObj.button_spr[5].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.SelRoleBtnPOE[5] : UI_MiniGameResult.OtosuMenuObj.SelRoleBtnPO[5]);
                } else {
                    UI_MiniGameResult.OtosuMenuObj.button_spr[5].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.SelRoleBtnPE[5] : UI_MiniGameResult.OtosuMenuObj.SelRoleBtnP[5]);
                }
            } else {
                // In role mode, button 0 uses a 94 by 62 rect and the others use 612 by 104, each
                // placed through calctouchoffset at SelRoleBtnX/Y[i]. Buttons 4 and 5, which are
                // hidden in this mode, are skipped.
                for (int i = 0; i < 6; i++) {
                    Rect rect2 = UI_MiniGameResult.calctouchoffset(new Rect((float)UI_MiniGameResult.OtosuMenuObj.SelRoleBtnX[i], (float)UI_MiniGameResult.OtosuMenuObj.SelRoleBtnY[i], (float)((i != 0) ? 612 : 94), (float)((i != 0) ? 104 : 62)));
                    if (i != 4 && i != 5) {
                        if (UI_MiniGameResult.mUITouch.isClickRect(rect2)) {
                            if (!UI_MiniGameResult.mUITouch.isActiveRect(rect2)) {
                                // The released index, read as SELROLEBTNKIND, stores a code in
                                // wkU16a for prc_CHG_Sel: 10 for Close, 1 for Parent, 2 for Child
                                // and 3 for Practice. An index that matches none of these leaves
                                // wkU16a unchanged, but the step still advances.
                                switch ((UI_MiniGameResult.OtosuMenuObj.SELROLEBTNKIND)i) {
                                case UI_MiniGameResult.OtosuMenuObj.SELROLEBTNKIND.Close:
                                    UI_MiniGameResult.OtosuMenuObj.wkU16a = 10;
                                    SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cancel);
                                    break;
                                case UI_MiniGameResult.OtosuMenuObj.SELROLEBTNKIND.Parent:
                                    UI_MiniGameResult.OtosuMenuObj.wkU16a = 1;
                                    SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
                                    break;
                                case UI_MiniGameResult.OtosuMenuObj.SELROLEBTNKIND.Child:
                                    UI_MiniGameResult.OtosuMenuObj.wkU16a = 2;
                                    SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
                                    break;
                                case UI_MiniGameResult.OtosuMenuObj.SELROLEBTNKIND.Practice:
                                    UI_MiniGameResult.OtosuMenuObj.wkU16a = 3;
                                    SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
                                    break;
                                default:
                                    break;
                                }
                                // The released button goes back to its normal animation. The loop
                                // then returns at once, so only one button acts per call.
                                UI_MiniGameResult.OtosuMenuObj.button_spr[i].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.SelRoleBtnPE[i] : UI_MiniGameResult.OtosuMenuObj.SelRoleBtnP[i]);
                                UI_MiniGameResult.mUITouch.ResetState();
                                imgr.NextStep();
                                return RETPRC.PRC_CONTINUE;
                            }
                            UI_MiniGameResult.OtosuMenuObj.button_spr[i].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.SelRoleBtnPOE[i] : UI_MiniGameResult.OtosuMenuObj.SelRoleBtnPO[i]);
                        } else {
                            UI_MiniGameResult.OtosuMenuObj.button_spr[i].PlayAnim((!UI_MiniGameResult.isJP) ? UI_MiniGameResult.OtosuMenuObj.SelRoleBtnPE[i] : UI_MiniGameResult.OtosuMenuObj.SelRoleBtnP[i]);
                        }
                    }
                }
            }
            return RETPRC.PRC_CONTINUE;
        }

        /// <summary>
        /// Acts on the code left in wkU16a and runs again on every call until it moves on. Close
        /// goes 10 → 11 → 0: case 10 starts a 0.2-second white fade, case 11 waits for isFadeing to
        /// clear, and case 0 requests the main menu.
        /// </summary>
        public static RETPRC prc_CHG_Sel(PrcMgr imgr) {
            switch (UI_MiniGameResult.OtosuMenuObj.wkU16a) {
            case 0:
                UI_MiniGameResult.OtosuMenuObj.req_next = OTOSUMENU_REQ_.MAINMENU;
                UI_MiniGameResult.mUITouch.ResetState();
                return RETPRC.PRC_CONTINUE;
            case 1:
                // Cases 1 and 2 clear wkU16b and timeoutpickercount before advancing, so the
                // following step starts those counts from zero.
                CommRaw.GameKitControl.CommOpenRoom();
                UI_MiniGameResult.OtosuMenuObj.wkU16b = 0;
                UI_MiniGameResult.OtosuMenuObj.timeoutpickercount = 0f;
                imgr.NextStep();
                break;
            case 2:
                CommRaw.GameKitControl.CommSearchParent();
                UI_MiniGameResult.OtosuMenuObj.wkU16b = 0;
                UI_MiniGameResult.OtosuMenuObj.timeoutpickercount = 0f;
                imgr.NextStep();
                break;
            case 3:
                MiscParam.GetMiscParam.OtosuGame_IsPracticeMode = true;
                // Random.Range with int arguments excludes the maximum, so the round number is 0
                // to 43.
                MiscParam.GetMiscParam.OtosuGame_Single_RoundNum = (ushort)UnityEngine.Random.Range(0, 44);
                MiscParam.GetMiscParam.TusinMenu_Num_Player = 3;
                UI_MiniGameResult.OtosuMenuObj.req_next = OTOSUMENU_REQ_.BAYBADGE1P;
                break;
            case 10:
                // isFadeing is set before the fade starts, so case 11 keeps waiting until the flag
                // is cleared again. FadeoutDelegate is passed as the fade's end callback.
                UI_MiniGameResult.OtosuMenuObj.isFadeing = true;
                Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), 0.2f, new CameraFade.FadeEndDelegate(FadeoutDelegate));
                UI_MiniGameResult.OtosuMenuObj.wkU16a = 11;
                break;
            case 11:
                if (!UI_MiniGameResult.OtosuMenuObj.isFadeing) {
                    UI_MiniGameResult.OtosuMenuObj.wkU16a = 0;
                }
                break;
            default:
                break;
            }
            return RETPRC.PRC_CONTINUE;
        }
    }
}
