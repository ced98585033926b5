/*
 * Plays and tracks all game audio through one scene-persistent singleton: background music (BGM),
 * sound effects (SE) and language-specific voice streams. Static entry points fetch the instance,
 * look up a SoundInfo through SoundAccess, and load the AudioClip from Resources. Ordinary SE
 * borrow one of a fixed pool of GameObjects, while system SE and streams get a fresh GameObject
 * each time. Every playing SE or stream is kept in a list, and Update removes and cleans up each
 * one once IsEndCheckPlaying reports it finished. BGM is held as a current and a pending object,
 * and a crossfade starts the pending one while the current fades out; Update promotes the pending
 * one once the current has ended.
 */
using System.Collections;
using UnityEngine;

//===========================================================================
/// <summary>
/// SoundManager
/// </summary>
//===========================================================================
public class SoundManager : MonoBehaviour
{
	// ---- Column ---- //
	public enum eBGMLabel{
		/// <summary>
		/// The integer value of each label is its position in this list, starting at 0. GetPlaySE
		/// and ClossFadeBGM compare that integer with SoundInfo.SoundID, so inserting or reordering
		/// labels shifts the value of every later label.
		/// </summary>
		B01,
		B02,
		B02_R,
		B03,
		B03_R,
		B04,
		B04_R,
		B05,
		B06,
		B06_R,
		B08,
		B09,
		B10,
		B11,
		B01E,
		B02E,
		B04E_R,
		Bz01,
		Bz01_R,
		Bz02,
		Bz03,
		Bz03_R,
		Bz04,
		Bz05,
		Bz05E_R,
		Bz06,
		Bz06_R,
		Bz07,
		Bz04E,
		Bz05E,
		Bz07E,
		Bz07E_R,
		Bz08N,
		E01,
		E02,
		E04,
		E05,
		E06,
		F01,
		F02,
		F02_R,
		F03,
		F04,
		F04_R,
		F05,
		F06,
		F07,
		F03E,
		F03E_L,
		F07E,
		F07E_R,
		F08N,
		S01,
		S02,
		S03,
		title,
		Kh01,
		Kh02,
		Kh03,
		ending,
		DL01,
		DL02,
		DL03,
		DL04,
		DL05,
		DL06,
		DL07,
		DL08,
		DL09,
		DL10,
		/// <summary>
		/// Max comes after the last real label, so its integer value equals the number of BGM
		/// labels before it.
		/// </summary>
		Max,
		
	};

