/*
 * Runs a battle field with two linked screens, an Upper surface and an Under underground, and
 * switches between them with fades and camera pans. DoStart builds one hidden background sprite
 * per field and a rock sprite for the Upper screen. It registers the named states and starts in
 * Under, playing an intro sequence only for the BOS_05_00 enemy set. Update drives the StateFuncs
 * machine once start-up is done and the battle isn't paused, and fade-end callbacks move it
 * between states. Each switch toggles FieldID, then UpdateFieldParam reloads the field parameters,
 * shows the matching background and rock, and refreshes the camera bounds.
 */
using System;
using UnityEngine;
using System.IO;

//============================================================
/// <summary>
/// 地面のフィールド<br />
/// 2016/04/05
/// </summary>

public class BattleFieldCobra : BattleField
{
    #region ■ 定数

    /// <summary>
    /// Seconds the player and all enemies must be ready before the intro flips from Under to Upper.
    /// </summary>
    protected const float cStartDirectFadeTime = 1.0f; // 空
    protected const float cFadeTime            = 0.5f;
    /// <summary>
    /// Length of the camera follow pans started by the intro and by FadeOutDelegate; ScrollStart
    /// uses its own 3 seconds.
    /// </summary>
    protected const float cCameraPanTime       = 2.0f;
    protected const float cFadeAimYUpper       = -320.0f;
    protected const float cFadeAimYUnder       = 6.0f;

    #endregion // 定数

    #region ■ Enum

    /// <summary>
    /// Values index the background arrays, and Max is the field count rather than a field.
    /// </summary>
    public enum eCobraFieldID
    {
        Upper = 0,
        Under,
        Max,
    }

    #endregion // Enum

    #region ■ プロパティ

    /// <summary>
    /// ステート管理
    /// </summary>
    protected StateFuncs State
    {
        get;
        set;
    }

    /// <summary>
    /// フィールドID
    /// </summary>
    public eCobraFieldID FieldID
    {
        get;
        set;
    }

    /// <summary>
    /// 開始演出のタイマー
    /// </summary>
    protected float FieldTimer
    {
        // Shared by the two intro states: it counts ready time in StartDirectWait and is reset
        // when StartDirectUpper begins.
        get;
        set;
    }

    /// <summary>
    /// BG用マテリアル
    /// </summary>
    protected Material[] BGMaterialList
    {
        // Indexed by eCobraFieldID; filled in DoStart and cleared in RemoveField.
        get;
        set;
    }

    /// <summary>
    /// BG用テクスチャ
    /// </summary>
    protected Texture[] BGTextureList
    {
        get;
        set;
    }

    /// <summary>
    /// 表示用テクスチャ
    /// </summary>
    protected Sprite[] BGSpriteList
    {
        get;
        set;
    }

    /// <summary>
    /// バトルマネージャ
    /// </summary>
    protected BattleManager BattleManagerObject
    {
        get;
        set;
    }

    /// <summary>
    /// バトルプレイヤー
    /// </summary>
    protected BattlePlayer BattlePlayerObject
    {
        get;
        set;
    }

    /// <summary>
    /// カメラフェード
    /// </summary>
    protected CameraFade CameraFadeObject
    {
        get;
        set;
    }

    /// <summary>
    /// アニメスプライト（直接登場人数分のあたりをつける用）
    /// </summary>
    protected AnimSprite RGBodySprite
    {
        // Rock shown over the Upper screen; it is created once in DoStart, kept for the whole
        // battle and deleted in RemoveField.
        get;
        set;
    }

    #endregion // プロパティ

    //============================================================
    #region ■ 関数

    //------------------------------------------------------------
    #region ● ゲーム動作
    //------------------------------------------------------------

