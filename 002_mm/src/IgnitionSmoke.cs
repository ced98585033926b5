/*
 * Runs one pooled smoke puff as its own task. Ignition calls ProcessStart on an idle puff and then
 * adds it to the task manager. The puff stays opaque for half a second and then fades slowly; if
 * the parent psychic reports busy, it switches to a faster fade. It removes itself once its sprite
 * is inactive or fully transparent, and DoFinishTask marks it idle so Ignition can reuse it.
 */
using UnityEngine;

public class IgnitionSmoke : TaskBase
{
    // 値定義
    private const float cStartFrame = (1.0f / 2.0f);
    /// <summary>
    /// Alpha lost per second in Alpha: from 1.0 it reaches 0 after about 1.33 s.
    /// </summary>
    private const float cAlphaAdd = 0.75f;

    public IgnitionSmoke(PsychicsBase inParentPsychics, SpritePrefab.PrefabInfo inPrefabInfo) :
        base("IgnitionSmoke")
    {
        // A new puff is idle, so Ignition's scan can claim it before it has ever run.
        this.IsProcessIdle = true;  // タスク初期化は独特

        this.ParentPsychics = inParentPsychics;
        
        this.SmokeSprite = new AnimSprite(inPrefabInfo.CreateSprite(Vector2.zero));
        this.SmokeSprite.Hide(true);
        this.SmokeSprite.SetActive(false);
        BattleUtility.AddTimeStopSprite(this.SmokeSprite.Sprite);
        

        this.State.Add(new StateFuncs.StateFuncBase("Start",
            new StateFuncs.dStateFunc(this.Func_Start), null));
        this.State.Add(new StateFuncs.StateFuncBase("Alpha",
            new StateFuncs.dStateFunc(this.Func_Alpha), null));
        this.State.Add(new StateFuncs.StateFuncBase("Fadeout",
            new StateFuncs.dStateFunc(this.Func_Fadeout), null));
    }

    //==========================================================================
    #region param
    private AnimSprite SmokeSprite
    {
        get;
        set;
    }

    private PsychicsBase ParentPsychics
    {
        get;
        set;
    }

    public bool IsProcessIdle
    {
        get;
        set;
    }
    #endregion
    public void ReleaseTexture()
    {
        BattleUtility.RemoveTimeStopSprite(this.SmokeSprite.Sprite);
        this.SmokeSprite.DeleteSprite();
        this.SmokeSprite = null;
    }

    //==========================================================================
    #region state
    private void Func_Start()
    {
        // Checked every frame, so the parent turning busy makes the puff fade even before its
        // half-second hold ends.
        if (this.ParentPsychics.GetIsBusyTask() == true)
        {
            this.State.SetState("Fadeout");
        }
        else if (this.State.Timer >= cStartFrame)
        {
            // State.Timer is compared with 0.5 s, so the puff stays at full alpha for that long.
            this.State.SetState("Alpha");
        }
    }

    private void Func_Alpha()
    {
        if (this.ParentPsychics.GetIsBusyTask() == true)
        {
            this.State.SetState("Fadeout");
        }
        else
        {
            float a = ((SpriteRoot)this.SmokeSprite.Sprite).Color.a;
            // No clamp here: once alpha drops to 0 or below, UpdateTask removes the task.
            a -= cAlphaAdd * Time.deltaTime;

            ((SpriteRoot)this.SmokeSprite.Sprite).Color = new Color(1.0f, 1.0f, 1.0f, a);
        }
    }

    private void Func_Fadeout()
    {
        Color col = this.SmokeSprite.Color;
        // Fades at 2 per second, so from full alpha the puff is gone in 0.5 s. The value is
        // clamped at 0, which is UpdateTask's removal condition.
        col.a -= Time.deltaTime * 2.0f;
        if (col.a < 0.0f)
        {
            col.a = 0.0f;
        }

        this.SmokeSprite.Color = col;
    }
    #endregion

    //==========================================================================
    #region Task
    public void ProcessStart(int inAnimID, Vector2 inPosition, float inPriority)
    {
        // Marked busy first, so Ignition's scan skips this puff until DoFinishTask frees it.
        this.IsProcessIdle = false;

        this.SmokeSprite.SetActive(true);
        this.SmokeSprite.SetShow(true);
        this.SmokeSprite.PlayAnimation(inAnimID, true);
        // Resets to opaque white, because a reused puff ends its previous run at alpha 0.
        this.SmokeSprite.Color = Color.white;

        this.SmokeSprite.transform.position =
            CalcCamera.ScreenToGlobal(
                inPosition, inPriority);
        BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_psy_firehold_fire01_02, this.SmokeSprite.Position);

        //----------------------------------------
        this.State.SetState("Start");
    }

    public override void UpdateTask()
    {
        //----------------------------------------
        this.State.Update();

        //----------------------------------------
        if (this.SmokeSprite.IsActive() == false || ((SpriteRoot)this.SmokeSprite.Sprite).Color.a <= 0.0f)
        {
            // Removal leads to DoFinishTask, which makes the puff available again.
            this.RemoveTask();
        }
    }

    public override void DoFinishTask()
    {
        this.IsProcessIdle = true;
        this.SmokeSprite.Hide(true);
        this.SmokeSprite.SetActive(false);
    }
    #endregion
}