	/// <summary>
	/// NONE is pinned to -1 so that the first real effect label still gets 0 and no real label gets
	/// a negative value.
	/// </summary>
	public enum eSELabel{
		NONE = -1,
		SE_field_wo,
		SE_battle_in,
		SE_battle_out,
		SE_pause,
		SE_foot01,
		SE_foot02,
		SE_ene_disappear,
		SE_rensen_whiteout,
		Btl_system_food,
		Btl_result_evo_flash,
		Btl_result_evo_lvup,
		SE_partner_guard,
		SE_btleffect_ug_slash_s,
		SE_btleffect_ug_slash_l,
		SE_btleffect_ug_strike_s,
		SE_btleffect_ug_strike_l,
		SE_btleffect_ug_poke_s,
		SE_btleffect_ug_poke_l,
		SE_btleffect_ug_enemy_s,
		SE_btleffect_ug_enemy_l,
		SE_btleffect_ug_bomb_s,
		SE_btleffect_ug_bomb_l,
		SE_btleffect_ug_light,
		SE_btleffect_ug_ice,
		SE_btleffect_ug_water,
		SE_btleffect_ug_fire,
		SE_btleffect_ug_bluefire,
		SE_btleffect_ug_dark,
		SE_btleffect_ug_thunder,
		SE_btleffect_ug_black,
		SE_psy_burstshot01_03,
		SE_boss_dyingfx01,
		SE_boss_dyingfx02,
		SE_psy_sycokinesis_s,
		SE_psy_burstshot01,
		SE_psy_burstshot01_02,
		SE_psy_swordpierce01,
		SE_psy_sycoquake01,
		SE_psy_straightshot01,
		SE_psy_rockbind01,
		SE_psy_rockbind02,
		SE_psy_rockbind03,
		SE_psy_icebind01,
		SE_psy_icebind02,
		SE_psy_icebind03,
		SE_psy_velocityattack01,
		SE_psy_rockonthunder_drag01,
		SE_coin_get,
		SE_psy_full,
		SE_psy_empty,
		SE_obj_SS01,
		SE_obj_S01,
		SE_obj_M01,
		SE_obj_L01,
		SE_weapon_switch,
		SE_psy_icepillar01,
		SE_psy_psycofall01,
		SE_psy_psycofall01_ground,
		SE_psy_shouryuuken01,
		SE_psy_teleport01_01,
		SE_psy_teleport01_02,
		SE_psy_psycoterritory01_01,
		SE_psy_psycoterritory01_02,
		SE_psy_objbomb01_02,
		SE_psy_objbomb01_03,
		SE_psy_objbomb01_04,
		SE_psy_fireball01_01,
		SE_psy_fireball01_02,
		SE_psy_fireball01_03,
		SE_psy_fireball02_01,
		SE_psy_fireball02_02,
		SE_psy_waterball01_01,
		SE_psy_waterball01_02,
		SE_psy_opticalhold01_01,
		SE_psy_opticalhold01_02,
		SE_psy_fireworks01_02,
		SE_psy_fireworks01_03,
		SE_psy_fireworks01_hit,
		SE_psy_boomerang01,
		SE_psy_psycothunder01,
		SE_psy_streetlive01,
		SE_psy_psycokinesis02,
		Btl_result_badgeget,
		Btl_result_badgeup,
		Btl_result_counterloop,
		Btl_result_rank,
		Btl_system_cursor,
		Btl_system_execute,
		SE_green_light02,
		SE_obje_car,
		SE_obje_corn,
		SE_quickjump02,
		SE_quickjump03,
		SE_flush,
		SE_warning,
		SE_finishmove,
		SE_finishmove_hit,
		SE_green_light,
		SE_ready01,
		SE_ready02,
		SE_noiseerased01,
		SE_noiseerased02,
		SE_gameover,
		SE_peneffectS,
		SE_peneffectM,
		SE_peneffectL,
		SE_psy_hvsword_tame01_01,
		SE_psy_hvsword_tame01_02,
		SE_psy_badgebeam01,
		SE_psy_waterbarrier_boot01,
		SE_psy_waterbarrier_fx01,
		SE_psy_firebarrier_boot01,
		SE_psy_firebarrier_fx01,
		SE_psy_straightshot02_01,
		SE_psy_straightshot02_02,
		SE_psy_straightshot03,
		SE_psy_straightshot04,
		SE_psy_straightshot05,
		SE_psy_straightshot06,
		SE_psy_straightshot07,
		SE_psy_psycofall02,
		SE_psy_firehold_fire01_02,
		SE_psy_psycobomb_bomb01_hit,
		SE_psy_egenerate_shot01_01,
		SE_psy_darkseald_dark01_01,
		SE_psy_psycokinesis03_01,
		SE_psy_psycokinesis03_02,
		SE_psy_psycokinesis03_03,
		SE_psy_hado_01_01,
		SE_psy_hado_01_02,
		SE_psy_rhyme_fly01_01,
		SE_psy_rhyme_fly01_02,
		SE_psy_rhyme_fly01_03,
		SE_psy_pirrar_nobiru01_01,
		SE_psy_pirrar_tobu01_01,
		SE_psy_typhoon_blow01_01,
		SE_psy_typhoon_blow01_hit,
		SE_psy_beat_stab01_01,
		SE_psy_downstab_stab01_01,
		SE_psy_downstab_stab01_02,
		SE_psy_piercestab_stab01_01,
		SE_psy_rollingcut_cut01_01,
		SE_psy_firehold_fire01_01,
		SE_psy_icehold_boot01_01,
		SE_psy_blackhall_hall01_01,
		SE_psy_darkseald_boot01_01,
		SE_psy_psycobomb_bomb01_01,
		SE_psy_psycobomb_bomb01_02,
		SE_psy_psycobomb_bomb01_03,
		SE_psy_egenerate_boot01_01,
		SE_psy_hvsword_swish01_01,
		SE_psy_badge_push,
		SN_se_NzsymbolButa,
		SN_se_NzsymbolButa_appear,
		Menu_Msystem_kinshi,
		Menu_shop_ability,
		Menu_shop_lvup,
		Menu_save,
		SE_jyoukyuu01_door,
		BG_city_ele_arrivalsign,
		BG_city_ele_open,
		SG_shinigamisan_touch,
		SG_shinigamisan_release,
		SG_shinigamisan_kettei,
		DEV_se_scanbadge_appear01,
		DEV_se_scanbadge_appear02,
		DEV_se_scanbadge_susten,
		DEV_se_scanbadge_susten_touch,
		EV_se_select_appear,
		BG_city_car_slow,
		SE_get_item,
		SE_get_keyword,
		SE_mapjump_guard,
		SE_EV_camera,
		BG_city_train_ea001RtoL,
		BG_city_train_ea001LtoR,
		BG_city_carpass_slow,
		BG_city_carpass_fast,
		BG_city_water_sewer,
		BG_city_ambiS,
		BG_city_ambiM,
		BG_city_ambiL,
		BG_city_train,
		BG_city_water_room,
		BG_city_ele_close,
		SN_se_Nzsymbol_appear,
		SN_se_Nztriger_touch,
		SN_se_Nzsymbol_activetouch,
		SN_se_Nz_chain,
		SN_se_Nz_luck_rise,
		Menu_Menter,
		Menu_Mexit,
		Menu_Mscratch,
		Menu_Msystem_scroll,
		Menu_Msystem_cursor,
		Menu_Msystem_return,
		Menu_Msystem_execute,
		Menu_Msystem_click01,
		Menu_Msystem_click02,
		DEV_se_scanbadge_touch,
		DEV_se_surikomibadge_appear,
		DEV_se_surikomibadge_touch,
		DEV_se_surikomibadge_cursor,
		DEV_se_surikomibadge_execute,
		DEV_se_surikomibadge_complete,
		SE_hachikou_touch,
		EV_se_badge,
		EV_se_mail,
		EV_se_timer_flash,
		EV_se_timer,
		EV_se_ene_appear,
		SE_dialog_boxL,
		SE_keyword_switch,
		SE_item_twinkle_loop,
		FD_parasite_bomb,
		FD_game_flash,
		SE_dialog_next,
		SE_dialog_sign,
		BG_HWV_IMD,
		BG_A109_IMD,
		BG_SPAIN_IMD73,
		SE_scanS_open,
		SE_scanS_close,
		SE_scanL_open,
		SE_scanL_close,
		SE_dialog_cutin,
		SE_dialog_box,
		SE_boy_float,
		SE_boy_levelup,
		SE_boy_green_light2,
		SE_boy_thunder_cursor,
		SE_boy_swishA,
		SE_boy_swishB,
		SE_boy_fireS,
		SE_boy_thunder,
		SE_boy_recover_drink,
		SE_girl_ayatsu_blackshadow,
		SE_girl_appear,
		SE_girl_ayatsu_teleport_UP,
		SE_girl_ayatsu_teleport_DOWN,
		SE_girl_airattack,
		SE_girl_airattack_hit,
		SE_girl_SP_Lv2_01,
		SE_girl_SP_Lv2_02,
		SE_girl_SP_Lv3_01,
		SE_girl_SP_Lv3_02,
		SE_girl_SP_Lv3_03,
		SE_girl_SP_Lv3_04,
		SE_girl_SP_Lv3_05,
		SE_girl_SP_Lv3_06,
		SE_girl_bear_attackSP,
		SE_girl_ESP_full,
		SE_girl_dirt_cursor01,
		SE_girl_dirt_cursor02,
		SE_girl_dart_throw,
		SE_girl_dirt_hit,
		SE_joshua_gekisha,
		SE_joshua_SP_Lv1_01,
		SE_joshua_SP_Lv3_01,
		SE_joshua_SP_Lv3_02,
		SE_joshua_SP_Lv3_03,
		SE_joshua_beam,
		SE_joshua_beam_angel,
		SE_joshua_beam_SP,
		SE_joshua_obj_fall,
		SE_joshua_swish,
		SE_joshua_teleport_UP,
		SE_joshua_teleport_DOWN,
		SE_joshua_SP_common,
		SE_joshua_SP_Lv2_01,
		SE_joshua_SP_Lv2_02,
		SE_beat_skate,
		SE_beat_SP_Lv3_hit,
		SE_beat_effect_atk0,
		SE_beat_effect_atk1,
		SE_beat_effect_atk2,
		SE_beat_effect_atk3,
		SE_beat_SP_Lv2_01,
		SE_beat_SP_Lv2_hit,
		SE_beat_SP_Lv3_01,
		SE_beat_SP_Lv3_02,
		SE_beat_SP_Lv3_03,
		SE_frog_appear,
		SE_otama_redeye,
		SE_otama_jump01,
		SE_otama_jump02,
		SE_otama_rollingdamage,
		SE_otama_rollingaround,
		SE_otama_voc_dying,
		SE_frog_babble,
		SE_frog_voc_attack,
		SE_frog_voc_damage,
		SE_frog_voc_dying,
		SE_frog_voc_idle,
		SE_frog_JumpS,
		SE_frog_JumpL,
		SE_frog_Jumphit,
		SE_frog_Jumpkick,
		SE_frog_land,
		SE_wolf_appear,
		SE_wolf_voc_attack,
		SE_wolf_voc_damage,
		SE_wolf_voc_dying,
		SE_wolf_transfer,
		SE_wolf_foot,
		SE_wolf_tail,
		SE_wolf_tranfer_hit,
		SE_wolf_jump_hit,
		SE_bear_voc_shout,
		SE_bear_appear,
		SE_bear_preattacknail,
		SE_bear_preattackjump,
		SE_bear_voc_attack,
		SE_bear_voc_damage,
		SE_bear_voc_dying,
		SE_bear_attack,
		SE_bear_attackSP,
		SE_bear_attackhit,
		SE_sbat_appear02,
		SE_sbat_spotlight,
		SE_sbat_rollingattack01,
		SE_sbat_rollingattack02,
		SE_sbat_firstappear,
		SE_sbat_appear,
		SE_sbat_appearalone,
		SE_sbat_spark,
		SE_sbat_voc_slowattack,
		SE_sbat_voc_fastattack,
		SE_sbat_hit,
		SE_sbat_voc_damage,
		SE_sbat_voc_dying,
		SE_lbat_dyingfx01,
		SE_lbat_dyingfx02,
		SE_lbat_hang,
		SE_lbat_Sflying01,
		SE_lbat_Sflying02,
		SE_lbat_upper,
		SE_lbat_strechFX,
		SE_lbat_flyingattack,
		SE_lbat_crossflap,
		SE_lbat_crossinitial,
		SE_lbat_SP,
		SE_lbat_flap,
		SE_lbat_flap_large,
		SE_lbat_flap_large_hit,
		SE_lbat_beam,
		SE_lbat_hit,
		SE_lbat_voc_attack,
		SE_lbat_voc_damage,
		SE_lbat_voc_dying,
		SE_006_water_in,
		SE_006_water_swirl,
		SE_006_water_sign,
		SE_006_appear,
		SE_006_voc_damage,
		SE_006_voc_dying,
		SE_006_voc_bite,
		SE_006_bite,
		SE_006_splush_SP,
		SE_006_splush,
		SE_006_water_moveS,
		SE_006_water_moveL,
		SE_010_tosshin_idou,
		SE_010_lazerattack_tame,
		SE_010_lazerattack,
		SE_010_spiralattack,
		SE_010_tatoo_kiri,
		SE_010_tatoo_tobashi01,
		SE_010_tatoo_tobashi02,
		SE_010_tosshin_kidou,
		SE_010_tosshin_tobu,
		SE_010_appear,
		SE_010_voc_attack,
		SE_010_voc_damage,
		SE_010_voc_dying,
		SE_010_footstep,
		SE_010_tailattack,
		SE_010_tailattack_hit,
		SE_010_bubbleattack,
		SE_010_fireattack,
		SE_011_obj_fall,
		SE_011_badge_get,
		SE_011_appear,
		SE_011_voc_damage,
		SE_011_voc_dying,
		SE_011_idle,
		SE_011_move,
		SE_011_foot,
		SE_011_wing,
		SE_011B_obj_catch,
		SE_011B_obj_fall,
		SE_011B_obj_ground,
		SE_011B_sp01,
		SE_012_tornade_start,
		SE_012_tornade_end,
		SE_012_appear,
		SE_012_voc_damage,
		SE_012_voc_dying,
		SE_012_idlestart,
		SE_012_idleend,
		SE_012_attack00,
		SE_012_attack00_01,
		SE_012_attack01,
		SE_012_movestart,
		SE_012_moveend,
		SE_013_appear,
		SE_013_voc_attack,
		SE_013_voc_damage,
		SE_013_voc_dying,
		SE_013_needleFX,
		SE_013_needlehit,
		SE_013_bomb_out,
		SE_013_bomb_drop,
		SE_013_bomb_stick,
		SE_013_bomb_targetS,
		SE_013_bomb_targetM,
		SE_013_bomb_targetL,
		SE_013_bomb_timer01,
		SE_013_bomb_timer02,
		SE_013_bomb_expS,
		SE_013_bomb_expM,
		SE_013_bomb_expL,
		SE_014_guard,
		SE_014_tatakitsuke_swish,
		SE_014_tatakitsuke_hit,
		SE_014_tatakitsuke_hitSP,
		SE_014_appear,
		SE_014_voc_damage,
		SE_014_voc_dying,
		SE_014_footstep,
		SE_014_hornattack,
		SE_014_hornattack_hit,
		SE_015_appear,
		SE_015_voc_attack,
		SE_015_voc_damage,
		SE_015_voc_dying,
		SE_015_footstep,
		SE_015_noseattack,
		SE_015_footstamp01,
		SE_015_footstamp02,
		SE_019_dengeki,
		SE_019_appear,
		SE_019_voc_damage,
		SE_019_voc_dying,
		SE_019_tentcle_open_start,
		SE_019_tentcle_open_decay,
		SE_019_move,
		SE_019_segment_start,
		SE_019_segment_end,
		SE_019_needleA,
		SE_019_needleB01,
		SE_019_needleB02,
		SE_019_slowflash,
		SE_021_appear,
		SE_021_voc_attack,
		SE_021_voc_damage,
		SE_021_voc_dying,
		SE_021_flipper,
		SE_021_flipperjump,
		SE_021_gyorai,
		SE_021_gyoraijump,
		SE_022_dril_grind,
		SE_022_voc_attack,
		SE_022_voc_damage,
		SE_022_voc_dying,
		SE_022_holeout01,
		SE_022_holeout02,
		SE_022_holein01,
		SE_022_holein02,
		SE_022_bomb_throw,
		SE_022_bomb_pre,
		SE_022_bomb_exp,
		SE_022_swingattack,
		SE_022_dril_jump,
		SE_022_dril_screw,
		SE_022_dril_hole,
		SE_022_dril_holein,
		SE_023_appear,
		SE_023_voc_damage,
		SE_023_voc_dying,
		SE_023_otakebi,
		SE_023_mushroom01,
		SE_023_change01,
		SE_023_change02,
		SE_023_moyai_fall,
		SE_023_moyai_ground,
		SE_023_gasha_suikomi,
		SE_023_hitodama_appear,
		SE_023_jitodama_roll,
		SE_023_baha01_whiteout,
		SE_023_baha02_move01,
		SE_023_baha03_move02,
		SE_023_baha04_beam01,
		SE_023_baha05_beam02,
		SE_023_baha05_beam03,
		SE_024_appear,
		SE_024_voc_damage,
		SE_024_voc_dying,
		SE_024_child_out,
		SE_024_child_in,
		SE_024_jump,
		SE_024_land,
		SE_024_jumpkick,
		SE_024_upjump_jump,
		SE_024_upjump_preland,
		SE_024_upjump_land,
		SE_024_target,
		SE_024_upper,
		SE_026_timer,
		SE_026_timer0,
		SE_026_move_quick,
		SE_026_tosshin,
		SE_026_invisible,
		SE_026_fs_walk,
		SE_026_fs_run,
		SE_026_voc_odoroki,
		SE_026_voc_ibiki,
		SE_026_voc_escape,
		SE_026_appear,
		SE_026_voc_damage,
		SE_026_voc_dying,
		SE_044_boomerang,
		SE_044_appear,
		SE_044_voc_damage,
		SE_044_voc_dying,
		SE_044_move,
		SE_044_guard,
		SE_044_guard_hit,
		SE_044_attack0,
		SE_044_attack2_A01,
		SE_044_attack2_A02,
		SE_044_attack1_B,
		SE_044_attack3_C01,
		SE_044_attack3_C02,
		SE_044_attack4_D_start,
		SE_044_attack4_D_end,
		SE_B000_appear,
		SE_B000_shadow,
		SE_B000_firing_single,
		SE_B000_firing_wave,
		SE_B000_firing_machine,
		SE_B000_firing_shot,
		SE_B000_move,
		SE_B001_appear,
		SE_B001_charge01,
		SE_B001_charge02,
		SE_B001_charge03,
		SE_B001_focus,
		SE_B001_machine_gun,
		SE_B001_option01,
		SE_B001_option02,
		SE_B001_kage_machine_gun,
		SE_B001_kuukann_tenni_disappear,
		SE_B001_kuukann_tenni_appear,
		SE_B001_move,
		SE_B001_SP01,
		SE_B001_SP02,
		SE_B002_appear,
		SE_B002_blossom,
		SE_B002_fuku_machine_gun,
		SE_B002_homing,
		SE_B002_kaifuku,
		SE_B002_kage_blossom,
		SE_B002_kage_fuku_machine_gun,
		SE_B002_kage_homing,
		SE_B002_kuukann_tenni_disappear,
		SE_B002_kuukann_tenni_appear,
		SE_B002_move,
		SE_B003_skate,
		SE_B003_jump_attack_hit,
		SE_B003_jump_attack,
		SE_B003_kuukann_tenni_disappear,
		SE_B003_kuukann_tenni_appear,
		SE_B003_appear,
		SE_B003_move,
		SE_B003_kinkyori_kougeki,
		SE_B003_tobi_dougu,
		SE_B003_tsuibi_kougeki,
		SE_B004_rain,
		SE_B004_thunder01,
		SE_B004_voc_attack01,
		SE_B004_voc_attack02,
		SE_B004_voc_dying,
		SE_B004_voc_idle,
		SE_B004_voc_pre_attack,
		SE_B004_punch_ground,
		SE_B004_punch_ground_hit,
		SE_B004_punch_big,
		SE_B004_punch_big_hit,
		SE_B004_big_swish,
		SE_B004_big_swish_hit,
		SE_B004_vacuum,
		SE_B004_SPattack01,
		SE_B004_SPattack02,
		SE_B004_SPattack03,
		SE_B004_SPattack04,
		SE_B004_SPattack_hit,
		SE_B004_flash01,
		SE_B004_flash02,
		SE_B006_window_noise,
		SE_B006_footstep,
		SE_B005_ningen_lion_henshin02,
		SE_B006_appear,
		SE_B007_appear,
		SE_B005_kindan_noise_bullet01,
		SE_B005_kindan_noise_bullet02,
		SE_B005_firing_rapid_slow,
		SE_B005_firing_burst,
		SE_B005_appear,
		SE_B005_badge_nage01,
		SE_B005_firing_split,
		SE_B005_firing_shot,
		SE_B005_firing_spiral,
		SE_B005_kuukann_tenni_disappear,
		SE_B005_kuukann_tenni_appear,
		SE_B005_tsuujyou_idou,
		SE_B005_Lion_ningen_henshin,
		SE_B005_ningen_lion_henshin,
		SE_B006_kinnkyori_kougeki_S,
		SE_B006_kinnkyori_kougeki_L,
		SE_B006_tukamikougeki_01,
		SE_B006_tukamikougeki_02,
		SE_B006_kuukann_tenni_disappear,
		SE_B006_kuukann_tenni_appear,
		SE_B007_kinnkyori_kougeki_S,
		SE_B007_kinnkyori_kougeki_L,
		SE_B007_BLion_tosshin_kougeki,
		SE_B008_badge,
		SE_B008_kagebunnshinB_shoumetsu,
		SE_B008_genkakuhoukai,
		SE_B008_kuukann_tenni_disappear,
		SE_B008_kuukann_tenni_appear,
		SE_B008_chaos_S02,
		SE_B008_chaos_L02,
		SE_B008_appear,
		SE_B008_kagebunnshinA_hassei,
		SE_B008_kagebunnshinA_tobashi,
		SE_B008_kagebunnshinB_hassei,
		SE_B008_jittaika,
		SE_B008_jittaika_modoru,
		SE_B008_kage_fumi,
		SE_B008_kage_fumare,
		SE_B008_chaos_fukiagari,
		SE_B008_chaos_S,
		SE_B008_chaos_L,
		SE_B009_shot_lazer,
		SE_B009_rootlazer01,
		SE_B009_rootlazer02,
		SE_B009_rootlazer03,
		SE_B009_appear,
		SE_B009_genelator01,
		SE_B009_genelator02,
		SE_B009_hebi_dashi01,
		SE_B009_hebi_dashi02,
		SE_B009_jikan_teisi01,
		SE_B009_jikan_teisi02,
		SE_B009_wind_mill01,
		SE_B009_wind_mill02,
		SE_B009_move,
		SE_B010_doutai,
		SE_B010_atama_idou,
		SE_B010_atama_modori,
		SE_B010_shita_sashi,
		SE_B010_tama_haki,
		SE_B010_kamituki,
		SE_B010_sword_bomb01,
		SE_B010_sword_bomb02,
		SE_B010_laser,
		SE_B011_koukyuu_kyuushuu01,
		SE_B011_koukyuu_kyuushuu02,
		SE_B011_dying_badge01,
		SE_B011_dying_badge02,
		SE_B011_dying_badge03,
		SE_B011_dying_badge04,
		SE_B011_koukyuu_okuri,
		SE_B011_sword_bomb01,
		SE_B011_sword_bomb02,
		SE_B011_sword_bomb03,
		SE_B011_sword_bomb04,
		SE_B011_sword_bomb05,
		SE_B011_tama_haki,
		SE_B011_laser,
		SE_B011_kousoku_dan01,
		SE_B011_kousoku_dan02,
		SE_B011_kousoku_dan03,
		SE_B011_kamituki,
		SE_baybadge_turn02,
		SE_baybadge_move_tame,
		SE_baybadge_countdown,
		SE_baybadge_alive,
		SE_baybadge_Bpget,
		SE_baybadge_meteor_ground,
		SE_baybadge_turn01,
		SE_baybadge_warp,
		SE_baybadge_jump,
		SE_baybadge_accel,
		SE_baybadge_menu_cursor,
		SE_baybadge_menu_execute,
		SE_baybadge_menu_cancel,
		SE_baybadge_start01,
		SE_baybadge_start02,
		SE_baybadge_finish01,
		SE_baybadge_finish02,
		SE_baybadge_needle_break,
		SE_baybadge_piyori_hit,
		SE_baybadge_arrow,
		SE_baybadge_move,
		SE_baybadge_hit,
		SE_baybadge_piyori,
		SE_baybadge_meteor01,
		SE_baybadge_meteor02,
		SE_baybadge_meteor_hit,
		SE_baybadge_needle01,
		SE_baybadge_needle02,
		SE_baybadge_needle03,
		SE_baybadge_needle_hit,
		SE_baybadge_hummer01,
		SE_baybadge_hummer02,
		SE_baybadge_hummer03,
		SE_baybadge_hummer_hit,
		SE_baybadge_disappear,
		SE_UI_flick,
		SE_UI_pagechange,
		SE_UI_iconfit,
		SE_UI_icondrop,
		SE_UI_iconset,
		SE_UI_gageslide,
		SE_UI_windowopen,
		SE_UI_windowclose,
		SE_cardslide,
		SE_cardstart,
		SE_cardhit,
		SE_cardfail,
		SE_cardreverse,
		SE_cardcombo,
		SE_cardnoise,
		SE_partnerin,
		SE_partnerout,
		SE_synchrohit,
		SE_partnerbadgeon1,
		SE_partnerbadgeon2,
		SE_biitoskate01_lp,
		SE_biitoskate02_lp,
		SE_sync_absorption,
		SE_sync_diffusion,
		SE_sp_start,
		SE_sp_neku_move,
		SE_sp_neku_hit01,
		SE_sp_neku_hit02,
		SE_sp_shiki_fall,
		SE_sp_shiki_landing,
		SE_sp_shiki_disappear,
		SE_sp_nyantan_fall,
		SE_sp_nyantan_hit,
		EV_se_agreement,
		EV_se_barrier_break,
		EV_se_barrier_cancel,
		EV_se_barrier_hit,
		EV_se_mail_erase,
		EV_se_reserve01,
		EV_se_reserve02,
		EV_se_reserve03,
		EV_se_tel_ring_LP,
		EV_se_tel_ring_stop,
		EV_se_timer_disappear,
		EV_se_timer_LP,
		EV_se_whiteoutL,
		EV_se_whiteoutM,
		EV_se_whiteoutS,
		EV_se__train_BG01LP,
		EV_se__train_BG02,
		EV_se_headache,
		EV_se_detection_high,
		EV_se_detection_low,
		EV_se_detection_on,
		EV_se_shiki_warp,
		EV_se_exclamation,
		EV_se_lightning,
		EV_se_bossnoise_diaappear,
		Btl_system_execute_0,
		Btl_system_execute_1,
		/// <summary>
		/// SE_Max comes after the last effect, so its value is the count of real effect labels,
		/// because NONE sits at -1.
		/// </summary>
		SE_Max,
	};
	
