using System;
using UnityEngine;

/// <summary>
/// The badge game's scene ("Bay"): sets up the round (single play from the round number, or the
/// players of a multi game), runs the badges and the scene game every frame, and when the round
/// is over goes to the result screen (UI_MbsRank) with the points the round gave.
/// </summary>
public class BayBg : MonoBehaviour
{
	// The arena: MAP_W x MAP_H panels of 128 pixels, a floor of FLOOR_X0..FLOOR_X1 x
	// FLOOR_Y0..FLOOR_Y1 with holes around it.
	private const int MAP_W = 16;
	private const int MAP_H = 12;
	private const int FLOOR_X0 = 5;
	private const int FLOOR_X1 = 10;
	private const int FLOOR_Y0 = 4;
	private const int FLOOR_Y1 = 7;
	private const float PANEL_SIZE = 128.0f;
	private const int PANEL_HOLE = 0;
	private const int PANEL_FLOOR = 1;
	private const int SCR_HOLE_M0 = 17;

	private static Vector2[] entry_pos = new Vector2[] {
		new Vector2(FLOOR_X0, FLOOR_Y0),
		new Vector2(FLOOR_X1, FLOOR_Y1),
		new Vector2(FLOOR_X1, FLOOR_Y0),
		new Vector2(FLOOR_X0, FLOOR_Y1),
	};

	public static BayBg instance;
	public static PackedSprite uiPrefab;
	public static PackedSprite badgePrefab;
	public static PackedSprite obstaclePrefab;
	public static int stagenumber;

	private static float mBasewidth;
	private static float mBaseheight;
	private static float mBaseScaleW;
	private static float mBaseScaleH;
	private static float mBaseOffsetY;

	private BeBadge_Scene_Game mGame;
	private bool mIsEnd;

	void Awake()
	{
		instance = this;
		uiPrefab = Resources.Load<PackedSprite>("Prefabs/Bay/BayUI");
		badgePrefab = Resources.Load<PackedSprite>("Prefabs/Bay/BayBadge");
		obstaclePrefab = Resources.Load<PackedSprite>("Prefabs/Bay/BayObstacle");
	}

	void Start()
	{
		if (CalcCamera.IsNeedIPadScreenProccess()) {
			float ytouchscale = 1.125f;
			mBasewidth = 1440.0f / ytouchscale;
			mBaseheight = 960.0f;
			mBaseScaleW = mBasewidth / 960.0f;
			mBaseScaleH = mBaseheight / 640.0f / ytouchscale;
			mBaseOffsetY = (960.0f - 960.0f / ytouchscale) / 2.0f;
		}
		else {
			mBasewidth = 1440.0f;
			mBaseheight = 960.0f;
			mBaseScaleW = mBasewidth / 960.0f;
			mBaseScaleH = mBaseheight / 640.0f;
			mBaseOffsetY = 0;
		}

		TSK_Badge.PANEL_W = PANEL_SIZE;
		TSK_Badge.PANEL_H = PANEL_SIZE;

		MiscParam param = MiscParam.GetMiscParam;
		mGame = new BeBadge_Scene_Game();
		mIsEnd = false;
		if (param.IS_TUSIN) {
			stagenumber = param.TusinMenu_SelMap;
			mGame.MakeGameBuf_Multi(false);
		}
		else {
			stagenumber = param.OtosuGame_Single_RoundNum;
			mGame.MakeGameBuf_Single(stagenumber);
			// Slot 0 is the player's own badge: the set badges, as a multi game sends them.
			int[] badge_data = new int[7];
			ushort[] set_badge = new CommRaw.GameKitControl.playerstate(true).badge_id;
			for (int n = 0; n < 6; n++) {
				badge_data[n] = set_badge[n];
			}
			badge_data[6] = TSK_Badge.BADGE_ID_GRAVE;
			BeBadge_SingleData stagedata = new BeBadge_SingleData();
			BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[0].Tsk_OtosuGame_badge_Entry(0, true, stagedata.SingleData[stagenumber, 0], badge_data, true, 0);
		}
		mGame.mScene.SetGameTask();
	}

	void Update()
	{
		if (mIsEnd) {
			return;
		}
		BeBadge_Scene_Game.SceneGameBuf scene = mGame.mScene;
		if (scene.scene_task_run) {
			for (int i = 0; i < BeBadge_Scene_Game.SceneGameBuf.member_num; i++) {
				BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[i].S_FuncMain();
				BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[i].S_FuncDraw();
			}
		}
		scene.GameMain();
		if (!scene.scene_no_change) {
			EndGame(scene);
		}
	}

	// The round is over: free its tasks and show the result screen.
	private void EndGame(BeBadge_Scene_Game.SceneGameBuf scene)
	{
		mIsEnd = true;
		for (int i = 0; i < BeBadge_Scene_Game.SceneGameBuf.member_num; i++) {
			BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[i].S_FuncTerm();
		}
		scene.DelGameTask();

		MiscParam param = MiscParam.GetMiscParam;
		if (param.IS_TUSIN) {
			param.mbsMenuKind = MiscParam.MBSMENU_.RESULTMLT;
		}
		else {
			param.mbsMenuKind = MiscParam.MBSMENU_.RESULT1P;
			// A round started from the story returns to the field with its win or lose event.
			if (!param.OtosuGame_IsPracticeMode) {
				Global.GetFieldParam().EnterMode = (scene.result == TSK_Gameover.GAMEOVER_TYPE.TYPE_WIN) ? FieldParam.FLD_ENTERMODE.MARBLESLASH_WIN : FieldParam.FLD_ENTERMODE.MARBLESLASH_LOSE;
			}
		}
		Utility.ChangeLoadLevel("UI_MbsRank");
	}

	// Design coordinates (960x640, y down) to the scene's centred coordinates.
	public static Vector3 calcoffset(Vector3 inpos)
	{
		return new Vector3(inpos.x * mBaseScaleW - mBasewidth / 2.0f,
			(mBaseheight / 2.0f) - mBaseOffsetY - inpos.y * mBaseScaleH,
			inpos.z);
	}

	public Vector3 calcoffsetbtn(Vector3 inpos)
	{
		return calcoffset(inpos);
	}

	public static bool isDeugMode()
	{
		return false;
	}

	public static int GetMapWidth()
	{
		return MAP_W;
	}

	public static int GetMapHeight()
	{
		return MAP_H;
	}

	public static int GetFloorType(int tx, int ty)
	{
		if (tx >= FLOOR_X0 && tx <= FLOOR_X1 && ty >= FLOOR_Y0 && ty <= FLOOR_Y1) {
			return PANEL_FLOOR;
		}
		return PANEL_HOLE;
	}

	public static int GetFloorScr(int tx, int ty)
	{
		return (GetFloorType(tx, ty) == PANEL_HOLE) ? SCR_HOLE_M0 : 0;
	}

	public static Vector2 GetEntryPos(int idx)
	{
		return entry_pos[idx];
	}

	public static int GetObstacleNum()
	{
		return 0;
	}

	public static int GetObstacleType(int i)
	{
		return 0;
	}

	public static Vector2 GetObstaclePos(int i)
	{
		return Vector2.zero;
	}

	public static float GetObstacleRadius(int i)
	{
		return 0.0f;
	}

	public static int GetWarpNum()
	{
		return 0;
	}

	// No warp panel leads anywhere: (-1, -1).
	public static Vector2 GetWarpTargetPos(Vector2 ipos)
	{
		return new Vector2(-1, -1);
	}
}
