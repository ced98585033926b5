/*
 * Resolves attacks against battle objects. The public entry points (LocateDamage, DisplayDamage,
 * DirectDamage and ThrowDamage) look up a DamageParam.DamageData by ID. They pass it either to
 * CheckEnemyDamage, which walks the manager's enemy list, or straight to CheckTargetDamage for the
 * player object. CheckTargetDamage runs its gates in a fixed order (invulnerability, an overlap
 * test chosen by eJudgeType, dodge, guard) and then applies enemy or player damage, the hit
 * effect, knockback and status ailments. State is static: BattleManagerObject and
 * BattlePlayerObject must be assigned before any check runs, and IsSynchroWork carries the synchro
 * decision from the damage calculation to the later steps of one SetEnemyDamage call.
 */
using UnityEngine;
using System;
using System.Collections;

public class BattleDamage {

	// 位置補正
	private const float cPositionBrowZOffset = 48.0f;		// 奥行ベースオフセット

	// シンクロカウンター変動
	private const int cBackCorrection = 150;

	// ダメージコール
	private const float cSetSyncFrame = 2.0f;

	// 難易度補正
	private static readonly int [,] cdifficultyCorrection = {	{ 300, 50 },	// Easy {主人公, 相棒}
																{ 100,100 },	// Normal 
																{  75,200 },	// Hard
																{  50,200 },	// Super
															};
	// ラウンド数補正
	private static readonly int [] cRoundChainCorrection = { 100, 120, 140, 160, 180, 200, 220, 240, 260, 280, 300, 300, 300, 300, 300, 300 };

	/// <summary>
	/// Only PLAYER is tested by the entry points; ENEMY and OBSTACLE both take the branch that
	/// checks the attack against the player object.
	/// </summary>
	public enum eDamageSrc {
		PLAYER,			// 自機攻撃
		ENEMY,			// 敵攻撃
		OBSTACLE,		// 障害物
	};

	// 座標判定タイプ
	public enum eJudgeType {
		/// <summary>
		/// No overlap test at all: CheckTargetDamage goes straight from the invulnerability check
		/// to dodge and guard; DirectDamage uses it with a zero size.
		/// </summary>
		DIRECT,
		/// <summary>
		/// Three-axis box test on ScreenPosition, Thick, Height and ZOffset through
		/// IsCheckHitNormal.
		/// </summary>
		LOCATE,
		/// <summary>
		/// Two-axis test on DrawPosition through IsCheckHitDisplay; depth is ignored.
		/// </summary>
		DISPLAY,
	}

	// 攻撃判定結果
	public enum eResult {
		NONE,		// なし
		HIT,		// 攻撃ヒット
		GUARD,		// 防御ヒット
	};

	//================================================================
	// バトルマネージャーへのアクセサ設定
	//================================================================
	public static BattleManager BattleManagerObject {
		// Public setter with a private getter, so other classes inject the manager but only this
		// class reads it; every damage path dereferences it with no null check, so it must be set
		// before the first attack is resolved.
		private get;
		set;
	}

	//================================================================
	// バトルプレイヤーへのアクセサ設定
	//================================================================
	public static BattlePlayer BattlePlayerObject {
		// Read by the non-player-source branches, the one-argument DirectDamage, SetHitBack when
		// IsSrcPoint is set, and the synchro counter and frame calculations.
		private get;
		set;
	}

	//================================================================
	// シンクロ技作動フラグ
	//================================================================
	static bool IsSynchroWork {
		// Set true by CalcEnemyDamage on a synchro hit and reset to false by SetEnemyDamage both
		// before the calculation and after the number pop-up, so it only has meaning inside a
		// single SetEnemyDamage call.
		get;
		set;
	}

	//================================================================
	// 技テクニカル値加算
	//================================================================
	static void SetAbilityTechnicalExp(BattleObject inObject)
	{
		// アイテムを所持しているか
		if (ParameterUtility.GetItemNum(708) <= 0) {
			return;
		}

		// 奥行が一定距離未満の場合は対象外
		if (inObject.ZOffset < cPositionBrowZOffset) {
			// Targets below the cPositionBrowZOffset depth earn nothing; SetDamageRequest uses the
			// same threshold to force a blow reaction.
			return;
		}

		// Tiers by combo count: 0–9 adds nothing, 10–19 adds 1, 20–29 adds 2, 30 or more adds 3;
		// e.g. a ComboCounter of 25 adds 2 to TechCounter.
		if (BattleManagerObject.ComboCounter < 10) {
			
		} else if (BattleManagerObject.ComboCounter < 20) {
			BattleManagerObject.TechCounter++;
		} else if (BattleManagerObject.ComboCounter < 30) {
			BattleManagerObject.TechCounter += 2;
		} else {
			BattleManagerObject.TechCounter += 3;
		}
	}

	//================================================================
	// 無敵チェック
	//================================================================
	static bool IsCheckInvalid(BattleObject inObject, DamageParam.DamageData inDamageData)
	{
		// オブジェの状態を確認する
		if(inObject.IsFlag(BattleObject.eFlag.INVALID)) {
			// INVALID is checked before the IsSpecial test, so it blocks special attacks too.
			return true;
		}

		// 特殊攻撃以外の場合は、判定を確認する
		if (inDamageData.IsSpecial == false) {

			// 無敵時間
			if(inDamageData.IsPlayer && inDamageData.IsUG == false) {
				// Partner attacks (IsPlayer true, IsUG false) are gated by their own timer,
				// InvalidFramePartner, so partner hits and all other hits keep independent
				// invulnerability windows on the same target.
				if(inObject.InvalidFramePartner > 0.0f) {
					return true;
				}
			} else {
				// Every other attack, enemy ones and IsUG player ones alike, uses InvalidFrame;
				// both timers hold seconds, set from HitInvalid / 60.
				if(inObject.InvalidFrame > 0.0f) {
					return true;
				}
			}

			// 相棒のネクUGは、ネクUGに干渉できない
			if(inDamageData.IsPlayer && inDamageData.IsUG && inObject.IsFlag(BattleObject.eFlag.NEKUIGNORE)) {
				return true;
			}

			// 主人公のネクUG以外は、相棒に干渉できない
			if(inDamageData.IsPlayer && inDamageData.IsUG == false && inObject.IsFlag(BattleObject.eFlag.PARTNERIGNORE)) {
				return true;
			}
		}
		// Special attacks reach here after only the INVALID check, so they ignore both timers and
		// both ignore flags.
		return false;
	}

	//================================================================
	// 回避チェック
	//================================================================
	static bool IsCheckDodge(BattleObject inObject)
	{
		// 回避フラグ
		if(inObject.IsFlag(BattleObject.eFlag.DODGE)) {
			// Raises a DODGE request; CheckTargetDamage then returns NONE, so no damage, effect,
			// knockback or ailment follows.
			inObject.SetRequest(BattleObject.eRequestType.DODGE);
			return true;
		}
		return false;
	}

