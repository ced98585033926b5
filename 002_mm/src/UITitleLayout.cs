/*
 * Runs the title scene as one MonoBehaviour. Start sets up screen scaling, picks a link list by
 * language and layout, checks backup and extracted-asset state, builds the title sprites, and can
 * leave the scene early for a save menu. Each Update first polls the touch controller. It then
 * steps the opening sequence through the nested logo and fade helpers, and after that handles
 * either title-button taps or the paged link screen. The title and link screens reuse the
 * button_spr and img_spr arrays: TitleSprSet and LinkSprSet release and rebuild them, and
 * ScFadeOutDelegate swaps between the two after a camera fade. Scene changes run inside fade-end
 * delegates, and each delegate removes itself from CameraFade. Layout positions are written on a
 * 960x640 grid with y pointing down, then mapped through calcoffset for sprites and
 * calctouchoffset for touch rects.
 */
using UnityEngine;
using SaveLoad;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Update does nothing but poll touch until a fade-in delegate sets mMainFlg. The end of the
/// opening sequence then decides whether title input or link-page input is processed each frame.
/// </summary>
public class UITitleLayout : MonoBehaviour {

	/// <summary>
	/// Set true by the fade-in delegates. Until then Update only polls touch, so no button or
	/// opening logic runs during the first fade.
	/// </summary>
	private bool mMainFlg;        //フラグ
	/// <summary>
	/// While true, titlebtnfunc and linkbtnfunc are not called, so taps are ignored. It is set when
	/// a scene fade or page scroll starts, and cleared by ScFadeInDelegate or when pagedraw settles
	/// the scroll.
	/// </summary>
	private bool mOnAnimation;    // on WinAnimation, scrolling board
	/// <summary>
	/// Picks which screen Update drives. ScFadeOutDelegate reads it to build the other screen, and
	/// the Set methods then assign it.
	/// </summary>
	private bool mIsLinkScreen;   // toggle Link Page

	/// <summary>
	/// Z depths for layering sprites. base_distance is also the step rate of the drag-arrow bob in
	/// touchiconanim. mainframe_distance is also the horizontal movement that turns a touch into a
	/// drag in linkbtnfunc.
	/// </summary>
	private const float base_distance = 20.0f;
	private const float maskeditem_distance = 19.0f;
	private const float frame_distance = 18.0f;
	private const float item_distance = 17.0f;
	private const float mainframe_distance = 16.0f;
	private const float onframe_distance = 15.0f;
	private const float floating_distance = 14.0f;

	/// <summary>
	/// Resource paths loaded by PackedSprite.LoadFromResource. Wherever code chooses between a
	/// plain path and an E path, the E path is used when isJP is false.
	/// </summary>
	private const string resstr =        "prefabs/UI/UI_Title/UITitle";                      // spritemanager name std sprite
	private const string resstr2 =       "prefabs/UI/UI_Title/UITitleBase";                  // spritemanager name llking while sprite
	private const string resstr2E =      "prefabs/UI/UI_Title/UITitleBaseE";				 // spritemanager name llking while sprite
	private const string reslinkstr =    "Prefabs/UI/UI_Title/UILink";                       // spritemanager name other title mode sprite
	private const string reslinkbstr =   "Prefabs/UI/UI_Title/TitleLinkBase";                // spritemanager name link base sprite
	private const string reslinkbstrE =  "Prefabs/UI/UI_Title/TitleLinkBaseE";               // spritemanager name link base sprite
	
	
	/// <summary>
	/// Countdown in 60-per-second frame units until the next row of BtnNewAnim. TitleSprSet resets
	/// it from BtnNewAnim[0,0], which is 120, or two seconds at 60 fps.
	/// </summary>
	private float animcount = 120.0f;			// wait for flashing


// ===== INSTANCE FOR OTHER GAME LINK =====

	public class LinkList
	{
		/// <summary>
		/// Holds the icon animation number played on the item button, the message number looked up
		/// through LINK_MSG_ID, and one store URL per language.
		/// </summary>
		public LinkList(int iAnim,int iMes,string iLinkJ,string iLinkE)
		{
			iconAnimID = iAnim;
			messageID = iMes;
			linkJP = iLinkJ;
			linkEN = iLinkE;
		}

		// アイコンのアニメ番号
		public int iconAnimID { get; set;}
		// メッセージ番号
		public int messageID { get; set;}
		// app store website URL
		public string linkJP { get; set;}
		public string linkEN { get; set;}
	}
	
	/// <summary>
	/// Holds one entry per MORE_APP_ value, 48 in all. linkbtnfunc and updatepageitems index it by
	/// casting a MORE_APP_ value to int, so inserting or reordering entries shifts every mapping.
	/// iconAnimID values from 12 upward line up with the LinkDaltalor animations in ANILK_.
	/// </summary>
	public static readonly LinkList[] DaltalorLink = 
	{
		new LinkList(12,1,"http://itunes.apple.com/jp/app/sliding-heroes/id329996579?mt=8&ign-mpt=uo%3D4"						,"http://itunes.apple.com/us/app/sliding-heroes/id329996579?mt=8&ign-mpt=uo%3D4"),
		new LinkList(13,2,"http://itunes.apple.com/jp/app/final-fantasy/id354972939?mt=8&ign-mpt=uo%3D4"						,"http://itunes.apple.com/us/app/final-fantasy/id354972939?mt=8&ign-mpt=uo%3D4"),
		new LinkList(14,3,"http://itunes.apple.com/jp/app/chaos-rings/id365678365?mt=8&ign-mpt=uo%3D4"							,"http://itunes.apple.com/us/app/chaos-rings/id365678365?mt=8&ign-mpt=uo%3D4"),
		new LinkList(15,4,"http://itunes.apple.com/jp/app/final-fantasy-ii/id354974729?mt=8&ign-mpt=uo%3D4"					,"http://itunes.apple.com/us/app/final-fantasy-ii/id354974729?mt=8&ign-mpt=uo%3D4"),
		new LinkList(16,5,"http://itunes.apple.com/jp/app/song-summoner-the-unsung-heroes/id340350697?mt=8&ign-mpt=uo%3D4"	,"http://itunes.apple.com/us/app/song-summoner-the-unsung-heroes/id340350697?mt=8&ign-mpt=uo%3D4"),
		new LinkList(17,6,"http://itunes.apple.com/jp/app/hills-and-rivers-remain/id334825813?mt=8&ign-mpt=uo%3D4"			,"http://itunes.apple.com/us/app/hills-and-rivers-remain/id334825813?mt=8&ign-mpt=uo%3D4"),
		new LinkList(18,7,"http://itunes.apple.com/jp/app/crystal-defenders/id300186798?mt=8&ign-mpt=uo%3D4"					,"http://itunes.apple.com/us/app/crystal-defenders/id300186798?mt=8&ign-mpt=uo%3D4"),
		new LinkList(19,8,"http://itunes.apple.com/jp/app/vanguard-storm/id313457759?mt=8&ign-mpt=uo%3D4"						,"http://itunes.apple.com/us/app/vanguard-storm/id313457759?mt=8&ign-mpt=uo%3D4"),
		new LinkList(20,9,""																								,""),
		new LinkList(21,10,""																								,""),
		new LinkList(22,11,""																								,""),
		new LinkList(23,12,"http://itunes.apple.com/jp/app/chocobo-panic/id373052434?mt=8","http://itunes.apple.com/us/app/chocobo-panic/id373052434?mt=8"),
		new LinkList(24,13,""																								,""),

		new LinkList(25,14,"http://itunes.apple.com/jp/app/crystal-defenders-for-ipad/id379052382?mt=8"	,"http://itunes.apple.com/us/app/crystal-defenders-for-ipad/id379052382?mt=8"),
		new LinkList(26,15,""																			,""),
		new LinkList(27,16,"http://itunes.apple.com/jp/app/id399746315?mt=8"								,"http://itunes.apple.com/us/app/id399746315?mt=8"),
		new LinkList(28,17,"http://itunes.apple.com/jp/app/voice-fantasy/id398443202?mt=8"				,"http://itunes.apple.com/us/app/voice-fantasy/id398443202?mt=8"),
		new LinkList(29,18,"http://itunes.apple.com/jp/app/id407949800?mt=8"								,"http://itunes.apple.com/us/app/id407949800?mt=8"),
		new LinkList(30,19,"http://itunes.apple.com/jp/app/id414617249?mt=8"								,""),
		new LinkList(31,20,"http://itunes.apple.com/jp/app/final-fantasy-vii-compilation/id414143656?mt=8"	,"http://itunes.apple.com/us/app/final-fantasy-vii-compilation/id414143656?mt=8"),

		new LinkList(32,21,"http://itunes.apple.com/jp/app/id420364688?mt=8"								,"http://itunes.apple.com/us/app/soul-eater-gallery/id420364688?mt=8"),
		new LinkList(33,22,""																				,""),
		new LinkList(34,23,"http://itunes.apple.com/jp/app/dissidia-012-final-fantasy-ar/id427120410?mt=8"	,"http://itunes.apple.com/us/app/dissidia-012-final-fantasy-ar/id427120410?mt=8"),
		new LinkList(35,24,"http://itunes.apple.com/jp/app/final-fantasy-iii/id424591347?mt=8"				,"http://itunes.apple.com/us/app/final-fantasy-iii/id424591347?mt=8"),
		new LinkList(36,25,"http://itunes.apple.com/jp/app/summer-story/id432292560?mt=8"					,"http://itunes.apple.com/us/app/summer-story/id432292560?mt=8"),
		new LinkList(37,26,"http://itunes.apple.com/jp/app/id427167908?mt=8"		,"http://itunes.apple.com/app/id424794827?mt=8"),
		new LinkList(38,27,"http://itunes.apple.com/jp/app/id446761242?mt=8"		,"http://itunes.apple.com/app/id446760220?mt=8"),
		new LinkList(39,30,"http://itunes.apple.com/jp/app/chaos-rings-ii/id495157460?mt=8"  ,"http://itunes.apple.com/us/app/chaos-rings-ii/id495153860?mt=8"),
		new LinkList(40,31,"http://itunes.apple.com/jp/app/id429362380?mt=8" ,"http://itunes.apple.com/app/id429362380?mt=8"),

		new LinkList(41,32,"http://itunes.apple.com/jp/app/id401803574?mt=8" ,"http://itunes.apple.com/us/app/id401803574?mt=8"),
		new LinkList(42,33,"http://itunes.apple.com/jp/app/id444910822?mt=8" ,"http://itunes.apple.com/app/id444910822?mt=8"),
		new LinkList(43,34,"http://itunes.apple.com/jp/app/id479428095?mt=8" ,"http://itunes.apple.com/us/app/chrono-trigger/id479431697?mt=8"),
		
		new LinkList(44,35,"http://itunes.apple.com/jp/app/id485556757?mt=8" ,""),
		new LinkList(45,36,"http://itunes.apple.com/jp/app/774-deaths/id501273179?mt=8"  ,"http://itunes.apple.com/us/app/774-deaths/id501247581?mt=8"),
		new LinkList(46,37,"http://itunes.apple.com/jp/app/itadakisutorito-for-smartphone/id485548636?mt=8" ,""),
		
		new LinkList(47,38,"" ,""),
		new LinkList(48,39,"" ,""),
		new LinkList(49,40,"" ,""),
		new LinkList(50,41,"" ,""),
		
		new LinkList(51,42,"http://itunes.apple.com/jp/app/chaos-rings-ii-for-ipad/id495158907?mt=8" ,"http://itunes.apple.com/us/app/chaos-rings-ii-for-ipad/id495155111?mt=8"),
		new LinkList(52,29,"http://itunes.apple.com/jp/app/chaos-rings-o-for-ipad/id427445651?mt=8" ,"http://itunes.apple.com/us/app/chaos-rings-o-for-ipad/id427445571?mt=8"),
		new LinkList(53,28,"http://itunes.apple.com/jp/app/final-fantasy-iii-for-ipad/id430823968?mt=8",	"http://itunes.apple.com/us/app/final-fantasy-iii-for-ipad/id430823968?mt=8"),
		new LinkList(54,43,"http://itunes.apple.com/jp/app/imaginary-range-hd/id431226213?mt=8"  ,"http://itunes.apple.com/us/app/imaginary-range-hd/id431226213?mt=8"),
		
		new LinkList(63,44,"http://itunes.apple.com/jp/app/final-fantasy-tactics-shi/id503823298?mt=8"  ,"http://itunes.apple.com/us/app/final-fantasy-tactics-war/id500098096?mt=8"),
		new LinkList(67,45,"http://itunes.apple.com/jp/artist/square-zenvivel/id300186801?mt=8" ,"http://itunes.apple.com/us/artist/square-zenvivel/id300186801?mt=8"),
		new LinkList(55,46,"http://itunes.apple.com/jp/app/gadiankurusu/id502462904?mt=8" ,""),
		new LinkList(56,47,"http://itunes.apple.com/jp/app/anata-tu-shu-guan/id516851212?mt=8" ,""),
		new LinkList(57,48,"http://itunes.apple.com/jp/app/kuo-san-xingmirionasa/id497936185?mt=8" ,""),
	};

	/// <summary>
	/// Current row in BtnNewAnim and BtnContAnim. Both tables share this index, so their rows must
	/// stay aligned.
	/// </summary>
	private int animpos;		// for flashing

	// html for backgroud sign link
	private const string DALTALOR_SOUND_URL_JP = "http://soundtrack.example/";

	// html for backgroud copy
	private const string DALTALOR_ANDMORE_URL_JP = "http://itunes.apple.com/jp/artist/square-zenvivel/id300186801?mt=8";
	private const string DALTALOR_ANDMORE_URL_EN = "http://itunes.apple.com/us/artist/square-zenvivel/id300186801?mt=8";
	
	// html for Logo tap
	private const string DALTALOR_E_MARK_URL_JP = "http://bridge.example/?utm_source=subarashiki-solo-remix-J&utm_medium=app";
	private const string DALTALOR_E_MARK_URL_EN = "http://bridge.example/?utm_source=subarashiki-solo-remix-E&utm_medium=app";

	private const string GREE_URL_JP = "https://itunes.apple.com/jp/app/subarashikikonosekai-live/id646308186?mt=8";
	private const string GREE_URL_EN = "https://itunes.apple.com/jp/app/subarashikikonosekai-live/id646308186?mt=8";

	/// <summary>
	/// Inspector-set templates that getInstantiate clones. textbase is used when isJP is true,
	/// otherwise textbaseE.
	/// </summary>
	public SpriteText textbase;
	public SpriteText textbaseE;
	/// <summary>
	/// 18 texts in three groups of six: 0-5 current page, 6-11 previous page, 12-17 next page,
	/// matching the groups in DaltalorTextPosX/Y.
	/// </summary>
	private SpriteText[] link_text = new SpriteText[18];
	/// <summary>
	/// Static so that the static calcoffset and the nested animation classes, which have no
	/// reference to this instance, can read the layout scale. Start sets them before any sprite is
	/// positioned.
	/// </summary>
	private static float mBasewidth = 0.0f;
	private static float mBaseheight = 0.0f;
	private static float mBaseScaleW = 0.0f;
	private static float mBaseScaleH = 0.0f;
	private static float mBaseOffsetY = 0.0f;