	public enum eStreamLabel{
		/// <summary>
		/// STRM_NULL is -1, so real stream labels are numbered from 0. Their integers are matched
		/// against SoundInfo.SoundID in PlayStream through GetPlaySE.
		/// </summary>
		STRM_NULL = -1,
		STRM_neku_btl_op01,
		STRM_neku_btl_op03,
		STRM_neku_btl_op_danger01,
		STRM_neku_btl_atc01,
		STRM_neku_btl_atc02,
		STRM_neku_btl_atc03,
		STRM_neku_btl_atc04,
		STRM_neku_btl_atc05,
		STRM_neku_btl_atc06,
		STRM_neku_btl_atc07,
		STRM_neku_btl_atc08,
		STRM_neku_btl_fb01,
		STRM_neku_btl_fb02,
		STRM_neku_btl_fb03,
		STRM_neku_btl_fb04,
		STRM_neku_btl_fb05,
		STRM_neku_btl_fb06,
		STRM_neku_btl_fb07,
		STRM_neku_btl_fb08,
		STRM_neku_btl_fb09,
		STRM_neku_btl_fb_tame01,
		STRM_neku_btl_tubuyaki01,
		STRM_neku_btl_counter01,
		STRM_neku_btl_cat01,
		STRM_neku_btl_cat02,
		STRM_neku_btl_prs01,
		STRM_neku_btl_prs02,
		STRM_neku_btl_kizukai01,
		STRM_neku_btl_dmg01,
		STRM_neku_btl_dmg02,
		STRM_neku_btl_dmg03,
		STRM_neku_btl_dmg_L01,
		STRM_neku_btl_dmg_L02,
		STRM_neku_btl_pnc01,
		STRM_neku_btl_ovr01,
		STRM_neku_btl_ovr02,
		STRM_neku_btl_spc_shiki01,
		STRM_neku_btl_spc_shiki02,
		STRM_neku_btl_spc_shiki03,
		STRM_neku_btl_spc_yoshua01,
		STRM_neku_btl_spc_yoshua02,
		STRM_neku_btl_spc_yoshua03,
		STRM_neku_btl_spc_biito01,
		STRM_neku_btl_spc_biito02,
		STRM_neku_btl_spc_biito03,
		STRM_neku_btl_win01,
		STRM_neku_btl_win02,
		STRM_neku_btl_win03,
		STRM_neku_btl_win04,
		STRM_neku_btl_rizalt01,
		STRM_neku_btl_rizalt02,
		STRM_neku_fld_01,
		STRM_neku_fld_02,
		STRM_neku_fld_partner01,
		STRM_neku_fld_partner02,
		STRM_neku_fld_goot_L01,
		STRM_neku_fld_goot_S01,
		STRM_neku_fld_average01,
		STRM_neku_fld_notgoot_S01,
		STRM_neku_fld_notgoot_L01,
		STRM_neku_event_odorokiS01,
		STRM_neku_event_odorokiL01,
		STRM_neku_event_odorokiL02,
		STRM_neku_event_yorokobiS01,
		STRM_neku_event_yorokobiL01,
		STRM_neku_event_ikariL01,
		STRM_neku_event_ikariL02,
		STRM_neku_event_odoroki01,
		STRM_neku_event_kumon01,
		STRM_neku_event_akire01,
		STRM_neku_event_neoki01,
		STRM_neku_event_question01,
		STRM_neku_event_question02,
		STRM_shiki_btl_op01,
		STRM_shiki_btl_op03,
		STRM_shiki_btl_op_danger01,
		STRM_shiki_btl_atc01,
		STRM_shiki_btl_atc02,
		STRM_shiki_btl_atc03,
		STRM_shiki_btl_atc04,
		STRM_shiki_btl_atc05,
		STRM_shiki_btl_atc06,
		STRM_shiki_btl_atc07,
		STRM_shiki_btl_atc08,
		STRM_shiki_btl_fb01,
		STRM_shiki_btl_fb02,
		STRM_shiki_btl_fb03,
		STRM_shiki_btl_fb04,
		STRM_shiki_btl_fb05,
		STRM_shiki_btl_fb06,
		STRM_shiki_btl_fb07,
		STRM_shiki_btl_fb08,
		STRM_shiki_btl_fb09,
		STRM_shiki_btl_tubuyaki01,
		STRM_shiki_btl_counter01,
		STRM_shiki_btl_cat01,
		STRM_shiki_btl_cat02,
		STRM_shiki_btl_prs01,
		STRM_shiki_btl_prs02,
		STRM_shiki_btl_kizukai01,
		STRM_shiki_btl_dmg01,
		STRM_shiki_btl_dmg02,
		STRM_shiki_btl_dmg03,
		STRM_shiki_btl_dmg_L01,
		STRM_shiki_btl_dmg_L02,
		STRM_shiki_btl_pnc01,
		STRM_shiki_btl_ovr01,
		STRM_shiki_btl_ovr02,
		STRM_shiki_btl_spc_01,
		STRM_shiki_btl_spc_02,
		STRM_shiki_btl_spc_03,
		STRM_shiki_btl_win01,
		STRM_shiki_btl_win02,
		STRM_shiki_btl_win03,
		STRM_shiki_btl_win04,
		STRM_shiki_btl_rizalt01,
		STRM_shiki_btl_rizalt02,
		STRM_shiki_ayatsu_btl_dmg01,
		STRM_shiki_ayatsu_btl_dmg02,
		STRM_shiki_ayatsu_btl_dmg03,
		STRM_shiki_fld_partner01,
		STRM_shiki_fld_partner02,
		STRM_shiki_fld_goot_L01,
		STRM_shiki_fld_goot_S01,
		STRM_shiki_fld_average01,
		STRM_shiki_fld_notgoot_S01,
		STRM_shiki_fld_notgoot_L01,
		STRM_shiki_event_odorokiS01,
		STRM_shiki_event_odorokiS02,
		STRM_shiki_event_odorokiL01,
		STRM_shiki_event_odorokiL02,
		STRM_shiki_event_yorokobiS01,
		STRM_shiki_event_yorokobiL01,
		STRM_shiki_event_ikariL01,
		STRM_shiki_event_ikariL02,
		STRM_shiki_event_odoroki01,
		STRM_shiki_event_kumon01,
		STRM_shiki_event_akire01,
		STRM_shiki_event_question01,
		STRM_shiki_event_question02,
		STRM_yoshua_btl_op01,
		STRM_yoshua_btl_op03,
		STRM_yoshua_btl_op_danger01,
		STRM_yoshua_btl_atc01,
		STRM_yoshua_btl_atc02,
		STRM_yoshua_btl_atc03,
		STRM_yoshua_btl_atc04,
		STRM_yoshua_btl_atc05,
		STRM_yoshua_btl_atc06,
		STRM_yoshua_btl_atc07,
		STRM_yoshua_btl_atc08,
		STRM_yoshua_btl_fb01,
		STRM_yoshua_btl_fb02,
		STRM_yoshua_btl_fb03,
		STRM_yoshua_btl_fb04,
		STRM_yoshua_btl_fb05,
		STRM_yoshua_btl_fb06,
		STRM_yoshua_btl_fb07,
		STRM_yoshua_btl_fb08,
		STRM_yoshua_btl_fb09,
		STRM_yoshua_btl_tubuyaki01,
		STRM_yoshua_btl_counter01,
		STRM_yoshua_btl_cat01,
		STRM_yoshua_btl_cat02,
		STRM_yoshua_btl_prs01,
		STRM_yoshua_btl_prs02,
		STRM_yoshua_btl_kizukai01,
		STRM_yoshua_btl_dmg01,
		STRM_yoshua_btl_dmg02,
		STRM_yoshua_btl_dmg03,
		STRM_yoshua_btl_dmg_L01,
		STRM_yoshua_btl_dmg_L02,
		STRM_yoshua_btl_pnc01,
		STRM_yoshua_btl_ovr01,
		STRM_yoshua_btl_ovr02,
		STRM_yoshua_btl_spc_01,
		STRM_yoshua_btl_spc_02,
		STRM_yoshua_btl_spc_03,
		STRM_yoshua_btl_win01,
		STRM_yoshua_btl_win02,
		STRM_yoshua_btl_win03,
		STRM_yoshua_btl_win04,
		STRM_yoshua_btl_rizalt01,
		STRM_yoshua_btl_rizalt02,
		STRM_yoshua_fld_partner01,
		STRM_yoshua_fld_partner02,
		STRM_yoshua_fld_goot_L01,
		STRM_yoshua_fld_goot_S01,
		STRM_yoshua_fld_average01,
		STRM_yoshua_fld_notgoot_S01,
		STRM_yoshua_fld_notgoot_L01,
		STRM_yoshua_event_odorokiS01,
		STRM_yoshua_event_odorokiL01,
		STRM_yoshua_event_odorokiL02,
		STRM_yoshua_event_yorokobiS01,
		STRM_yoshua_event_yorokobiL01,
		STRM_yoshua_event_ikariL01,
		STRM_yoshua_event_ikariL02,
		STRM_yoshua_event_odoroki01,
		STRM_yoshua_event_kumon01,
		STRM_yoshua_event_akire01,
		STRM_yoshua_event_question01,
		STRM_yoshua_event_question02,
		STRM_biito_btl_op01,
		STRM_biito_btl_op03,
		STRM_biito_btl_op_danger01,
		STRM_biito_btl_atc01,
		STRM_biito_btl_atc02,
		STRM_biito_btl_atc03,
		STRM_biito_btl_atc04,
		STRM_biito_btl_atc05,
		STRM_biito_btl_atc06,
		STRM_biito_btl_atc07,
		STRM_biito_btl_atc08,
		STRM_biito_btl_fb01,
		STRM_biito_btl_fb02,
		STRM_biito_btl_fb03,
		STRM_biito_btl_fb04,
		STRM_biito_btl_fb05,
		STRM_biito_btl_fb06,
		STRM_biito_btl_fb07,
		STRM_biito_btl_fb08,
		STRM_biito_btl_fb09,
		STRM_biito_btl_tubuyaki01,
		STRM_biito_btl_counter01,
		STRM_biito_btl_cat01,
		STRM_biito_btl_cat02,
		STRM_biito_btl_prs01,
		STRM_biito_btl_prs02,
		STRM_biito_btl_kizukai01,
		STRM_biito_btl_dmg01,
		STRM_biito_btl_dmg02,
		STRM_biito_btl_dmg03,
		STRM_biito_btl_dmg_L01,
		STRM_biito_btl_dmg_L02,
		STRM_biito_btl_pnc01,
		STRM_biito_btl_ovr01,
		STRM_biito_btl_ovr02,
		STRM_biito_btl_spc_01,
		STRM_biito_btl_spc_02,
		STRM_biito_btl_spc_03,
		STRM_biito_btl_win01,
		STRM_biito_btl_win02,
		STRM_biito_btl_win03,
		STRM_biito_btl_win04,
		STRM_biito_btl_rizalt01,
		STRM_biito_btl_rizalt02,
		STRM_biito_fld_partner01,
		STRM_biito_fld_partner02,
		STRM_biito_fld_goot_L01,
		STRM_biito_fld_goot_S01,
		STRM_biito_fld_average01,
		STRM_biito_fld_notgoot_S01,
		STRM_biito_fld_notgoot_L01,
		STRM_biito_event_odorokiS01,
		STRM_biito_event_odorokiL01,
		STRM_biito_event_odorokiL02,
		STRM_biito_event_yorokobiS01,
		STRM_biito_event_yorokobiL01,
		STRM_biito_event_ikariL01,
		STRM_biito_event_ikariL02,
		STRM_biito_event_odoroki01,
		STRM_biito_event_kumon01,
		STRM_biito_event_akire01,
		STRM_biito_event_question01,
		STRM_biito_event_question02,
		STRM_ryme_event_odorokiS01,
		STRM_ryme_event_yorokobiS01,
		STRM_ryme_event_yorokobiM01,
		STRM_ryme_event_yorokobiL01,
		STRM_ryme_event_akire01,
		STRM_ryme_event_question01,
		STRM_kariya_btl_atcS01,
		STRM_kariya_btl_atcS02,
		STRM_kariya_btl_atcS03,
		STRM_kariya_btl_atcS04,
		STRM_kariya_btl_atcM01,
		STRM_kariya_btl_atcM02,
		STRM_kariya_btl_atcM03,
		STRM_kariya_btl_atcM04,
		STRM_kariya_btl_fb01,
		STRM_kariya_btl_fb02,
		STRM_kariya_btl_fb03,
		STRM_kariya_btl_fb04,
		STRM_kariya_btl_fb05,
		STRM_kariya_btl_fb06,
		STRM_kariya_btl_fb07,
		STRM_kariya_btl_dmg01,
		STRM_kariya_btl_dmg02,
		STRM_kariya_btl_dmg03,
		STRM_kariya_btl_dmg_L01,
		STRM_kariya_btl_dmg_L02,
		STRM_kariya_btl_pnc01,
		STRM_kariya_btl_win01,
		STRM_kariya_btl_ovr01,
		STRM_kariya_btl_other01,
		STRM_kariya_btl_other02,
		STRM_kariya_btl_other03,
		STRM_kariya_event_odorokiS01,
		STRM_kariya_event_yorokobiS01,
		STRM_kariya_event_yorokobiM01,
		STRM_kariya_event_yorokobiL01,
		STRM_kariya_event_ikariL01,
		STRM_kariya_event_ikariL02,
		STRM_kariya_event_meirei,
		STRM_kariya_event_akire01,
		STRM_kariya_event_question01,
		STRM_kariya_b_btl_atcS01,
		STRM_kariya_b_btl_atcS02,
		STRM_kariya_b_btl_atcS03,
		STRM_kariya_b_btl_atcS04,
		STRM_kariya_b_btl_atcM01,
		STRM_kariya_b_btl_atcM02,
		STRM_kariya_b_btl_atcM03,
		STRM_kariya_b_btl_atcM04,
		STRM_kariya_b_btl_dmg01,
		STRM_kariya_b_btl_dmg02,
		STRM_kariya_b_btl_dmg03,
		STRM_kariya_b_btl_dmg_L01,
		STRM_kariya_b_btl_dmg_L02,
		STRM_kariya_b_btl_ovr01,
		STRM_yashiro_btl_atcS01,
		STRM_yashiro_btl_atcS02,
		STRM_yashiro_btl_atcS03,
		STRM_yashiro_btl_atcS04,
		STRM_yashiro_btl_atcM01,
		STRM_yashiro_btl_atcM02,
		STRM_yashiro_btl_atcM03,
		STRM_yashiro_btl_atcM04,
		STRM_yashiro_btl_fb01,
		STRM_yashiro_btl_fb02,
		STRM_yashiro_btl_fb03,
		STRM_yashiro_btl_fb04,
		STRM_yashiro_btl_fb05,
		STRM_yashiro_btl_fb06,
		STRM_yashiro_btl_fb07,
		STRM_yashiro_btl_dmg01,
		STRM_yashiro_btl_dmg02,
		STRM_yashiro_btl_dmg03,
		STRM_yashiro_btl_dmg_L01,
		STRM_yashiro_btl_dmg_L02,
		STRM_yashiro_btl_pnc01,
		STRM_yashiro_btl_win01,
		STRM_yashiro_btl_ovr01,
		STRM_yashiro_btl_other01,
		STRM_yashiro_btl_other02,
		STRM_yashiro_btl_other03,
		STRM_yashiro_event_odorokiS01,
		STRM_yashiro_event_yorokobiS01,
		STRM_yashiro_event_yorokobiM01,
		STRM_yashiro_event_yorokobiL01,
		STRM_yashiro_event_ikariL01,
		STRM_yashiro_event_ikariL02,
		STRM_yashiro_event_meirei,
		STRM_yashiro_event_akire01,
		STRM_yashiro_event_question01,
		STRM_yashiro_b_btl_atcS01,
		STRM_yashiro_b_btl_atcS02,
		STRM_yashiro_b_btl_atcS03,
		STRM_yashiro_b_btl_atcS04,
		STRM_yashiro_b_btl_atcM01,
		STRM_yashiro_b_btl_atcM02,
		STRM_yashiro_b_btl_atcM03,
		STRM_yashiro_b_btl_atcM04,
		STRM_yashiro_b_btl_dmg01,
		STRM_yashiro_b_btl_dmg02,
		STRM_yashiro_b_btl_dmg03,
		STRM_yashiro_b_btl_dmg_L01,
		STRM_yashiro_b_btl_dmg_L02,
		STRM_yashiro_b_btl_ovr01,
		STRM_higashi_n_btl_atcS01,
		STRM_higashi_n_btl_atcS02,
		STRM_higashi_n_btl_atcS03,
		STRM_higashi_n_btl_atcS04,
		STRM_higashi_n_btl_atcM01,
		STRM_higashi_n_btl_atcM02,
		STRM_higashi_n_btl_atcM03,
		STRM_higashi_n_btl_atcM04,
		STRM_higashi_n_btl_fb01,
		STRM_higashi_n_btl_fb02,
		STRM_higashi_n_btl_fb03,
		STRM_higashi_n_btl_fb04,
		STRM_higashi_n_btl_fb05,
		STRM_higashi_n_btl_fb06,
		STRM_higashi_n_btl_fb07,
		STRM_higashi_n_btl_dmg01,
		STRM_higashi_n_btl_dmg02,
		STRM_higashi_n_btl_dmg03,
		STRM_higashi_n_btl_dmg_L01,
		STRM_higashi_n_btl_dmg_L02,
		STRM_higashi_n_btl_pnc01,
		STRM_higashi_n_btl_win01,
		STRM_higashi_n_btl_ovr01,
		STRM_higashi_n_btl_ovr02,
		STRM_higashi_n_btl_other03,
		STRM_higashi_n_event_odorokiS01,
		STRM_higashi_n_event_yorokobiS01,
		STRM_higashi_n_event_yorokobiM01,
		STRM_higashi_n_event_yorokobiL01,
		STRM_higashi_n_event_ikariL01,
		STRM_higashi_n_event_ikariL02,
		STRM_higashi_n_event_meirei,
		STRM_higashi_n_event_akire01,
		STRM_higashi_n_event_question01,
		STRM_h_shini_btl_atcS01,
		STRM_h_shini_btl_atcS02,
		STRM_h_shini_btl_atcM02,
		STRM_h_shini_btl_atcM03,
		STRM_h_shini_btl_dmg01,
		STRM_h_shini_btl_dmg02,
		STRM_h_shini_btl_dmg_L01,
		STRM_h_shini_btl_dmg_L02,
		STRM_kita_btl_atcS01,
		STRM_kita_btl_atcS02,
		STRM_kita_btl_atcS03,
		STRM_kita_btl_atcS04,
		STRM_kita_btl_atcM01,
		STRM_kita_btl_atcM02,
		STRM_kita_btl_atcM03,
		STRM_kita_btl_atcM04,
		STRM_kita_btl_fb01,
		STRM_kita_btl_fb02,
		STRM_kita_btl_fb04,
		STRM_kita_btl_fb05,
		STRM_kita_btl_fb06,
		STRM_kita_btl_fb07,
		STRM_kita_btl_dmg01,
		STRM_kita_btl_dmg02,
		STRM_kita_btl_dmg03,
		STRM_kita_btl_dmg_L01,
		STRM_kita_btl_dmg_L02,
		STRM_kita_btl_pnc01,
		STRM_kita_btl_win01,
		STRM_kita_btl_ovr01,
		STRM_kita_event_odorokiS01,
		STRM_kita_event_yorokobiS01,
		STRM_kita_event_yorokobiM01,
		STRM_kita_event_yorokobiL01,
		STRM_kita_event_ikariL01,
		STRM_kita_event_ikariL02,
		STRM_kita_event_akire01,
		STRM_kita_event_question01,
		STRM_kita_n_btl_atcS01,
		STRM_kita_n_btl_atcS02,
		STRM_kita_n_btl_atcS03,
		STRM_kita_n_btl_fb05,
		STRM_kita_n_btl_fb06,
		STRM_kita_n_btl_pnc01,
		STRM_kita_n_btl_win01,
		STRM_kita_n_btl_ovr01,
		STRM_hanekoma_n_btl_atcS01,
		STRM_hanekoma_n_btl_atcS02,
		STRM_hanekoma_n_btl_atcS03,
		STRM_hanekoma_n_btl_atcS04,
		STRM_hanekoma_n_btl_atcM01,
		STRM_hanekoma_n_btl_atcM02,
		STRM_hanekoma_n_btl_atcM03,
		STRM_hanekoma_n_btl_atcM04,
		STRM_hanekoma_n_btl_fb04,
		STRM_hanekoma_n_btl_fb05,
		STRM_hanekoma_n_btl_fb06,
		STRM_hanekoma_n_btl_fb07,
		STRM_hanekoma_n_btl_dmg01,
		STRM_hanekoma_n_btl_dmg02,
		STRM_hanekoma_n_btl_dmg03,
		STRM_hanekoma_n_event_odorokiS01,
		STRM_hanekoma_n_event_yorokobiS01,
		STRM_hanekoma_n_event_yorokobiM01,
		STRM_hanekoma_n_event_yorokobiL01,
		STRM_hanekoma_n_event_ikariL01,
		STRM_hanekoma_n_event_ikariL02,
		STRM_hanekoma_n_event_akire01,
		STRM_hanekoma_n_event_question01,
		STRM_konishi_n_btl_atcS01,
		STRM_konishi_n_btl_atcS02,
		STRM_konishi_n_btl_atcS03,
		STRM_konishi_n_btl_atcS04,
		STRM_konishi_n_btl_atcM01,
		STRM_konishi_n_btl_atcM02,
		STRM_konishi_n_btl_atcM03,
		STRM_konishi_n_btl_atcM04,
		STRM_konishi_n_btl_fb01,
		STRM_konishi_n_btl_fb02,
		STRM_konishi_n_btl_fb03,
		STRM_konishi_n_btl_fb04,
		STRM_konishi_n_btl_fb05,
		STRM_konishi_n_btl_fb06,
		STRM_konishi_n_btl_fb07,
		STRM_konishi_n_btl_dmg01,
		STRM_konishi_n_btl_dmg02,
		STRM_konishi_n_btl_dmg03,
		STRM_konishi_n_btl_dmg_L01,
		STRM_konishi_n_btl_dmg_L02,
		STRM_konishi_n_btl_pnc01,
		STRM_konishi_n_btl_win01,
		STRM_konishi_n_btl_ovr01,
		STRM_konishi_n_btl_other01,
		STRM_konishi_n_btl_other02,
		STRM_konishi_n_event_odorokiS01,
		STRM_konishi_n_event_yorokobiS01,
		STRM_konishi_n_event_yorokobiM01,
		STRM_konishi_n_event_yorokobiL01,
		STRM_konishi_n_event_ikariL01,
		STRM_konishi_n_event_ikariL02,
		STRM_konishi_n_event_meirei,
		STRM_konishi_n_event_akire01,
		STRM_konishi_n_event_question01,
		STRM_minami_btl_atcS01,
		STRM_minami_btl_atcS02,
		STRM_minami_btl_atcS03,
		STRM_minami_btl_atcS04,
		STRM_minami_btl_atcM01,
		STRM_minami_btl_atcM02,
		STRM_minami_btl_atcM03,
		STRM_minami_btl_atcM04,
		STRM_minami_btl_fb01,
		STRM_minami_btl_fb02,
		STRM_minami_btl_fb03,
		STRM_minami_btl_fb04,
		STRM_minami_btl_fb05,
		STRM_minami_btl_fb06,
		STRM_minami_btl_fb07,
		STRM_minami_btl_dmg01,
		STRM_minami_btl_dmg02,
		STRM_minami_btl_dmg03,
		STRM_minami_btl_dmg_L01,
		STRM_minami_btl_dmg_L02,
		STRM_minami_btl_pnc01,
		STRM_minami_btl_win01,
		STRM_minami_btl_ovr01,
		STRM_minami_btl_other01,
		STRM_minami_btl_other02,
		STRM_minami_btl_other03,
		STRM_minami_event_odorokiS01,
		STRM_minami_event_yorokobiS01,
		STRM_minami_event_yorokobiM01,
		STRM_minami_event_yorokobiL01,
		STRM_minami_event_ikariL01,
		STRM_minami_event_ikariL02,
		STRM_minami_event_meirei,
		STRM_minami_event_akire01,
		STRM_minami_event_question01,
		STRM_minami_h_btl_atcS01,
		STRM_minami_h_btl_atcS02,
		STRM_minami_h_btl_atcS03,
		STRM_minami_h_btl_fb06,
		STRM_minami_h_btl_fb07,
		STRM_minami_h_btl_win01,
		STRM_minami_h_btl_ovr01,
		STRM_minami_n_btl_atcS01,
		STRM_minami_n_btl_atcS02,
		STRM_minami_n_btl_atcS03,
		STRM_minami_n_btl_atcS04,
		STRM_minami_n_btl_atcM01,
		STRM_minami_n_btl_atcM02,
		STRM_minami_n_btl_atcM03,
		STRM_minami_n_btl_atcM04,
		STRM_minami_n_btl_fb04,
		STRM_minami_n_btl_fb05,
		STRM_minami_n_btl_fb06,
		STRM_minami_n_btl_dmg01,
		STRM_minami_n_btl_dmg02,
		STRM_minami_n_btl_dmg03,
		STRM_minami_n_btl_ovr01,
		STRM_shopM_koukyu01,
		STRM_shopM_koukyu02,
		STRM_shopM_koukyu03,
		STRM_shopM_koukyu04,
		STRM_shopM_shomin01,
		STRM_shopM_shomin02,
		STRM_shopM_shomin03,
		STRM_shopM_shomin04,
		STRM_shopM_kawarimono01,
		STRM_shopM_kawarimono02,
		STRM_shopM_kawarimono03,
		STRM_shopM_kawarimono04,
		STRM_shopM_fastfood01,
		STRM_shopM_fastfood02,
		STRM_shopM_fastfood03,
		STRM_shopM_fastfood04,
		STRM_shopM_saru01_01,
		STRM_shopM_saru01_02,
		STRM_shopM_saru01_03,
		STRM_shopM_saru02,
		STRM_shopM_saru03,
		STRM_shopM_saru04,
		STRM_shopM_roujin01,
		STRM_shopM_roujin02,
		STRM_shopM_roujin03,
		STRM_shopM_roujin04,
		STRM_shopM_ramen01,
		STRM_shopM_ramen02,
		STRM_shopM_ramen03,
		STRM_shopM_ramen04,
		STRM_shopW_koukyu01,
		STRM_shopW_koukyu02,
		STRM_shopW_koukyu03,
		STRM_shopW_koukyu04,
		STRM_shopW_shomin01,
		STRM_shopW_shomin02,
		STRM_shopW_shomin03,
		STRM_shopW_shomin04,
		STRM_shopW_gal01,
		STRM_shopW_gal02,
		STRM_shopW_gal03,
		STRM_shopW_gal04,
		STRM_shopW_fastfood01,
		STRM_shopW_fastfood02,
		STRM_shopW_fastfood03,
		STRM_shopW_fastfood04,
		STRM_MC_01,
		STRM_MC_02_01,
		STRM_MC_02_02,
		STRM_MC_03,
		STRM_MC_04,
		STRM_MC_05,
		STRM_EV_strmse_cheer,
		STRM_EV_strmse_wolf_roar,
		STRM_EV_strmse_ramen,
		STRM_EV_strmse_girls,
		STRM_EV_strmse_badge_throw,
		STRM_EV_strmse_badge_break,
		/// <summary>
		/// Stream_Max comes after the last stream label, so its value is the count of real stream
		/// labels.
		/// </summary>
		Stream_Max,
	};
	