    //------------------------------------------------------------
    /// <summary>
    /// 初期化<br />
    /// 2016/04/05
    /// </summary>
    //------------------------------------------------------------
    protected override void DoStart()
    {
        //----------------------------------------
        // リソース読み込み
        //----------------------------------------
        {
            // All three arrays are indexed by eCobraFieldID, so Max gives their length of 2.
            this.BGMaterialList = new Material[(int)eCobraFieldID.Max];
            this.BGTextureList  = new Texture[(int)eCobraFieldID.Max];
            this.BGSpriteList   = new Sprite[(int)eCobraFieldID.Max];

            // マテリアル
            Material defaultMaterial = Resources.Load("Materials/BG/BGMaterial", typeof(Material)) as Material;
            for(int id=0;id<(int)eCobraFieldID.Max;++id)
            {
                // Each field gets its own copy of the shared material, so setting mainTexture on
                // one leaves the other field's background unchanged.
                this.BGMaterialList[id] = new Material(defaultMaterial);
            }

            // テクスチャ
            for(int id=0;id<(int)eCobraFieldID.Max;++id)
            {
                var paramData = BattleFieldParam.GetBattleFieldCobraParam((eCobraFieldID)id);
                // The texture name comes from the field's parameter data, and the loaded texture's
                // pixel size drives the sprite setup below.
                this.BGTextureList[id] = Resources.Load("Textures/BG/" + paramData.Name, typeof(Texture)) as Texture;
                this.BGMaterialList[id].mainTexture = this.BGTextureList[id];

                // Converts the texture's pixel width to world units, then scales by ScreenSize.x /
                // texture width so the sprite spans the field's screen size; e.g. a 1024-pixel
                // texture with ScreenSize.x 2048 gets twice the texture's world width.
                float worldWidth  = CalcCamera.PixelSizeToWorldSize(this.BGTextureList[id].width) *  paramData.ScreenSize.x / this.BGTextureList[id].width;
                float worldHeight = CalcCamera.PixelSizeToWorldSize(this.BGTextureList[id].height) * paramData.ScreenSize.y / this.BGTextureList[id].height;

                // Placed at the field's screen center at depth 99, with the bottom-center anchor
                // set just below.
                this.BGSpriteList[id] = Sprite.Create("BGSprite"+id, CalcCamera.ScreenToGlobal(paramData.ScreenCenter, 99.0f));
                this.BGSpriteList[id].Setup(
                    worldWidth,
                    worldHeight,
                    Vector2.zero,
                    new Vector2(this.BGTextureList[id].width, this.BGTextureList[id].height),
                    this.BGMaterialList[id]);
                this.BGSpriteList[id].anchor     = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
                this.BGSpriteList[id].CalcCamera = CalcCamera.GetCamera;
                // Both backgrounds start hidden; UpdateFieldParam later shows only the one
                // matching FieldID.
                this.BGSpriteList[id].Hide(true);
            }
        }

        //----------------------------------------
        // 直接登場の当たり判定岩を用意しておく
        //----------------------------------------
        {
            PackedSprite packedSprite = PackedSprite.LoadFromResource("Prefabs/Boss/Boss05r_a");
            this.RGBodySprite =  new AnimSprite(PackedSprite.Instantiate(packedSprite, Vector3.zero, Quaternion.identity));

            this.RGBodySprite.Sprite.Anchor     = SpriteRoot.ANCHOR_METHOD.BOTTOM_CENTER;
            this.RGBodySprite.SetShow(false);
            this.RGBodySprite.Sprite.CalcCamera = CalcCamera.GetCamera;

            // 表示位置は上側の画面を基準に
            Rect upperRect = this.GetCobraScreenRect(eCobraFieldID.Upper);
            // Centred horizontally on the Upper screen rect and 48 pixels past its yMax edge;
            // GetCobraScreenRect reads the parameter data directly, so this works before FieldID
            // is set.
            Vector2 rgPosition = new Vector2(upperRect.xMin + upperRect.width / 2.0f, upperRect.yMax + 48.0f);
            // Depth 98.99999 sits just off the backgrounds' 99, so the rock and the Upper
            // background don't share a depth.
            this.RGBodySprite.Position = CalcCamera.ScreenToGlobal(rgPosition, 98.99999f);
        }

        //----------------------------------------
        // 初期化
        //----------------------------------------
        {
            // Each entry is a name, a per-frame function and an init function, either of which may
            // be null; the SetState calls in this class select states by these same strings, so
            // they must match.
            this.State = new StateFuncs();
            this.State.Add(new StateFuncs.StateFuncBase(
                      "StartDirectWait",
                      new StateFuncs.dStateFunc(Func_StartDirectWait),
                      null));
            this.State.Add(new StateFuncs.StateFuncBase(
                      "StartDirectUpper",
                      new StateFuncs.dStateFunc(Func_StartDirectUpper),
                      new StateFuncs.dStateFunc(Func_StartDirectUpperInit)));
            this.State.Add(new StateFuncs.StateFuncBase(
                      "Main",
                      new StateFuncs.dStateFunc(Func_Main),
                      null));

            // Fade has no per-frame function: its init starts the fade, and the fade-end callbacks
            // advance the state from there.
            this.State.Add(new StateFuncs.StateFuncBase(
                      "Fade",
                      null,
                      new StateFuncs.dStateFunc(Func_FadeOutInit)));
            // PanWait polls the camera each frame until the follow pan set up by FadeOutDelegate
            // finishes.
            this.State.Add(new StateFuncs.StateFuncBase(
                      "PanWait",
                      new StateFuncs.dStateFunc(Func_PanWait),
                      null));
        }

        //----------------------------------------
        // キャッシュ
        //----------------------------------------
        {
            // Cached before UpdateFieldParam runs, because it calls
            // BattleCameraObject.UpdateFieldRectFix.
            this.BattleManagerObject = BattleManager.GetBattleManager;
            this.BattlePlayerObject  = BattlePlayer.GetBattlePlayer;
            this.BattleCameraObject  = BattleCamera.GetBattleCamera;
            this.CameraFadeObject    = Global.CameraFade;
        }

        this.FieldTimer = 0.0f;

        // The battle starts in Under; the intro below flips to Upper and then back.
        this.FieldID = eCobraFieldID.Under;
        this.UpdateFieldParam(this.FieldID);

        // コブラ狩りの時はカメラワーク
        if (BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_05_00)
        {
            // Intro sequence: wait for readiness, flip to Upper with a pan, then fade back to
            // Under.
            this.State.SetState("StartDirectWait");
        }
        else
        {
            this.State.SetState("Main");
        }

        // Update does nothing until this is set, so the state machine first runs on the next
        // Update after DoStart.
        IsStartEnd = true;
    }