	//================================================================
	// ガードチェック
	//================================================================
	static bool IsCheckGuard(BattleObject inObject, DamageParam.DamageData inDamageData, Vector2 inPosition)
	{
		// 防御フラグ
		if (inObject.IsFlag(BattleObject.eFlag.GUARD) == false) {
			// Only the GUARD flag matters; the attack's direction and attribute are not
			// considered.
			return false;
		}

		// ガードが成功したので、ガード時間分の無敵時間を設定する
		if(inDamageData.IsPlayer && inDamageData.IsUG == false) {
			// Same timer split as IsCheckInvalid, so a guarded hit also blocks repeat hits from
			// that attacker class for HitInvalid frames at 60 per second; e.g. HitInvalid 30 gives
			// 0.5.
			inObject.InvalidFramePartner = inDamageData.HitInvalid / 60.0f;
		} else {
			inObject.InvalidFrame = inDamageData.HitInvalid / 60.0f;
		}

		// ガードエフェクト
		float rot = 0.0f;
		// The guard effect is turned 180 degrees whenever the target faces any direction other
		// than RIGHT.
		if (inObject.Dir != BattleObject.eBattleObjectDir.RIGHT) {
			rot = 180.0f;
		}

		// Effect anchor is the screen position with ZOffset subtracted from y and MarkOffset.y
		// added, so it follows the target's current depth offset.
		Vector2 hitPoint = inObject.ScreenPosition;
		hitPoint.y -= inObject.ZOffset;
		hitPoint.y += inObject.MarkOffset.y;

		BattleEffectManager.GetBattleEffectManager.EntryEffect(BattleEffectManager.eEffectType.GUARD, hitPoint, 47.0f, rot);

		// ダメージテキスト
		PopMessageTask.EntryMessage(PopMessageTask.eType.Guard, inObject.ScreenPosition, inObject.ZOffset + (inObject.Height / 2) );

		// ヒットバック
		SetHitBack(inObject, inDamageData, inPosition);

		// ヒットストップ
		if (inDamageData.HitStop > 0) {
			// Written only when positive, so a guarded attack with HitStop 0 leaves any running
			// hit stop as it is; SetHitBack above only moves the target if its current request is
			// already BLOW or DAMAGE.
			BattleManagerObject.HitStopFrame = inDamageData.HitStop;
		}
		// True makes CheckTargetDamage return GUARD and skip damage, hit effect, its own knockback
		// call and additional effects.
		return true;
	}

	//================================================================
	// 当たり判定(通常用)
	//================================================================
	static bool IsCheckHitNormal(BattleObject inObject, Vector2 inScreenPos, float inZOffset, Vector3 inSize)
	{
		// The target box spans Thick either side on x, Thick/2 either side on y and from ZOffset
		// up to ZOffset + Height on z; the attack box is centred on inScreenPos and inZOffset with
		// half-extents inSize. Each axis rejects only on separation, so touching edges count as a
		// hit. Example: target x 100 with Thick 10 spans 90–110, attack x 125 with size.x 15 spans
		// 110–140; neither test fires, so x overlaps.
		float Thick = inObject.Thick;
		float Thick2 = inObject.Thick / 2.0f;
		float Height = inObject.Height;

		Vector2 screenPos = inObject.ScreenPosition;

	    // X軸
		if ((screenPos.x - (Thick)) > (inScreenPos.x + inSize.x)) {
			return false;
		}
		if ((screenPos.x + (Thick)) < (inScreenPos.x - inSize.x)) {
			return false;
		}

	    // Y軸
		if((screenPos.y - (Thick2)) > (inScreenPos.y + inSize.y)) {
			return false;
		}
		if((screenPos.y + (Thick2)) < (inScreenPos.y - inSize.y)) {
			return false;
		}

		// Z軸
		if (inObject.ZOffset > (inZOffset + inSize.z)) {
			return false;
		}
		if ((inObject.ZOffset + (Height)) < (inZOffset - inSize.z)) {
			return false;
		}
		return true;
	}

	//================================================================
	// 当たり判定(表示用)
	//================================================================
	static bool IsCheckHitDisplay(BattleObject inObject, Vector2 inScreenPos, Vector2 inSize)
	{
		// The target spans Thick either side on x and y - Height up to y vertically, with the draw
		// position as the larger-y end; inSize is used as half-extents on both axes.
		Vector2 screenPos = inObject.DrawPosition;

	    // X軸
		if((screenPos.x - (inObject.Thick)) > (inScreenPos.x + inSize.x)) {
			return false;
		}
		if((screenPos.x + (inObject.Thick)) < (inScreenPos.x - inSize.x)) {
			return false;
		}

	    // Y軸
		if((screenPos.y - (inObject.Height)) > (inScreenPos.y + inSize.y)) {
			return false;
		}
		if(screenPos.y < (inScreenPos.y - inSize.y)) {
			return false;
		}
		return true;
	}

	//================================================================
	// パートナーシンクロ攻撃
	//================================================================
	static bool IsPartnerSyncDamage(BattleMonster inTargetMonster, DamageParam.DamageData inDamageData)
	{
		// A synchro needs Param.IsSynchroEnable, an attack with IsPlayer, and an opposite-signed
		// SyncFrame on the target. SetEnemyDamage stores a positive value after an IsUG hit and a
		// negative one after a partner hit, so each side's hit is synchro when the other side hit
		// last. A SyncFrame of exactly 0 never qualifies.
		BattleParam Param = BattleManagerObject.Param;

		// 演出中フラグ
		if(Param.IsSynchroEnable == false) {
			return false;
		}

		//　主人公の攻撃のみ対象とする
		if(inDamageData.IsPlayer == false) {
			return false;
		}

		// 攻撃の属性と、シンクロのカウント値に差があるか
		if (inDamageData.IsUG) {
			if(inTargetMonster.SyncFrame < 0.0f) {
				return true;
			}
		} else {
			if(inTargetMonster.SyncFrame > 0.0f) {
				return true;
			}
		}
		return false;
	}

	//================================================================
	// 敵に対するダメージ量計算
	//================================================================
	static int CalcEnemyDamage(BattleMonster inTargetMonster, DamageParam.DamageData inDamageData, BattleObject.AttackParam inParam)
	{
		// Pipeline: base percentages, synchro detection or the RegTaboo quarter, then for
		// non-special attacks the attribute resist (IsUG only), synchro bonus and gauge gain, and
		// the low-HP attack ability, then difficulty, AttackDown and DefenceDown; every step
		// floors or truncates.
		int Damage = 0;

		bool IsTaboo = false;
		bool IsSynchro = false;

		// ダメージ
		Damage  = Mathf.FloorToInt(inParam.Power * inDamageData.Attack / 100.0f);
		Damage  = Mathf.FloorToInt(Damage * inParam.AttackUp / 100.0f);
		Damage  = Mathf.FloorToInt(Damage * inTargetMonster.DefenceUp / 100.0f);

		//　主人公の攻撃のみ時間内に別の攻撃で当たっている場合は、シンクロ攻撃とする
		if(IsPartnerSyncDamage(inTargetMonster, inDamageData)) {
			IsSynchro = true;
			IsSynchroWork = true;

			// カウンターをカウントアップ
			BattleManagerObject.AddSyncCounter(inTargetMonster, inDamageData.IsUG);

		} else if(inTargetMonster.RegTaboo && inDamageData.IsSpecial == false) {
			// ネクやパートナーの場合、特殊攻撃以外はタブー耐性ダメージを受ける
			IsTaboo = true;
		}

		// タブー耐性ダメージ
		if (IsTaboo) {
			// Integer division truncates: 60 becomes 15, 3 becomes 0.
			Damage /= 4;
		}

		// 特殊攻撃以外はアビリティ計算を行う
		if (inDamageData.IsSpecial == false) {

			// 主人公UGか相棒か
			if(inDamageData.IsUG) {
				// 主人公UG

				// 属性抵抗値
				int DmgResist = CalcDamageResist(inTargetMonster, inDamageData, IsSynchro);

				// シンクロの場合は、ダメージの計算を行う
				if(IsSynchro) {
					// シンクロアビリティ追加計算
					Damage	= CalcSynchroAttack(inDamageData.IsUG, Damage);

					// シンクロゲージ増加量計算
					CalcGainSynchro(inTargetMonster, inDamageData.IsUG);
				}

				// 属性抵抗値計算
				Damage	= Mathf.FloorToInt(Damage * DmgResist / 100.0f);

			} else {
				// 相棒の場合

				// シンクロの場合はアビリティによるダメージ修正を行う
				if(IsSynchro) {

					// シンクロアビリティ追加計算
					Damage	= CalcSynchroAttack(inDamageData.IsUG, Damage);

					// シンクロゲージ増加量計算
					CalcGainSynchro(inTargetMonster, inDamageData.IsUG);

				} else {

					// 相棒が通常攻撃した場合にゲージが増加する
					CalcGainSynchroPartnerAttack();
				}
			}

			// 通常アタックアビリティ計算
			Damage  = CalcAbilityAttack(inDamageData.IsUG, Damage);
		}

		// 最終調整
		BattleParam param = BattleParam.GetBattleParam;
		// The row is param.Difficulty cast to int, so it must be 0–3; column 0 is for damage dealt
		// to enemies: Easy 300, Normal 100, Hard 75, Super 50. E.g. 60 on Hard gives floor(45.0) =
		// 45.
		Damage  = Mathf.FloorToInt(Damage * cdifficultyCorrection[(int)param.Difficulty, 0] / 100.0f);
		Damage  = Mathf.FloorToInt(Damage * inParam.AttackDown / 100.0f);
		Damage  = Mathf.FloorToInt(Damage * inTargetMonster.DefenceDown / 100.0f);

		// No lower clamp here: a negative resist yields negative damage, and SetEnemyDamage passes
		// -Damage to GainEnemyHP, which matches the Recovery colour chosen for resist below 0.
		return Damage;
	}

