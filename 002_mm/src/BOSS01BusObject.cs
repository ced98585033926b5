/*
 * Drives a throwable obstacle object in the first boss fight: EntryBoss01BusObject makes a
 * GameObject, adds this component, and sets its screen position and parent boss. DoStart then sets
 * its physical parameters, registers four named states, builds two looping sprites through the
 * parent boss, and enters Idle. Each Update runs in a fixed order: a special-move check, a
 * hit-stop check, mapping a pending request to a state, the one-shot fall switch, the state
 * function, physics, position, then sprite placement. The Remove state hides everything and clears
 * IsBusLive, which stops drawing, and RemoveObject releases the sprites and destroys the
 * GameObject.
 */
using UnityEngine;
using mm;
using Object = UnityEngine.Object;

public class BOSS01BusObject : BattleObject
{
    //-------------------------
    // <public>

    public BOSS01BusObject()
    {

    }

    //-------------------------
    // <protected>

    public override void DoStart()
    {
        Vector2 ptmp;

        // 座標設定.
        ptmp = ScreenPosition;
        ScreenPosition = ptmp;
        // DrawPosition starts equal to ScreenPosition, so the sprites have a valid spot before the
        // first UpdatePosition.
        DrawPosition = ptmp;

        // パラメータ設定.
        SetupObjectParam();

        // execの更新が無いと見えないのでここで生成.
        // ステート登録.
        this.State.Add(new StateFuncs.StateFuncBase("Idle", this.Func_Idle, null));
        // Vanish and Remove pass their Init methods as the third argument, where their flag and
        // visibility setup lives; Idle and Throw pass null and have empty per-frame bodies.
        this.State.Add(new StateFuncs.StateFuncBase("Vanish", this.Func_Vanish, this.Func_VanishInit));
        this.State.Add(new StateFuncs.StateFuncBase("Remove", this.Func_Remove, this.Func_RemoveInit));
        this.State.Add(new StateFuncs.StateFuncBase("Throw", this.Func_Throw, null));

        // アニメーション.
        string a_prefab = "Prefabs/Enemy/ENM011b";
        // Both sprites come from the same prefab through the parent boss and are scaled 1.75 on x
        // and y, so their positions and sizes match.
        this.Boss01Object.BtlAnm_Entry(ref this.ObsSprite, a_prefab);
        this.ObsSprite.PlayAnimation((int)eBusAnim.Boss01_UBG_OBJ0, true);
        this.ObsSprite.transform.localScale = new Vector3(1.75f, 1.75f, 1f);
        this.ObsSprite.SetShow(true);

        this.Boss01Object.BtlAnm_Entry(ref this.IdleShadowSprite, a_prefab);
        this.IdleShadowSprite.PlayAnimation((int)eBusAnim.Boss01_UBG_Shadow, true);
        this.IdleShadowSprite.transform.localScale = new Vector3(1.75f, 1.75f, 1f);
        // The idle shadow is tinted black at 70% alpha.
        this.IdleShadowSprite.Color = new Color(0, 0, 0, 0.7f);
        this.IdleShadowSprite.SetShow(true);


        // 影.
        this.Shadow = new ObjectShadow(ObjectShadow.eShadowSize.MIDDLE);
        // The physics-driven shadow stays hidden until CheckFallAnimSet swaps it in for the idle
        // shadow.
        this.Shadow.SetShow(false);

        // 更新系を一回呼んで座標を実際に反映させる.
        this.UpdatePosition();
        // UpdateDraw needs the transform that UpdatePosition has just set, so this order must
        // stay.
        this.UpdateDraw();

        // 初期ステート設定.
        this.State.SetState("Idle");
    }

    private void Func_Idle()
    {
    }

    private void Func_VanishInit()
    {
        this.SetFlag(eFlag.IGNORE);
    }

