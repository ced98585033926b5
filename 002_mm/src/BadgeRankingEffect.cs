/*
 * Shows a ranking animation on a battle badge while the battle is in preparation. On init it
 * borrows one sprite from the badge, chooses an animation from the ranking of the badge's brand,
 * then plays and positions it. Each update tints the sprite with the badge's colour and ends the
 * task once preparation is over, which hands the sprite back to the badge.
 */
using UnityEngine;

public class BadgeRankingEffect : TaskBase
{
	private BattleManager BattleManagerObject { get; set; }
	private BattleBadge ParentBadge { get; set; }
	private AnimSprite RangingSprite { get; set; }

	public BadgeRankingEffect(BattleBadge inBadge) : base("BadgeRankingEffect"){
		ParentBadge = inBadge;
		BattleManagerObject = BattleManager.GetBattleManager;
	}

	public void UpdatePosition()
	{
		Vector3 position = ParentBadge.BadgePosition;
		// Places the sprite 0.1 below the badge's draw priority so the two never share a depth.
		position.z = BattleBadge.DrawPriority - 0.1f;
		RangingSprite.transform.position = position;
	}

	/// <summary>
	/// Matches the single sprite that DoInitTask borrows from the badge.
	/// </summary>
	public static int UseSpriteNum
	{
		get{
			return 1;
		}
	}

	public override void UpdateTask()
	{
		if (RangingSprite.IsShow())
		{
			RangingSprite.Color = ParentBadge.BaseColor;
		}
		if (!BattleManagerObject.IsPreparation)
		{
			RemoveTask();
		}
	}


	public override void DoInitTask()
	{
		RangingSprite = ParentBadge.BorrowSprite();

		int ranking = BattleUtility.GetBrandRanking( ParentBadge.Param.Brand );
		int animID = -1;
		switch( (BrandRanking)ranking )
		{

		case BrandRanking.First:
			animID = (int)eAnimID.Ranking1;
			break;

		case BrandRanking.Second:
			animID = (int)eAnimID.Ranking2;
			break;

		case BrandRanking.Third:
			animID = (int)eAnimID.Ranking3;
			break;

		case BrandRanking.Low:
			animID = (int)eAnimID.RankingLast;
			break;
		}

		// A ranking outside the four cases leaves animID at -1, so nothing is played or shown.
		if( animID > 0 ){
			if( Global.LanguageType != Global.eLanguageType.JA ){
				// Moves into the EN block: Ranking1 134 + 61 = 195, which is Ranking1EN.
				animID += 61;
			}
			RangingSprite.PlayAnimation( animID, true );
			RangingSprite.SetShow( true );
		}

		if( RangingSprite.IsShow() ){
			UpdatePosition();
		}
	}

	public override void DoFinishTask()
	{
		ParentBadge.ReturnSprite(RangingSprite);
		RangingSprite = null;
	}

	private enum eAnimID
	{
		Ranking1 = 134,
		Ranking2,
		Ranking3,
		RankingLast,
		Ranking1EN = 195,
		Ranking2EN,
		Ranking3EN,
		RankingLastEN,
	}

	private enum eGaugeID
	{
		Ranking1 = 9,
		Ranking2,
		Ranking3,
		RankingLast,
		Ranking1EN,
		Ranking2EN,
		Ranking3EN,
		RankingLastEN,
	}
}