	//================================================================
	// 属性抵抗値計算
	//================================================================
	static int CalcDamageResist(BattleMonster inTargetMonster, DamageParam.DamageData inDamageData, bool inIsSynchro)
	{
		// 属性効果率
		int DmgResist = 100;
		// Attributes other than Slash and Psychics keep the neutral 100; resist values are
		// percentages where above 100 is a weakness, below 100 a resistance and below 0 a heal.
		if (inDamageData.Attribute == DamageParam.eAttribute.Slash) {
			// 斬撃
			DmgResist = inTargetMonster.RegSla;
		}

		if (inDamageData.Attribute == DamageParam.eAttribute.Psychics) {
			// 霊撃
			DmgResist = inTargetMonster.RegPsy;
		}

		// シンクロ攻撃による弱点倍の効果は無効
		if (inIsSynchro && DmgResist < 100) {
			// Raises any resisted or absorbing value to 100 and keeps values above 100; e.g.
			// RegSla 50 and RegSla -20 both become 100 on a synchro hit.
			DmgResist = 100;
		}

		return DmgResist;
	}

	//================================================================
	// 敵に対するダメージ色計算
	//================================================================
	static PopNumberTask.eColor CalcEnemyDamageColor(BattleMonster inTargetMonster, DamageParam.DamageData inDamageData)
	{
		// Called after CalcEnemyDamage, so it reuses the IsSynchroWork set there. Mapping: below 0
		// is Recovery, below 100 is Resist (Normal if the hit counts as synchro), above 100 is
		// Weakness, exactly 100 stays Normal.
		PopNumberTask.eColor DamageColor = PopNumberTask.eColor.Normal;

		// 属性抵抗値
		int DmgResist = CalcDamageResist(inTargetMonster, inDamageData, IsSynchroWork);

		// ダメージ値の表示設定
		if (DmgResist < 0) {
			DamageColor = PopNumberTask.eColor.Recovery;
		} else if (DmgResist < 100) {

			//　主人公の攻撃のみ時間内に別の攻撃で当たっている場合は、シンクロ攻撃とする
			if(IsPartnerSyncDamage(inTargetMonster, inDamageData)) {
				DamageColor = PopNumberTask.eColor.Normal;
			} else {
				DamageColor = PopNumberTask.eColor.Resist;
			}

		} else if (DmgResist > 100) {
			DamageColor = PopNumberTask.eColor.Weakness;
		}

		return DamageColor;
	}

	//================================================================
	// 自機に対するダメージ量計算
	//================================================================
	static int CalcPlayerDamage(BattleObject inObject, DamageParam.DamageData inDamageData, BattleObject.AttackParam inParam, Vector2 inPositoin)
	{
		// Player damage adds Power and Attack instead of multiplying. Example: 10 + 20 = 30;
		// AttackUp 100 keeps 30; Hard column 1 (200) gives 60; AttackDown and DefenceDown at 100
		// keep 60; round 2 (140) gives 84; BaseDefence 10 leaves 74 before abilities.
		int Damage = 0;

		// ダメージ
		Damage  = Mathf.FloorToInt( inParam.Power + inDamageData.Attack );
		Damage  = Mathf.FloorToInt( Damage * inParam.AttackUp / 100.0f );

		// 最終調整
		BattleParam param = BattleParam.GetBattleParam;
		// Column 1 is for damage taken by the player: Easy 50, Normal 100, Hard 200, Super 200.
		Damage  = Mathf.FloorToInt( Damage * cdifficultyCorrection[(int)param.Difficulty, 1] / 100.0f );
		Damage  = Mathf.FloorToInt( Damage * inParam.AttackDown / 100.0f );
		Damage  = Mathf.FloorToInt( Damage * inObject.DefenceDown / 100.0f );

		// ラウンド数修正
		Damage  = Mathf.FloorToInt( Damage * cRoundChainCorrection[param.Round] / 100.0f );

		// 防御修正
		Damage -= inObject.BaseDefence;

		// アビリティ計算
		Damage = CalcAbilityDefence(Damage);

		// The clamp comes after BaseDefence and the defence ability, so heavy defence gives 0
		// rather than healing.
		if ( Damage < 0 ) {
			Damage = 0;
		}

		return Damage;
	}

