using Xunit;

public class CardGameTests
{
	// The badge game's round: in single play the player (slot 0) wins with the most points and
	// loses when a computer badge has more.
	[Fact]
	public void BadgeRoundIsWonByTheMostPoints()
	{
		MiscParam.GetMiscParam.IS_TUSIN = false;
		BeBadge_Scene_Game.SceneGameBuf scene = new BeBadge_Scene_Game.SceneGameBuf(2);

		MiscParam.GetMiscParam.OtosuGame_BP[0] = 12;
		MiscParam.GetMiscParam.OtosuGame_BP[1] = 5;
		Assert.Equal(TSK_Gameover.GAMEOVER_TYPE.TYPE_WIN, scene.CheckWin());

		MiscParam.GetMiscParam.OtosuGame_BP[0] = 5;
		MiscParam.GetMiscParam.OtosuGame_BP[1] = 12;
		Assert.Equal(TSK_Gameover.GAMEOVER_TYPE.TYPE_LOSE, scene.CheckWin());
	}
}