	/// <summary>
	/// 1.0 for the phone layout, or 1.125 when CalcCamera asks for iPad processing. It also picks
	/// the MORE_LIST variant and whether calctouchoffset rescales rects.
	/// </summary>
	private static float mYtouchscale = 0.0f;
	/// <summary>
	/// Character size given to every link text. Start lowers it for iPad, and further for the E
	/// template: 42.5 for iPad Japanese, 33.75 for iPad English, 38 for phone English.
	/// </summary>
	private float textsize = 48.0f;
	/// <summary>
	/// Static so that the nested class constructors can choose language-specific animations and
	/// resources.
	/// </summary>
	private static bool isJP;

	private PackedSprite bg_spr;
	/// <summary>
	/// Sized BtnID.MAX on the title screen and DaltalorBtnID.MAX on the link screen. What an index
	/// means depends on mIsLinkScreen.
	/// </summary>
	private PackedSprite[] button_spr;
	/// <summary>
	/// Indexed by SprID on the title screen and by DaltalorSprID on the link screen, with the same
	/// screen-dependent meaning as button_spr.
	/// </summary>
	private PackedSprite[] img_spr;
	/// <summary>
	/// Page indicator dots, which exist only on the link screen. Animation 2 marks a highlighted
	/// page and 1 marks any other page.
	/// </summary>
	private PackedSprite[] ind_spr;
	/// <summary>
	/// Left and right drag arrows created once in Start. touchiconanim shows them only while a drag
	/// is in progress.
	/// </summary>
	private PackedSprite lefttouch_spr;
	private PackedSprite righttouch_spr;

	
	// for screen flick
	private UITouchControl mUITouch  = new UITouchControl();
	/// <summary>
	/// Opening delay counter. DELAY0 counts it down in seconds (starting at 1.0). DELAY1 to DELAY3
	/// count it down by one per frame, so 62 frames is about one second at 60 fps.
	/// </summary>
	private float framecount;					// for next animation
	
	/// <summary>
	/// Set in Start from Global.LanguageType. It gates the sound-link button and picks the URL of
	/// the logo link.
	/// </summary>
	private bool IsRegionJapanese = false;

	/// <summary>
	/// Fade-end callback that enables the main loop and clears touch state, so a touch made during
	/// the fade is not read as a tap.
	/// </summary>
	private void FadeinDelegate()
	{
		mMainFlg = true;
		mUITouch.ResetState(); //スクリーンファイルのタッチ情報を初期化
		Global.CameraFade.RemoveFadeEndFunction( FadeinDelegate );
	}
	
	/// <summary>
	/// End of the white fade after Continue when the player holds item 709. Sets the result type to
	/// Sleep and loads the BattleResult scene instead of the field.
	/// </summary>
	private void FadeOutDelegateSres()
	{
		TextTerminate();
		MiscParam.GetMiscParam.ResultType = ResultShare.eResultType.Sleep;
		Utility.ChangeLoadLevel( "BattleResult" );
		Global.CameraFade.RemoveFadeEndFunction( FadeOutDelegateSres );
	}

	/// <summary>
	/// End of the white fade after New while a backup save exists. Opens the UI_MbsRank scene in
	/// its delete menu rather than starting over directly.
	/// </summary>
	private void FadeOutDelegateDelsave()
	{
		TextTerminate();
		MiscParam.GetMiscParam.mbsMenuKind = MiscParam.MBSMENU_.DELMENU;
		Utility.ChangeLoadLevel( "UI_MbsRank" );
		Global.CameraFade.RemoveFadeEndFunction( FadeOutDelegateDelsave );
	}
	
	/// <summary>
	/// End of the white fade after New without a backup, or Continue without item 709. Marks the
	/// field entry as coming from the field rather than debug, disables map change, and enters
	/// FieldManager.
	/// </summary>
	private void FadeOutDelegateField()
	{
		TextTerminate();
		Global.GetFieldParam().FromDebug = false;
		Global.GetFieldParam().isFromField = true;
		Global.GetFieldParam().isEnableMapChange = false;
		FieldManager.Enter();
		Global.CameraFade.RemoveFadeEndFunction( FadeOutDelegateField );
	}
	/// <summary>
	/// Fade-in end for both screen builds. Re-enables the loop and clears mOnAnimation, which was
	/// set when the swap began, so input returns only after the new screen is fully visible.
	/// </summary>
	void ScFadeInDelegate()
	{
		mMainFlg = true;
		
		mOnAnimation = false;
		mUITouch.ResetState(); //スクリーンファイルのタッチ情報を初期化
		Global.CameraFade.RemoveFadeEndFunction( ScFadeInDelegate );
	}
	/// <summary>
	/// Runs while the screen is fully faded to white. The other screen is built from the current
	/// value of mIsLinkScreen, and that build starts its own fade-in.
	/// </summary>
	void ScFadeOutDelegate()
	{
		// The helper-class logo sprites are not destroyed by SprRelease. They are only hidden for
		// the link screen and shown again on return.
		if( mIsLinkScreen )
		{
			TitleSprSet();
			logoanim.Hide(false);
			baseanim.Hide(false);
			boxanim.Hide(false);
		}
		else
		{
			LinkSprSet();
			logoanim.Hide(true);
			baseanim.Hide(true);
			boxanim.Hide(true);
		}
		Global.CameraFade.RemoveFadeEndFunction( ScFadeOutDelegate );
	}

	/// <summary>
	/// Sets the static isPLDC before loading UI_PDLC, so that when the title scene loads again,
	/// Start skips the opening and jumps to the finished title state.
	/// </summary>
	private void PdlcFadeOutDelegate()
	{
		TextTerminate();
		isPLDC = true;
		UIPDLCLayout.UI_PDLC_SetBootMode( UIPDLCLayout.ePDLCBootMode.Title );
		Utility.ChangeLoadLevel( "UI_PDLC" );
		Global.CameraFade.RemoveFadeEndFunction( PdlcFadeOutDelegate );
	}

#region Process

	/// <summary>
	/// Result of the one backup load done in S_BackUp_AccessCheck. The switch at the end of that
	/// method maps it to the flags below.
	/// </summary>
	private SaveLoad.eLoadResult BackUp_AccessCheck;

	/// <summary>
	/// IsBackUp_AccessCheck makes the check run once. IsBackUpInit and IsBackUpError make Start
	/// leave for UI_MbsRank. IsBackUpSave enables Continue and allows the opening to be skipped by
	/// touch.
	/// </summary>
	private bool IsBackUp_AccessCheck = false;
	private bool IsBackUpInit = false;
	private bool IsBackUpSave = false;
	private bool IsBackUpError = false;

 	/// <summary>
 	/// Loads the backup. When a backup file exists, it checks that the extracted BGM and Movie
 	/// folders under the app files directory match the .bytes and .mp4 entries in the expansion
 	/// archive by total size. A mismatch, or a leftover OBBSceneCheckObject, deletes both folders
 	/// and sets IsBackUpInit so that Start routes to the first-init menu.
 	/// </summary>
 	private void S_BackUp_AccessCheck()
	{
		if( IsBackUp_AccessCheck )
		{
			return;
		}

		BackUp_AccessCheck = SaveLoad.BackUpProcess.LoadProcess();
		IsBackUp_AccessCheck = true;
		// Cleared before the checks so that only a failed asset check or a missing backup sets it.
		IsBackUpInit = false;

		bool bCheckOK    = true;			// ファイルのCheck結果OKか
		string przFile   = GooglePlayDownloader.GetExpansionFilePath();
        string mainOBB   = GooglePlayDownloader.GetMainOBBPath(przFile);
		string ANDview = string.Empty;

		// Treated as a forced mismatch when present, and destroyed after the check either way, so
		// it only affects one run.
		GameObject objOBB = GameObject.Find("OBBSceneCheckObject");

		// With no backup file, the size check is skipped entirely and the NotFileExists branch
		// below sets IsBackUpInit anyway.
		if( BackUp_AccessCheck != SaveLoad.eLoadResult.NotFileExists ){

			// Asks the current Android activity for getFilesDir through JNI. The folders compared
			// below sit under that path.
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject directory = activity.Call<AndroidJavaObject>("getFilesDir", new object[0]);
				ANDview = directory.Call<string>("getPath", new object[0]);
			}

			// .mp4ファイル（mpとbytesはaddasync処理で暗号化済み）
			try{
				// Converts any .mp4 still under Movie before sizes are measured. The conversion
				// rewrites bytes in place and only renames the file, so folder totals are
				// unchanged. A missing directory throws here and is ignored.
				string[] directorys = Directory.GetFiles( ANDview + "/assets/Movie", "*", SearchOption.AllDirectories );
				Array.ForEach( directorys, (filePath) => { if(Path.GetExtension(filePath) == ".mp4"){ EncryptMovieFile(filePath);} } );
			}catch (System.Exception){}

			// パスの更新（再度拡張子で検索したいのでパスを再チェック）
			if(mainOBB == null)
			{
				// When no expansion file path is found, the application data path is opened as the
				// archive instead.
				mainOBB = Application.dataPath;
			}

			ZipFile zip = new ZipFile(mainOBB);
			List<ZipEntry> zipList = new List<ZipEntry>();
			
			long orgdatasize = 0;
			long curdatasize = 0;
			
			// ZIPファイル内のサイズ合計チェック
			zip.BeginUpdate();
			// Sums the uncompressed Size of entries ending in .bytes or .mp4. Other entries in the
			// archive do not count.
			foreach (ZipEntry info in zip) {

				if ( Path.GetExtension(info.Name) == ".bytes" || Path.GetExtension(info.Name) == ".mp4" ) {
					orgdatasize += info.Size;
				}
			}
			zip.Close();

			// 展開済みファイルのサイズ合計チェック
			try{
				DirectoryInfo dir_OB = new DirectoryInfo ( ANDview + "/assets/BGM"  );
				DirectoryInfo dir_MV = new DirectoryInfo ( ANDview + "/assets/Movie");

				// If either folder is missing, GetDirectorySize throws, curdatasize stays 0, and
				// the comparison below fails whenever the archive total is non-zero.
				curdatasize = GetDirectorySize(dir_OB) + GetDirectorySize(dir_MV);
			}catch (System.Exception)
			{}
			
			// Any size difference deletes both folders recursively. Each delete has its own try so
			// a missing BGM folder does not stop Movie from being removed.
			if(orgdatasize != curdatasize || objOBB != null){

				bCheckOK = false;

				try{
					DirectoryInfo dir_OB = new DirectoryInfo ( ANDview + "/assets/BGM");
					dir_OB.Delete (true);
				}catch (System.Exception)
				{}

				try{
					DirectoryInfo dir_MV = new DirectoryInfo ( ANDview + "/assets/Movie");
					dir_MV.Delete (true);
				}catch (System.Exception)
				{}
			}
		}

		if(objOBB != null){

			GameObject.Destroy(objOBB);
		}

		if(!bCheckOK){

			IsBackUpInit = true;
		}

		// Success enables Continue only if the BackupSave flag is set. Failure and FileBroken both
		// raise IsBackUpError. NotFileExists writes a fresh autosave, clears the flag and requests
		// first-init.
		switch( BackUp_AccessCheck )
		{
		case SaveLoad.eLoadResult.Success:
			{
				if( (PlayerParam.GetPlayerParam.GameFlag & PlayerParam.eGameFlag.BackupSave) != 0 )
				{
					IsBackUpSave = true;
				}
				else
				{
					// 引き継ぎ無効になる
				}
			}
			break;
		case SaveLoad.eLoadResult.Failure:
			{
				IsBackUpError = true;
			}
			break;
			
		case SaveLoad.eLoadResult.NotFileExists:
			{
				SaveLoad.BackUpProcess.AutoSaveProcess();
			
				PlayerParam.GetPlayerParam.GameFlag &= ~PlayerParam.eGameFlag.BackupSave;	
				IsBackUpInit = true;
			}
			break;
		case SaveLoad.eLoadResult.FileBroken:
			{
				IsBackUpError = true;
			}
			break;
		}
	}

	/// <summary>
	/// Derives a 16-byte key by MD5-hashing the ASCII file name without its extension. It then XORs
	/// the 256 bytes starting at offset 63 with that key repeated, writes them back to the same
	/// offset, and renames the file to .bytes. For example, the byte at offset 63+17 is XORed with
	/// key byte 1, since 17 % 16 = 1.
	/// </summary>
	private void EncryptMovieFile(string filePath) {

		string key = Path.GetFileNameWithoutExtension(filePath);
		MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider();
		FileStream rfs = null;
		FileStream wfs = null;
		// Ascii To Byte
		byte[] _key = Encoding.ASCII.GetBytes(key);
		// Hash化
		_key = csp.ComputeHash(_key);

		try {
			
			int _org     = 63;
			byte[] dataBuf = new byte[256];
            
			rfs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			BinaryReader r = new BinaryReader(rfs);
			r.BaseStream.Seek((long)_org, SeekOrigin.Begin);
			// A file shorter than 319 bytes makes ReadByte throw inside this loop. The catch then
			// closes the streams and the file keeps its .mp4 name, unchanged.
			foreach( int n in Enumerable.Range(0, dataBuf.Length)) {
				dataBuf[n] = (byte)(r.ReadByte() ^ _key[n % _key.Length]);
			}
			r.Close();
			rfs.Close();
			
			// OpenOrCreate without truncation keeps the rest of the file, so only the 256-byte
			// window changes and the file length stays the same.
			wfs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write);
			BinaryWriter w = new BinaryWriter(wfs);
			wfs.Seek((long)_org , SeekOrigin.Begin);
			w.Write(dataBuf, 0 , dataBuf.Length);
			w.Close();
			wfs.Close();
			
			string _destFile = Path.ChangeExtension(filePath, ".bytes");
			// File.Move throws if a .bytes file of that name already exists. The catch swallows it
			// and the rewritten file keeps its .mp4 name.
			File.Move(filePath, _destFile);
			
			csp.Clear();
		}
		catch (System.Exception) {
			
			if (rfs != null) rfs.Close();
			if (wfs != null) wfs.Close();
			csp.Clear();
		}
	}



	/// <summary>
	/// Recursively totals file lengths in bytes under a directory. It throws if the directory does
	/// not exist, and callers catch that.
	/// </summary>
	private static long GetDirectorySize(DirectoryInfo dirInfo)
	{
		long fileSizeTotal = 0;
		foreach( FileInfo fiwk in dirInfo.GetFiles() )
		{        
			fileSizeTotal += fiwk.Length;      //ファイルのサイズを加算
		}

		foreach( DirectoryInfo diwk in dirInfo.GetDirectories() )
		{
			fileSizeTotal += GetDirectorySize(diwk);  //フォルダの場合は、再帰呼び出し
		}
		return fileSizeTotal;
	}