	//================================================================
	// 敵に対するダメージを適用
	//================================================================
	static void SetEnemyDamage(BattleObject inObject, DamageParam.DamageData inDamageData, BattleObject.AttackParam inParam)
	{
		// Expects the target to carry a BattleMonster component; CheckTargetDamage sends every
		// non-PLAYER object here, obstacles included.
		BattleMonster monster = inObject.GetComponent("BattleMonster") as BattleMonster;

		// シンクロ攻撃初期化
		IsSynchroWork = false;

		// ダメージ
		int Damage = CalcEnemyDamage(monster, inDamageData, inParam);

		// ダメージ色
		PopNumberTask.eColor DamageColor = CalcEnemyDamageColor(monster, inDamageData);
		
		// ダメージ属性
		PopNumberTask.eAttribute DamageAttribute = PopNumberTask.eAttribute.None;
		{
			// Only Slash and Psychics get an attribute icon; other attributes show None.
			if (inDamageData.Attribute == DamageParam.eAttribute.Slash) {
				DamageAttribute = PopNumberTask.eAttribute.Slash;
			} else if (inDamageData.Attribute == DamageParam.eAttribute.Psychics) {
				DamageAttribute = PopNumberTask.eAttribute.Psychics;
			}
		}
		// Applied before the synchro flag and pop-up; the death check further down reads
		// inObject.HP after this call.
		BattleManagerObject.GainEnemyHP(inObject, -Damage);

		//　主人公の攻撃のみ時間内に別の攻撃で当たっている場合は、シンクロ攻撃とする
		if(IsSynchroWork) {
			// CheckEnemyDamage writes HitStopFrame again after its loop whenever the attack's
			// HitStop is positive, so this 20 survives only when HitStop is 0 or the hit came
			// through DirectDamage.
			BattleManagerObject.HitStopFrame = 20.0f;
			monster.IsSynchro = true;
		} else {
			monster.IsSynchro = false;
		}

		// ダメージ表示
		PopNumberTask.EntryEnemyNumber(inObject, Damage, DamageColor, DamageAttribute);

		// シンクロ解除
		IsSynchroWork = false;

		// Max-damage record, combo bubble (ComboFrame converted to seconds) and technical points
		// are only granted for positive damage.
		if(Damage > 0) {

			// 最大ダメージを確認
			BattleUtility.SetMaxDamage(Damage , inDamageData.IsUG);

			// パートナー&ネクのコンボ吹き出しを表示する
			ComboInfo.EntryPopCombo(inParam.ComboFrame / 60.0f);

			// 技テクニカル値をプラス
			SetAbilityTechnicalExp(inObject);
		}

		// 無敵時間を設定する
		if(inDamageData.IsPlayer && inDamageData.IsUG == false) {
			// Invulnerability is set even when damage is zero or negative.
			inObject.InvalidFramePartner = inDamageData.HitInvalid / 60.0f;
		} else {
			inObject.InvalidFrame = inDamageData.HitInvalid / 60.0f;
		}

		// シンクロカウンター
		if(inDamageData.IsPlayer) {
			// The sign records who hit last: an IsUG hit stores +(2 + SynchroCalcAddFrame), a
			// partner hit stores the negative; e.g. an add frame of 0.5 makes a partner hit store
			// -2.5. Enemy attacks leave SyncFrame unchanged.
			float SyncFrame = cSetSyncFrame + BattlePlayerObject.SynchroCalcAddFrame;

			if (inDamageData.IsUG) {
				monster.SyncFrame =  SyncFrame;
			} else {
				monster.SyncFrame = -SyncFrame;
			}
		}


		// 瀕死か否かで処理を分ける
		if(inObject.HP <= 0) {
			
			// 瀕死フラグ
			inObject.SetFlag(BattleObject.eFlag.DMG_FATAL);
			// The death path skips SetDamageRequest, so this call issues no flinch or blow
			// request.
			inObject.SetDead();

			// 特殊攻撃で倒された場合は、専用演出へ移行する
			if(inDamageData.IsSpecial) {
				// IsSpecialDefeat is only set here, when a special attack brings HP to 0 or below.
				inObject.IsSpecialDefeat = true;
			}

		} else if (Damage > 0) {
			// RegBlow is passed as endure, so such a monster does not flinch from ordinary hits
			// but is still blown away when SetDamageRequest's blow conditions hold.
			SetDamageRequest(inObject, inDamageData, monster.RegBlow);
		}
	}

	//================================================================
	// 自機に対するダメージを適用
	//================================================================
	static void SetPlayerDamage(BattleObject inObject, DamageParam.DamageData inDamageData, BattleObject.AttackParam inParam, Vector2 inPosition)
	{
		// ダメージ計算
		int Damage = CalcPlayerDamage(inObject, inDamageData, inParam, inPosition);

		// 絶命アビリティ計算
		bool IsMortal = CalcAbilityMortal(inObject);

		// A successful roll only zeroes damage; HP gain, pop-up, invulnerability and the damage
		// request still run.
		if (IsMortal) {
			Damage = 0;
		}

		BattleManagerObject.GainPlayerHP(-Damage);

		// ダメージ表示
		PopNumberTask.EntryPlayerDamage(inObject, Damage);

		// 無敵時間を設定する
		inObject.InvalidFrame = inDamageData.HitInvalid / 60.0f;

		// 瀕死か否かで処理を分ける
		if(inObject.HP <= 0) {
			
			// 瀕死フラグを設定
			inObject.SetFlag(BattleObject.eFlag.DMG_FATAL);
			inObject.SetDead();

		} else {
			// リザルト用にトータルダメージを計算
			BattleUtility.AddDamageTaken();
			// Taken-damage totals are only counted on hits the player survives; the player never
			// endures, so flinch depends only on IsSlip and HITBACK_OFF.
			SetDamageRequest(inObject, inDamageData, false);
		}


	}


	//================================================================
	// シンクロアビリティ追加計算
	//================================================================
	static int CalcSynchroAttack(bool inIsNeku, int inDamage)
	{
		// Ability bonus first, then the counter multiplier: 105% plus 5% per SynchroCounter step,
		// capped at 7 steps (140%). Example: 100 with a 20% ability becomes 120; counter 3 gives
		// 120% and 144; counter 10 is treated as 7.
		int Damage = inDamage;

		// シンクロ
		BattleAbility.eEnableCheckType CheckType;
		if (inIsNeku) {
			CheckType = BattleAbility.eEnableCheckType.Player;
		} else {
			CheckType = BattleAbility.eEnableCheckType.Partner;
		}

		// シンクロ攻撃に影響するアビリティ
		if(BattleAbility.GetBattleAbility.IsEnableCheck(AbilityParam.eExecuteType.SYNCHRO_DAMAGE, CheckType)) {
			// The (int) cast truncates the bonus toward zero before it is added.
			Damage += (int)(Damage * BattleAbility.GetBattleAbility.GetParam(AbilityParam.eExecuteType.SYNCHRO_DAMAGE, CheckType) / 100.0f);
		}

		// シンクロカウンターによるダメージ上昇
		// 1段階で5%ずつ上昇処理（最大7段階)
		float AddRate = 105.0f;
		int SynchroOffset = BattlePlayerObject.SynchroCounter;
		if (SynchroOffset > 7) {
			SynchroOffset = 7;
		}
		AddRate += 5 * SynchroOffset;
		Damage = Mathf.FloorToInt(Damage * AddRate / 100.0f);

		return Damage;
	}

	//================================================================
	// 击中獲得シンクロ増加量計算
	//================================================================
	static void CalcGainSynchro(BattleObject inBattleObject, bool inIsNeku)
	{
		// 基礎ゲージ
		int AddGauge = 15;

		// シンクロゲージ及びシンクロカウンターが上昇する（最大5カウン）につき、5%多く獲得
		int SynchroOffset = BattlePlayerObject.SynchroCounter;
		// Gauge gain is 15 plus 5 per counter step, capped at 5 (max 40), plus SYNCHRO_BOUNS, plus
		// the partner's SYNCHRO_PLUS when the partner landed the hit; e.g. counter 2 with no
		// abilities gives 25.
		if(SynchroOffset > 5) {
			SynchroOffset = 5;
		}
		AddGauge += 5 * SynchroOffset;

		// シンクロアビリティボーナス
		BattleAbility.eEnableCheckType CheckType;
		if(inIsNeku) {
			CheckType = BattleAbility.eEnableCheckType.Player;
		} else {
			CheckType = BattleAbility.eEnableCheckType.Partner;
		}

		// シンクロゲージボーナスアビリティ
		if(BattleAbility.GetBattleAbility.IsEnableCheck(AbilityParam.eExecuteType.SYNCHRO_BOUNS, CheckType)) {
			AddGauge += (int)BattleAbility.GetBattleAbility.GetParam(AbilityParam.eExecuteType.SYNCHRO_BOUNS, CheckType);
		}
		
		// シンクロ状態の攻撃じゃなくても相棒がプラス3%獲得する
		if(inIsNeku == false && BattleAbility.GetBattleAbility.IsEnableAbilityPartner(AbilityParam.eExecuteType.SYNCHRO_PLUS)) {
			AddGauge += (int)BattleAbility.GetBattleAbility.GetAbilityParamPartner(AbilityParam.eExecuteType.SYNCHRO_PLUS);
		}

		// ゲージを上昇
		if(AddGauge > 0) {
			// Called statically on BattleManager, not through BattleManagerObject; zero or
			// negative totals are skipped.
			BattleManager.GainSynchro(AddGauge);
		}
	}