	// ---- Const ---- //
	public const float cBGMDefaultVolume = 0.64f;
	/// <summary>
	/// Starting volume for both SEVolume and StreamVolume, and the value returned by DefaultVolume.
	/// BGM uses the separate 0.64 default instead.
	/// </summary>
	public const float cDefaultVolume = 1.00f;
	/// <summary>
	/// Threshold that CheckPlaySE compares with PlayTime() on thin-out effects. A matching effect
	/// whose PlayTime is at or below this is returned instead of being started again.
	/// </summary>
	public const float cThinOutFrame = 0.05f;
	/// <summary>
	/// Size of the reusable SE pool built in Awake. When all of these objects hold an AudioSource,
	/// a pooled PlaySE gets null and plays nothing.
	/// </summary>
	private const int cSEObjectListNum = 12;
	
	// Singleton
	private static SoundManager sSoundManager;
	
	/// <summary>
	/// SoundManagerを取得する関数
	/// </summary>
	/// <returns>sSoundManager</returns>
	public static SoundManager GetSoundManager()
	{
		// Returns whatever the most recent Awake stored. Every static method below dereferences
		// this result without a check, so any call made before a SoundManager has woken up throws.
		return sSoundManager;
	}
	
	/// <summary>
	/// Written only by SetDistance3DSE. PlayAudioClip3D pans by screen position rather than by
	/// these distances.
	/// </summary>
	public float MinDistance3DSE { get; set; }
	public float MaxDistance3DSE { get; set; }
	/// <summary>
	/// Starts at cBGMDefaultVolume. PlayBGM and the two-argument ClossFadeBGM treat 0 here as "keep
	/// BGM silent" and otherwise prefer the per-track SoundInfo volume.
	/// </summary>
	public float BGMVolume { get; set; }
	public float SEVolume { get; set; }
	public float StreamVolume { get; set; }
	/// <summary>
	/// Pool slots live for the whole application. A slot counts as free when it has no AudioSource.
	/// PlayAudioClip2DSE adds the AudioSource and ReturnSEObject destroys it, which frees the slot
	/// again.
	/// </summary>
	private GameObject[] SEObjectList { get; set; }
	/// <summary>
	/// Only one current BGM is tracked. Update destroys its GameObject once IsEndCheckPlaying is
	/// true, and ClossFadeBGM may replace it directly with the pending BGM.
	/// </summary>
	SoundObject mCurrentBGM = null;	// 今流れているOBJ
	/// <summary>
	/// The pending object is already playing and fading in as soon as it is created, so during a
	/// crossfade both objects sound at once. This field only decides which one is treated as
	/// current.
	/// </summary>
	SoundObject mChangeBGM	= null;	// 次に流したいOBJ(まだ生成前なのでnullの場合は何もない)
	/// <summary>
	/// Holds both pooled effects and system effects. Entries are removed only by UpdatePlaySE, so
	/// stopped effects stay listed until they report that they have ended.
	/// </summary>
	ArrayList mPlaySEList = null;	// 今再生しているSE
	/// <summary>
	/// Filled by PlayStream and swept by UpdatePlaySE in the same way as the SE list. Each stream
	/// object is a standalone GameObject, never a pool slot.
	/// </summary>
	ArrayList mPlayStreamList = null;	// 今再生しているStream
	
