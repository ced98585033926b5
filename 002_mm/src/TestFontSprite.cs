using UnityEngine;

/// <summary>
/// A block of free text (player names, comments, scan captions) drawn in an area of its own. The
/// object made by iOSFontInit holds this component, a quad as wide as the area (what its renderer
/// bounds measure) and a child SpriteText with the text. Positions given to iOSFontPrintForUI are
/// layout coordinates (960x640, origin top-left), those given to iOSFontPrintEx world ones.
/// </summary>
public class TestFontSprite : MonoBehaviour
{
	/// <summary>
	/// Width of the drawing area (world units).
	/// </summary>
	public float mTextureWidth;

	private float mTextureHeight;
	private int mFontSize;
	private int mLineSpace;
	private bool mAutoLF = true;
	private bool mAlignCenter;
	private float mScale = 1.0f;
	private bool mIsiPad;
	private string mString = string.Empty;
	private SpriteText mText;
	private Mesh mMesh;

	/// <summary>
	/// Makes the text drawing object.
	/// </summary>
	public static GameObject iOSFontInit(int inFontSize)
	{
		GameObject obj = new GameObject("TestFontSprite");
		MeshFilter filter = obj.AddComponent<MeshFilter>();
		obj.AddComponent<MeshRenderer>();
		TestFontSprite font = obj.AddComponent<TestFontSprite>();
		font.mMesh = new Mesh();
		filter.sharedMesh = font.mMesh;

		GameObject textobj = new GameObject("Text");
		textobj.transform.parent = obj.transform;
		textobj.transform.localPosition = Vector3.zero;
		font.mText = textobj.AddComponent<SpriteText>();
		font.mFontSize = inFontSize;
		font.Apply();
		iOSFontHide(obj, true);
		return obj;
	}

	/// <summary>
	/// Sets the drawing area (world units).
	/// </summary>
	public static void iOSFontSetArea(GameObject inObj, int inWidth, int inHeight)
	{
		TestFontSprite font = Get(inObj);
		font.mScale = 1.0f;
		font.mTextureWidth = inWidth;
		font.mTextureHeight = inHeight;
		font.Apply();
	}

	/// <summary>
	/// Sets the drawing area (layout coordinates); to world units times 4/3 on iPad, else 1.5.
	/// </summary>
	public static void iOSFontSetAreaUI(GameObject inObj, int inWidth, int inHeight, bool inIsiPad)
	{
		TestFontSprite font = Get(inObj);
		font.mIsiPad = inIsiPad;
		font.mScale = inIsiPad ? 1280.0f / 960.0f : 1.5f;
		font.mTextureWidth = inWidth * font.mScale;
		font.mTextureHeight = inHeight * font.mScale;
		font.Apply();
	}

	/// <summary>
	/// Line breaks at the area's width.
	/// </summary>
	public static void iOSFontSetAutoLF(GameObject inObj, bool inAutoLF)
	{
		TestFontSprite font = Get(inObj);
		font.mAutoLF = inAutoLF;
		font.Apply();
	}

	/// <summary>
	/// Centres the text in the area.
	/// </summary>
	public static void iOSFontSetAlignCenter(GameObject inObj, bool inCenter)
	{
		TestFontSprite font = Get(inObj);
		font.mAlignCenter = inCenter;
		font.Apply();
	}

	/// <summary>
	/// Line spacing (dots).
	/// </summary>
	public static void iOSFontSetLineSpace(GameObject inObj, int inSpace)
	{
		TestFontSprite font = Get(inObj);
		font.mLineSpace = inSpace;
		font.Apply();
	}

	/// <summary>
	/// Draws at a layout position (the area's top left).
	/// </summary>
	public static void iOSFontPrintForUI(GameObject inObj, string inStr, Vector3 inPos, Color inColor)
	{
		TestFontSprite font = Get(inObj);
		Vector3 pos;
		if (font.mIsiPad) {
			pos = new Vector3(inPos.x * font.mScale - 640.0f, 480.0f - 160.0f / 3.0f - inPos.y * font.mScale, inPos.z);
		} else {
			pos = new Vector3(inPos.x * 1.5f - 720.0f, 480.0f - inPos.y * 1.5f, inPos.z);
		}
		iOSFontPrintEx(inObj, inStr, pos, inColor);
	}

	/// <summary>
	/// Draws at a world position (the area's top left).
	/// </summary>
	public static void iOSFontPrintEx(GameObject inObj, string inStr, Vector3 inPos, Color inColor)
	{
		TestFontSprite font = Get(inObj);
		font.mString = inStr ?? string.Empty;
		inObj.transform.position = inPos;
		font.mText.SetColor(inColor);
		font.mText.Text = font.mString;
		font.Apply();
		iOSFontHide(inObj, false);
	}

	/// <summary>
	/// Height of the drawn text (dots): lines x (font size + line spacing).
	/// </summary>
	public static float iOSFontGetHeight(GameObject inObj, bool inIsProccess)
	{
		TestFontSprite font = Get(inObj);
		return font.LineCount() * (font.mFontSize + font.mLineSpace);
	}

	/// <summary>
	/// Shows or hides the text.
	/// </summary>
	public static void iOSFontHide(GameObject inObj, bool inHide)
	{
		TestFontSprite font = Get(inObj);
		font.mText.Hide(inHide);
		inObj.GetComponent<MeshRenderer>().enabled = !inHide;
	}

	private static TestFontSprite Get(GameObject inObj)
	{
		return inObj.GetComponent<TestFontSprite>();
	}

	// Explicit line breaks, plus wraps at the area width when auto line feed is on.
	private int LineCount()
	{
		int perLine = (mAutoLF && mTextureWidth > 0.0f) ? (int)(mTextureWidth / (mFontSize * mScale)) : 0;
		int count = 0;
		foreach (string line in mString.Split('\n')) {
			if (perLine > 0 && line.Length > perLine) {
				count += (line.Length + perLine - 1) / perLine;
			} else {
				count++;
			}
		}
		return count;
	}

	private void Apply()
	{
		mText.SetCharacterSize(mFontSize * mScale);
		mText.SetLineSpacing(mFontSize > 0 ? (float)(mFontSize + mLineSpace) / mFontSize : 1.0f);
		mText.maxWidth = mAutoLF ? mTextureWidth : 0.0f;
		if (mAlignCenter) {
			mText.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
			mText.SetAlignment(SpriteText.Alignment_Type.Center);
			mText.transform.localPosition = new Vector3(mTextureWidth / 2.0f, 0.0f, 0.0f);
		} else {
			mText.SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
			mText.SetAlignment(SpriteText.Alignment_Type.Left);
			mText.transform.localPosition = Vector3.zero;
		}

		// The quad spans the area: its width is what renderer.bounds reports.
		float height = mTextureHeight > 0.0f ? mTextureHeight : LineCount() * (mFontSize + mLineSpace) * mScale;
		mMesh.vertices = new Vector3[] {
			new Vector3(0.0f, 0.0f, 0.0f),
			new Vector3(mTextureWidth, 0.0f, 0.0f),
			new Vector3(0.0f, -height, 0.0f),
			new Vector3(mTextureWidth, -height, 0.0f),
		};
	}
}