	//================================================================
	// 击中獲得シンクロ増加量計算
	//================================================================
	static void CalcGainSynchroPartnerAttack()
	{
		// 基礎ゲージ
		int AddGauge = 3;

		// シンクロゲージボーナスアビリティ
		if(BattleAbility.GetBattleAbility.IsEnableAbilityPartner(AbilityParam.eExecuteType.SYNCHRO_PLUS)) {
			// A non-synchro partner hit adds a base of 3 plus the partner's SYNCHRO_PLUS.
			AddGauge += (int)BattleAbility.GetBattleAbility.GetAbilityParamPartner(AbilityParam.eExecuteType.SYNCHRO_PLUS);
		}

		// ゲージを上昇
		if(AddGauge > 0) {
			BattleManager.GainSynchro(AddGauge);
		}
	}

	//================================================================
	// アビリティによる追加ダメージ計算
	//================================================================
	static int CalcAbilityAttack(bool inIsNeku, int inDamage)
	{
		// HPが25%以下でない場合は計算しない
		int Damage = inDamage;
		// Integer division sets the threshold: MaxHP 99 gives 24, so HP 24 qualifies and 25 does
		// not. This reads the player's HP even for partner attacks.
		if (BattlePlayer.GetBattlePlayer.HP > BattlePlayer.GetBattlePlayer.MaxHP / 4) {
			return Damage;
		}

		// 混沌
		BattleAbility.eEnableCheckType CheckType;
		if (inIsNeku) {
			CheckType = BattleAbility.eEnableCheckType.Player;
		} else {
			CheckType = BattleAbility.eEnableCheckType.Partner;
		}

		if(BattleAbility.GetBattleAbility.IsEnableCheck(AbilityParam.eExecuteType.MORTAL_ATKUP, CheckType)) {
			// e.g. 80 damage with a 50% MORTAL_ATKUP adds 40, giving 120.
			Damage += (int)(Damage * BattleAbility.GetBattleAbility.GetParam(AbilityParam.eExecuteType.MORTAL_ATKUP, CheckType) / 100.0f);
		}

		return Damage;
	}

	//================================================================
	// アビリティによる防御計算
	//================================================================
	static int CalcAbilityDefence(int inDamage)
	{
		// HPが25%以下でない場合は計算しない
		int Damage = inDamage;
		// Same low-HP threshold as CalcAbilityAttack, again on the player's HP.
		if (BattlePlayer.GetBattlePlayer.HP > BattlePlayer.GetBattlePlayer.MaxHP / 4) {
			return Damage;
		}

		// 足しあわせた値を使用
		float TotalParam = 0.0f;

		// 混沌
		if(BattleAbility.GetBattleAbility.IsEnableAbilityNeku(AbilityParam.eExecuteType.MORTAL_DEFUP)) {
			TotalParam += BattleAbility.GetBattleAbility.GetAbilityParamNeku(AbilityParam.eExecuteType.MORTAL_DEFUP);
		}
		
		if(BattleAbility.GetBattleAbility.IsEnableAbilityPartner(AbilityParam.eExecuteType.MORTAL_DEFUP)) {
			TotalParam += BattleAbility.GetBattleAbility.GetAbilityParamPartner(AbilityParam.eExecuteType.MORTAL_DEFUP);
		}

		// ダウン率を適用
		if(TotalParam > 0.0f) {
			// Player-side and partner MORTAL_DEFUP values are summed; e.g. 30 + 20 = 50% turns 74
			// into 74 - 37 = 37. Totals above 100 can go negative, which CalcPlayerDamage clamps
			// to 0.
			Damage -= (int)(Damage * TotalParam / 100.0f);
		}
		return Damage;
	}

	//================================================================
	// アビリティによる絶命ダメージチェック
	//================================================================
	static bool CalcAbilityMortal(BattleObject inObject)
	{
		// HPが25%以下でない場合は計算しない
		if (inObject.HP > inObject.MaxHP / 4) {
			// Uses the target's own HP and MaxHP, with the same integer quarter threshold.
			return false;
		}

		// 足しあわせた値を使用
		float TotalParam = 0.0f;

		// 混沌
		if(BattleAbility.GetBattleAbility.IsEnableAbilityNeku(AbilityParam.eExecuteType.MORTAL_NODAMAGE)) {
			TotalParam += BattleAbility.GetBattleAbility.GetAbilityParamNeku(AbilityParam.eExecuteType.MORTAL_NODAMAGE);
		}

		if(BattleAbility.GetBattleAbility.IsEnableAbilityPartner(AbilityParam.eExecuteType.MORTAL_NODAMAGE)) {
			TotalParam += BattleAbility.GetBattleAbility.GetAbilityParamPartner(AbilityParam.eExecuteType.MORTAL_NODAMAGE);
		}

		// アップ率適用
		if(UnityEngine.Random.Range(0.0f, 100.0f) < TotalParam) {
			// Random.Range with floats returns a value from 0 to 100, so a summed chance of 15
			// succeeds about 15% of the time and 0 never does.
			return true;
		}
		return false;
	}

	//================================================================
	// ダメージリアクションを決定
	//================================================================
	static void SetDamageRequest(BattleObject inObject, DamageParam.DamageData inDamageData, bool inEndure)
	{
		// 吹き飛びリアクション
		if(inObject.ZOffset > cPositionBrowZOffset || inObject.Request == BattleObject.eRequestType.BLOW || inObject.IsFlag(BattleObject.eFlag.DMG_BLOW) || inDamageData.HitBackID >= DamageParam.eHitBackID.Blow) {
			
			// HITBLOWが発生する場合は、STUNを強制終了させる
			if(inObject.AilmentsStatus == BattleObject.eAilmentsType.Stun) {
				// Stun is cleared only when a blow reaction is chosen.
				inObject.ClearStatusAilments();
			}
			// Chosen when any holds: depth above cPositionBrowZOffset, a pending BLOW request, the
			// DMG_BLOW flag, or a HitBackID at or after Blow in enum order.
			inObject.SetRequest(BattleObject.eRequestType.BLOW);

		// のけ反りリアクション (特殊攻撃はのけ反らない)
		} else if(inEndure == false && inDamageData.IsSlip == false && inObject.IsFlag(BattleObject.eFlag.HITBACK_OFF) == false) {
			// Flinch needs endure false (RegBlow for monsters), IsSlip false and HITBACK_OFF not
			// set.
			inObject.SetRequest(BattleObject.eRequestType.DAMAGE);
		}
		
		// 痛み
		inObject.PainFrame = inDamageData.HitPain / 60.0f;

		// ダメージフラッシュ
		inObject.SetFlag(BattleObject.eFlag.DMG_FLASH);

		// 相棒のダメージ
		if(inDamageData.IsPlayer && inDamageData.IsUG == false) {
			// Partner hits request DAMAGE again after the branches above and set DMG_PARTNER, even
			// on endured targets.
			inObject.SetRequest(BattleObject.eRequestType.DAMAGE);
			inObject.SetFlag(BattleObject.eFlag.DMG_PARTNER);
		}
	}

