/*
 * Static lookup tables for combat hits. One table holds a row of damage parameters per eDamageID,
 * one holds a pair of knock-back values per eHitBackID, and one holds a status-ailment effect per
 * eAdditionalStatus. Each Get method casts its enum argument to int and indexes its table
 * directly, so every enum value must equal its row's position, and adding a row means adding an
 * enum member at the same place. A DamageData row reaches the hit-back table through its HitBackID
 * value, while its ExtraID stays a plain int. All three tables are built by static field
 * initializers, nothing in the class writes them afterwards, and each getter returns a struct
 * copy, so callers cannot change the shared rows.
 */
using UnityEngine;

using System;

/// <summary>
/// Declares no instance fields or instance methods. All data and lookups are static, and the nested
/// enums and structs describe the table rows and their keys.
/// </summary>
public class DamageParam
{


	//!< ダメージ情報リスト
	static readonly DamageParam.DamageData[] sDamageDataTable = new DamageData[] {
		new DamageData( "「斬る」", 0, 44, 0, 0, 3, new Vector3( 32f, 32f, 48f ), 1, 2, 1, true, true, true, false, false, false, 1, 0 ),
		new DamageData( "「斬る」フィニッシュ", 1, 44, 20, 0, 20, new Vector3( 32f, 32f, 48f ), 2, 2, 1, true, true, true, true, false, false, 6, 0 ),
		new DamageData( "剣突き", 2, 100, 0, 0, 3, new Vector3( 24f, 8f, 48f ), 5, 2, 1, true, true, true, true, false, false, 10, 0 ),
		new DamageData( "剣突き（ランクC、D）", 3, 100, 0, 0, 3, new Vector3( 24f, 4f, 48f ), 6, 2, 1, true, true, true, true, false, false, 10, 0 ),
		new DamageData( "連打突き", 4, 38, 0, 0, 8, new Vector3( 24f, 16f, 48f ), 5, 2, 1, true, true, true, false, false, false, 0, 0 ),
		new DamageData( "貫通突き", 5, 50, 5, 0, 3, new Vector3( 24f, 4f, 48f ), 5, 2, 1, true, true, true, false, false, false, 0, 0 ),
		new DamageData( "下突き", 6, 100, 0, 0, 30, new Vector3( 8f, 8f, 48f ), 2, 3, 1, true, true, true, true, false, false, 6, 0 ),
		new DamageData( "昇竜剣", 7, 56, 6, 0, 3, new Vector3( 24f, 24f, 64f ), 2, 2, 1, true, true, true, false, false, false, 12, 0 ),
		new DamageData( "回転斬り", 8, 125, 20, 0, 10, new Vector3( 64f, 64f, 64f ), 1, 3, 1, true, true, true, false, false, false, 2, 0 ),
		new DamageData( "重剣斬り", 9, 250, 20, 30, 30, new Vector3( 40f, 24f, 64f ), 2, 3, 1, true, true, true, true, false, false, 13, 0 ),
		new DamageData( "物理ダメージ（汎用）小", 10, 125, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 3, 1, true, true, false, true, false, false, 1, 0 ),
		new DamageData( "物理ダメージ（汎用）中", 11, 125, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 3, 1, true, true, false, true, false, false, 1, 0 ),
		new DamageData( "物理ダメージ（汎用）大", 12, 125, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 3, 1, true, true, false, true, false, false, 1, 0 ),
		new DamageData( "エレメント炎", 13, 0, 0, 0, 30, new Vector3( 16f, 16f, 0f ), 0, 1, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ぬいぐるみ地上攻撃", 14, 50, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 3, 2, 3, true, false, false, false, false, false, 0, 0 ),
		new DamageData( "ぬいぐるみ地上フィニッシュ", 15, 70, 12, 60, 30, new Vector3( 16f, 16f, 24f ), 4, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ぬいぐるみ空中攻撃", 16, 100, 0, 0, 3, new Vector3( 0f, 0f, 0f ), 3, 2, 4, true, false, false, false, false, false, 0, 0 ),
		new DamageData( "ぬいぐるみ空中フィニッシュ", 17, 400, 12, 60, 30, new Vector3( 16f, 16f, 16f ), 6, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ヨシュア落下物Ａ", 18, 60, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 3, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ヨシュア落下物Ｂ", 19, 60, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 3, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ヨシュア落下物Ｃ", 20, 60, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 4, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ヨシュア落下物Ｄ", 21, 60, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 4, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ヨシュア落下物Ｅ", 22, 60, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 4, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ヨシュア落下物Ｆ", 23, 60, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 4, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ヨシュア落下物Ｇ", 24, 60, 0, 0, 42, new Vector3( 0f, 0f, 0f ), 0, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ヨシュア落下物Ｈ", 25, 60, 0, 0, 42, new Vector3( 0f, 0f, 0f ), 0, 2, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ヨシュアレーザー", 26, 70, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 0, 1, 5, true, false, false, false, false, false, 0, 0 ),
		new DamageData( "ビイト地上攻撃", 27, 90, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 3, 2, 5, true, false, false, false, false, false, 0, 0 ),
		new DamageData( "ビイト地上フィニッシュ", 28, 100, 10, 0, 0, new Vector3( 16f, 16f, 48f ), 4, 3, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "ビイト空中攻撃", 29, 90, 2, 0, 0, new Vector3( 0f, 0f, 0f ), 3, 2, 5, true, false, false, false, false, false, 0, 0 ),
		new DamageData( "ビイト空中フィニッシュ", 30, 100, 10, 0, 0, new Vector3( 32f, 32f, 64f ), 4, 3, 5, true, false, false, true, false, false, 0, 0 ),
		new DamageData( "レベルアップエフェクト", 31, 50, 20, 60, 90, new Vector3( 16f, 192f, 0f ), 0, 1, 0, true, true, false, false, false, false, 2, 0 ),
		new DamageData( "レベルアップエフェクト", 32, 50, 20, 60, 90, new Vector3( 16f, 192f, 0f ), 0, 1, 0, true, false, false, false, false, false, 3, 0 ),
		new DamageData( "スペシャル攻撃UGシキＬｖ１", 33, 400, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, true, false, false, true, false, 0, 19 ),
		new DamageData( "スペシャル攻撃RGシキＬｖ１", 34, 400, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, false, false, false, true, false, 0, 19 ),
		new DamageData( "スペシャル攻撃UGシキＬｖ２", 35, 800, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, true, false, false, true, false, 0, 29 ),
		new DamageData( "スペシャル攻撃RGシキＬｖ２", 36, 800, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, false, false, false, true, false, 0, 29 ),
		new DamageData( "スペシャル攻撃UGシキＬｖ３", 37, 1200, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, true, false, false, true, false, 0, 25 ),
		new DamageData( "スペシャル攻撃RGシキＬｖ３", 38, 1200, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, false, false, false, true, false, 0, 25 ),
		new DamageData( "スペシャル攻撃UGヨシュアＬｖ１", 39, 300, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, true, false, false, true, false, 0, 31 ),
		new DamageData( "スペシャル攻撃RGヨシュアＬｖ１", 40, 300, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, false, false, false, true, false, 0, 31 ),
		new DamageData( "スペシャル攻撃UGヨシュアＬｖ２", 41, 1000, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, true, false, false, true, false, 0, 29 ),
		new DamageData( "スペシャル攻撃RGヨシュアＬｖ２", 42, 1000, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, false, false, false, true, false, 0, 29 ),
		new DamageData( "スペシャル攻撃UGヨシュアＬｖ３", 43, 3000, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, true, false, false, true, false, 0, 25 ),
		new DamageData( "スペシャル攻撃RGヨシュアＬｖ３", 44, 3000, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, false, false, false, true, false, 0, 25 ),
		new DamageData( "スペシャル攻撃UGビィトＬｖ１", 45, 600, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, true, false, false, true, false, 0, 23 ),
		new DamageData( "スペシャル攻撃RGビィトＬｖ１", 46, 600, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, false, false, false, true, false, 0, 23 ),
		new DamageData( "スペシャル攻撃UGビィトＬｖ２", 47, 1200, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, true, false, false, true, false, 0, 29 ),
		new DamageData( "スペシャル攻撃RGビィトＬｖ２", 48, 1200, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, false, false, false, true, false, 0, 29 ),
		new DamageData( "スペシャル攻撃UGビィトＬｖ３", 49, 2000, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, true, false, false, true, false, 0, 27 ),
		new DamageData( "スペシャル攻撃RGビィトＬｖ３", 50, 2000, 30, 0, 3, new Vector3( 0f, 0f, 0f ), 0, 1, 0, true, false, false, false, true, false, 0, 27 ),
		new DamageData( "UG オタマジャクシ スリップダメージ", 51, 20, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 0, 1, 0, false, true, false, false, false, true, 0, 0 ),
		new DamageData( "UG カエル「キック」", 52, 15, 0, 0, 8, new Vector3( 0f, 0f, 0f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG カエル「泡」", 53, 10, 0, 0, 16, new Vector3( 16f, 16f, 16f ), 0, 1, 0, false, true, false, false, false, true, 0, 0 ),
		new DamageData( "UG カエル「泡　禁断色違い」", 54, 20, 0, 0, 16, new Vector3( 16f, 16f, 16f ), 0, 1, 0, false, true, false, false, false, false, 0, 9 ),
		new DamageData( "UG カエル「接触」", 55, 10, 0, 0, 16, new Vector3( 12f, 6f, 28f ), 7, 1, 0, false, true, false, false, false, true, 0, 0 ),
		new DamageData( "RG カエル「キック」", 56, 15, 0, 0, 8, new Vector3( 0f, 0f, 0f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG カエル「泡」", 57, 10, 0, 0, 16, new Vector3( 16f, 16f, 16f ), 0, 1, 0, false, false, false, false, false, true, 0, 0 ),
		new DamageData( "RG カエル「泡　禁断色違い」", 58, 20, 0, 0, 16, new Vector3( 16f, 16f, 16f ), 0, 1, 0, false, false, false, false, false, false, 0, 9 ),
		new DamageData( "UG オオカミ「かみつき」", 59, 20, 0, 0, 8, new Vector3( 0f, 0f, 0f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG オオカミ「体当たり」", 60, 15, 0, 0, 16, new Vector3( 32f, 32f, 32f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "RG オオカミ「かみつき」", 61, 20, 0, 0, 8, new Vector3( 0f, 0f, 0f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG オオカミ「体当たり」", 62, 15, 0, 0, 16, new Vector3( 32f, 32f, 32f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG クマ「小殴り」", 63, 20, 0, 0, 8, new Vector3( 64f, 32f, 32f ), 8, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG クマ「大殴り」", 64, 30, 0, 0, 8, new Vector3( 64f, 32f, 32f ), 8, 1, 0, false, true, false, false, false, false, 7, 0 ),
		new DamageData( "UG クマ「配置物投げ」", 65, 5, 0, 40, 60, new Vector3( 64f, 32f, 32f ), 0, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG クマ「必殺技地面殴り」", 66, 25, 0, 0, 8, new Vector3( 64f, 32f, 32f ), 8, 1, 0, false, true, false, false, false, false, 12, 0 ),
		new DamageData( "UG クマ「必殺技落下両腕落とし」", 67, 50, 0, 0, 8, new Vector3( 64f, 32f, 32f ), 8, 1, 0, false, true, false, false, false, false, 7, 0 ),
		new DamageData( "RG クマ「小殴り」", 68, 20, 0, 0, 8, new Vector3( 128f, 128f, 32f ), 8, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG クマ「大殴り」", 69, 30, 0, 0, 8, new Vector3( 128f, 128f, 64f ), 8, 1, 3, false, false, false, false, false, false, 11, 0 ),
		new DamageData( "RG クマ「」", 70, 25, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 0, 1, 5, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "RG クマ「」", 71, 50, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 0, 1, 5, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "UG 小コウモリ 回転体当たり", 72, 20, 0, 0, 8, new Vector3( 20f, 10f, 10f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 小コウモリ 吸血体当たり", 73, 15, 0, 0, 8, new Vector3( 16f, 16f, 16f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "RG 小コウモリ 回転体当たり", 74, 20, 0, 0, 8, new Vector3( 20f, 10f, 10f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 小コウモリ 吸血体当たり", 75, 15, 0, 0, 8, new Vector3( 16f, 16f, 16f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG サメ 背ビレ攻撃", 76, 15, 0, 0, 50, new Vector3( 32f, 16f, 16f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG サメ 丸呑み攻撃", 77, 25, 0, 0, 50, new Vector3( 32f, 16f, 16f ), 8, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG サメ ジャンプ体当たり（のこぎり）", 78, 40, 0, 0, 50, new Vector3( 64f, 16f, 16f ), 8, 1, 0, false, true, false, false, false, false, 6, 0 ),
		new DamageData( "UG サメ ジャンプ体当たり（はんまー）", 79, 40, 0, 0, 50, new Vector3( 64f, 16f, 16f ), 8, 1, 0, false, true, false, false, false, false, 6, 0 ),
		new DamageData( "UG サメ ジャンプ体当たり（渦巻き）", 80, 10, 0, 0, 50, new Vector3( 16f, 16f, 16f ), 8, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "RG サメ 背ビレ攻撃", 81, 15, 0, 0, 50, new Vector3( 32f, 16f, 16f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG サメ 丸呑み攻撃", 82, 25, 0, 0, 50, new Vector3( 32f, 16f, 16f ), 8, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "UGワイバーン「ブレス攻撃１（範囲）」", 83, 77, 0, 0, 30, new Vector3( 64f, 32f, 32f ), 8, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UGワイバーン「ブレス攻撃２（多方向弾）」", 84, 45, 0, 0, 16, new Vector3( 8f, 8f, 0f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UGワイバーン「振り向き攻撃」", 85, 50, 0, 0, 50, new Vector3( 48f, 32f, 32f ), 7, 1, 0, false, true, false, false, false, false, 2, 0 ),
		new DamageData( "UGワイバーン「ブレス攻撃３（レーザー）」", 86, 80, 0, 0, 16, new Vector3( 48f, 16f, 0f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UGワイバーン「ブレス攻撃４（螺旋）」", 87, 45, 0, 0, 50, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UGワイバーン「タトゥ飛ばし」", 88, 70, 0, 0, 50, new Vector3( 8f, 8f, 0f ), 8, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UGワイバーン「タトゥ斬り」", 89, 90, 0, 0, 50, new Vector3( 16f, 16f, 0f ), 8, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UGワイバーン「突進攻撃」", 90, 120, 0, 0, 50, new Vector3( 128f, 64f, 64f ), 8, 1, 0, false, true, false, false, false, false, 11, 0 ),
		new DamageData( "RGワイバーン「ブレス攻撃１（範囲）」", 91, 77, 0, 0, 30, new Vector3( 64f, 32f, 32f ), 8, 1, 5, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RGワイバーン「ブレス攻撃２（多方向弾）」", 92, 45, 0, 0, 20, new Vector3( 8f, 8f, 0f ), 7, 1, 5, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RGワイバーン「振り向き攻撃」", 93, 50, 0, 0, 50, new Vector3( 48f, 32f, 32f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RGワイバーン「ブレス攻撃３（レーザー）」", 94, 80, 0, 0, 16, new Vector3( 16f, 8f, 0f ), 7, 1, 3, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RGワイバーン「タトゥ飛ばし」", 95, 70, 0, 0, 50, new Vector3( 8f, 8f, 0f ), 8, 1, 5, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RGワイバーン「タトゥ斬り」", 96, 90, 0, 0, 50, new Vector3( 32f, 16f, 32f ), 8, 1, 3, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RGワイバーン「突進攻撃」", 97, 120, 0, 0, 50, new Vector3( 128f, 64f, 64f ), 8, 1, 5, false, false, false, false, false, false, 11, 0 ),
		new DamageData( "UG 小カラス 滑空攻撃", 98, 35, 0, 0, 8, new Vector3( 24f, 42f, 8f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 小カラス ひっかき攻撃A", 99, 20, 0, 0, 8, new Vector3( 24f, 24f, 24f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 小カラス ひっかき攻撃B", 100, 20, 0, 0, 8, new Vector3( 24f, 24f, 24f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 小カラス 羽根飛ばし攻撃", 101, 30, 0, 0, 8, new Vector3( 12f, 6f, 12f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 小カラス 配置物攻撃", 102, 5, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 0, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "RG 小カラス 滑空攻撃 地上", 103, 35, 0, 0, 8, new Vector3( 24f, 42f, 8f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 小カラス 滑空攻撃 空中", 104, 35, 0, 0, 8, new Vector3( 24f, 42f, 8f ), 7, 1, 4, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 小カラス ひっかき攻撃A", 105, 20, 0, 0, 8, new Vector3( 24f, 24f, 24f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 小カラス ひっかき攻撃B", 106, 20, 0, 0, 8, new Vector3( 24f, 24f, 24f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 小カラス 羽根飛ばし攻撃 地上", 107, 15, 0, 0, 8, new Vector3( 12f, 6f, 12f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 小カラス 羽根飛ばし攻撃 空中", 108, 15, 0, 0, 8, new Vector3( 12f, 6f, 12f ), 7, 1, 4, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UGカマイタチ「竜巻」", 109, 30, 0, 0, 60, new Vector3( 32f, 16f, 32f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UGカマイタチ「遠距離攻撃」", 110, 25, 0, 0, 30, new Vector3( 8f, 8f, 24f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UGカマイタチ「近距離攻撃（水平方向）」", 111, 20, 0, 0, 30, new Vector3( 48f, 16f, 16f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UGカマイタチ「近距離攻撃（垂直方向）」", 112, 20, 0, 0, 30, new Vector3( 16f, 16f, 48f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UGカマイタチ「トルネード」", 113, 40, 0, 0, 16, new Vector3( 32f, 16f, 128f ), 8, 1, 0, false, true, false, false, false, false, 2, 0 ),
		new DamageData( "RGカマイタチ「竜巻」", 114, 30, 0, 0, 60, new Vector3( 24f, 8f, 32f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RGカマイタチ「遠距離攻撃」", 115, 25, 0, 0, 30, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RGカマイタチ「近距離攻撃（水平方向）」", 116, 20, 0, 0, 30, new Vector3( 48f, 16f, 16f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RGカマイタチ「近距離攻撃（垂直方向）」", 117, 20, 0, 0, 30, new Vector3( 16f, 16f, 16f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RGカマイタチ「トルネード」", 118, 40, 0, 0, 16, new Vector3( 24f, 8f, 48f ), 8, 1, 0, false, false, false, false, false, false, 1, 0 ),
		new DamageData( "UG ヤマアラシ トゲ刺し", 119, 10, 0, 0, 4, new Vector3( 50f, 12f, 32f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ヤマアラシ トゲ刺し（ボス）", 120, 10, 0, 30, 1, new Vector3( 70f, 12f, 32f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG ヤマアラシ トゲ爆弾小", 121, 5, 0, 0, 8, new Vector3( 25f, 10f, 32f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ヤマアラシ トゲ爆弾中", 122, 7, 0, 0, 8, new Vector3( 35f, 15f, 32f ), 8, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ヤマアラシ トゲ爆弾大", 123, 10, 0, 0, 8, new Vector3( 45f, 20f, 32f ), 8, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ヤマアラシ トゲ爆弾破片", 124, 5, 0, 0, 8, new Vector3( 10f, 8f, 7f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "RG ヤマアラシ トゲ刺し", 125, 10, 0, 0, 4, new Vector3( 50f, 30f, 32f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ヤマアラシ トゲ刺し（ボス）", 126, 10, 0, 30, 1, new Vector3( 70f, 30f, 32f ), 7, 1, 3, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG ヤマアラシ 爆弾小", 127, 5, 0, 0, 8, new Vector3( 30f, 20f, 32f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ヤマアラシ 爆弾中", 128, 7, 0, 0, 8, new Vector3( 30f, 20f, 32f ), 8, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ヤマアラシ 爆弾大", 129, 10, 0, 0, 8, new Vector3( 30f, 20f, 32f ), 8, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG サイ かち上げ", 130, 30, 0, 0, 8, new Vector3( 50f, 15f, 60f ), 8, 1, 0, false, true, false, false, false, false, 6, 0 ),
		new DamageData( "UG サイ 叩きつけ", 131, 50, 0, 0, 60, new Vector3( 70f, 20f, 60f ), 8, 1, 0, false, true, false, false, false, false, 2, 7 ),
		new DamageData( "UG サイ 超叩きつけ", 132, 50, 0, 0, 60, new Vector3( 70f, 20f, 60f ), 8, 1, 0, false, true, false, false, false, false, 2, 8 ),
		new DamageData( "RG サイ かち上げ", 133, 30, 0, 0, 8, new Vector3( 50f, 30f, 60f ), 8, 1, 3, false, false, false, false, false, false, 6, 0 ),
		new DamageData( "RG サイ 叩きつけ", 134, 50, 0, 0, 8, new Vector3( 70f, 30f, 60f ), 8, 1, 5, false, false, false, false, false, false, 3, 7 ),
		new DamageData( "RG サイ 超叩きつけ", 135, 50, 0, 0, 8, new Vector3( 70f, 30f, 60f ), 8, 1, 5, false, false, false, false, false, false, 3, 8 ),
		new DamageData( "UG ゾウ フットスタンプ", 136, 100, 0, 0, 8, new Vector3( 30f, 15f, 60f ), 8, 1, 5, false, true, false, false, false, false, 2, 0 ),
		new DamageData( "UG ゾウ 鼻鞭", 137, 150, 0, 0, 8, new Vector3( 30f, 20f, 10f ), 8, 1, 5, false, true, false, false, false, false, 12, 0 ),
		new DamageData( "RG ゾウ フットスタンプ", 138, 100, 0, 0, 8, new Vector3( 30f, 15f, 60f ), 8, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ゾウ 鼻鞭", 139, 150, 0, 0, 8, new Vector3( 30f, 20f, 10f ), 8, 1, 5, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "UGクラゲ「触手アイドリング」", 140, 27, 0, 0, 8, new Vector3( 24f, 24f, 24f ), 7, 1, 0, false, true, false, false, false, false, 1, 15 ),
		new DamageData( "UGクラゲ「電撃ライン攻撃」", 141, 35, 0, 0, 8, new Vector3( 16f, 16f, 16f ), 7, 1, 0, false, true, false, false, false, false, 0, 13 ),
		new DamageData( "UGクラゲ「長触手引き寄せ攻撃」", 142, 30, 0, 30, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "RGクラゲ「触手アイドリング」", 143, 27, 0, 0, 8, new Vector3( 24f, 24f, 24f ), 7, 1, 0, false, false, false, false, false, false, 3, 15 ),
		new DamageData( "RGクラゲ「長触手引き寄せ攻撃」", 144, 30, 0, 30, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "UG ペンギン ペンギン魚雷", 145, 40, 0, 0, 60, new Vector3( 44f, 24f, 12f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG ペンギン フリッパー攻撃", 146, 20, 0, 0, 30, new Vector3( 16f, 16f, 16f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ペンギン 王様魚雷", 147, 40, 0, 0, 60, new Vector3( 44f, 24f, 12f ), 8, 1, 0, false, true, false, false, false, false, 12, 0 ),
		new DamageData( "RG ペンギン ペンギン魚雷", 148, 40, 0, 0, 60, new Vector3( 44f, 24f, 12f ), 7, 1, 3, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG ペンギン フリッパー攻撃", 149, 20, 0, 0, 30, new Vector3( 16f, 16f, 16f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ペンギン 王様魚雷", 150, 40, 0, 0, 60, new Vector3( 16f, 32f, 12f ), 8, 1, 3, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "UG モグラ 中距離攻撃（爪）", 151, 60, 0, 0, 8, new Vector3( 48f, 20f, 24f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG モグラ 爆弾攻撃", 152, 150, 0, 0, 30, new Vector3( 56f, 30f, 56f ), 8, 1, 0, false, true, false, false, false, false, 2, 3 ),
		new DamageData( "UG モグラ 飛び出しドリル", 153, 75, 0, 0, 8, new Vector3( 30f, 30f, 56f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "RG モグラ 中距離攻撃（爪）", 154, 60, 0, 0, 8, new Vector3( 48f, 20f, 24f ), 7, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG モグラ 爆弾攻撃", 155, 150, 0, 0, 30, new Vector3( 56f, 30f, 56f ), 8, 1, 5, false, false, false, false, false, false, 1, 3 ),
		new DamageData( "RG モグラ 飛び出しドリル", 156, 75, 0, 0, 8, new Vector3( 30f, 30f, 56f ), 7, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG キツネ 火の玉", 157, 50, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 7, 1, 0, false, true, false, false, false, false, 0, 3 ),
		new DamageData( "UG キツネ モヤイ", 158, 100, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 8, 1, 0, false, true, false, false, false, false, 1, 16 ),
		new DamageData( "UG キツネ 偽ネク突き", 159, 50, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG キツネ 偽ネク連続突き", 160, 10, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG キツネ 偽ネク貫通突き", 161, 30, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG キツネ 偽ネクメテオ", 162, 70, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 8, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG キツネ 偽ネクアイス", 163, 30, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG キツネ メガフレア", 164, 250, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 0, 1, 0, false, true, false, false, false, false, 12, 0 ),
		new DamageData( "RG キツネ モヤイ", 165, 100, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 8, 1, 0, false, false, false, false, false, false, 1, 16 ),
		new DamageData( "RG キツネ 偽ネク突き", 166, 50, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG キツネ 偽ネク連続突き", 167, 10, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG キツネ 偽ネク貫通突き", 168, 30, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG キツネ 偽ネクメテオ", 169, 70, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 8, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG キツネ 偽ネクアイス", 170, 30, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG キツネ メガフレア", 171, 250, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 0, 1, 0, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "UG カンガルー とび蹴り", 172, 35, 0, 0, 8, new Vector3( 20f, 10f, 50f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG カンガルー 竜騎士ジャンプ", 173, 50, 0, 0, 8, new Vector3( 20f, 10f, 50f ), 8, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG カンガルー 連続ジャンプ", 174, 50, 0, 0, 8, new Vector3( 20f, 10f, 50f ), 8, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG カンガルー ハイジャンプ", 175, 70, 0, 0, 8, new Vector3( 20f, 10f, 50f ), 8, 1, 0, false, true, false, false, false, false, 6, 0 ),
		new DamageData( "UG カンガルー コカンガアッパー", 176, 60, 0, 0, 8, new Vector3( 30f, 15f, 50f ), 8, 1, 0, false, true, false, false, false, false, 7, 0 ),
		new DamageData( "UG カンガルー とび蹴り強", 177, 50, 0, 0, 8, new Vector3( 20f, 10f, 50f ), 8, 1, 0, false, true, false, false, false, false, 2, 0 ),
		new DamageData( "RG カンガルー とび蹴り", 178, 35, 0, 0, 8, new Vector3( 20f, 30f, 50f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG カンガルー 竜騎士ジャンプ", 179, 50, 0, 0, 8, new Vector3( 20f, 30f, 50f ), 8, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG カンガルー 連続ジャンプ", 180, 50, 0, 0, 8, new Vector3( 20f, 30f, 50f ), 8, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG カンガルー ハイジャンプ", 181, 70, 0, 0, 8, new Vector3( 20f, 30f, 50f ), 8, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG カンガルー コカンガアッパー", 182, 60, 0, 0, 8, new Vector3( 30f, 30f, 50f ), 8, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG カンガルー とび蹴り強", 183, 50, 0, 0, 8, new Vector3( 20f, 30f, 50f ), 8, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG ブタ 体当たり", 184, 250, 0, 0, 30, new Vector3( 20f, 15f, 20f ), 0, 1, 0, false, true, false, false, false, false, 12, 0 ),
		new DamageData( "RG ブタ 体当たり", 185, 250, 0, 0, 30, new Vector3( 20f, 30f, 20f ), 0, 1, 0, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "UG 汎用死神　シングル弾", 186, 50, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 7 ),
		new DamageData( "UG 汎用死神　ウェーブ", 187, 50, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 3 ),
		new DamageData( "UG 汎用死神　ショットガン", 188, 40, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG 汎用死神　マシンガン", 189, 45, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, true, 0, 0 ),
		new DamageData( "RG 汎用死神　シングル弾", 190, 50, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 3, 7 ),
		new DamageData( "RG 汎用死神　ウェーブ", 191, 50, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 3, 3 ),
		new DamageData( "RG 汎用死神　ショットガン", 192, 40, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 汎用死神　マシンガン", 193, 45, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, true, 3, 0 ),
		new DamageData( "UG 人型ノイズ　シングル弾", 194, 10, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, true, false, false, false, false, 1, 7 ),
		new DamageData( "UG 人型ノイズ　チャージ弾", 195, 20, 0, 0, 8, new Vector3( 8f, 4f, 8f ), 8, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 人型ノイズ　ウェーブ弾", 196, 10, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, true, false, false, false, false, 1, 3 ),
		new DamageData( "UG 人型ノイズ　マシンガン", 197, 10, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, true, false, false, false, true, 0, 0 ),
		new DamageData( "UG 人型ノイズ　ショットガン", 198, 10, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 人型ノイズ　回復弾", 199, -40, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 0, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "RG 人型ノイズ　シングル弾", 200, 10, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, false, false, false, false, false, 3, 7 ),
		new DamageData( "RG 人型ノイズ　チャージ弾", 201, 20, 0, 0, 8, new Vector3( 8f, 4f, 8f ), 8, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 人型ノイズ　ウェーブ弾", 202, 10, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, false, false, false, false, false, 3, 3 ),
		new DamageData( "RG 人型ノイズ　マシンガン", 203, 10, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 人型ノイズ　ショットガン", 204, 10, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 人型ノイズ　回復弾", 205, -40, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 0, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "UG カニ 近距離・挟み", 206, 25, 0, 0, 8, new Vector3( 12f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG カニ 近距離・殴り", 207, 40, 0, 0, 8, new Vector3( 12f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 1, 16 ),
		new DamageData( "UG カニ ハサミで投げる（挟み）", 208, 25, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG カニ ハサミで投げる（投げ）", 209, 20, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 0, 1, 0, false, true, false, false, false, false, 14, 0 ),
		new DamageData( "UG カニ ハサミで投げる（着地）", 210, 30, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 8, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG  カニ ハサミで投げる（配置物）", 211, 20, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 0, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG カニ ハサミブーメラン", 212, 25, 0, 0, 30, new Vector3( 32f, 16f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG カニ カウンター突進", 213, 30, 0, 0, 16, new Vector3( 16f, 16f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "RG カニ 近距離・挟み", 214, 25, 0, 0, 8, new Vector3( 12f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG カニ 近距離・殴り", 215, 40, 0, 0, 8, new Vector3( 12f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 1, 16 ),
		new DamageData( "RG カニ ハサミで投げる（挟み）", 216, 25, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG カニ ハサミで投げる（投げ）", 217, 20, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 0, 1, 0, false, false, false, false, false, false, 14, 0 ),
		new DamageData( "RG カニ ハサミで投げる（着地）", 218, 30, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 8, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG カニ ハサミブーメラン", 219, 25, 0, 0, 30, new Vector3( 32f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG カニ カウンター突進", 220, 30, 0, 0, 16, new Vector3( 16f, 16f, 8f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "ボスコウモリ 反転攻撃", 221, 20, 0, 0, 8, new Vector3( 64f, 32f, 96f ), 0, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "ボスコウモリ 暗闇攻撃", 222, 30, 0, 0, 8, new Vector3( 32f, 8f, 64f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "ボスコウモリ 音波攻撃", 223, 15, 0, 0, 8, new Vector3( 12f, 12f, 12f ), 7, 1, 0, false, true, false, false, false, false, 1, 15 ),
		new DamageData( "ボスコウモリ 滑空攻撃", 224, 50, 0, 0, 8, new Vector3( 96f, 64f, 96f ), 0, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "ボスコウモリ 必殺攻撃", 225, 30, 0, 0, 20, new Vector3( 64f, 12f, 64f ), 8, 1, 0, false, true, false, false, false, false, 2, 0 ),
		new DamageData( "ボス戦　小コウモリ　回転体当たり", 226, 5, 0, 0, 8, new Vector3( 20f, 10f, 20f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "ボス戦　小コウモリ　吸血体当たり", 227, 10, 0, 0, 8, new Vector3( 16f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG ボスカラス 滑空攻撃", 228, 50, 0, 0, 8, new Vector3( 42f, 40f, 40f ), 8, 1, 0, false, true, false, false, false, true, 0, 0 ),
		new DamageData( "UG ボスカラス 配置物攻撃 その他", 229, 20, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 0, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ボスカラス 配置物攻撃 爆発系", 230, 20, 0, 0, 30, new Vector3( 56f, 30f, 56f ), 0, 1, 0, false, true, false, false, false, false, 6, 0 ),
		new DamageData( "UG ボスカラス 配置物攻撃 バス", 231, 150, 0, 0, 30, new Vector3( 56f, 30f, 56f ), 0, 1, 0, false, true, false, false, false, false, 7, 0 ),
		new DamageData( "RG ボスカラス 滑空攻撃", 232, 50, 0, 0, 8, new Vector3( 42f, 80f, 80f ), 8, 1, 5, false, false, false, false, false, true, 0, 0 ),
		new DamageData( "RG ボスカラス 配置物爆発", 233, 100, 0, 0, 30, new Vector3( 56f, 30f, 56f ), 0, 1, 5, true, false, false, false, false, false, 0, 0 ),
		new DamageData( "UG ボストラフェイズ3 影踏み", 234, 33, 0, 0, 24, new Vector3( 0f, 0f, 0f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "RG ボストラ 影分身A地上", 235, 66, 0, 0, 16, new Vector3( 8f, 8f, 32f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ボストラ 影分身A空中", 236, 66, 0, 0, 16, new Vector3( 8f, 8f, 32f ), 7, 1, 4, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG シークレットトラ 影分身A地上", 237, 666, 0, 0, 16, new Vector3( 8f, 8f, 16f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG シークレットトラ 影分身A空中", 238, 666, 0, 0, 16, new Vector3( 8f, 8f, 32f ), 7, 1, 4, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG ボストラ 影分身A", 239, 66, 0, 0, 16, new Vector3( 16f, 16f, 32f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG ボストラ カオス噴出し", 240, 20, 0, 0, 16, new Vector3( 16f, 16f, 32f ), 7, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG ボストラ カオスノイズ", 241, 100, 0, 0, 16, new Vector3( 16f, 16f, 32f ), 7, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG ボスライオン 人型攻撃弾", 242, 30, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ボスライオン 近距離攻撃・弱", 243, 45, 0, 0, 30, new Vector3( 24f, 16f, 16f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ボスライオン 近距離攻撃・強", 244, 60, 0, 0, 30, new Vector3( 24f, 16f, 32f ), 8, 1, 0, false, true, false, false, false, false, 6, 0 ),
		new DamageData( "UG ボスライオン 叩き付け", 245, 130, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 8, 1, 0, false, true, false, false, false, false, 0, 5 ),
		new DamageData( "UG ボスライオン 禁断ノイズアタック", 246, 50, 0, 0, 30, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 1 ),
		new DamageData( "UG ボスライオン 突進攻撃", 247, 200, 0, 0, 30, new Vector3( 64f, 24f, 24f ), 8, 1, 0, false, true, false, false, false, false, 7, 0 ),
		new DamageData( "RG ボスライオン 人型攻撃弾", 248, 30, 0, 0, 8, new Vector3( 4f, 2f, 4f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ボスライオン 近距離攻撃・弱", 249, 45, 0, 0, 30, new Vector3( 24f, 16f, 16f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ボスライオン 近距離攻撃・強", 250, 60, 0, 0, 30, new Vector3( 24f, 16f, 64f ), 8, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ボスライオン 叩き付け", 251, 130, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 8, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG ボスライオン 禁断ノイズアタック", 252, 50, 0, 0, 30, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 3, 1 ),
		new DamageData( "RG ボスライオン 突進攻撃", 253, 100, 0, 0, 30, new Vector3( 128f, 128f, 24f ), 8, 1, 0, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "UG ボスヒツジ 地面殴り", 254, 150, 0, 0, 8, new Vector3( 100f, 40f, 128f ), 8, 1, 0, false, true, false, false, false, false, 8, 0 ),
		new DamageData( "UG ボスヒツジ なぎ払い", 255, 70, 0, 0, 8, new Vector3( 264f, 48f, 128f ), 8, 1, 0, false, true, false, false, false, false, 7, 0 ),
		new DamageData( "UG ボスヒツジ 連続地面殴り", 256, 50, 0, 0, 8, new Vector3( 48f, 48f, 128f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ボスヒツジ 連続なぎ払い", 257, 40, 0, 0, 8, new Vector3( 264f, 48f, 128f ), 7, 1, 0, false, true, false, false, false, false, 6, 0 ),
		new DamageData( "UG ボスヒツジ 電気球小", 258, 20, 0, 15, 30, new Vector3( 16f, 32f, 16f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG ボスヒツジ 電気球大", 259, 40, 0, 15, 30, new Vector3( 16f, 32f, 16f ), 8, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG ボスヒツジ 落雷", 260, 60, 0, 30, 60, new Vector3( 24f, 24f, 192f ), 8, 1, 0, false, true, false, false, false, false, 1, 15 ),
		new DamageData( "RG ボスヒツジ 叩き潰し", 261, 70, 0, 60, 8, new Vector3( 0f, 0f, 0f ), 8, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG ボスヒツジ 殴り", 262, 100, 0, 0, 8, new Vector3( 0f, 0f, 0f ), 8, 1, 5, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "RG ボスヒツジ 電気球小", 263, 30, 0, 15, 60, new Vector3( 1f, 1f, 16f ), 7, 1, 5, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG ボスヒツジ 電気球大", 264, 50, 0, 15, 60, new Vector3( 8f, 8f, 16f ), 8, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG 死神ビイト　近距離ダッシュ", 265, 60, 0, 0, 16, new Vector3( 80f, 40f, 56f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 死神ビイト　ジャンプ", 266, 70, 0, 0, 8, new Vector3( 40f, 20f, 64f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 死神ビイト　バックジャンプ", 267, 80, 0, 0, 8, new Vector3( 80f, 40f, 80f ), 7, 1, 0, false, true, false, false, false, false, 12, 0 ),
		new DamageData( "UG 死神ビイト　追尾・突進", 268, 50, 0, 0, 30, new Vector3( 48f, 24f, 24f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 死神ビイト　飛び道具", 269, 40, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "RG 死神ビイト　近距離ダッシュ", 270, 60, 0, 0, 16, new Vector3( 80f, 40f, 56f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 死神ビイト　ジャンプ", 271, 70, 0, 0, 8, new Vector3( 40f, 20f, 64f ), 7, 1, 4, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 死神ビイト　バックジャンプ", 272, 80, 0, 0, 8, new Vector3( 80f, 40f, 80f ), 7, 1, 3, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "RG 死神ビイト　追尾・突進", 273, 50, 0, 0, 30, new Vector3( 48f, 24f, 24f ), 7, 1, 3, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 死神ビイト　飛び道具", 274, 40, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG 上級１　ルートレーザー", 275, 150, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG 上級１　ウィンドミル", 276, 40, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 2 ),
		new DamageData( "UG 上級１　ジェネレータ", 277, 30, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 6 ),
		new DamageData( "UG 上級１　近距離必殺技", 278, 300, 0, 0, 8, new Vector3( 48f, 24f, 24f ), 8, 1, 0, false, true, false, false, false, false, 2, 9 ),
		new DamageData( "RG 上級１　ルートレーザー", 279, 10, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 上級１　ウィンドミル", 280, 10, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 上級１　ジェネレータ", 281, 10, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 上級１　近距離必殺技", 282, 10, 0, 0, 8, new Vector3( 48f, 24f, 24f ), 8, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG 中級リーダー　マシンガン", 283, 50, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, true, 0, 0 ),
		new DamageData( "UG 中級リーダー　オプション", 284, 45, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 2, 16 ),
		new DamageData( "UG 中級リーダー　フォーカス", 285, 40, 0, 0, 3, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG 中級リーダー　チャージ弾", 286, 0, 0, 0, 8, new Vector3( 1f, 1f, 1f ), 8, 1, 0, false, true, false, false, false, true, 0, 0 ),
		new DamageData( "UG 中級リーダー　チャージ爆発", 287, 150, 0, 0, 60, new Vector3( 56f, 30f, 56f ), 8, 1, 0, false, true, false, false, false, false, 12, 0 ),
		new DamageData( "RG 中級リーダー　マシンガン", 288, 50, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, true, 0, 0 ),
		new DamageData( "RG 中級リーダー　オプション", 289, 45, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, true, 0, 16 ),
		new DamageData( "RG 中級リーダー　フォーカス", 290, 40, 0, 0, 3, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "RG 中級リーダー　チャージ弾", 291, 0, 0, 0, 8, new Vector3( 1f, 1f, 1f ), 8, 1, 0, false, false, false, false, false, true, 0, 0 ),
		new DamageData( "RG 中級リーダー　チャージ爆発", 292, 150, 0, 0, 60, new Vector3( 56f, 30f, 56f ), 8, 1, 0, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "UG 中級副リーダー　マシンガン", 293, 45, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, true, 1, 0 ),
		new DamageData( "UG 中級副リーダー　ブロッサム", 294, 35, 0, 0, 3, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "UG 中級副リーダー　ホーミング", 295, 70, 0, 0, 8, new Vector3( 1f, 1f, 8f ), 8, 1, 0, false, true, false, false, false, false, 2, 5 ),
		new DamageData( "UG 中級副リーダー　回復", 296, -846, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 0, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "RG 中級副リーダー　マシンガン", 297, 45, 0, 0, 8, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, true, 3, 0 ),
		new DamageData( "RG 中級副リーダー　ブロッサム", 298, 35, 0, 0, 3, new Vector3( 8f, 8f, 8f ), 7, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG 中級副リーダー　ホーミング", 299, 70, 0, 0, 8, new Vector3( 1f, 1f, 8f ), 8, 1, 0, false, false, false, false, false, false, 3, 5 ),
		new DamageData( "RG 中級副リーダー　回復", 300, -846, 0, 0, 0, new Vector3( 0f, 0f, 0f ), 0, 1, 0, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "RG 中級死神セット　必殺技", 301, 300, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 0, 1, 0, false, false, false, false, false, false, 12, 0 ),
		new DamageData( "UG 中級死神セット　必殺技", 302, 300, 0, 0, 8, new Vector3( 30f, 30f, 30f ), 0, 1, 0, false, true, false, false, false, false, 12, 0 ),
		new DamageData( "敵ぬいぐるみ地上攻撃", 303, 35, 0, 0, 3, new Vector3( 0f, 0f, 0f ), 3, 2, 3, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "敵ぬいぐるみ地上フィニッシュ", 304, 70, 6, 30, 30, new Vector3( 16f, 16f, 24f ), 4, 2, 5, false, false, false, false, false, false, 0, 2 ),
		new DamageData( "敵ぬいぐるみ空中攻撃", 305, 35, 0, 0, 3, new Vector3( 0f, 0f, 0f ), 3, 2, 4, false, false, false, false, false, false, 0, 0 ),
		new DamageData( "敵ぬいぐるみ空中フィニッシュ", 306, 70, 6, 30, 30, new Vector3( 16f, 16f, 16f ), 6, 2, 5, false, false, false, false, false, false, 0, 2 ),
		new DamageData( "RG ボスコブラ 弾", 307, 100, 0, 0, 8, new Vector3( 16f, 16f, 16f ), 7, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG ボスコブラ 赤弾（攻撃力低下）", 308, 70, 0, 0, 8, new Vector3( 16f, 16f, 24f ), 7, 1, 0, false, true, false, false, false, false, 0, 1 ),
		new DamageData( "UG ボスコブラ 青弾（防御力低下）", 309, 70, 0, 0, 8, new Vector3( 16f, 16f, 24f ), 7, 1, 0, false, true, false, false, false, false, 0, 5 ),
		new DamageData( "UG ボスコブラ 紫弾（行動不能）", 310, 70, 0, 0, 8, new Vector3( 16f, 16f, 24f ), 7, 1, 0, false, true, false, false, false, false, 0, 9 ),
		new DamageData( "RG ボスコブラ 舌突き", 311, 150, 0, 0, 8, new Vector3( 24f, 24f, 24f ), 8, 1, 5, false, false, false, false, false, false, 3, 0 ),
		new DamageData( "UG ボスコブラ 弾", 312, 100, 0, 0, 8, new Vector3( 16f, 16f, 24f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ボスコブラ レーザー", 313, 150, 0, 0, 8, new Vector3( 24f, 24f, 24f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ボスコブラ 噛み付き", 314, 300, 0, 0, 30, new Vector3( 96f, 96f, 24f ), 8, 1, 0, false, true, false, false, false, false, 7, 0 ),
		new DamageData( "UG ボスドラゴン ソードボム", 315, 300, 0, 0, 60, new Vector3( 88f, 32f, 24f ), 8, 1, 0, false, true, false, false, false, false, 2, 0 ),
		new DamageData( "UG ボスドラゴン 弾", 316, 100, 0, 0, 8, new Vector3( 16f, 16f, 16f ), 7, 1, 0, false, true, false, false, false, true, 1, 0 ),
		new DamageData( "UG ボスドラゴン レーザー", 317, 200, 0, 0, 30, new Vector3( 24f, 24f, 16f ), 7, 1, 0, false, true, false, false, false, false, 1, 0 ),
		new DamageData( "UG ボスドラゴン 噛み付き", 318, 500, 0, 0, 30, new Vector3( 96f, 96f, 24f ), 8, 1, 0, false, true, false, false, false, false, 7, 0 ),
		new DamageData( "UG ボスドラゴン 拘束ショット", 319, 0, 0, 0, 30, new Vector3( 16f, 16f, 16f ), 0, 1, 0, false, true, false, false, false, false, 0, 0 ),
		new DamageData( "バーストショット", 320, 188, 10, 0, 2, new Vector3( 8f, 8f, 8f ), 3, 3, 2, true, true, false, true, false, false, 0, 0 ),
		new DamageData( "バーストショット（child）", 321, 25, 0, 0, 10, new Vector3( 4f, 4f, 4f ), 3, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ブーメランショット", 322, 38, 0, 0, 16, new Vector3( 8f, 8f, 8f ), 4, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "アイスピラーＳ上", 323, 125, 10, 0, 40, new Vector3( 24f, 24f, 64f ), 12, 3, 2, true, true, false, false, false, false, 8, 0 ),
		new DamageData( "アイスピラーＳ斜上", 324, 125, 0, 0, 25, new Vector3( 24f, 24f, 64f ), 12, 3, 2, true, true, false, false, false, false, 12, 0 ),
		new DamageData( "アイスピラーＳ上／黒", 325, 125, 10, 0, 48, new Vector3( 24f, 24f, 64f ), 18, 3, 2, true, true, false, false, false, false, 8, 0 ),
		new DamageData( "アイスピラーＳ斜上／黒", 326, 125, 0, 0, 25, new Vector3( 24f, 24f, 64f ), 18, 3, 2, true, true, false, false, false, false, 12, 0 ),
		new DamageData( "アイスピラーＳ上／黒(真の威力）", 327, 375, 10, 0, 48, new Vector3( 24f, 24f, 64f ), 18, 3, 2, true, true, false, false, false, false, 8, 0 ),
		new DamageData( "アイスピラーＳ斜上／黒(真の威力）", 328, 375, 0, 0, 25, new Vector3( 24f, 24f, 64f ), 18, 3, 2, true, true, false, false, false, false, 12, 0 ),
		new DamageData( "アイスピラーＲ上", 329, 63, 4, 0, 10, new Vector3( 24f, 24f, 32f ), 12, 3, 2, true, true, false, false, false, false, 9, 0 ),
		new DamageData( "アイスピラーＲ斜上", 330, 63, 0, 0, 30, new Vector3( 24f, 24f, 24f ), 12, 3, 2, true, true, false, false, false, false, 9, 0 ),
		new DamageData( "ベロシティアタックＤ", 331, 48, 5, 0, 10, new Vector3( 32f, 32f, 32f ), 3, 3, 1, true, true, false, false, false, false, 6, 0 ),
		new DamageData( "リバウンドタックルＤ", 332, 56, 5, 0, 10, new Vector3( 32f, 32f, 32f ), 3, 3, 1, true, true, false, false, false, false, 6, 0 ),
		new DamageData( "サイコフォールT", 333, 38, 0, 0, 10, new Vector3( 24f, 24f, 24f ), 3, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "サイコフォールZ", 334, 100, 8, 0, 10, new Vector3( 24f, 24f, 24f ), 3, 3, 2, true, true, false, false, false, false, 1, 0 ),
		new DamageData( "サイコフォール 破片", 335, 25, 0, 0, 10, new Vector3( 24f, 24f, 24f ), 3, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ライム", 336, 150, 0, 30, 30, new Vector3( 20f, 20f, 20f ), 3, 2, 1, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ファイアウェイブＤランクＡ", 337, 44, 0, 0, 25, new Vector3( 24f, 24f, 64f ), 14, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ファイアウェイブＤランクＢ", 338, 44, 0, 0, 20, new Vector3( 24f, 24f, 64f ), 14, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ファイアウェイブＤランクＣ", 339, 44, 0, 0, 20, new Vector3( 24f, 24f, 64f ), 15, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ファイアウェイブＤランクＤ", 340, 44, 0, 0, 20, new Vector3( 24f, 24f, 64f ), 14, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ファイアウェイブＤランクＥ/黒", 341, 44, 0, 0, 20, new Vector3( 24f, 24f, 64f ), 18, 3, 2, true, true, false, false, false, false, 0, 28 ),
		new DamageData( "ファイアウェイブＤランクＥ/黒（真の威力）", 342, 131, 0, 0, 20, new Vector3( 24f, 24f, 64f ), 18, 3, 2, true, true, false, false, false, false, 0, 28 ),
		new DamageData( "ファイアストームＰ", 343, 93, 0, 0, 30, new Vector3( 24f, 24f, 64f ), 15, 3, 2, true, true, false, false, false, false, 4, 27 ),
		new DamageData( "ラインサンダーＳ", 344, 63, 3, 30, 10, new Vector3( 24f, 24f, 24f ), 17, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ラインサンダーＳ／黒", 345, 63, 3, 30, 10, new Vector3( 24f, 24f, 24f ), 18, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ラインサンダーＳ／黒(真の威力）", 346, 188, 3, 30, 10, new Vector3( 24f, 24f, 24f ), 18, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "サイコサンダーＴ", 347, 69, 5, 30, 5, new Vector3( 24f, 24f, 24f ), 17, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "エレキジェネレート", 348, 38, 3, 0, 4, new Vector3( 8f, 8f, 8f ), 17, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ファイアボール", 349, 56, 0, 0, 30, new Vector3( 20f, 20f, 20f ), 14, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ウォーターボール", 350, 81, 0, 0, 30, new Vector3( 20f, 20f, 20f ), 13, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "サンダーボール", 351, 56, 0, 30, 15, new Vector3( 20f, 20f, 20f ), 17, 3, 2, true, true, false, false, false, true, 6, 0 ),
		new DamageData( "エレキジェネレートＫ（本体）", 352, 50, 0, 0, 8, new Vector3( 24f, 24f, 24f ), 17, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "エレキジェネレートＫ（放電）", 353, 50, 5, 0, 5, new Vector3( 8f, 8f, 8f ), 17, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ファイアバリア", 354, 56, 0, 0, 30, new Vector3( 20f, 20f, 64f ), 14, 3, 1, true, true, false, false, false, false, 1, 0 ),
		new DamageData( "ダークバリア", 355, 44, 0, 0, 30, new Vector3( 20f, 20f, 64f ), 16, 3, 1, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ダークバリア／黒", 356, 44, 0, 0, 30, new Vector3( 20f, 20f, 64f ), 18, 3, 1, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ダークバリア／黒(真の威力）", 357, 131, 0, 0, 30, new Vector3( 20f, 20f, 64f ), 18, 3, 1, true, true, false, false, false, false, 0, 24 ),
		new DamageData( "サイコタイフーンＭ", 358, 44, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 1, 2, true, true, false, false, false, false, 0, 29 ),
		new DamageData( "サイコクエイクＫ", 359, 81, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 1, 1, true, true, false, false, false, false, 0, 30 ),
		new DamageData( "ファイアホールドＫ", 360, 38, 0, 0, 8, new Vector3( 0f, 0f, 0f ), 14, 1, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "アイスホールドＲ", 361, 25, 0, 0, 8, new Vector3( 0f, 0f, 0f ), 12, 1, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "オプティカルホールドＰ", 362, 25, 0, 0, 8, new Vector3( 0f, 0f, 0f ), 11, 1, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ロックオンサンダー", 363, 53, 10, 15, 10, new Vector3( 20f, 20f, 20f ), 17, 1, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "サイコテリトリーＳ", 364, 25, 0, 30, 8, new Vector3( 20f, 20f, 20f ), 3, 3, 2, true, true, false, false, false, false, 1, 24 ),
		new DamageData( "波動砲Ｐ", 365, 125, 30, 15, 30, new Vector3( 100f, 16f, 16f ), 0, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ファイアボール(ランクＤ用）", 366, 56, 0, 0, 30, new Vector3( 20f, 20f, 20f ), 10, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ウォーターボール(黒版）", 367, 81, 0, 0, 30, new Vector3( 20f, 20f, 20f ), 18, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ウォーターボール(黒版）(真の威力）", 368, 244, 0, 0, 30, new Vector3( 20f, 20f, 20f ), 18, 3, 2, true, true, false, false, false, false, 0, 31 ),
		new DamageData( "街頭ライブランクA", 369, 38, 0, 0, 30, new Vector3( 20f, 20f, 20f ), 0, 2, 2, true, true, false, false, false, false, 0, 29 ),
		new DamageData( "街頭ライブランクB", 370, 38, 0, 0, 30, new Vector3( 20f, 20f, 20f ), 0, 2, 2, true, true, false, false, false, false, 0, 21 ),
		new DamageData( "街頭ライブランクC", 371, 38, 0, 0, 30, new Vector3( 20f, 20f, 20f ), 0, 2, 2, true, true, false, false, false, false, 0, 25 ),
		new DamageData( "街頭ライブランクD", 372, 38, 0, 0, 30, new Vector3( 20f, 20f, 20f ), 0, 2, 2, true, true, false, false, false, false, 0, 17 ),
		new DamageData( "当たった敵を確率で「防御力低下」にする", 373, 38, 0, 10, 30, new Vector3( 4f, 4f, 4f ), 16, 3, 2, true, true, false, false, false, false, 0, 24 ),
		new DamageData( "当たった敵を確率で「体力減少」にする", 374, 38, 0, 10, 30, new Vector3( 4f, 4f, 4f ), 16, 3, 2, true, true, false, false, false, false, 0, 28 ),
		new DamageData( "枝分かれ弾　・弾速ゆっくり", 375, 25, 3, 30, 6, new Vector3( 4f, 4f, 4f ), 17, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "弾速中", 376, 31, 0, 0, 6, new Vector3( 4f, 4f, 4f ), 10, 3, 2, true, true, false, false, false, false, 1, 0 ),
		new DamageData( "弾速早", 377, 31, 10, 0, 30, new Vector3( 4f, 4f, 4f ), 12, 3, 2, true, true, false, false, false, false, 1, 0 ),
		new DamageData( "途中で縮小して消える", 378, 31, 0, 0, 6, new Vector3( 4f, 4f, 4f ), 13, 3, 2, true, true, false, false, false, true, 0, 0 ),
		new DamageData( "途中で縮小して消える", 379, 31, 0, 0, 6, new Vector3( 4f, 4f, 4f ), 4, 3, 2, true, true, false, false, false, false, 11, 0 ),
		new DamageData( "タッチするたびに、その方向へ角度を変える弾", 380, 50, 0, 0, 30, new Vector3( 4f, 4f, 4f ), 9, 3, 2, true, true, false, false, false, false, 7, 0 ),
		new DamageData( "スラッシュするたびに、その方向へ角度を変える弾", 381, 50, 0, 0, 30, new Vector3( 4f, 4f, 4f ), 9, 3, 2, true, true, false, false, false, false, 7, 0 ),
		new DamageData( "弾速早", 382, 31, 0, 0, 12, new Vector3( 4f, 4f, 4f ), 1, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "弾速中", 383, 31, 0, 0, 6, new Vector3( 4f, 4f, 4f ), 4, 3, 2, true, true, false, false, false, false, 11, 0 ),
		new DamageData( "黒バージョン", 384, 31, 3, 30, 6, new Vector3( 4f, 4f, 4f ), 18, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "黒バージョン（真の威力時）", 385, 94, 3, 30, 6, new Vector3( 4f, 4f, 4f ), 18, 3, 2, true, true, false, false, false, false, 0, 24 ),
		new DamageData( "矢", 386, 25, 0, 0, 12, new Vector3( 4f, 4f, 4f ), 1, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "ひしがた", 387, 25, 0, 0, 12, new Vector3( 4f, 4f, 4f ), 3, 3, 2, true, true, false, false, false, false, 1, 0 ),
		new DamageData( "ひしがた色違い", 388, 25, 0, 0, 12, new Vector3( 4f, 4f, 4f ), 3, 3, 2, true, true, false, false, false, false, 1, 0 ),
		new DamageData( "加速系（弾速速め）", 389, 25, 0, 0, 15, new Vector3( 4f, 4f, 4f ), 1, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "弾速　超早（加速系）", 390, 25, 0, 0, 15, new Vector3( 4f, 4f, 4f ), 1, 3, 2, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "サイコキネシスＤ", 391, 25, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 3, 0, true, true, false, true, false, false, 6, 0 ),
		new DamageData( "サイコキネシスＴ", 392, 50, 5, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 3, 0, true, true, false, true, false, false, 6, 0 ),
		new DamageData( "サイコキネシスＳ", 393, 25, 5, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 3, 0, true, true, false, true, false, false, 6, 0 ),
		new DamageData( "ロックバインド", 394, 63, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 3, 2, true, true, false, false, false, false, 1, 0 ),
		new DamageData( "アイスバインド", 395, 63, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 3, 2, true, true, false, false, false, false, 1, 25 ),
		new DamageData( "アイスバインド", 396, 63, 0, 0, 30, new Vector3( 0f, 0f, 0f ), 3, 3, 2, true, true, false, false, false, false, 1, 29 ),
		new DamageData( "バッジ間ビーム", 397, 63, 0, 0, 20, new Vector3( 16f, 16f, 16f ), 3, 3, 0, true, true, false, false, false, false, 0, 0 ),
		new DamageData( "サイコボム", 398, 81, 0, 0, 3, new Vector3( 16f, 16f, 16f ), 0, 3, 2, true, true, false, false, false, false, 7, 0 ),
		new DamageData( "ファイアワークス", 399, 69, 0, 0, 16, new Vector3( 10f, 10f, 10f ), 0, 3, 2, true, true, false, false, false, false, 7, 0 ),
		new DamageData( "配置物爆弾", 400, 250, 0, 0, 3, new Vector3( 16f, 16f, 16f ), 0, 3, 0, true, true, false, false, false, false, 7, 0 ),
	};

	//!< ヒットバック値リスト
	static readonly DamageParam.HitBackData[] mHitBackTable = new HitBackData[] {
		new HitBackData( 0f, 0f ),		//!<  0 : サイズ0のダメージ用
		new HitBackData( 2.2f, 0f ),	//!<  1 : 通常攻撃
		new HitBackData( 4.5f, 0f ),	//!<  2 : 破裂
		new HitBackData( 1f, 0f ),//!<  3 : 射撃や特殊攻撃による後退
		new HitBackData( 0f, -3f ),	//!<  4 : 吹っ飛ばす
		new HitBackData( 1f, 0f ),		//!<  5 : 小ヒットバック
		new HitBackData( 1f, -3.5f ),		//!<  6 : 小ヒットバック＋吹っ飛ばす
		new HitBackData( 1.5f, -5f ),	//!<  7 : 中ヒットバック＋吹っ飛ばす
		new HitBackData( 0f, -7f ),	//!<  8 : 吹っ飛ばす大	
		new HitBackData( 0f, -4f ),	//!<  9 : 敵に接触したら行動不能になる足止め弾用ふきとばしすくなめ
		new HitBackData( 10f, 0f ),	//!<  A : アイス
		new HitBackData( 0.5f, -2f ),	//!<  B : エレキジェネレートふっとばし
		new HitBackData( 1f, -5f ),	//!<  C : シールドによる弾反射（吹っ飛ばし追加）
		new HitBackData( 1f, 0.5f ),	//!<  D : シールドによる弾反射（軽いノックバッグ）
		new HitBackData( 2f, -8f ),	//!<  E : シールドによる弾反射（強い吹っ飛ばし）
		new HitBackData( 1f, -3.5f ),	//!<  F : シールドによる弾反射（普通）
	};

	//!< 付加効果ダメージリスト
	static readonly DamageParam.AdditionalData[] mAdditionalTable = new AdditionalData[] {
		new AdditionalData(	BattleObject.eAilmentsType.None, 0, 0, 0	),		//!<  0 : ダメージ効果なし

		new AdditionalData(	BattleObject.eAilmentsType.AttackDown, 50, 30*60, 100	),	//!<  1 : 攻撃力を50%低下させる
		new AdditionalData(	BattleObject.eAilmentsType.AttackDown, 50, 30*60, 40 ),		//!<  2 : 攻撃力を50%低下させる、確率４０
		new AdditionalData(	BattleObject.eAilmentsType.AttackDown, 50, 15*60, 100	),	//!<  3 : 攻撃力を50%低下させる
		new AdditionalData(	BattleObject.eAilmentsType.AttackDown, 50, 15*60, 40	),	//!<  4 : 攻撃力を50%低下させる、確率４０
		
		new AdditionalData(	BattleObject.eAilmentsType.DefenceDown, 150, 10*60, 100 ),	//!<  5 : 防御力を150%チャージ
		new AdditionalData(	BattleObject.eAilmentsType.DefenceDown, 150, 10*60, 40 ),	//!<  6 : 防御力を150%チャージ、確率
		new AdditionalData(	BattleObject.eAilmentsType.DefenceDown, 150, 5*60, 100 ),	//!<  7 : 防御力を150%チャージ
		new AdditionalData(	BattleObject.eAilmentsType.DefenceDown, 150, 5*60, 40 ),	//!<  8 : 防御力を150%チャージ、確率
		
		new AdditionalData(	BattleObject.eAilmentsType.DamageOnTime, 5, 30*60, 50 ),		//!<  9 : ５秒ごとにダメージ、確率５０
		new AdditionalData(	BattleObject.eAilmentsType.DamageOnTime, 5, 30*60, 10 ),		//!< A : ５秒ごとにダメージ、確率１０
		new AdditionalData(	BattleObject.eAilmentsType.DamageOnTime, 5,  15*60 , 50 ),		//!< B : ５秒ごとにダメージ
		new AdditionalData(	BattleObject.eAilmentsType.DamageOnTime, 5,  15*60, 10 ),		//!< C : ５秒ごとにダメージ、確率１０
		
		new AdditionalData(	BattleObject.eAilmentsType.Stun, 0, 6*60, 60 ),	//!< D : 6秒間行動不能、確率６０
		new AdditionalData(	BattleObject.eAilmentsType.Stun, 0, 6*60, 15 ),		//!< E : 6秒間行動不能、確率１５
		new AdditionalData(	BattleObject.eAilmentsType.Stun, 0, 3*60, 60 ),		//!< F : 3秒間行動不能、確率６０
		new AdditionalData(	BattleObject.eAilmentsType.Stun, 0, 3*60, 15 ),		//!< G : 3秒間行動不能、確率１５
		
		new AdditionalData(BattleObject.eAilmentsType.AttackDown,	20, 16*60+40, 100 ),//!< H :攻撃力20パーセント低下、１６秒（集団戦のみ）、確率１００
		new AdditionalData(BattleObject.eAilmentsType.AttackDown,	20, 16*60+40 , 70 ),//!< I :攻撃力20パーセント低下、１６秒（集団戦のみ）、確率７０
		new AdditionalData(BattleObject.eAilmentsType.AttackDown,	20, 16*60+40 , 50 ),//!< J :攻撃力20パーセント低下、１６秒（集団戦のみ）、確率５０
		new AdditionalData(BattleObject.eAilmentsType.AttackDown,	20, 16*60+40 , 20 ),//!< K :攻撃力20パーセント低下、１６秒（集団戦のみ）、確率２０
		
		new AdditionalData(BattleObject.eAilmentsType.DefenceDown, 120, 8*60+20 , 100 ),	//!< L :防御力20%アップ、８秒（ボス戦のみ）、確率１００
		new AdditionalData(BattleObject.eAilmentsType.DefenceDown, 120, 8*60+20 ,  70 ),	//!< M :防御力20%アップ、８秒（ボス戦のみ）、確率７０
		new AdditionalData(BattleObject.eAilmentsType.DefenceDown, 120, 8*60+20 ,  50 ),	//!< N :防御力20%アップ、８秒（ボス戦のみ）、確率５０
		new AdditionalData(BattleObject.eAilmentsType.DefenceDown, 120, 8*60+20 ,  20 ),	//!< O :防御力20%アップ、８秒（ボス戦のみ）、確率２０

		new AdditionalData(	BattleObject.eAilmentsType.DamageOnTime,5, 16*60+40, 100 ),	//!< P :ダメージを与える。ランク11〜13は集団戦のみ出てくるから、16秒まで続ける、確率１００
		new AdditionalData(	BattleObject.eAilmentsType.DamageOnTime,5, 16*60+40, 80 ),	//!< Q :ダメージを与える。ランク11〜13は集団戦のみ出てくるから、16秒まで続ける、確率８０
		new AdditionalData(	BattleObject.eAilmentsType.DamageOnTime,5, 16*60+40, 50 ),	//!< R :ダメージを与える。ランク11〜13は集団戦のみ出てくるから、16秒まで続ける、確率５０
		new AdditionalData(	BattleObject.eAilmentsType.DamageOnTime,5, 16*60+40, 20 ),	//!< S :ダメージを与える。ランク11〜13は集団戦のみ出てくるから、16秒まで続ける、確率２０

		new AdditionalData(	BattleObject.eAilmentsType.Stun,0, 6*60, 100 ),	//!< T : 6秒、行動不能、確率100
		new AdditionalData(	BattleObject.eAilmentsType.Stun,0, 6*60, 70 ),		//!< U : 6秒、行動不能、確率70
		new AdditionalData(	BattleObject.eAilmentsType.Stun,0, 6*60, 20 ),		//!< V : 6秒、行動不能、確率20
	};

	/// <summary>
	/// What the enemies' BtlDmg_* calls return: nothing hit, the player hit, or the player guarded.
	/// </summary>
	public static class RET
	{
		/// <summary>
		/// Zero means nothing was hit, so a result variable left at the default int value reads as
		/// no hit.
		/// </summary>
		public const int NONE = 0;
		/// <summary>
		/// HIT and GUARD are distinct non-zero values, so a non-zero test detects any contact and
		/// an equality test still tells the two apart.
		/// </summary>
		public const int HIT = 1;
		public const int GUARD = 2;
	}

	/// <summary>
	/// Each member is the index of one row in the ailment table read by GetAdditionalParam, so
	/// member order must match row order. None is 0, the DN_ATK group is 1 to 4, DN_DEF is 5 to 8,
	/// SLIPDMG is 9 to 12 and STUN is 13 to 16. The P_ groups then take 17 to 31 in the same four
	/// kinds.
	/// </summary>
	public enum eAdditionalStatus
	{
		/// <summary>
		/// Maps to a row of type None whose value, duration and rate are all 0, so looking it up is
		/// valid.
		/// </summary>
		None = 0,	//!< 追加効果無し。
		/// <summary>
		/// DN_ATK_00 is AttackDown with value 50 for 30*60 = 1800 frames at rate 100. DN_ATK_01 is
		/// the same at rate 40, and DN_ATK_02 and _03 repeat that pair with 15*60 = 900 frames.
		/// </summary>
		DN_ATK_00,	//!< 攻撃力を%下げる
		DN_ATK_01,	//!< 攻撃力を%下げる
		DN_ATK_02,	//!< 攻撃力を%下げる
		DN_ATK_03,	//!< 攻撃力を%下げる
		/// <summary>
		/// The DefenceDown rows in this group carry value 150. DN_DEF_00 and _01 last 10*60 = 600
		/// frames at rates 100 and 40, and DN_DEF_02 and _03 last 5*60 = 300 frames at the same two
		/// rates.
		/// </summary>
		DN_DEF_00,	//!< 防御力下げる	※配置物でそういう色がある
		DN_DEF_01,	//!< 防御力下げる	※配置物でそういう色がある
		DN_DEF_02,	//!< 防御力下げる	※配置物でそういう色がある
		DN_DEF_03,	//!< 防御力下げる	※配置物でそういう色がある
		/// <summary>
		/// These are DamageOnTime rows with value 5. SLIPDMG_00 and _01 run 1800 frames at rates 50
		/// and 10, and SLIPDMG_02 and _03 run 900 frames at rates 50 and 10.
		/// </summary>
		SLIPDMG_00,	//!< スリップダメージ
		SLIPDMG_01,	//!< スリップダメージ
		SLIPDMG_02,	//!< スリップダメージ
		SLIPDMG_03,	//!< スリップダメージ
		/// <summary>
		/// The Stun rows carry value 0, so only duration and rate vary. STUN_00 and _01 run 6*60 =
		/// 360 frames at rates 60 and 15, and STUN_02 and _03 run 3*60 = 180 frames at rates 60 and
		/// 15.
		/// </summary>
		STUN_00,	//!< 行動不能	
		STUN_01,	//!< 行動不能	
		STUN_02,	//!< 行動不能	
		STUN_03,	//!< 行動不能

		/// <summary>
		/// All four P_ attack rows use AttackDown 20 for 16*60+40 = 1000 frames and differ only in
		/// rate: 100, 70, 50 and 20 for _00 to _03.
		/// </summary>
		P_DN_ATK_00, //!< (パーティー系)攻撃力を%下げる
		P_DN_ATK_01, //!< (パーティー系)攻撃力を%下げる
		P_DN_ATK_02, //!< (パーティー系)攻撃力を%下げる
		P_DN_ATK_03, //!< (パーティー系)攻撃力を%下げる
		/// <summary>
		/// These rows use DefenceDown 120 for 8*60+20 = 500 frames, with rates 100, 70, 50 and 20
		/// for _00 to _03.
		/// </summary>
		P_DN_DEF_00, //!< (パーティー系)防御力下げる
		P_DN_DEF_01, //!< (パーティー系)防御力下げる
		P_DN_DEF_02, //!< (パーティー系)防御力下げる
		P_DN_DEF_03, //!< (パーティー系)防御力下げる
		/// <summary>
		/// These rows use DamageOnTime 5 for 1000 frames, with rates 100, 80, 50 and 20 for _00 to
		/// _03. The second rate here is 80, where the P_ attack and defence groups use 70.
		/// </summary>
		P_SLIPDMG_00,	//!< (パーティー系)スリップダメージ
		P_SLIPDMG_01,	//!< (パーティー系)スリップダメージ
		P_SLIPDMG_02,	//!< (パーティー系)スリップダメージ
		P_SLIPDMG_03,	//!< (パーティー系)スリップダメージ
		/// <summary>
		/// Only three P_STUN members exist, matching the last three rows: Stun for 360 frames at
		/// rates 100, 70 and 20.
		/// </summary>
		P_STUN_00,	//!< (パーティー系)行動不能	
		P_STUN_01,	//!< (パーティー系)行動不能	
		P_STUN_02,	//!< (パーティー系)行動不能	

		/// <summary>
		/// Equals 32, the number of ailment rows, so it can bound a loop. Passed to
		/// GetAdditionalParam, it indexes past the end and throws IndexOutOfRangeException.
		/// </summary>
		MAX
	}
	

	//!< ダメージ属性
	public enum eAttribute
	{
		/// <summary>
		/// Value 0. Every SPE special-attack row, the level-up rows and the PHYCOKINESIS rows are
		/// among those authored with it.
		/// </summary>
		None = 0,		//!< 属性なし
		/// <summary>
		/// 1 &lt;&lt; 0 is 1. The sword rows, the PHYSICS_ rows and player skills such as
		/// FIREBARRIER and PSYCHOQUAKE_K are authored with 1.
		/// </summary>
		Slash = 1 << 0,	//!< 刀属性
		/// <summary>
		/// 1 &lt;&lt; 1 is 2. Many player skill rows from BURSTSHOT on are authored with 2, as is
		/// PSY00_FIRE.
		/// </summary>
		Psychics  = 1 << 1,	//!< 魔術属性
		/// <summary>
		/// This member is not a shifted flag: it follows Psychics (2) in sequence and so equals 3,
		/// the same number as Slash | Psychics. OR-ing those two members therefore reads back as
		/// Ground. DOLL_PUNCH and many RG enemy rows pass 3.
		/// </summary>
		Ground,	//!< 対地属性
		/// <summary>
		/// Equals 4, which is also 1 &lt;&lt; 2. DOLL_KICK and airborne RG rows such as
		/// ENM011_RG_0_HIGH and BOSS02_SDWA_RG_A are authored with it.
		/// </summary>
		Air,	//!< 対空属性
		/// <summary>
		/// Equals 5. It is used by the DOLL finishers, all YOSHUA and BEAT rows and many RG boss
		/// attacks.
		/// </summary>
		Whole,	//!< 全体属性

		/// <summary>
		/// Equals 6. The DamageData constructor casts its int argument to eAttribute without
		/// checking it against this bound.
		/// </summary>
		MAX,
	}	
	
	//!< ダメージＩＤ
	public enum eDamageID
	{
		/// <summary>
		/// The enum value is the row index that GetDamageParam reads, and the rows are written in
		/// ID order, so this member selects the first row. That row has attack 44, 3 invalid
		/// frames, Slash, hit-back BACK_SHORT, and size (32,32,48), stored as (96,96,144).
		/// </summary>
		SWORD_00 = 0,	//!<  0 : 「斬る」
		/// <summary>
		/// Keeps SWORD_00's attack of 44 but adds hit stop 20, 20 invalid frames, IsAura and
		/// hit-back BLOW_SHORT. The finisher therefore changes the reaction rather than the damage.
		/// </summary>
		SWORD_FIN,		//!<  1 : 「斬る」フィニッシュ
		SWORD_01,		//!<  2 : 剣突き
		/// <summary>
		/// Differs from SWORD_01 only in a thinner size, (24,4,48) against (24,8,48), and effect 6
		/// instead of 5. The attack stays 100.
		/// </summary>
		SWORD_01B,		//!<  3 : 剣突き（ランクC、D）
		/// <summary>
		/// Attack 38 with 8 invalid frames and hit-back OFF. Unlike the thrusts around it, IsAura
		/// is clear.
		/// </summary>
		SWORD_02,		//!<  4 : 連打突き
		SWORD_03,		//!<  5 : 貫通突き
		/// <summary>
		/// Attack 100 with 30 invalid frames, a narrow (8,8,48) size, effect position 3, IsAura and
		/// hit-back BLOW_SHORT.
		/// </summary>
		SWORD_04,		//!<  6 : 下突き
		SWORD_05,		//!<  7 : 昇竜剣
		/// <summary>
		/// Attack 125 and the widest sword size, (64,64,64), stored as (192,192,192), with hit stop
		/// 20, 10 invalid frames and hit-back BACK_LONG.
		/// </summary>
		SWORD_06,		//!<  8 : 回転斬り
		/// <summary>
		/// The heaviest sword row: attack 250, hit stop 20, 30 pain frames, 30 invalid frames and
		/// hit-back BLOW_06.
		/// </summary>
		SWORD_07,		//!<  9 : 重剣斬り
		/// <summary>
		/// PHYSICS_S, PHYSICS_M and PHYSICS_L select three rows holding the same numbers (attack
		/// 125, 30 invalid frames, zero size, BACK_SHORT). Switching among them changes only the ID
		/// and Name read through GetDamageParam.
		/// </summary>
		PHYSICS_S,		//!< 10 : 物理ダメージ（汎用）小
		PHYSICS_M,		//!< 11 : 物理ダメージ（汎用）中
		PHYSICS_L,		//!< 12 : 物理ダメージ（汎用）大
		/// <summary>
		/// Attack 0 with hit-back OFF, a flat size of (16,16,0) and the Psychics attribute.
		/// </summary>
		PSY00_FIRE,		//!< 13 : エレメント炎
		
		/// <summary>
		/// IsPlayer is true and IsUG false, with the Ground attribute, attack 50, zero invalid
		/// frames and zero size. A zero size stays zero through the constructor's scaling.
		/// </summary>
		DOLL_PUNCH,		//!< 14 : ぬいぐるみ地上攻撃
		DOLL_PUNCH_FIN,	//!< 15 : ぬいぐるみ地上フィニッシュ
		DOLL_KICK,		//!< 16 : ぬいぐるみ空中攻撃
		/// <summary>
		/// The strongest of the four DOLL rows: attack 400, hit stop 12, 60 pain frames, 30 invalid
		/// frames and the Whole attribute.
		/// </summary>
		DOLL_KICK_FIN,	//!< 17 : ぬいぐるみ空中フィニッシュ

		YOSHUA_A,		//!< 18 : ヨシュア落下物Ａ
		YOSHUA_B,		//!< 19 : ヨシュア落下物Ｂ
		YOSHUA_C,		//!< 20 : ヨシュア落下物Ｃ
		YOSHUA_D,		//!< 21 : ヨシュア落下物Ｄ
		YOSHUA_E,		//!< 22 : ヨシュア落下物Ｅ
		YOSHUA_F,		//!< 23 : ヨシュア落下物Ｆ
		/// <summary>
		/// YOSHUA_G and YOSHUA_H are the only falling-object rows with 42 invalid frames and effect
		/// 0. YOSHUA_A to F use 0 invalid frames.
		/// </summary>
		YOSHUA_G,		//!< 24 : ヨシュア落下物Ｇ
		YOSHUA_H,		//!< 25 : ヨシュア落下物Ｈ
		YOSHUA_RASER,	//!< 26 : ヨシュアレーザー
		/// <summary>
		/// Attack 90 with zero invalid frames, zero size and the Whole attribute. The two finishers
		/// below raise attack to 100 and add hit stop 10.
		/// </summary>
		BEAT_GROUND,	//!< 27 : ビイト地上攻撃
		BEAT_GROUND_FIN,//!< 28 : ビイト地上フィニッシュ
		BEAT_AIR,		//!< 29 : ビイト空中攻撃
		BEAT_AIR_FIN,	//!< 30 : ビイト空中フィニッシュ
		
		/// <summary>
		/// LVUP_UG and LVUP_RG share one Name string and most values. This row has IsUG true and
		/// hit-back BACK_LONG, while the RG row has IsUG false and BACK_RG. The size (16,192,0) is
		/// stored as (48,576,0), and the 90 invalid frames are the most in the table.
		/// </summary>
		LVUP_UG,		//!< 31 : レベルアップエフェクト
		LVUP_RG,		//!< 32 : レベルアップエフェクト
		/// <summary>
		/// The SPE rows from here to SPE22_RG come in UG/RG pairs whose numbers differ only in
		/// IsUG. All of them set IsSpecial, with zero size, hit stop 30, 3 invalid frames, hit-back
		/// OFF and a non-zero ExtraID, which is 19 for this pair.
		/// </summary>
		SPE00_UG,		//!< 33 : スペシャル攻撃UGシキＬｖ１
		SPE00_RG,		//!< 34 : スペシャル攻撃RGシキＬｖ１
		/// <summary>
		/// Attack doubles from 400 to 800 and ExtraID changes from 19 to 29. The Lv3 pair SPE02
		/// reaches 1200 with ExtraID 25.
		/// </summary>
		SPE01_UG,		//!< 35 : スペシャル攻撃UGシキＬｖ２
		SPE01_RG,		//!< 36 : スペシャル攻撃RGシキＬｖ２
		SPE02_UG,		//!< 37 : スペシャル攻撃UGシキＬｖ３
		SPE02_RG,		//!< 38 : スペシャル攻撃RGシキＬｖ３
		/// <summary>
		/// This group's attack runs 300, 1000 and 3000 across SPE10 to SPE12, with ExtraID 31, 29
		/// and 25. The 3000 is the largest attack in the table.
		/// </summary>
		SPE10_UG,		//!< 39 : スペシャル攻撃UGヨシュアＬｖ１
		SPE10_RG,		//!< 40 : スペシャル攻撃RGヨシュアＬｖ１
		SPE11_UG,		//!< 41 : スペシャル攻撃UGヨシュアＬｖ２
		SPE11_RG,		//!< 42 : スペシャル攻撃RGヨシュアＬｖ２
		SPE12_UG,		//!< 43 : スペシャル攻撃UGヨシュアＬｖ３
		SPE12_RG,		//!< 44 : スペシャル攻撃RGヨシュアＬｖ３
		/// <summary>
		/// Attack runs 600, 1200 and 2000 across SPE20 to SPE22, with ExtraID 23, 29 and 27.
		/// </summary>
		SPE20_UG,		//!< 45 : スペシャル攻撃UGビィトＬｖ１
		SPE20_RG,		//!< 46 : スペシャル攻撃RGビィトＬｖ１
		SPE21_UG,		//!< 47 : スペシャル攻撃UGビィトＬｖ２
		SPE21_RG,		//!< 48 : スペシャル攻撃RGビィトＬｖ２
		SPE22_UG,		//!< 49 : スペシャル攻撃UGビィトＬｖ３
		SPE22_RG,		//!< 50 : スペシャル攻撃RGビィトＬｖ３
		
		/// <summary>
		/// The first enemy row. IsPlayer is false and IsUG true, with attack 20, IsSlip set, zero
		/// invalid frames and zero size.
		/// </summary>
		OTAMA_UG_0,		//!< 51 : UG オタマジャクシ スリップダメージ

		KAERU_UG_0,		//!< 52 : UG カエル「キック」
		/// <summary>
		/// IsSlip is set on this bubble row but not on KAERU_UG_2, which doubles attack to 20 and
		/// carries ExtraID 9 instead. The RG pair KAERU_RG_1 and _2 follows the same split.
		/// </summary>
		KAERU_UG_1,		//!< 53 : UG カエル「泡」
		KAERU_UG_2,		//!< 54 : UG カエル「泡　禁断色違い」
		KAERU_UG_3,		//!< 55 : UG カエル「接触」
		KAERU_RG_0,		//!< 56 : RG カエル「キック」
		KAERU_RG_1,		//!< 57 : RG カエル「泡」
		KAERU_RG_2, 	//!< 58 : RG カエル「泡　禁断色違い」
		
		OKAMI_UG_0,		//!< 59 : UG オオカミ「かみつき」
		OKAMI_UG_1,		//!< 60 : UG オオカミ「体当たり」
		OKAMI_RG_0,		//!< 61 : RG オオカミ「かみつき」
		OKAMI_RG_1,		//!< 62 : RG オオカミ「体当たり」
		
		KUMA_UG_0,		//!< 63 : UG クマ「小殴り」
		KUMA_UG_1,		//!< 64 : UG クマ「大殴り」
		KUMA_UG_OBS,	//!< 65 : UG クマ「配置物投げ」
		KUMA_UG_2,		//!< 66 : UG クマ「必殺技地面殴り」
		KUMA_UG_3,		//!< 67 : UG クマ「必殺技落下両腕落とし」
		KUMA_RG_0,		//!< 68 : RG クマ「小殴り」
		KUMA_RG_1,		//!< 69 : RG クマ「大殴り」
		/// <summary>
		/// KUMA_RG_2 and KUMA_RG_3 share one Name string and differ in attack, 25 against 50, so
		/// Name cannot tell them apart.
		/// </summary>
		KUMA_RG_2,		//!< 70 : RG クマ「」
		KUMA_RG_3,		//!< 71 : RG クマ「」

		ENM004_UG_0,	//!< 72 : UG 小コウモリ 回転体当たり
		ENM004_UG_1,	//!< 73 : UG 小コウモリ 吸血体当たり
		ENM004_RG_0,	//!< 74 : RG 小コウモリ 回転体当たり
		ENM004_RG_1,	//!< 75 : RG 小コウモリ 吸血体当たり

		ENM006_UG_SLASH,//!< 76 : UG サメ 背ビレ攻撃
		ENM006_UG_SWALLOW,//!< 77 : UG サメ 丸呑み攻撃
		ENM006_UG_TACKLE,//!< 78 : UG サメ ジャンプ体当たり（のこぎり）
		ENM006_UG_TACKLE2,//!< 79 : UG サメ ジャンプ体当たり（はんまー）
		ENM006_UG_SWIRL,	//!< 80 : UG サメ ジャンプ体当たり（渦巻き）
		ENM006_RG_SLASH,//!< 81 : RG サメ 背ビレ攻撃
		ENM006_RG_SWALLOW,//!< 82 : RG サメ 丸呑み攻撃

		ENM010_UG_RNGE,//!< 83 : UGワイバーン「ブレス攻撃１（範囲）」
		ENM010_UG_HMNG,//!< 84 : UGワイバーン「ブレス攻撃２（多方向弾）」
		ENM010_UG_TURN,//!< 85 : UGワイバーン「振り向き攻撃」
		ENM010_UG_LSER,//!< 86 : UGワイバーン「ブレス攻撃３（レーザー）」
		ENM010_UG_SPRL,//!< 87 : UGワイバーン「ブレス攻撃４（螺旋）」
		ENM010_UG_TATT_FLY,//!< 88 : UGワイバーン「タトゥ飛ばし」
		ENM010_UG_TATT_SWRD,//!< 89 : UGワイバーン「タトゥ斬り」
		ENM010_UG_RUSH,//!< 90 : UGワイバーン「突進攻撃」
		ENM010_RG_RNGE,//!< 91 : RGワイバーン「ブレス攻撃１（範囲）」
		ENM010_RG_HMNG,//!< 92 : RGワイバーン「ブレス攻撃２（多方向弾）」
		ENM010_RG_TURN,//!< 93 : RGワイバーン「振り向き攻撃」
		ENM010_RG_LSER,//!< 94 : RGワイバーン「ブレス攻撃３（レーザー）」
		ENM010_RG_TATT_FLY,//!< 95 : RGワイバーン「タトゥ飛ばし」
		ENM010_RG_TATT_SWRD,//!< 96 : RGワイバーン「タトゥ斬り」
		ENM010_RG_RUSH,//!< 97 : RGワイバーン「突進攻撃」

		ENM011_UG_0,		//!< 98 : UG 小カラス 滑空攻撃
		ENM011_UG_1_A,	//!< 99 : UG 小カラス ひっかき攻撃A
		ENM011_UG_1_B,	//!< 100 : UG 小カラス ひっかき攻撃B
		ENM011_UG_2,		//!< 101 : UG 小カラス 羽根飛ばし攻撃
		ENM011_UG_OBS,	//!< 102 : UG 小カラス 配置物攻撃
		ENM011_RG_0_LOW,	//!< 103 : RG 小カラス 滑空攻撃 地上
		ENM011_RG_0_HIGH,	//!< 104 : RG 小カラス 滑空攻撃 空中
		ENM011_RG_1_A,	//!< 105 : RG 小カラス ひっかき攻撃A
		ENM011_RG_1_B,	//!< 106 : RG 小カラス ひっかき攻撃B
		ENM011_RG_2_LOW,	//!< 107 : RG 小カラス 羽根飛ばし攻撃 地上
		ENM011_RG_2_HIGH,	//!< 108 : RG 小カラス 羽根飛ばし攻撃 空中

		ENM012_UG_TYPHOON,//!< 109 : UGカマイタチ「竜巻」
		ENM012_UG_FAR,//!< 110 : UGカマイタチ「遠距離攻撃」
		ENM012_UG_NEAR_H,//!< 111 : UGカマイタチ「近距離攻撃（水平方向）」
		ENM012_UG_NEAR_V,//!< 112 : UGカマイタチ「近距離攻撃（垂直方向）」
		ENM012_UG_TORNADO,//!< 113 : UGカマイタチ「トルネード」
		ENM012_RG_TYPHOON,//!< 114 : RGカマイタチ「竜巻」	
		ENM012_RG_FAR,//!< 115 : RGカマイタチ「遠距離攻撃」
		ENM012_RG_NEAR_H,//!< 116 : RGカマイタチ「近距離攻撃（水平方向）」
		ENM012_RG_NEAR_V,//!< 117 : RGカマイタチ「近距離攻撃（垂直方向）」
		ENM012_RG_TORNADO,  //!< 118 : RGカマイタチ「トルネード」

		ENM013_UG_0,		//!< 119 : UG ヤマアラシ トゲ刺し
		ENM013_UG_1,		//!< 120 : UG ヤマアラシ トゲ刺し（ボス）
		ENM013_UG_2,		//!< 121 : UG ヤマアラシ トゲ爆弾小
		ENM013_UG_3,		//!< 122 : UG ヤマアラシ トゲ爆弾中
		ENM013_UG_4,		//!< 123 : UG ヤマアラシ トゲ爆弾大
		ENM013_UG_5,		//!< 124 : UG ヤマアラシ トゲ爆弾破片
		ENM013_RG_0,		//!< 125 : RG ヤマアラシ トゲ刺し
		ENM013_RG_1,		//!< 126 : RG ヤマアラシ トゲ刺し（ボス）
		ENM013_RG_2,		//!< 127 : RG ヤマアラシ 爆弾小
		ENM013_RG_3,		//!< 128 : RG ヤマアラシ 爆弾中
		ENM013_RG_4,		//!< 129 : RG ヤマアラシ 爆弾大

		ENM014_UG_0,		//!< 130 : UG サイ かち上げ
		/// <summary>
		/// ENM014_UG_1 and _2 both have attack 50 and 60 invalid frames, and differ only in
		/// ExtraID, 7 against 8. The RG pair repeats the 7/8 split with 8 invalid frames.
		/// </summary>
		ENM014_UG_1,		//!< 131 : UG サイ 叩きつけ
		ENM014_UG_2,		//!< 132 : UG サイ 超叩きつけ
		ENM014_RG_0,		//!< 133 : RG サイ かち上げ
		ENM014_RG_1,		//!< 134 : RG サイ 叩きつけ
		ENM014_RG_2,		//!< 135 : RG サイ 超叩きつけ

		ENM015_UG_STAMP,	//!< 136 : UG ゾウ フットスタンプ
		ENM015_UG_SWING,	//!< 137 : UG ゾウ 鼻鞭
		ENM015_RG_STAMP,	//!< 138 : RG ゾウ フットスタンプ
		ENM015_RG_SWING,	//!< 139 : RG ゾウ 鼻鞭

		ENM019_UG_IDLE,	//!< 140 : UGクラゲ「触手アイドリング」
		ENM019_UG_LINE,	//!< 141 : UGクラゲ「電撃ライン攻撃」
		ENM019_UG_SUCK,	//!< 142 : UGクラゲ「長触手引き寄せ攻撃」
		ENM019_RG_IDLE,	//!< 143 : RGクラゲ「触手アイドリング」
		ENM019_RG_SUCK,	//!< 144 : RGクラゲ「長触手引き寄せ攻撃」

		ENM021_UG_0,		//!< 145 : UG ペンギン ペンギン魚雷
		ENM021_UG_1,		//!< 146 : UG ペンギン フリッパー攻撃
		ENM021_UG_2,		//!< 147 : UG ペンギン 王様魚雷
		ENM021_RG_0,		//!< 148 : RG ペンギン ペンギン魚雷
		ENM021_RG_1,		//!< 149 : RG ペンギン フリッパー攻撃
		ENM021_RG_2,		//!< 150 : RG ペンギン 王様魚雷

		ENM022_UG_0,		//!< 151 : UG モグラ 中距離攻撃（爪）
		ENM022_UG_1,		//!< 152 : UG モグラ 爆弾攻撃
		ENM022_UG_2,		//!< 153 : UG モグラ 飛び出しドリル
		ENM022_RG_0,		//!< 154 : RG モグラ 中距離攻撃（爪）
		ENM022_RG_1,		//!< 155 : RG モグラ 爆弾攻撃
		ENM022_RG_2,		//!< 156 : RG モグラ 飛び出しドリル

		ENM023_UG_FIRE,	//!< 157 : UG キツネ 火の玉
		ENM023_UG_MOYAI,	//!< 158 : UG キツネ モヤイ
		ENM023_UG_NEKU_STAB,	//!< 159 : UG キツネ 偽ネク突き
		ENM023_UG_NEKU_RUSH,	//!< 160 : UG キツネ 偽ネク連続突き
		ENM023_UG_NEKU_PIERCE,//!< 161 : UG キツネ 偽ネク貫通突き
		ENM023_UG_NEKU_PSY,	//!< 162 : UG キツネ 偽ネクメテオ
		ENM023_UG_NEKU_ICE,	//!< 163 : UG キツネ 偽ネクアイス
		ENM023_UG_MGFLARE,	//!< 164 : UG キツネ メガフレア
		ENM023_RG_MOYAI,	//!< 165 : RG キツネ モヤイ
		ENM023_RG_NEKU_STAB,	//!< 166 : RG キツネ 偽ネク突き
		ENM023_RG_NEKU_RUSH,	//!< 167 : RG キツネ 偽ネク連続突き
		ENM023_RG_NEKU_PIERCE,//!< 168 : RG キツネ 偽ネク貫通突き
		ENM023_RG_NEKU_PSY,	//!< 169 : RG キツネ 偽ネクメテオ
		ENM023_RG_NEKU_ICE,	//!< 170 : RG キツネ 偽ネクアイス
		ENM023_RG_MGFLARE,	//!< 171 : RG キツネ メガフレア

		ENM024_UG_0,		//!< 172 : UG カンガルー とび蹴り
		ENM024_UG_1,		//!< 173 : UG カンガルー 竜騎士ジャンプ
		ENM024_UG_2,		//!< 174 : UG カンガルー 連続ジャンプ
		ENM024_UG_3,		//!< 175 : UG カンガルー ハイジャンプ
		ENM024_UG_4,		//!< 176 : UG カンガルー コカンガアッパー
		ENM024_UG_5,		//!< 177 : UG カンガルー とび蹴り強
		ENM024_RG_0,		//!< 178 : RG カンガルー とび蹴り
		ENM024_RG_1,		//!< 179 : RG カンガルー 竜騎士ジャンプ
		ENM024_RG_2,		//!< 180 : RG カンガルー 連続ジャンプ
		ENM024_RG_3,		//!< 181 : RG カンガルー ハイジャンプ
		ENM024_RG_4,		//!< 182 : RG カンガルー コカンガアッパー
		ENM024_RG_5,		//!< 183 : RG カンガルー とび蹴り強

		ENM026_UG_0,		//!< 184 : UG ブタ 体当たり
		ENM026_RG_0,		//!< 185 : RG ブタ 体当たり
		ENM028_UG_SINGLE,			//!< 186 : UG 汎用死神　シングル弾
		ENM028_UG_WAVE,			//!< 187 : UG 汎用死神　ウェーブ
		ENM028_UG_SHOTGUN,			//!< 188 : UG 汎用死神　ショットガン
		ENM028_UG_MACHINEGUN,			//!< 189 : UG 汎用死神　マシンガン

		ENM028_RG_SINGLE,			//!< 190 : RG 汎用死神　シングル弾
		ENM028_RG_WAVE,			//!< 191 : RG 汎用死神　ウェーブ
		ENM028_RG_SHOTGUN,			//!< 192 : RG 汎用死神　ショットガン
		ENM028_RG_MACHINEGUN,			//!< 193 : RG 汎用死神　マシンガン

		ENM028_UG_0,		//!< 194 : UG 人型ノイズ　シングル弾
		ENM028_UG_1,		//!< 195 : UG 人型ノイズ　チャージ弾
		ENM028_UG_2,		//!< 196 : UG 人型ノイズ　ウェーブ弾
		ENM028_UG_3,		//!< 197 : UG 人型ノイズ　マシンガン
		ENM028_UG_4,		//!< 198 : UG 人型ノイズ　ショットガン
		/// <summary>
		/// Attack is -40, with effect 0 and hit-back OFF. A caller that subtracts Attack from a
		/// health value would add 40; ENM028_RG_5 holds the same numbers.
		/// </summary>
		ENM028_UG_5,		//!< 199 : UG 人型ノイズ　回復弾

		ENM028_RG_0,		//!< 200 : RG 人型ノイズ　シングル弾
		ENM028_RG_1,		//!< 201 : RG 人型ノイズ　チャージ弾
		ENM028_RG_2,		//!< 202 : RG 人型ノイズ　ウェーブ弾
		ENM028_RG_3,		//!< 203 : RG 人型ノイズ　マシンガン
		ENM028_RG_4,		//!< 204 : RG 人型ノイズ　ショットガン
		ENM028_RG_5,		//!< 205 : RG 人型ノイズ　回復弾


		ENM044_UG_CLAW,		//!< 206 : UG カニ 近距離・挟み
		ENM044_UG_PUNCH,		//!< 207 : UG カニ 近距離・殴り
		ENM044_UG_THROW_CLAW,		//!< 208 : UG カニ ハサミで投げる（挟み）
		ENM044_UG_THROW_THRW,		//!< 209 : UG カニ ハサミで投げる（投げ）
		ENM044_UG_THROW_LAND,		//!< 210 : UG カニ ハサミで投げる（着地）
		ENM044_UG_THROW_OBS,		//!< 211 : UG  カニ ハサミで投げる（配置物）
		ENM044_UG_BOOM,		//!< 212 : UG カニ ハサミブーメラン
		ENM044_UG_COUNTER,		//!< 213 : UG カニ カウンター突進
		ENM044_RG_CLAW,		//!< 214 : RG カニ 近距離・挟み
		ENM044_RG_PUNCH,		//!< 215 : RG カニ 近距離・殴り
		ENM044_RG_THROW_CLAW,		//!< 216 : RG カニ ハサミで投げる（挟み）
		ENM044_RG_THROW_THRW,		//!< 217 : RG カニ ハサミで投げる（投げ）
		ENM044_RG_THROW_LAND,		//!< 218 : RG カニ ハサミで投げる（着地）
		ENM044_RG_BOOM,		//!< 219 : RG カニ ハサミブーメラン
		ENM044_RG_COUNTER,		//!< 220 : RG カニ カウンター突進

		BOS00_0, //!< 221 : ボスコウモリ 反転攻撃
		BOS00_1, //!< 222 : ボスコウモリ 暗闇攻撃
		BOS00_2, //!< 223 : ボスコウモリ 音波攻撃
		BOS00_3, //!< 224 : ボスコウモリ 滑空攻撃
		BOS00_4, //!< 225 : ボスコウモリ 必殺攻撃
		BOS00_SML_0, //!< 226 : ボス戦　小コウモリ　回転体当たり
		BOS00_SML_1, //!< 227 : ボス戦　小コウモリ　吸血体当たり

		BOS01_0_UG,//!< 228 : UG ボスカラス 滑空攻撃
		BOS01_OBS_NORMAL,//!< 229 : UG ボスカラス 配置物攻撃 その他
		BOS01_OBS_EXP,//!< 230 : UG ボスカラス 配置物攻撃 爆発系
		BOS01_OBS_BUS,//!< 231 : UG ボスカラス 配置物攻撃 バス
		BOS01_0_RG,//!< 232 : RG ボスカラス 滑空攻撃
		/// <summary>
		/// Unlike the enemy rows around it, IsPlayer is true here, with IsUG false, attack 100 and
		/// the Whole attribute.
		/// </summary>
		BOS01_OBS_RG,//!< 233 : RG ボスカラス 配置物爆発

		/// <summary>
		/// Zero size with 24 invalid frames and attack 33.
		/// </summary>
		BOSS02_02_UG,   //!< 234 : UG ボストラフェイズ3 影踏み
		BOSS02_SDWA_RG_G,  //!< 235 : RG ボストラ 影分身A地上
		BOSS02_SDWA_RG_A,  //!< 236 : RG ボストラ 影分身A空中
		/// <summary>
		/// Attack 666, ten times the 66 of BOSS02_SDWA_RG_G. Its size (8,8,16) has half the third
		/// component of that row and of the airborne EX variant, both (8,8,32).
		/// </summary>
		BOSS02_EX_SDWA_RG_G,  //!< 237 : RG シークレットトラ 影分身A地上
		BOSS02_EX_SDWA_RG_A,  //!< 238 : RG シークレットトラ 影分身A空中
		BOSS02_SDWA_UG,   //!< 239 : UG ボストラ 影分身A
		BOSS02_CHAOS,   //!< 240 : UG ボストラ カオス噴出し
		BOSS02_NOISE,   //!< 241 : UG ボストラ カオスノイズ

		BOSS03_UG_HUM_BLT,   //!< 242 : UG ボスライオン 人型攻撃弾
		BOSS03_UG_WEAK,   //!< 243 : UG ボスライオン 近距離攻撃・弱
		BOSS03_UG_STRONG,   //!< 244 : UG ボスライオン 近距離攻撃・強
		BOSS03_UG_PRESS,   //!< 245 : UG ボスライオン 叩き付け
		BOSS03_UG_NOIS_ATTK,   //!< 246 : UG ボスライオン 禁断ノイズアタック
		BOSS03_UG_RUSH,   //!< 247 : UG ボスライオン 突進攻撃
		BOSS03_RG_HUM_BLT,   //!< 248 : RG ボスライオン 人型攻撃弾
		BOSS03_RG_WEAK,   //!< 249 : RG ボスライオン 近距離攻撃・弱
		BOSS03_RG_STRONG,   //!< 250 : RG ボスライオン 近距離攻撃・強
		BOSS03_RG_PRESS,   //!< 251 : RG ボスライオン 叩き付け
		BOSS03_RG_NOIS_ATTK,   //!< 252 : RG ボスライオン 禁断ノイズアタック
		BOSS03_RG_RUSH,   //!< 253 : RG ボスライオン 突進攻撃

		BOSS04_UG_PUNCH,   //!< 254 : UG ボスヒツジ 地面殴り
		/// <summary>
		/// Size (264,48,128) is stored as (792,144,384), the largest first component in the table.
		/// The looping variant BOSS04_UG_CUT_LOOP shares it.
		/// </summary>
		BOSS04_UG_CUT,   //!< 255 : UG ボスヒツジ なぎ払い
		BOSS04_UG_PUNCH_LOOP,   //!< 256 : UG ボスヒツジ 連続地面殴り
		BOSS04_UG_CUT_LOOP,   //!< 257 : UG ボスヒツジ 連続なぎ払い
		BOSS04_UG_BALL_S,   //!< 258 : UG ボスヒツジ 電気球小
		BOSS04_UG_BALL_L,   //!< 259 : UG ボスヒツジ 電気球大
		BOSS04_UG_LIGHTNING,   //!< 260 : UG ボスヒツジ 落雷
		BOSS04_RG_CRUSH,   //!< 261 : RG ボスヒツジ 叩き潰し
		BOSS04_RG_PUNCH,   //!< 262 : RG ボスヒツジ 殴り
		BOSS04_RG_BALL_S,   //!< 263 : RG ボスヒツジ 電気球小
		BOSS04_RG_BALL_L,   //!< 264 : RG ボスヒツジ 電気球大

		BOSS10_UG_DASH,   //!< 265 : UG 死神ビイト 近距離ダッシュ
		BOSS10_UG_JUMP,   //!< 266 : UG 死神ビイト ジャンプ
		BOSS10_UG_BACK,   //!< 267 : UG 死神ビイト バックジャンプ
		BOSS10_UG_RUSH,   //!< 268 : UG 死神ビイト 追尾・突進
		BOSS10_UG_SHOTGUN,   //!< 269 : UG 死神ビイト 飛び道具
		BOSS10_RG_DASH,   //!< 270 : RG 死神ビイト 近距離ダッシュ
		BOSS10_RG_JUMP,   //!< 271 : RG 死神ビイト ジャンプ
		BOSS10_RG_BACK,   //!< 272 : RG 死神ビイト バックジャンプ
		BOSS10_RG_RUSH,   //!< 273 : RG 死神ビイト 追尾・突進
		BOSS10_RG_SHOTGUN,   //!< 274 : RG 死神ビイト 飛び道具

		BOSS11_UG_ROOTLASER,//!< 275 : UG 上級１ ルートレーザー
		BOSS11_UG_WINDMILL,//!< 276 : UG 上級１ ウィンドミル
		BOSS11_UG_GENERATOR,//!< 277 : UG 上級１ ジェネレータ
		BOSS11_UG_SPECIAL,//!< 278 : UG 上級１ 近距離必殺技
		/// <summary>
		/// The four BOSS11 RG rows all use attack 10, while their UG counterparts use 150, 40, 30
		/// and 300.
		/// </summary>
		BOSS11_RG_ROOTLASER,//!< 279 : RG 上級１ ルートレーザー
		BOSS11_RG_WINDMILL,//!< 280 : RG 上級１ ウィンドミル
		BOSS11_RG_GENERATOR,//!< 281 : RG 上級１ ジェネレータ
		BOSS11_RG_SPECIAL,//!< 282 : RG 上級１ 近距離必殺技

		BOSS15_UG_MACHINEGUN,//!< 283 : UG 中級リーダー マシンガン
		BOSS15_UG_OPTION,//!< 284 : UG 中級リーダー オプション
		BOSS15_UG_FOCUS,//!< 285 : UG 中級リーダー フォーカス
		/// <summary>
		/// Attack 0 with IsSlip set and size (1,1,1), stored as (3,3,3). The neighbouring CHARGE_B
		/// row carries attack 150, 60 invalid frames and hit-back BLOW_05.
		/// </summary>
		BOSS15_UG_CHARGE_C,//!< 286 : UG 中級リーダー チャージ弾
		BOSS15_UG_CHARGE_B,//!< 287 : UG 中級リーダー チャージ爆発
		BOSS15_RG_MACHINEGUN,//!< 288 : RG 中級リーダー マシンガン
		BOSS15_RG_OPTION,//!< 289 : RG 中級リーダー オプション
		BOSS15_RG_FOCUS,//!< 290 : RG 中級リーダー フォーカス
		BOSS15_RG_CHARGE_C,//!< 291 : RG 中級リーダー チャージ弾
		BOSS15_RG_CHARGE_B,//!< 292 : RG 中級リーダー チャージ爆発

		BOSS16_UG_MACHINEGUN,//!< 293 : UG 中級副リーダー マシンガン
		BOSS16_UG_BLOSSOM,//!< 294 : UG 中級副リーダー ブロッサム
		BOSS16_UG_HOMING,//!< 295 : UG 中級副リーダー ホーミング
		/// <summary>
		/// Attack is -846, with zero size, zero invalid frames and hit-back OFF. BOSS16_RG_RECOVER
		/// holds the same numbers.
		/// </summary>
		BOSS16_UG_RECOVER,//!< 296 : UG 中級副リーダー 回復
		BOSS16_RG_MACHINEGUN,//!< 297 : RG 中級副リーダー マシンガン
		BOSS16_RG_BLOSSOM,//!< 298 : RG 中級副リーダー ブロッサム
		BOSS16_RG_HOMING,//!< 299 : RG 中級副リーダー ホーミング
		BOSS16_RG_RECOVER,//!< 300 : RG 中級副リーダー 回復

		/// <summary>
		/// In this pair the RG member comes before the UG one, unlike most pairs. Rows are found by
		/// position, so the table rows follow the same order.
		/// </summary>
		BOSS1516_RG_SPECIAL,//!< 301 : RG 中級死神セット 必殺技
		BOSS1516_UG_SPECIAL,//!< 302 : UG 中級死神セット 必殺技

		/// <summary>
		/// Mirrors DOLL_PUNCH with IsPlayer false, attack 35 instead of 50, and the Ground
		/// attribute kept.
		/// </summary>
		BOSSDOLL_PUNCH,		//!< 303 : 敵ぬいぐるみ地上攻撃
		BOSSDOLL_PUNCH_FIN,	//!< 304 : 敵ぬいぐるみ地上フィニッシュ
		BOSSDOLL_KICK,		//!< 305 : 敵ぬいぐるみ空中攻撃
		BOSSDOLL_KICK_FIN,	//!< 306 : 敵ぬいぐるみ空中フィニッシュ

		/// <summary>
		/// BOSS05 members mix RG and UG in no fixed order. Each keeps working only because its
		/// table row sits at the same position.
		/// </summary>
		BOSS05_RG_SHOT,   //!< 307 : RG ボスコブラ 弾
		/// <summary>
		/// The three coloured shots share attack 70 and size (16,16,24) and differ in ExtraID: 1, 5
		/// and 9 for R, B and P.
		/// </summary>
		BOSS05_UG_SHOT_R,   //!< 308 : UG ボスコブラ 赤弾（攻撃力低下）
		BOSS05_UG_SHOT_B,   //!< 309 : UG ボスコブラ 青弾（防御力低下）
		BOSS05_UG_SHOT_P,   //!< 310 : UG ボスコブラ 紫弾（行動不能）
		BOSS05_RG_PIERCE,   //!< 311 : RG ボスコブラ 舌突き
		BOSS05_UG_SHOT,   //!< 312 : UG ボスコブラ 弾
		BOSS05_UG_LASER,   //!< 313 : UG ボスコブラ レーザー
		BOSS05_UG_BITE,   //!< 314 : UG ボスコブラ 噛み付き
		BOSS06_UG_SWORDBOM,   //!< 315 : UG ボスドラゴン ソードボム
		BOSS06_UG_SHOT,   //!< 316 : UG ボスドラゴン 弾
		BOSS06_UG_LASER,   //!< 317 : UG ボスドラゴン レーザー
		BOSS06_UG_BITE,   //!< 318 : UG ボスドラゴン 噛み付き
		/// <summary>
		/// Attack 0 with 30 invalid frames, effect 0 and hit-back OFF.
		/// </summary>
		BOSS06_UG_BIND,   //!< 319 : UG ボスドラゴン 拘束ショット

/////////////////////////////////////////////////////////////////
// ここからプレイヤー攻撃
///////////////////////////////////////////////////////////////////
		BURSTSHOT,	//!< 320 : バーストショット
		/// <summary>
		/// From BURSTSHOT on, the rows set both IsPlayer and IsUG. This child row drops attack from
		/// 188 to 25, clears IsAura and halves the size to (4,4,4), stored as (12,12,12).
		/// </summary>
		BURSTSHOT_CHILD,	//!< 321 : バーストショット（子）
		BOOMERANGSHOT,	//!< 322 : ブーメランショット
		ICEPILLAR_S_UP,	//!< 323 : アイスピラーＳ上
		ICEPILLAR_S_SLANT,	//!< 324 : アイスピラーＳ斜上
		ICEPILLAR_S_BLACK_UP,		//!< 325 : アイスピラーＳ上／黒
		ICEPILLAR_S_BLACK_SLANT,	//!< 326 : アイスピラーＳ斜上／黒
		/// <summary>
		/// Same values as ICEPILLAR_S_BLACK_UP except attack, 375 against 125. Other TRUE rows come
		/// close to triple their plain row (131 against 44, 244 against 81), and some also gain an
		/// ExtraID.
		/// </summary>
		ICEPILLAR_S_BLACK_TRUE_UP,	//!< 327 : アイスピラーＳ上／黒(真の威力）
		ICEPILLAR_S_BLACK_TRUE_SLANT,	//!< 328 : アイスピラーＳ斜上／黒(真の威力）
		ICEPILLAR_R_UP,	//!< 329 : アイスピラーＲ上
		ICEPILLAR_R_SLANT,	//!< 330 : アイスピラーＲ斜上
		VELOCITYATTACK_D,	//!< 331 : ベロシティアタックＤ
		REBOUNDTACKLE_D,	//!< 332 : リバウンドタックルＤ
		PSYCHOFALL_T,		//!< 333 : サイコフォールT
		PSYCHOFALL_Z,		//!< 334 : サイコフォールZ
		PSYCHOFALL_PIECE,		//!< 335 : サイコフォール 破片
		LIME_T,	//!< 336 : ライム
		FIREWAVE_D_RANK_A,		//!< 337 : ファイアウェイブＤランクＡ
		FIREWAVE_D_RANK_B,		//!< 338 : ファイアウェイブＤランクＢ
		FIREWAVE_D_RANK_C,		//!< 339 : ファイアウェイブＤランクＣ
		FIREWAVE_D_RANK_D,		//!< 340 : ファイアウェイブＤランクＤ
		/// <summary>
		/// Ranks A to D carry ExtraID 0, while this row and its TRUE variant carry ExtraID 28 and
		/// effect 18. Rank A also differs from B to D in invalid frames, 25 against 20.
		/// </summary>
		FIREWAVE_D_RANK_E_BLACK,		//!< 341 : ファイアウェイブＤランクＥ/黒
		FIREWAVE_D_RANK_E_BLACK_TRUE,	//!< 342 : ファイアウェイブＤランクＥ/黒（真の威力）
		/// <summary>
		/// Attack 93 with 30 invalid frames, hit-back BACK_03 and ExtraID 27.
		/// </summary>
		FIRESTORM_P, //!< 343 : ファイアストームＰ
		LINETHUNDER_S, //!< 344 : ラインサンダーＳ
		LINETHUNDER_S_BLACK,//!< 345 : ラインサンダーＳ／黒
		LINETHUNDER_S_BLACK_TRUE,//!< 346 : ラインサンダーＳ／黒(真の威力）
		PSYCHOTHUNDER_T, //!< 347 : サイコサンダーＴ
		ELECTRICGEN_R, //!< 348 : エレキジェネレート
		FIREBALL,		//!< 349 : ファイアボール
		WATERBALL,		//!< 350 : ウォーターボール
		/// <summary>
		/// Unlike FIREBALL and WATERBALL, this row sets IsSlip and has 30 pain frames, 15 invalid
		/// frames and hit-back BLOW_SHORT.
		/// </summary>
		THUNDERBALL,		//!< 351 : サンダーボール
		ELECTRICGEN_K_BODY,	//!< 352 : エレキジェネレートＫ（本体）
		ELECTRICGEN_K_SPARK,	//!< 353 : エレキジェネレートＫ（放電）
		FIREBARRIER,	//!< 354 : ファイアバリア
		DARKBARRIER,	//!< 355 : ダークバリア
		DARKBARRIER_BLACK,	//!< 356 : ダークバリア／黒
		DARKBARRIER_BLACK_TRUE,	//!< 357 : ダークバリア／黒(真の威力）
		/// <summary>
		/// Zero size, effect position 1 and ExtraID 29. The next row, PSYCHOQUAKE_K, is Slash with
		/// ExtraID 30.
		/// </summary>
		PSYCHOTYPHOON_M,	//!< 358 : サイコタイフーンＭ
		PSYCHOQUAKE_K, //!< 359 : サイコクエイクＫ
		FIREHOLD_K, //!< 360 : ファイアホールドＫ
		ICEHOLD_R, //!< 361 : アイスホールドＲ
		OPTHOLD_P, //!< 362 : オプティカルホールドＰ
		LOCKONTHUNDER, //!< 363 : ロックオンサンダー
		TERRITORY_S, //!< 364 : サイコテリトリーＳ
		/// <summary>
		/// Size (100,16,16) becomes (300,48,48), the largest first component among rows from
		/// BURSTSHOT on. The row has hit stop 30, 15 pain frames and 30 invalid frames.
		/// </summary>
		CHARGELASER, //!< 365 : 波動砲Ｐ
		FIREBALL_BOMB, //!< 366 : ファイアボール(ランクＤ用）
		WATERBALL_BLACK, //!< 367 : ウォーターボール(黒版）
		WATERBALL_BLACK_TRUE, //!< 368 : ウォーターボール(黒版）(真の威力）
		/// <summary>
		/// The four STREETLIVE rows hold the same values apart from ExtraID, which is 29, 21, 25
		/// and 17 for ranks A to D.
		/// </summary>
		STREETLIVE_RANK_A, //!< 369 : 街頭ライブランクA
		STREETLIVE_RANK_B, //!< 370 : 街頭ライブランクB
		STREETLIVE_RANK_C, //!< 371 : 街頭ライブランクC
		STREETLIVE_RANK_D, //!< 372 : 街頭ライブランクD
		STRAIGHT_DARK_DEFDOWN, //!< 373 : 当たった敵を確率で「防御力低下」にする
		STRAIGHT_DARK_SLIP, //!< 374 : 当たった敵を確率で「体力減少」にする
		STRAIGHT_THUNDER, //!< 375 : 枝分かれ弾　・弾速ゆっくり
		STRAIGHT_FIRE, //!< 376 : 弾速中
		STRAIGHT_ICE, //!< 377 : 弾速早
		/// <summary>
		/// STRAIGHT_WATER and STRAIGHT_N_WAVE_HIDDEN share one Name string but differ. This row
		/// sets IsSlip, with effect 13 and hit-back OFF, while the other has effect 4 and hit-back
		/// BLOW_04.
		/// </summary>
		STRAIGHT_WATER, //!< 378 : 途中で縮小して消える
		STRAIGHT_N_WAVE_HIDDEN, //!< 379 : 途中で縮小して消える
		STRAIGHT_BOMB_T, //!< 380 : タッチするたびに、その方向へ角度を変える弾
		STRAIGHT_BOMB_S, //!< 381 : スラッシュするたびに、その方向へ角度を変える弾
		STRAIGHT_N_ARROWHEAD, //!< 382 : 弾速早
		STRAIGHT_N_WAVE, //!< 383 : 弾速中
		STRAIGHT_N_WAVE_BLACK, //!< 384 : 黒バージョン
		STRAIGHT_N_WAVE_BLACK_TRUE, //!< 385 : 黒バージョン（真の威力時）
		STRAIGHT_N_ARROW, //!< 386 : 矢
		STRAIGHT_N_DIAMOND, //!< 387 : ひしがた
		STRAIGHT_N_DIAMOND_ANOTHER, //!< 388 : ひしがた色違い
		STRAIGHT_N_DAGGER, //!< 389 : 加速系（弾速速め）
		STRAIGHT_N_GIMLET, //!< 390 : 弾速　超早（加速系）
		/// <summary>
		/// The three PHYCOKINESIS rows use attribute None, IsAura, zero size and hit-back
		/// BLOW_SHORT. T doubles attack to 50, and T and S add hit stop 5.
		/// </summary>
		PHYCOKINESIS_D, //!< 391 : サイコキネシスＤ
		PHYCOKINESIS_T, //!< 392 : サイコキネシスＴ
		PHYCOKINESIS_S, //!< 393 : サイコキネシスＳ
		ROCKBIND_T,		//!< 394 : ロックバインド
		/// <summary>
		/// Both ICEBIND rows share a Name and differ only in ExtraID, 25 for rank A and 29 for rank
		/// B.
		/// </summary>
		ICEBIND_P_RANK_A,		//!< 395 : アイスバインド
		ICEBIND_P_RANK_B,		//!< 396 : アイスバインド
		BADGEFORMATION, //!< 397 : バッジ間ビーム
		PSYCHOBOMB_T, //!< 398 : サイコボム
		FIREWORKS_P, //!< 399 : ファイアワークス
		/// <summary>
		/// The last table row, with attack 250, attribute None and hit-back BLOW_LONG. MAX below is
		/// pinned to 401 by an explicit value, so a new member added here would share 401 with MAX
		/// unless MAX is raised too.
		/// </summary>
		OBSBOMB_P, //!< 400 : 配置物爆弾

		/// <summary>
		/// Equals the number of damage rows. GetDamageParam(MAX) reads past the end and throws
		/// IndexOutOfRangeException.
		/// </summary>
		MAX = 401,
		/// <summary>
		/// Takes 402 by following MAX, so it names no table row. Passing it to GetDamageParam
		/// throws IndexOutOfRangeException, so callers holding None must test for it first.
		/// </summary>
		None,
	}

	//!< ヒット時エフェクト表示
	public enum eHitBackID
	{
		//
		// Normal
		//
		OFF = 0,		//!<  0 : エフェクトなし
		/// <summary>
		/// Each value is the index of a hit-back row. OFF gives (0, 0), and BACK_SHORT gives side
		/// 2.2 with vertical 0.
		/// </summary>
		BACK_SHORT,	//!<  1 : 従来の後退効果
		/// <summary>
		/// Row (4.5, 0), about twice BACK_SHORT's side value.
		/// </summary>
		BACK_LONG,	//!<  2 : コンボフィニッシュ後退
		/// <summary>
		/// Row (1, 0).
		/// </summary>
		BACK_RG,	//!<  3 : RGシールドよって弾がはねかえる攻撃
		/// <summary>
		/// Row (0, -3): a vertical value only, though it sits in the BACK_ group below BACK_END.
		/// </summary>
		BACK_03,	//!<  4 : 射撃や特殊攻撃による後退
		/// <summary>
		/// Row (1, 0), the same numbers as BACK_RG.
		/// </summary>
		BACK_04,	//!<  5 : 吹っ飛ばし
		
		//
		// Blow
		//
		BLOW_SHORT,	//!< 6 : 小ブロー
		/// <summary>
		/// Row (1.5, -5). BLOW_SHORT just before it is (1, -3.5).
		/// </summary>
		BLOW_LONG,	//!< 7 : 通常ブロー
		/// <summary>
		/// Row (0, -7).
		/// </summary>
		BLOW_ICE_00,	//!< 8 : 仕様未定
		/// <summary>
		/// Row (0, -4).
		/// </summary>
		BLOW_ICE_01,	//!< 9 : 仕様未定
		/// <summary>
		/// Row (10, 0), the largest side value, with no vertical value.
		/// </summary>
		BLOW_03,	//!< 10: 吹っ飛ばし小
		/// <summary>
		/// Row (0.5, -2).
		/// </summary>
		BLOW_04,
		/// <summary>
		/// Row (1, -5).
		/// </summary>
		BLOW_05,	//!< 12:	RGシールドよって弾がはねかえる攻撃
		/// <summary>
		/// Row (1, 0.5), the only row with a positive vertical value.
		/// </summary>
		BLOW_06,	//!< 13:	RGシールドよって弾がはねかえる攻撃
		/// <summary>
		/// Row (2, -8), the largest vertical magnitude.
		/// </summary>
		BLOW_07,	//!< 14: RGシールドよって弾がはねかえる攻撃
		/// <summary>
		/// Row (1, -3.5), the same numbers as BLOW_SHORT. It is the sixteenth and last row, so Max
		/// after it equals 16.
		/// </summary>
		BLOW_08,	//!< 15: RGシールドよって弾がはねかえる攻撃

		//
		// MAX_
		//
		Max,		//!< 16: エフェクト数
		
		//!< 定数
		BACK_END = BLOW_SHORT,		//!< BACK_ 終端
		/// <summary>
		/// Blow and BACK_END both equal BLOW_SHORT (6), so values below 6 form the BACK_ group and
		/// values 6 to 15 the BLOW_ group. GetHitBackParam(Max) throws IndexOutOfRangeException.
		/// </summary>
		Blow = BLOW_SHORT,			//!< BLOW_ 先頭
	}
	
	//!< ダメージ情報
	public struct DamageData
	{
		/// <summary>
		/// A label only: several rows share one (LVUP_UG and LVUP_RG, ICEBIND_P_RANK_A and _B), so
		/// it cannot identify a row.
		/// </summary>
		private string mName;		//!< ダメージ名
		/// <summary>
		/// Authored equal to the row's position and eDamageID value. GetDamageParam indexes by
		/// position and never reads this field, so a row moved without renumbering keeps a stale
		/// ID.
		/// </summary>
		private int mID;			//!< ダメージＩＤ
		/// <summary>
		/// Can be negative (-40 and -846 on the recover rows) or zero (PSY00_FIRE, BOSS06_UG_BIND
		/// and both CHARGE_C rows).
		/// </summary>
		private int mAttack;		//!< ダメージ値
		/// <summary>
		/// Authored as an int and widened to float. Table values range from 0 to 30.
		/// </summary>
		private float mHitStop;		//!< 被ヒットストップ
		/// <summary>
		/// Table values range from 0 to 60.
		/// </summary>
		private float mHitPain;		//!< 仰け反りフレーム数
		/// <summary>
		/// Table values range from 0 to 90, the largest being on the LVUP rows.
		/// </summary>
		private float mHitInvalid;	//!< ヒット後無敵フレーム数
		/// <summary>
		/// Holds the size after the constructor's scaling, not the authored triple.
		/// </summary>
		private Vector3 mSize;		//!< ダメージ範囲
		/// <summary>
		/// Cast from the authored int. Table values run from 0 to 18.
		/// </summary>
		private BattleEffectManager.eEffectType mEffectID;	//!< エフェクトＩＤ
		/// <summary>
		/// Table values are 1, 2 or 3.
		/// </summary>
		private BattleEffectManager.eEffectPos mEffectPos;	//!< エフェクト発生位置
		/// <summary>
		/// The authored int cast to eAttribute. Table values run from 0 to 5.
		/// </summary>
		private eAttribute mAttribute;		//!< ダメージ属性
		/// <summary>
		/// True on every row from SWORD_00 to SPE22_RG, on every row from BURSTSHOT on, and on
		/// BOS01_OBS_RG.
		/// </summary>
		private bool mIsPlayer;		//!< true: プレイヤー受ダメージ有り
		/// <summary>
		/// The UG and RG forms of a move generally differ in this flag, true for UG and false for
		/// RG.
		/// </summary>
		private bool mIsUG;			//!< true: UGダメージ有り
		/// <summary>
		/// Set on SWORD_00 through SWORD_07 and clear on the other rows.
		/// </summary>
		private bool mIsSrcPoint;	//!< true: 攻撃の根本にダメージヒットエフェクトを表示する
		/// <summary>
		/// Set on SWORD_FIN, the thrusts SWORD_01, SWORD_01B and SWORD_04, SWORD_07, the PHYSICS_
		/// rows, BURSTSHOT and the PHYCOKINESIS rows, among others.
		/// </summary>
		private bool mIsAura;		//!< true: 防御時のオーラ（penetration）を無視するか？
		/// <summary>
		/// Set on the eighteen SPE rows.
		/// </summary>
		private bool mIsSpecial;	//!< true: 必殺技による攻撃（レベルが上がりきれいに表示されるもの）
		/// <summary>
		/// Set on rows such as OTAMA_UG_0, several machine-gun rows, THUNDERBALL and
		/// STRAIGHT_WATER.
		/// </summary>
		private bool mIsSlip;		//!< true: スリップ攻撃（無視するとスリップ後こけてしまうもの）
		/// <summary>
		/// Cast from the authored int. Table values go up to 14 (BLOW_07), which is inside the
		/// 16-row hit-back table.
		/// </summary>
		private eHitBackID mHitBackID;	//!< ヒット時エフェクト
		/// <summary>
		/// Stored as a plain int with no conversion here. Table values run from 0 to 31.
		/// </summary>
		private int mExtraID;		//!< 汎用追加パラメータ
			
		//!< ダメージ情報作成
		public DamageData( string inName, int inID, int inAttack, int inHitStop, int inHitPain,
							int inHitInvalid, Vector3 inSize, int inEffectID, int inEffectPos,
							int inAttribute, bool inIsPlayer, bool inIsUG, bool inIsSrcPosition,
							bool inIsAura,
							bool inIsSpecial, bool inIsSlip, int inHitBackID, int inExtraID )
		{
			mName = inName;
			mID = inID;
			mAttack = inAttack;
			// The three timing values arrive as ints and are widened to float without loss, since
			// the table uses small whole numbers.
			mHitStop = inHitStop;
			mHitPain = inHitPain;
			mHitInvalid = inHitInvalid;
			// Scales all three axes: (32,32,48) becomes (96,96,144), and a zero size stays zero.
			// The Size property therefore never returns the authored numbers.
			mSize = inSize * 3.0f;			// 元データの編集サイズの３倍
			// The casts here and below do no range check, so an out-of-range int becomes an
			// unnamed enum value rather than an error.
			mEffectID = ( BattleEffectManager.eEffectType )inEffectID;
			mEffectPos = ( BattleEffectManager.eEffectPos )inEffectPos;
			mAttribute = ( eAttribute )inAttribute;
			mIsPlayer = inIsPlayer;
			mIsUG = inIsUG;
			mIsSrcPoint = inIsSrcPosition;
			mIsAura = inIsAura;
			mIsSpecial = inIsSpecial;
			mIsSlip = inIsSlip;
			// The same unchecked cast. A value of 16 or more would only fail later, when
			// GetHitBackParam indexes past its table.
			mHitBackID = ( eHitBackID )inHitBackID;
			mExtraID = inExtraID;
		}

		/// <summary>
		/// All properties are get-only and DamageData is a struct, so a value from GetDamageParam
		/// is a copy whose fields cannot be changed through them.
		/// </summary>
		public string Name { get { return mName; } }				//!< 名前
		public int ID { get { return mID; } }						//!< ダメージＩＤ
		public int Attack { get { return mAttack; } }				//!< ダメージ量
		public float HitStop{ get { return mHitStop; } }			//!< 被ヒットストップ
		public float HitPain{ get { return mHitPain; } }			//!< 仰け反りフレーム数
		public float HitInvalid{ get { return mHitInvalid; } }			//!< ヒット後無敵フレーム数
		/// <summary>
		/// Returns the already-scaled size.
		/// </summary>
		public Vector3 Size { get { return mSize; } }				//!< ダメージ判定サイズ
		public BattleEffectManager.eEffectType EffectID { get { return mEffectID; } } //!< エフェクトＩＤ
		public BattleEffectManager.eEffectPos EffectPos { get { return mEffectPos; } } //!< エフェクト発生位置
		public eAttribute Attribute { get { return mAttribute; } }	//!< ダメージ属性
		public bool IsPlayer { get { return mIsPlayer; } }			//!< プレイヤーへのダメージ有り/無し
		public bool IsUG { get { return mIsUG; } }					//!< UGへのダメージ有り/無し
		public bool IsSrcPoint { get { return mIsSrcPoint; } }		//!< 攻撃根本にエフェクト/
		public bool IsAura { get { return mIsAura; } }				//!< 防御力影響
		public bool IsSpecial { get { return mIsSpecial; } }		//!< 必殺技攻撃かどうか
		public bool IsSlip { get { return mIsSlip; } }				//!< スリップ攻撃かどうか
		/// <summary>
		/// Pass this to GetHitBackParam to fetch the matching side and vertical values.
		/// </summary>
		public eHitBackID HitBackID { get { return mHitBackID; } }	//!< ヒット時エフェクト
		public int ExtraID { get { return mExtraID; } }				//!< 汎用追加パラメータ
	}

	//!< ヒットバック値
	public struct HitBackData
	{
		/// <summary>
		/// Side value, from 0 to 10 in the table.
		/// </summary>
		private float mSideParam;	// !< 横方向ヒットバック比率
		/// <summary>
		/// Vertical value, from -8 to 0.5 in the table. Most BLOW_ rows are negative.
		/// </summary>
		private float mBrowParam;	// !< 縦方向ヒットバック速度
		
		/// <summary>
		/// Copies both arguments with no checks.
		/// </summary>
		public HitBackData( float inSideParam, float inBrowParam )
		{
			mSideParam = inSideParam;
			mBrowParam = inBrowParam;

		}
		
		public float SideParam { get{ return mSideParam; } }	//!< 横方向ヒットバック比率
		public float BrowParam { get{ return mBrowParam; } }	//!< 縦方向ヒットバック速度

	}

	//!< 追加ダメージ効果
	public struct AdditionalData
	{
		/// <summary>
		/// In the table this is None, AttackDown, DefenceDown, DamageOnTime or Stun.
		/// </summary>
		private BattleObject.eAilmentsType mType;	//!< 状態異常種類
		/// <summary>
		/// The amount depends on Type: 50 or 20 for AttackDown, 150 or 120 for DefenceDown, 5 for
		/// DamageOnTime, and 0 for Stun and None.
		/// </summary>
		private int mValue;							//!< 増減量

		/// <summary>
		/// Counted in frames and authored as products such as 30*60 = 1800 or 16*60+40 = 1000.
		/// </summary>
		private int mFrameCount;					//!< 効果時間
		/// <summary>
		/// 0 on the None row and 10 to 100 on the others.
		/// </summary>
		private int mRate;							//!< 付与確率

		//!< 追加dめーじ効果
		public AdditionalData( BattleObject.eAilmentsType inType, int inValue, int inFrameCount, int Rate )
		{
			mType = inType;
			mValue = inValue;
			mFrameCount = inFrameCount;
			mRate = Rate;
		}

		public BattleObject.eAilmentsType Type { get { return mType; } }	//!< 状態異常種類
		public int Value { get { return mValue; } }			 		//!< 効果量
		public int FrameCount { get { return mFrameCount; } }		//!< 効果時間
		public int Rate { get { return mRate; } }					//!< 付与確率
	}


	/// <summary>
	/// Calling this forces the type's static field initializers to finish, so all three tables are
	/// built at a chosen point rather than at the first real lookup.
	/// </summary>
	public static void Inisialize()
	{
		// The result is discarded. Reading sDamageDataTable is what makes the runtime finish the
		// static initializers before this call returns.
		DamageData a = GetDamageParam(eDamageID.SWORD_00);
	}
	
	///----------------------------------------------------------			
	/// <summary>
	/// ダメージ情報を取得する。
	/// </summary>
	///----------------------------------------------------------			
	public static DamageData GetDamageParam( eDamageID inDamageID )
	{
		// Casts the enum straight to an index: SWORD_00 reads index 0 and OBSBOMB_P index 400.
		// There is no bounds check, so MAX, None or any cast int outside 0 to 400 throws
		// IndexOutOfRangeException. The returned struct is a copy.
		return sDamageDataTable[ ( int )inDamageID ];
	}

	///----------------------------------------------------------			
	/// <summary>
	/// ヒットバック情報を取得する。
	/// </summary>
	///----------------------------------------------------------			
	public static DamageParam.HitBackData GetHitBackParam( eHitBackID inHitBackID )
	{
		// Indexes the 16-row hit-back table. OFF through BLOW_08 are valid, while Max (16) or any
		// larger cast value throws IndexOutOfRangeException.
		return mHitBackTable[ ( int )inHitBackID ];
	}
	
	///----------------------------------------------------------			
	/// <summary>
	/// ダメージに対する付加効果情報を取得する
	/// </summary>
	///----------------------------------------------------------			
	public static DamageParam.AdditionalData GetAdditionalParam( DamageParam.eAdditionalStatus inAdditionalID )
	{
		// Indexes the 32-row ailment table. None through P_STUN_02 are valid, while MAX (32)
		// throws IndexOutOfRangeException.
		return mAdditionalTable[ ( int )inAdditionalID ];
	}


}