#endregion

#region Effect
	private ushort phase;
	private int cntSnd;
	/// <summary>
	/// Counts calls. In phase 0 it stops the BGM once the count passes 648000, which is three hours
	/// if called once per frame at 60 fps. In phase 1 it restarts the title BGM after 11 more
	/// calls. Any other phase resets to 0.
	/// </summary>
	private void BGMFunction(){

		switch(phase){
		case 0:										// ストップまで

			if(cntSnd > 648000){
				SoundManager.StopBGM( 0.0f );
				cntSnd = 0;
				phase++;
			}else{
				cntSnd++;
			}

			break;

		case 1:										// 再び流す

			if(cntSnd > 10){
				SoundManager.PlayBGM( SoundManager.eBGMLabel.title );
				phase = 0;
				cntSnd = 0;
			}else{
				cntSnd++;
			}

			break;

		default:

			phase = 0;
			cntSnd = 0;
			break;
		}
	}

	#region タイトルモード	
	
	/// <summary>
	/// Seconds to hold the button flash after the opening ends. Update sets it to 0.5 when BTNANIM
	/// completes, and buttonanim returns early until it runs out.
	/// </summary>
	private float buttonanimdelay = 0.0f;					// button spread wait counter
	
	// button size
	private static readonly int[] BtnPosX    = { 38,770,876,876,  8,  8,790};
	private static readonly int[] BtnPosY    = {396,396,100, 14,100,  14, 14};
	private static readonly int[] BtnWidth   = {152,152, 76, 76, 78, 78, 78};
	private static readonly int[] BtnHeight  = {152,152, 76, 76, 78, 78, 78};
	/// <summary>
	/// Each row is {frames to hold, animation number}. The {-1,-1} row is a sentinel that loops
	/// buttonanim back to row 0. Row 0 holds for 120 frames, then rows 1 to 5 hold for 2 frames
	/// each, giving a short flash every two seconds.
	/// </summary>
	private static readonly int[,] BtnNewAnim = {
			{120, 0},{2,1},{2,2},{2,3},{2,4},{2,5},{-1,-1}
	};
	/// <summary>
	/// Only column 1 is read, for the Continue button. Timing always comes from BtnNewAnim, so both
	/// tables need the same number of rows.
	/// </summary>
	private static readonly int[,] BtnContAnim = {
			{120,6},{2,7},{2,8},{2,9},{2,10},{2,11},{-1,-1}
	};
	/// <summary>
	/// Idle and pressed animations for buttons other than New and Continue. Those two show a press
	/// by moving 2 units instead.
	/// </summary>
	private static readonly int[] BtnAnim    = { 0, 6, 16, 14, 33, 35, 37};
	private static readonly int[] BtnAnimOn  = { 0, 6, 17, 15, 34, 36, 38};

	// logo animation ( on white flash )
	private static int[] SprPosX  = {26,758,164};
	private static int[] SprPosY  = {484,484,580};
	private static int[] SprPat   = {12,13,23};
	private static int[] SprPatE  = {28,26,23};

	// flash button animetion
	private enum ANIM_
	{
		//Spriteアニメ
		NewBtn0 = 0,
		NewBtn1,		NewBtn2,		NewBtn3,		NewBtn4,		NewBtn5,
		ContBtn0 = 6,
		ContBtn1,		ContBtn2,		ContBtn3,		ContBtn4,		ContBtn5,
		NewText,		ContText,		LinkOff,		LinkOn,
		LinkSndOff,		LinkSndOn,
		handlogo,		sqexlogo,		titlelogo,		titlesolo,
		titlesolobase,	titletext,		titletown,		titlesublogo,	ContTextE,
		titlelogoE,		NewTextE,		titlesoloE,		titlesolobaseE,
		titlesublogoE,	titletownE,

		RecRankOff, RecRankOn,
		RecTrophyOff, RecTrophyOn,

		PdlcLinkOff ,
		PdlcLinkOn ,
	};

	private enum ANIMB_
	{
		//Spriteアニメ
		BaseF,
		BaseF2
	};

	/// <summary>
	/// Destroys the previous screen's sprites and instantiates every title button and image from
	/// one loaded UITitle prefab. Visibility is set from save, social sign-in, PDLC count and
	/// region. The method resets the flash and BGM counters, and fades in from clear black, with
	/// ScFadeInDelegate re-enabling input.
	/// </summary>
	private void TitleSprSet()
	{
		SprRelease();										// sprite release

		PackedSprite	spr;
		spr = PackedSprite.LoadFromResource( resstr );			// ソース

		button_spr = new PackedSprite[(int)BtnID.MAX];
		for( int i = 0 ; i < (int)BtnID.MAX ; i ++ ){
			button_spr[i] = PackedSprite.Instantiate( spr );
			button_spr[i].CalcCamera = CalcCamera.GetCamera;
			button_spr[i].transform.position = calcoffset( new Vector3(BtnPosX[i], BtnPosY[i], 15.9f));
			button_spr[i].PlayAnim( BtnAnim[i] );
			button_spr[i].Hide( false );

			// エリア解放の見た目だけ暗くする savemode

			if( (i == (int)BtnID.Continue) && !IsBackUpSave )
			{
				// Half brightness and half alpha mark Continue as unavailable. The BTNANIM step of
				// the opening reapplies the halving on top of the fading alpha.
				button_spr[i].SetColor( new Color(0.5f,0.5f,0.5f,0.5f) );
			}else{
				button_spr[i].SetColor( new Color(1,1,1,1) );
			}

		}
		if(MiscParam.GetMiscParam.IsSocialAuthed){
			button_spr [(int)BtnID.GCRank].gameObject.active = true;
			button_spr [(int)BtnID.GCTrophy].gameObject.active = true;
		} else {
			button_spr [(int)BtnID.GCRank].gameObject.active = false;
			button_spr [(int)BtnID.GCTrophy].gameObject.active = false;
		}
		// The PDLC button is deactivated only when the check count is 0. titlebtnfunc also tests
		// the count before acting, so the button never fires in that case.
		if( Global.GetFieldParam().PDLCCheckCount == 0 ){
			button_spr [(int)BtnID.PdlcLink].gameObject.active = false;
		}

		if( IsRegionJapanese == false ){
			button_spr[ (int)BtnID.SoundLink ].gameObject.active = false;
		}

		// アニメーションロゴの２，１番目、のTitleLogo（White）
		img_spr = new PackedSprite[(int)SprID.MAX];
		for( int i = 0 ; i < (int)SprID.MAX ; i ++ ){
			img_spr[i] = PackedSprite.Instantiate( spr );
			img_spr[i].CalcCamera = CalcCamera.GetCamera;
			img_spr[i].transform.position = calcoffset( new Vector3( SprPosX[i], SprPosY[i], 15.8f));
			img_spr[i].PlayAnim( ( isJP )? SprPat[i] : SprPatE[i] );
			if( (i == 1) && !IsBackUpSave ){
				img_spr[i].Hide( true );
			}else{
				img_spr[i].Hide( false );
			}
		}

		// Texts
		for( int i = 0 ; i < 18 ; i ++ )
		{
			// Texts belong to the link screen. They are hidden rather than destroyed because they
			// live for the whole scene.
			link_text[i].Hide ( true );
		}
		mIsLinkScreen = false;
		
		animcount = (float)BtnNewAnim[ 0 , 0 ];   // title logo standby strech
		animpos = 0;

		spr = null;
		// Called after the local reference is dropped, so assets used by the destroyed link-screen
		// sprites can be unloaded.
		Resources.UnloadUnusedAssets();						// リソース未使用アセットの解放

		phase = 0;
		cntSnd = 0;

		Global.CameraFade.StartFade(new Color(0.0f, 0.0f, 0.0f, 0.0f), 0.2f, ScFadeInDelegate);
	}
	
	/// <summary>
	/// Advances the New/Continue flash table with a frame-rate-independent countdown. animcount
	/// loses deltaTime*60 each frame, which is 1 per frame at 60 fps. When it reaches zero, the
	/// next row's hold is added rather than assigned, so any overshoot carries over. After row 5
	/// the sentinel sends animpos back to row 0, which holds for 120 frames again.
	/// </summary>
	private void buttonanim()
	{
		if( buttonanimdelay > 0.0f ){
			buttonanimdelay -= Time.deltaTime;
			if( buttonanimdelay <= 0.0f ){
				buttonanimdelay = 0.0f;
			}
			return;
		}

		// new/coutinue button flash
		animcount -= Time.deltaTime * 60.0f;

		if( animcount <= 0.0f ){
			animpos ++;
			if( BtnNewAnim[ animpos , 0 ] < 0 ){

				// StandBy
				animpos = 0;
			}
			// sec * 60 = frame
			animcount +=BtnNewAnim[ animpos , 0 ];

		}
		if( button_spr != null ){
			// The current row's animation is replayed every frame. Continue only follows the flash
			// when a backup save makes it usable.
			button_spr[(int)BtnID.New].PlayAnim( BtnNewAnim[ animpos , 1 ] );
			if( IsBackUpSave ){
				button_spr[(int)BtnID.Continue].PlayAnim( BtnContAnim[ animpos , 1 ] );
			}
		}
	}
	
	// touch move animation
	private float touchiconanimcount = 0.0f;
	/// <summary>
	/// Bobs the drag arrows outward and back. touchiconanimcount advances 20 steps per second
	/// modulo 10, so the 10-step cycle repeats twice a second. Truncating it to int gives indices 0
	/// to 9; the left arrow moves up to 20 units left and the right arrow up to 20 units right.
	/// </summary>
	private void touchiconanim()
	{
		int[]   touchiconanimX = {-4,-8,-12,-16,-20,-16,-12,-8,-4, 0};
		int[]   touchiconanimY = { 4, 8, 12, 16, 20, 16, 12, 8, 4, 0};
		
		lefttouch_spr.SetOffset( new Vector3(touchiconanimX[(int)touchiconanimcount],0.0f,0.0f));
	    righttouch_spr.SetOffset( new Vector3(touchiconanimY[(int)touchiconanimcount],0.0f,0.0f));

		touchiconanimcount = (touchiconanimcount + base_distance * Time.deltaTime)%10;
		
		if( mIsDragging ){
			lefttouch_spr.gameObject.active = true;
			lefttouch_spr.Hide(false);
		}else{
			lefttouch_spr.gameObject.active = false;
		}
		if( mIsDragging ){
			righttouch_spr.gameObject.active = true;
			righttouch_spr.Hide(false);
		}else{
			righttouch_spr.gameObject.active = false;
		}
	}
	
	// タイトル画面のタッチ処理
	
	private void titlebtnfunc()
	{
		// All screen touch button
		for( int i = 0 ; i < (int)BtnID.MAX ; i ++ ){
			
			// For each button, isClickRect reports a touch that began on the rect. If isActiveRect
			// still holds, the finger is down and only the pressed look is shown. Otherwise the
			// finger was lifted, and that release triggers the action.
			Rect r = calctouchoffset(new Rect(
				BtnPosX[i],BtnPosY[i],BtnWidth[i],BtnHeight[i]));
			
			if( mUITouch.isClickRect(r) ){
				
				if( !mUITouch.isActiveRect(r) ){		// ↑：操作or ↓操作OFF
					// New and Continue show their pressed look by a 2-unit shift, so the release
					// puts them back at the base position. The other buttons swap back to their
					// idle animation.
					if( i == (int)BtnID.New || i == (int)BtnID.Continue ){
						button_spr[i].transform.position = calcoffset( new Vector3(BtnPosX[i],BtnPosY[i],15.9f));

					}else{
						button_spr[i].PlayAnim( BtnAnim[i] );
					}

					switch( (BtnID)i ){
					case BtnID.New:															// ゲーム開始
						SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);	// タップのSE

						if( IsBackUpSave )
						{
							Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.2f,
							                            FadeOutDelegateDelsave);
						}else{
							Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.2f,
							                            FadeOutDelegateField);
						}
						
						// Returning here skips the remaining buttons and the ResetState below.
						// mOnAnimation then blocks further input until the scene changes.
						mOnAnimation = true;
						return;
					case BtnID.Continue:
						if( IsBackUpSave )
						{
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
							
							PlayerParam.GetPlayerParam.MenuFlag |= PlayerParam.eMenuFlag.BGMStart;

							// Whether the player holds item 709 decides between the BattleResult
							// route and a plain continue into the field.
							if( ParameterUtility.GetItemNum( 709 ) > 0 ){
								Global.CameraFade.StartFade(new Color(1.0f,1.0f,1.0f,1.0f), 0.2f, FadeOutDelegateSres);
							}else{
								Global.GetFieldParam().EnterMode = ( FieldParam.FLD_ENTERMODE.CONTINUE );
								Global.CameraFade.StartFade(new Color(1.0f,1.0f,1.0f,1.0f), 0.2f, FadeOutDelegateField);
							}

							mOnAnimation = true;
							return;
						}
						// Continue without a backup save falls through to ResetState with no sound
						// or action, matching its dimmed look.
						break;
					case BtnID.SoundLink:
						if( IsRegionJapanese == true )
						{
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
							Application.OpenURL(DALTALOR_SOUND_URL_JP);
						}
						break;
					case BtnID.DaltalorLink:
						SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
							if(IsRegionJapanese == true)
							{
								Application.OpenURL(DALTALOR_E_MARK_URL_JP);
							}
							else
							{
								Application.OpenURL(DALTALOR_E_MARK_URL_EN);
							}
						break;
					case BtnID.GCRank:		// recording button rank
						if(MiscParam.GetMiscParam.IsSocialAuthed)
						{
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
							Social.ShowLeaderboardUI();
						}
						break;
					case BtnID.GCTrophy:		// recording button trophy
						if(MiscParam.GetMiscParam.IsSocialAuthed)
						{
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
							Social.ShowAchievementsUI();
						}
						break;
					case BtnID.PdlcLink:
						if( Global.GetFieldParam().PDLCCheckCount > 0 )
						{
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
							Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.2f, PdlcFadeOutDelegate);
							mOnAnimation = true;
						}
						break;
					default:
						break;
					}

					// Clears the touch once a non-leaving button has fired, so the same release is
					// not seen again next frame.
					mUITouch.ResetState();
				}else{									// タップ中の処理
					// Continue gets the pressed shift only when it is usable. An unusable Continue
					// keeps its idle look.
					if( i == (int)BtnID.New ||  (i == (int)BtnID.Continue && IsBackUpSave)){
						button_spr[i].transform.position = calcoffset(
							new Vector3(BtnPosX[i] + 2,BtnPosY[i] + 2,15.9f));

					}else{
						button_spr[i].PlayAnim( BtnAnimOn[i] );
					}
				}
			}else{										// 指を離したとき
				if( i == (int)BtnID.New || i == (int)BtnID.Continue ){
					button_spr[i].transform.position = calcoffset(
						new Vector3(BtnPosX[i],BtnPosY[i],15.9f));

				}else{
					button_spr[i].PlayAnim( BtnAnim[i] );
				}
			}
		}

		// Re-checked every frame because the Authenticate callback in Start can set IsSocialAuthed
		// after the title is already built.
		if( MiscParam.GetMiscParam.IsSocialAuthed == true ){
			button_spr[(int)BtnID.GCRank].gameObject.active = true;
			button_spr[(int)BtnID.GCTrophy].gameObject.active = true;
		}else{
			button_spr[(int)BtnID.GCRank].gameObject.active = false;
			button_spr[(int)BtnID.GCTrophy].gameObject.active = false;
		}

	}
	
	#endregion

	#region Link画面

	// SNS Link
	private void linkbtnfunc()
	{
		// A left flick asks for the next page (+1) and a right flick for the previous one (-1).
		// Flicks count only when the touch started within y 76 to 562, the window band also used
		// for dragging.
		if( mUITouch.isFlickLeft() ){
			
			if( mUITouch.OPosition.y >= 76.0f ){
				if( mUITouch.OPosition.y <= 562.0f ){
					mScrollDir = 1;
					mOnAnimation = true;
					mUITouch.ResetFlick();
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
				}
			}
		}
		if( mUITouch.isFlickRight() ){
			if( mUITouch.OPosition.y >= 76.0f ){
				if( mUITouch.OPosition.y <= 562.0f ){
					mScrollDir = -1;
					mOnAnimation = true;
					mUITouch.ResetFlick();
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
				}
			}
		}

		// drag touch button
		if( !mIsDragging && !mOnAnimation )
		{
			// Indicator dots are 28x28 rects spaced 40 units apart from mIndLeftSidePos at y 586,
			// matching where LinkSprSet places them.
			for( int i = 0 ; i < numMaxPages ; i ++ )
			{
				Rect r = calctouchoffset(new Rect(
					mIndLeftSidePos + 40 * i,586.0f,28.0f,28.0f));
				
				if( mUITouch.isClickRect(r) ){
					
					if( !mUITouch.isActiveRect(r) ){
						if( i != mNowPage ){
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
							// search now page
							int mvcount1 = 0;
							int mvcount2 = 0;
							int mvcurpage = mNowPage;
							
							while( i != mvcurpage ){
								mvcurpage --;
								mvcount1 ++;
								if( mvcurpage < 0 ) mvcurpage = numMaxPages - 1;
							}
							mvcurpage = mNowPage;
							while( i != mvcurpage ){
								mvcurpage ++;
								mvcount2 ++;
								if( mvcurpage >= numMaxPages ) mvcurpage = 0;
							}
							if( mvcount1 > mvcount2 ){
								mScrollDir = mvcount2;
							}else if( mvcount1 < mvcount2 ){
								mScrollDir = -mvcount1;
							}else{
								if( i < mNowPage ){
									mScrollDir = -mvcount2;
								}else{
									mScrollDir = mvcount2;
								}
							}
							
							// on animation on
							for( int j = 0 ; j < numMaxPages ; j ++ )
							{
								// The target dot is highlighted right away. updatepageitems does
								// not redraw the dots while mOnAnimation is set, so this highlight
								// holds for the whole scroll.
								ind_spr[j].PlayAnim((j == i)? 2 : 1 );
							}
							mOnAnimation = true;
						}
						mUITouch.ResetState();
					}
				}
			}
			// except lift area
			for( int i = 0 ; i < (int)DaltalorBtnID.MAX ; i ++ ){
				Rect r = calctouchoffset(new Rect(
					DaltalorBtnPosX[i],DaltalorBtnPosY[i],DaltalorBtnWidth[i],DaltalorBtnHeight[i]));
				// Close, Left and Right are always live. An item slot is live only if it holds an
				// item: slot plus page*6 must be below numOfItems. With 10 items on page 1, slot 4
				// gives 10, which is not below 10, so that slot is skipped.
				if( i < (int)DaltalorBtnID.Item0 || (i - (int)DaltalorBtnID.Item0 + mNowPage * 6 < numOfItems) ){
					if( mUITouch.isClickRect(r) ){
						
						if( !mUITouch.isActiveRect(r) ){
							if( i < (int)DaltalorBtnID.Item0 ){
								button_spr[i].PlayAnim( DaltalorBtnPat[i] );
							}else{
								// On release the item button goes back to its unscrolled base
								// position. pagedraw re-adds the scroll offset every frame.
								button_spr[i].transform.position = calcoffset( new Vector3(DaltalorBtnPosX[i],DaltalorBtnPosY[i],15.7f));
							}
							
							switch( (DaltalorBtnID)i ){
							case DaltalorBtnID.Close:
								SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
								// The white fade ends in ScFadeOutDelegate, which rebuilds the
								// title screen because mIsLinkScreen is still true.
								Global.CameraFade.StartFade(new Color(1.0f,1.0f,1.0f,1.0f), 0.2f, ScFadeOutDelegate);
								mOnAnimation = true;
								break;
							case DaltalorBtnID.Left:
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
								mScrollDir = -1;
								mOnAnimation = true;
								
								// get now page
								int l = mNowPage - 1;
								if( l < 0 ) l = numMaxPages - 1;
								// on animation on
								for( int j = 0 ; j < numMaxPages ; j ++ ){
									ind_spr[j].PlayAnim((j == l)? 2 : 1 );
								}
								break;
							case DaltalorBtnID.Right:
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
								mScrollDir = 1;
								mOnAnimation = true;
								// get now page
								l = mNowPage + 1;
								if( l >= numMaxPages ) l = 0;
								// on animation on
								for( int j = 0 ; j < numMaxPages ; j ++ ){
									ind_spr[j].PlayAnim((j == l)? 2 : 1 );
								}
								break;
							case DaltalorBtnID.Item0:
							case DaltalorBtnID.Item1:
							case DaltalorBtnID.Item2:
							case DaltalorBtnID.Item3:
							case DaltalorBtnID.Item4:
							case DaltalorBtnID.Item5:
								SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);

								// get link
								if( Global.LanguageType == Global.eLanguageType.JA){
									// The page slot maps through MORE_LIST to a MORE_APP_ value,
									// which indexes DaltalorLink. Example: page 1, slot 2 uses
									// MORE_LIST[8].
									Application.OpenURL(DaltalorLink[(int)MORE_LIST[(mNowPage*6)+(i-(int)DaltalorBtnID.Item0)]].linkJP);
								}else{
									Application.OpenURL(DaltalorLink[(int)MORE_LIST[(mNowPage*6)+(i-(int)DaltalorBtnID.Item0)]].linkEN);
								}
								break;
							default:
								break;
							}

							mUITouch.ResetState();
						}else{
							if( i < (int)DaltalorBtnID.Item0 ){
								button_spr[i].PlayAnim( DaltalorBtnPatO[i] );
							}else{
								button_spr[i].SetOffset( new Vector3(2.0f,-2.0f,0.0f));
							}
						}
					}else{
						if( i < (int)DaltalorBtnID.Item0 ){
							button_spr[i].PlayAnim( DaltalorBtnPat[i] );
						}else{
							button_spr[i].SetOffset( new Vector3(0.0f,0.0f,0.0f));
						}
					}
				}
			}
			// The drag area covers the window band. The first touch x is stored, and a drag starts
			// once the finger has moved at least 16 units (mainframe_distance) from it. A stored
			// value of 0 means no start point has been recorded yet.
			Rect r0 = calctouchoffset(new Rect(1.0f,76.0f,960.0f,486.0f));
			if( !mOnAnimation )
			{
				if( mUITouch.isActiveRect(r0) )
				{
					if( mScrollStartPos != 0.0f )
					{
						if( Mathf.Abs(mScrollStartPos - mUITouch.OPosition.x ) >= mainframe_distance ){
							mIsDragging = true;
						}
					}else{
						mScrollStartPos = mUITouch.OPosition.x;
					}
				}else{
					mScrollStartPos = 0.0f;
				}
			}
		}else{
			// While dragging, the pages follow the finger directly. pagedraw skips its own motion
			// and only applies this offset.
			mScrollOfs = mUITouch.OPosition.x - mScrollStartPos;
			
			// On release, a move longer than 400 units turns the page. Ending in the right half of
			// the screen (x > 480) goes to the previous page, otherwise to the next. A shorter
			// drag leaves mScrollDir at 0, and pagedraw springs the offset back to 0.
			if( mUITouch.State == UITouchControl.eTouchState.NONE ){
				// 判定が難しいので1.5倍位のスライド
				if( Mathf.Abs(mScrollStartPos - mUITouch.OPosition.x ) > 400.0f )
				{
					if( mUITouch.OPosition.x > 480.0f ){
						mScrollDir = -1;
					}else{
						mScrollDir = 1;
					}
					if( mScrollDir != 0){
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
				}
				mIsDragging = false;
				mScrollStartPos = 0.0f;
				mUITouch.ResetState();
			}
		}
	}
	
	// ページスクロールの処理
	private float mScrollOfs;
	private float mScrollStartPos;
	// -1:left 0:none 1:right
	private int mScrollDir;
	private bool mIsDragging;

	/// <summary>
	/// Moves the page strip at 1280 units per second. When the offset reaches ±976 (one page
	/// width), mNowPage wraps forward or back and mScrollDir steps toward 0. If more pages remain,
	/// the offset is shifted back by 976 so the motion continues smoothly. With no direction set, a
	/// leftover drag offset eases back to 0. Every link sprite and text is then placed at its base
	/// x plus the offset.
	/// </summary>
	private void pagedraw()
	{
		if( !mIsDragging ){
			if( mScrollDir != 0 ){
				if( mScrollDir > 0 ){
					// At 1280 units per second, one 976-unit page takes about 0.76 seconds.
					mScrollOfs -= 1280.0f * Time.deltaTime;
					if( mScrollOfs <= -976 ){
						mNowPage ++;
						if( mNowPage >= numMaxPages ) mNowPage = 0;
						mScrollDir --;
						if( mScrollDir == 0 ){
							mScrollOfs = 0;
							mOnAnimation = false;
							mUITouch.ResetState();
							mUITouch.ResetFlick();
						}else{
							mScrollOfs += 976;
						}
						// Refills the previous, current and next pages after the page index
						// changes. The offset is moved back by the same 976, so content appears
						// not to jump.
						updatepageitems();
					}
				}else{
					mScrollOfs += 1280.0f * Time.deltaTime;
					if( mScrollOfs >= 976 ){
						mNowPage --;
						if( mNowPage < 0 ) mNowPage = numMaxPages - 1;
						mScrollDir ++;
						if( mScrollDir == 0 ){
							mScrollOfs = 0;
							mOnAnimation = false;
							mUITouch.ResetState();
							mUITouch.ResetFlick();
						}else{
							mScrollOfs -= 976;
						}
						updatepageitems();
					}
				}
			}else if( mScrollOfs > 0){
				mScrollOfs -= 1280.0f * Time.deltaTime;
				mOnAnimation = true;
				if( mScrollOfs <= 0 ){
					mScrollOfs = 0;
					mOnAnimation = false;
					mUITouch.ResetState();
					mUITouch.ResetFlick();
				}
			}else if( mScrollOfs < 0){
				mScrollOfs += 1280.0f * Time.deltaTime;
				mOnAnimation = true;
				if( mScrollOfs >= 0 ){
					mScrollOfs = 0;
					mOnAnimation = false;
					mUITouch.ResetState();
					mUITouch.ResetFlick();
				}
			}else if( mOnAnimation ){
				mOnAnimation = false;
				mUITouch.ResetState();
				mUITouch.ResetFlick();
			}
		}
		// The previous and next pages are laid out 976 units left and right of the current one.
		// For example, slot x 38 sits at -938 on the previous page and at 1014 on the next, so
		// scrolling by 976 brings a neighbour exactly into place.
		for( int i = 0 ; i < (int)DaltalorSprID.MAX ; i ++ ){
			img_spr[i].transform.position = calcoffset( new Vector3(DaltalorSprPosX[i]+mScrollOfs,DaltalorSprPosY[i],DaltalorSprPosZ[i]));
		}
		for( int i = 0 ; i < 18 ; i ++ ){
			link_text[i].transform.position = calcoffset( new Vector3(DaltalorTextPosX[i]+mScrollOfs,DaltalorTextPosY[i],15.8f));
		}
		for( int i = (int)DaltalorBtnID.Item0 ; i <= (int)DaltalorBtnID.Item5 ; i ++ ){
			button_spr[i].transform.position = calcoffset( new Vector3(DaltalorBtnPosX[i]+mScrollOfs,DaltalorBtnPosY[i],15.7f));
		}
	}

	// ページスクロールを伴うitem情報の更新処理
	private void updatepageitems()
	{
		// Fills three pages of six slots from MORE_LIST. The current page uses buttons Item0 to
		// Item5, shadows Sdw0 to Sdw5 and texts 0 to 5. The previous page uses ItmB, SdwB and
		// texts 6 to 11; the next page uses ItmF, SdwF and texts 12 to 17. Neighbours wrap: with 5
		// pages and page 0 showing, the previous page is 4. Slots past numOfItems are hidden.
		int mvprev = mNowPage - 1;
		if( mvprev < 0 ) mvprev = numMaxPages - 1;
		int mvnext = mNowPage + 1;
		if( mvnext >= numMaxPages) mvnext = 0;

		for( int i = 0 ; i < 6 ; i ++ )
		{
			if( i + mNowPage * 6 < numOfItems ){
				button_spr[(int)DaltalorBtnID.Item0+i].PlayAnim(DaltalorLink[(int)MORE_LIST[(mNowPage*6)+i]].iconAnimID);
				button_spr[(int)DaltalorBtnID.Item0+i].Hide( false );
				img_spr[(int)DaltalorSprID.Sdw0+i].Hide( false );
				// Link Text

				link_text[i].Text = "[#FFFFFA]" + LINK_MSG_ID.GetMessage(DaltalorLink[(int)MORE_LIST[(mNowPage*6)+i]].messageID );

				link_text[i].Hide( false );
			}else{
				button_spr[(int)DaltalorBtnID.Item0+i].Hide( true );
				img_spr[(int)DaltalorSprID.Sdw0+i].Hide( true );
				link_text[i].Hide ( true );
			}
			if( i + mvprev * 6 < numOfItems ){
				img_spr[(int)DaltalorSprID.ItmB0+i].PlayAnim(DaltalorLink[(int)MORE_LIST[(mvprev*6)+i]].iconAnimID);
				img_spr[(int)DaltalorSprID.ItmB0+i].Hide( false );
				img_spr[(int)DaltalorSprID.SdwB0+i].Hide( false );
				link_text[i+6].Text = "[#FFFFFA]" + LINK_MSG_ID.GetMessage(DaltalorLink[(int)MORE_LIST[(mvprev*6)+i]].messageID );
				link_text[i+6].Hide( false );
			}else{
				img_spr[(int)DaltalorSprID.ItmB0+i].Hide( true );
				img_spr[(int)DaltalorSprID.SdwB0+i].Hide( true );
				link_text[i + 6].Hide ( true );
			}
			if( i + mvnext * 6 < numOfItems ){
				img_spr[(int)DaltalorSprID.ItmF0+i].PlayAnim(DaltalorLink[(int)MORE_LIST[(mvnext*6)+i]].iconAnimID);
				img_spr[(int)DaltalorSprID.ItmF0+i].Hide( false );
				img_spr[(int)DaltalorSprID.SdwF0+i].Hide( false );
				link_text[i + 12].Text = "[#FFFFFA]" + LINK_MSG_ID.GetMessage(DaltalorLink[(int)MORE_LIST[(mvnext*6)+i]].messageID );
				link_text[i + 12].Hide( false );
			}else{
				img_spr[(int)DaltalorSprID.ItmF0+i].Hide( true );
				img_spr[(int)DaltalorSprID.SdwF0+i].Hide( true );
				link_text[i + 12].Hide ( true );
			}
		}

		// Skipped during a scroll, because the tap and arrow handlers already highlighted the
		// destination dot.
		if( !mOnAnimation )
		{
			for( int j = 0 ; j < numMaxPages ; j ++ ){
				ind_spr[j].PlayAnim((j == mNowPage)? 2 : 1 );
			}
		}
	}
	
	// ページ幅と1ページのアイテム数
	private const int cWinSpan = 976;
	/// <summary>
	/// Used to work out numMaxPages. updatepageitems, linkbtnfunc and the six Item slots assume six
	/// per page, so changing it alone would not change the layout.
	/// </summary>
	private const int cPerPageItems = 6;
	/// <summary>
	/// Indexed by DaltalorBtnID: Close, Left, Right, then six item slots in two columns of three.
	/// The Pat arrays only cover the first three.
	/// </summary>
	private static readonly int[] DaltalorBtnPosX   = { 838, 14,812, 38, 38, 38,504,504,504 };
	private static readonly int[] DaltalorBtnPosY   = {   4,566,566, 96,256,416, 96,256,416 };
	private static readonly int[] DaltalorBtnPat    = {   7,  3,  5};
	private static readonly int[] DaltalorBtnPatO   = {   8,  4,  6};
	private static readonly int[] DaltalorBtnWidth  = {  94,132,132,114,114,114,114,114,114 };
	private static readonly int[] DaltalorBtnHeight = {  62, 68, 68,114,114,114,114,114,114 };
	/// <summary>
	/// Indexed by DaltalorSprID: three window frames, then shadow and icon slots for the current,
	/// previous (B) and next (F) pages.
	/// </summary>
	private static readonly int[] DaltalorSprPosX   = { 16,-960,  992,38, 38, 38,504,504,504,-938,-938,-938,-472,-472,-472,1014,1014,1014,1480,1480,1480,-938,-938,-938,-472,-472,-472,1014,1014,1014,1480,1480,1480 };
	private static readonly int[] DaltalorSprPosY   = { 76, 76,   76, 96,256,416, 96,256,416, 96, 256, 416, 96, 256, 416, 96, 256, 416, 96, 256, 416, 96, 256, 416, 96, 256, 416, 96, 256, 416, 96, 256, 416 };
	private static readonly float[] DaltalorSprPosZ = { 15.9f, 15.9f, 15.9f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.8f, 15.7f, 15.7f, 15.7f, 15.7f, 15.7f, 15.7f, 15.7f, 15.7f, 15.7f, 15.7f, 15.7f, 15.7f  };
	/// <summary>
	/// Only applied to indices below ItmB0, which is 21 entries: three frames plus eighteen shadows
	/// using animation 11. The B and F item icons get their animation from updatepageitems.
	/// </summary>
	private static readonly int[] DaltalorSprPat    = {       0,      0,      0,      11,    11,    11,    11,    11,    11,    11,    11,    11,    11,    11,    11,    11,    11,    11,    11,    11,    11};
	/// <summary>
	/// Each text sits 144 units right of and 2 units below its icon slot; for example, slot x 38
	/// gets text at 182. The groups of six follow the current, previous, next order of link_text.
	/// </summary>
	private static readonly int[] DaltalorTextPosX  = { 182, 182, 182, 648, 648, 648, -794, -794, -794, -328, -328, -328, 1158, 1158, 1158, 1624, 1624, 1624 };
	private static readonly int[] DaltalorTextPosY  = {  98, 258, 418,  98, 258, 418,  98, 258, 418,  98, 258, 418,   98, 258, 418,   98, 258, 418 };
	/// <summary>
	/// Indices of img_spr on the title screen, matching the SprPos and SprPat tables.
	/// </summary>
	private enum SprID
	{
		New = 0,
		Continue,
		Copy,
		MAX
	}
	/// <summary>
	/// Indices of button_spr on the title screen. The order must match the BtnPos, BtnWidth,
	/// BtnHeight and BtnAnim tables.
	/// </summary>
	private enum BtnID
	{
		New = 0,
		Continue,
		SoundLink,
		DaltalorLink,
		GCRank,
		GCTrophy,
		PdlcLink,
		MAX
	}
	/// <summary>
	/// Indices of button_spr on the link screen. Indices below Item0 are the fixed controls; Item0
	/// to Item5 are the six item slots of the current page.
	/// </summary>
	private enum DaltalorBtnID
	{
		Close = 0,
		Left,
		Right,
		Item0,
		Item1,
		Item2,
		Item3,
		Item4,
		Item5,
		MAX
	}
	/// <summary>
	/// Indices of img_spr on the link screen. The Win frames sit at x 16, -960 and 992, one page
	/// width apart, so they scroll as a strip.
	/// </summary>
	private enum DaltalorSprID
	{
		Win0 = 0,
		Winb,
		Winf,
		Sdw0,
		Sdw1,
		Sdw2,
		Sdw3,
		Sdw4,
		Sdw5,
		SdwB0,
		SdwB1,
		SdwB2,
		SdwB3,
		SdwB4,
		SdwB5,
		SdwF0,
		SdwF1,
		SdwF2,
		SdwF3,
		SdwF4,
		SdwF5,
		ItmB0,
		ItmB1,
		ItmB2,
		ItmB3,
		ItmB4,
		ItmB5,
		ItmF0,
		ItmF1,
		ItmF2,
		ItmF3,
		ItmF4,
		ItmF5,
		MAX
	}
	/// <summary>
	/// Animation numbers in the UILink sprite. The indicator uses 1 and 2 (off and on), the Pat
	/// tables use 3 to 8, shadows use 11, and item icons from DaltalorLink start at 12.
	/// </summary>
	private enum ANILK_ {
		LinkWin = 0,
		LinkIndOff,
		LinkIndOn,
		LinkLeftOff,
		LinkLeftOn,
		LinkRightOff,
		LinkRightOn,
		ComBackOff,
		ComBackOn,
		ComLeftTouch,
		ComRightTouch,
		LinkIconShadow,
		LinkDaltalor01,
		LinkDaltalor02,
		LinkDaltalor03,
		LinkDaltalor04,
		LinkDaltalor05,
		LinkDaltalor06,
		LinkDaltalor07,
		LinkDaltalor08,
		LinkDaltalor09,
		LinkDaltalor10,
		LinkDaltalor11,
		LinkDaltalor12,
		LinkDaltalor13,
		LinkDaltalor14,
		LinkDaltalor15,
		LinkDaltalor16,
		LinkDaltalor17,
		LinkDaltalor18,
		LinkDaltalor19,
		LinkDaltalor20,
		LinkDaltalor21,
		LinkDaltalor22,
		LinkDaltalor23,
		LinkDaltalor24,
		LinkDaltalor25,
		LinkDaltalor26,
		LinkDaltalor27,
		LinkDaltalor28,
		LinkDaltalor29,
		LinkDaltalor30,
		LinkDaltalor31,
		LinkDaltalor32,
		LinkDaltalor33,
		LinkDaltalor34,
		LinkDaltalor35,
		LinkDaltalor36,
		LinkDaltalor37,
		LinkDaltalor38,
		LinkDaltalor39,
		LinkDaltalor40,
		LinkDaltalor41,
		LinkDaltalor42,
		LinkDaltalor43,
		LinkDaltalor44,
		LinkDaltalor45,
		LinkDaltalor46,
		LinkDaltalor47,
		LinkDaltalor48,
		LinkDaltalor49,
		LinkDaltalor50,
		LinkDaltalor51,
		LinkDaltalor52,
		LinkDaltalor53,
		LinkDaltalor54,
		LinkDaltalor55,
		LinkDaltalor00
	}
	private enum ANILB_
	{
		LinkBase = 0
	};
	/// <summary>
	/// numOfItems is MORE_LIST.Length and numMaxPages is that value divided by six, rounded up.
	/// Both are fixed in Start before any link-screen build.
	/// </summary>
	private int numOfItems ;		// 登録されているSQリンクの総数
	private int numMaxPages;		// ページ数
	private int mNowPage;			// 現在のページ
	/// <summary>
	/// x of the first indicator dot. LinkSprSet sets it, and linkbtnfunc uses it for the dot touch
	/// rects.
	/// </summary>
	private int mIndLeftSidePos;	// ページインジケータの左端
	/// <summary>
	/// Each value's integer position is the index into DaltalorLink, so both lists must keep the
	/// same order.
	/// </summary>
	private enum MORE_APP_
	{
		SLIDING = 0,			FF,						CHAOS,					FF2,
		SONG,					SANGA,					DEFENDERS,				VANGUARD,
		FF13_GALLERY,			FF7_GALLERY,			CHAOS_IPAD,				CHOCOBO,
		FF13_GALLERY_IPAD,		DEFENDERS_IPAD,			FF7_GALLEY_IPAD,		FULLMETAL_GALLERY,
		VOICE_FANTASY,			MANA2,					GANGAN,					FFVII_WALL,
		SOULEATER_GALLERY,		DD_FF_GALLERY,			DISSIDIA_012_FF_AR,		FF3,
		SUMMER_STORY,			CHAOS_OMEGA,			FFTACTICS,				CHAOS2,
		IMAGINARY_RANGE,		DALTALOR_MAIL,				NATIVE_,				CHRONO_TRIGGER,
		NANASHI,				NANA_DEATHS,			ITADAKI,				CRYSTAL_DEFENDERS_LITE,
		DEUSEXS,				SANGA_LITE,				SONG_LITE,				CHAOS2_IPAD,
		CHAOSO_IPAD,			FF3_IPAD,				IMAGINARY_RANGE_IPAD,	FFTACTICS_IPAD,
		ANDMORE			,		GUARDIAN ,				LIBRARY ,				MILLION
	};
	/// <summary>
	/// Chosen in Start from the four lists below by language and by phone or iPad layout. Each
	/// entry is one link slot in page order.
	/// </summary>
	private MORE_APP_[] MORE_LIST;

	/// <summary>
	/// 10 entries, giving two pages, the second holding four.
	/// </summary>
	private MORE_APP_[] MORE_IPAD_JP =
	{
		MORE_APP_.GUARDIAN			,	// ガーディアン
		MORE_APP_.LIBRARY			,	// 凡人賢者
		MORE_APP_.CHAOS2_IPAD		,	// カオスリングス2 HD
		MORE_APP_.CHAOSO_IPAD		,	// カオスリングスオメガ HD
		MORE_APP_.IMAGINARY_RANGE_IPAD	,// イマジナリーレンジ HD
		MORE_APP_.FF3_IPAD			,	// ファイナルファンタジーｉｉｉ HD
		MORE_APP_.GANGAN			,	// ガンガン
		MORE_APP_.DEFENDERS_IPAD	,	// ディフェンダーズ HD
		MORE_APP_.CHOCOBO			,	// チョコボ

		MORE_APP_.ANDMORE			,	// アプリ一覧
	};

	/// <summary>
	/// 30 entries, giving exactly five full pages.
	/// </summary>
	private MORE_APP_[] MORE_IPHONE_JP =
	{
		MORE_APP_.GUARDIAN				,	// ガーディアン
		MORE_APP_.LIBRARY				,	// 凡人賢者
		MORE_APP_.MILLION				,
		MORE_APP_.NANA_DEATHS			,	// 774しぼう

		MORE_APP_.ITADAKI				,	// いただきストライダー
		MORE_APP_.CHAOS2				,	// カオスリングス２
		MORE_APP_.NANASHI				,	// 名無ノ権兵衛

		MORE_APP_.CHRONO_TRIGGER		,	// クロノトリガー
		MORE_APP_.FFTACTICS				,	// FFタクティクス

		MORE_APP_.NATIVE_				,	// GREE

		MORE_APP_.DALTALOR_MAIL				,	// モバメ
		MORE_APP_.CHAOS_OMEGA			,	// カオスオメガ
		MORE_APP_.IMAGINARY_RANGE		,	// イマジナリーレンジ
		MORE_APP_.SUMMER_STORY			,	// サマーストーリー

		MORE_APP_.DISSIDIA_012_FF_AR	,	// ディシディアオーディンギルーバード
		MORE_APP_.FF3					,	// ファイナルファンタジー3
		MORE_APP_.SOULEATER_GALLERY		,	// SOUL　EATERギャラリー
		MORE_APP_.GANGAN				,	// ガンガン

		MORE_APP_.FFVII_WALL			,	// FFVII壁紙
		MORE_APP_.MANA2					,	// マナの卵２

		MORE_APP_.FULLMETAL_GALLERY		,	// Fullmetalギャラリー
		MORE_APP_.VOICE_FANTASY			,	// ボイスファンタジー
		MORE_APP_.CHAOS					,	// カオスリングス
		MORE_APP_.FF					,	// ファイナルファンタジー
		MORE_APP_.FF2					,	// ファイナルファンタジー２
		MORE_APP_.SONG					,	// 神々の午後
		MORE_APP_.SANGA					,	// 聖剣伝説３
		MORE_APP_.SLIDING				,	// スライディングヒーローズ
		MORE_APP_.VANGUARD				,	// ヴァンガード

		MORE_APP_.DEFENDERS				,	// ディフェンダーズ
	};

	// English edition ( smartphone different little )

	private MORE_APP_[] MORE_IPAD_EN =
	{
		MORE_APP_.CHAOS2_IPAD			,	// カオスリングスⅡ
		MORE_APP_.CHAOSO_IPAD			,	// カオスリングスオメガ
		MORE_APP_.IMAGINARY_RANGE_IPAD	,	// イマジナリーレンジ

		MORE_APP_.FF3_IPAD				,	// ファイナルファンタジーⅢ

		MORE_APP_.DEFENDERS_IPAD		,	// ディフェンダーズ

		MORE_APP_.CHOCOBO				,	// チョコボパニックストーリー
		
		MORE_APP_.ANDMORE				,	// App
	};
	
	/// <summary>
	/// 24 entries, giving four full pages. The English iPad list above has 7, giving two pages with
	/// one item on the second.
	/// </summary>
	private MORE_APP_[] MORE_IPHONE_EN =
	{
		MORE_APP_.NANA_DEATHS			,	// 774
		MORE_APP_.CHAOS2				,	// カオスリングス２
		MORE_APP_.CHRONO_TRIGGER		,	// クロノトリガー
		MORE_APP_.FFTACTICS				,	// FFタクティクス

		MORE_APP_.NATIVE_				,	// GREE

		MORE_APP_.DALTALOR_MAIL				,	// モバメ

		MORE_APP_.CHAOS_OMEGA			,	// カオスオメガ
		MORE_APP_.IMAGINARY_RANGE		,	// イマジナリーレンジ
		MORE_APP_.SUMMER_STORY			,	// サマーストーリー

		MORE_APP_.DISSIDIA_012_FF_AR	,	// ディシディアオーディンギルーバード
		MORE_APP_.FF3					,	// ファイナルファンタジー3
		MORE_APP_.SOULEATER_GALLERY		,	// SOUL　EATERギャラリー

		MORE_APP_.FFVII_WALL			,	// FFVII壁紙
		MORE_APP_.MANA2					,	// マナの卵２

		MORE_APP_.FULLMETAL_GALLERY		,	// Fullmetalギャラリー
		MORE_APP_.VOICE_FANTASY			,	// ボイスファンタジー
		MORE_APP_.CHAOS					,	// カオスリングス
		MORE_APP_.FF					,	// ファイナルファンタジー
		MORE_APP_.FF2					,	// ファイナルファンタジー２
		MORE_APP_.SONG					,	// 神々の午後
		MORE_APP_.SANGA					,	// 聖剣伝説３
		MORE_APP_.SLIDING				,	// スライディングヒーローズ
		MORE_APP_.VANGUARD				,	// ヴァンガード

		MORE_APP_.DEFENDERS				,	// ディフェンダーズ
	};
	#endregion




	/// <summary>
	/// Destroys the title sprites and builds the link screen. The background comes from the
	/// language-specific base prefab; the buttons, images and dots come from UILink. Item buttons
	/// and neighbour icons stay unplayed until updatepageitems fills them. The method always
	/// returns to page 0, then fades in from clear white, and ScFadeInDelegate re-enables input.
	/// </summary>
	private void LinkSprSet()
	{
		SprRelease();										// sprite release
		PackedSprite	spr;
		PackedSprite	link_spr;
		
		spr = PackedSprite.LoadFromResource( isJP ? reslinkbstr : reslinkbstrE );			// ソース
		link_spr = PackedSprite.LoadFromResource( reslinkstr );			// ソース
		
		bg_spr = PackedSprite.Instantiate( spr );
		bg_spr.CalcCamera = CalcCamera.GetCamera;
		// The TEXTURE_OFFSET anchor together with position 0.5, 0.5 places the full-screen
		// background without going through calcoffset.
		bg_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
		bg_spr.transform.position = new Vector3( 0.5f, 0.5f, mainframe_distance );
		bg_spr.PlayAnim( (int)ANILB_.LinkBase );
		bg_spr.Hide( false );
		
		button_spr = new PackedSprite[(int)DaltalorBtnID.MAX];
		for( int i = 0 ; i < (int)DaltalorBtnID.MAX ; i ++ ){
			button_spr[i] = PackedSprite.Instantiate( link_spr );
			button_spr[i].CalcCamera = CalcCamera.GetCamera;
			button_spr[i].transform.position = calcoffset( new Vector3( DaltalorBtnPosX[i], DaltalorBtnPosY[i], 15.7f ));
			if( i < (int)DaltalorBtnID.Item0 ){
				button_spr[i].PlayAnim( DaltalorBtnPat[i] );
				button_spr[i].Hide ( false );
			}
		}
		
		img_spr = new PackedSprite[(int)DaltalorSprID.MAX];
		for( int i = 0 ; i < (int)DaltalorSprID.MAX ; i ++ ){
			img_spr[i] = PackedSprite.Instantiate( link_spr );
			img_spr[i].CalcCamera = CalcCamera.GetCamera;
			img_spr[i].transform.position = calcoffset( new Vector3( DaltalorSprPosX[i], DaltalorSprPosY[i], DaltalorSprPosZ[i] ));
			if( i < (int)DaltalorSprID.ItmB0 ){
				img_spr[i].PlayAnim( DaltalorSprPat[i] );
				img_spr[i].Hide( false );
			}
		}
		mNowPage = 0;
		ind_spr = new PackedSprite[numMaxPages];
		// Centres the dots around x 486 using integer division. With 5 pages, 486 - 80 = 406, so
		// the dots sit at 406 to 566. With 4 pages the start is also 406.
		mIndLeftSidePos = 486 - 40*( numMaxPages/2);	// page current page center
		for( int i = 0 ; i <numMaxPages  ; i ++ ){
			ind_spr[i] = PackedSprite.Instantiate( link_spr );
			ind_spr[i].CalcCamera = CalcCamera.GetCamera;
			ind_spr[i].transform.position = calcoffset( new Vector3( mIndLeftSidePos + 40*i, 586, 15.9f ));
			ind_spr[i].PlayAnim( ( i == mNowPage )? 2 : 1 );
			ind_spr[i].Hide( false );
		}
		updatepageitems();
		mIsLinkScreen = true;
		
		spr = null;
		link_spr = null;
		Resources.UnloadUnusedAssets();						// リソース未使用アセットの解放
		Global.CameraFade.StartFade(new Color(1.0f, 1.0f, 1.0f, 0.0f), 0.2f, ScFadeInDelegate);
	}
	
	/// <summary>
	/// Destroys the background, buttons, images and indicator dots and nulls the arrays. Link
	/// texts, drag arrows and the opening helper sprites are not touched. bg_spr is not nulled, but
	/// Unity's destroyed-object check makes the test false on later calls.
	/// </summary>
	private void SprRelease()
	{

		if (bg_spr) Destroy(bg_spr.gameObject);
		
		if( button_spr != null ){
			for( int i = 0 ; i <button_spr.Length ; i ++ ){
				if (button_spr[i]) Destroy(button_spr[i].gameObject);
			}
			button_spr = null;
		}
		if( img_spr != null ){
			for( int i = 0 ; i <img_spr.Length ; i ++ ){
				if (img_spr[i]) Destroy(img_spr[i].gameObject);
			}
			img_spr = null;
		}
		if( ind_spr != null ){
			for( int i = 0 ; i <ind_spr.Length ; i ++ ){
				if (ind_spr[i]) Destroy(ind_spr[i].gameObject);
			}
			ind_spr = null;
		}
	}
	#endregion
	
	#region CalcOffset

	/// <summary>
	/// Maps a 960x640 layout point with y down to world coordinates centred on the screen with y
	/// up; z passes through. On phone the scale is 1.5, so x 480 gives 720 - 720 = 0. On iPad the
	/// height scale is 960/640/1.125 and the y offset is 53.33, so y 320 gives 480 - (53.33 +
	/// 426.67) = 0. The layout centre lands on the origin in both cases.
	/// </summary>
	private static Vector3 calcoffset(Vector3 inpos)
	{
		return new Vector3(inpos.x * mBaseScaleW - mBasewidth/2,
		                   mBaseheight/2 - (mBaseOffsetY + inpos.y*mBaseScaleH),
		                   inpos.z);
	}
	
	
	/// <summary>
	/// Returns the layout rect unchanged on phone. Otherwise it shrinks the rect around the layout
	/// centre (480, 320) by 960/1024 horizontally and 640/768 vertically. For example, x 38 becomes
	/// (38 - 480) * 0.9375 + 480 = 65.625.
	/// </summary>
	private Rect calctouchoffset( Rect inRect )
	{
		Rect	tmpRect;
		tmpRect = new Rect();
		if( mYtouchscale == 1 ){
			tmpRect.x = inRect.x;
			tmpRect.y = inRect.y;
			tmpRect.width = inRect.width;
			tmpRect.height = inRect.height;
		}else{
			float	base_wscale = 960.0f/1024.0f;
			float	base_hscale = 640.0f/768.0f;
			tmpRect.x = (inRect.x - 480)*base_wscale + 480;
			tmpRect.y = (inRect.y - 320)*base_hscale + 320;
			tmpRect.width = inRect.width*base_wscale;
			tmpRect.height = inRect.height*base_hscale;
		}
		return tmpRect;
	}

	/// <summary>
	/// Clones the text template for the current language; callers then set camera, size and
	/// visibility.
	/// </summary>
	private SpriteText getInstantiate()
	{
		if( isJP ){
			return Instantiate( textbase ) as SpriteText;
		}
		return Instantiate( textbaseE ) as SpriteText;
	}