	#region ACCESSOR
	public SoundObject CurrentBGM {
		get {
			return mCurrentBGM;
		}
	}
	
	/// <summary>
	/// ClossFadeBGM writes the new BGM through this setter. Anything assigned here is promoted to
	/// current by the next Update in which the current BGM is missing or has ended.
	/// </summary>
	public SoundObject ChangeBGM {
		get {
			return mChangeBGM;
		}
		set {
			mChangeBGM = value;
		}
	}
	
	public ArrayList PlaySEList {
		get {
			return mPlaySEList;
		}
	}
	
	public ArrayList PlayStreamList {
		get {
			return mPlayStreamList;
		}
	}
	
	/// <summary>
	/// Returns the constant, not the live SEVolume or StreamVolume, so changes to those values are
	/// not reflected here.
	/// </summary>
	public float DefaultVolume {
		get{ return cDefaultVolume;}
	}
	#endregion
	
	#region UNITY_FUNCTION
	/// <summary>
	/// 生成された時に呼び出される
	/// </summary>
	private void Awake()
	{
		// Keeps the manager alive across scene loads, so the lists and the pool stay valid for the
		// whole session.
		DontDestroyOnLoad(gameObject);
		
		// A later instance's Awake overwrites this reference. The earlier instance and its pool
		// are then no longer reachable through GetSoundManager.
		sSoundManager = this;

		mPlaySEList = new ArrayList();
		mPlayStreamList = new ArrayList();
		// Builds the pool with cSEObjectListNum objects named SEObject_0 up to SEObject_11. None
		// of them has an AudioSource yet, so all start as free for RentalSEObject.
		SEObjectList = new GameObject[cSEObjectListNum];
		for( int cnt = 0; cnt < cSEObjectListNum; cnt++ )
		{
			// Each slot is also marked DontDestroyOnLoad, because a scene change would otherwise
			// destroy it while SEObjectList still refers to it.
			SEObjectList[cnt] = new GameObject("SEObject_"+cnt);
			DontDestroyOnLoad(SEObjectList[cnt]);
		}
		
		// Sets the defaults before any play call can read them: 0.64 for BGM, 1.0 for SE and
		// streams.
		BGMVolume = cBGMDefaultVolume;
		SEVolume = cDefaultVolume;
		StreamVolume = cDefaultVolume;
		
		// BGM再生モジュールの初期化
		BGMObject.InitBGMModule();
	}
	