	//================================================================
	// 吹き飛びリアクションを決定
	//================================================================
	static void SetHitBack(BattleObject inObject, DamageParam.DamageData inDamageData, Vector2 inPosition)
	{
		// Only targets already requesting BLOW or DAMAGE are moved, so this must run after
		// SetDamageRequest.
		if(inObject.Request != BattleObject.eRequestType.BLOW
			&& inObject.Request !=BattleObject.eRequestType.DAMAGE) {
			return;
		}

		// ヒットバック
		DamageParam.HitBackData HitBack = DamageParam.GetHitBackParam(inDamageData.HitBackID);

		float side = HitBack.SideParam;
		float SourceScreenX = inPosition.x;
		// The push source is the hit position, or the player's x when IsSrcPoint is set.
		if(inDamageData.IsSrcPoint) {
			SourceScreenX = BattlePlayerObject.ScreenPosition.x;
		}

		// Targets left of the source get the side value negated, so they are pushed away from it;
		// e.g. SideParam 2, target x 80 and source 100 give side -2 and an inertia x of -6.
		if(inObject.ScreenPosition.x < SourceScreenX) {
			side = -side;
		}

		inObject.InertiaVector = new Vector2(side * 3.0f, inObject.InertiaVector.y);
		// The vertical component of InertiaVector is kept; the launch comes from Gravity, set to
		// BrowParam × 3.
		inObject.Gravity       = HitBack.BrowParam * 3.0f;
		inObject.DamageSrcPos  = new Vector2(SourceScreenX, inPosition.y);

	}

	//================================================================
	// 攻撃ヒットエフェクトを決定
	//================================================================
	static void SetHitEffect(BattleObject inObject, DamageParam.DamageData inDamageData, Vector2 inScreenPosition, float inZOffset, eJudgeType inType)
	{
		if(inObject.IsFlag(BattleObject.eFlag.HITEFF_OFF)) {
			return;
		}

		// ヒットエフェクトを持っていない場合は処理を抜ける
		if(inDamageData.EffectID == BattleEffectManager.eEffectType.NONE) {
			return;
		}

		// エフェクト情報
		BattleEffectManager.EntryHitEffect(inObject, inDamageData, inScreenPosition, inZOffset, inType);
	}

	//================================================================
	// アディショナルエフェクトを設定
	//================================================================
	static void SetAdditionalEffect(BattleObject inObject, DamageParam.DamageData inDamageData, BattleObject.AttackParam inParam)
	{
		// ダメージリクエストでない場合は対象外
		if(inObject.Request != BattleObject.eRequestType.DAMAGE) {
			// Only targets requesting DAMAGE receive ailments, so blown-away (BLOW) targets get
			// none.
			return;
		}

		// 追加効果データ作成
		DamageParam.AdditionalData param;
		
		// パラメータがある場合はＳＥパラメータを使用する
		if(inParam.AdditionalType != DamageParam.eAdditionalStatus.None) {
			// The AttackParam's AdditionalType takes priority; otherwise the DamageData's ExtraID
			// is cast to the same enum.
			param = DamageParam.GetAdditionalParam(inParam.AdditionalType);
		} else {
			param = DamageParam.GetAdditionalParam((DamageParam.eAdditionalStatus)inDamageData.ExtraID);
		}

		SetAdditionalTarget(inObject, param);
	}

	//================================================================
	// アディショナルターゲット設定
	//================================================================
	static void SetAdditionalTarget(BattleObject inObject, DamageParam.AdditionalData inAdditional)
	{
		// 攻撃タイプがない場合は対象外
		if (inAdditional.Type == BattleObject.eAilmentsType.None) {
			// Ailment types outside the four listed below leave IsRegist false, so enemy
			// resistance only applies to those four.
			return;
		}

		// 敵オブジェクトの場合は耐性のチェックを行う
		if(inObject.Type == BattleObject.eBattleObjectType.ENEMY) {

			// モンスター情報を取得
			BattleMonster Monster = inObject.GetComponent("BattleMonster") as BattleMonster;

			bool IsRegist = false;
			
			// 耐性データを確認
			switch(inAdditional.Type) {
			case BattleObject.eAilmentsType.AttackDown:
				IsRegist = Monster.RegAtkdown;
				break;

			case BattleObject.eAilmentsType.DefenceDown:
				IsRegist = Monster.RegDefdown;
				break;

			case BattleObject.eAilmentsType.DamageOnTime:
				IsRegist = Monster.RegSlip;
				break;

			case BattleObject.eAilmentsType.Stun:
				IsRegist = Monster.RegStun;
				break;
			}

			// 耐性を持っている場合は付与しない
			if (IsRegist) {
				return;
			}
		}

		// 付与時間計算
		int FrameCount = AilmentsAbilityFrame(inObject, inAdditional.Type, inAdditional.FrameCount);

		// 付与率計算
		int AddRate = AilmentsAbilityRate(inObject, inAdditional.Type, inAdditional.Rate);

		// ランダムに状態異常が設定される。対象より付与率が高いほど発生確率が上昇する
		if(UnityEngine.Random.Range(0, 10000) < (AddRate * 100)) {

			// 状態異常を設定
			inObject.SetStatusAilments(inAdditional.Type, FrameCount, inAdditional.Value);
		}
	}

	//================================================================
	// 状態異常付加計算（時間）
	//================================================================
	static int AilmentsAbilityFrame(BattleObject inObject, BattleObject.eAilmentsType inType, int inFrameCount)
	{
		// Players keep the base duration; any other target gets the matching BOOST parameter as a
		// plain multiplier, not a percentage.
		int FrameCount = inFrameCount;
		
		// プレイヤーとパートナーは対象外とする
		if(inObject.Type == BattleObject.eBattleObjectType.PLAYER) {
			
		} else {
			// アビリティタイプを決定
			AbilityParam.eExecuteType ExecType = AbilityParam.eExecuteType.None;
			switch(inType) {
			case BattleObject.eAilmentsType.AttackDown:
				ExecType = AbilityParam.eExecuteType.ATKDOWN_BOOST;
				break;

			case BattleObject.eAilmentsType.DefenceDown:
				ExecType = AbilityParam.eExecuteType.DEFDOWN_BOOST;
				break;

			case BattleObject.eAilmentsType.DamageOnTime:
				ExecType = AbilityParam.eExecuteType.LIFEDOWN_BOOST;
				break;

			case BattleObject.eAilmentsType.Stun:
				ExecType = AbilityParam.eExecuteType.STUN_BOOST;
				break;
			}

			// アビリティを設定している場合は状態異常の効果が延長される
			if(BattleAbility.GetBattleAbility.IsEnableAbility(ExecType)) {
               // e.g. 120 frames with a parameter of 1.5 gives 180; the cast truncates.
               FrameCount = (int)(FrameCount * BattleAbility.GetBattleAbility.GetAbilityParam(ExecType) );
			}
		}

		return FrameCount;
	}

