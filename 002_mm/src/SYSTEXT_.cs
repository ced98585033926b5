/*
 * Loads the language's system message text once, caches it, and returns one line by index with its
 * escape sequences turned into characters; Destroy drops the cache.
 */
using UnityEngine;
using System;



	public class SYSTEXT_
	{
		/// <summary>
		/// Loaded on the first GetMessage call and kept until Destroy.
		/// </summary>
		private static TextAsset texts;

		public enum SYSTEXT_L
		{
			TEST,
			ITEM_GET,
			KEYWORD_GET,
			KEYSHOT_GET,
			KEYMAIL,
			KEYWORD_GET_HELP,
			TOUCH_STROKE,
			TOUCH_SERCH,
			TOUCH_TENYEN,
			TOUCH_BRUSH,


			MAX
		}

		public static string GetMessage(int  num)
		{
			if(texts == null)
			{
				
				texts = new TextAsset();

				if(Global.LanguageType == Global.eLanguageType.JA)	
					texts = Resources.Load("Language/JA/message/system_message_J") as TextAsset;
				else																												
					texts = Resources.Load("Language/EN/message/system_message_E") as TextAsset;
			}
			
			String str = texts.text;
			// Each line of the file is one message, so num picks a line; an out-of-range num
			// throws.
			String[] buf = str.Split('\n');
			var  ret =  buf[num].Replace("\\xff", "ÿ");
			ret = 		ret.Replace("\\xd2", "Ò");
			ret = 		ret.Replace("\\xd1", "Ñ");
			ret = 		ret.Replace("\\xd0", "Ð");
			ret = 		ret.Replace("\\x22", "\"");
			
			
			if( Global.LanguageType == Global.eLanguageType.EN )
			{
				// These replacements apply only to English text.
				ret =		ret.Replace("--", "―");
				ret =		ret.Replace("$", "¥");
			}
			
			
				
			// A literal backslash-n in the file becomes a real line break.
			return ret.Replace("\\n", "\n");
				
		}

		/// <summary>
		/// The next GetMessage reloads the file for the current language.
		/// </summary>
		public  static void Destroy()
		{
			if(texts != null)
			{
				texts = null;
			}
		}
	}