    /// <summary>
    /// While State.Timer is under 1/3 the sprite flips visibility on each call, which gives a fast
    /// blink. From 1/3 on it shows only when State.Count is a multiple of 3 (shown at 3 or 6,
    /// hidden at 4 or 5), and once Timer passes 1/3 SetDead is called on each call.
    /// </summary>
    private void Func_Vanish()
    {
        // 消去演出.
        if (State.Timer < 1f / 3f)
        {
            // 連続.
            this.ObsSprite.SetShow(!this.ObsSprite.IsShow());
        }
        else
        {
            if (State.Count % 3 == 0)
            {
                this.ObsSprite.SetShow(true);
            }
            else
            {
                this.ObsSprite.SetShow(false);
            }
        }

        // 終了で死亡セット.
        if (State.Timer > 1f / 3f)
        {
            this.SetDead();
        }
    }
    private void Func_RemoveInit()
    {
        // Once REMOVE and IGNORE are set and IsBusLive is false, UpdateDraw stops touching the
        // sprites, so a later special move cannot turn them back on.
        this.SetFlag(eFlag.REMOVE | eFlag.IGNORE);
        this.ObsSprite.SetShow(false);
        this.ObsSprite.SetActive(false);
        
        this.IdleShadowSprite.SetShow(false);
        this.IdleShadowSprite.SetActive(false);

        this.Shadow.SetShow(false);

        this.IsBusLive = false;
    }
    private void Func_Remove()
    {
    }
    private void Func_Throw()
    {
    }


    /// <summary>
    /// 落下アニメのセットを行うかチェック.
    /// </summary>
    private void CheckFallAnimSet()
    {
        // This is a one-shot switch guarded by IsFallAnim. It fires only while the object is
        // caught and the parent boss's _seqBoss01 equals 2, then lowers Thick from 300 to 180 and
        // trades the idle shadow for the physics shadow.
        if (this.IsFallAnim)
            return;

        // チェックはBOSS側で投げっぱにしていて、２のアニメ表示時に１回チェック.
        if (this.IsFlag(eFlag.CATCH) && Boss01Object._seqBoss01 == 2)
        {
            // 初回設定.
            this.Thick = 180f;
            this.Height = 300f;

            this.ObsSprite.PlayAnimation((int)eBusAnim.Boss01_UBG_OBJ2, true);
            this.IdleShadowSprite.SetShow(false);
            this.IdleShadowSprite.SetActive(false);
            this.Shadow.SetShow(true);

            this.IsFallAnim = true;
        }
    }

    public void Update()
    {
        // During a special both sprites are hidden and deactivated and nothing else runs this
        // frame. IsSpecial stays set, so the first UpdateDraw after the special rebuilds the view.
        if (this.BattleManagerObject.IsSpecial())
        {
            IsSpecial = true;
            this.ObsSprite.SetShow(false);
            this.ObsSprite.SetActive(false);

            this.IdleShadowSprite.SetShow(false);
            this.IdleShadowSprite.SetActive(false);
            
            return;
        }

        if (this.IsHitStop)
        {
            return;
        }

        // DAMAGE leads to Vanish, DEAD to Remove and THROW to Throw; any other request leaves the
        // current state running.
        BattleObject.eRequestType req = this.GetRequest();
        switch (req)
        {
            case BattleObject.eRequestType.DAMAGE:
                State.SetState("Vanish");
                break;
            case BattleObject.eRequestType.DEAD:
                State.SetState("Remove");
                break;
            case BattleObject.eRequestType.THROW:
                State.SetState("Throw");
                break;
        }

        // The fall switch runs before the state function, so a state sees the updated Thick and
        // Height on the same frame.
        this.CheckFallAnimSet();

        State.Update();

        this.UpdatePhysics();

        this.UpdatePosition();

        this.UpdateDraw();
    }

    public override void RemoveObject()
    {
        // Sprites taken with BtlAnm_Entry are handed back through the same parent boss before the
        // GameObject is destroyed.
        this.Boss01Object.BtlAnm_Leave(ref this.ObsSprite);
        this.Boss01Object.BtlAnm_Leave(ref this.IdleShadowSprite);


        this.Shadow.ShadowSprite.DeleteSprite();
        Object.Destroy(this.gameObject);
    }