	//================================================================
	// 状態異常付加計算（確率）
	//================================================================
	static int AilmentsAbilityRate(BattleObject inObject, BattleObject.eAilmentsType inType, int inRate)
	{
		// Players subtract the RESIST parameter and any other target adds the UPRATE parameter;
		// e.g. rate 40 with RESIST 15 gives 25. No clamp here; the roll in SetAdditionalTarget
		// handles out-of-range values.
		int AddRate  = inRate;
		
		// 付与したターゲットのアビリティタイプで処理が分岐する
		AbilityParam.eExecuteType ExecType = AbilityParam.eExecuteType.None;

		// プレイヤーとパートナーの場合
		if(inObject.Type == BattleObject.eBattleObjectType.PLAYER) {
			switch(inType) {
			case BattleObject.eAilmentsType.AttackDown:		// 攻撃力が減少する
				ExecType = AbilityParam.eExecuteType.ATKDOWN_RESIST;
				break;

			case BattleObject.eAilmentsType.DefenceDown:	// 防御力が減少する
				ExecType = AbilityParam.eExecuteType.DEFDOWN_RESIST;
				break;

			case BattleObject.eAilmentsType.DamageOnTime:	// ライフが減少する
				ExecType = AbilityParam.eExecuteType.LIFEDOWN_RESIST;
				break;

			case BattleObject.eAilmentsType.Stun:			// 相手がスタンする
				ExecType = AbilityParam.eExecuteType.STUN_RESIST;
				break;
			}

			// アビリティを設定している場合は状態異常の確率が減少する
			if(BattleAbility.GetBattleAbility.IsEnableAbility(ExecType)) {
               AddRate -= (int)BattleAbility.GetBattleAbility.GetAbilityParam(ExecType);
			}

		// 敵オブジェクトの場合
		} else {
			switch(inType) {
			case BattleObject.eAilmentsType.AttackDown:		// 攻撃力が減少する
				ExecType = AbilityParam.eExecuteType.ATKDOWN_UPRATE;
				break;

			case BattleObject.eAilmentsType.DefenceDown:	// 防御力が減少する
				ExecType = AbilityParam.eExecuteType.DEFDOWN_UPRATE;
				break;

			case BattleObject.eAilmentsType.DamageOnTime:	// ライフが減少する
				ExecType = AbilityParam.eExecuteType.LIFEDOWN_UPRATE;
				break;

			case BattleObject.eAilmentsType.Stun:			// 相手がスタンする
				ExecType = AbilityParam.eExecuteType.STUN_UPRATE;
				break;
			}

			// アビリティを設定している場合は状態異常の確率が上昇する
			if(BattleAbility.GetBattleAbility.IsEnableAbility(ExecType)) {
               AddRate += (int)BattleAbility.GetBattleAbility.GetAbilityParam(ExecType);
			}
		}

		return AddRate;
	}

	//================================================================
	// 判定チェック
	//================================================================
	public static eResult CheckEnemyDamage(DamageParam.DamageData inDamageData, BattleObject.AttackParam inParam, Vector2 inPosition, float inZOffset, eJudgeType inType)
	{
		// Keeps the result of the last enemy that was not NONE; e.g. HIT on one enemy then GUARD
		// on a later one returns GUARD, and the hit stop below is then not applied.
		eResult ReturnResult = eResult.NONE;

		// タイプに応じてコリジョンサイズを決定
		Vector3 CollastionSize = inDamageData.Size;

		// 別のコリジョンサイズが設定されている場合は上書きする
		if(inParam.ReSizeAttack != Vector3.zero) {
			CollastionSize = inParam.ReSizeAttack;
		}

		// 敵オブジェクトリスト
		ArrayList EnemyList = BattleManagerObject.EnemyList;

		// Every enemy in the list is tested, so one attack can damage several enemies; each
		// element is cast to BattleObject.
		foreach (BattleObject inTargetObject in EnemyList) {

			// 判定チェック
			eResult TargetResult = CheckTargetDamage(inTargetObject, inDamageData, inParam, inPosition, inZOffset, inType, CollastionSize);
			if(TargetResult != eResult.NONE) {
				ReturnResult = TargetResult;
			}
		}

		// ヒットストップ
		if ((ReturnResult == eResult.HIT) && (inDamageData.HitStop > 0)) {
			// Assigned after the loop, so it replaces any synchro hit stop set during the loop.
			BattleManagerObject.HitStopFrame = inDamageData.HitStop;
		}

		return ReturnResult;
	}

	//================================================================
	// 対象に対する判定チェック(当たり判定に用いられる)
	//================================================================
	public static eResult CheckTargetDamage(BattleObject inTargetObject, DamageParam.DamageData inDamageData, BattleObject.AttackParam inParam, Vector2 inPosition, float inZOffset, eJudgeType inType, Vector3 inCheckSize)
	{
		// 戻り値を初期化
		eResult ReturnResult = eResult.NONE;

		// 判定が取れない場合
		if(IsCheckInvalid(inTargetObject, inDamageData) == true) {
			return eResult.NONE;
		}

		// 判定タイプに応じて判定チェックを行う
		if(inType == eJudgeType.LOCATE) {

			// 判定チェック
			if (IsCheckHitNormal(inTargetObject, inPosition, inZOffset, inCheckSize) == false) {
				return eResult.NONE;
			}

		} else if(inType == eJudgeType.DISPLAY) {

			// 表示判定チェック
			if(IsCheckHitDisplay(inTargetObject, inPosition, inCheckSize) == false) {
				return eResult.NONE;
			}
		} 

		// 回避チェック
		if(IsCheckDodge(inTargetObject) == true) {
			return eResult.NONE;
		}

		// ガード処理が成功した場合は処理を抜ける
		if(IsCheckGuard(inTargetObject, inDamageData, inPosition) == true) {
			if (ReturnResult == eResult.NONE) {
				
				// 敵ガード
				if(inTargetObject.Type == BattleObject.eBattleObjectType.ENEMY) {
					// Only enemies get a GUARD request here; for the player the guard only has the
					// effects applied inside IsCheckGuard.
					inTargetObject.SetRequest(BattleObject.eRequestType.GUARD);
				}
				return eResult.GUARD;
			} else {
				return eResult.NONE;
			}

		} else {
			
			// 敵か自機かでダメージ処理が異なる
			if(inTargetObject.Type != BattleObject.eBattleObjectType.PLAYER) {
				// Both ENEMY and OBSTACLE objects take the enemy damage path.
				SetEnemyDamage(inTargetObject, inDamageData, inParam);
				
			} else {
				SetPlayerDamage(inTargetObject, inDamageData, inParam, inPosition);
			}
		}

		// 攻撃ヒットエフェクト設定
		SetHitEffect(inTargetObject, inDamageData, inPosition, inZOffset, inType);

		// ヒットバック
		SetHitBack(inTargetObject, inDamageData, inPosition);
		
		// アディショナルエフェクト追加
		SetAdditionalEffect(inTargetObject, inDamageData, inParam);

		// After damage, the hit effect, knockback and ailments run in that order, the last two
		// relying on the request SetDamageRequest just set; HIT is returned even when damage was 0
		// or the target died.
		return eResult.HIT;
	}

	//================================================================
	// 座標チェック
	//================================================================
	public static eResult LocateDamage(eDamageSrc inDamageSrc, DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, Vector2 inScreenPos, float inZOffset)
	{
		// 戻り値を初期化
		eResult ReturnResult = eResult.NONE;

		// ダメージ情報取得
		DamageParam.DamageData DamageData = DamageParam.GetDamageParam(inAttackID);

		// ソース別
		if(inDamageSrc == eDamageSrc.PLAYER) {
			// 敵

			// 判定チェック
			ReturnResult = CheckEnemyDamage(DamageData, inParam, inScreenPos, inZOffset, eJudgeType.LOCATE);

		} else {
			// 自機
			
			Vector3 CollastionSize = DamageData.Size;

			// 別のコリジョンサイズが設定されている場合は上書きする
			if(inParam.ReSizeAttack != Vector3.zero) {
				CollastionSize = inParam.ReSizeAttack;
			}

			// Builds the size itself, because CheckTargetDamage takes it explicitly, using the
			// same override rule as CheckEnemyDamage.
			ReturnResult = CheckTargetDamage(BattlePlayerObject, DamageData, inParam, inScreenPos, inZOffset, eJudgeType.LOCATE, CollastionSize);
		}

		return ReturnResult;
	}

