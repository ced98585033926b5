using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The menu screens as the host joins them: the Global scene, then the screen's own scene from the
// scene table, run frame by frame; each job is then worked through the screen's own steps.
[Collection("Engine")]
public class MenuTests : IDisposable
{
	const BindingFlags cAll = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	readonly string mDataFolder = Path.Combine(Path.GetTempPath(), "menu-tests-" + Guid.NewGuid().ToString("N"));
	readonly Action<string> mOldLog = Engine.Log;
	readonly string mOldResources = Engine.ResourcesFolder;

	public MenuTests()
	{
		Engine.Log = line => { };
		// The placeholder text tables sit in Resources/ at the top of the tree.
		string dir = AppContext.BaseDirectory;
		while( dir != null && !Directory.Exists(Path.Combine(dir, "Resources", "Language")) ) dir = Path.GetDirectoryName(dir);
		if( dir != null ) Engine.ResourcesFolder = Path.Combine(dir, "Resources");
	}

	public void Dispose()
	{
		Engine.Log = mOldLog;
		Engine.ResourcesFolder = mOldResources;
		if( Directory.Exists(mDataFolder) ) Directory.Delete(mDataFolder, true);
	}

	// Global first, fresh params set up by the test, then the screen's scene; frames until its fade-in ends.
	internal T Open<T>(string scene, Action<PlayerParam> setup) where T : MonoBehaviour
	{
		Engine.Reset();
		Engine.DataFolder = mDataFolder;
		Engine.Scenes = Host.ReadScenes(Path.Combine(AppContext.BaseDirectory, "scenes.txt"));
		Engine.ResolveType = name => typeof(Boot).Assembly.GetType(name);
		Utility.ChangeLoadLevel("Global");
		Engine.Frame();
		new PlayerParam();
		new FieldParam();
		setup(PlayerParam.GetPlayerParam);
		Utility.ChangeLoadLevel(scene);
		for( int i = 0; i < 120; i++ ) Engine.Frame();
		GameObject go = GameObject.Find(typeof(T).Name);
		Assert.NotNull(go);
		return go.GetComponent(typeof(T)) as T;
	}

	internal static object Get(object o, string name)
	{
		Type t = o as Type ?? o.GetType();
		object target = o is Type ? null : o;
		for( ; t != null; t = t.BaseType ) {
			FieldInfo f = t.GetField(name, cAll);
			if( f != null ) return f.GetValue(target);
			PropertyInfo p = t.GetProperty(name, cAll);
			if( p != null ) return p.GetValue(target);
		}
		throw new MissingMemberException(o.GetType().Name, name);
	}

	static void Set(object o, string name, object v)
	{
		for( Type t = o.GetType(); t != null; t = t.BaseType ) {
			FieldInfo f = t.GetField(name, cAll);
			if( f != null ) { f.SetValue(o, Convert(v, f.FieldType)); return; }
			PropertyInfo p = t.GetProperty(name, cAll);
			if( p != null ) { p.SetValue(o, Convert(v, p.PropertyType)); return; }
		}
		throw new MissingMemberException(o.GetType().Name, name);
	}

	static object Convert(object v, Type to)
	{
		if( v == null || to.IsInstanceOfType(v) ) return v;
		if( to.IsEnum ) return Enum.ToObject(to, v);
		return System.Convert.ChangeType(v, to);
	}

	static object Call(object o, string name, params object[] args)
	{
		foreach( MethodInfo m in o.GetType().GetMethods(cAll) ) {
			if( m.Name == name && m.GetParameters().Length == args.Length ) return m.Invoke(o, args);
		}
		throw new MissingMethodException(o.GetType().Name, name);
	}

	// A released touch at a point of the screen's 960x640 layout.
	static void Release(object screen, float x, float y, bool layoutToTouch)
	{
		Vector2 p = new Vector2(x, y);
		if( layoutToTouch ) {
			Rect r = (Rect)Call(screen, "calctouchoffset", new Rect(x, y, 1f, 1f));
			p = new Vector2(r.x, r.y);
		}
		object touch = Get(screen, "mUITouch");
		Set(touch, "inputenable", true);
		Set(touch, "State", UITouchControl.eTouchState.NONE);
		Set(touch, "Position", p);
		Set(touch, "StartPosition", p);
		Set(touch, "mTouchPosition", p);
	}

