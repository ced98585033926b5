/*
 * Simulates one badge in a top-down arena game. Each frame S_FuncMain reads touch input (or runs
 * the AI table when gsd is false), moves the badge over the BayBg panel map with S_Move, runs the
 * handler for the current BadgeState, and then updates the effect tasks it owns, such as smoke,
 * tracks, point pop-ups and the meteo, hammer and needle tasks. Tsk_OtosuGame_badge_Entry sets
 * everything up: it fills the seven-slot badge list, creates the sprites and tasks, and calls
 * SetEntry; S_EasyTask_Func then indexes S_FuncInit, S_FuncMain, S_FuncDraw and S_FuncTerm as 0 to
 * 3. Badges act on each other through BeBadge_Scene_Game.SceneGameBuf.BadgePlayer, and the
 * collision, overlap and special-attack methods read and write the other badge's private fields
 * directly. Each death moves p_badge_list_pos forward, and once it reaches BADGE_ID_GRAVE the
 * player stays a grave that scores nothing.
 */
using UnityEngine;
using System;

public class TSK_Badge
{
	/// <summary>
	/// Top-level state. S_FuncMain switches on it twice: first to decide whether S_Move runs
	/// (NORMAL, HOLE, SPECIAL_NEEDLE and SPECIAL_HAMMER), then to pick the handler for the frame.
	/// STATE_STOP is the field's default value until SetEntry runs during
	/// Tsk_OtosuGame_badge_Entry, and the collision and query methods treat it as inactive.
	/// </summary>
	private enum BadgeState
	{
		STATE_STOP = 0,
		STATE_NORMAL,
		STATE_WARP,
		STATE_HOLE,
		STATE_DEAD,
		STATE_ENTRY,
		STATE_SPECIAL_NEEDLE,
		STATE_SPECIAL_HAMMER,
		STATE_SPECIAL_METEO,
		STATE_SPECIAL_TURN
	}
	/// <summary>
	/// MODE_SLASH lasts while a drag is in progress in S_MainNormal. Every state change sets
	/// MODE_NULL, so a drag that is interrupted is dropped and never turns into a slash.
	/// </summary>
	private enum BadgePenMode
	{
		MODE_NULL = 0,
		MODE_SLASH
	}
	/// <summary>
	/// Sub_state values during STATE_ENTRY. STATE_SLASH lasts ENTRY_SLASH_TIME frames and STATE_IN
	/// lasts ENTRY_IN_TIME frames, and S_MainEntry counts both down with entry_timer.
	/// </summary>
	private enum EntryState
	{
		STATE_SLASH = 0,
		STATE_IN
	}
	/// <summary>
	/// Meteo stages used as sub_state. S_MainSpecialMeteo moves forward with sub_state += 1, so the
	/// order of these members is the order the stages play in.
	/// </summary>
	private enum MeteoState
	{
		STATE_INIT = 0,
		STATE_JUMP,
		STATE_SIGHT,
		STATE_LOCKON,
		STATE_FALL,
		STATE_LAND,
		STATE_END
	}
	/// <summary>
	/// STATE_IN waits for tsk_warp's entry effect and then teleports the badge. STATE_OUT waits for
	/// the exit effect and then returns to STATE_NORMAL.
	/// </summary>
	private enum WarpState
	{
		STATE_IN = 0,
		STATE_OUT
	}
	
	/// <summary>
	/// Multiplies slash strength in SetSlash, and turns pos_z into a screen-space height in the
	/// draw code and in Tsk_OtosuGame_badge_GetPosZ.
	/// </summary>
	public const int FROMDS_SCALE    = 3;
	/// <summary>
	/// Used only in S_Move's position clamp, as PAD_KEY_L * FROMDS_MAPSCALE = 32 * 4 = 128 pixels
	/// per map cell.
	/// </summary>
	public const int FROMDS_MAPSCALE = 4;
	
	public const float BADGE_BASESCALE = 1.5f;
	
	/// <summary>
	/// Badge radius times cos 45°, about 54 * 0.7071 = 38.18. S_Move uses it to place the badge
	/// diagonally off a wall corner, exactly one radius away from it. An instance field may read
	/// the const declared below because constants are resolved at compile time.
	/// </summary>
	private float BADGE_RADIUS_45      = BADGE_RADIUS * Mathf.Cos(45.0f * Mathf.PI / 180.0f);
	private const float BADGE_RADIUS   = 54;
	/// <summary>
	/// A badge counts as slashed when it is within 108 of the drag line (CheckSlash). The same
	/// value also normalizes the spin distance in S_MainNormal.
	/// </summary>
	private const int SLASH_RADIUS     = 108;//54*2
	/// <summary>
	/// Drags longer than 240 are clamped, so the normalized slash length never goes above 1.0, or
	/// 1.5 for a charged slash.
	/// </summary>
	private const int SLASH_LENGTH_MAX = 240;//120*2
	
	/// <summary>
	/// Frames a badge spends on a hole before SetDead. S_MainHole's shrink formula divides by the
	/// same 30.
	/// </summary>
	private const int HOLE_TIME  = 30;
	private const int DEAD_TIME  = 60;
	
	private const int SLASH_POWER_MAX = 11;

	/// <summary>
	/// Bits of pen_flg. S_Pen keeps PEN_N set while the screen is touched, sets PEN_DT only on the
	/// frame the touch begins, and sets PEN_UT only on the frame it ends.
	/// </summary>
	private const int PEN_N	 = (1 << 0);
	private const int PEN_DT = (1 << 1);
	private const int PEN_UT = (1 << 2);
	/// <summary>
	/// Bits that S_Pad packs into pad_cur. Each on-screen button sets one key bit and one button
	/// bit together, and S_MainNormal tests the pair with a single mask.
	/// </summary>
	private const int PAD_KEY_R = (1 << 4);
	private const int PAD_KEY_L = (1 << 5);
	private const int PAD_KEY_U = (1 << 6);
	private const int PAD_KEY_D = (1 << 7);
	private const int PAD_BTN_A = (1 << 0);
	private const int PAD_BTN_B = (1 << 1);
	private const int PAD_BTN_X = (1 << 10);
	private const int PAD_BTN_Y = (1 << 11);

	/// <summary>
	/// Size of the tsk_track ring. S_Move spawns two tracks every TRACK_TIME frames while speed is
	/// above TRACK_SPEED.
	/// </summary>
	private const int TRACK_MAX  = 12;
	private const int TRACK_TIME = 5;
	private const float TRACK_SPEED = 3.0f;
	
	/// <summary>
	/// Number of point pop-ups. SetPoint uses them in turn through point_idx.
	/// </summary>
	public const int POINT_MAX = 2;

	/// <summary>
	/// Speed cap applied by CheckSpeedCap. It is also the fixed speed that dash panels set.
	/// </summary>
	private const float MAX_SPEED = 24.0f;
	
	/// <summary>
	/// Reach values that the AI actions compare against the distance to the chosen enemy before
	/// they use a special.
	/// </summary>
	private const float NEEDLE_ATTACK_RADIUS = 150;
	private const float METEO_ATTACK_RADIUS  = 300;
	private const float HAMMER_ATTACK_RADIUS = 300;

	/// <summary>
	/// Frames the badge hangs in place after a turn starts, before S_MainSpecialTurn applies
	/// motion.
	/// </summary>
	private const int TURN_WAIT_TIME = 9;
	
	/// <summary>
	/// Point values. SetDead gives BP_DEAD_PIYO or BP_DEAD_NORMAL to the last badge that hit this
	/// one, SetSpecialTurn awards BP_PIYO_TURN when used while stunned, and SetPoint caps the total
	/// at BP_MAX.
	/// </summary>
	private const int BP_SURVIVE 	= 10;
	private const int BP_DEAD_PIYO	= 5;
	private const int BP_DEAD_NORMAL= 2;
	private const int BP_PIYO_METEO = 1;
	private const int BP_PIYO_HAMMER= 1;
	private const int BP_PIYO_NEEDLE= 1;
	private const int BP_PIYO_TURN	= 1;
	private const int BP_MAX 		= 999;
	
	#region for_AI
	
	/// <summary>
	/// Tuning for the AI actions. Distances come from the attack radii: AI_ACT_030 is 150 * 4 = 600
	/// and AI_ACT_034 is 300 * 0.7 = 210. S_FuncMain decrements ai_act_timer before the AI pass, so
	/// a continue time of 1 clears ai_act_continue before the next frame's AI runs, while 60 keeps
	/// an action going for 59 more frames.
	/// </summary>
	private const int AI_ACT_020_SEARCH_NUM   = 4;
	private const float AI_ACT_030_DISTANCE   = NEEDLE_ATTACK_RADIUS * 4;
	private const int AI_ACT_030_CONTINUE_TIME= 1;
	private const float AI_ACT_032_DISTANCE   = NEEDLE_ATTACK_RADIUS * 1.4f;
	private const float AI_ACT_034_SPEED_MAX  = 9.0f;
	private const float AI_ACT_034_DISTANCE   = METEO_ATTACK_RADIUS * 0.7f;
	private const float AI_ACT_036_DISTANCE   = METEO_ATTACK_RADIUS * 0.7f;
	private const float AI_ACT_038_SPEED_MAX  = 9.0f;
	private const float AI_ACT_038_DISTANCE   = HAMMER_ATTACK_RADIUS * 0.7f;
	private const float AI_ACT_040_SPEED_MAX  = 9.0f;
	private const float AI_ACT_050_SPEED_MAX  = 9.0f;
	private const float AI_ACT_070_DISTANCE   = NEEDLE_ATTACK_RADIUS * 4;
	private const int AI_ACT_070_CONTINUE_TIME= 1;
	private const int AI_ACT_080_CONTINUE_TIME= 60;
	private const int AI_ACT_090_CONTINUE_TIME= 1;
	private const int AI_ACT_100_CONTINUE_TIME= 1;
	private const int AI_ACT_110_CONTINUE_TIME= 1;
	private const int AI_ACT_120_CONTINUE_TIME= 1;
	private const int AI_ACT_130_CONTINUE_TIME= 1;
	
	/// <summary>
	/// Indexes into the delegate table in S_MainNormalAI and into BadgeAIData. AI_ACT_MAX also
	/// serves as the "no action in progress" value of ai_act_continue.
	/// </summary>
	private enum BEBADGE_AI
	{
		AI_ACT_010 = 0,
		AI_ACT_020,
		AI_ACT_030,
		AI_ACT_032,
		AI_ACT_034,
		AI_ACT_036,
		AI_ACT_038,
		AI_ACT_040,
		AI_ACT_050,
		AI_ACT_060,
		AI_ACT_070,
		AI_ACT_080,
		AI_ACT_090,
		AI_ACT_100,
		AI_ACT_110,
		AI_ACT_120,
		AI_ACT_130,
		AI_ACT_MAX
	}
	
	/// <summary>
	/// Each AI action returns true when it acted or is still continuing, which stops the priority
	/// loop for that frame.
	/// </summary>
	public delegate bool aiactDelegate();
	
	#endregion
	
	/// <summary>
	/// SMOKE_MAX sizes the smoke ring. A meteor landing uses all eight puffs, 45° apart, while
	/// hammer smoke takes one at a time through smoke_idx.
	/// </summary>
	private const int SMOKE_MAX 	= 8;
	private const int ENTRY_SLASH_TIME = 80;
	private const int ENTRY_IN_TIME	   = 52;
	/// <summary>
	/// BadgeInit sets this at every (re)spawn. While it is above zero, the badge ignores
	/// collisions, overlaps and specials, and its sprite flickers.
	/// </summary>
	private const int INVINCIBLE_TIME = 162;
	/// <summary>
	/// Size of atk_col. The hammer fills both slots and the needle and meteor fill the first.
	/// </summary>
	private const int ATTACK_COLLISION_MAX = 2;
	/// <summary>
	/// BADGE_ID_GRAVE marks an empty slot in p_badge_list. BADGE_ID_MAX is the base that Entry adds
	/// to input ids of 900 and above.
	/// </summary>
	public 	const int BADGE_ID_GRAVE = 304;
	private const int BADGE_ID_MAX = 305;
	/// <summary>
	/// HAMMER_SMOKE_REDUCE also serves as per-frame gravity on speed_z in S_Move and
	/// S_MainSpecialTurn. Starting from SetJump's -2.0, speed_z turns positive after about 27
	/// frames, and the badge lands about 53 frames after take-off.
	/// </summary>
	private const float HAMMER_SMOKE_SPEED  = 3.0f;
	private const float HAMMER_SMOKE_REDUCE = 0.075f;
	private const int HAMMER_SMOKE_TIME		= 6;
	/// <summary>
	/// The meteor rises 10 per frame for METEO_TIME_JUMP frames, so pos_z reaches -200 before the
	/// sight stage. After the fall, METEO_TIME_LAND frames pass before the state ends.
	/// </summary>
	private const int METEO_TIME_JUMP		= 20;
	private const int METEO_TIME_LOCKON		= 10;
	private const int METEO_TIME_LAND		= 40;
	private const float METEO_SMOKE_SPEED   = 6.0f;
	private const float METEO_SMOKE_REDUCE  = 0.15f;
	private const int METEO_SMOKE_TIME		= 20;
	/// <summary>
	/// A drag held at least SLASH_TAME_TIME frames becomes a charged slash. Charging sets
	/// tame_timer to TAME_TIME, which skips friction in S_Move, doubles this badge's push in
	/// collisions, and picks the charged move sound.
	/// </summary>
	private const int SLASH_TAME_TIME		= 30;
	private const int TAME_TIME				= 16;
	
	/// <summary>
	/// When a slash is uncharged, its spin is at most SPIN_MAX * SPIN_SCALE = 0.2876 radians per
	/// frame, and S_FuncMain removes SPIN_SPEED_REDUCE each frame, so full spin stops after 100
	/// frames. SPIN_PARAM_SCALE turns the badge's SPIN parameter times rot_speed into a per-frame
	/// turn of the velocity.
	/// </summary>
	private const float SPIN_MAX			= 0.0958738f;
	private const float SPIN_SCALE			= 3.0f;
	private const float SPIN_PARAM_SCALE	= 9.58738e-05f;
	private const float SPIN_SPEED_REDUCE	= 0.0028762142f;
	/// <summary>
	/// Passed as ifind to Tsk_OtosuGame_badge_IsSearch. A badge on a stealth panel is found only
	/// when Random.Range(0,65536) &lt; 1092, a chance of about 1.7% per check.
	/// </summary>
	private const int SEARCH_MAX			= 1092;
	/// <summary>
	/// S_SetCollision multiplies the collision force by GETPOINT_PIYO when the badge being pushed
	/// is stunned, so a stunned badge is knocked three times as hard.
	/// </summary>
	private const float GETPOINT_PIYO		= 3.0f;
	private const float GETPOINT_NORMAL		= 1.0f;
	/// <summary>
	/// Base knock-back speed for a special hit, scaled by the victim's weight-class absorb value in
	/// Tsk_OtosuGame_badge_Special.
	/// </summary>
	private const float ATTACK_SPEED		= 6.0f;
	/// <summary>
	/// Tsk_OtosuGame_badge_IsSlash reports a slash only after the drag is at least 16 long.
	/// </summary>
	private const float TAME_MIN_LENGTH		= 16.0f;

	/// <summary>
	/// This badge's index in SceneGameBuf.BadgePlayer. It also selects the touch channel in
	/// CommRaw.GameKitControl.gettouch and is passed to every owned task.
	/// </summary>
	public int idx;
	/// <summary>
	/// When true, S_FuncMain reads pad and pen input and runs S_MainNormal, and meteor aiming
	/// follows the touch. When false, S_MainNormalAI drives the badge and meteor aiming homes on
	/// the nearest enemy.
	/// </summary>
	public bool gsd;
	/// <summary>
	/// Passed along to every GetPanelType call.
	/// </summary>
	private int p_stage_data;
	/// <summary>
	/// pad_cur holds the buttons held this frame, and pad_trg only those newly pressed since the
	/// previous frame.
	/// </summary>
	private int pad_cur;
	private int pad_trg;
	private int pen_flg;
	
	/// <summary>
	/// Screen size. Its halves clamp pos in S_Move and turn pen_ofs into a screen centre in
	/// Tsk_OtosuGame_badge_GetOfs.
	/// </summary>
	public	const int HW_LCD_WIDTH  = 960;
	public	const int HW_LCD_HEIGHT = 640;
	/// <summary>
	/// S_FuncMain resets this to true every frame. Standing on a stealth panel, being dead, or the
	/// hole fall clear it for that frame.
	/// </summary>
	private bool is_draw;

	private BadgePenMode		pen_mode;
	
	private BadgeState 			state;
	/// <summary>
	/// sub_state is shared by the entry, warp and meteo stages, and sub_timer by the hole, dead,
	/// turn and meteo states. Every state change that uses them sets them again.
	/// </summary>
	private int					sub_state;
	private int					sub_timer;
	/// <summary>
	/// Sprite scale factor. S_FuncMain resets it to 1 each frame and S_MainHole shrinks it.
	/// </summary>
	private Vector2				afn=new Vector2();
	
	/// <summary>
	/// Map cell the badge was last in. S_Move applies warp, jump and dash panels only when the cell
	/// index changes.
	/// </summary>
	private int					panel_x_old;
	private int					panel_y_old;
	
	/// <summary>
	/// draw_ofs is the camera offset set from outside. It is subtracted when placing sprites and
	/// passed for sound panning. pen_ofs is added to touch coordinates to turn them into map
	/// coordinates.
	/// </summary>
	private Vector2				draw_ofs=new Vector2();
	private Vector2				pen_ofs=new Vector2();
	
	/// <summary>
	/// Map position in pixels. pos_z is height, where negative values are in the air, because
	/// S_Move snaps any positive pos_z back to 0.
	/// </summary>
	private Vector2				pos=new Vector2();
	private float				pos_z;
	/// <summary>
	/// Velocity in pixels per frame. dir_speed keeps the unit direction of the last nonzero
	/// velocity, which the turn and hammer angle use.
	/// </summary>
	public  Vector2				speed=new Vector2();
	private float				speed_z;
	private Vector2				dir_speed=new Vector2();
	
	/// <summary>
	/// Sprite rotation in radians. rot_speed is added each frame and decays toward zero.
	/// </summary>
	private float				rot;
	private float				rot_speed;
	
	/// <summary>
	/// Stun frames. Tsk_OtosuGame_badge_Special sets them from the PIYO_TIME parameter. While they
	/// last, input and AI are blocked, and hits on this badge count triple and score more.
	/// </summary>
	private int					piyo_timer;
	
	/// <summary>
	/// Screen coordinates of the current drag. They are turned into map coordinates by adding
	/// pen_ofs only when the slash is released.
	/// </summary>
	private Vector2				slash_start=new Vector2();
	private Vector2				slash_end=new Vector2();
	
	/// <summary>
	/// Entry cell coordinates from BayBg.GetEntryPos, not pixels.
	/// </summary>
	private Vector2				entry_pos=new Vector2();
	private int					entry_timer;
	
	private int					invincible_timer;

	/// <summary>
	/// Seven badge slots. Entry copies slots 0 to 5 from the caller and forces slot 6 to
	/// BADGE_ID_GRAVE, so the list always ends in a grave where p_badge_list_pos stops.
	/// </summary>
	public int[]				p_badge_list=new int[7];
	/// <summary>
	/// Index of the current badge in p_badge_list. Only S_MainDead moves it forward, and it stops
	/// once it reaches a grave.
	/// </summary>
	private int					p_badge_list_pos;
	
	/// <summary>
	/// Row key passed to BadgeAIData.GetAIData.
	/// </summary>
	private int					p_ai_data;
	
	/// <summary>
	/// Specials left for the current badge. BadgeInit refills them from badgeparam at each life,
	/// and each SetSpecial* call uses one.
	/// </summary>
	private int					needle_num;
	private int					meteo_num;
	private int					hammer_num;
	private int					turn_num;
	
	/// <summary>
	/// Attack circles filled by Tsk_OtosuGame_badge_IsSpecial and read by
	/// Tsk_OtosuGame_badge_Special. The second call relies on the first having run in the same
	/// frame.
	/// </summary>
	private int					atk_col_num;
	private _Collision[]		atk_col=new _Collision[ATTACK_COLLISION_MAX];

	/// <summary>
	/// track_idx and point_idx move round their rings. trans is set after any teleport (entry or
	/// warp) and is read and cleared by Tsk_OtosuGame_badge_GetTrans.
	/// </summary>
	private int					track_idx;
	private int					track_timer;
	private int					point_idx;
	private bool				trans;
	