    /// <summary>
    /// フィールドの削除処理（背景の削除を除く）<br />
    /// インゲーム生成されるオブジェクトはこの中で削除する<br />
    /// 2016/04/13
    /// </summary>
    protected override void RemoveField()
    {
        // BGマテリアルの破棄
        for(int id=0;id<(int)eCobraFieldID.Max;++id)
        {
            // Relies on DoStart having filled all three arrays; each per-field material copy has
            // its texture reference cleared before it is dropped.
            GameObject.Destroy(this.BGSpriteList[id].gameObject);
            this.BGSpriteList[id] = null;
            this.BGTextureList[id] = null;
            this.BGMaterialList[id].mainTexture = null;
            this.BGMaterialList[id] = null;
        }
        this.BGSpriteList  = null;
        this.BGTextureList = null;
        this.BGMaterialList = null;

        // 当たり判定岩の破棄
        if(this.RGBodySprite != null)
        {
            this.RGBodySprite.DeleteSprite();
            this.RGBodySprite = null;
        }

        // 自身の破棄
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// プレイヤーをスクロール可能な状態にする<br />
    /// 2016/04/17
    /// </summary>
    public override void ScrollStart()
    {
        // Uses the current field's parameters, so the follow start depends on which field is
        // active when this is called.
        Vector2 fieldScreenCenter = this.FieldParamData.ScreenCenter;
        Vector2 fieldScreenSize   = this.FieldParamData.ScreenSize;
        Vector2 cameraWidthHeight = this.BattleCameraObject.GetCameraWidthHeight();

        // UnderWorldのデフォルト地点（画面左下になった状態）
        Vector2 screenFollowFixPoint = new Vector2(480.0f, fieldScreenCenter.y - fieldScreenSize.y + cameraWidthHeight.y);
        // The camera follows from the field's lowest view (y = center.y - size.y + camera height)
        // up to (480, 480) over 3 seconds, and the player is placed at that same end point.
        this.BattleCameraObject.SetFollowMode(screenFollowFixPoint, new Vector2(480.0f, 480.0f), 3.0f);
        this.BattlePlayerObject.ScreenPosition = new Vector2(480.0f, 480.0f);
        this.BattlePlayerObject.ZOffset        = 0.0f;
    }
    #endregion // ゲーム動作

    //------------------------------------------------------------
    #region ● 開始時イベント
    //------------------------------------------------------------

    //------------------------------------------------------------
    private void Func_StartDirectWait()
    {
        // プレイヤーの準備ができているか
        if (!BattlePlayerObject.IsStartup) { return ; }

        // 敵の準備ができているか
        foreach (BattleObject enemy in BattleManagerObject.EnemyList)
        {
            // Any enemy not yet started up makes this frame return early.
            if (!enemy.IsStartup) { return; }
        }

        // The timer advances only on frames where the player and all enemies are ready.
        this.FieldTimer += Time.deltaTime;

        float fieldChangeMaxTime = cStartDirectFadeTime; // 空

        // After cStartDirectFadeTime (1 second) of readiness, flips Under to Upper, switches the
        // monster world to RG, hides the player and starts the Upper intro.
        if (this.FieldTimer >= fieldChangeMaxTime)
        {
            // FieldIDを入れ替える
            this.FieldID = this.ChangeFieldID();

            // パラメータを入れ替える
            this.UpdateFieldParam(this.FieldID);

            // 世界を地上に
            BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.RG);

            // 見えなくする
            BattlePlayerObject.EnableObject(false, false);

            // Entering StartDirectUpper runs Func_StartDirectUpperInit first.
            this.State.SetState("StartDirectUpper");
        }
    }

