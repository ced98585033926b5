/*
 * Shows a battle result as Unity IMGUI text in a debug scene, then on request applies it and loads
 * the "Debug" scene. Awake registers two StateFuncs states: "Result", which lays out the result
 * panels, and "Finish", whose init starts a fade to white. Start fades in from white, builds a
 * battle ResultShare, caches the three rank strings, and then calls _DEBUG_CreateResult before
 * entering "Result". The Finish path ends in FadeOutDelegate when the fade completes; it calls
 * ReflectionResult, removes itself from CameraFade and changes the level.
 */
using UnityEngine;

public class DebugBattleResult : MonoBehaviour
{
	private DebugTouch DebugTouchInfo { get; set; }

	private StateFuncs GUIState { get; set; }

	private bool IsTouchEnable { get; set; }

	private ResultShare ResultShareObject { get; set; }

	private ResultShare.ResultTemporaryBattle TempBattle { get; set; }

	private string TimeRankString { get; set; }

	private string DamageRankString { get; set; }

	private string TotalRankString { get; set; }

	private Rect BaseRect { get; set; }

	private void Awake()
	{
		this.DebugTouchInfo = new DebugTouch(320f, 1024f);
		this.DebugTouchInfo.GUIMatrixScale = 1.25f;
		this.IsTouchEnable = false;
		this.GUIState = new StateFuncs();
		// "Result" is registered with no init delegate. "Finish" runs Func_FinishInit once on
		// entry, then Func_Finish, which does nothing while the fade runs.
		this.GUIState.Add(new StateFuncs.StateFuncBase("Result", new StateFuncs.dStateFunc(this.Func_Result), null));
		this.GUIState.Add(new StateFuncs.StateFuncBase("Finish", new StateFuncs.dStateFunc(this.Func_Finish), new StateFuncs.dStateFunc(this.Func_FinishInit)));
	}