	/// <summary>
	/// True for the badge that owns the HUD buttons, the entry banner and the slash task. Only that
	/// badge creates, updates and destroys them.
	/// </summary>
	public 	bool				is_my;
	/// <summary>
	/// Battle points. SetPoint caps them at BP_MAX, and S_MainDead resets them to 0 when the player
	/// runs out of badges.
	/// </summary>
	private int					point;
	/// <summary>
	/// Index of the badge that last hit this one, or -1 for none. SetDead credits it with points.
	/// </summary>
	private int					p_last_hit_badge=-1;
	
	/// <summary>
	/// ai_act_continue names the AI action being continued, or AI_ACT_MAX for none. ai_act_timer
	/// counts down to clear it. The target fields remember whom or where the action aims at.
	/// </summary>
	private int					ai_act_continue;
	private int					ai_act_timer;
	private int					p_ai_act_target_badge;
	private Vector2				ai_act_target_pos=new Vector2();
	
	/// <summary>
	/// Next slot in the smoke ring for hammer smoke.
	/// </summary>
	private int					smoke_idx;
	/// <summary>
	/// Frames the current drag has been held, capped at SLASH_TAME_TIME. tame_timer counts down the
	/// charged period after release.
	/// </summary>
	private int					slash_tame_timer;
	private int					tame_timer;
	/// <summary>
	/// btn_blink_counter drives the blinking overlay button during a special. num_update asks
	/// S_AnmProc to redraw the stock digits once.
	/// </summary>
	private int					btn_blink_counter;
	private bool				num_update;
	/// <summary>
	/// Map size in cells, read from BayBg at entry. S_Move uses it to clamp pos.
	/// </summary>
	private int					map_height;
	private int					map_width;
	/// <summary>
	/// Animation played by anm_wbspr, the overlay shown while tame_timer is running.
	/// </summary>
	public const int			ANM_STEALTH_ = 45;
	/// <summary>
	/// Tasks owned by this badge. S_FuncInit, S_FuncMain, S_FuncDraw and S_FuncTerm forward to each
	/// of them, and Entry fills the smoke, track and point arrays.
	/// </summary>
	public TSK_Entry				tsk_entry	   = new TSK_Entry();
	public TSK_Piyo				tsk_piyo	   = new TSK_Piyo();
	public TSK_Smoke[]		tsk_smoke		   = new TSK_Smoke[SMOKE_MAX];
	public TSK_Track[]		tsk_track	       = new TSK_Track[TRACK_MAX];
	public TSK_Meteo				tsk_meteo	   = new TSK_Meteo();
	public TSK_Needle			tsk_needle	   = new TSK_Needle();
	public TSK_Hammer			tsk_hammer	   = new TSK_Hammer();
	public TSK_Slash				tsk_slash	   = new TSK_Slash();
	public TSK_Marker				tsk_marker	   = new TSK_Marker();
	public TSK_Dead				tsk_dead	   = new TSK_Dead();
	public TSK_Shadow				tsk_shadow	   = new TSK_Shadow();
	public TSK_Hand				tsk_hand	   = new TSK_Hand();
	public TSK_Point[]			tsk_point	   = new TSK_Point[POINT_MAX];
	public TSK_Badgecount			tsk_badgecount = new TSK_Badgecount();
	public TSK_Warp				tsk_warp	   = new TSK_Warp();
	
	/// <summary>
	/// Created in Entry only if the first slot is a real badge. Grave slots draw grave_sprite
	/// instead.
	/// </summary>
	public PackedSprite				badgesprite;
	/// <summary>
	/// Indices 0 to 3 are the meteo, hammer, needle and turn buttons, and 4 to 7 are the overlays
	/// drawn above them. numsprite holds a tens and a ones digit for each counter in the same
	/// order.
	/// </summary>
	public PackedSprite[]			buttonsprite   = new PackedSprite[8];
	public PackedSprite[]			numsprite	   = new PackedSprite[8];	
	/// <summary>
	/// The three touch areas that S_Pad tests, each 128 by 128 in screen coordinates.
	/// </summary>
	private const int				_BUTTON_W		= 128;
	private const int				_BUTTON_H		= 128;
	private const int				_FALL_POS_X		= -4;
	private const int				_FALL_POS_Y		= 188;
	private const int				_HUMMER_POS_X	= 28;
	private const int				_HUMMER_POS_Y	= 308;
	private const int				_STING_POS_X	= -4;
	private const int				_STING_POS_Y	= 428;
	private const int				_HAND_POS_X		= 8;
	private const int				_HAND_POS_Y		= 520;
	public PackedSprite				anm_stealthspr;
	public PackedSprite				anm_wbspr;
	private PackedSprite			grave_sprite;
	
	/// <summary>
	/// Local touch input, used only when MiscParam.GetMiscParam.IS_TUSIN is false. Entry starts it
	/// and S_FuncMain updates it last each frame.
	/// </summary>
	private MGTouchControl  Touch = new MGTouchControl();
	
	/// <summary>
	/// GetAIData(p_ai_data, action) returns a value v that is compared with Random.Range(0,65536).
	/// An action is therefore tried with a probability of about v/65536 per frame.
	/// </summary>
	private BeBadge_AIData			BadgeAIData = new BeBadge_AIData();