	// The shop's drop on the cart with the first list slot holding a food at 500.
	(UIShopLayout shop, object work, int foodID) ShopWithFoodInHand(uint yen)
	{
		UIShopLayout shop = Open<UIShopLayout>("UI_Shop", p => { p.Neku.Yen = yen; p.ShopID = (PlayerParam.eShopType)2; });
		object work = Get(shop, "Sh_Work");
		int foodID = Item.ItemParam.sFoodIDStart;
		object slot = ((Array)Get(work, "pst")).GetValue(0);
		Set(slot, "id", foodID);
		Set(slot, "type", (int)Item.ItemParam.GetItemType(foodID));
		Set(slot, "price", 500u);
		Set(slot, "quest", false);
		Set(work, "lastPosID", 0);
		Set(work, "money", yen);
		Set(work, "flg", (ushort)((ushort)Get(work, "flg") | UIShopLayout.FLG_DRAG_START));
		Set(shop, "SubSeq", 1);
		Release(shop, 880f, 300f, false);
		Call(shop, "S_SeqMain_00");
		return (shop, work, foodID);
	}

	[Fact]
	public void ShopBuyTakesThePriceAndAddsTheItem()
	{
		var (shop, work, foodID) = ShopWithFoodInHand(10000);
		Assert.Equal("Main_50", Get(shop, "SubSeq").ToString());

		// Bought straight away (the cart's buy-now bit), as the buy step does.
		Set(work, "flg", (ushort)((ushort)Get(work, "flg") | 4));
		Call(shop, "S_SeqMain_50");

		Assert.Equal(9500u, (uint)Get(work, "money"));
		Assert.Equal(1, ParameterUtility.GetItemNum(foodID));
	}

	[Fact]
	public void ShopBuyWithoutEnoughMoneyIsRefused()
	{
		var (shop, work, foodID) = ShopWithFoodInHand(100);

		Assert.Equal("Main_00", Get(shop, "SubSeq").ToString());
		Assert.Equal(100u, (uint)Get(work, "money"));
		Assert.Equal(0, ParameterUtility.GetItemNum(foodID));
	}

	// Badge 5 at level 1 as the only stock badge, of the first class, worth 300.
	(UIBadgeLayout screen, object work) BadgeScreenWithStockBadge(uint yen)
	{
		BadgeParam.GetBadgeData(5).Class = 1;
		BadgeParam.GetBadgeData(5).YenBase = 300;
		UIBadgeLayout screen = Open<UIBadgeLayout>("UI_Badge", p => {
			p.Neku.Yen = yen;
			p.StockBadge.StockBadgeArray[0].ID = 5;
			p.StockBadge.StockBadgeArray[0].Level = 1;
		});
		object work = Get(screen, "Mb_Work");
		Assert.Equal((ushort)5, (ushort)Get(((Array)Get(work, "stkLst")).GetValue(0), "id"));
		Call(Get(work, "selBdg"), "Copy", ((Array)Get(work, "stkLst")).GetValue(0));
		Set(screen, "mItemOnDrugging", true);
		return (screen, work);
	}

	[Fact]
	public void BadgeDroppedInTheDeckChangesTheSavedDeck()
	{
		var (screen, work) = BadgeScreenWithStockBadge(0);
		int deck = (ushort)Get(work, "deck");

		// Released over the first set slot.
		Set(screen, "mItemMovingPosition", new Rect(130f, 100f, 96f, 96f));
		Release(screen, 130f, 100f, false);
		Call(screen, "itemlistfunc");
		Call(work, "MB_SaveGlobalBadgeData");

		PlayerParam param = PlayerParam.GetPlayerParam;
		Assert.Equal((ushort)5, param.DeckBadge.DeckBadgeArray[deck, 0].ID);
		Assert.Equal((ushort)5, param.SetBadge.SetBadgeArray[0].ID);
		Assert.Equal((ushort)65535, param.StockBadge.StockBadgeArray[0].ID);
	}

	[Fact]
	public void BadgeSoldGivesTheMoneyBack()
	{
		var (screen, work) = BadgeScreenWithStockBadge(1000);
		// The sell box's sell-on-drop setting.
		Set(work, "flg", (ushort)((ushort)Get(work, "flg") | 0x0020));

		Set(screen, "mItemMovingPosition", new Rect(880f, 120f, 96f, 96f));
		Release(screen, 880f, 120f, false);
		Call(screen, "itemlistfunc");
		Call(work, "MB_SaveGlobalBadgeData");

		PlayerParam param = PlayerParam.GetPlayerParam;
		Assert.Equal(1300u, param.Neku.Yen);
		Assert.Equal((ushort)65535, param.StockBadge.StockBadgeArray[0].ID);
	}