    private void UpdatePosition()
    {
        // While caught, thrown or dead, the draw priority follows the screen position; otherwise
        // it stays fixed at 97.
        if (IsFlag(eFlag.CATCH) || IsFlag(eFlag.THROW) || IsFlag(eFlag.DEAD))
        {
            // 掴んでいる時は、下にくるほど手前になる優先度計算.
            Priority = CalcDrawPriority(ScreenPosition);
        }
        else
        {
            // 基本的には固定.
            Priority = 97f;
        }

        // The drawn point is lifted by ZOffset on y, so ScreenPosition y 400 with ZOffset 50 draws
        // at y 350; Priority becomes the depth for ScreenToGlobal.
        Vector2 a_ptmp = ScreenPosition;
        a_ptmp.y -= ZOffset;
        DrawPosition = a_ptmp;


        this.transform.position = CalcCamera.ScreenToGlobal(a_ptmp, Priority);
    }


    private void UpdateDraw()
    {
        if( !IsBusLive )
        {
            return;
        }

        // The branch below restores whichever shadow matches the fall stage, because the special
        // hid both sprites.
        if( IsSpecial )
        {
            IsSpecial = false;

            // Coming back from a special move, the view is rebuilt to match the stage: after the
            // fall the obstacle and the physics shadow; before it, the obstacle and the idle
            // shadow only.
            if (IsFallAnim)
            {
                ObsSprite.SetActive(true);
                ObsSprite.SetShow(true);

                IdleShadowSprite.SetShow( false );
                IdleShadowSprite.SetActive( false );
                Shadow.SetShow( true );
            }
            else
            {
                ObsSprite.SetActive(true);
                ObsSprite.SetShow(true);

                IdleShadowSprite.SetActive(true);
                IdleShadowSprite.SetShow(true);
                Shadow.SetShow( false );
            }
        }

        Vector3 v3 = this.transform.position;
        // The obstacle sprite keeps the transform's x and y but takes Priority as its z.
        v3.z = Priority;
        ObsSprite.transform.position = v3;

        // Facing LEFT rotates the sprite 180 degrees about Y to mirror it.
        float a_angY = 0f;
        if (Dir == eBattleObjectDir.LEFT)
            a_angY = 180f;


        Shadow.UpdateShadow(ScreenPosition);

        // UpdateShadow runs even while the physics shadow is hidden, because the idle shadow
        // copies its position moved by SDW_OFS on y (100 becomes 76).
        v3 = Shadow.ShadowSprite.Position;
        v3.y += SDW_OFS;
        IdleShadowSprite.Position = v3;

        ObsSprite.transform.rotation = Quaternion.Euler(0f, a_angY, 0f);

    }


    private void SetupObjectParam()
    {
        // Height and Thick start at 300; CheckFallAnimSet later sets Thick to 180.
        Height = 300f;
        Thick = 300f;

        // 引き寄せ速さ.
        GravityCof = 0.15f;
        
        // 摩擦.
        Fric = 2.6999998f;


        IsFallAnim = false;

        IsBusLive = true;
        IsSpecial = false;
    }


    /// <summary>
    /// ScreenPosition and Boss01Object must be set here, because DoStart reads both.
    /// </summary>
    public static BOSS01BusObject EntryBoss01BusObject(elledex.BOSS01 inParentBoss01, Vector2 inSetScreenPosition)
    {
        GameObject a_gobj = new GameObject("Boss01BusObject");
        BOSS01BusObject a_busObj = a_gobj.AddComponent<BOSS01BusObject>();

        a_busObj.ScreenPosition = inSetScreenPosition;
        a_busObj.Boss01Object = inParentBoss01;

        return a_busObj;
    }










    //-------------------------
    // <private>
    private const float SDW_OFS = -24f;

    /// <summary>
    /// These are animation indices inside the ENM011b prefab, passed to PlayAnimation.
    /// </summary>
    private enum eBusAnim
    {
        Boss01_UBG_OBJ0 = 17,
        Boss01_UBG_Shadow = 18,
        Boss01_UBG_OBJ2 = 19,
    }

    /// <summary>
    /// The parent boss provides sprite entry and release and the _seqBoss01 value checked for the
    /// fall.
    /// </summary>
    private elledex.BOSS01 Boss01Object { get; set; }

    private bool IsFallAnim { get; set; }
    /// <summary>
    /// バスオブジェクトが追加されたか.
    /// </summary>
    private bool IsBusLive { get; set; }
    /// <summary>
    /// スペシャル状態中か(表示OFF).
    /// </summary>
    private bool IsSpecial { get; set; }

    private AnimSprite ObsSprite;
    private AnimSprite IdleShadowSprite;

}