	// Use this for initialization
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
		//BGMの切り替え操作
		if( mChangeBGM != null )
		{
			// Set when the current BGM has ended or is missing, which means the pending BGM may
			// take its place this frame.
			bool isDestory = false;
			
			if( mCurrentBGM != null )
			{//今のBGMがある場合は、フェードアウトが終わってるかをチェック
				// While the current BGM is still fading out, the swap waits. The pending BGM keeps
				// playing meanwhile, because it was already started when it was created.
				if( mCurrentBGM.IsEndCheckPlaying() == true )
				{//終わってたら、置き換え処理
					Destroy( mCurrentBGM.gameObject );	// 今流れているBGMを削除
					isDestory = true;
				}
			}
			else
			{//nullなら、置き換える
				isDestory = true;
			}
			
			if( isDestory == true )
			{
				// After the swap, mChangeBGM is cleared. A later ClossFadeBGM call can then queue
				// another pending track without promoting this one early.
				mCurrentBGM  = mChangeBGM;
				mChangeBGM = null;
			}
		}
		
		//まだ、BGMが存在してて、再生終了のフラグが立ってたら消す
		if( mCurrentBGM != null )
		{
			// This check also runs on a track promoted a few lines earlier, so a pending BGM that
			// already ended is destroyed in the same frame it became current.
			if( mCurrentBGM.IsEndCheckPlaying() == true )
			{//フェードアウトとか終わってたら、殺す
				Destroy( mCurrentBGM.gameObject );
				mCurrentBGM = null;
			}
		}
		