	[Fact]
	public void ChapterTapOnTheSelectedChapterMovesToIt()
	{
		UIChapterLayout screen = Open<UIChapterLayout>("UI_Chapter", p => { p.ChapterID = (PlayerParam.eChapterType)0; });
		object work = Get(screen, "Ms_Work");
		Set(work, "curPos", 2);
		Set(screen, "mItemListTop", 0f);

		// The third row of the list: 98 + 2 * 104 from the top.
		Release(screen, 634f + 150f, 98f + 2 * 104f + 50f, true);
		Call(screen, "platefunc");

		Assert.Equal((PlayerParam.eChapterType)2, PlayerParam.GetPlayerParam.ChapterID);
		Assert.True((bool)Get(screen, "mExitFlg"));
	}

	// The equipment screen with a cap (item 304, brave 5) twice in stock, picked up from the list.
	(UIButtonLayout screen, object work) EquipScreenWithCapInHand(ushort brave)
	{
		UIButtonLayout screen = Open<UIButtonLayout>("UI", p => {
			p.Neku.Brave = brave;
			p.Neku.LevelMax = 1;
			p.StockItem.StockItemArray[0].ID = 0;
			p.StockItem.StockItemArray[0].Num = 2;
		});
		object work = Get(screen, "Me_Work");
		Array ctgr = (Array)Get(work, "itmLstCtgr");
		int sort = (int)Get(screen, "mSortKind");
		int no = 0;
		while( (ushort)Get(((Array)Get(work, "itmLst")).GetValue(System.Convert.ToInt32(ctgr.GetValue(sort, no))), "id") != 304 ) no++;
		Call(Get(work, "selItem"), "Copy", ((Array)Get(work, "itmLst")).GetValue(System.Convert.ToInt32(ctgr.GetValue(sort, no))));
		Set(screen, "mItemDrugNo", no);
		Set(screen, "mItemOnDrugging", true);
		// Released over the first equipment slot.
		Set(screen, "mItemMovingPosition", new Rect(528f, 88f, 98f, 98f));
		Release(screen, 577f, 137f, false);
		Call(screen, "itemlistfunc");
		Call(work, "ME_SaveGlobalItemData");
		return (screen, work);
	}

	[Fact]
	public void EquipDroppedInASlotChangesTheSavedEquipment()
	{
		var (screen, work) = EquipScreenWithCapInHand(10);

		PlayerParam param = PlayerParam.GetPlayerParam;
		Assert.Equal((ushort)304, param.Neku.Equip.Item[0]);
		Assert.Equal(1, (int)param.StockItem.StockItemArray[0].Num);
		Assert.Equal(2, ParameterUtility.GetItemNum(304));
	}

	[Fact]
	public void EquipAboveTheBraveLimitIsRefused()
	{
		var (screen, work) = EquipScreenWithCapInHand(0);

		PlayerParam param = PlayerParam.GetPlayerParam;
		Assert.Equal(4, (int)(ushort)Get(work, "errText"));
		Assert.Equal((ushort)9999, param.Neku.Equip.Item[0]);
		Assert.Equal(2, (int)param.StockItem.StockItemArray[0].Num);
	}

	// The field's phone button, as the field's main state reads it, fades to the top menu.
	[Fact]
	public void FieldPhoneTapOpensTheTopMenu()
	{
		Engine.Reset();
		Engine.DataFolder = mDataFolder;
		Engine.Scenes = Host.ReadScenes(Path.Combine(AppContext.BaseDirectory, "scenes.txt"));
		Engine.ResolveType = name => typeof(Boot).Assembly.GetType(name);
		Global.mGlobal = null;
		Utility.ChangeLoadLevel("Global");
		Engine.Frame();
		// The phone (item 705) in stock; the first chapter's scan lesson already seen, so the field stays.
		PlayerParam.GetPlayerParam.StockItem.StockItemArray[705 - 304].ID = 705 - 304;
		PlayerParam.GetPlayerParam.StockItem.StockItemArray[705 - 304].Num = 1;
		ChapterStub.SetFlag((int)ChapterE1.FLG.tutrial_scan);
		Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;
		FieldManager.Enter();
		for( int i = 0; i < 300; i++ ) Engine.Frame();
		Assert.Equal("Field", Application.loadedLevelName);
		FieldPhone phone = GameObject.Find("FieldPhone").GetComponent(typeof(FieldPhone)) as FieldPhone;
		Vector2 mpos = (Vector2)Get(phone, "mPos");
		// Inside the button's box around its place on the field.
		Vector3 screen = Camera.main.WorldToScreenPoint(FieldManager.FieldToWorldPos(mpos + new Vector2(14f, 28f)));
		Engine.Touch(screen.x, screen.y, TouchPhase.Began);
		Engine.Frame();
		Engine.Touch(screen.x, screen.y, TouchPhase.Ended);
		for( int i = 0; i < 120; i++ ) Engine.Frame();
		Assert.Equal("UI_Top", Application.loadedLevelName);
	}
}
