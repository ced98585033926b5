using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Menu and text faults a run shows, worked through the screens as MenuTests opens them.
[Collection("Engine")]
public class MenuRuleTests : IDisposable
{
	readonly MenuTests mMenu = new MenuTests();

	public void Dispose()
	{
		mMenu.Dispose();
	}

	[Fact]
	public void DepartmentListsEveryOpenShopWhenAnEarlierOneIsClosed()
	{
		// The first department with its second shop not open yet: shops 1, 3 and 4 are listed.
		UIDepartLayout screen = mMenu.Open<UIDepartLayout>("UI_Depart", p => {
			p.ShopID = PlayerParam.eShopType.CE002_D;
			p.ShopOpenFlag.Set((int)PlayerParam.eShopType.CE002_D_S2, false);
		});
		object work = MenuTests.Get(screen, "De_Work");
		Array list = (Array)MenuTests.Get(work, "shopLst");

		Assert.Equal(3, Convert.ToInt32(MenuTests.Get(work, "shopNum")));
		Assert.Equal(new ushort[] { 1, 3, 4 }, Enumerable.Range(0, 3).Select(i => (ushort)MenuTests.Get(list.GetValue(i), "id")).ToArray());
		// Its BGM column is 0, so the department plays the first shop track.
		SoundObject bgm = SoundManager.GetSoundManager().ChangeBGM ?? SoundManager.GetSoundManager().CurrentBGM;
		Assert.Equal((int)SoundManager.eBGMLabel.S01 + ShopData.ShopDataArray[(int)PlayerParam.eShopType.CE002_D, 2], bgm.SoundInfo.SoundID);
	}

	[Fact]
	public void UserNameEndingTheReplyIsRead()
	{
		Assert.Equal("Al", UITextControl.GetUserNameFromWWW("{\"user\":{\"name\":\"Al\"}}"));
	}

	[Fact]
	public void GearHpIsCountedOnceWithNoPartner()
	{
		int index = Enumerable.Range(0, Item.ItemParam.cEquipMax).First(i => Item.ItemParam.GetEquipData(i).HP > 0);
		UIButtonLayout screen = mMenu.Open<UIButtonLayout>("UI", p => {
			p.Neku.Partner = PlayerParam.ePartnerType.None;
			p.Neku.Equip.Item[0] = (ushort)(Item.ItemParam.sEquipIDStart + index);
		});
		object status = ((Array)MenuTests.Get(MenuTests.Get(screen, "Me_Work"), "status")).GetValue(0);

		Assert.Equal(Item.ItemParam.GetEquipData(index).HP, Convert.ToInt32(MenuTests.Get(status, "hpAdd")));
	}
}
