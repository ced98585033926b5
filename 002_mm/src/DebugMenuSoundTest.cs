/*
 * Builds a debug sound-test menu. The constructor assembles a tree of lists, select boxes and
 * buttons for BGM, SE and stream playback. Each button callback later finds its controls again by
 * fixed positions in those lists, casts the selected row index to the matching sound label enum
 * and passes it to SoundManager. UpdateDebugMenu draws the tree, and SetParamMenu applies the mute
 * toggle to the BGM volume. Because every lookup is by index, the order of the Add calls in the
 * constructor is part of the contract.
 */
using UnityEngine;

/// <summary>
/// サウンドテスト
/// </summary>
public class DebugMenuSoundTest : DebugMenuObject
{
	public DebugMenuSoundTest(DebugMenu inParentMenu) : base (inParentMenu)
	{
		SoundTestList = new DebugRootList("サウンドテスト");
		SoundTestList.IsItemName = false;
		
		DebugButtonList BGMList = new DebugButtonList("ＢＧＭ");
		// Entry i holds the name of label i, so a select box's GridIndex casts straight back to
		// the label. The loop count fixes how many labels can be picked.
		string[] RootListItems = new string[70];
		for (int i=0; i<70; ++i)
		{
			SoundParam.SoundInfo Info = SoundAccess.GetBGMInfo((SoundManager.eBGMLabel)i);
			RootListItems[i] = Info.Name;
		}
		DebugSelectBox BGMSelect = new DebugSelectBox("ＢＧＭ選択", new Vector2(256, 200));
		BGMSelect.SetScrollList(RootListItems);
		BGMList.ButtonList.Add(BGMSelect);
		
		DebugButtonList BGMPlayParamList = new DebugButtonList("再生設定");
		BGMPlayParamList.IsItemName = false;
		
		// Volume is edited as a whole number from 0 to 100 shown in three digits. BGMPlayDelegate
		// divides it by 100, so 64 plays at 0.64.
		DebugNumberButton BGMVolume = new DebugNumberButton("ボリューム");
		BGMVolume.MinNumber = 0;
		BGMVolume.MaxNumber = 100;
		BGMVolume.ButtonFigure = 3;
		BGMPlayParamList.ButtonList.Add(BGMVolume);
		
		DebugButtonBase BGMGetVolume = new DebugButtonBase("標準Ｖｏｌ取得");
		BGMGetVolume.ButtonPressFunc = BGMGetVolumeDelegate;
		BGMPlayParamList.ButtonList.Add(BGMGetVolume);
		
		DebugButtonBase BGMPlay = new DebugButtonBase("再生");
		BGMPlay.ButtonPressFunc = BGMPlayDelegate;
		BGMPlayParamList.ButtonList.Add(BGMPlay);
		
		// BGMList holds, in order, the select box, this parameter list and the stop button. The
		// delegates below read positions 0 and 1, and inside this list position 0 is the volume
		// button.
		BGMList.ButtonList.Add(BGMPlayParamList);
		
		DebugButtonBase BGMStop = new DebugButtonBase("停止");
		BGMStop.ButtonPressFunc = BGMStopDelegate;
		BGMList.ButtonList.Add(BGMStop);
		
		BGMList.IsItemName = false;
		SoundTestList.ButtonList.Add(BGMList);
		
		// ---------------------------------------------
		DebugButtonList SEList = new DebugButtonList("SE");
		RootListItems = new string[781];
		for (int i=0; i<781; ++i)
		{
			SoundParam.SoundInfo Info = SoundAccess.GetSEInfo((SoundManager.eSELabel)i);
			RootListItems[i] = Info.Name;
		}
		DebugSelectBox SESelect = new DebugSelectBox("ＳＥ選択", new Vector2(256, 200));
		SESelect.SetScrollList(RootListItems);
		SEList.ButtonList.Add(SESelect);

		DebugButtonBase SEPlay = new DebugButtonBase("再生");
		SEPlay.ButtonPressFunc = SEPlayDelegate;
		SEList.ButtonList.Add(SEPlay);
		
		SEPlay = new DebugButtonBase("停止");
		SEPlay.ButtonPressFunc = SEStopDelegate;
		SEList.ButtonList.Add(SEPlay);
		
		SEList.IsItemName = false;
		SoundTestList.ButtonList.Add(SEList);

		// ---------------------------------------------
		DebugButtonList StreamList = new DebugButtonList("Stream");
		RootListItems = new string[622];
		for (int i=0; i<RootListItems.Length; ++i)
		{
			// Stream names are read for the language current at construction, so a later change of
			// Global.LanguageType is not reflected in this list.
			SoundParam.SoundInfo Info = SoundAccess.GetStreamInfo((SoundManager.eStreamLabel)i, Global.LanguageType);
			RootListItems[i] = Info.Name;
		}
		
		DebugSelectBox StreamSelect = new DebugSelectBox("ストリーム選択", new Vector2(256, 200));
		StreamSelect.SetScrollList(RootListItems);
		StreamList.ButtonList.Add(StreamSelect);
		
		DebugButtonBase StreamPlay = new DebugButtonBase("再生");
		StreamPlay.ButtonPressFunc = StreamPlayDelegate;
		StreamList.ButtonList.Add(StreamPlay);
		
		StreamPlay = new DebugButtonBase("停止");
		StreamPlay.ButtonPressFunc = StreamStopDelegate;
		StreamList.ButtonList.Add(StreamPlay);
		
		StreamList.IsItemName = false;
		SoundTestList.ButtonList.Add(StreamList);
		
		// ---------------------------------------------
		
		DebugButtonBase AllStop = new DebugButtonBase("全停止");
		AllStop.ButtonPressFunc = AllStopDelegate;
		SoundTestList.ButtonList.Add(AllStop);
		
		DebugButtonBase TestSE0Play = new DebugButtonBase("テストSE 0");
		TestSE0Play.ButtonPressFunc = TestSE0Delegate;
		SoundTestList.ButtonList.Add(TestSE0Play);
		
		DebugButtonBase TestSE1Play = new DebugButtonBase("テストSE 1");
		TestSE1Play.ButtonPressFunc = TestSE1Delegate;
		SoundTestList.ButtonList.Add(TestSE1Play);
		
		// Root order is BGM 0, SE 1, Stream 2, all-stop 3, test SEs 4 and 5, and this toggle 6.
		// SetParamMenu reads index 6, so inserting root items earlier shifts it.
		DebugButtonToggle BGMMuteMode = new DebugButtonToggle("ＢＧＭミュートモード");
		SoundTestList.ButtonList.Add(BGMMuteMode);
	}
	