	private void Start()
	{
		Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 1f));
		Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), 0.5f);
		this.ResultShareObject = new ResultShare(ResultShare.eResultType.Battle);
		this.TempBattle = (ResultShare.ResultTemporaryBattle)this.ResultShareObject.Temporary;
		// The rank strings are read before _DEBUG_CreateResult runs and are never read again, so
		// they hold the values present at this point. The BP, bonus, prize and food fields, by
		// contrast, are read from TempBattle on every draw.
		this.TimeRankString = this.GetRankToString(this.TempBattle.TimeRank);
		this.DamageRankString = this.GetRankToString(this.TempBattle.DamageRank);
		this.TotalRankString = this.GetRankToString(this.TempBattle.ResultTotalRank);
		this.ResultShareObject._DEBUG_CreateResult();
		// The layout area starts 30 units down from the top and spans 960x640.
		this.BaseRect = new Rect(0f, 30f, 960f, 640f);
		this.GUIState.SetState("Result");
	}

	private void Update()
	{
		this.DebugTouchInfo.TouchUpdate();
	}

	/// <summary>
	/// The first button only switches to "Finish". Below it come the time, damage and total rank
	/// strings and the total and battle BP, followed by the bonus, prize and food sections in that
	/// order.
	/// </summary>
	private void Func_Result()
	{
		GUILayout.BeginArea(this.BaseRect);
		if (GUILayout.Button("リザルト終了", new GUILayoutOption[]
		{
			GUILayout.Width(200f),
			GUILayout.Height(50f)
		}))
		{
			this.GUIState.SetState("Finish");
		}
		GUILayout.Space(5f);
		GUILayout.TextArea("タイムランク：" + this.TimeRankString, new GUILayoutOption[]
		{
			GUILayout.Width(200f),
			GUILayout.Height(28f)
		});
		GUILayout.Space(5f);
		GUILayout.TextArea("ダメージランク：" + this.DamageRankString, new GUILayoutOption[]
		{
			GUILayout.Width(200f),
			GUILayout.Height(28f)
		});
		GUILayout.Space(5f);
		GUILayout.TextArea("トータルランク：" + this.TotalRankString, new GUILayoutOption[]
		{
			GUILayout.Width(200f),
			GUILayout.Height(28f)
		});
		GUILayout.Space(5f);
		GUILayout.TextArea(string.Concat(new object[]
		{
			"トータルＢＰ：",
			this.TempBattle.ResultTotalBP,
			" ＢＰ：",
			this.TempBattle.BattleGetBP
		}), new GUILayoutOption[]
		{
			GUILayout.Width(200f),
			GUILayout.Height(28f)
		});
		GUILayout.Space(10f);
		this.DrawBonusText();
		this.DrawPrizeText();
		this.DrawFoodText();
		GUILayout.EndArea();
	}

	private void Func_FinishInit()
	{
		Global.CameraFade.SetScreenOverlayColor(new Color(1f, 1f, 1f, 0f));
		// Fades to opaque white over half a second and registers FadeOutDelegate to run when the
		// fade ends.
		Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), 0.5f, new CameraFade.FadeEndDelegate(this.FadeOutDelegate));
	}

	private void Func_Finish()
	{
	}

	/// <summary>
	/// A rank matching none of the cases returns only "Rank " with no letter after it.
	/// </summary>
	private string GetRankToString(ResultShare.eResultRank inRank)
	{
		string text = "Rank ";
		switch (inRank)
		{
		case ResultShare.eResultRank.Rank_S:
			text += "S";
			break;
		case ResultShare.eResultRank.Rank_A:
			text += "A";
			break;
		case ResultShare.eResultRank.Rank_B:
			text += "B";
			break;
		case ResultShare.eResultRank.Rank_C:
			text += "C";
			break;
		case ResultShare.eResultRank.Rank_D:
			text += "D";
			break;
		case ResultShare.eResultRank.Rank_E:
			text += "E";
			break;
		}
		return text;
	}

	private void DrawBonusText()
	{
		GUILayout.Label("取得ボーナス ：" + this.TempBattle.GetBonusTagNum, new GUILayoutOption[]
		{
			GUILayout.Width(200f),
			GUILayout.Height(28f)
		});
		GUILayout.Space(5f);
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		GUILayout.Space(30f);
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		// Draws one indented row for each of the first GetBonusTagNum list entries. A bonus value
		// with no matching case shows an empty text box. The 2-unit gap after the list is added
		// only when the list is non-empty.
		for (int i = 0; i < this.TempBattle.GetBonusTagNum; i++)
		{
			string str = string.Empty;
			switch ((BattleParam.eBonus)this.TempBattle.GetBonusList[i])
			{
			case BattleParam.eBonus.NO_DAMAGE:
				str = "ノーダメージ";
				break;
			case BattleParam.eBonus.NO_PRIZE:
				str = "ノープライズ";
				break;
			case BattleParam.eBonus.NO_EQUIP:
				str = "未装備";
				break;
			case BattleParam.eBonus.COMBO_10:
				str = "コンボ１０";
				break;
			case BattleParam.eBonus.COMBO_30:
				str = "コンボ３０";
				break;
			case BattleParam.eBonus.COMBO_50:
				str = "コンボ５０";
				break;
			case BattleParam.eBonus.COMBO_100:
				str = "コンボ１００";
				break;
			case BattleParam.eBonus.COMBO_200:
				str = "コンボ２００";
				break;
			case BattleParam.eBonus.COMBO_500:
				str = "コンボ５００";
				break;
			case BattleParam.eBonus.COMBO_1000:
				str = "コンボ１０００";
				break;
			case BattleParam.eBonus.DAMAGE_500:
				str = "与ダメ５００";
				break;
			case BattleParam.eBonus.DAMAGE_1000:
				str = "与ダメ１０００";
				break;
			case BattleParam.eBonus.DAMAGE_2000:
				str = "与ダメ２０００";
				break;
			case BattleParam.eBonus.DAMAGE_3000:
				str = "与ダメ３０００";
				break;
			case BattleParam.eBonus.DAMAGE_5000:
				str = "与ダメ５０００";
				break;
			case BattleParam.eBonus.DAMAGE_9999:
				str = "与ダメ９９９９";
				break;
			}
			GUILayout.TextArea(str, new GUILayoutOption[]
			{
				GUILayout.Width(200f),
				GUILayout.Height(28f)
			});
			GUILayout.Space(3f);
		}
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		if (this.TempBattle.GetBonusTagNum > 0)
		{
			GUILayout.Space(2f);
		}
	}

	private void DrawPrizeText()
	{
		GUILayout.Label("取得プライズ数 ：" + this.TempBattle.GetBadgeTagNum, new GUILayoutOption[]
		{
			GUILayout.Width(200f),
			GUILayout.Height(28f)
		});
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		GUILayout.Space(30f);
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		// Each prize row shows the BadgeID and GetNum of the matching GetBadgeInfoList entry, with
		// the same indent and trailing gap rule as the bonus list.
		for (int i = 0; i < this.TempBattle.GetBadgeTagNum; i++)
		{
			ResultShare.ResultTemporaryBattle.ResultGetBadgeInfo resultGetBadgeInfo = this.TempBattle.GetBadgeInfoList[i];
			GUILayout.TextArea(string.Concat(new object[]
			{
				"バッジID :",
				resultGetBadgeInfo.BadgeID,
				" 個数:",
				resultGetBadgeInfo.GetNum
			}), new GUILayoutOption[]
			{
				GUILayout.Width(200f),
				GUILayout.Height(28f)
			});
			GUILayout.Space(3f);
		}
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		if (this.TempBattle.GetBadgeTagNum > 0)
		{
			GUILayout.Space(2f);
		}
	}

	private void DrawFoodText()
	{
		string text = string.Empty;
		// Entry 0 is Neku's food and entry 1 the partner's; the partner section is drawn only when
		// Partner is not None. A parameter row appears only when the status is not NoDigest.
		ResultShare.ResultTemporaryBattle.ResultFoodInfo resultFoodInfo = this.TempBattle.FoodInfoList[0];
		if (resultFoodInfo.Status == ResultShare.ResultTemporaryBattle.ResultFoodInfo.eStatus.NoDigest)
		{
			text = "未消化";
		}
		else
		{
			text = "消化";
		}
		GUILayout.Label("ネクのフード：" + text, new GUILayoutOption[]
		{
			GUILayout.Width(200f),
			GUILayout.Height(28f)
		});
		GUILayout.Space(5f);
		if (resultFoodInfo.Status != ResultShare.ResultTemporaryBattle.ResultFoodInfo.eStatus.NoDigest)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.Space(30f);
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			string text2 = string.Empty;
			// A parameter with no matching case leaves the label empty, so the row reads ":"
			// followed by the Add amount.
			switch (resultFoodInfo.Param)
			{
			case Item.eAddParamID.Attack:
				text2 = "攻撃力がアップ";
				break;
			case Item.eAddParamID.Defence:
				text2 = "防御力がアップ";
				break;
			case Item.eAddParamID.HP:
				text2 = "HPがアップ";
				break;
			case Item.eAddParamID.Luck:
				text2 = "ラックがアップ";
				break;
			case Item.eAddParamID.Brave:
				text2 = "勇気がアップ";
				break;
			case Item.eAddParamID.Sync:
				text2 = "シンクロがアップ";
				break;
			}
			GUILayout.TextArea(text2 + ":" + resultFoodInfo.Add, new GUILayoutOption[]
			{
				GUILayout.Width(200f),
				GUILayout.Height(28f)
			});
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.Space(5f);
		}
		if (PlayerParam.GetPlayerParam.Neku.Partner != PlayerParam.ePartnerType.None)
		{
			resultFoodInfo = this.TempBattle.FoodInfoList[1];
			if (resultFoodInfo.Status == ResultShare.ResultTemporaryBattle.ResultFoodInfo.eStatus.NoDigest)
			{
				text = "未消化";
			}
			else
			{
				text = "消化";
			}
			GUILayout.Label("パートナーのフード：" + text, new GUILayoutOption[]
			{
				GUILayout.Width(200f),
				GUILayout.Height(28f)
			});
			GUILayout.Space(5f);
			if (resultFoodInfo.Status != ResultShare.ResultTemporaryBattle.ResultFoodInfo.eStatus.NoDigest)
			{
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				GUILayout.Space(30f);
				GUILayout.BeginVertical(new GUILayoutOption[0]);
				string text2 = string.Empty;
				switch (resultFoodInfo.Param)
				{
				case Item.eAddParamID.Attack:
					text2 = "攻撃力がアップ";
					break;
				case Item.eAddParamID.Defence:
					text2 = "防御力がアップ";
					break;
				case Item.eAddParamID.HP:
					text2 = "HPがアップ";
					break;
				case Item.eAddParamID.Luck:
					text2 = "ラックがアップ";
					break;
				case Item.eAddParamID.Brave:
					text2 = "勇気がアップ";
					break;
				case Item.eAddParamID.Sync:
					text2 = "シンクロがアップ";
					break;
				}
				GUILayout.TextArea(text2 + ":" + resultFoodInfo.Add, new GUILayoutOption[]
				{
					GUILayout.Width(200f),
					GUILayout.Height(28f)
				});
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				GUILayout.Space(5f);
			}
		}
	}

	private void FadeOutDelegate()
	{
		// Applies the result first, then removes this callback from CameraFade, and only then
		// changes the level to "Debug".
		this.ResultShareObject.ReflectionResult();
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeOutDelegate));
		Utility.ChangeLoadLevel("Debug");
	}
}