	//================================================================
	// 表示位置チェック
	//================================================================
	public static eResult DisplayDamage(eDamageSrc inDamageSrc, DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, Vector2 inDispPos)
	{
		// 戻り値を初期化
		eResult ReturnResult = eResult.NONE;
		
		// ダメージ情報取得
		DamageParam.DamageData DamageData = DamageParam.GetDamageParam(inAttackID);

		// ソース別
		if(inDamageSrc == eDamageSrc.PLAYER) {

			// 判定チェック
			ReturnResult = CheckEnemyDamage(DamageData, inParam, inDispPos, 0, eJudgeType.DISPLAY);

		} else {
			// 自機
			
			Vector3 CollastionSize = DamageData.Size;

			// 別のコリジョンサイズが設定されている場合は上書きする
			if(inParam.ReSizeAttack != Vector3.zero) {
				CollastionSize = inParam.ReSizeAttack;
			}

			// Depth 0 is passed because the display test ignores it.
			ReturnResult = CheckTargetDamage(BattlePlayerObject, DamageData, inParam, inDispPos, 0, eJudgeType.DISPLAY, CollastionSize);
		}
		return ReturnResult;
	}

	//================================================================
	// ダイレクトにダメージを与える
	//================================================================
	public static eResult DirectDamage(DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, Vector2 inDispPos)
	{
		// Targets the player object; with it unset, the overload below returns NONE.
		return DirectDamage(BattlePlayerObject as BattleObject, inAttackID, inParam, inDispPos);
	}

	//================================================================
	// ダイレクトにダメージを与える
	//================================================================
	public static eResult DirectDamage(BattleObject inTargetObject, DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, Vector2 inDispPos)
	{
		// 戻り値を初期化
		eResult ReturnResult = eResult.NONE;
		
		// ダメージ情報取得
		DamageParam.DamageData DamageData = DamageParam.GetDamageParam(inAttackID);

		// 対象がない場合は、抜ける
		if(inTargetObject == null) {
			// A null target returns NONE before any state is changed.
			return ReturnResult;
		}

		// ダイレクト判定
		// 対象に対する判定チェック
		ReturnResult = CheckTargetDamage(inTargetObject, DamageData, inParam, inDispPos, 0, eJudgeType.DIRECT, Vector3.zero);

		return ReturnResult;
	}

	//================================================================
	// 投げ物判定
	//================================================================
	public static eResult ThrowDamage(eDamageSrc inDamageSrc, DamageParam.eDamageID inAttackID, BattleObject.AttackParam inParam, BattleObject inSrcObject, bool inIsMovement)
	{
		// 戻り値を初期化
		eResult ReturnResult = eResult.NONE;

		// 移動中判定が有効かつ移動をしていない場合
		if(inIsMovement) {

			// 移動量が保持されておらず、上移動中でない場合
			if(inSrcObject.InertiaVector.sqrMagnitude == 0.0f && inSrcObject.Gravity < BattleObject.cObjectGravityMax) {
				// この場合は処理を抜ける
				return ReturnResult;
			}
		}

		// ダメージ情報取得
		DamageParam.DamageData DamageData = DamageParam.GetDamageParam(inAttackID);

		// ソースの座標を取得
		Vector2 ScreenPos = inSrcObject.ScreenPosition;
		// Attack centre is the thrown object's mid-height; the ReSizeAttack set below makes both
		// branches use the object's own box (Thick, Thick, Height). ATK_THROW stays set only while
		// the checks run. With inIsMovement, a resting object (no inertia, Gravity below
		// cObjectGravityMax) deals nothing.
		float ZOffset = inSrcObject.ZOffset + (inSrcObject.Height / 2);

		// 投げ物判定をセットする
		inParam.ReSizeAttack = new Vector3(inSrcObject.Thick, inSrcObject.Thick, inSrcObject.Height);

		// 投げ物攻撃フラグをセットする
		inSrcObject.SetFlag(BattleObject.eFlag.ATK_THROW);

		// ソース別
		if(inDamageSrc == eDamageSrc.PLAYER) {

			// 判定チェック
			ReturnResult = CheckEnemyDamage(DamageData, inParam, ScreenPos, ZOffset, eJudgeType.LOCATE);

		} else {
			// 自機
			ReturnResult = CheckTargetDamage(BattlePlayerObject, DamageData, inParam, ScreenPos, ZOffset, eJudgeType.LOCATE, inParam.ReSizeAttack);

		}

		// 投げ物攻撃フラグを戻す
		inSrcObject.DeleteFlag(BattleObject.eFlag.ATK_THROW);

		// 攻撃しており、
		if(ReturnResult != eResult.NONE) {

			// 互換用の処理
			if(inSrcObject.Type == BattleObject.eBattleObjectType.OBSTACLE && inParam.IsLossRessObject == false) {
				// Obstacles without IsLossRessObject lose one HP for each HIT or GUARD result;
				// going from 1 to 0 requests DAMAGE and sets DEAD, and HP already at 0 or below is
				// left unchanged.
				if(inSrcObject.HP > 0) {

					inSrcObject.HP--;
					if(inSrcObject.HP <= 0) {

						// やられ状態に遷移
						inSrcObject.SetRequest(BattleObject.eRequestType.DAMAGE);
						inSrcObject.SetFlag(BattleObject.eFlag.DEAD);
					}
				}
			}
		}

		return ReturnResult;
	}

	//================================================================
	// 追加効果の設定
	//================================================================
	public static bool SetAdditional(BattleObject inObject, DamageParam.AdditionalData inAdditional)
	{
		// 追加効果を受け付けない状態の場合は処理を抜ける
		if(inObject.IsFlag(BattleObject.eFlag.NEW_RANGE_ATTACK | BattleObject.eFlag.INVALID_OBJWORD)) {
			// The two flags are combined into one mask for a single IsFlag call.
			return false;
		}

		if(inObject.Request == BattleObject.eRequestType.BLOW) {
			return false;
		}

		// Requests DAMAGE and skips invulnerability, overlap and guard checks; returns true even
		// when resistance or the roll stops the ailment.
		inObject.SetRequest(BattleObject.eRequestType.DAMAGE);
		SetAdditionalTarget(inObject, inAdditional);
		return true;
	}

	//================================================================
	// スタン追加効果の設定
	//================================================================
	public static bool SetStan(BattleObject inObject, int inFrameCount)
	{
		// 追加効果を受け付けない状態の場合は処理を抜ける
		if(inObject.IsFlag(BattleObject.eFlag.NEW_RANGE_ATTACK | BattleObject.eFlag.INVALID_OBJWORD)) {
			return false;
		}

		// 吹き飛び中は処理を抜ける
		if(inObject.Request == BattleObject.eRequestType.BLOW) {
			return false;
		}
		
		// ガード中の無効化
		inObject.DeleteFlag(BattleObject.eFlag.GUARD);

		inObject.SetRequest(BattleObject.eRequestType.DAMAGE);
		// A frame count of 0 or less still requests DAMAGE and returns true but applies no stun.
		if(inFrameCount > 0) {
			inObject.SetStatusAilments(BattleObject.eAilmentsType.Stun, inFrameCount, 0);
		}
		return true;
	}
}