#endregion

	#region 初期化
	// Use this for initialization
	private void Start () {
		
		// The order of the steps below matters. The scale statics must be set before anything
		// calls calcoffset. The link texts must exist before TitleSprSet hides them. MORE_LIST
		// must be chosen before the page count. The backup check can leave the scene before any
		// title sprite is built.
		if( Global.LanguageType == Global.eLanguageType.JA ){
			IsRegionJapanese = true;
		}else{
			IsRegionJapanese = false;
		}
		
		CalcCamera.GetCalcCamera.SetCalcCameraMode( CalcCamera.eCalcCameraMode.UI );
		// フレーム指定
		CameraFadeSideFrame.FrameObject.SetFrameDirectry( "UI_Title" );
		
		
		mUITouch.Start();
		mUITouch.SetFlicLimitX(48.0f);
		Camera tmpCamera = CalcCamera.GetCamera;

		// The iPad layout keeps the 960-high world but narrows the width to 1440/1.125 = 1280. The
		// y offset then centres the 640 layout rows inside the taller view.
		if( CalcCamera.IsNeedIPadScreenProccess() ){
			mYtouchscale = 1.125f;
			mBasewidth = 1440.0f / mYtouchscale;
			mBaseheight = 960.0f;
			mBaseScaleW = mBasewidth / 960.0f;
			mBaseScaleH = mBaseheight / 640.0f / mYtouchscale;
			mBaseOffsetY = (960.0f - (960.0f / mYtouchscale)) / 2.0f;
			textsize = 42.5f;
		}else{
			mYtouchscale = 1.0f;
			mBasewidth = 1440;
			mBaseheight = 960;
			mBaseScaleW = mBasewidth/960;
			mBaseScaleH = mBaseheight/640;
			mBaseOffsetY = 0;
		}

		isJP = Global.LanguageType == Global.eLanguageType.JA;
		if( !isJP)
		{
			if( CalcCamera.IsNeedIPadScreenProccess() )
			{
				textsize = 33.75f;
			}
			else
			{
				textsize = 38;
			}
		}

		// In iPad mode the camera found as DebugCamera has its orthographic size set to 512.
		if( mYtouchscale != 1.0f ){
			
			GameObject obj = GameObject.Find("DebugCamera");
			Camera cam = obj.GetComponent("Camera") as Camera;
			
			cam.orthographicSize = 512;
		}


		MiscParam.GetMiscParam.makeGameCenterText();

		// setting link ( target device )
		if( isJP ){
			if( mYtouchscale == 1.0f ){
				MORE_LIST = MORE_IPHONE_JP;
			}else{
				MORE_LIST = MORE_IPAD_JP;
			}
		}else{
			if( mYtouchscale == 1.0f ){
				MORE_LIST = MORE_IPHONE_EN;
			}else{
				MORE_LIST = MORE_IPAD_EN;
			}
		}
		numOfItems	= MORE_LIST.Length;
		// Rounds up. For example, 10 items give 1 page plus 1 for the remainder, so 2 pages.
		numMaxPages = numOfItems / cPerPageItems;		// item total / per item out 0 items by paging
		if( numOfItems % cPerPageItems != 0 ){
			numMaxPages ++;
		}
		
		for( int i = 0 ; i < 18 ; i ++ ){
			link_text[i] = getInstantiate();
			link_text[i].CalcCamera = CalcCamera.GetCamera;
			link_text[i].SetCharacterSize(textsize);
			link_text[i].Hide ( true );
		}

		// ドラッグ中の左右アイコン
		PackedSprite touch_spr = PackedSprite.LoadFromResource( reslinkstr );
		lefttouch_spr = PackedSprite.Instantiate( touch_spr );
		lefttouch_spr.CalcCamera = CalcCamera.GetCamera;
		lefttouch_spr.transform.position = calcoffset( new Vector3( 64.0f, 320.0f, floating_distance ));
		lefttouch_spr.PlayAnim( (int)ANILK_.ComLeftTouch );
		lefttouch_spr.Hide( true );
		lefttouch_spr.gameObject.active = false;

		righttouch_spr = PackedSprite.Instantiate( touch_spr );
		righttouch_spr.CalcCamera = CalcCamera.GetCamera;
		righttouch_spr.transform.position = calcoffset( new Vector3( 846.0f, 320.0f, floating_distance ));
		righttouch_spr.PlayAnim( (int)ANILK_.ComRightTouch );
		righttouch_spr.Hide( true );
		righttouch_spr.gameObject.active = false;

		touch_spr = null;
		Resources.UnloadUnusedAssets();						// リソース未使用アセットの解放

		FieldManager.StaticInit( (FieldMap.eIdx)Global.GetFieldParam().FldMap );
		ChapterInit.Init();

		// バックアップデータ有無確認
		S_BackUp_AccessCheck();
		if( IsBackUpInit )
		{
			MiscParam.GetMiscParam.mbsMenuKind = MiscParam.MBSMENU_.FIRSTINIT;
			Utility.ChangeLoadLevel( "UI_MbsRank" );
			return;
		}
		if( IsBackUpError )
		{
			MiscParam.GetMiscParam.mbsMenuKind = MiscParam.MBSMENU_.BROKENDATA;
			Utility.ChangeLoadLevel( "UI_MbsRank" );
			return;
		}

		// 購入情報の復元
		IABRestoreProcess restore = GetComponent("IABRestoreProcess") as IABRestoreProcess;
		restore.StartRestore( (int count) => {
			if( count > 0 ){
				SaveLoad.BackUpProcess.SaveProcess();
			}
		});

		// Unless returning from PDLC, every title sprite is set to black and fully transparent, so
		// the BTNANIM step can fade them in from zero.
		TitleSprSet();
		if( !isPLDC )
		{
			for( int i = 0 ; i < (int)SprID.MAX ; i ++ ){
				img_spr[i].SetColor( new Color(0,0,0,0) );
			}
			for( int i = 0 ; i < (int)BtnID.MAX ; i ++ ){
				button_spr[i].SetColor( new Color(0,0,0,0) );
			}
		}
		mUITouch.ResetState();
		
		// ソーシャル認証
		if( !MiscParam.GetMiscParam.IsSocialAuthed && !Global.IsOneceTryAuthentication){
			Global.IsOneceTryAuthentication = true;
			Social.localUser.Authenticate ((bool success) => {
				if (success == true) {
					MiscParam.GetMiscParam.IsSocialAuthed = true;
					MiscParam.GetMiscParam.UpdateGetAchieve();
					UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
				}
			});
		}

//--------------------- TWITTER
		UITextControl.RequestTwitter();
//--------------------- TWITTER

		logoanim = new titlelogo();
		baseanim = new titlebase();
		boxanim = new solobox();
		alphaanim = new btnalpha();
		mlogoanim = new makerlogo();
		oState = OpeningSeq.DELAY0;
		framecount = 1.0f;
		// Returning from PDLC starts every helper in its finished state and jumps straight to
		// BTNANIM. btnalpha then already holds alpha 1, so the title appears fully lit on the
		// first frame.
		if( isPLDC == true )
		{
			mOnTitleAnim = true;
			mOnAnimation = false;
			
			logoanim.Hide( false );
			baseanim.Hide( false );
			boxanim.Hide( false );
			
			oState = OpeningSeq.BTNANIM;
			
			keycancel = true;
			baseanim.start( keycancel );
			logoanim.start( keycancel );
			boxanim.start( keycancel );
			alphaanim.start( keycancel );
			isPLDC = false;
		}
		else
		{
			mOnTitleAnim = true;
			keycancel = false;
		}
		
		mUITouch.ResetState(); //スクリーンファイルのタッチ情報を初期化
	}

	#endregion


	// Update is called once per frame
	void Update () {

		// Touch is polled before anything else so every handler this frame sees the same state.
		// The opening sequence runs first; button input follows only after it ends, and only while
		// no fade or scroll is running.
		mUITouch.Update();
		if( mMainFlg ){				//フラグ

			if( mOnTitleAnim ){

				switch( oState )
				{
				// Touching skips the 1-second wait only for players with a backup save. keycancel
				// then makes the first logo start fully visible.
				case OpeningSeq.DELAY0:
					if( framecount > 0.0f ){
						framecount -= Time.deltaTime;
						if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
							framecount = 0.0f;
							keycancel = true;
							keyrelease = false;
						}
						if( framecount <= 0.0f ){
							oState = OpeningSeq.SQEXLOGO;
							framecount = 0.0f;
							// Starts the first maker logo (animation 19). keycancel is consumed
							// here so later stages begin unskipped unless the player taps again.
							mlogoanim.start( 19, keycancel );
							keycancel = false;
						}
					}
					break;

				case OpeningSeq.SQEXLOGO:
					mlogoanim.update();
					if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
						// keyrelease requires the finger to lift between cancels, so one long
						// press cannot skip both logos in a row.
						if( keyrelease )
						{
							mlogoanim.cancel();
							keycancel = true;
							keyrelease = false;
						}
					}
					else
					{
						keyrelease = true;
					}
					if( !mlogoanim.isActive() ){
						mlogoanim.start( 18, keycancel );
						oState = OpeningSeq.HANDLOGO;
						keycancel = false;
					}
					break;
				case OpeningSeq.HANDLOGO:
					mlogoanim.update();
					if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
						if( keyrelease )
						{
							mlogoanim.cancel();
							keycancel = true;
						}
					}
					else
					{
						keyrelease = true;
					}
					// After the second logo (animation 18), a skip starts every remaining helper
					// in its final state and jumps to BTNANIM.
					if( !mlogoanim.isActive() ){
						baseanim.start( keycancel );
						oState = OpeningSeq.TITLEBASE;
						if( keycancel )
						{
							logoanim.start( keycancel );
							boxanim.start( keycancel );
							alphaanim.start( keycancel );
							oState = OpeningSeq.BTNANIM;
						}
					}
					break;
					
				case OpeningSeq.TITLEBASE:
					baseanim.update();
					if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
						baseanim.cancel();
						keycancel = true;
					}
					if( baseanim.isStay() ){
						oState = OpeningSeq.DELAY1;
						if( keycancel )
						{
							framecount = 0.0f;
						}else{
							// These holds count frames, not seconds, unlike DELAY0. The TITLEBASE,
							// TITLELOGO and SOLOLOGO holds are 62, 34 and 55 frames.
							framecount = 62.0f;
						}
					}
					break;
					
				case OpeningSeq.DELAY1:
					if( framecount <= 0.0f )
					{
						oState = OpeningSeq.TITLELOGO;
						logoanim.start( keycancel );
						// The base's first sprite fades out over the same 1.47 seconds that the
						// logo fades in, swapping the two.
						baseanim.SetExchange();
						if( keycancel )
						{
							boxanim.start( keycancel );
							alphaanim.start( keycancel );
							oState = OpeningSeq.BTNANIM;
						}
					}else{
						framecount --;
						if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
							keycancel = true;
							framecount = 0.0f;
							mUITouch.ResetState();
						}
					}
					break;
					
				case OpeningSeq.TITLELOGO:
					if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
						keycancel = true;
						logoanim.cancel();
						baseanim.cancel();
					}
					logoanim.update();
					baseanim.update();
					if( logoanim.isStay() ){
						oState = OpeningSeq.DELAY2;
						if( keycancel )
						{
							framecount = 0.0f;
						}else{
							framecount = 34.0f;
						}
					}
					break;
					
				case OpeningSeq.DELAY2:
					if( framecount <= 0.0f )
					{
						oState = OpeningSeq.SOLOLOGO;
						boxanim.start( keycancel );
						if( keycancel )
						{
							alphaanim.start( keycancel );
							oState = OpeningSeq.BTNANIM;
						}
					}else{
						framecount --;
						if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
							keycancel = true;
							framecount = 0.0f;
							mUITouch.ResetState();
						}
					}
					break;
					
				case OpeningSeq.SOLOLOGO:
					if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
						keycancel = true;
						boxanim.cancel();
					}
					boxanim.update();
					if( boxanim.isStay() ){
						oState = OpeningSeq.DELAY3;
						if( keycancel )
						{
							framecount = 0.0f;
						}else{
							framecount = 55.0f;
						}
					}
					break;
					
				case OpeningSeq.DELAY3:
					if( framecount <= 0.0f )
					{
						oState = OpeningSeq.BTNANIM;
						alphaanim.start( keycancel );
					}else{
						framecount --;
						if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
							keycancel = true;
							framecount = 0.0f;
							mUITouch.ResetState();
						}
					}
					break;
					
				case OpeningSeq.BTNANIM:
					if( mUITouch.isActiveRect(new Rect(1.0f,1.0f,960.0f,640.0f)) && IsBackUpSave ){
						keycancel = true;
						alphaanim.cancel();
					}
					alphaanim.update();

					// One alpha drives every title image and button. Continue gets half of it when
					// unusable, matching the dimming in TitleSprSet.
					float scalaralpha = alphaanim.Getalpha();

					for( int i = 0 ; i < (int)SprID.MAX ; i ++ ){
						img_spr[i].SetColor(
							new Color(scalaralpha,scalaralpha,scalaralpha,scalaralpha)
							);
					}
					for( int i = 0 ; i < (int)BtnID.MAX ; i ++ ){
						if( (i == (int)BtnID.Continue) && !IsBackUpSave ){
							button_spr[i].SetColor(
								new Color(scalaralpha/2.0f,scalaralpha/2.0f,scalaralpha/2.0f,scalaralpha/2.0f)
								);							
						}else{

							button_spr[i].SetColor(
								new Color(scalaralpha,scalaralpha,scalaralpha,scalaralpha)
								);
						}
					}

					// The title BGM starts only once the buttons are fully visible. The 0.5-second
					// buttonanimdelay delays the first flash.
					if( alphaanim.isStay() ){
						mOnTitleAnim = false;
						oState = OpeningSeq.READY;
						
						SoundManager.PlayBGM( SoundManager.eBGMLabel.title );		// START TITLE BGM
						
						buttonanimdelay = 0.50f;
						mUITouch.ResetState();
					}
					break;
				}

			}else if( !mOnAnimation ){
				if( !mIsLinkScreen ){
					titlebtnfunc();
				}else{
					linkbtnfunc();
				}
			}

			if( !mIsLinkScreen  ){
				if( !mOnTitleAnim ){
					buttonanim();
				}
			}else{
				pagedraw();
				touchiconanim();
			}
		}
	}

	private void TextTerminate()
	{
	}
	
	//===========================================================================

	#region メーカーロゴ表示

	private class makerlogo
	{
		// 表示時間。
		private const float staytime = 1.0f;
		// ロゴのフェード時間。
		private const float fadetime = 1.0f;
		// ロゴのキャンセルフェード時間。
		private const float canceltime = 1.0f/6.0f;


		// 制御開始。
		private bool active;

		// フレームカウンタ。
		private float framecount;

		// ロゴのスプライト。
		private PackedSprite logospr;
		// 透過度
		private float alpha;
		private State_ state;

		/// <summary>
		/// Shows one full-screen maker logo: 1 second fade-in, 1 second hold, 1 second fade-out.
		/// The sprite starts inactive and transparent, and start() chooses which animation it
		/// shows.
		/// </summary>
		public makerlogo()
		{
			logospr = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource( resstr ) );
			logospr.CalcCamera = CalcCamera.GetCamera;
			logospr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
			logospr.transform.position =
				new Vector3( 0.5f, 0.5f, mainframe_distance );

			logospr.SetColor( new Color( 0, 0, 0, 0 ) );

			logospr.gameObject.active = false;

			state = State_.NONE;
		}
		
		/// <summary>
		/// Runs only from NONE, so a start during a running logo is ignored. With keycancel the
		/// logo skips its fade-in and begins its hold fully visible.
		/// </summary>
		public void start( int animno, bool keycancel )
		{
			// 透過0である＝制御していないならば
			// と言う前提で処理。
			if( state == State_.NONE )
			{
				logospr.gameObject.active = true;
				logospr.PlayAnim( animno );

				framecount = 0.0f;
				alpha = 0.0f;
				active = true;

				// フェードインへ
				state = State_.FADEIN;
				if( keycancel )
				{
					alpha = 1.0f;
					state = State_.STAY;
					logospr.SetColor( new Color( 1, 1, 1, 1 ) );
				}
			}
		}
		
		// 更新
		public void update()
		{
			if( active )
			{
				switch (state)
				{
				case State_.FADEIN:
					// インへ
					alpha += Time.deltaTime / fadetime;
					if( alpha >= 1.0f )
					{
						// ロゴ表示開始
						alpha = 1.0f;
						state = State_.STAY;
						framecount = 0.0f;
					}
					logospr.SetColor( new Color( alpha, alpha, alpha, alpha ) );
					break;
				case State_.STAY:
					framecount += Time.deltaTime;
					if( framecount >= staytime )
					{
						// ロゴ表示終わり
						framecount = 0.0f;
						state = State_.FADEOUT;
						
					}
					break;
				case State_.FADEOUT:
					alpha -= Time.deltaTime / fadetime;
					if( alpha <= 0.0f )
					{
						term();
					}
					logospr.SetColor ( new Color( alpha, alpha, alpha, alpha));
					break;
				// Fades out over a sixth of a second and then calls term, like the normal
				// fade-out.
				case State_.CANCELFADE:
					alpha -= Time.deltaTime / canceltime;
					if( alpha <= 0.0f )
					{
						term();
					}
					logospr.SetColor ( new Color( alpha, alpha, alpha, alpha) );
					break;
				}
			}
		}
		
		// 終了
		public void term()
		{
			// 制御しない。
			active = false;
			// 非表示にして終了。
			logospr.gameObject.active = false;
			state = State_.NONE;
		}
		
		// 強制キャンセル
		public void cancel()
		{
			// A cancel during fade-in jumps to full visibility and restarts the hold. A cancel
			// during the hold or fade-out ends the logo at once, so isActive turns false.
			if( active )
			{
				if( state == State_.FADEIN )
				{
					alpha = 1.0f;
					state = State_.STAY;
					framecount = 0.0f;
					logospr.SetColor( new Color( 1, 1, 1, 1 ) );
				}
				else if( state == State_.FADEOUT ||
				         state == State_.STAY )
				{
					term();
				}
			}
		}
		// 起動している？
		public bool isActive()
		{
			return active;
		}

		private enum State_ {
			NONE = 0,
			FADEIN,					// Makerロゴ
			STAY,
			FADEOUT,
			CANCELFADE,
		}
	}
	#endregion

	#region タイトル本体
	// OpeningSeqタイプの列挙型
	private enum OpeningSeq{
		DELAY0,
		SQEXLOGO,
		HANDLOGO,
		TITLEBASE,
		DELAY1,
		TITLELOGO,
		DELAY2,
		SOLOLOGO,
		DELAY3,
		BTNANIM,
		READY
	}
	
	// タイトルベースの制御。
	private class titlebase
	{
		private const float fadetime = 1.0f;
		/// <summary>
		/// Multiplied by deltaTime, so EXCHANGE lasts 1.4666666 seconds, the same as titlelogo's
		/// animation time.
		/// </summary>
		private const float fadeouttime = 1.0f/1.4666666f;
		
		// 透過率
		private float alpha;
		private PackedSprite spr;
		private PackedSprite spr2;
		private State_ state;

		/// <summary>
		/// Two layers of the language's title base: animation 0 fades in, and animation 1 sits 0.01
		/// deeper and is shown once the fade ends. Both start inactive.
		/// </summary>
		public titlebase()
		{
			// タイトルベースのスプライト。
			spr = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource( isJP?resstr2:resstr2E ) );
			spr.CalcCamera = CalcCamera.GetCamera;
			spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
			spr.PlayAnim( 0 );
			spr.transform.position =
				new Vector3( 0.5f, 0.5f, mainframe_distance );
			spr.SetColor( new Color( 0, 0, 0, 0 ) );
			spr.Hide( false );
			spr.gameObject.active = false;

			// タイトルベースのスプライト。
			spr2 = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource( isJP?resstr2:resstr2E ) );
			spr2.CalcCamera = CalcCamera.GetCamera;
			spr2.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
			spr2.PlayAnim( 1 );
			spr2.transform.position =
				new Vector3( 0.5f, 0.5f, mainframe_distance + 0.01f );
			spr2.Hide( false );
			spr2.gameObject.active = false;

			state = State_.NONE;
		}
		
		// 制御開始
		public void start( bool keycancel )
		{
			// Runs only from NONE. With keycancel it shows the second layer alone and enters
			// CANCEL, which isStay also accepts.
			if( state == State_.NONE )
			{
				state = State_.FADEIN;
				alpha = 0.0f;
				spr.gameObject.active = true;
				if( keycancel )
				{
					spr.gameObject.active = false;
					spr2.gameObject.active = true;
					state = State_.CANCEL;
				}
			}
		}
		
		// 更新
		public void update()
		{
			switch( state )
			{
			case State_.FADEIN:
				alpha += Time.deltaTime / fadetime;
				if( alpha >= 1.0f )
				{
					alpha = 1.0f;
					state = State_.STAY;
					spr2.gameObject.active = true;
				}
				spr.SetColor( new Color( alpha, alpha, alpha, alpha ) );
				break;
			// Fades the first layer out while the second stays put. Reaching zero deactivates the
			// first layer and parks the state in HOLD.
			case State_.EXCHANGE:
				alpha -= Time.deltaTime * fadeouttime;
				if( alpha <= 0.0f )
				{
					alpha = 0.0f;
					state = State_.HOLD;
					spr.gameObject.active = false;
				}
				spr.SetColor( new Color( 1, 1, 1, alpha ) );
				break;
			}
		}
		
		// フェード中？
		public bool isStay()
		{
			// HOLD is excluded, but Update only checks isStay before calling SetExchange.
			return( state == State_.STAY || state == State_.CANCEL );
		}

		public void SetExchange()
		{
			// 入れ替えステートへ。
			state = State_.EXCHANGE;
		}

		public void Hide( bool flg )
		{
			spr.Hide( flg );
			spr2.Hide( flg );
		}

		// 終了
		public void term()
		{
			// 何もしない状態に
			state = State_.NONE;
			// 非表示
			spr.gameObject.active = false;
			spr2.gameObject.active = false;
		}
		
		// 強制キャンセル
		public void cancel()
		{
			spr.gameObject.active = false;
			spr2.gameObject.active = true;
			state = State_.CANCEL;
		}
		
		private enum State_ {
			NONE = 0,
			FADEIN,					// タイトルベースをフェードイン。
			EXCHANGE,				// タイトルロゴ入れ替えフェード中。
			STAY,
			HOLD,
			CANCEL,
		}
	}
	
	// タイトルロゴの制御。
	private class titlelogo
	{
		private const float animtime = 1.4666666f;
		private const float moveheight = 96.0f-26.0f;
		
		// 透過率：白部分
		private float alpha1;
		// 透過率：色部分
		private float alpha2;
		
		// タイトルロゴのスプライト。
		private PackedSprite spr1;
		// タイトルロゴのスプライト。
		private PackedSprite spr2;
		// タイトルロゴのスプライト。
		private PackedSprite spr3;
		// 座標：色部分
		private float pos;
		// フレームカウンタ
		private float framecount;
		private State_ state;
		

		/// <summary>
		/// Three logo parts with language-dependent animations. spr2 starts 70 units (moveheight)
		/// below its rest y of 96, and start and update raise it into place.
		/// </summary>
		public titlelogo()
		{
			// タイトルベースのスプライト。
			spr1 = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource( resstr ) );
			spr1.CalcCamera = CalcCamera.GetCamera;
			spr1.PlayAnim( isJP?24:32 );
			spr1.transform.position =
				calcoffset (new Vector3( 72, 22, 15.9f ));
			spr1.SetColor( new Color( 0, 0, 0, 0 ) );
			spr1.Hide( false );
			spr1.gameObject.active = false;

			// タイトルベースのスプライト。
			spr2 = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource( resstr ) );
			spr2.CalcCamera = CalcCamera.GetCamera;
			spr2.PlayAnim( isJP?20:27 );
			spr2.transform.position =
				calcoffset (new Vector3( 156,96+moveheight, 15.8f ));
			spr2.SetColor( new Color( 0, 0, 0, 0 ) );
			spr2.Hide( false );
			spr2.gameObject.active = false;
			
			// タイトルベースのスプライト。
			spr3 = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource( resstr ) );
			spr3.CalcCamera = CalcCamera.GetCamera;
			spr3.PlayAnim( isJP?25:31 );
			spr3.transform.position =
				calcoffset (new Vector3( isJP?264:294, isJP?270:222, 15.5f ));
			spr3.SetColor( new Color( 0, 0, 0, 0 ) );
			spr3.Hide( false );
			spr3.gameObject.active = false;

			state = State_.NONE;
		}
		
		// 制御開始
		public void start( bool keycancel )
		{
			if( state == State_.NONE )
			{
				alpha1 = 0.0f;
				alpha2 = 0.0f;
				pos = moveheight;
				framecount = 0.0f;
				state = State_.FADE;
				
				spr1.gameObject.active = true;
				spr2.gameObject.active = true;
				spr3.gameObject.active = true;
				
				if( keycancel )
				{
					spr1.SetColor( new Color( 1, 1, 1, 1 ) );
					spr2.SetColor( new Color( 1, 1, 1, 1 ) );
					spr3.SetColor( new Color( 1, 1, 1, 1 ) );
					spr2.transform.position =
						calcoffset( new Vector3( 156,96, 15.8f ));
					state = State_.STAY;
				}
			}
		}
		
		// 更新
		public void update()
		{
			switch( state )
			{
			case State_.FADE:
				// Eases over 1.47 seconds. Halfway through, the angle is π/4: alpha1 = 1 - cos =
				// 0.293, alpha2 = sin = 0.707, and the offset is 70 - 0.707 * 70 = 20.5. The
				// coloured part rises and appears early while the white parts come in late.
				framecount += Time.deltaTime;
				if( framecount >= animtime )
				{
					framecount = animtime;
					state = State_.STAY;
					alpha1 = 1.0f;
					alpha2 = 1.0f;
					pos = 0.0f;
				}else{
					alpha1 = 1.0f-Mathf.Cos( (float)Math.PI*0.5f*framecount/animtime );
					alpha2 = Mathf.Sin( (float)Math.PI*0.5f*framecount/animtime );
					pos = moveheight - Mathf.Sin( (float)Math.PI*0.5f*framecount/animtime )*moveheight;
				}
				spr1.SetColor( new Color( alpha1, alpha1, alpha1, alpha1 ) );
				spr3.SetColor( new Color( alpha1, alpha1, alpha1, alpha1 ) );
				spr2.SetColor( new Color( alpha2, alpha2, alpha2, alpha2 ) );
				spr2.transform.position =
					calcoffset( new Vector3( 156f,96f+pos, 15.8f ));
				break;
			}
		}
		
		// 表示切り替え
		public void Hide( bool flg )
		{
			spr1.Hide( flg );
			spr2.Hide( flg );
			spr3.Hide( flg );
		}

		// フェード中？
		public bool isStay()
		{
			return state == State_.STAY;
		}
		
		// 終了
		public void term()
		{
			// 何もしない状態に
			state = State_.NONE;
			// 非表示
			spr1.gameObject.active = false;
			spr2.gameObject.active = false;
			spr3.gameObject.active = false;
		}
		
		// 強制キャンセル
		public void cancel()
		{
			spr1.SetColor( new Color( 1, 1, 1, 1 ) );
			spr2.SetColor( new Color( 1, 1, 1, 1 ) );
			spr3.SetColor( new Color( 1, 1, 1, 1 ) );
			spr2.transform.position =
				calcoffset( new Vector3( 156,96, 15.8f ));
			state = State_.STAY;
		}
		
		private enum State_ {
			NONE = 0,
			FADE,					// タイトルベースをフェード演出
			STAY,
		}
	}
	
	// SOLO BOXの制御。
	private class solobox
	{
		private const float animtime = 0.5f;
		private const float animtime1 = 0.25f;
		private const float xmaxscale = 0.5f;
		private const float ymaxscale = 0.35f;
		
		// 透過率：フレーム部分
		private float alpha1;
		// 透過率：ボックス部分
		private float alpha2;
		
		// ロゴのスプライト。説明文2
		private PackedSprite spr1;
		// ロゴのスプライト。説明文
		private PackedSprite spr2;
		// スケール
		private float scalex;
		// スケール
		private float scaley;
		// フレームカウンタ
		private float framecount;
		private State_ state;

		/// <summary>
		/// spr1 is a fixed text sprite. spr2 is anchored by texture offset and starts scaled 1.5 by
		/// 1.35, shrinking to normal size as it appears.
		/// </summary>
		public solobox()
		{
			// ロゴのスプライト。説明文
			spr1 = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource( resstr ) );
			spr1.CalcCamera = CalcCamera.GetCamera;
			spr1.PlayAnim( isJP?22:30 );
			spr1.transform.position =
				calcoffset(new Vector3( 584, 206, 15.7f ));
			spr1.SetColor( new Color( 0, 0, 0, 0 ) );
			spr1.Hide( false );
			spr1.gameObject.active = false;

			// ロゴのスプライト。説明文2
			spr2 = PackedSprite.Instantiate(
				PackedSprite.LoadFromResource( resstr ) );
			spr2.CalcCamera = CalcCamera.GetCamera;
			spr2.SetAnchor( SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET );
			spr2.PlayAnim( isJP?21:29 );
			spr2.transform.position =
				calcoffset (new Vector3( 780, 305, 15.6f ));
			spr2.transform.localScale = new Vector3( 1.5f, 1.35f, 1.0f );
			spr2.SetColor( new Color( 0, 0, 0, 0 ) );
			spr2.Hide( false );
			spr2.gameObject.active = false;

			state = State_.NONE;
		}
		
		// 制御開始
		public void start( bool keycancel )
		{
			if( state == State_.NONE )
			{
				framecount = 0.0f;
				alpha1 = 0.0f;
				alpha2 = 0.0f;
				scalex = xmaxscale;
				scaley = ymaxscale;
				
				state = State_.FADE;
				
				spr1.gameObject.active = true;
				spr2.gameObject.active = true;
				
				if( keycancel )
				{
					spr1.SetColor( new Color( 1, 1, 1, 1 ) );
					spr2.SetColor( new Color( 1, 1, 1, 1 ) );
					spr2.transform.localScale = 
						new Vector3( 1.0f, 1.0f, 1.0f );
					state = State_.STAY;
				}
			}
		}
		
		// 更新
		public void update()
		{
			// spr1 reaches full at 0.25 seconds, while spr2 brightens and shrinks linearly over
			// 0.5 seconds. At 0.25 seconds: alpha1 = 1, alpha2 = 0.5, scale 1.25 by 1.175. The
			// three-argument Color leaves alpha at 1, so this fade changes brightness only.
			if( state == State_.FADE )
			{
				framecount += Time.deltaTime;
				if( framecount >= animtime )
				{
					state = State_.STAY;
					framecount = animtime;
					alpha1 = 1.0f;
					alpha2 = 1.0f;
					scalex = 0.0f;
					scaley = 0.0f;
				}else{
					alpha1 = framecount/animtime1;
					if( alpha1 >= 1.0f) alpha1 = 1.0f;
					alpha2 = framecount/animtime;
					scalex = xmaxscale - framecount/animtime*xmaxscale;
					scaley = ymaxscale - framecount/animtime*ymaxscale;
				}
				spr1.SetColor( new Color( alpha1, alpha1, alpha1 ) );
				spr2.SetColor( new Color( alpha2, alpha2, alpha2 ) );
				spr2.transform.localScale = 
					new Vector3( 1.0f+scalex, 1.0f+scaley, 1.0f );
				
			}
		}
		
		public void Hide( bool flg )
		{
			spr1.Hide( flg );
			spr2.Hide( flg );
		}	
					
		// フェード中？
		public bool isStay()
		{
			return state == State_.STAY;
		}
		
		// 終了
		public void term()
		{
			// 何もしない状態に
			state = State_.NONE;
			// 非表示
			spr1.gameObject.active = false;
			spr2.gameObject.active = false;
		}
		
		// 強制キャンセル
		public void cancel()
		{
			// Jumps to full colour and normal scale and reports stay.
			spr1.SetColor( new Color( 1, 1, 1, 1 ) );
			spr2.SetColor( new Color( 1, 1, 1, 1 ) );
			spr2.transform.localScale = 
				new Vector3( 1.0f, 1.0f, 1.0f );
			state = State_.STAY;
		}
		
		
		private enum State_ {
			NONE = 0,
			FADE,					// Solo box　描画
			STAY,
		}
	}
	
	// メニュー全般のボタン表示アルファ。
	private class btnalpha
	{
		// フレーム単位。
		private const float frame = 1.0f/60.0f*7.0f;
		
		// アルファ
		private float alpha;
		private State_ state;
		

		/// <summary>
		/// Only a number between 0 and 1. Update reads Getalpha each frame and applies it to every
		/// title sprite.
		/// </summary>
		public btnalpha()
		{
			state = State_.NONE;
			alpha = 0.0f;
		}
		// 開始
		public void start( bool keycancel )
		{
			// Runs only from NONE. keycancel starts the value at 1 and in STAY.
			if( state == State_.NONE )
			{
				state = State_.FADE;
				alpha = 0.0f;
				if( keycancel )
				{
					alpha = 1.0f;
					state = State_.STAY;
				}
			}
		}
		
		// 更新
		public void update()
		{
			if( state == State_.FADE )
			{
				// frame is 7/60 of a second, so the buttons go from 0 to 1 in about 0.117 seconds.
				alpha += Time.deltaTime/frame;
				if( alpha >= 1.0f )
				{
					alpha = 1.0f;
					state = State_.STAY;
				}
			}
		}
		public float Getalpha()
		{
			return alpha;
		}
		// フェード中？
		public bool isStay()
		{
			return state == State_.STAY;
		}	

		// 終了
		public void term()
		{
			// 何もしない状態に
			state = State_.NONE;
			// 透過率を元に
			alpha = 0.0f;
		}
		
		// 強制キャンセル
		public void cancel()
		{
			// Jumps to fully visible. The next BTNANIM pass sees STAY and ends the opening.
			alpha = 1.0f;
			state = State_.STAY;
		}
		
		private enum State_ {
			NONE = 0,
			FADE,					// 変化
			STAY,					// 停止
		}
	}
	
	// タイトル本体の制御
	private bool mOnTitleAnim;

	// classInstanceInitialize
	private titlelogo logoanim;
	private titlebase baseanim;
	private solobox boxanim;
	private btnalpha alphaanim;
	private makerlogo mlogoanim;

	/// <summary>
	/// Current opening stage. Start sets DELAY0, or BTNANIM when returning from PDLC. READY means
	/// the opening has finished.
	/// </summary>
	private OpeningSeq oState;
	/// <summary>
	/// Set when a backup holder touches during the opening. It is passed to the next helper's start
	/// so skipped stages begin in their finished state, and cleared after the logo stages.
	/// </summary>
	private bool keycancel;
	/// <summary>
	/// Starts true so the first touch during a logo can cancel it. Cleared after a logo cancel
	/// until the finger lifts.
	/// </summary>
	private bool keyrelease = true;
	#endregion
	
	// PDLC画面から戻ったか
	static bool isPLDC = false;
}