    //------------------------------------------------------------
    /// <summary>
    /// アッパーに切り替わったタイミングで（フェードインしながら）
    /// </summary>
    //------------------------------------------------------------
    private void Func_StartDirectUpperInit()
    {
        Vector2 fieldScreenCenter = this.FieldParamData.ScreenCenter;
        Vector2 fieldScreenSize   = this.FieldParamData.ScreenSize;
        Vector2 cameraWidthHeight = this.BattleCameraObject.GetCameraWidthHeight();
        // Y at which the camera sees the field's lower edge; e.g. center.y 0, size.y 1000 and
        // camera height 640 give -360.
        float screenMaxY = fieldScreenCenter.y - fieldScreenSize.y + cameraWidthHeight.y;

        // カメラをパン（フォロー）させる
        Vector2 screenFollowStart = new Vector2(fieldScreenCenter.x, screenMaxY);
        Vector2 screenFollowEnd   = new Vector2(fieldScreenCenter.x, 320.0f);
        // Pans from that low view up to y 320 over cCameraPanTime (2 seconds).
        this.BattleCameraObject.SetFollowMode(screenFollowStart, screenFollowEnd, cCameraPanTime);

        // フェード
        if (BattleParam.GetBattleParam.ID == BattleParam.eBattleID.B7_SPB_03)
        {
            // 「これまでの事は忘れろと？」は黒から
            this.CameraFadeObject.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 1.0f));
            // Fades from a full-cover overlay to transparent over 1 second: black for battle
            // B7_SPB_03, white otherwise.
            this.CameraFadeObject.StartFade(new Color(0.0f, 0.0f, 0.0f, 0.0f), 1.0f, null);
        }
        else
        {
            // 通常の場合白から
            this.CameraFadeObject.SetScreenOverlayColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
            this.CameraFadeObject.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), 1.0f, null);
        }

        // Reset so that Func_StartDirectUpper counts its 1.5 seconds from this point.
        this.FieldTimer = 0.0f;
    }

    //------------------------------------------------------------
    /// <summary>
    /// 空からの登場
    /// </summary>
    //------------------------------------------------------------
    private void Func_StartDirectUpper()
    {
        this.FieldTimer += Time.deltaTime;

        // After 1.5 seconds on Upper, fades to black; FadeOutDirectDelegate finishes the intro
        // once the screen is covered.
        if (this.FieldTimer >= 1.5f)
        {
            this.CameraFadeObject.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 0.0f));
            this.CameraFadeObject.StartFade(new Color(0.0f, 0.0f, 0.0f, 1.0f), 1.0f, FadeOutDirectDelegate);

            // A null state stops per-frame work while the fade runs, so this branch starts the
            // fade only once.
            this.State.SetState(null);
        }
    }

    //------------------------------------------------------------
    private void FadeOutDirectDelegate()
    {
        // Each fade-end callback in this class removes itself from the CameraFade before acting.
        this.CameraFadeObject.RemoveFadeEndFunction(FadeOutDirectDelegate);

        // FieldIDを入れ替える
        this.FieldID = this.ChangeFieldID();

        // パラメータを入れ替える
        this.UpdateFieldParam(this.FieldID);

        // 世界を地下に
        BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.UG);

        // 見えるようにする
        BattlePlayerObject.EnableObject(true, true);

        // 準備終了処理
        this.BattleManagerObject.BattleReadyTask.StartWaitFrame = 0; // いきなり開始
        // A StartWaitFrame of 0 makes the ready sequence start at once, now that the intro has
        // ended back in Under with the player visible.
        this.BattleManagerObject.BattleReadyTask.GetReadyEntry();

        // Main's per-frame function is empty, so the field idles here until SetChangeWorld starts
        // a switch.
        this.State.SetState("Main");
    }

    #endregion // 開始時イベント

    //------------------------------------------------------------
    #region ● 各状態の動作

    //------------------------------------------------------------
    private void Func_Main()
    {
    }

    //------------------------------------------------------------
    /// <summary>
    /// 登場終了カメラ移動終了待ち
    /// </summary>
    //------------------------------------------------------------
    private void Func_PanWait()
    {
        // Waits for the pan set up in FadeOutDelegate; IsPreparation, set by SetChangeWorld, is
        // cleared only once that pan ends.
        if (BattleCameraObject.IsFollowEnd)
        {
            this.BattleManagerObject.IsPreparation = false;

            this.BattleCameraObject.ResetFollowMode();
            this.BattleCameraObject.UpdateFieldRectFix();

            // 行き先地下ならはじめてのデモだと思われるため
            if (this.FieldID == eCobraFieldID.Under)
            {
                // Arriving in Under calls SetPartnerBaegeOnly(false), while arriving in Upper
                // binds the player instead.
                BattleManagerObject.SetPartnerBaegeOnly(false);
            }
            // 行き先が上側の時は吊るされているのでバインドさせる
            else if (FieldID == eCobraFieldID.Upper)
            {
                this.BattlePlayerObject.Boss05BindDirect(false);
            }

            this.State.SetState("Main");
        }
    }

    #endregion // 各状態の動作

    //------------------------------------------------------------
    #region ● 切り替え
    //------------------------------------------------------------

    //------------------------------------------------------------
    private void Func_FadeOutInit()
    {
        // Starts from a transparent black overlay and darkens to opaque over 1 second, so
        // FadeOutDelegate swaps the field while the screen is black.
        this.CameraFadeObject.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 0.0f));
        this.CameraFadeObject.StartFade(new Color(0.0f, 0.0f, 0.0f, 1.0f), 1.0f, FadeOutDelegate);
    }

    //------------------------------------------------------------
    private void FadeOutDelegate()
    {
        this.CameraFadeObject.RemoveFadeEndFunction(FadeOutDelegate);

        // FieldIDを入れ替える
        this.FieldID = this.ChangeFieldID();

        // パラメータを入れ替える
        this.UpdateFieldParam(this.FieldID);

        // 永久紮弾を破棄する
        this.BattleManagerObject.PsychicsTaskManager.DeleteAllTask();

        // 世界の入れ替え
        if (this.FieldID == eCobraFieldID.Under)
        {
            // The monster world follows the new FieldID: Under maps to UG and Upper to RG, and
            // BattleUtility.ChangeWorld is then called as well.
            BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.UG);
        }
        else
        {
            BattleMonster.ChangeWorld(BattleMonster.WORLD_ID.RG);
        }

        BattleUtility.ChangeWorld();

        // フェード設定直し
        this.CameraFadeObject.StartFade(new Color(0.0f, 0.0f, 0.0f, 0.0f), 1.0f, FadeInDelegate);

        // カメラを追随させる対象とゴール設定（ゴールは場所を選ぶ）
        // もし位置をずらすなら、プレイヤーをスクロール開始、などと合わせて実施する必要がある
        Vector2 screenFollowStart = Vector2.zero;
        Vector2 screenFollowEnd   = Vector2.zero;
        // The fade back to transparent (with FadeInDelegate on its end) and the camera pan set
        // below run at the same time.
        Rect    screenRect = this.GetScreenRect();

        // 地下行き
        if (this.FieldID == eCobraFieldID.Under)
        {
            // 画面左下になるまでで（今回はそこまで行っていないが）カメラ追従完了するようにする。
            screenFollowStart = new Vector2(480.0f, 6);
            // Under: a fixed pan at x 480 from y 6 up to y 320.
            screenFollowEnd   = new Vector2(480.0f, 320.0f);
        }
        // 上行き
        else
        {

            // 「上空のどこか」にカメラを移動させる。
            float posX = 0;
            // 敵セットによってカメラのX位置を決める
            Vector2 fieldScreenCenter = this.FieldParamData.ScreenCenter;
            Vector2 fieldScreenSize   = this.FieldParamData.ScreenSize;
            Vector2 cameraWidthHeight = this.BattleCameraObject.GetCameraWidthHeight();
            // Upper: the pan starts from the field's lowest view, as in the intro, and ends at y
            // 320.
            float screenMaxY = fieldScreenCenter.y - fieldScreenSize.y + cameraWidthHeight.y;
            if (BattleParam.GetBattleParam.CurrentEnemySetID == mm.EMonsterSet.BOS_05_00)
            {
                // BOS_05_00 puts the camera a quarter of the screen rect's width in from the left,
                // and other sets a quarter in from the right; e.g. xMin 0 and width 960 give 240,
                // while xMax 960 gives 720.
                posX = screenRect.xMin + screenRect.width / 2 / 2;
                screenFollowStart = new Vector2(posX, screenMaxY);
            }
            else
            {
                posX = screenRect.xMax - screenRect.width / 2 / 2;
                screenFollowStart = new Vector2(posX, screenMaxY);
            }

            // 少し上に移動しながら終了。
            screenFollowEnd = new Vector2(posX, 320.0f);
        }

        // PanWait ends when this follow finishes.
        this.BattleCameraObject.SetFollowMode(screenFollowStart, screenFollowEnd, cCameraPanTime);

        // 地下に移動するときは地下用の振る舞いにする
        if (this.FieldID == eCobraFieldID.Under)
        {
            // Only the move to Under changes the player's behaviour here; the Upper case is
            // handled in Func_PanWait by Boss05BindDirect.
            this.BattlePlayerObject.Boss05ToUnder();
        }
    }

    //------------------------------------------------------------
    private void FadeInDelegate()
    {
        this.CameraFadeObject.RemoveFadeEndFunction(FadeInDelegate);

        // Entered after the fade-in ends, when the camera pan may still be running.
        this.State.SetState("PanWait");
    }
    #endregion // 切り替え

    //------------------------------------------------------------
    #region ● サブ関数
    //------------------------------------------------------------

    //------------------------------------------------------------
    /// <summary>
    /// フィールドIDを切り替える<br />
    /// 2016/04/06
    /// </summary>
    //------------------------------------------------------------
    protected eCobraFieldID ChangeFieldID()
    {
        eCobraFieldID newID = eCobraFieldID.Max;

        // Toggles between the two fields: any value other than Under, Max included, yields Under,
        // and Max is never returned.
        if (this.FieldID == eCobraFieldID.Under)
        {
            newID = eCobraFieldID.Upper;
        }
        else
        {
            newID = eCobraFieldID.Under;
        }

        return newID;
    }

    //------------------------------------------------------------
    protected void UpdateFieldParam(eCobraFieldID inFieldID)
    {
        // Parameters come from the argument, while the visibility checks below use this.FieldID,
        // so callers assign FieldID first; every call in this class passes FieldID.
        this.FieldParamData = BattleFieldParam.GetBattleFieldCobraParam(inFieldID);

        // 次元補正
        SoundManager.SetDistance3DSE(100.0f + -BattleCamera.GetBattleCamera.camera.transform.localPosition.z,
                                     CalcCamera.PixelSizeToWorldSize(this.FieldParamData.ClipField.ClipWidth));

        // BG書き換え
        for(int id=0;id<(int)eCobraFieldID.Max;++id)
        {
            // Shows only the background at the current FieldID index and hides the other.
            if (id != (int)this.FieldID)
            {
                this.BGSpriteList[id].Hide(true);
            }
            else
            {
                this.BGSpriteList[id].Hide(false);
            }
        }

        // 当たり判定岩の表示切り替え
        if (this.RGBodySprite != null)
        {
            // The rock is visible and animated only while the field is Upper.
            if (FieldID == eCobraFieldID.Upper)
            {
                this.RGBodySprite.SetShow(true);
                this.RGBodySprite.PlayAnimation(4, true);
            }
            else
            {
                this.RGBodySprite.SetShow(false);
            }
        }

        // FieldがEventで切り替わるので、カメラの移動範囲もEventで変えるようにした
        this.BattleCameraObject.UpdateFieldRectFix();
    }

    //------------------------------------------------------------
    /// <summary>
    /// 毎フレーム処理<br />
    /// 2015/03/28
    /// </summary>
    //------------------------------------------------------------
    public override void Update()
    {
        // できてなければ何もしない
        if (!this.IsStartEnd) { return; }

        // ポーズ中は何もしない
        if (this.BattleManagerObject.IsPause) { return; }

        // A pause or unfinished start-up skips both the base update and the state update.
        base.Update();

        //----------------------------------------
        // 各状態
        //----------------------------------------
        State.Update();
    }

    #endregion // サブ関数

    //------------------------------------------------------------
    #region ● 演出系関数
    //------------------------------------------------------------

    //------------------------------------------------------------
    /// <summary>
    /// 地上と地下の入れ替え<br />
    /// 2016/04/06
    /// inIsUnder : 地下に入る時はtrue
    /// </summary>
    //------------------------------------------------------------
    public void SetChangeWorld(bool inIsUnder)
    {
        // IsPreparation stays true through the fade and the pan until Func_PanWait clears it.
        this.BattleManagerObject.IsPreparation = true;
        this.State.SetState("Fade");
    }

    #endregion // 演出系関数

    //------------------------------------------------------------
    #region ● 取得系関数
    //------------------------------------------------------------

    //------------------------------------------------------------
    /// <summary>
    /// 指定Cobraフィールドの画面座標を返す<br />
    /// 2016/04/07
    /// </summary>
    //------------------------------------------------------------
    public Rect GetCobraScreenRect(eCobraFieldID inFieldID)
    {
        BattleFieldParam paramData = BattleFieldParam.GetBattleFieldCobraParam(inFieldID);
        // Reads the parameter data for the given field rather than the current one, so it works
        // for either screen at any time.
        return paramData.ScreenRect;
    }

    #endregion // 取得系関数

    #endregion // 関数
    //============================================================
}