		// Runs after the BGM handling each frame. Finished effects and streams release their
		// AudioSource here, and pooled slots become free to rent again.
		UpdatePlaySE(mPlaySEList);
		UpdatePlaySE(mPlayStreamList);
	}
	
	/// <summary>
	/// ポーズ/再開
	/// </summary>
	/// <param name="inIsPause">false=再開</param>
	private void OnApplicationPause( bool inIsPause )
	{
		// Only the BGM module is suspended and resumed here. Effects and streams have no pause
		// handling in this method, so PauseAllSE and PauseAllStream are separate calls.
		if( inIsPause == true )
		{
			BGMObject.SuspendBGM();
		}
		else
		{
			BGMObject.ResumeBGM();
		}
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	private void OnApplicationQuit()
	{
		// BGM再生モジュールの終了処理
		BGMObject.TermBGMModule();
	}
	#endregion
	
	#region PRIVATE_FUNCTION
	/// <summary>
	/// 空いているSEオブジェクトを貸し出す
	/// </summary>
	private GameObject RentalSEObject(SoundParam.SoundInfo inSoundInfo)
	{
		GameObject giveSE = null;
		
		// Records up to three slots that are already playing the requested SoundID. These are the
		// candidates for cutting off when the same sound is started too many times.
		SEObject[] overLapList = new SEObject[3];
		
		for( int num = 0 ; num < 3 ; num++ )
		{
			overLapList[num] = null;
		}
		
		int cnt = 0;
		foreach( GameObject SEObj in SEObjectList )
		{
			// A slot with an AudioSource is busy. The first slot without one is handed out, so the
			// loop stops there and busy slots after it are never inspected.
			if( SEObj.audio != null )
			{
				SEObject cSEObj = SEObj.GetComponent("SEObject") as SEObject;
				
				// Slots already flagged as stopping are skipped: they are not counted as overlaps
				// and cannot be rented until UpdatePlaySE strips their AudioSource.
				if( cSEObj.IsSetStop == true ) 
				{
					continue;
				}
				
				//オーバーラップ数チェック
				if( cSEObj.SoundInfo.SoundID == inSoundInfo.SoundID )
				{
					// Three same-ID slots have already been recorded and this is a fourth. For
					// example, if their PlayTime values are 0.4, 1.2 and 0.7, index 1 is chosen,
					// stopped and cleared, and cnt drops back to 2. The slot being examined is not
					// recorded in that pass.
					if( cnt > 2 )
					{//多いヤツが居た場合は、うで時間最大のヤツを使いまわそう
						int selectNum = 0;
						float max = overLapList[0].PlayTime();
						for( int num = 1; num < 3; num++ )
						{
							if(max < overLapList[num].PlayTime() )
							{
								max = overLapList[num].PlayTime();
								selectNum = num;
							}
						}
						
						// Stop only starts the stop on that slot. Its AudioSource stays until
						// UpdatePlaySE sees it end, so the slot is not free during this call.
						overLapList[selectNum].Stop();
						overLapList[selectNum] = null;
						cnt--;
					}
					else
					{
						// Places the matching slot in the first empty entry and counts it. With
						// cnt at most 2 before this step, there is always an empty entry.
						for( int num = 0; num < 3; num++ )
						{
							if( overLapList[num] == null )
							{
								overLapList[num] = cSEObj;
								cnt++;
								break;
							}
						}
					}
				}
			}
			else
			{
				// Hands out the first free pool slot. The caller adds the AudioSource and SEObject
				// component that mark it busy.
				giveSE = SEObj;
				break;
			}
		}
		
		// Null here means every slot was busy or stopping. PlayAudioClip2DSE then returns null,
		// and PlaySE and PlaySE3D add nothing to the list.
		return giveSE;
	}
	
	private void ReturnSEObject(SoundObject inSEObject)
	{
		// Starts true and is cleared only when the object is found in the pool. Pool slots keep
		// their GameObject; standalone system, stream and 3D-parented objects lose theirs.
		bool destorySpFlag = true;
		
		// 破棄するOBJがレンタルObjかの判定
		foreach( GameObject SEObj in SEObjectList )
		{
			if( SEObj == inSEObject.gameObject )
			{
				destorySpFlag = false;
				break;
			}
		}
		
		// AudioClip破棄
		Destroy(inSEObject.gameObject.audio );
		
		// For a standalone object, the whole GameObject is destroyed. A pool slot only loses its
		// AudioSource and its component, which leaves it free for RentalSEObject.
		if( destorySpFlag == true )
		{
			//レンタルオブジェクト以外
			
			//削除
			Destroy (inSEObject.gameObject);
		}
		
		// Removing the SoundObject component matters for pool slots. PlayAudioClip2DSE adds a
		// fresh one on every rental, so a leftover component would leave two on the same
		// GameObject.
		Destroy(inSEObject);
	}
	
	private void UpdatePlaySE(ArrayList inCheckList )
	{
		bool isEnd;
		
		// A foreach over an ArrayList cannot continue after Remove, so each pass removes at most
		// one finished entry, breaks out, and restarts from the top. The loop exits only after a
		// full pass finds nothing to remove. With three finished effects, it makes four passes.
		do
		{
			isEnd = false;
			int playSENum = 0;
			foreach(SoundObject checkObj in inCheckList )
			{
				if(checkObj.IsEndCheckPlaying() == true )
				{
					// Removes the entry before returning the object, so no list keeps a
					// SoundObject whose component is about to be destroyed.
					inCheckList.Remove(checkObj);
					
					// SEプレハブ返却処理
					ReturnSEObject(checkObj);
					isEnd = true;
					break;
				}
				playSENum++;
			}
		}while(isEnd == true);
	}
	#endregion
	
	#region PUBLIC_FUNCTION
	/// <summary>
	/// 距離減衰３DSEの範囲指定
	/// </summary>
	/// <param name="inMinDistance3DSE"></param>
	/// <param name="inMaxDistance3DSE"></param>
	public static void SetDistance3DSE(float inMinDistance3DSE, float inMaxDistance3DSE)
	{
		// Stores the two distances on the singleton. Like every static call here, it requires the
		// manager to exist.
		SoundManager instance = GetSoundManager();
		
		instance.MinDistance3DSE = inMinDistance3DSE;
		instance.MaxDistance3DSE = inMaxDistance3DSE;
	}
	
	/// <summary>
	/// BGMのボリューム設定
	/// </summary>
	/// <param name="inVolume">0.00f~1.00f</param>
	public static void SetBGMVolume(float inVolume)
	{
		SoundManager instance = GetSoundManager();
		// Updates only the current BGM. A pending ChangeBGM keeps the volume it was created with,
		// and BGMVolume is also stored for the next PlayBGM or ClossFadeBGM.
		if( instance.mCurrentBGM != null )
		{
			instance.mCurrentBGM.SetVolume(inVolume);
		}
		instance.BGMVolume = inVolume;
	}
	
	/// <summary>
	/// de、だめ、デバック用の現在再生トータル時間を取得する関数。
	/// </summary>
	/// <returns></returns>
	public static float GetPlayBGMTime()
	{
		// Returns the current BGM's PlayTime, or 0 when no BGM is current. A pending track that
		// has not yet been promoted is ignored.
		SoundManager instance = GetSoundManager();
		if( instance.mCurrentBGM != null )
		{
			return instance.mCurrentBGM.PlayTime();
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// BGMを再生(Loopは、あらかじめ設定されたInfoの値)
	/// </summary>
	/// <param name="inSoundID"></param>
	public static void PlayBGM(eBGMLabel inSoundID)
	{
		SoundManager instance = GetSoundManager();
		SoundParam.SoundInfo bgmInfo = SoundAccess.GetBGMInfo(inSoundID);
		
		// The per-track volume wins only when both values are positive. For example, with
		// BGMVolume 0.64 and SoundInfo.Volume 0.8, 0.8 is used. With BGMVolume 0, the result stays
		// 0, and with a SoundInfo volume of 0 it falls back to BGMVolume.
		float useBGMVolume = instance.BGMVolume;
		if( useBGMVolume > 0 && bgmInfo.Volume > 0 )
		{
			useBGMVolume = bgmInfo.Volume;
		}
		
		PlayBGM( inSoundID, useBGMVolume );
	}
	
	
	/// <summary>
	/// BGMを再生(Loopは、あらかじめ設定されたInfoの値)
	/// </summary>
	/// <param name="inSoundID"></param>
	public static void PlayBGM(eBGMLabel inSoundID, float inVolume )
	{
		// Zero fade-out and zero fade-in, so any current BGM is told to fade out over 0 and the
		// new track starts without a ramp.
		ClossFadeBGM( inSoundID, inVolume , 0, 0 );
	}
	
	/// <summary>
	/// BGMをフェードアウトで停止
	/// </summary>
	/// <param name="inFadeTime"></param>
	public static void StopBGM(float inFadeTime)
	{
		SoundManager instance = GetSoundManager();
		SoundObject currentBGM = instance.CurrentBGM;
		
		if( currentBGM != null )
		{
			// FadeOut is issued only once per track. Repeated StopBGM calls during a fade do not
			// restart or shorten it.
			if( currentBGM.IsSetStop == false )
			{//まだ停止処理している場合は、全く違うBGMよぶってことなので、
				currentBGM.FadeOut(inFadeTime);
			}
		}
	}
	
	/// <summary>
	/// フェードしながら引数のBGM再生、Infoで定義してる値を事前に割り当ててる。
	/// </summary>
	/// <param name="inSoundID"></param>
	/// <param name="inFadeTime"></param>
	public static void ClossFadeBGM( eBGMLabel inSoundID, float inFadeTime )
	{
		SoundManager instance = GetSoundManager();
		SoundParam.SoundInfo bgmInfo = SoundAccess.GetBGMInfo(inSoundID);
		
		// Uses the same volume choice as PlayBGM, then uses inFadeTime for both the fade-out and
		// the fade-in.
		float useBGMVolume = instance.BGMVolume;
		if( useBGMVolume > 0 && bgmInfo.Volume > 0 )
		{
			useBGMVolume = bgmInfo.Volume;
		}
		
		ClossFadeBGM( inSoundID, useBGMVolume , inFadeTime, inFadeTime);
	}

	/// <summary>
	/// クロスフェードしながらBGMを再生
	/// ※現在鳴ってるBGMがIDと一緒なら、なにもしない
	/// </summary>
	/// <param name="inSoundID"></param>
	/// <param name="inFadeoutTime"></param>
	/// <param name="inFadeInTime"></param>
	public static void ClossFadeBGM(eBGMLabel inSoundID, float inValume, float inFadeoutTime, float inFadeInTime )
	{
		SoundManager instance = GetSoundManager();
		
		if(instance.CurrentBGM != null )
		{//再生中なら
			// Skips the call only if the same SoundID is current, still playing, not ended and not
			// stopping. A track that is fading out with the same ID is started again as a new
			// object.
			if( instance.CurrentBGM.IsPlayObject == true && instance.CurrentBGM.IsEndCheckPlaying() == false && instance.CurrentBGM.IsSetStop == false )
			{
				if( instance.CurrentBGM.SoundInfo.SoundID == (int)inSoundID )
				{
					return;
				}
			}
		}
		
		// ChangeBGM が入ってたら、上書きされちゃう前に、CurrentBGMにいれる
		if( instance.ChangeBGM != null )
		{//今のBGMは、明日には過去だからね
			// A pending track would otherwise be overwritten and lost. The old current is flagged
			// with IsAutoDestroy and dropped from tracking, and the pending track becomes current
			// so that StopBGM below fades it out.
			if( instance.mCurrentBGM != null )
			{//このさえ必要ないのでは?
				instance.mCurrentBGM.IsAutoDestroy = true;
			}
			
			instance.mCurrentBGM = instance.ChangeBGM;
		}
		
		// Order matters: the fade-out is issued on the current track first, then the new track is
		// created and stored as pending. Update swaps them after the fade-out ends.
		StopBGM( inFadeoutTime );
		instance.ChangeBGM = instance.PlayFadeInBGM( inSoundID, inValume, inFadeInTime );
	}
	
	/// <summary>
	/// Linear search that returns the first non-null entry whose SoundInfo.SoundID equals inID, or
	/// null if there is none. It is used for effects and streams alike, depending on the list
	/// passed in.
	/// </summary>
	public SoundObject GetPlaySE(int inID, ArrayList inCheckList)
	{
		SoundObject returnObj = null;
		foreach( SoundObject checkObj in inCheckList )
		{
			if( checkObj == null  )
			{
				continue;
			}
			else
			{
				SoundParam.SoundInfo currentInfo = checkObj.SoundInfo;
				if( currentInfo.SoundID == inID )
				{
					returnObj = checkObj;
					break;
				}
			}
		}
		
		return returnObj;
	}
	
	public static SoundObject PlaySE(eSELabel inSEID)
	{
		SoundManager instance = GetSoundManager();
		// A non-null result means an instance of this effect is already playing and should be
		// reused, so no new sound is started and that object is returned to the caller.
		SoundObject returnObj = CheckPlaySE(inSEID);
		
		if( returnObj != null )
		{
			return returnObj;
		}
		
		SoundParam.SoundInfo seInfo = SoundAccess.GetSEInfo(inSEID);
		
		// Loads the clip from Sounds/SE/ by the SoundInfo name on every call and plays it through
		// a pool slot, with no fade-in.
		SoundObject addSEObject = instance.PlayAudioClip2DSE( Resources.Load("Sounds/SE/" + seInfo.Name) as AudioClip, seInfo, instance.SEVolume, 0, false );
		
		// Null means the pool had no free slot. The effect is then silently dropped and null is
		// returned.
		if( addSEObject != null )
		{
			instance.PlaySEList.Add( addSEObject );
		}
		
		return addSEObject;
	}
	
	public static SoundObject PlaySE3D(eSELabel inSEID, Vector3 inPosition)
	{
		return PlaySE3D(inSEID, inPosition, null);
	}
	
	
	public static SoundObject PlaySE3D(eSELabel inSEID, Vector3 inPosition, Transform inParent )
	{
		SoundManager instance = GetSoundManager();
		SoundObject returnObj = CheckPlaySE(inSEID);
		
		if( returnObj != null )
		{
			return returnObj;
		}
		
		SoundParam.SoundInfo seInfo = SoundAccess.GetSEInfo(inSEID);

		// Goes through the same dedupe and pool path as PlaySE, with pan set from screen position
		// in PlayAudioClip3D. inParent is passed along but not used further.
		SoundObject addSEObject = instance.PlayAudioClip3D( Resources.Load("Sounds/SE/" + seInfo.Name) as AudioClip, seInfo, inPosition, inParent, instance.SEVolume, 0 );
		
		if( addSEObject != null )
		{
			instance.PlaySEList.Add( addSEObject );
		}
		
		return addSEObject;
	}
	
	public static SoundObject CheckPlaySE(eSELabel inSEID)
	{
		SoundManager instance = GetSoundManager();
		// Looks only in the SE list. Streams and BGM are never matched here.
		SoundObject returnObj = instance.GetPlaySE((int)inSEID, instance.PlaySEList);
		
		if( returnObj == null )
		{	// 鳴ってない
			return null;
		}
		
		SoundParam.SoundInfo seInfo = SoundAccess.GetSEInfo(inSEID);
		
		// For thin-out effects, a recent start counts as a duplicate. For example, PlayTime 0.03
		// is at most 0.05, so the existing object is returned. At 0.2 the decision passes to
		// IsDIsableOmit.
		if( seInfo.IsThinOut == true )	// タイムアウトの間引き
		{
			if( returnObj.PlayTime() <= cThinOutFrame )
			{	// 鳴りたてなら、同時に鳴らしても構わない
				return returnObj;
			}
		}
		
		// With IsDIsableOmit false, any still-playing instance suppresses the new one. With it
		// true, a new overlapping instance is allowed.
		if( seInfo.IsDIsableOmit == false )	// 省略するか
		{
			return returnObj;
		}
		
		// Null tells PlaySE and PlaySE3D to start a new instance even though one is already
		// playing.
		return null;
	}
	
	public static SoundObject PlayStream(eStreamLabel inStreamID)
	{
		SoundManager instance = GetSoundManager();
		// Streams are deduplicated by ID alone. While a stream with this ID is listed, the same
		// object is returned and nothing new is loaded.
		SoundObject returnObj = instance.GetPlaySE((int)inStreamID, instance.PlayStreamList);
		
		if( returnObj != null )
		{
			return returnObj;
		}
		
		// Both the SoundInfo lookup and the resource folder depend on the current language, so the
		// same label can map to different clips.
		Global.eLanguageType lLanguageType = Global.LanguageType;
		
		SoundParam.SoundInfo seInfo = SoundAccess.GetStreamInfo(inStreamID, lLanguageType);
		
		string lLanguageString = Global.GetVariable.LanguageString;
		
		// Passing true skips the pool and creates a standalone GameObject. This means streams are
		// never limited by the pool size.
		SoundObject addSEObject = instance.PlayAudioClip2DSE( Resources.Load("Language/" + lLanguageString + "/Stream/" + seInfo.Name) as AudioClip, seInfo, instance.StreamVolume, 0, true );
		
		if( addSEObject != null )
		{
			instance.PlayStreamList.Add( addSEObject );
		}
		
		return addSEObject;
	}
	
	public static SoundObject PlaySystemSE( eSELabel inSEID )
	{
		SoundManager instance = GetSoundManager();
		
		SoundParam.SoundInfo seInfo = SoundAccess.GetSEInfo(inSEID);
		
		// No duplicate check and no pool: each call creates a new GameObject. The object is still
		// added to PlaySEList, so StopAllSE, PauseAllSE and UpdatePlaySE handle it like any other
		// effect.
		SoundObject addSEObject = instance.PlayAudioClip2DSE( Resources.Load("Sounds/SE/" + seInfo.Name) as AudioClip, seInfo, instance.SEVolume, 0, true );
		
		if( addSEObject != null )
		{
			instance.PlaySEList.Add( addSEObject );
		}
		
		return addSEObject;
	}
	
	/// <summary>
	/// BGMが再生中かのチェック関数で、マネージャ側でKillしてない場合は、今している処理終了時にkillして
	/// </summary>
	/// <returns></returns>
	public static bool IsPlayBGM()
	{
		SoundManager instance = GetSoundManager();
		
		// True as long as either BGM reference is set, including a track that is only fading out
		// and has not yet been destroyed by Update.
		if( instance.CurrentBGM != null || instance.ChangeBGM != null )
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	// BGMポーズ
	public static void PauseBGM(bool inIsPause)
	{
		// Both references are paused, because during a crossfade the pending track is already
		// audible.
		SoundManager instance = GetSoundManager();
		if( instance.CurrentBGM != null )
		{
			instance.CurrentBGM.Pause(inIsPause);
		}
		if( instance.ChangeBGM != null )
		{
			instance.ChangeBGM.Pause(inIsPause);
		}
	}
	
	public static void PauseAllSE(bool inIsPause )
	{
		SoundManager instance = GetSoundManager();
				
		// Pauses every listed effect, pooled and system alike. Null entries are skipped.
		foreach( SoundObject checkSe in instance.PlaySEList)
		{
			if(checkSe == null )
			{
				continue;
			}
			
			checkSe.Pause(inIsPause);
		}
	}
	
	public static void PauseAllStream(bool inIsPause )
	{
		SoundManager instance = GetSoundManager();
				
		foreach( SoundObject checkSe in instance.PlayStreamList)
		{
			if(checkSe == null )
			{
				continue;
			}
			
			checkSe.Pause(inIsPause);
		}
	}

	public static void StopAllSE()
	{
		SoundManager instance = GetSoundManager();
				
		// Stop only starts each effect's stop. The entries stay in PlaySEList until UpdatePlaySE
		// sees them end on a later frame.
		foreach( SoundObject checkSe in instance.PlaySEList)
		{
			if( checkSe == null )
			{
				continue;
			}
			
			checkSe.Stop();
		}
	}

	public static void StopAllStream()
	{
		SoundManager instance = GetSoundManager();
				
		foreach( SoundObject checkSe in instance.PlayStreamList)
		{
			if( checkSe == null )
			{
				continue;
			}
			
			checkSe.Stop();
		}
	}

	/// <summary>
	/// 基本的に遷移処理中とかで呼ばれるやつ
	/// </summary>
	public static void MuteAllSound()
	{
		SoundManager instance = GetSoundManager();
    
		// Uses Stop rather than FadeOut, so both BGM tracks are cut without a fade. Update
		// destroys them once they report that they have ended.
		if(instance.CurrentBGM != null)
		{
			instance.CurrentBGM.Stop();
		}

		if(instance.ChangeBGM != null)
		{
			instance.ChangeBGM.Stop();
		}
		
		// Effects and streams are stopped through the same per-list calls used elsewhere, so their
		// cleanup still happens in UpdatePlaySE.
		StopAllSE();
		StopAllStream();
	}
	#endregion
	
	#region PRIVATE_FUNCTION
	private SoundObject PlayFadeInBGM( eBGMLabel inSoundID, float inVolume, float inFadeTime )
	{
		// Looks up the track info again by label, then creates the BGM object, which starts
		// playing immediately at the given volume and fade-in time.
		SoundParam.SoundInfo bgmInfo = SoundAccess.GetBGMInfo(inSoundID);
		
		SoundObject returnBGMObj = PlayAudioClipBGM( bgmInfo, inVolume, inFadeTime );
		return returnBGMObj;
	}
	
	// AudioClipから3DSEを再生
	private SoundObject PlayAudioClip3D( AudioClip inAudioClip, 
									SoundParam.SoundInfo inSoundInfo, 
									Vector3 inPosition, 
									Transform inParent, 
									float inVolume, 
									float inFadeInFrame )
	{
		// Rents a pool slot exactly as a 2D effect does. If no slot is free, null is returned
		// before any pan is computed.
		SoundObject returnAudioClip = PlayAudioClip2DSE(inAudioClip, inSoundInfo, inVolume, inFadeInFrame, false);
		
		if( returnAudioClip == null )
		{
			return null;
		}
		
		AudioSource currentAudio = returnAudioClip.audio;
		
		// Requires a camera tagged MainCamera. Viewport x of 0 to 1 maps to pan -1 to 1: for
		// example, x = 0.75 gives 0.75 × 2 − 1 = 0.5, and positions off-screen produce values
		// outside that range.
		Vector3 pan = Camera.main.WorldToViewportPoint(inPosition);
		currentAudio.pan = pan.x * 2 - 1;
		
		return returnAudioClip;
	}
	
	// AudioClipから2DSEを再生
	private SoundObject PlayAudioClip2DSE( AudioClip inAudioClip, 
											SoundParam.SoundInfo inSoundInfo, 
											float inVolume, 
											float inFadeInFrame,
											bool inIsSystem)
	{
		GameObject SEObject;
		// Ordinary effects compete for the fixed pool. System effects and streams always get their
		// own new GameObject, named after the SoundInfo.
		if( inIsSystem == false )
		{//システムじゃない場合は、プールした方から貰いましょう
			SEObject = RentalSEObject(inSoundInfo);
		}
		else
		{//システムサウンドはいきなり作るしかねーーーーーーー
			SEObject = new GameObject("SEObject_" + inSoundInfo.Name);
			DontDestroyOnLoad(SEObject);
		}
		
		if(SEObject == null)
		{
			return null;
		}
		
		// Adding the AudioSource is what marks a pool slot as busy for RentalSEObject.
		AudioSource audioObj = SEObject.AddComponent<AudioSource>();
		
		audioObj.clip = inAudioClip;
		// panLevel 0 keeps the source fully 2D, so only the pan set in PlayAudioClip3D positions a
		// 3D effect.
		audioObj.panLevel = 0.0f;
		audioObj.loop = inSoundInfo.IsLoop;
		// The source starts playing at volume 0. The component added next sets the real level from
		// BaseVolume through InitSound and FadeIn.
		audioObj.volume = 0;
		audioObj.Play();
		
		// global:: is needed because the local GameObject variable is also named SEObject and
		// hides the type name inside this method.
		global::SEObject checkObj = SEObject.AddComponent<global::SEObject>();
		checkObj.BaseVolume = inVolume;
		checkObj.SoundInfo = inSoundInfo;
		
		// BaseVolume and SoundInfo must be assigned before InitSound and FadeIn, which run right
		// after.
		checkObj.InitSound();
		
		checkObj.FadeIn( inFadeInFrame );

		return checkObj;
	}
	
	private SoundObject PlayAudioClipBGM( SoundParam.SoundInfo inSoundInfo, 
											float inVolume, 
											float inFadeInFrame )
	{
		// Each BGM gets its own new persistent GameObject named after the track. Update destroys
		// it once the track reports that it has ended.
		GameObject BGMObject = new GameObject(inSoundInfo.Name);
		DontDestroyOnLoad(BGMObject);
		
		// As in PlayAudioClip2DSE, global:: resolves the type because a local variable named
		// BGMObject hides it.
		global::BGMObject checkObj = BGMObject.AddComponent<global::BGMObject>();
		
		// Unlike effects, no AudioSource is added here. Volume and SoundInfo are given to the
		// BGMObject component before InitSound, and then the fade-in starts.
		checkObj.BaseVolume = inVolume;
		checkObj.SoundInfo = inSoundInfo;
		checkObj.InitSound();

		checkObj.FadeIn( inFadeInFrame );

		return checkObj;
	}
	#endregion
}