	private DebugRootList SoundTestList {get;set;}

	public override void InitDebugMenu()
	{
	}
	
	public override void SetParamMenu ()
	{
		DebugButtonToggle UIConnect = SoundTestList.ButtonList[6] as DebugButtonToggle;
		// Toggle on sets BGM volume to 0 and off sets it to 0.64.
		if (UIConnect.IsToggle == true)
		{
			SoundManager.SetBGMVolume(0.0f);
		}
		else
		{
			SoundManager.SetBGMVolume(0.64f);
		}
	}

	public override void UpdateDebugMenu ()
	{
		// 左上の原点に合わせ下部にはみ出す
		Rect RootListMaxArea = new Rect(0.0f, 30, 960, 1080);
		SoundTestList.OnGUIDraw(RootListMaxArea);
	}

	bool BGMPlayDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		DebugButtonList BGMList = SoundTestList.ButtonList[0] as DebugButtonList;
		DebugSelectBox BGMSelect = BGMList.ButtonList[0] as DebugSelectBox;
		DebugButtonList BGMPlayParamList = BGMList.ButtonList[1] as DebugButtonList;
		DebugNumberButton BGMVolume = BGMPlayParamList.ButtonList[0] as DebugNumberButton;
		// Row 5 plays BGM label 5, and a number of 50 becomes a volume of 0.5f.
		SoundManager.PlayBGM((SoundManager.eBGMLabel)BGMSelect.GridIndex, (float)BGMVolume.ButtonNumber / 100.0f);
		return false;
	}

	bool BGMGetVolumeDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		
		DebugButtonList BGMList = SoundTestList.ButtonList[0] as DebugButtonList;
		DebugSelectBox BGMSelect = BGMList.ButtonList[0] as DebugSelectBox;
		SoundParam.SoundInfo TempInfo = SoundAccess.GetBGMInfo((SoundManager.eBGMLabel)BGMSelect.GridIndex);
		
		DebugButtonList BGMPlayParamList = BGMList.ButtonList[1] as DebugButtonList;
		DebugNumberButton BGMVolume = BGMPlayParamList.ButtonList[0] as DebugNumberButton;
		// Copies the label's stored volume into the number button as a truncated percentage, so
		// 0.645 becomes 64 and the next play uses the label's own level.
		BGMVolume.ButtonNumber = (int)(TempInfo.Volume * 100.0f);
		
		return false;
	}
	
	bool BGMStopDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		SoundManager.StopBGM(2.0f);
		return false;
	}

	bool SEPlayDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		// SE controls sit at root index 1, with the select box as their first child.
		DebugButtonList SEList = SoundTestList.ButtonList[1] as DebugButtonList;
		DebugSelectBox SESelect = SEList.ButtonList[0] as DebugSelectBox;
		SoundManager.PlaySE((SoundManager.eSELabel)SESelect.GridIndex);
		return false;
	}
	
	bool SEStopDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		// Stops every SE, not only the one selected in the list.
		SoundManager.StopAllSE();
		return false;
	}

	
	bool StreamPlayDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		// Stream controls sit at root index 2.
		DebugButtonList StreamList = SoundTestList.ButtonList[2] as DebugButtonList;
		DebugSelectBox StreamSelect = StreamList.ButtonList[0] as DebugSelectBox;
		SoundManager.PlayStream((SoundManager.eStreamLabel)StreamSelect.GridIndex);
		return false;
	}
	
	bool StreamStopDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		SoundManager.StopAllStream();
		return false;
	}

	bool AllStopDelegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		// The all-stop button goes through MuteAllSound rather than the per-type stop calls.
		SoundManager.MuteAllSound();
		return false;
	}

	bool TestSE0Delegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		// Both test buttons play fixed labels regardless of any select box.
		SoundManager.PlaySE(SoundManager.eSELabel.Btl_system_execute_0);
		return false;
	}

	bool TestSE1Delegate(DebugButtonBase inButton, bool inIsOpenButton)
	{
		SoundManager.PlaySE(SoundManager.eSELabel.Btl_system_execute_1);
		return false;
	}
}