	/// <summary>
	/// 2x2 quarter masks indexed [sy,sx] for hole cells that are partly drawn as floor. In
	/// corner_dr only the lower-right quarter (sy=1, sx=1) counts as floor, so GetPanelType gives
	/// floor there and a hole in the other three quarters.
	/// </summary>
	private OTOSU_PANEL[,] corner_dr = {
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_HOLE },
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_FLOOR}
	};
	private OTOSU_PANEL[,] corner_dl = {
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_HOLE },
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_HOLE }
	};
	private OTOSU_PANEL[,] corner_ul = {
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_HOLE },
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_HOLE }
	};
	private OTOSU_PANEL[,] corner_ur = {
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_FLOOR},
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_HOLE }
	};
	private OTOSU_PANEL[,] edge_dr = {
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_FLOOR},
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_FLOOR}
	};
	private OTOSU_PANEL[,] edge_dl = {
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_HOLE },
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_FLOOR}
	};
	private OTOSU_PANEL[,] edge_ul = {
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_FLOOR},
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_HOLE }
	};
	private OTOSU_PANEL[,] edge_ur = {
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_FLOOR},
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_FLOOR}
	};
	private OTOSU_PANEL[,] edge_d = {
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_HOLE},
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_FLOOR}
	};
	private OTOSU_PANEL[,] edge_l = {
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_HOLE },
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_HOLE }
	};
	private OTOSU_PANEL[,] edge_u = {
		{OTOSU_PANEL.PANEL_FLOOR, OTOSU_PANEL.PANEL_FLOOR},
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_HOLE }
	};
	private OTOSU_PANEL[,] edge_r = {
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_FLOOR},
		{OTOSU_PANEL.PANEL_HOLE , OTOSU_PANEL.PANEL_FLOOR}
	};

	private enum OTOSU_STAGETYPE
	{
		STAGETYPE_GAMEBOARD = 0,
		STAGETYPE_ISLAND,
		STAGETYPE_UNIVERSE,
		STAGETYPE_MAX
	}

	/// <summary>
	/// Panel types returned by BayBg.GetFloorType. Order matters: S_AI_Act_120 searches
	/// PANEL_DUSH_U to PANEL_DUSH_L as a single numeric range.
	/// </summary>
	private enum OTOSU_PANEL
	{		
		PANEL_HOLE = 0,
		PANEL_FLOOR,
		PANEL_WALL,	
		PANEL_ROUGH,
		PANEL_SLICK,
		PANEL_WARP,
		PANEL_ENERGY,
		PANEL_JUMP,
		PANEL_DUSH_U,
		PANEL_DUSH_R,
		PANEL_DUSH_D,
		PANEL_DUSH_L,
		PANEL_STEALTH
	}
	
	/// <summary>
	/// Cell graphics returned by BayBg.GetFloorScr. GetPanelType checks only the hole, corner and
	/// edge values, to split a hole cell into floor and hole quarters.
	/// </summary>
	private enum OTOSU_SCR
	{		
		SCR_WARP = 0,		
		SCR_ENERGY,	
		SCR_JUMP,		
		SCR_DUSH_UU,	
		SCR_DUSH_RR,	
		SCR_DUSH_DD,	
		SCR_DUSH_LL,	
		SCR_STEALTH_UL,	
		SCR_STEALTH_UR,	
		SCR_STEALTH_DL,	
		SCR_STEALTH_DR,	
		SCR_STEALTH_UU,	
		SCR_STEALTH_RR,	
		SCR_STEALTH_DD,	
		SCR_STEALTH_LL,	
		SCR_STRALTH_MM,	
		SCR_HOLE_M0,		
		SCR_CORNER_DR,	
		SCR_CORNER_DL,	
		SCR_CORNER_UL,	
		SCR_CORNER_UR,	
		SCR_EDGE_DR,		
		SCR_EDGE_DL,		
		SCR_EDGE_UL,		
		SCR_EDGE_UR,		
		SCR_EDGE_D0,		
		SCR_EDGE_D1,		
		SCR_EDGE_D2,		
		SCR_EDGE_D3,		
		SCR_EDGE_D4,		
		SCR_EDGE_L0,		
		SCR_EDGE_L1,		
		SCR_EDGE_L2,		
		SCR_EDGE_L3,		
		SCR_EDGE_L4,		
		SCR_EDGE_U0,		
		SCR_EDGE_U1,		
		SCR_EDGE_U2,		
		SCR_EDGE_U3,		
		SCR_EDGE_U4,		
		SCR_EDGE_R0,		
		SCR_EDGE_R1,		
		SCR_EDGE_R2,		
		SCR_EDGE_R3,		
		SCR_EDGE_R4,		
		SCR_WALL_M0,		
		SCR_WALL_M1,		
		SCR_WALL_M2,		
		SCR_WALL_UL,		
		SCR_WALL_UR,		
		SCR_WALL_DR,		
		SCR_WALL_DL,		
		SCR_WALL_LR,		
		SCR_WALL_UD,		
		SCR_WALL_RL,		
		SCR_WALL_DU,		
		SCR_WALL_LL,		
		SCR_WALL_RR,		
		SCR_WALL_DD,		
		SCR_WALL_UU,		
		SCR_FLOOR_M0,	
		SCR_FLOOR_M1,	
		SCR_FLOOR_M2,	
		SCR_ROUGH_UL,	
		SCR_ROUGH_UR,	
		SCR_ROUGH_DR,	
		SCR_ROUGH_DL,	
		SCR_ROUGH_UU,	
		SCR_ROUGH_RR,	
		SCR_ROUGH_DD,	
		SCR_ROUGH_LL,	
		SCR_ROUGH_M0,	
		SCR_ROUGH_M1,	
		SCR_ROUGH_M2,	
		SCR_ROUGH_M3,	
		SCR_SLICK_UL,	
		SCR_SLICK_UR,	
		SCR_SLICK_DR,	
		SCR_SLICK_DL,	
		SCR_SLICK_UU,	
		SCR_SLICK_RR,	
		SCR_SLICK_DD,	
		SCR_SLICK_LL,	
		SCR_SLICK_M0,	
		SCR_SLICK_M1,	
		SCR_SLICK_M2,	
	};
	
	/// <summary>
	/// The blink counter toggles every blinkf frames, and the overlay is shown only on multiples of
	/// blinkw, so it is 5 frames off and 5 frames on.
	/// </summary>
	private const int blinkf = 5;
	private const int blinkw = 10;
	
	private const int numofsx = 16;
	
	/// <summary>
	/// Animation numbers for an overlay button at rest (shadowbtn) and while its special runs
	/// (activebtn).
	/// </summary>
	private const int shadowbtn = 148;
	private const int activebtn = 149;
	
	/// <summary>
	/// Screen positions for buttonsprite and numsprite. Indices 4 to 7 of the button arrays repeat
	/// 0 to 3, because the overlays sit on top of the buttons.
	/// </summary>
	private float[] buttonpos_x  = {60f, 92f, 60f, 72f, 60f, 92f, 60f, 72f};
	private float[] buttonpos_y  = {252f, 372f, 492f, 584f, 252f, 372f, 492f, 584f};
	private float[] numpos_x     = {44f, 60f, 76f, 92f, 44f, 60f, 56f, 72f};
	private float[] numpos_y     = {252f, 252f, 372f, 372f, 492f, 492f, 584f, 584f};
	private int[]   buttonanimno = {65, 66, 67, 147, shadowbtn, shadowbtn, shadowbtn, shadowbtn};
	
	/// <summary>
	/// Sets nothing up. Sprites, tasks and the badge list exist only after
	/// Tsk_OtosuGame_badge_Entry is called.
	/// </summary>
	public TSK_Badge()
	{
	}
	
	/// <summary>
	/// Sets up the badge in one step by forwarding all arguments to Tsk_OtosuGame_badge_Entry.
	/// </summary>
	public TSK_Badge(int iidx, bool igsd, int ip_stage_data, int[] ip_badge_list, bool iis_my, int ip_ai_data)
	{
		Tsk_OtosuGame_badge_Entry(iidx, igsd, ip_stage_data, ip_badge_list, iis_my, ip_ai_data);
	}
	
	/**--------------------------------
	 * PANEL_WとPANEL_Hのプロパティ
	 */
	public static float PANEL_W{
		// Panel cell size in pixels, shared by every badge. It is set from outside and divides
		// positions into cell indices throughout this class.
		get;
		set;
	}
	public static float PANEL_H{
		get;
		set;
	}
	
	/// <summary>
	/// The state whose HUD look was last applied. switchupdate compares it with state to un-press a
	/// button once its special ends.
	/// </summary>
	private BadgeState oldState = BadgeState.STATE_NORMAL;
	
	/**--------------------------------
	 * SetPointの処理
	 * 
	 * @param addPoint (BPの取得)
	 * 
	 * @return none
	 */
	private void SetPoint(int addPoint)
	{
		// Graves never score, whether from hits, deaths or survival.
		if (p_badge_list[p_badge_list_pos] == BADGE_ID_GRAVE) return;
		
		// Adds the award, caps the total and updates the counter display. For example, 995 + 10
		// gives 999.
		point += addPoint;
		if(point > BP_MAX) point = BP_MAX;
		tsk_badgecount.Tsk_OtosuGame_badgecount_SetBP(point);
		// Shows the award on the next pop-up in the ring, so two awards in a row use both pop-ups.
		tsk_point[point_idx].Tsk_OtosuGame_point_WakeUp(addPoint);
		point_idx++;
		if (point_idx >= POINT_MAX) point_idx = 0;
		BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_Bpget, pos, draw_ofs);
	}
	
	/**--------------------------------
	 * ChackPointLine2D
	 */
	private int ChackPointLine2D(Vector2 a,Vector2 b,Vector2 c)
	{
		// Returns the sign of the cross product of ab and ac: 1 if c is on one side of the line
		// a→b, -1 on the other, 0 if on the line. For a=(0,0), b=(1,0), c=(0,1), the cross product
		// is 1*1 - 0*0 = 1.
		Vector2 ab = new Vector2(b.x-a.x,b.y-a.y);
		Vector2 ac = new Vector2(c.x-a.x,c.y-a.y);
		float acsab_cross = ab.x*ac.y - ab.y*ac.x;
		int n;
		
		if(acsab_cross > 0)	n = 1;
		else if(acsab_cross < 0)	n = -1;
		else	n = 0;
		return n;
	}
	
	/**--------------------------------
	 * CheckCrossLine2D
	 */
	private bool CheckCrossLine2D(Vector2 a1,Vector2 a2,Vector2 b1,Vector2 b2)
	{
		// True when b1 and b2 lie on different sides of the infinite line through a1 and a2, or
		// exactly one of them lies on it. Only one line is tested against the other's end points.
		if(ChackPointLine2D(a1,a2,b1)!=ChackPointLine2D(a1,a2,b2)){
			return true;
		}
		return false;
	}
	/**--------------------------------
	 * GetLinePointDistance2D
	 * 
     * 直線と点との距離を返します。
     * @param line0 直線の座標0
     * @param line1 直線の座標1
     * @param point 点の座標
	 */
	private float GetLinePointDistance2D(Vector2 line0, Vector2 line1, Vector2 point) {
	     // Two equal points define no line, so the distance is 0 in that case.
	     if(line0.x == line1.x && line0.y == line1.y){
	       return 0;
	     }
	
	    // Builds the line as a*x + b*y + c = 0 with a = -dy and b = dx, then returns |a*px + b*py
	    // + c| / sqrt(a² + b²). For the line (0,0)-(10,0) and point (3,4): a=0, b=-10, c=0, so
	    // |−40| / 10 = 4.
	    float aLine,bLine,cLine;
	    float dx = line0.x - line1.x;
	    float dy = line0.y - line1.y; 
	    aLine = -dy;
	    bLine = dx;
	    cLine = -(dx)*line0.y + dy*line0.x;

	    float ret = aLine * point.x + bLine * point.y + cLine;
	    ret = ret >= 0 ? ret : -ret;
	    ret /= Mathf.Sqrt(aLine * aLine + bLine * bLine);
	    
	    return ret;
	}
	
	/**--------------------------------
	 * CheckSlash
	 */
	private bool CheckSlash(Vector2 start, Vector2 end, Vector2 badge)
	{
		// Decides whether a slash drawn from start to end touches a badge centre, within
		// SLASH_RADIUS.
		bool ret = false;
		
		Vector2 vec0=new Vector2();
		Vector2 vec1=new Vector2();
		
		vec0 = VEC2D.Subtract(end, start);
		vec1 = VEC2D.Subtract(badge, start);
		// If the badge is ahead of start along the drag (non-negative dot product), the
		// perpendicular distance to the drag line is used. Otherwise the badge must be within the
		// radius of start or of end.
		if(VEC2D.DotProduct(vec0, vec1) >= 0){
			if(GetLinePointDistance2D(start, end, badge) <= SLASH_RADIUS){ret = true;}
		}else if(VEC2D.Distance(badge, start) <= SLASH_RADIUS){ret = true;}
		else if(VEC2D.Distance(badge, end) <= SLASH_RADIUS){ret = true;}
		
		return ret;
	}
	
	/**--------------------------------
	 * CheckSpeedCap
	 */
	private Vector2 CheckSpeedCap(Vector2 ispeed)
	{
		// Rescales the vector to MAX_SPEED while keeping its direction. For example, (30,40) has
		// length 50 and becomes (14.4,19.2).
		float vmag = VEC2D.Mag(ispeed);
		
		if(vmag > MAX_SPEED){
			ispeed = VEC2D.Normalize(ispeed);
			ispeed = VEC2D.Mult(MAX_SPEED,ispeed);
		}
		
		return ispeed;
	}
	
	/**--------------------------------
	 * SetSlash
	 */
	private void SetSlash(Vector2 idir, float ilen)
	{
		// Scales the normalized drag length by the badge's weight factor (column 0 of
		// weight_param_tbl) and by FROMDS_SCALE. A full slash with weight factor w adds 3w along
		// idir to the current speed, rather than replacing it.
		ilen = BeBadge_Scene_Game.weight_param_tbl[(int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.WEIGHT_CLASS], 0] * ilen * FROMDS_SCALE;
		speed = VEC2D.MultAdd(ilen, idir, speed);
		speed = CheckSpeedCap(speed);
		// dir_speed keeps its old value when the result is a standstill, so later turn and hammer
		// angles still have a direction.
		if(speed.x != 0 || speed.y != 0){
			dir_speed = VEC2D.Normalize(speed);
		}
		// tame_timer equals TAME_TIME (16) only on the frame S_MainNormal has just charged the
		// slash, which picks the charged sound.
		SoundManager.eSELabel thistype = tame_timer == 16 ? SoundManager.eSELabel.SE_baybadge_move_tame : SoundManager.eSELabel.SE_baybadge_move;
		BeBadge_Scene_Game.SetSEPanVol(thistype, pos, draw_ofs);
	}
	
	/**--------------------------------
	 * GetPanelType
	 */
	private int GetPanelType(Vector2 ipos,int istage_data)
	{
		// Turns a pixel position into a cell and returns that cell's type. Hole cells are checked
		// again at half-cell resolution, so their floor-drawn quarters count as floor.
		int tx = (int)(ipos.x / PANEL_W);
		int ty = (int)(ipos.y / PANEL_H);

		int wType = BayBg.GetFloorType(tx,ty);

		if(wType == (int)OTOSU_PANEL.PANEL_HOLE){
		/* マップ上のどのブロックか */
			int sx, sy;
			int scr_scr = BayBg.GetFloorScr(tx,ty);
	
			// Picks the quarter: with PANEL_W 128 and x = 200, (int)(200/64) % 2 = 3 % 2 = 1, the
			// right half.
			sx = (int)((ipos.x / (PANEL_W/2.00f)) % 2);
			sy = (int)((ipos.y / (PANEL_H/2.00f)) % 2);
			
			switch(scr_scr){
			case (int)OTOSU_SCR.SCR_HOLE_M0:							break;
			case (int)OTOSU_SCR.SCR_CORNER_DR:	wType = (int)corner_dr[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_CORNER_DL:	wType = (int)corner_dl[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_CORNER_UL:	wType = (int)corner_ul[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_CORNER_UR:	wType = (int)corner_ur[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_EDGE_DR:	wType = (int)edge_dr[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_EDGE_DL:	wType = (int)edge_dl[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_EDGE_UL:	wType = (int)edge_ul[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_EDGE_UR:	wType = (int)edge_ur[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_EDGE_D0:
			case (int)OTOSU_SCR.SCR_EDGE_D1:
			case (int)OTOSU_SCR.SCR_EDGE_D2:
			case (int)OTOSU_SCR.SCR_EDGE_D3:
			case (int)OTOSU_SCR.SCR_EDGE_D4:	wType = (int)edge_d[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_EDGE_L0:
			case (int)OTOSU_SCR.SCR_EDGE_L1:
			case (int)OTOSU_SCR.SCR_EDGE_L2:
			case (int)OTOSU_SCR.SCR_EDGE_L3:
			case (int)OTOSU_SCR.SCR_EDGE_L4:	wType = (int)edge_l[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_EDGE_U0:
			case (int)OTOSU_SCR.SCR_EDGE_U1:
			case (int)OTOSU_SCR.SCR_EDGE_U2:
			case (int)OTOSU_SCR.SCR_EDGE_U3:
			case (int)OTOSU_SCR.SCR_EDGE_U4:	wType = (int)edge_u[sy,sx];	break;
			case (int)OTOSU_SCR.SCR_EDGE_R0:
			case (int)OTOSU_SCR.SCR_EDGE_R1:
			case (int)OTOSU_SCR.SCR_EDGE_R2:
			case (int)OTOSU_SCR.SCR_EDGE_R3:
			case (int)OTOSU_SCR.SCR_EDGE_R4:	wType = (int)edge_r[sy,sx];	break;
			default:								break;
			}
		}
		return wType;
	}
	
	private bool CheckDrop(Vector2 ipos, int istage_data)
	{
		if(GetPanelType(ipos,istage_data) == (int)OTOSU_PANEL.PANEL_HOLE){
			return true;
		}
		return false;
	}
	
	/**--------------------------------
	 * CheckFloor
	 */
	private bool CheckFloor(Vector2 ippos,int istage_data)
	{
		// Checks whether a badge could stand at ippos. Used to keep meteor aiming on solid ground.
		// Returns false for a hole or wall cell, a wall one radius away along either axis, a
		// nearby diagonal wall corner, or an obstacle closer than both radii.
		Vector2 upos;
		int port_num, port_cnt;
		float prad;
		
		OTOSU_PANEL wType = (OTOSU_PANEL)GetPanelType(ippos, istage_data);
		
		switch(wType){
		case OTOSU_PANEL.PANEL_HOLE:
		case OTOSU_PANEL.PANEL_WALL:	return false;		
		default:							
			upos = new Vector2(ippos.x, ippos.y);
			upos.x += BADGE_RADIUS;
			wType = (OTOSU_PANEL)GetPanelType(upos, istage_data);
			if(wType == OTOSU_PANEL.PANEL_WALL){return false;}
			
			upos = new Vector2(ippos.x, ippos.y);
			upos.x -= BADGE_RADIUS;
			wType = (OTOSU_PANEL)GetPanelType(upos, istage_data);
			if(wType == OTOSU_PANEL.PANEL_WALL){return false;}

			upos = new Vector2(ippos.x, ippos.y);
			upos.y += BADGE_RADIUS;
			wType = (OTOSU_PANEL)GetPanelType(upos, istage_data);
			if(wType == OTOSU_PANEL.PANEL_WALL){return false;}

			upos = new Vector2(ippos.x, ippos.y);
			upos.y -= BADGE_RADIUS;
			wType = (OTOSU_PANEL)GetPanelType(upos, istage_data);
			if(wType == OTOSU_PANEL.PANEL_WALL){return false;}
			
			// For each diagonal neighbour that is a wall, upos is snapped to that cell's corner
			// nearest the badge. For the upper-right cell, subtracting x % W gives its left edge
			// and adding H - y % H gives its bottom edge. The badge is rejected if that corner is
			// inside its radius.
			upos = new Vector2(ippos.x, ippos.y);
			upos.x += PANEL_W;
			upos.y -= PANEL_H;
			wType = (OTOSU_PANEL)GetPanelType(upos, istage_data);
			if(wType == OTOSU_PANEL.PANEL_WALL){
				upos.x -= upos.x % PANEL_W;
				upos.y += PANEL_H - (upos.y % PANEL_H);
				if(VEC2D.Distance(ippos, upos) < BADGE_RADIUS){return false;}
				
			}
			
			upos = new Vector2(ippos.x, ippos.y);
			upos.x += PANEL_W;
			upos.y += PANEL_H;
			wType = (OTOSU_PANEL)GetPanelType(upos, istage_data);
			if(wType == OTOSU_PANEL.PANEL_WALL){
				upos.x -= upos.x % PANEL_W;
				upos.y -= upos.y % PANEL_H;
				if(VEC2D.Distance(ippos, upos) < BADGE_RADIUS){return false;}
			}
			
			upos = new Vector2(ippos.x, ippos.y);
			upos.x -= PANEL_W;
			upos.y -= PANEL_H;
			wType = (OTOSU_PANEL)GetPanelType(upos, istage_data);
			if(wType == OTOSU_PANEL.PANEL_WALL){
				upos.x += PANEL_W - upos.x % PANEL_W;
				upos.y += PANEL_H - upos.y % PANEL_H;
				if(VEC2D.Distance(ippos, upos) < BADGE_RADIUS){return false;}
			}
			
			upos = new Vector2(ippos.x, ippos.y);
			upos.x -= PANEL_W;
			upos.y += PANEL_H;
			wType = (OTOSU_PANEL)GetPanelType(upos, istage_data);
			if(wType == OTOSU_PANEL.PANEL_WALL){
				upos.x += PANEL_W - (upos.x % PANEL_W);
				upos.y -= upos.y % PANEL_H;
				if(VEC2D.Distance(ippos, upos) < BADGE_RADIUS){return false;}
			}
			
			// Obstacles from BayBg are circles, so the badge clears one only when the distance
			// between centres is at least both radii added together.
			port_num = BayBg.GetObstacleNum();
			for(port_cnt = 0; port_cnt < port_num; port_cnt++){
				upos = BayBg.GetObstaclePos(port_cnt);
				prad = BayBg.GetObstacleRadius(port_cnt);
				if(VEC2D.Distance(ippos, upos) < (BADGE_RADIUS + prad)){return false;}
			}
			return true;
	
		}
	}
	
	/**--------------------------------
	 * S_Pad
	 */
	private void S_Pad()
	{
		// Builds the button bits from touches inside the three 128x128 button areas. Buttons are
		// read only while pen_mode is MODE_NULL, so a drag that starts elsewhere and passes over a
		// button does not fire a special.
		int cur = 0;
		if(!MiscParam.GetMiscParam.IS_TUSIN){
			if(pen_mode == BadgePenMode.MODE_NULL){
				if(Touch.isActiveRect(new Rect(_FALL_POS_X, _FALL_POS_Y, _BUTTON_W, _BUTTON_H))){cur |= (PAD_KEY_U | PAD_BTN_X);}// メテオ
				if(Touch.isActiveRect(new Rect(_HUMMER_POS_X, _HUMMER_POS_Y, _BUTTON_W, _BUTTON_H))){cur |= (PAD_KEY_L | PAD_BTN_Y);}// ハンマー
				if(Touch.isActiveRect(new Rect(_STING_POS_X, _STING_POS_Y, _BUTTON_W, _BUTTON_H))){cur |= (PAD_KEY_R | PAD_BTN_A);}// ニードル
			}
		}else{
			 // In the IS_TUSIN path the touch for this badge's index comes from
			 // CommRaw.GameKitControl and is hit-tested by hand. The left and top edges are
			 // inclusive and the right and bottom edges exclusive.
			 CommRaw.GameKitControl.TouchState seeTouch = CommRaw.GameKitControl.gettouch(idx);
			if(seeTouch.isTouched){
				if(pen_mode == BadgePenMode.MODE_NULL){
					Rect rect;
					rect = new Rect(_FALL_POS_X, _FALL_POS_Y, _BUTTON_W, _BUTTON_H);
					if(seeTouch.PosX >= rect.x && seeTouch.PosX < (rect.x + rect.width) && seeTouch.PosY >= rect.y && seeTouch.PosY < (rect.y + rect.height))
															{cur |= (PAD_KEY_U | PAD_BTN_X);}// メテオ
					rect = new Rect(_HUMMER_POS_X, _HUMMER_POS_Y, _BUTTON_W, _BUTTON_H);
					if(seeTouch.PosX >= rect.x && seeTouch.PosX < (rect.x + rect.width) && seeTouch.PosY >= rect.y && seeTouch.PosY < (rect.y + rect.height))
															{cur |= (PAD_KEY_L | PAD_BTN_Y);}// ハンマー
					rect = new Rect(_STING_POS_X, _STING_POS_Y, _BUTTON_W, _BUTTON_H);
					if(seeTouch.PosX >= rect.x && seeTouch.PosX < (rect.x + rect.width) && seeTouch.PosY >= rect.y && seeTouch.PosY < (rect.y + rect.height))
															{cur |= (PAD_KEY_R | PAD_BTN_A);}// ニードル
				}
			}
		}
		// Keeps only bits that are set now but were clear last frame. For example, previous 0 and
		// current 0x401 give a trigger of 0x401, and holding the same touch next frame gives 0.
		pad_trg = ((pad_cur ^ cur) & cur);
		pad_cur = cur;
	}
	
	/**--------------------------------
	 * S_Pen
	 */
	private void S_Pen()
	{
		// sta is 1 while the screen is touched.
		int sta;
		if(!MiscParam.GetMiscParam.IS_TUSIN){
			sta = (Touch.State != MGTouchControl.TOUCH.TOUCH_ENDED) ? 1 : 0;
			
		}else{
			 CommRaw.GameKitControl.TouchState seeTouch = CommRaw.GameKitControl.gettouch(idx);
				if(seeTouch.isTouched) sta = 1; else sta = 0;
		}
		
		// Edge detection against the previous PEN_N bit: PEN_DT is set if the touch is new this
		// frame, and the next statement sets PEN_UT if it has just ended. Both must run before
		// PEN_N is overwritten below.
		if((((pen_flg ^ sta) & sta) & PEN_N) != 0) pen_flg |= PEN_DT; else pen_flg &= ~PEN_DT;
		/* DOWN */
		if((((pen_flg ^ sta) & pen_flg) & PEN_N) != 0) pen_flg |= PEN_UT; else pen_flg &= ~PEN_UT;
		/* UP */
		pen_flg &= ~PEN_N;
		// Store this frame's touch state as PEN_N so the next call can detect edges against it.
		pen_flg |= sta;
	}
	
	/**--------------------------------
	 * S_SlowDown
	 */
	private Vector2 S_SlowDown(Vector2 ispeed, float islow_speed)
	{
		// Reduces the speed's length by islow_speed, never below zero, keeping its direction. For
		// example, (3,4) slowed by 1 becomes (2.4,3.2). A zero vector is returned unchanged, which
		// avoids normalizing it.
		float mag = VEC2D.Mag(ispeed);
		Vector2 ret=new Vector2();
		Vector2 sub = new Vector2(0.0f, 0.0f);
		ret = ispeed;
		if(mag > 0){
			Vector2 dir=new Vector2();
			mag -= islow_speed;
			if(mag < 0){mag = 0;}
			dir = VEC2D.Normalize(ispeed);
			ret = VEC2D.MultAdd(mag, dir, sub);
		}
		return ret;
	}
	
	/**--------------------------------
	 * SetWarp
	 */
	private void SetWarp()
	{
		// The guard keeps a badge already warping from restarting the effect. The badge stops and
		// S_MainWarp takes over.
		if (state != BadgeState.STATE_WARP) {
			tsk_warp.Tsk_OtosuGame_warp_WakeUp(pos,(int)WarpState.STATE_IN);
			BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_warp, pos, draw_ofs);
			speed.x = 0;
			speed.y = 0;
			pen_mode = BadgePenMode.MODE_NULL;
			state = BadgeState.STATE_WARP;
			sub_state = (int)WarpState.STATE_IN;
		}
	}
	
	/**--------------------------------
	 * SetHole
	 */
	private void SetHole(){
		// Starts the fall timer and clears the stun, so the rescue turn in S_MainHole is allowed.
		if(state != BadgeState.STATE_HOLE){
			pen_mode = BadgePenMode.MODE_NULL;
			state = BadgeState.STATE_HOLE;
			sub_timer = HOLE_TIME;
			piyo_timer = 0;
		}
	}
	
	/**--------------------------------
	 * SetDead
	 */
	private void SetDead()
	{
		// The guard keeps an already-dead badge from scoring twice. The last badge to hit this one
		// earns BP_DEAD_PIYO if this badge was stunned and BP_DEAD_NORMAL otherwise, unless this
		// badge is a grave.
		if(state != BadgeState.STATE_DEAD){
			if(p_last_hit_badge >= 0){
				/* テキトー */
				if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
					int bp = (piyo_timer > 0) ? BP_DEAD_PIYO : BP_DEAD_NORMAL;
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[p_last_hit_badge].SetPoint(bp);
				}
			}
			p_last_hit_badge = -1;
			BeBadge_Scene_Game.SceneGameBuf.ClearLastHitBadge(idx);
			piyo_timer = 0;
		
		
			pen_mode = BadgePenMode.MODE_NULL;
			state = BadgeState.STATE_DEAD;
			sub_timer = DEAD_TIME;
		}
	}
	
	/**--------------------------------
	 * SetEntry
	 */
	private void SetEntry()
	{
		// Places the badge at the centre of its entry cell. For example, cell (2,3) with 128-pixel
		// panels gives (2*128 + 64, 3*128 + 64) = (320,448). trans is set so GetTrans reports the
		// jump in position.
		rot = 0;
		rot_speed = 0;
		
		entry_timer = ENTRY_SLASH_TIME;
		pen_mode = BadgePenMode.MODE_NULL;
		state = BadgeState.STATE_ENTRY;
		sub_state = (int)EntryState.STATE_SLASH;
		
		entry_pos = BayBg.GetEntryPos(idx);
		pos = entry_pos;
		pos.x = (pos.x * PANEL_W) + (PANEL_W / 2.0f);
		pos.y = (pos.y * PANEL_H) + (PANEL_H / 2.0f);
		speed.x = 0.0f;
		speed.y = 0.0f;
		dir_speed.x = 1.0f;
		dir_speed.y = 0.0f;
		
		piyo_timer = 0;
		trans = true;
	}
	
	/**--------------------------------
	 * SetJump
	 */
	private void SetJump()
	{
		// Launches the badge upward. S_Move's gravity brings it back down, and while pos_z is
		// nonzero it skips walls, panels and input.
		speed_z = -2.0f;
		pen_mode = BadgePenMode.MODE_NULL;
		BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_jump, pos, draw_ofs);
	}
	
	/**--------------------------------
	 * S_Move
	 */
	private void S_Move()
	{	
		bool hit_flag;
		Vector2 pPos;
		float absorb;
		int	type;
		int x, y;
		
		// Gravity on the vertical speed every frame. The value is shared with the hammer smoke
		// slow-down.
		speed_z += HAMMER_SMOKE_REDUCE;
		// Friction is skipped while a charged slash is active, so for its first 16 frames the
		// badge keeps its full speed. friction_data columns: 0 normal floor, 1 slick, 2 rough, 3
		// airborne.
		if(tame_timer <= 0){
			if(pos_z == 0.0f){
				switch((OTOSU_PANEL)GetPanelType(pos,p_stage_data))
				{
				case OTOSU_PANEL.PANEL_ROUGH:absorb = BeBadge_Scene_Game.friction_data[2];break;
				case OTOSU_PANEL.PANEL_SLICK:absorb = BeBadge_Scene_Game.friction_data[1];break;
				default:					 absorb = BeBadge_Scene_Game.friction_data[0];break;}
			}else{absorb = BeBadge_Scene_Game.friction_data[3];}
			// Friction is scaled by the badge's weight factor (column 1 of weight_param_tbl),
			// doubled while sinking into a hole, and scaled by BADGE_BASESCALE.
			absorb *= BeBadge_Scene_Game.weight_param_tbl[(int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.WEIGHT_CLASS], 1];
			if(state == BadgeState.STATE_HOLE) absorb *= 2;
			speed = S_SlowDown(speed, absorb * BADGE_BASESCALE);
		}
		
		// On the ground, spin curves the path: the velocity angle turns by the badge's SPIN
		// parameter times SPIN_PARAM_SCALE times rot_speed, and its length is kept.
		if(pos_z == 0.0f){
			float smag;
			float sangle;
			smag = VEC2D.Mag(speed);
			sangle = (float)Math.Atan2(speed.y, speed.x);
			sangle += BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.SPIN] * SPIN_PARAM_SCALE * rot_speed;
			speed.x = smag * (float)Math.Cos(sangle);
			speed.y = smag * (float)Math.Sin(sangle);
		}
		
		// Clamps pos so the screen never shows beyond the map, with 128 pixels per cell. For
		// example, with map_width 20 (2560 pixels), x stays between 480 and 2560 - 480 - 1 = 2079.
		pos = VEC2D.Add(pos, speed);
		if(pos.x < (HW_LCD_WIDTH / 2)){pos.x = (HW_LCD_WIDTH / 2);}
		else if(pos.x >= ((map_width * (PAD_KEY_L * FROMDS_MAPSCALE)) - (HW_LCD_WIDTH / 2))){
			pos.x = (map_width * (PAD_KEY_L * FROMDS_MAPSCALE)) - (HW_LCD_WIDTH / 2) - 1;
		}

		if(pos.y < (HW_LCD_HEIGHT / 2)){pos.y = (HW_LCD_HEIGHT / 2);}
		else if(pos.y >= ((map_height * (PAD_KEY_L * FROMDS_MAPSCALE)) - (HW_LCD_HEIGHT / 2))){
			pos.y = (map_height * (PAD_KEY_L * FROMDS_MAPSCALE)) - (HW_LCD_HEIGHT / 2) - 1;
		}
		
		// Positive height is snapped back to the ground, which also ends any jump.
		pos_z += speed_z;
		if(pos_z > 0.0f){
			speed_z = 0.0f;
			pos_z = 0.0f;
		}
		
		// Leaves a pair of tracks every TRACK_TIME frames while moving faster than TRACK_SPEED on
		// the ground. track_idx starts at 0 and moves by 2 within an even TRACK_MAX, so track_idx
		// + 1 stays in range.
		if(pos_z == 0.0f && state != BadgeState.STATE_HOLE){
			/* トレイル処理 */
			float mag = VEC2D.Mag(speed);
			if(mag > TRACK_SPEED){
				if((track_timer -= 1) <= 0){
					int angle = (int)Math.Atan2(speed.y, speed.x);
					tsk_track[track_idx].Tsk_OtosuGame_track_WakeUp(pos, angle, true, mag);
					track_idx++;
					tsk_track[track_idx].Tsk_OtosuGame_track_WakeUp(pos, angle, false, mag);
					track_idx++;
					if(track_idx >= TRACK_MAX) track_idx = 0;
					track_timer = TRACK_TIME;
				}
			}
		}
		
		// Wall bounce. The point one radius ahead on each moving axis is probed. On a wall, the
		// badge is placed against the wall's edge and that axis is reversed. For example, moving
		// right with PANEL_W 128 and x = 200: the probe at 254 is in a wall cell, so x = 254 - 126
		// - 54 = 74.
		if(pos_z == 0.0f){
			hit_flag = false;
			if(speed.x > 0){
				pPos = VEC2D.Copy(pos);
				pPos.x += BADGE_RADIUS;
				type = (int)GetPanelType(pPos, p_stage_data);
				if(type == (int)OTOSU_PANEL.PANEL_WALL){
					pos.x = pPos.x - (pPos.x % PANEL_W);
					pos.x -= BADGE_RADIUS;
					speed.x *= -1;
					hit_flag = true;
				}
			}else if(speed.x < 0){
				pPos = VEC2D.Copy(pos);
				pPos.x -= BADGE_RADIUS;
				type = (int)GetPanelType(pPos, p_stage_data);
				if(type == (int)OTOSU_PANEL.PANEL_WALL){
					pos.x = pPos.x + (PANEL_W - (pPos.x % PANEL_W));
					pos.x += BADGE_RADIUS;
					speed.x *= -1;
					hit_flag = true;
				}
			}
			
			// The vertical axis is handled the same way, after the horizontal one, so a badge can
			// bounce off both in one frame.
			if(speed.y > 0){
				pPos = VEC2D.Copy(pos);
				pPos.y += BADGE_RADIUS;
				type = (int)GetPanelType(pPos, p_stage_data);
				if(type == (int)OTOSU_PANEL.PANEL_WALL){
					pos.y = pPos.y - (pPos.y % PANEL_H);
					pos.y -= BADGE_RADIUS;
					speed.y *= -1;
					hit_flag = true;
				}
			}else if(speed.y < 0){
				pPos = VEC2D.Copy(pos);
				pPos.y -= BADGE_RADIUS;
				type = (int)GetPanelType(pPos, p_stage_data);
				if(type == (int)OTOSU_PANEL.PANEL_WALL){
					pos.y = pPos.y + (PANEL_H - (pPos.y % PANEL_W));
					pos.y += BADGE_RADIUS;
					speed.y *= -1;
					hit_flag = true;
				}
			}
			
			// オバケブロック対応
			if(!hit_flag){
				// 右上
				if(speed.x > 0 || speed.y < 0){
					pPos = VEC2D.Copy(pos);
					pPos.x += PANEL_W;
					pPos.y -= PANEL_H;
					type = (int)GetPanelType(pPos, p_stage_data);
					if(type == (int)OTOSU_PANEL.PANEL_WALL){
						pPos.x -= (pPos.x % PANEL_W);
						pPos.y += PANEL_H - (pPos.y % PANEL_H);
						if(VEC2D.Distance(pos, pPos) < BADGE_RADIUS){
							pos.x = pPos.x - BADGE_RADIUS_45;
							pos.y = pPos.y + BADGE_RADIUS_45;
							speed.x *= -1;
							speed.y *= -1;
							hit_flag = true;
						}
					}
				}
				
				// 右下
				if(speed.x > 0 || speed.y > 0){
					pPos = VEC2D.Copy(pos);
					pPos.x += PANEL_W;
					pPos.y += PANEL_H;
					type = (int)GetPanelType(pPos, p_stage_data);
					if(type == (int)OTOSU_PANEL.PANEL_WALL){
						pPos.x -= (pPos.x % PANEL_W);
						pPos.y -= (pPos.y % PANEL_H);
						if(VEC2D.Distance(pos, pPos) < BADGE_RADIUS){
							pos.x = pPos.x - BADGE_RADIUS_45;
							pos.y = pPos.y - BADGE_RADIUS_45;
							speed.x *= -1;
							speed.y *= -1;
							hit_flag = true;
						}
					}
				}
				
				// 左下
				if(speed.x < 0 || speed.y < 0){
					pPos = VEC2D.Copy(pos);
					pPos.x -= PANEL_W;
					pPos.y -= PANEL_H;
					type = (int)GetPanelType(pPos, p_stage_data);
					if(type == (int)OTOSU_PANEL.PANEL_WALL){
						pPos.x += PANEL_W - (pPos.x % PANEL_W);
						pPos.y += PANEL_H - (pPos.y % PANEL_H);
						if(VEC2D.Distance(pos, pPos) < BADGE_RADIUS){
							pos.x = pPos.x + BADGE_RADIUS_45;
							pos.y = pPos.y + BADGE_RADIUS_45;
							speed.x *= -1;
							speed.y *= -1;
							hit_flag = true;
						}
					}
				}
				
				// 左上
				if(speed.x < 0 || speed.y > 0){
					pPos = VEC2D.Copy(pos);
					pPos.x -= PANEL_W;
					pPos.y += PANEL_H;
					type = (int)GetPanelType(pPos, p_stage_data);
					if(type == (int)OTOSU_PANEL.PANEL_WALL){
						pPos.x += PANEL_W - (pPos.x % PANEL_W);
						pPos.y -= pPos.y % PANEL_H;
						if(VEC2D.Distance(pos, pPos) < BADGE_RADIUS){
							pos.x = pPos.x + BADGE_RADIUS_45;
							pos.y = pPos.y - BADGE_RADIUS_45;
							speed.x *= -1;
							speed.y *= -1;
							hit_flag = true;
						}
					}
				}
			}
			
			// Any bounce halves the speed and refreshes dir_speed from the new direction.
			if(hit_flag){
				Vector2 dir = new Vector2();
				Vector2 sub2 = new Vector2(0.0f, 0.0f);
				float mag;
				
				mag = VEC2D.Mag(speed);
				if(mag > 0){
					dir = VEC2D.Normalize(speed);
					mag *= 0.5f;
					speed = VEC2D.MultAdd(mag, dir, sub2);
					dir_speed = dir;
				}
			}
		}

		// Hole and stealth panels act every frame the badge is on them. Warp, jump and dash panels
		// act only on the frame the badge enters a new cell.
		if(pos_z == 0.0f){
			type = GetPanelType(pos, p_stage_data);
			switch((OTOSU_PANEL)type)
			{
			case OTOSU_PANEL.PANEL_HOLE:	SetHole();			break;
			case OTOSU_PANEL.PANEL_STEALTH:	is_draw = false;	break;
			default:											break;
			}
			
			x = (int)(pos.x / PANEL_W);
			y = (int)(pos.y / PANEL_H);
			if(x != panel_x_old || y != panel_y_old){
				switch((OTOSU_PANEL)type)
				{
				case OTOSU_PANEL.PANEL_FLOOR:																		break;
				// A warp panel does nothing when the map has no warp destinations.
				case OTOSU_PANEL.PANEL_WARP: if(BayBg.GetWarpNum() > 0){SetWarp();}									break;
				case OTOSU_PANEL.PANEL_ENERGY:																		break;
				case OTOSU_PANEL.PANEL_JUMP: SetJump();																break;
				// Dash panels replace the velocity with MAX_SPEED in a fixed direction, whatever
				// the badge's speed was.
				case OTOSU_PANEL.PANEL_DUSH_U: speed.x = 0.0f; speed.y = -MAX_SPEED; dir_speed = VEC2D.Normalize(speed); BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_accel, pos, draw_ofs);	break;
				case OTOSU_PANEL.PANEL_DUSH_R: speed.x =  MAX_SPEED; speed.y =  0.0f; dir_speed = VEC2D.Normalize(speed); BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_accel, pos, draw_ofs);	break;
				case OTOSU_PANEL.PANEL_DUSH_D: speed.x = 0.0f; speed.y =  MAX_SPEED; dir_speed = VEC2D.Normalize(speed); BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_accel, pos, draw_ofs);	break;
				case OTOSU_PANEL.PANEL_DUSH_L: speed.x = -MAX_SPEED; speed.y = 0.0f;  dir_speed = VEC2D.Normalize(speed); BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_accel, pos, draw_ofs);	break;
				default:																															break;
				}
				// Remembering the cell keeps a panel from firing again until the badge leaves it.
				panel_x_old = x;
				panel_y_old = y;
			}
		}
	}
	
	/**--------------------------------
	 * SetSpecialNeedle
	 */
	private void SetSpecialNeedle()
	{
		// Does nothing without stock. Otherwise the needle task starts with this badge's interval
		// and attack time, one needle is used, and the own player's needle button and digits are
		// shown pressed.
		if(needle_num > 0){
			pen_mode = BadgePenMode.MODE_NULL;
			state = BadgeState.STATE_SPECIAL_NEEDLE;
			tsk_needle.Tsk_OtosuGame_needle_WakeUp((int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.NEEDLE_INTERVAL], (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.NEEDLE_ATTACK_TIME]);
			needle_num--;
			if(is_my){
				buttonsprite[2].SetOffset(new Vector3(2f,2f,0f));
				buttonsprite[6].SetOffset(new Vector3(2f,2f,-0.2f));
				buttonsprite[6].PlayAnim(activebtn);
				numsprite[4].SetOffset(new Vector3(2f,2f,0f));
				numsprite[5].SetOffset(new Vector3(2f,2f,0f));
				
				num_update = true;
				
				// Recording the state here lets switchupdate restore the button once the needle
				// task ends and the state changes.
				oldState = state;
			}
		}
	}
	
	/**--------------------------------
	 * SetSpecialHammer
	 */
	private void SetSpecialHammer()
	{
		// Same pattern as the needle: needs stock, starts the hammer task with this badge's angle
		// offset, speed, interval and attack time, and presses the hammer button.
		if(hammer_num > 0){
			pen_mode = BadgePenMode.MODE_NULL;
			state = BadgeState.STATE_SPECIAL_HAMMER;
			tsk_hammer.Tsk_OtosuGame_hammer_WakeUp(BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.ANGLE_OFS], BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.SPEED], (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.INTERVAL], (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.ATTACK_TIME]);
			hammer_num--;
			if(is_my){
				buttonsprite[1].SetOffset(new Vector3(2f,2f,0f));
				buttonsprite[5].SetOffset(new Vector3(2f,2f,-0.2f));
				buttonsprite[5].PlayAnim(activebtn);
				numsprite[2].SetOffset(new Vector3(2f,2f,0f));
				numsprite[3].SetOffset(new Vector3(2f,2f,0f));
				
				num_update = true;
				oldState = state;
			}
		}
	}
	
	/**--------------------------------
	 * SetSpecialMeteo
	 */
	private void SetSpecialMeteo()
	{
		// The meteor stops the badge and starts at MeteoState.STATE_INIT (sub_state 0).
		// S_MainSpecialMeteo then runs the stages.
		if(meteo_num > 0){
			speed.x = 0;
			speed.y = 0;
			state = BadgeState.STATE_SPECIAL_METEO;
			pen_mode = BadgePenMode.MODE_NULL;
			sub_state = 0;
			meteo_num--;
			if(is_my){
				buttonsprite[0].SetOffset(new Vector3(2f,2f,0f));
				buttonsprite[4].SetOffset(new Vector3(2f,2f,-0.2f));
				buttonsprite[4].PlayAnim(activebtn);
				numsprite[0].SetOffset(new Vector3(2f,2f,0f));
				numsprite[1].SetOffset(new Vector3(2f,2f,0f));
				
				num_update = true;
				oldState = state;
			}
		}
	}
	
	/**--------------------------------
	 * SetSpecialTurn
	 */
	private void SetSpecialTurn()
	{
		// Reverses direction: the new speed is -4 * dir_speed * 3, that is 12 pixels per frame
		// opposite the last travel direction, with a hop of speed_z -2. Used while stunned, it
		// scores BP_PIYO_TURN.
		if(turn_num > 0){
			Vector2 back = new Vector2(0.0f, 0.0f);
			speed = VEC2D.MultAdd(-4.0f, dir_speed, back);
			speed *= 3.0f;
			dir_speed = VEC2D.Normalize(speed);
			speed_z = -2.0f;
			pen_mode = BadgePenMode.MODE_NULL;
			state = BadgeState.STATE_SPECIAL_TURN;
			sub_timer = TURN_WAIT_TIME;
			tsk_hand.Tsk_OtosuGame_hand_WakeUp();
			if(piyo_timer > 0){SetPoint(BP_PIYO_TURN);}
			turn_num--;
			if(is_my){
				// switchupdate runs first so any button pressed for an earlier special is restored
				// before the turn button is pressed. The turn overlay starts hidden, so it has to
				// be activated here.
				switchupdate();
				buttonsprite[3].SetOffset(new Vector3(2f,2f,0f));
				buttonsprite[7].gameObject.active = true;
				buttonsprite[7].SetOffset(new Vector3(2f,2f,-0.2f));
				buttonsprite[7].PlayAnim(150);
				numsprite[6].SetOffset(new Vector3(2f,2f,0f));
				numsprite[7].SetOffset(new Vector3(2f,2f,0f));
				
				num_update = true;
				oldState = state;
			}
		
		}
		
	}
	
	/**--------------------------------
	 * S_MainNormal
	 */
	private void S_MainNormal()
	{
		// While stunned the player cannot act. Each new touch takes 2 extra frames off the stun,
		// on top of the frame S_FuncMain removes.
		if(piyo_timer > 0){
			if(((pen_flg) & PEN_DT) != 0){
				if((piyo_timer -= 2) < 0){
					piyo_timer = 0;
				}
			}
			
			pen_mode = BadgePenMode.MODE_NULL;
			return;
		}
		
		// No input while in the air.
		if(pos_z != 0.0f){
			pen_mode = BadgePenMode.MODE_NULL;
			return;
		}
		
		// Buttons take priority over slashing, in the order needle, hammer, meteo, checked against
		// the newly pressed bits only.
		if((pad_trg & (PAD_KEY_R | PAD_BTN_A)) != 0){
			pen_mode = BadgePenMode.MODE_NULL;
			SetSpecialNeedle();
		}
		else if((pad_trg & (PAD_KEY_L | PAD_BTN_Y)) != 0){
			pen_mode = BadgePenMode.MODE_NULL;
			SetSpecialHammer();
		}
		else if((pad_trg & (PAD_KEY_U | PAD_BTN_X)) != 0){
			pen_mode = BadgePenMode.MODE_NULL;
			SetSpecialMeteo();
		}
		else{
			switch(pen_mode)
			{
			case BadgePenMode.MODE_NULL:
				// A new touch starts a drag with start and end at the touch point.
				// slash_tame_timer restarts so charging is measured from this press.
				if(((pen_flg) & PEN_DT) != 0){
					slash_tame_timer = 0;
					pen_mode = BadgePenMode.MODE_SLASH;
					if(!MiscParam.GetMiscParam.IS_TUSIN){
						slash_start.x = Touch.Position.x;
						slash_start.y = Touch.Position.y;
						slash_end.x = Touch.Position.x;
						slash_end.y = Touch.Position.y;
					}else{
						CommRaw.GameKitControl.TouchState seeTouch = CommRaw.GameKitControl.gettouch(idx);
						slash_start.x = seeTouch.PosX;
						slash_start.y = seeTouch.PosY;
						slash_end.x = seeTouch.PosX;
						slash_end.y = seeTouch.PosY;
					}
				}
				break;
			case BadgePenMode.MODE_SLASH:
				// Counts hold frames up to SLASH_TAME_TIME. The drag end follows the finger every
				// frame.
				if(slash_tame_timer < SLASH_TAME_TIME){slash_tame_timer++;}
				if(!MiscParam.GetMiscParam.IS_TUSIN){
				
				slash_end.x = Touch.Position.x;
				slash_end.y = Touch.Position.y;
				}else{
					CommRaw.GameKitControl.TouchState seeTouch = CommRaw.GameKitControl.gettouch(idx);
					slash_end.x = seeTouch.PosX;
					slash_end.y = seeTouch.PosY;
				}
				// On release the drag is turned into map coordinates with pen_ofs, and the slash
				// works only if it passes near the badge. Zero-length drags are ignored.
				if(((pen_flg) & PEN_UT) != 0){
					pen_mode = BadgePenMode.MODE_NULL;
					if(VEC2D.Distance(slash_start, slash_end) > 0){
						Vector2 start=new Vector2();
						Vector2 end=new Vector2();
						
						start = VEC2D.Add(slash_start, pen_ofs);
						end = VEC2D.Add(slash_end, pen_ofs);
						if(CheckSlash(start, end, pos)){
							Vector2 sub=new Vector2();
							float len;
							sub = VEC2D.Subtract(end, start);
							// Length is normalized to 0..1. For example, a 120-pixel drag gives
							// 0.5, and a charged hold raises that to 0.75 and starts tame_timer.
							len = VEC2D.Mag(sub);
							if(len > SLASH_LENGTH_MAX){len = SLASH_LENGTH_MAX;}
							len /= (float)SLASH_LENGTH_MAX;
							if(slash_tame_timer >= SLASH_TAME_TIME){
								len *= BADGE_BASESCALE;
								tame_timer = TAME_TIME;
							}
							sub=VEC2D.Normalize(sub);
							SetSlash(sub, len);
							
							// Only uncharged slashes add spin. Its size grows with the slash
							// length and with how far off-centre the line passes (distance / 108,
							// capped at 1), and its sign comes from which side of the line the
							// badge is on. For example, length 0.5 at distance 54 gives 0.0958738
							// * 0.5 * 0.5 * 3 ≈ 0.072.
							if(slash_tame_timer < SLASH_TAME_TIME){
								float sp_len;
								float sp_angle;
								
								Vector2 sub2=new Vector2();
								Vector2 sub3=new Vector2();
								sub2 = VEC2D.Subtract(end, start);
								sub3 = VEC2D.Subtract(pos, start);
								sp_len = GetLinePointDistance2D(start, end, pos);
								if(sp_len > SLASH_RADIUS) sp_len = SLASH_RADIUS;
								sp_len /= SLASH_RADIUS;
								
								if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
									sp_angle = (VEC2D.CrossProduct(sub2, sub3) >= 0) ? SPIN_MAX : -SPIN_MAX;
									sp_angle *= len;
									sp_angle *= sp_len;
									rot_speed = sp_angle * SPIN_SCALE;
								}
							}
						}
					}
				}
				break;
			default:																			break;
			}
		}
	}
	
	/**--------------------------------
	 * SetAISlash
	 */
	private void SetAISlash(Vector2 p_enemy_pos)
	{
		// The AI's slash: full strength (len 1) toward the target, or along +x if the target is
		// the badge's own position, with a random spin between -SPIN_MAX and SPIN_MAX times
		// SPIN_SCALE unless the badge is a grave.
		Vector2 dir=new Vector2();
		float len;
		float sp_angle;
		dir = VEC2D.Subtract(p_enemy_pos, pos);
		if(dir.x != 0 || dir.y != 0){
			dir = VEC2D.Normalize(dir);
		}else{dir.x = 1.0f;dir.y = 0.0f;}
		len = 1.0f;
		SetSlash(dir, len);
		if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
			sp_angle = UnityEngine.Random.Range(0.0f,SPIN_MAX*2) - SPIN_MAX;
		
			rot_speed = sp_angle * SPIN_SCALE;
		}
	}
	
	/**--------------------------------
	 * SearchPanelCircle
	 */
	private Vector2 SearchPanelCircle(int iradius , int itarget_min , int itarget_max)
	{
		// Walks square rings of cells around the badge and returns the first probe point whose
		// panel type is between itarget_min and itarget_max, or (-1,-1) if none is found. Ring 1
		// starts at the upper-left neighbour and takes 2 steps right, 2 down, 2 left and 2 up,
		// covering all eight neighbours. Each later ring starts one cell further up and left with
		// sides two cells longer.
		int pcnt;
		Vector2 pos=new Vector2();
		Vector2 ret = new Vector2();
		pos.x = this.pos.x - PANEL_W;
		pos.y = this.pos.y - PANEL_H;
		for(pcnt = 1; pcnt <= iradius; pcnt++){
			int n;
			int type;
			for(n = 0;n < pcnt * 2;n++){
				type = GetPanelType(pos,p_stage_data);
				if(type >= itarget_min && type <= itarget_max){return pos;}
				pos.x += PANEL_W;
			}
			for(n = 0;n < pcnt * 2;n++){
				type = GetPanelType(pos,p_stage_data);
				if(type >= itarget_min && type <= itarget_max){return pos;}
				pos.y += PANEL_H;
			}
			for(n = 0;n < pcnt * 2;n++){
				type = GetPanelType(pos,p_stage_data);
				if(type >= itarget_min && type <= itarget_max){return pos;}
				pos.x -= PANEL_W;
			}
			for(n = 0;n < pcnt * 2;n++){
				type = GetPanelType(pos,p_stage_data);
				if(type >= itarget_min && type <= itarget_max){return pos;}
				pos.y -= PANEL_H;
			}
			pos.x -= PANEL_W;
			pos.y -= PANEL_H;
		}
		// (-1,-1) is the "not found" value that S_AI_Act_Panel tests for.
		ret.x = -1.0f;ret.y = -1.0f;
		
		return ret;
	}
	
	/**--------------------------------
	 * ComparePanelPos
	 */
	private bool ComparePanelPos(Vector2 ip_pos1 , Vector2 ip_pos2)
	{
		// True when both positions fall in the same 128-pixel cell.
		if(((int)(ip_pos1.x / 128.0f)) != ((int)(ip_pos2.x / 128.0f))){
			return false;
		}
		
		if(((int)(ip_pos1.y / 128.0f)) != ((int)(ip_pos2.y / 128.0f))){
			return false;
		}
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_Panel
	 */
	private bool S_AI_Act_Panel(int iai, int ipanel_min, int ipanel_max, int itime)
	{
		// Shared body of the panel-seeking AI actions. A new start needs a successful probability
		// roll, a matching panel within 3 rings, and a target outside the cell of the last target.
		// Once started, the action keeps slashing toward the remembered target until the badge
		// reaches its cell, then ends.
		if(ai_act_continue != iai){
			if(BadgeAIData.GetAIData(p_ai_data,iai) < UnityEngine.Random.Range(0,65536)){return false;}
			
			Vector2 target_pos=new Vector2();
			target_pos = SearchPanelCircle(3,ipanel_min,ipanel_max);
			
			if(target_pos.x == -1.0f && target_pos.y == -1.0f){return false;}
			
			if(ComparePanelPos(target_pos,ai_act_target_pos)){return false;}
			
			SetAISlash(target_pos);
			
			ai_act_continue = iai;
			ai_act_timer = itime;
			ai_act_target_pos = target_pos;
		}else if(!ComparePanelPos(pos,ai_act_target_pos)){
			SetAISlash(ai_act_target_pos);
		}else{
			ai_act_continue = (int)BEBADGE_AI.AI_ACT_MAX;
		}
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_010
	 */
	private bool S_AI_Act_010()
	{
		// Tries the turn. S_MainNormalAI's loop starts after this action, so only S_MainHole calls
		// it, as the AI's attempt to escape a hole.
		if(ai_act_continue != (int)BEBADGE_AI.AI_ACT_010){
			if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_010) < UnityEngine.Random.Range(0,65536)){return false;}
		}
		SetSpecialTurn();
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_020
	 */
	private bool S_AI_Act_020()
	{
		// Looks up to 4 frames ahead at the current speed. For example, at (10,0) it probes pos +
		// 10 through pos + 40. If a hole is found, it slashes toward pos - speed, against its own
		// motion.
		if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_020) < UnityEngine.Random.Range(0,65536)){return false;}
		
		int n;
		Vector2 target_pos;
		target_pos = new Vector2();
		target_pos = pos;
		
		for(n = 0;n < AI_ACT_020_SEARCH_NUM;n++){
			target_pos = VEC2D.Add(target_pos,speed);
			if(GetPanelType(target_pos,p_stage_data) == (int)OTOSU_PANEL.PANEL_HOLE){break;}
		}
		
		if(n >= AI_ACT_020_SEARCH_NUM){return false;}
		
		target_pos = VEC2D.Subtract(pos,speed);
		
		SetAISlash(target_pos);
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_030
	 */
	private bool S_AI_Act_030()
	{
		// Attacks the nearest stunned enemy within 600. While continuing, it re-aims each frame as
		// long as the target can still be found by IsSearch.
		if(ai_act_continue != (int)BEBADGE_AI.AI_ACT_030){
			if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_030) < UnityEngine.Random.Range(0,65536)){return false;}
			
			int target_pb_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadgePiyo(idx);
			
			if(target_pb_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
			
			if(VEC2D.Distance(pos,BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_pb_num)) > AI_ACT_030_DISTANCE){return false;}
			
			SetAISlash(BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_pb_num));
			
			ai_act_continue = (int)BEBADGE_AI.AI_ACT_030;
			ai_act_timer = AI_ACT_030_CONTINUE_TIME;
			
			p_ai_act_target_badge = target_pb_num;
		}else{
			int target_pb_num = p_ai_act_target_badge;
			if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[target_pb_num].Tsk_OtosuGame_badge_IsSearch(SEARCH_MAX)){
				SetAISlash(BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_pb_num));
			}
		}
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_032
	 */
	private bool S_AI_Act_032()
	{
		// Evades the nearest enemy using a needle when it is within 210 (150 * 1.4). The target is
		// the mirror point pos - (enemy - pos), so the slash pushes straight away from the enemy.
		if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_032) < UnityEngine.Random.Range(0,65536)){return false;}
	
		int enemy_num;
		Vector2 target_pos=new Vector2();
		
		enemy_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadgeNeedle(idx);
		if(enemy_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
		if(VEC2D.Distance(pos, BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(enemy_num)) > AI_ACT_032_DISTANCE){return false;}
		
		target_pos = VEC2D.Subtract(BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(enemy_num), pos);
		target_pos = VEC2D.Subtract(pos, target_pos);
		SetAISlash(target_pos);
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_034
	 */
	private bool S_AI_Act_034()
	{
		// Counters a needle enemy within 210 with the hammer, only while moving slower than 9.
		if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_034) < UnityEngine.Random.Range(0,65536)){return false;}
		
		if(hammer_num <= 0){return false;}
		
		if(VEC2D.Mag(speed) >= AI_ACT_034_SPEED_MAX){return false;}
		
		int target_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadgeNeedle(idx);
		
		if(target_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
		
		float len = VEC2D.Distance(pos,BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_num));
		if(len > AI_ACT_034_DISTANCE){return false;}
		
		SetSpecialHammer();
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_036
	 */
	private bool S_AI_Act_036()
	{
		// Counters a hammer enemy within 210 with the meteor.
		if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_036) < UnityEngine.Random.Range(0,65536)){return false;}
		
		if(meteo_num <= 0){return false;}
		
		int target_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadgeHammer(idx);
		
		if(target_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
		
		float len = VEC2D.Distance(pos,BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_num));
		if(len > AI_ACT_036_DISTANCE){return false;}
		
		SetSpecialMeteo();
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_038
	 */
	private bool S_AI_Act_038()
	{
		// Counters a meteor enemy within 210 with the needle, only while moving slower than 9.
		if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_038) < UnityEngine.Random.Range(0,65536)){return false;}
		
		if(needle_num <= 0){return false;}
		
		if(VEC2D.Mag(speed) >= AI_ACT_038_SPEED_MAX){return false;}
		
		int target_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadgeMeteo(idx);
		
		if(target_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
		
		float len = VEC2D.Distance(pos,BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_num));
		if(len > AI_ACT_038_DISTANCE){return false;}
		
		SetSpecialNeedle();
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_040
	 */
	private bool S_AI_Act_040()
	{
		// Uses the needle on any enemy within its 150 reach while moving slower than 9.
		if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_040) < UnityEngine.Random.Range(0,65536)){return false;}
		
		if(needle_num <= 0){return false;}
		
		if(VEC2D.Mag(speed) >= AI_ACT_040_SPEED_MAX){return false;}
		int target_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadge(idx);
		
		if(target_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
		
		float len = VEC2D.Distance(pos,BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_num));
		if(len > NEEDLE_ATTACK_RADIUS){return false;}
		
		SetSpecialNeedle();
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_050
	 */
	private bool S_AI_Act_050()
	{
		// Uses the hammer on any enemy within its 300 reach while moving slower than 9.
		if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_050) < UnityEngine.Random.Range(0,65536)){return false;}
		
		if(hammer_num <= 0){return false;}
		
		if(VEC2D.Mag(speed) >= AI_ACT_050_SPEED_MAX){return false;}
		
		int target_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadge(idx);
		
		if(target_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
		float len = VEC2D.Distance(pos,BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_num));
		if(len > HAMMER_ATTACK_RADIUS){return false;}
		
		SetSpecialHammer();
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_060
	 */
	private bool S_AI_Act_060()
	{
		// Uses the meteor on any enemy within 300.
		if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_060) < UnityEngine.Random.Range(0,65536)){return false;}
		
		if(meteo_num <= 0){return false;}
		int target_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadge(idx);
		
		if(target_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
		float len = VEC2D.Distance(pos,BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_num));
		if(len > METEO_ATTACK_RADIUS){return false;}
		
		SetSpecialMeteo();
		
		return true;		
	}
	
	/**--------------------------------
	 * S_AI_Act_070
	 */
	private bool S_AI_Act_070()
	{
		// Rams the nearest enemy within 600, re-aiming while the target stays findable.
		if(ai_act_continue != (int)BEBADGE_AI.AI_ACT_070){
			if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_070) < UnityEngine.Random.Range(0,65536)){return false;}
			
			int target_pb_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadge(idx);
			
			if(target_pb_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
			if(VEC2D.Distance(pos,BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_pb_num)) > AI_ACT_070_DISTANCE){return false;}
			SetAISlash(BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_pb_num));
			
			ai_act_continue = (int)BEBADGE_AI.AI_ACT_070;
			ai_act_timer = AI_ACT_070_CONTINUE_TIME;
			
			p_ai_act_target_badge = target_pb_num;
		}else{
			int target_pb_num = p_ai_act_target_badge;
			if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[target_pb_num].Tsk_OtosuGame_badge_IsSearch(SEARCH_MAX)){
				SetAISlash(BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_pb_num));
			}
		}
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_080
	 */
	private bool S_AI_Act_080()
	{
		// While on a stealth panel, this action claims the frame and returns true for its continue
		// time, so the actions after it in the table do not run.
		if(ai_act_continue != (int)BEBADGE_AI.AI_ACT_080){
			if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_080) < UnityEngine.Random.Range(0,65536)){return false;}
		
			if(GetPanelType(pos,p_stage_data) != (int)OTOSU_PANEL.PANEL_STEALTH){return false;}
			ai_act_continue = (int)BEBADGE_AI.AI_ACT_080;
			ai_act_timer = AI_ACT_080_CONTINUE_TIME;
		}
		
		return true;
	}
	
	/**--------------------------------
	 * S_AI_Act_090
	 */
	private bool S_AI_Act_090()
	{
		return S_AI_Act_Panel((int)BEBADGE_AI.AI_ACT_090,(int)OTOSU_PANEL.PANEL_STEALTH,(int)OTOSU_PANEL.PANEL_STEALTH,AI_ACT_090_CONTINUE_TIME);
	}
	
	/**--------------------------------
	 * S_AI_Act_100
	 */
	private bool S_AI_Act_100()
	{
		return S_AI_Act_Panel((int)BEBADGE_AI.AI_ACT_100,(int)OTOSU_PANEL.PANEL_WARP,(int)OTOSU_PANEL.PANEL_WARP,AI_ACT_100_CONTINUE_TIME);
	}
	
	/**--------------------------------
	 * S_AI_Act_110
	 */
	private bool S_AI_Act_110()
	{
		return S_AI_Act_Panel((int)BEBADGE_AI.AI_ACT_110,(int)OTOSU_PANEL.PANEL_JUMP,(int)OTOSU_PANEL.PANEL_JUMP,AI_ACT_110_CONTINUE_TIME);
	}
	
	/**--------------------------------
	 * S_AI_Act_120
	 */
	private bool S_AI_Act_120()
	{
		// One search covers every dash panel, because PANEL_DUSH_U to PANEL_DUSH_L are consecutive
		// values.
		return S_AI_Act_Panel((int)BEBADGE_AI.AI_ACT_120,(int)OTOSU_PANEL.PANEL_DUSH_U,(int)OTOSU_PANEL.PANEL_DUSH_L,AI_ACT_120_CONTINUE_TIME);
	}
	
	/**--------------------------------
	 * S_AI_Act_130
	 */
	private bool S_AI_Act_130()
	{
		// The last fallback: slash at the nearest enemy at any distance.
		if(ai_act_continue != (int)BEBADGE_AI.AI_ACT_130){
			if(BadgeAIData.GetAIData(p_ai_data,(int)BEBADGE_AI.AI_ACT_130) < UnityEngine.Random.Range(0,65536)){return false;}
			
			int target_pb_num = BeBadge_Scene_Game.SceneGameBuf.GetNearBadge(idx);
			
			if(target_pb_num == TSK_Badge_Manager.ENEMYPOS_NONE){return false;}
			
			SetAISlash(BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_pb_num));
			
			ai_act_continue = (int)BEBADGE_AI.AI_ACT_130;
			ai_act_timer = AI_ACT_130_CONTINUE_TIME;
			
			p_ai_act_target_badge = target_pb_num;
		}else{
			int target_pb_num = p_ai_act_target_badge;
			if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[target_pb_num].Tsk_OtosuGame_badge_IsSearch(SEARCH_MAX)){
				SetAISlash(BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(target_pb_num));
			}
		}
		
		return true;
	}
	
	/**--------------------------------
	 * S_MainNormalAI
	 */
	private void S_MainNormalAI()
	{
		// The AI does nothing while stunned or in the air.
		if(piyo_timer > 0){return;}
		
		if(pos_z != 0.0f){return;}
		
		// The table order follows BEBADGE_AI and sets the priority. The first action that returns
		// true ends the search for this frame.
		aiactDelegate[] func = new aiactDelegate[(int)BEBADGE_AI.AI_ACT_MAX] {
			S_AI_Act_010,
			S_AI_Act_020,
			S_AI_Act_030,
			S_AI_Act_032,
			S_AI_Act_034,
			S_AI_Act_036,
			S_AI_Act_038,
			S_AI_Act_040,
			S_AI_Act_050,
			S_AI_Act_060,
			S_AI_Act_070,
			S_AI_Act_080,
			S_AI_Act_090,
			S_AI_Act_100,
			S_AI_Act_110,
			S_AI_Act_120,
			S_AI_Act_130
		};

		// Starts at AI_ACT_020. AI_ACT_010, the turn, is reached only from S_MainHole.
		for(int i = (int)BEBADGE_AI.AI_ACT_010+1;i < (int)BEBADGE_AI.AI_ACT_MAX;i++)
		{
			if(func[i]()){break;}
		}
	}
	
	/**--------------------------------
	 * S_MainPiyo
	 */
	private void S_MainPiyo()
	{
		sub_timer--;
		if(sub_timer <= 0){
			state = BadgeState.STATE_NORMAL;
			pen_mode = BadgePenMode.MODE_NULL;
		}
	}
	
	/**--------------------------------
	 * S_MainWarp
	 */
	private void S_MainWarp()
	{	
		switch((WarpState)sub_state)
		{
		case WarpState.STATE_IN :
			// The teleport happens only after the entry effect finishes. A (-1,-1) destination
			// leaves the badge where it is, and the exit effect plays either way.
			if(!tsk_warp.Tsk_OtosuGame_warp_IsBusy()){
				Vector2 ppos = new Vector2((int)(pos.x / PANEL_W),(int)(pos.y / PANEL_H));
				Vector2 target;
				target = new Vector2();
				int x = (int)ppos.x;
				int y = (int)ppos.y;
				target = BayBg.GetWarpTargetPos(ppos);
				
				
				if(target.x != -1 && target.y != -1){
					x = (int)target.x;
					y = (int)target.y;
					pos.x = target.x * PANEL_W + (PANEL_W / 2);
					pos.y = target.y * PANEL_H + (PANEL_H / 2);
					trans = true;
					
				}
				// Marking the arrival cell as already visited stops a warp panel there from firing
				// again at once.
				panel_x_old = x;
				panel_y_old = y;
				tsk_warp.Tsk_OtosuGame_warp_WakeUp(pos, (int)WarpState.STATE_OUT);
				sub_state = (int)WarpState.STATE_OUT;
			}
			 break;
		case WarpState.STATE_OUT:
			if(!tsk_warp.Tsk_OtosuGame_warp_IsBusy()){
				state = BadgeState.STATE_NORMAL;
				pen_mode = BadgePenMode.MODE_NULL;
			}
			 break;
		 default:			break;
		}
	}
	
	/**--------------------------------
	 * S_MainHole
	 */
	private void S_MainHole()
	{
		float panel;
		// If the badge was knocked off the hole before the timer ran out, it recovers and its
		// scale is reset.
		if(GetPanelType(pos,p_stage_data) != (int)OTOSU_PANEL.PANEL_HOLE){
			state = BadgeState.STATE_NORMAL;
			pen_mode = BadgePenMode.MODE_NULL;
			afn.x = 1.0f;afn.y = 1.0f;
			return;
		}
		
		// Unless stunned, the badge tries to turn out: the player's badge turns at once if it has
		// stock, and the AI rolls for it.
		if(piyo_timer <= 0){
			if(gsd){
				SetSpecialTurn();
			}else{
				S_AI_Act_010();
			}
		}
		
		// The scale shrinks from 1.0 at sub_timer 30 toward 0.5. For example, at sub_timer 15 it
		// is 0.5 + 0.5 * 15 / 30 = 0.75.
		panel = 0.5f + (0.5f * sub_timer / 30.0f);
		afn.x = panel;
		afn.y = panel;

		if((sub_timer -= 1) <= 0){
			SetDead();
			BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_disappear, pos, draw_ofs);
			is_draw = false;
			tsk_dead.Tsk_OtosuGame_dead_WakeUp();
		}
	}

	/**--------------------------------
	 * S_MainDead
	 */
	private void S_MainDead()
	{
		// When the dead timer ends, SetEntry runs first so the badge is in STATE_ENTRY at the
		// entry cell. Then the next badge in the list is loaded.
		if((sub_timer -= 1) <= 0){
			SetEntry();
			if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
				p_badge_list_pos++;
				if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
					if(badgesprite.gameObject.active == false){
						badgesprite.gameObject.active = true;
					}	
					// Ids above BADGE_ID_GRAVE play the animation one number lower.
					if(p_badge_list[p_badge_list_pos] < BADGE_ID_GRAVE) badgesprite.PlayAnim(p_badge_list[p_badge_list_pos]);
					else badgesprite.PlayAnim(p_badge_list[p_badge_list_pos] - 1);
				}
				
				// The sprite is hidden again whatever happened above. S_AnmProc shows it later,
				// once is_draw and the flicker allow.
				badgesprite.gameObject.active = false;
				tsk_badgecount.Tsk_OtosuGame_badgecount_DecCount();
			}
			if(is_my){
				if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
					bool last;
					// The intro banner is told when this is the last badge, that is, when the next
					// slot is a grave.
					last = p_badge_list[(p_badge_list_pos + 1)] == BADGE_ID_GRAVE ? true : false;
					
					tsk_entry.Tsk_OtosuGame_entry_WakeUp(TSK_Entry.DRAW_IN, last);
				}
			}
			
			if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
				BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_alive, pos, draw_ofs);
			}else{
				// Once the player runs out of badges, the points are reset to 0 and shown.
				point = 0;
				tsk_badgecount.Tsk_OtosuGame_badgecount_SetBP(point);
			}
			// BadgeInit reloads the stocks for the new slot, resets motion and starts
			// invincibility. Any point pop-ups still showing are put to sleep.
			BadgeInit();
			
			for(int pcnt = 0;pcnt < POINT_MAX;pcnt++){
				tsk_point[pcnt].Tsk_OtosuGame_point_Sleep();
			}
		}
	}
	
	/**--------------------------------
	 * S_MainEntry
	 */
	private void S_MainEntry()
	{
		switch((EntryState)sub_state)
		{
		case EntryState.STATE_SLASH:
			// The two entry stages count down in turn. The own player's banner changes to its
			// select display between them.
			if((entry_timer -= 1) <= 0){
				if(is_my){tsk_entry.Tsk_OtosuGame_entry_WakeUp(TSK_Entry.DRAW_SELECT, false);}
				entry_timer = ENTRY_IN_TIME;
				sub_state = (int)EntryState.STATE_IN;
			}
			break;
		case EntryState.STATE_IN:
			if((entry_timer -= 1) <= 0){
				state = BadgeState.STATE_NORMAL;
				pen_mode = BadgePenMode.MODE_NULL;
			}
			break;
		default:							break;
		}
	}
	
	/**--------------------------------
	 * S_MainSpecialNeedle
	 */
	private void S_MainSpecialNeedle()
	{
		if(is_my){
			// Blinks the overlay button while the special runs: the counter toggles every 5 frames
			// and shows the overlay on multiples of 10.
			if(++btn_blink_counter % blinkf == 0){
				if(btn_blink_counter % blinkw == 0)buttonsprite[6].gameObject.active = true;
				else buttonsprite[6].gameObject.active = false;
			}
		}
		// The needle state lasts as long as the needle task is busy.
		if(!tsk_needle.Tsk_OtosuGame_needle_IsBusy()){
			state = BadgeState.STATE_NORMAL;
			pen_mode = BadgePenMode.MODE_NULL;
		}
	}
	
	/**--------------------------------
	 * S_MainSpecialHammer
	 */
	private void S_MainSpecialHammer()
	{
		if(is_my){
			if(++btn_blink_counter % blinkf == 0){
				if(btn_blink_counter % blinkw == 0)buttonsprite[5].gameObject.active = true;
				else buttonsprite[5].gameObject.active = false;
			}
		}
		// The hammer state lasts as long as the hammer task is busy.
		if(!tsk_hammer.Tsk_OtosuGame_hammer_IsBusy()){
			state = BadgeState.STATE_NORMAL;
			pen_mode = BadgePenMode.MODE_NULL;
		}
	}

	/**--------------------------------
	 * S_MainSpecialMeteo
	 */
	private void S_MainSpecialMeteo()
	{
		if(is_my){
			if(++btn_blink_counter % blinkf == 0){
				if(btn_blink_counter % blinkw == 0)buttonsprite[4].gameObject.active = true;
				else buttonsprite[4].gameObject.active = false;
			}
		}
		switch((MeteoState)sub_state)
		{
		// Starts the jump effect, resets height, and moves to STATE_JUMP on the next frame.
		case MeteoState.STATE_INIT:
			sub_timer = METEO_TIME_JUMP;
			sub_state += 1;
			pos_z = 0;
			tsk_meteo.Tsk_OtosuGame_meteo_WakeUpJump(METEO_TIME_JUMP);
			BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_meteor01, pos, draw_ofs);
			break;
		case MeteoState.STATE_JUMP:
			// Rises 10 per frame. When the jump ends, the aiming time comes from the badge's
			// TARGET_TIME parameter.
			pos_z -= 10.0f;
			sub_timer--;
			if(sub_timer <= 0){
				sub_timer = (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.TARGET_TIME];
				sub_state += 1;
			}
			break;
		case MeteoState.STATE_SIGHT:
			// The player moves the landing point by touch, turned into map coordinates with
			// pen_ofs. Points that CheckFloor rejects are skipped, so the badge stays at the last
			// valid spot.
			if(gsd){
				if((pen_flg & PEN_N) != 0){
					Vector2 tpos;
					if(!MiscParam.GetMiscParam.IS_TUSIN){
						tpos = new Vector2(Touch.Position.x,Touch.Position.y);
					}else{
						CommRaw.GameKitControl.TouchState seeTouch = CommRaw.GameKitControl.gettouch(idx);
						tpos = new Vector2(seeTouch.PosX,seeTouch.PosY);
					}
					tpos = VEC2D.Add(pen_ofs, tpos);
					
					if(CheckFloor(tpos, p_stage_data)){
						pos = tpos;
					}
				}
			}else{
				// The AI glides 4.5 per frame toward the nearest enemy. Within 90 it sets
				// sub_timer to 1, so the decrement below locks on this frame.
				int enemynum;
				enemynum = BeBadge_Scene_Game.SceneGameBuf.GetNearBadge(idx);
				if(enemynum != TSK_Badge_Manager.ENEMYPOS_NONE){
					Vector2 posDist=new Vector2();
					float len;
					posDist = VEC2D.Subtract(BeBadge_Scene_Game.SceneGameBuf.GetEnemyPos(enemynum),pos);
					len = VEC2D.Mag(posDist);
					if(len < 90.0f){
						sub_timer = 1;
					}else{
						posDist = VEC2D.Normalize(posDist);
						posDist = VEC2D.MultAdd(4.5f,posDist,pos);
						if(CheckFloor(posDist, p_stage_data)){
							pos = posDist;
						}
					}
				}
			}
			
			sub_timer--;
			// Aiming ends when time runs out or, for a touch player, when the finger lifts.
			if(sub_timer <= 0 || (pen_flg & PEN_UT) != 0){
				sub_timer = METEO_TIME_LOCKON;
				sub_state += 1;
				}
			break;
		case MeteoState.STATE_LOCKON:
			sub_timer--;
			if(sub_timer <= 0){
				tsk_meteo.Tsk_OtosuGame_meteo_WakeUpFall();
				sub_timer = (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.FALL_TIME];
				sub_state += 1;
				BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_meteor02, pos, draw_ofs);
			}
			break;
		case MeteoState.STATE_FALL:
			// Closes the gap to the ground evenly over the FALL_TIME frames. For example, from
			// -200 over 20 frames: -190, -180, and so on, reaching 0 on the last frame.
			pos_z += ((0.0f - pos_z) / sub_timer);
			sub_timer--;
			if(sub_timer <= 0){
				tsk_meteo.Tsk_OtosuGame_meteo_WakeUpLand();

				// Eight smoke puffs spread at 2π * i / 8, that is every 45°.
				for(int i = 0; i < SMOKE_MAX; i++) {
					tsk_smoke[i].Tsk_OtosuGame_smoke_WakeUp(pos, ((2.0f * (float)Math.PI * i) / (float)SMOKE_MAX), METEO_SMOKE_SPEED, METEO_SMOKE_REDUCE, METEO_SMOKE_TIME);
				}
				BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_meteor_ground, pos, draw_ofs);
				sub_timer = METEO_TIME_LAND;
				sub_state += 1;
			
			}
			break;
		// Tsk_OtosuGame_badge_IsSpecial reports the landing hit only when sub_timer is
		// METEO_TIME_LAND - 1, after the first frame of this stage.
		case MeteoState.STATE_LAND:
			sub_timer--;
			if(sub_timer <= 0){
				sub_state += 1;
			}
			break;
		case MeteoState.STATE_END:
			state = BadgeState.STATE_NORMAL;
			pen_mode = BadgePenMode.MODE_NULL;
			break;
		default:							break;
		}
	}
	
	/**--------------------------------
	 * S_MainSpecialTurn
	 */
	private void S_MainSpecialTurn()
	{
		if(is_my){
			if(++btn_blink_counter % blinkf == 0){
				if(btn_blink_counter % blinkw == 0)buttonsprite[7].gameObject.active = true;
				else buttonsprite[7].gameObject.active = false;
			}
		}
		// The badge hangs for TURN_WAIT_TIME frames, with a spark and sound when the wait ends.
		// After that it flies with airborne friction and gravity only, and the turn ends when it
		// lands.
		if(sub_timer > 0){
			sub_timer--;
			if(sub_timer == 0){
				BeBadge_Scene_Game.SceneGameBuf.WakeUpSpark(pos);
				BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_turn02, pos, draw_ofs);
			}
		}else{
			float absorb;
			speed_z += HAMMER_SMOKE_REDUCE;
			absorb = BeBadge_Scene_Game.weight_param_tbl[(int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.WEIGHT_CLASS], 1];
			absorb *= BeBadge_Scene_Game.friction_data[3];
			speed = S_SlowDown(speed, absorb * BADGE_BASESCALE);
			pos = VEC2D.Add(pos, speed);
			pos_z += speed_z;
			if(pos_z > 0.0f){
				pos_z = 0.0f;
				state = BadgeState.STATE_NORMAL;
				pen_mode = BadgePenMode.MODE_NULL;
			}
		}
	}
	
	/**--------------------------------
	 * S_AnmProc
	 */
	private void S_AnmProc()
	{
		// While invincible, bit 1 of the timer hides the sprite on two frames out of every four.
		// zoft nudges the depth by ±0.01 depending on height, and pos_z * FROMDS_SCALE lifts the
		// sprite on screen.
		if(is_draw){
			if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){	
				if((invincible_timer & 0x2) != 0){
					badgesprite.gameObject.active = false;
				}else{
					badgesprite.gameObject.active = true;
				}
				float zoft = 0;
				if(pos_z < 0) zoft = -0.01f;
				else if(pos_z > 0) zoft = 0.01f;
				badgesprite.transform.position = BayBg.calcoffset(new Vector3(((pos.x - draw_ofs.x)), (pos.y + pos_z * FROMDS_SCALE - draw_ofs.y),18f + zoft));
				badgesprite.transform.eulerAngles = new Vector3(0f, 0f, -rot*Mathf.Rad2Deg);
				badgesprite.transform.localScale = new Vector3(afn.x * 1.75f, afn.y * 1.75f,1f);
			}else{
				if((invincible_timer & 0x2) != 0){
					grave_sprite.gameObject.active = false;
				}else{
					grave_sprite.gameObject.active = true;
				}
				float zoft = 0;
				if(pos_z < 0) zoft = -0.01f;
				else if(pos_z > 0) zoft = 0.01f;
				grave_sprite.transform.position = BayBg.calcoffset(new Vector3(((pos.x - draw_ofs.x)), (pos.y + pos_z * FROMDS_SCALE - draw_ofs.y),18f + zoft));
				grave_sprite.transform.eulerAngles = new Vector3(0f, 0f, -rot*Mathf.Rad2Deg);
				// The grave sprite uses scale 1.5 while the badge sprite uses 1.75.
				grave_sprite.transform.localScale = new Vector3(afn.x * BADGE_BASESCALE, afn.y * BADGE_BASESCALE,1f);
			}
		}else{
			if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
				badgesprite.gameObject.active = false;
			}else{
				grave_sprite.gameObject.active = false;
			}
		}
		
		if(is_my){
			// The digits are redrawn only when a stock changed. A tens digit (animation 68 + n /
			// 10) appears only for stocks of 10 or more, while the ones digit (68 + n % 10) always
			// shows.
			if(num_update){
				if(meteo_num >= 10){
                	numsprite[0].gameObject.active = true;
                	numsprite[0].PlayAnim(68 + meteo_num / 10);
            	}else{
                	numsprite[0].gameObject.active = false;
            	}
            	
				numsprite[1].gameObject.active = true;
                numsprite[1].PlayAnim(68 + meteo_num % 10);
                
                if(hammer_num >= 10){
                	numsprite[2].gameObject.active = true;
                	numsprite[2].PlayAnim(68 + hammer_num / 10);
            	}else{
                	numsprite[2].gameObject.active = false;
            	}
            	
				numsprite[3].gameObject.active = true;
                numsprite[3].PlayAnim(68 + hammer_num % 10);
                
               	if(needle_num >= 10){
                	numsprite[4].gameObject.active = true;
                	numsprite[4].PlayAnim(68 + needle_num / 10);
            	}else{
                	numsprite[4].gameObject.active = false;
            	}
            	
				numsprite[5].gameObject.active = true;
                numsprite[5].PlayAnim(68 + needle_num % 10);
                
                if(turn_num >= 10){
                	numsprite[6].gameObject.active = true;
                	numsprite[6].PlayAnim(68 + turn_num / 10);
            	}else{
                	numsprite[6].gameObject.active = false;
            	}
            	
				numsprite[7].gameObject.active = true;
                numsprite[7].PlayAnim(68 + turn_num % 10);
                
				num_update = false;
			}
		}
	}
	
	/**--------------------------------
	 * S_ObjAnmInit
	 */
	private void S_ObjAnmInit()
	{
		// Places the badge sprite once when a life starts, with the same flicker rule as
		// S_AnmProc.
		if(is_draw){
			if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
				if((invincible_timer & 0x2) != 0){
					badgesprite.gameObject.active = false;
				}else{
					badgesprite.gameObject.active = true;
				}
				badgesprite.transform.position = BayBg.calcoffset(new Vector3(((pos.x - draw_ofs.x)), (pos.y + pos_z * FROMDS_SCALE + draw_ofs.y),18f));
				badgesprite.transform.eulerAngles = new Vector3(0f, 0f, -rot*Mathf.Rad2Deg);
				badgesprite.transform.localScale = new Vector3(afn.x * BADGE_BASESCALE, afn.y * BADGE_BASESCALE,1f);
			}
		}else{
			if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
				badgesprite.gameObject.active = false;
			}
		}
	}
	
	/**--------------------------------
	 * S_ObjAnimeInitStealth
	 */
	private void S_ObjAnimeInitStealth()
	{
	}

	/**--------------------------------
	 * S_ObjAnimeInitWB
	 */
	private void S_ObjAnimeInitWB()
	{
	}
	
	/**--------------------------------
	 * BadgeInit
	 */
	private void BadgeInit()
	{
		// Resets everything that belongs to one life: motion, spin, stun, charge and AI memory. It
		// also grants INVINCIBLE_TIME frames of invincibility.
		pen_mode = BadgePenMode.MODE_NULL;
		panel_x_old = 0;
		panel_y_old = 0;
		
		pos_z = 0.0f;
		speed.x  = 0.0f;speed.y  = 0.0f;
		dir_speed.x = 1.0f;dir_speed.y = 0.0f;
		speed_z = 0.0f;
		
		rot = 0.0f;
		rot_speed = 0.0f;
		
		afn.x = 1.0f;afn.y = 1.0f;
		
		track_timer = TRACK_TIME;
		
		piyo_timer = 0;
		
		slash_tame_timer = 0;
		
		tame_timer = 0;
		
		invincible_timer = INVINCIBLE_TIME;
		
		p_last_hit_badge = -1;

		ai_act_continue = (int)BEBADGE_AI.AI_ACT_MAX;
		ai_act_timer = 0;
		p_ai_act_target_badge = -1;
		ai_act_target_pos.x = 0;
		ai_act_target_pos.y = 0;
		
		// Stocks come from the parameters of the badge now in the slot, so each badge in the list
		// brings its own special counts.
		needle_num = (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.NEEDLE_NUM];
		meteo_num  = (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.METEOR_NUM];
		hammer_num = (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.HAMMER_NUM];
		turn_num   = (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.TURN_NUM];

		if(p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE){
			S_ObjAnmInit();
		}
		
		// Buttons with no stock are greyed out to half colour and half alpha.
		if(is_my){
			if(meteo_num==0)	buttonsprite[0].SetColor(new Color(0.5f,0.5f,0.5f,0.5f));
			else				buttonsprite[0].SetColor(new Color(1.0f,1.0f,1.0f,1.0f));
			
			if(hammer_num==0)	buttonsprite[1].SetColor(new Color(0.5f,0.5f,0.5f,0.5f));
			else				buttonsprite[1].SetColor(new Color(1.0f,1.0f,1.0f,1.0f));
			
			if(needle_num==0)	buttonsprite[2].SetColor(new Color(0.5f,0.5f,0.5f,0.5f));
			else				buttonsprite[2].SetColor(new Color(1.0f,1.0f,1.0f,1.0f));
			
			if(turn_num==0)		buttonsprite[3].SetColor(new Color(0.5f,0.5f,0.5f,0.5f));
			else				buttonsprite[3].SetColor(new Color(1.0f,1.0f,1.0f,1.0f));
			
		}
		
		num_update = true;
	}
	
	/**--------------------------------
	 * S_FuncInit
	 */
	public bool S_FuncInit()
	{
		// Per-session reset before the first S_FuncMain. It clears rings, points, input and
		// offsets, places the badge at its entry cell, and then runs BadgeInit and every task's
		// init.
		is_draw = true;
		
		track_idx = 0;
		point_idx = 0;
		point = 0;
		smoke_idx = 0;
		
		pad_trg = 0;
		pen_flg = 0;
		
		draw_ofs.x=0;draw_ofs.y=0;
		pen_ofs.x=0;pen_ofs.y=0;

		pos = BayBg.GetEntryPos(idx);
		pos.x = (pos.x * PANEL_W) + (PANEL_W / 2.0f);
		pos.y = (pos.y * PANEL_H) + (PANEL_H / 2.0f);
		
		trans = true;
		
		BadgeInit();
		
		S_ObjAnimeInitStealth();

		S_ObjAnimeInitWB();
		
		tsk_piyo.S_FuncInit();
		tsk_meteo.S_FuncInit();
		tsk_needle.S_FuncInit();
		tsk_hammer.S_FuncInit();
		
		if(is_my){
			tsk_slash.S_FuncInit();
		}
		
		tsk_marker.S_FuncInit();
		tsk_dead.S_FuncInit();
		tsk_shadow.S_FuncInit();
		tsk_hand.S_FuncInit();
		
		for(int pcnt = 0;pcnt < SMOKE_MAX;pcnt++){
			tsk_smoke[pcnt].S_FuncInit();
		}
		
		for(int pcnt = 0;pcnt < TRACK_MAX;pcnt++){
			tsk_track[pcnt].S_FuncInit();
		}
		
		return true;
	}
	
	/**--------------------------------
	 * S_FuncMain
	 */
	public bool S_FuncMain()
	{
		// Only a gsd badge reads touch input. AI badges leave pad and pen bits as they are.
		if (gsd) {
			//gsdがfalseの時はパッドの操作をしない
			S_Pad ();
			S_Pen ();
		}


		is_draw = true;
		afn.x = 1.0f;afn.y = 1.0f;

		// Global timers tick before the state handlers, so a stun or charge set last frame is
		// already one frame shorter when the handlers see it.
		if(tame_timer > 0){
			tame_timer--;
		}
		
		if(piyo_timer > 0){
			piyo_timer--;
		}
		
		if(invincible_timer > 0){
			invincible_timer--;
		}

		// Only these states use the shared ground physics. Meteo and turn move the badge
		// themselves, and warp, dead and entry do not move it.
		switch(state)
		{
		case BadgeState.STATE_NORMAL:
		case BadgeState.STATE_HOLE:
		case BadgeState.STATE_SPECIAL_NEEDLE:
		case BadgeState.STATE_SPECIAL_HAMMER:
						S_Move();	break;
		default:									break;
		
		}
		
		// Spin is applied and then decays by SPIN_SPEED_REDUCE toward zero without overshooting.
		rot += rot_speed;
		if(rot_speed > 0){
			rot_speed -= SPIN_SPEED_REDUCE;
			if(rot_speed < 0){rot_speed = 0;}
		}else if(rot_speed < 0){
			rot_speed += SPIN_SPEED_REDUCE;
			if(rot_speed > 0){rot_speed = 0;}
		}
		
		// Ends a continued AI action when its timer runs out. This happens before S_MainNormalAI
		// runs in the same frame.
		if(ai_act_timer > 0){
			ai_act_timer -= 1;
			if(ai_act_timer <= 0){
				ai_act_continue = (int)BEBADGE_AI.AI_ACT_MAX;
			}
		}
		
		switch(state)
		{
		case BadgeState.STATE_NORMAL:
			if (gsd) {
				S_MainNormal ();
			} else {
				S_MainNormalAI ();
			}
			break;
		case BadgeState.STATE_WARP:						S_MainWarp();		break;
		case BadgeState.STATE_HOLE:						S_MainHole();		break;
		case BadgeState.STATE_DEAD:	is_draw = false;	S_MainDead();		break;
		case BadgeState.STATE_ENTRY:					S_MainEntry();		break;
		case BadgeState.STATE_SPECIAL_NEEDLE:			S_MainSpecialNeedle();break;
		case BadgeState.STATE_SPECIAL_HAMMER:			S_MainSpecialHammer();break;
		case BadgeState.STATE_SPECIAL_METEO:			S_MainSpecialMeteo();break;
		case BadgeState.STATE_SPECIAL_TURN:				S_MainSpecialTurn();break;
		default:										break;
		}
		
		// Sprites and tasks update after the state logic, so they show this frame's position.
		S_AnmProc();
		
		if(is_my){
			tsk_entry.S_FuncMain();
		}
		
		tsk_piyo.S_FuncMain();
		tsk_meteo.S_FuncMain();
		tsk_needle.S_FuncMain();
		tsk_hammer.S_FuncMain();
		
		if(is_my){
			tsk_slash.S_FuncMain();
		}
		
		tsk_marker.S_FuncMain();
		tsk_dead.S_FuncMain();
		tsk_shadow.S_FuncMain();
		tsk_hand.S_FuncMain();
		tsk_badgecount.S_FuncMain();
		tsk_shadow.S_FuncMain();
		tsk_warp.S_FuncMain();
		
		for(int pcnt = 0;pcnt < POINT_MAX;pcnt++){
			tsk_point[pcnt].S_FuncMain();
		}
		
		for(int pcnt = 0;pcnt < SMOKE_MAX;pcnt++){
			tsk_smoke[pcnt].S_FuncMain();
		}
		
		for(int pcnt = 0;pcnt < TRACK_MAX;pcnt++){
			tsk_track[pcnt].S_FuncMain();
		}
		
		// Local touch is updated last, so the next S_Pen call compares against this frame's state.
		if(!MiscParam.GetMiscParam.IS_TUSIN){
		Touch.Update();
		}
		
		if(is_my){
			switchupdate();
		}
		
		return true;
	}
	
	private void switchupdate()
	{
		// When the state has changed away from a special, that special's button and digits are
		// un-pressed, its overlay is reset, and the button is greyed out if the stock is now 0.
		if(oldState != state){
			switch(oldState)
			{
			case BadgeState.STATE_SPECIAL_NEEDLE:
				buttonsprite[2].SetOffset(Vector3.zero);
				buttonsprite[6].SetOffset(Vector3.zero);
				buttonsprite[6].PlayAnim(shadowbtn);
				numsprite[4].SetOffset(Vector3.zero);
				numsprite[5].SetOffset(Vector3.zero);
				
				if(needle_num == 0) buttonsprite[2].SetColor(new Color(0.5f,0.5f,0.5f,0.5f));
				break;
			case BadgeState.STATE_SPECIAL_HAMMER:
				buttonsprite[1].SetOffset(Vector3.zero);
				buttonsprite[5].SetOffset(Vector3.zero);
				buttonsprite[5].PlayAnim(shadowbtn);
				numsprite[2].SetOffset(Vector3.zero);
				numsprite[3].SetOffset(Vector3.zero);
				
				if(hammer_num == 0) buttonsprite[1].SetColor(new Color(0.5f,0.5f,0.5f,0.5f));
				break;
			case BadgeState.STATE_SPECIAL_METEO:
				buttonsprite[0].SetOffset(Vector3.zero);
				buttonsprite[4].SetOffset(Vector3.zero);
				buttonsprite[4].PlayAnim(shadowbtn);
				numsprite[0].SetOffset(Vector3.zero);
				numsprite[1].SetOffset(Vector3.zero);
				
				if(meteo_num == 0) buttonsprite[0].SetColor(new Color(0.5f,0.5f,0.5f,0.5f));
				break;
			case BadgeState.STATE_SPECIAL_TURN:
				buttonsprite[3].SetOffset(Vector3.zero);
				buttonsprite[7].SetOffset(Vector3.zero);
				buttonsprite[7].gameObject.active = false;
				numsprite[6].SetOffset(Vector3.zero);
				numsprite[7].SetOffset(Vector3.zero);
				
				if(turn_num == 0) buttonsprite[3].SetColor(new Color(0.5f,0.5f,0.5f,0.5f));
				break;
			}
			oldState = state;
		}
	}
	
	private void S_FuncDrawSub()
	{
		// The charge overlay follows the badge only while visible and within the charged period.
		// Otherwise it is hidden.
		if(is_draw && tame_timer > 0){
			anm_wbspr.gameObject.active = true;
			
			anm_wbspr.transform.position = BayBg.calcoffset(new Vector3(((pos.x - draw_ofs.x)), (pos.y + pos_z * FROMDS_SCALE - draw_ofs.y),17.5f));
			
			anm_wbspr.transform.localScale = new Vector3(afn.x * 1.75f, afn.y * 1.75f,1f);
		}else{
			anm_wbspr.gameObject.active = false;
		}
	}

	public bool S_FuncDraw()
	{
		if(is_my){
			tsk_entry.S_FuncDraw();
		}
		
		tsk_piyo.S_FuncDraw();
		tsk_meteo.S_FuncDraw();
		tsk_needle.S_FuncDraw();
		tsk_hammer.S_FuncDraw();
		
		if(is_my){
			tsk_slash.S_FuncDraw();
		}
		
		tsk_marker.S_FuncDraw();
		tsk_dead.S_FuncDraw();
		tsk_shadow.S_FuncDraw();
		tsk_hand.S_FuncDraw();
		tsk_badgecount.S_FuncDraw();
		tsk_shadow.S_FuncDraw();
		tsk_warp.S_FuncDraw();
		
		for(int pcnt = 0;pcnt < POINT_MAX;pcnt++){
			tsk_point[pcnt].S_FuncDraw();
		}
		
		for(int pcnt = 0;pcnt < SMOKE_MAX;pcnt++){
			tsk_smoke[pcnt].S_FuncDraw();
		}
		
		for(int pcnt = 0;pcnt < TRACK_MAX;pcnt++){
			tsk_track[pcnt].S_FuncDraw();
		}
		
		// While the own badge is hidden on a stealth panel, a stealth marker is shown in its
		// place, only to that player. It is not shown while dead, in a hole or entering.
		if(!is_draw){
			if(is_my && state != BadgeState.STATE_DEAD && state != BadgeState.STATE_HOLE && state != BadgeState.STATE_ENTRY){
				anm_stealthspr.gameObject.active = true;
				
				anm_stealthspr.transform.position = BayBg.calcoffset(new Vector3(((pos.x - draw_ofs.x)), (pos.y + pos_z * FROMDS_SCALE - draw_ofs.y),18f));
				
				anm_stealthspr.transform.localScale = new Vector3(1.75f, 1.75f,1f);
				
			}else{
				anm_stealthspr.gameObject.active = false;
			}
		}else{
			anm_stealthspr.gameObject.active = false;
		}

		// The charge overlay may show in these states, and during the meteor only on the ground
		// stages. The needle hides it.
		switch(state)
		{
		case BadgeState.STATE_NORMAL:
		case BadgeState.STATE_HOLE:
		case BadgeState.STATE_DEAD:
		case BadgeState.STATE_ENTRY:
		case BadgeState.STATE_SPECIAL_HAMMER:
		case BadgeState.STATE_SPECIAL_TURN:	S_FuncDrawSub();break;
		case BadgeState.STATE_SPECIAL_METEO:
			switch((MeteoState)sub_state)
			{
			case MeteoState.STATE_INIT:	
			case MeteoState.STATE_JUMP:
			case MeteoState.STATE_END:
				S_FuncDrawSub();
				break;
			default:
				anm_wbspr.gameObject.active = false;
				break;
			}
			break;
		case BadgeState.STATE_SPECIAL_NEEDLE:
			anm_wbspr.gameObject.active = false;
			break;
		default:
			anm_wbspr.gameObject.active = false;
			break;
		
		}
		
		return true;
	}

	public bool S_FuncTerm()
	{
		if(is_my){
			tsk_entry.S_FuncTerm();
		}
		
		tsk_piyo.S_FuncTerm();
		tsk_meteo.S_FuncTerm();
		tsk_needle.S_FuncTerm();
		tsk_hammer.S_FuncTerm();
		
		if(is_my){
			tsk_slash.S_FuncTerm();
		}
		
		tsk_marker.S_FuncTerm();
		tsk_dead.S_FuncTerm();
		tsk_shadow.S_FuncTerm();
		tsk_hand.S_FuncTerm();
		tsk_badgecount.S_FuncTerm();
		tsk_shadow.S_FuncTerm();
		tsk_warp.S_FuncTerm();

		for(int pcnt = 0;pcnt < POINT_MAX;pcnt++){
			tsk_point[pcnt].S_FuncTerm();
		}
		
		for(int pcnt = 0;pcnt < SMOKE_MAX;pcnt++){
			tsk_smoke[pcnt].S_FuncTerm();
		}
		
		for(int pcnt = 0;pcnt < TRACK_MAX;pcnt++){
			tsk_track[pcnt].S_FuncTerm();
		}
		
		// Only the own badge created the HUD sprites, so only it destroys them. The overlay and
		// grave sprites exist for every badge.
		if(is_my){
			for(int n=0;n < 8;n++){
				UnityEngine.Object.Destroy(buttonsprite[n].gameObject);
			}
			for(int n=0;n < 8;n++){
				UnityEngine.Object.Destroy(numsprite[n].gameObject);
			}
		}
		UnityEngine.Object.Destroy(anm_stealthspr.gameObject);
		UnityEngine.Object.Destroy(anm_wbspr.gameObject);
		UnityEngine.Object.Destroy(grave_sprite.gameObject);
		
		return true;
	}

	/**--------------------------------
	 * S_EasyTask_Func
	 */
	public delegate bool taskDelegate();
	private bool S_EasyTask_Func(int proc_no)
	{
		// Runs the lifecycle step by number: 0 init, 1 main, 2 draw, 3 term. Any other number
		// returns false without calling anything.
		taskDelegate[] funcList = new taskDelegate[4] { S_FuncInit, S_FuncMain, S_FuncDraw, S_FuncTerm};

		if( proc_no < 0 || proc_no > 3) return false;
		return funcList[proc_no]();
	}


	/**--------------------------------
	 * Tsk_OtosuGame_badge_Entry
	 */
	public void Tsk_OtosuGame_badge_Entry(int iidx,bool igsd, int ip_stage_data, int[] ibadge_list, bool iis_my, int ip_ai_data)
	{
		int n;
		int gaitou_pb_num = 0;
		
		idx = iidx;
		gsd = igsd;
		p_stage_data = ip_stage_data;
		for(n = 0;n < p_badge_list.Length;n++){
			// Slots above 5 are forced to grave. Ids of 900 and above become id - 900 +
			// BADGE_ID_MAX (for example 902 becomes 307), ids from 305 to 899 become graves, and
			// the rest are copied as they are.
			if(n > 5){p_badge_list[n] = BADGE_ID_GRAVE;}
			else if(ibadge_list[n] >= 900){p_badge_list[n] = ibadge_list[n] - 900 + BADGE_ID_MAX;}
			else if(ibadge_list[n] > BADGE_ID_GRAVE) {p_badge_list[n] = BADGE_ID_GRAVE;}
			else{p_badge_list[n] = ibadge_list[n];}
			// gaitou_pb_num counts the real badges, and the badge counter display starts from it.
			if(p_badge_list[n] != BADGE_ID_GRAVE){gaitou_pb_num++;}
		}
		
		// A badge sprite exists only if the first slot is a real badge.
		if(p_badge_list[0] != BADGE_ID_GRAVE){
                badgesprite = PackedSprite.Instantiate(BayBg.badgePrefab);
                if(p_badge_list[0] < BADGE_ID_GRAVE) badgesprite.PlayAnim(p_badge_list[0]);
                else    badgesprite.PlayAnim(p_badge_list[0] - 1);
		}
		
		anm_stealthspr = PackedSprite.Instantiate(BayBg.uiPrefab);
		anm_stealthspr.CalcCamera = CalcCamera.GetCamera;
		anm_stealthspr.PlayAnim(63);
		anm_stealthspr.gameObject.active = false;
		anm_wbspr = PackedSprite.Instantiate(BayBg.uiPrefab);
		anm_wbspr.CalcCamera = CalcCamera.GetCamera;
		anm_wbspr.PlayAnim(ANM_STEALTH_);
		anm_wbspr.gameObject.active = false;
		
		p_badge_list_pos = 0;
		
		is_my = iis_my;
		
		p_ai_data = ip_ai_data;
		
		tsk_shadow.Tsk_OtosuGame_shadow_Entry(idx);
		tsk_piyo.Tsk_OtosuGame_piyo_Entry(idx);
		tsk_marker.Tsk_OtosuGame_marker_Entry(idx);
		tsk_meteo.Tsk_OtosuGame_meteo_Entry(idx);
		tsk_hammer.Tsk_OtosuGame_hammer_Entry(idx);
		tsk_needle.Tsk_OtosuGame_needle_Entry(idx);
		if(is_my){
			tsk_slash.Tsk_OtosuGame_slash_Entry(idx);
		}
		tsk_hand.Tsk_OtosuGame_hand_Entry(idx);
		tsk_badgecount.Tsk_OtosuGame_badgecount_Entry(idx,is_my);
		tsk_badgecount.Tsk_OtosuGame_badgecount_SetCount(gaitou_pb_num);
		tsk_warp.Tsk_OtosuGame_warp_Entry(idx);
		
		for(n = 0;n < TRACK_MAX;n++){
			tsk_track[n]=new TSK_Track();
			tsk_track[n].Tsk_OtosuGame_track_Entry(idx);
		}
		for(n = 0;n < POINT_MAX;n++){
			tsk_point[n]=new TSK_Point();
			tsk_point[n].Tsk_OtosuGame_point_Entry(idx);
		}
		
		if(is_my){
			tsk_entry.Tsk_OtosuGame_entry_Entry();
	
			for(n=0;n < 8;n++){
			    // The overlay buttons (4 to 7) sit 0.1 deeper than the base buttons. The turn
			    // overlay starts hidden until a turn is used.
			    buttonsprite[n] = PackedSprite.Instantiate(BayBg.uiPrefab, BayBg.instance.calcoffsetbtn(new Vector3(buttonpos_x[n],buttonpos_y[n],15f + ((n >= 4) ? 0.1f : 0f))), Quaternion.identity);
			    buttonsprite[n].CalcCamera = CalcCamera.GetCamera;
				buttonsprite[n].SetSize(_BUTTON_W, _BUTTON_H);
				buttonsprite[n].transform.localScale = new Vector3(0.75f,0.75f,1f);
				buttonsprite[n].PlayAnim(buttonanimno[n]);
			    if(n==7)buttonsprite[n].gameObject.active = false;
			}
			for(n=0;n < 8;n++){
			    numsprite[n] = PackedSprite.Instantiate(BayBg.uiPrefab, BayBg.instance.calcoffsetbtn(new Vector3(numpos_x[n],numpos_y[n],14.95f)), Quaternion.identity);
			    numsprite[n].CalcCamera = CalcCamera.GetCamera;
				numsprite[n].transform.localScale = new Vector3(0.75f,0.75f,1f);
			    numsprite[n].gameObject.active = false;
			}
		}
		
		grave_sprite = PackedSprite.Instantiate(BayBg.uiPrefab);
		grave_sprite.CalcCamera = CalcCamera.GetCamera;
		grave_sprite.PlayAnim(40);
		grave_sprite.gameObject.active = false;
		
		tsk_dead.Tsk_OtosuGame_dead_Entry(idx);
		
		for(int pcnt = 0; pcnt < SMOKE_MAX; pcnt++){
			tsk_smoke[pcnt] = new TSK_Smoke();
			tsk_smoke[pcnt].Tsk_OtosuGame_smoke_Entry(idx);
		}
		
		// The own player sees the entry banner at once, marked as last if there is no second
		// badge.
		if(is_my && p_badge_list[0] != BADGE_ID_GRAVE){
			bool last;
			last = p_badge_list[1] == BADGE_ID_GRAVE ? true : false;
			
			tsk_entry.Tsk_OtosuGame_entry_WakeUp(TSK_Entry.DRAW_IN, last);
		}
		
		map_width = BayBg.GetMapWidth();
		map_height = BayBg.GetMapHeight();

		// Map size is read before SetEntry, which places the badge on the entry cell.
		SetEntry();
		
		if(!MiscParam.GetMiscParam.IS_TUSIN){
		Touch.Start();
		}
	}
	
	/**--------------------------------
	 * S_CheckCollision
	 */
	private bool S_CheckCollision(Vector2 ipos0, Vector2 ispeed0, float iradius0, Vector2 ipos1, Vector2 ispeed1, float iradius1)
	{
		Vector2 sub=new Vector2();
		float proj;

		// Two badges at rest never collide, even when touching.
		if(ispeed0.x == 0.0f && ispeed0.y == 0.0f && ispeed1.x == 0.0f && ispeed1.y == 0.0f){
			return false;
		}

		// Touching badges collide only if at least one is moving toward the other, meaning its
		// velocity has a positive dot product with the direction to the other.
		if(VEC2D.Distance(ipos0, ipos1) <= (iradius0 + iradius1)){
		    sub = VEC2D.Subtract(ipos1, ipos0);
		    proj = VEC2D.DotProduct(sub, ispeed0);
		    if(proj > 0){
		    	return true;
		    }

		    sub = VEC2D.Subtract(ipos0, ipos1);
		    proj = VEC2D.DotProduct(sub, ispeed1);
		    if(proj > 0){
		    	return true;
		    }
		    
		    return false;
		}

		return false;
	}
	
	/**--------------------------------
	 * S_AddNewSpeed
	 */
	private void S_AddNewSpeed(Vector2 idir, float iforce, float iabsorb, float icommunicate)
	{
		// Adds iforce * iabsorb * icommunicate along idir to the current speed, then caps it at
		// MAX_SPEED.
		float v = (iforce * iabsorb);
		v *= icommunicate;
		speed = VEC2D.MultAdd(v, idir, speed);
		speed = CheckSpeedCap(speed);
		if(speed.x != 0 || speed.y != 0){
			dir_speed = VEC2D.Normalize(speed);
		}
	}
	
	/**--------------------------------
	 * S_GetCollisionForce
	 */
	private float S_GetCollisionForce(Vector2 ippos0, Vector2 ipspeed0, Vector2 ippos1, Vector2 ipspeed1, out Vector2 opdir)
	{
		Vector2 dir=new Vector2();
		Vector2 sub = new Vector2(0.0f, 0.0f);
		float k;
		// The force is the size of the relative velocity times the absolute cosine between that
		// velocity and the line of centres. opdir points from the other badge to this one. For
		// example, this at (0,0) moving (5,0) and the other at (100,0) at rest give force 5 and
		// opdir (-1,0).
		float ret = VEC2D.Distance(ipspeed1, ipspeed0);
		dir = VEC2D.Subtract(ipspeed1, ipspeed0);
		dir = VEC2D.Normalize(dir);

		sub = VEC2D.Subtract(ippos0, ippos1);
		if(sub.x != 0 || sub.y != 0){
			sub = VEC2D.Normalize(sub);
		}else{sub.x = 1.0f;sub.y = 0.0f;}
		opdir = sub;
		
		k = VEC2D.DotProduct(dir, sub);
		k = Mathf.Abs(k);
		
		ret *= k;
		return ret;
	}
	
	/**--------------------------------
	 * S_SetCollision
	 */
	private void S_SetCollision(int ipwk1)
	{
		float collision_force;
		Vector2 dir=new Vector2();
		float power;
		float pow_comu;
		
		// Both badges are pushed along dir with opposite signs: this one away from the other, the
		// other away from this one. Each push is tripled if the badge pushed is stunned, scaled by
		// that badge's absorb value (column 2), and scaled by the pusher's column-3 value, which
		// is doubled while the pusher's charge is active.
		collision_force = S_GetCollisionForce(pos, speed, BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].pos, BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].speed, out dir);
		
		//ピヨリ判定
		power = (piyo_timer > 0) ? GETPOINT_PIYO : GETPOINT_NORMAL;
		
		pow_comu = BeBadge_Scene_Game.weight_param_tbl[(int)BeBadge_Parm.badgeparam[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].p_badge_list[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.WEIGHT_CLASS], 3];
		if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].tame_timer > 0){pow_comu *= 2;}
		
		int weightclass;
		weightclass = (int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.WEIGHT_CLASS];
		float absorb;
		absorb = (BeBadge_Scene_Game.weight_param_tbl[weightclass,2]);
		S_AddNewSpeed(dir,collision_force*power,absorb,pow_comu);
		
		// Each badge records the other as its last hitter, so whichever falls first credits the
		// other.
		p_last_hit_badge = ipwk1;
		
		
		power = (BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].piyo_timer > 0) ? GETPOINT_PIYO : GETPOINT_NORMAL;

		pow_comu = BeBadge_Scene_Game.weight_param_tbl[(int)BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.WEIGHT_CLASS], 3];
		if(tame_timer > 0){pow_comu *= 2;}
		
		weightclass = (int)BeBadge_Parm.badgeparam[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].p_badge_list[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.WEIGHT_CLASS];
		absorb = (BeBadge_Scene_Game.weight_param_tbl[weightclass,2]);
		BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].S_AddNewSpeed(dir,-(collision_force*power),absorb,pow_comu);
		BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].p_last_hit_badge = idx;

	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_Collision
	 */
	public bool Tsk_OtosuGame_badge_Collision(int ipwk1)
	{
		// Both badges must be past invincibility, on the ground, and normal or using the needle or
		// hammer.
		if(invincible_timer > 0){return false;}
		
		switch(state)
		{
			case BadgeState.STATE_SPECIAL_NEEDLE:
			case BadgeState.STATE_SPECIAL_HAMMER:
			case BadgeState.STATE_NORMAL:
						if(pos_z != 0.0f){return false;}
			 			break;
			default:	return false;
		}
		
		if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].invincible_timer > 0){return false;}
		switch(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].state)
		{
		case BadgeState.STATE_SPECIAL_NEEDLE:
		case BadgeState.STATE_SPECIAL_HAMMER:
		case BadgeState.STATE_NORMAL:
					if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].pos_z != 0.0f){return false;}
					break;
		default:	return false;
		}
		
		if(S_CheckCollision(pos, speed, BADGE_RADIUS, BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].pos, BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].speed, BADGE_RADIUS)){
			S_SetCollision(ipwk1);
			return true;
		}
		
		return false;
	}

	/**--------------------------------
	 * Tsk_OtosuGame_badge_Overlap
	 */
	public bool Tsk_OtosuGame_badge_Overlap(int ipwk1)
	{
		// Pushes overlapping badges apart by half the overlap each. For example, centres 100 apart
		// with radii 54 overlap by 8, so each moves 4. Identical centres separate along +x.
		if(invincible_timer > 0){return false;}
		
		switch(state)
		{
		case BadgeState.STATE_STOP:
		case BadgeState.STATE_WARP:
		case BadgeState.STATE_ENTRY:
		case BadgeState.STATE_SPECIAL_METEO:return false;
		}
		
		if(pos_z != 0.0f){return false;}
		
		
		if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].invincible_timer > 0){return false;}
		
		switch(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].state)
		{
		case BadgeState.STATE_STOP:
		case BadgeState.STATE_WARP:
		case BadgeState.STATE_ENTRY:
		case BadgeState.STATE_SPECIAL_METEO:
					return false;
		default:
					if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].pos_z != 0.0f){return false;}
					break;
		}
		float dist;
		if((dist = VEC2D.Distance(pos, BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].pos)) <= (BADGE_RADIUS * 2)){
			Vector2 birth=new Vector2();
			dist = (BADGE_RADIUS * 2) - dist;
			birth = VEC2D.Subtract(pos, BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].pos);
			if(birth.x == 0.0f && birth.y == 0.0f){
				birth.x = 1.0f;birth.y =0.0f;
			}else{
				birth = VEC2D.Normalize(birth);
			}
			pos = VEC2D.MultAdd(dist / 2, birth, pos);
			BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].pos = VEC2D.MultAdd(-dist / 2, birth, BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipwk1].pos);
			return true;
		}
		
		return false;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_Obstacle
	 */
	public bool Tsk_OtosuGame_badge_Obstacle(Vector2 iPos, float iRadius)
	{
		// Only normal, needle, hammer and turn states react to obstacles.
		Vector2 pw_pos = iPos;
		Vector2 pTrans=new Vector2();
		float pw_rad = iRadius;
		
		switch(state)
		{
		case BadgeState.STATE_SPECIAL_NEEDLE:
		case BadgeState.STATE_SPECIAL_HAMMER:
		case BadgeState.STATE_SPECIAL_TURN:
		case BadgeState.STATE_NORMAL:
			break;
		default:	return false;
		}
		
		pTrans.x = 0.0f;pTrans.y = 0.0f;
		
		if(VEC2D.Distance(pos, pw_pos) < (BADGE_RADIUS + pw_rad)){
			

			Vector2 speed_tmp=new Vector2();
			float proj;
			speed_tmp = VEC2D.Subtract(pos, pw_pos);
			if(speed_tmp.x != 0 || speed_tmp.y != 0){
				speed_tmp = VEC2D.Normalize(speed_tmp);
			}else{speed_tmp.x = 1.0f;speed_tmp.y =0.0f;}
			
			// Puts the badge exactly at touching distance from the obstacle, then reflects the
			// velocity about the normal and halves it. For example, (10,0) into an obstacle to the
			// right becomes (-10,0) and then (-5,0).
			pos = VEC2D.MultAdd((BADGE_RADIUS + pw_rad), speed_tmp, pw_pos);
			
			speed_tmp = VEC2D.Subtract(pw_pos, pos);
			if(speed_tmp.x != 0 || speed_tmp.y != 0){
				speed_tmp = VEC2D.Normalize(speed_tmp);
			}else{speed_tmp.x = 1.0f;speed_tmp.y =0.0f;}
			
			proj = VEC2D.DotProduct(speed, speed_tmp) * 2;
			speed = VEC2D.MultAdd(-proj, speed_tmp, speed);
			if(speed.x != 0 || speed.y != 0){
				speed_tmp = VEC2D.Normalize(speed);
				proj = VEC2D.Mag(speed);
				proj *= 0.5f;
				speed = VEC2D.Mult(proj, speed_tmp);
				dir_speed = speed_tmp;
			}
			
			return true;
		}
		
		return false;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetDir
	 */
	public Vector2 Tsk_OtosuGame_badge_GetDir()
	{
		return dir_speed;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetPos
	 */
	public Vector2 Tsk_OtosuGame_badge_GetPos()
	{
		return pos;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetPosZ
	 */
	public float Tsk_OtosuGame_badge_GetPosZ()
	{
		return pos_z * FROMDS_SCALE;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetOfs
	 */
	public Vector2 Tsk_OtosuGame_badge_GetOfs()
	{
		// Returns the point the camera should follow. It is normally pos. While aiming a meteor it
		// moves 2.25 per call from the current screen centre toward pos. During lock-on it returns
		// centre + (pos - centre) / sub_timer, which reaches pos when sub_timer is 1.
		Vector2 ret=new Vector2();
		Vector2 buf1, buf2, buf3;
		float buf4;
		switch(state)
		{
		case BadgeState.STATE_SPECIAL_METEO:
			switch((MeteoState)sub_state){
			case MeteoState.STATE_SIGHT:
				buf1 = new Vector2(pos.x,pos.y);
				buf2 = new Vector2(pen_ofs.x + (HW_LCD_WIDTH / 2),pen_ofs.y + (HW_LCD_HEIGHT / 2));
				buf1 = VEC2D.Subtract(buf1,buf2);
				if(VEC2D.Mag(buf1) >= 2.25f){
					buf1 = VEC2D.Normalize(buf1);
					ret = VEC2D.MultAdd(2.25f,buf1,buf2);
				}else{
					ret.x = pos.x;
					ret.y = pos.y;
				}
				break;
			case MeteoState.STATE_LOCKON:
				buf3 = new Vector2(pen_ofs.x + (HW_LCD_WIDTH / 2),pen_ofs.y + (HW_LCD_HEIGHT / 2));
				buf4 = 1.0f / sub_timer;
				buf2.x = pos.x;buf2.y = pos.y;
				buf2 = VEC2D.Subtract(buf2,buf3);
				ret = VEC2D.MultAdd(buf4,buf2,buf3);
				break;
			default:
				ret.x = pos.x;
				ret.y = pos.y;
				break;
			}
			break;
		default:
			ret.x = pos.x;
			ret.y = pos.y;
			break;
		}
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_SetDrawOfs
	 */
	public void Tsk_OtosuGame_badge_SetDrawOfs(Vector2 iofs)
	{
		draw_ofs = iofs;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetDrawOfs
	 */
	public Vector2 Tsk_OtosuGame_badge_GetDrawOfs()
	{
		return draw_ofs;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_SetPenOfs
	 */
	public void Tsk_OtosuGame_badge_SetPenOfs(float ix, float iy)
	{
		pen_ofs.x = ix;
		pen_ofs.y = iy;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetPenOfs
	 */
	public Vector2 Tsk_OtosuGame_badge_GetPenOfs()
	{
		return pen_ofs;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsShadow
	 */
	public bool Tsk_OtosuGame_badge_IsShadow()
	{
		bool ret = false;
		
		ret = ((invincible_timer & 0x2) != 0 ) ? false : true;
		
		// False while stopped, warping, in a hole or dead. Otherwise it follows is_draw.
		switch(state)
		{
		case BadgeState.STATE_STOP:
		case BadgeState.STATE_WARP:
		case BadgeState.STATE_HOLE:
		case BadgeState.STATE_DEAD:	ret = false;		break;
		default:			ret = is_draw;		break;
		}
		
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetShadowScale
	 */
	public float Tsk_OtosuGame_badge_GetShadowScale()
	{
		float ret = 1.0f;
		switch(state)
		{
		// During the meteor jump and the second half of the fall the shadow is scaled. In the fall
		// it is 1 - t / FALL_TIME / 2, which for FALL_TIME 20 and t = 5 gives 0.875.
		case BadgeState.STATE_SPECIAL_METEO:
			switch((MeteoState)sub_state){
			case MeteoState.STATE_JUMP:	
				if(sub_timer < 10)ret = sub_timer / 10;
				break;
			case MeteoState.STATE_FALL:
				if(sub_timer < BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.FALL_TIME] / 2){ret = 1.0f - ((float)sub_timer / BeBadge_Parm.badgeparam[p_badge_list[p_badge_list_pos], (int)BeBadge_Parm.BADGEPARAM.FALL_TIME] / 2f);}
				break;
			default:					break;
			}
			break;
		default:			break;
		}
		
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsMarker
	 */
	public int Tsk_OtosuGame_badge_IsMarker()
	{
		int ret = 0;
		
		// Marker type for the meteor's aiming and lock-on stages, or 0 otherwise.
		if(state == BadgeState.STATE_SPECIAL_METEO){
			switch((MeteoState)sub_state)
			{
			case MeteoState.STATE_SIGHT:		ret = (int)MARKER_TYPE.MARKER_TYPE_SIGHT;			break;
			case MeteoState.STATE_LOCKON:		ret = (int)MARKER_TYPE.MARKER_TYPE_LOCKON;			break;
			default:								break;
			}
		}
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsMeteo
	 */
	public bool Tsk_OtosuGame_badge_IsMeteo()
	{
		bool ret = false;
		
		if(state == BadgeState.STATE_SPECIAL_METEO){
			ret = true;
		}
		
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsHammer
	 */
	public bool Tsk_OtosuGame_badge_IsHammer()
	{
		bool ret = false;
		
		if(state == BadgeState.STATE_SPECIAL_HAMMER){
			ret = true;
		}
		
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetHammerAngle
	 */
	public	float Tsk_OtosuGame_badge_GetHammerAngle()
	{
		// Angle opposite the direction of travel.
		float ret = Mathf.Atan2(-dir_speed.y, -dir_speed.x);
		return ret;
	}

	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsNeedle
	 */
	public bool Tsk_OtosuGame_badge_IsNeedle()
	{
		bool ret = false;
		
		if(state == BadgeState.STATE_SPECIAL_NEEDLE){
			ret = true;
		}
		
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsTurn
	 */
	public bool Tsk_OtosuGame_badge_IsTurn()
	{
		bool ret = false;
		
		if(state == BadgeState.STATE_SPECIAL_TURN){
			ret = true;
		}
		
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsSpecial
	 */
	public bool Tsk_OtosuGame_badge_IsSpecial()
	{
		// Fills atk_col with the current attack circles. Needle and hammer report what their tasks
		// give, with the hammer's two parts added together. The meteor reports one circle only on
		// the first landing frame.
		bool ret = false;
		
		switch(state)
		{
		case BadgeState.STATE_SPECIAL_NEEDLE:
			atk_col[0] = tsk_needle.Tsk_OtosuGame_needle_GetSpecial(out atk_col_num);
			if(atk_col_num > 0){ret = true;}
			break;
		case BadgeState.STATE_SPECIAL_HAMMER:
			int tmp;
			atk_col[0] = tsk_hammer.Tsk_OtosuGame_hammer_GetSpecial1(out tmp);
			atk_col_num = tmp;
			atk_col[1] = tsk_hammer.Tsk_OtosuGame_hammer_GetSpecial2(out tmp);
			atk_col_num += tmp;
			if(atk_col_num > 0){ret = true;}
			break;
		case BadgeState.STATE_SPECIAL_METEO:
			switch((MeteoState)sub_state)
			{
			case MeteoState.STATE_LAND:
				if(sub_timer == (METEO_TIME_LAND - 1)){
					ret = true;
					atk_col[0] = tsk_meteo.Tsk_OtosuGame_meteo_GetSpecial();
					atk_col_num = 1;
				}
				break;
			default:								break;
			}
			break;
		default:
			break;
		}
		
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_Special
	 */
	public void Tsk_OtosuGame_badge_Special(int ipdef)
	{

		// The defender is immune in the air, while invincible, while stopped, warping, in a hole,
		// dead, entering or turning, and during the meteor's airborne stages.
		if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].pos_z != 0.0f){return;}
		
		if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].invincible_timer > 0){return;}
		
		switch(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].state)
		{
		case BadgeState.STATE_STOP:
		case BadgeState.STATE_WARP:
		case BadgeState.STATE_HOLE:
		case BadgeState.STATE_DEAD:
		case BadgeState.STATE_ENTRY:
		case BadgeState.STATE_SPECIAL_TURN:	return;
		case BadgeState.STATE_SPECIAL_METEO:
			switch((MeteoState)BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].sub_state)
			{
			case MeteoState.STATE_JUMP:
			case MeteoState.STATE_SIGHT:
			case MeteoState.STATE_LOCKON:
			case MeteoState.STATE_FALL:		return;
			default:							break;
			}
			break;
		default:						break;
		}
		
		// For each attack circle that touches the defender, the effect depends on this badge's
		// special. 1 point is scored unless the defender is already stunned or is a grave.
		for(int pcnt = 0;pcnt < atk_col_num;pcnt++){
			float radius = BADGE_RADIUS + atk_col[pcnt].radius;
			if(VEC2D.Distance(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].pos, atk_col[pcnt].pos) < radius){
				switch(state)
				{
				case BadgeState.STATE_SPECIAL_NEEDLE:
					tsk_needle.Tsk_OtosuGame_needle_Sleep();
					BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_needle_hit, pos, draw_ofs);
					if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].piyo_timer <= 0){
						if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list_pos] != BADGE_ID_GRAVE){SetPoint(1);}
					}
					// The needle pushes the defender straight away from this badge, or along +x if
					// they share a position.
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.x = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].pos.x - pos.x;
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.y = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].pos.y - pos.y;
					
					if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.x != 0 || BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.y != 0){
						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed = VEC2D.Normalize(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed);
					}else{
						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.x = 1;
						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.y = 0;
					}
					
					break;
				case BadgeState.STATE_SPECIAL_HAMMER:
					// The hammer throws the defender at its swing angle minus 90°. A needle the
					// defender is using is broken.
					float angle = 0.0f;
					angle = tsk_hammer.Tsk_OtosuGame_hammer_GetAngle();
					angle -= Mathf.PI / 2.0f;
					tsk_hammer.Tsk_OtosuGame_hammer_Sleep();
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.x = Mathf.Cos(angle);
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.y = Mathf.Sin(angle);
					if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].state == BadgeState.STATE_SPECIAL_NEEDLE){
						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].tsk_needle.Tsk_OtosuGame_needle_WakeUpHahen();
					}
					BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_hummer_hit, pos, draw_ofs);
					if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].piyo_timer <= 0){
						if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list_pos] != BADGE_ID_GRAVE){SetPoint(1);}
					}
					break;
				case BadgeState.STATE_SPECIAL_METEO:
					// A landing meteor breaks a hammer the defender is using and pushes the
					// defender straight away.
					if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].state == BadgeState.STATE_SPECIAL_HAMMER){
						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].tsk_hammer.Tsk_OtosuGame_hammer_WakeUpHahen();
					}
					BeBadge_Scene_Game.SetSEPanVol(SoundManager.eSELabel.SE_baybadge_meteor_hit, pos, draw_ofs);
					if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].piyo_timer <= 0){
						if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list_pos] != BADGE_ID_GRAVE){SetPoint(1); }
					}
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.x = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].pos.x - pos.x;
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.y = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].pos.y - pos.y;
					
					if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.x != 0 || BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.y != 0){
						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed = VEC2D.Normalize(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed);
					}else{
						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.x = 1;
						BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed.y = 0;
					}
					
					break;
				default:					break;
				}
				
				// A defender that is not already stunned is stunned for its PIYO_TIME and put back
				// to STATE_NORMAL, which ends any special it was using.
				if(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].piyo_timer <= 0){
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].piyo_timer = (int)BeBadge_Parm.badgeparam[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.PIYO_TIME];
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].state = BadgeState.STATE_NORMAL;
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].pen_mode = BadgePenMode.MODE_NULL;
					BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].tsk_piyo.Tsk_OtosuGame_piyo_SetTime(BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].piyo_timer);
				}
				
				Vector2 back = new Vector2(0.0f, 0.0f);
				// Knock-back speed is ATTACK_SPEED times the defender's absorb value, along the
				// unit direction set above, which also becomes its dir_speed.
				int weightclass = (int)BeBadge_Parm.badgeparam[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list[BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_badge_list_pos],(int)BeBadge_Parm.BADGEPARAM.WEIGHT_CLASS];
				float spdLen = (ATTACK_SPEED * BeBadge_Scene_Game.weight_param_tbl[weightclass,2]);
				back.x = 0.0f;back.y = 0.0f;
				BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].dir_speed = BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed;
				BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed = VEC2D.MultAdd(spdLen, BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].speed, back);

				// Each badge records the other as its last hitter.
				p_last_hit_badge = ipdef;
				BeBadge_Scene_Game.SceneGameBuf.BadgePlayer[ipdef].p_last_hit_badge = idx;
			}
		}
		
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsPiyo
	 */
	public bool Tsk_OtosuGame_badge_IsPiyo()
	{
		return piyo_timer > 0 ? true : false;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetPiyoTime
	 */
	public int Tsk_OtosuGame_badge_GetPiyoTime()
	{
		return piyo_timer;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetNeedleNum
	 */
	public int Tsk_OtosuGame_badge_GetNeedleNum()
	{
		return needle_num;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetMeteoNum
	 */
	public int Tsk_OtosuGame_badge_GetMeteoNum()
	{
		return meteo_num;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetHammerNum
	 */
	public int Tsk_OtosuGame_badge_GetHammerNum()
	{
		return hammer_num;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetTurnNum
	 */
	public int Tsk_OtosuGame_badge_GetTurnNum()
	{
		return turn_num;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsSlash
	 */
	public bool Tsk_OtosuGame_badge_IsSlash()
	{
		bool ret = false;
		
		// A drag counts as a visible slash only on the ground, in the normal state, and once it is
		// at least TAME_MIN_LENGTH long.
		if(pos_z == 0.0f && state == BadgeState.STATE_NORMAL && pen_mode == BadgePenMode.MODE_SLASH){
			float sub;
			
			sub = VEC2D.Distance(slash_start, slash_end);
			if(sub >= TAME_MIN_LENGTH){
				ret = true;
			}
		}
		
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetSlashPos
	 */
	public void Tsk_OtosuGame_badge_GetSlashPos(out Vector2 istart, out Vector2 iend)
	{
		istart = slash_start;
		iend = slash_end;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsSlashTame
	 */
	public bool Tsk_OtosuGame_badge_IsSlashTame()
	{
		// True once the current drag has been held long enough to charge.
		return (slash_tame_timer >= SLASH_TAME_TIME) ? true : false;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsRader
	 */
	public bool Tsk_OtosuGame_badge_IsRader(int ifind)
	{
		bool ret = false;
		
		// A badge can't be found while stopped, warping, in a hole, dead or entering. On a stealth
		// panel it is found only when a roll of 0 to 65535 falls below ifind.
		switch(state)
		{
		case BadgeState.STATE_STOP:
		case BadgeState.STATE_WARP:
		case BadgeState.STATE_HOLE:
		case BadgeState.STATE_DEAD:
		case BadgeState.STATE_ENTRY:		break;
		default:
			if(GetPanelType(pos,p_stage_data) != (int)OTOSU_PANEL.PANEL_STEALTH){
				ret = true;
			}else if(UnityEngine.Random.Range(0,65536) < ifind){
				ret = true;
			}
			break;
		}
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsSearch
	 */
	public bool Tsk_OtosuGame_badge_IsSearch(int ifind)
	{
		bool ret = false;
		
		// Badges in a hole or graves can't be found.
		if(GetPanelType(pos,p_stage_data) == (int)OTOSU_PANEL.PANEL_HOLE){return false;}

		if(p_badge_list[p_badge_list_pos] == BADGE_ID_GRAVE){return false;}
		
		ret = Tsk_OtosuGame_badge_IsRader(ifind);
		
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetTrans
	 */
	public bool Tsk_OtosuGame_badge_GetTrans()
	{
		// Read-and-clear: the flag set by a teleport is reported once.
		bool ret = trans;
		trans = false;
		return ret;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_IsSurvive
	 */
	public bool Tsk_OtosuGame_badge_IsSurvive()
	{
		return p_badge_list[p_badge_list_pos] != BADGE_ID_GRAVE ? true : false;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_SetBPSurvive
	 */
	public void Tsk_OtosuGame_badge_SetBPSurvive()
	{
		// Survival bonus, which graves do not receive because of SetPoint's check.
		SetPoint(BP_SURVIVE);
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_GetBP
	 */
	public int Tsk_OtosuGame_badge_GetBP()
	{
		return point;
	}
	
	/**--------------------------------
	 * Tsk_OtosuGame_badge_ResetAIAct
	 */
	public void Tsk_OtosuGame_badge_ResetAIAct()
	{
		ai_act_continue = (int)BEBADGE_AI.AI_ACT_MAX;
	}
	
	public void Tsk_OtosuGame_badge_WakeUpHammerSmoke(Vector2 ippos, float iangle)
	{	
		// Takes the next smoke puff in the ring, so the oldest is reused after SMOKE_MAX puffs.
		tsk_smoke[smoke_idx].Tsk_OtosuGame_smoke_WakeUp(ippos, iangle, HAMMER_SMOKE_SPEED, HAMMER_SMOKE_REDUCE, HAMMER_SMOKE_TIME);
		if((smoke_idx += 1) >= SMOKE_MAX){
			smoke_idx = 0;
		}
	}
	public bool Tsk_OtosuGame_badge_IsGrave()
	{
		return p_badge_list[p_badge_list_pos] == BADGE_ID_GRAVE ? true : false;
	}
	public void Tsk_OtosuGame_badge_SleepEntry()
	{
		if(is_my){
			tsk_entry.Tsk_OtosuGame_entry_Sleep();
		}
	}

	public void Tsk_OtosuGame_badge_ClearLastHitBadge(int ip_badge)
	{
		// Forgets the last hitter only if it is the given badge.
		if(p_last_hit_badge == ip_badge){
			p_last_hit_badge = -1;
		}
	}

	public void Tsk_OtosuGame_badge_SleepPoint()
	{
		for(int pcnt=0;pcnt < POINT_MAX;pcnt++){
			tsk_point[pcnt].Tsk_OtosuGame_point_Sleep();
		}
	}
}
