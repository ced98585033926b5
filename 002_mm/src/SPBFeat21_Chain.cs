/*
 * Draws four chain sprites, each placed along a fixed line segment across the battle camera's draw
 * rect. showChainSrc takes one state row from lengthTableRG. For each chain, OneChainDraw turns
 * the sprite to the segment's angle and puts its anchor at that fraction of the way from start to
 * end. Segment tables use a 256 by 192 grid scaled to the draw rect, and fractions outside 0..1
 * put the anchor beyond the segment ends. The sprites are created hidden, shown by the first draw,
 * and freed by Destroy.
 */
using System;
using UnityEngine;

public class SPBFeat21_Chain
{
	private PackedSprite[] chainSprites;

	private float pivotOffsetZ;

	private float[] priorityZ;

	private Rect rect;

	/// <summary>
	/// Each entry holds start x, start y, end x and end y in the 256x192 grid, plus a fifth value
	/// this class does not read.
	/// </summary>
	private int[][][] pos_RG = new int[2][][]
	{
		new int[2][]
		{
			new int[5]
			{
				160,
				0,
				64,
				192,
				0
			},
			new int[5]
			{
				256,
				48,
				0,
				112,
				0
			}
		},
		new int[2][]
		{
			new int[5]
			{
				92,
				0,
				140,
				192,
				0
			},
			new int[5]
			{
				256,
				190,
				0,
				56,
				0
			}
		}
	};

	private int[][][] pos_UG = new int[2][][]
	{
		new int[2][]
		{
			new int[5]
			{
				224,
				0,
				100,
				192,
				0
			},
			new int[5]
			{
				0,
				164,
				256,
				96,
				1
			}
		},
		new int[2][]
		{
			new int[5]
			{
				51,
				0,
				100,
				192,
				0
			},
			new int[5]
			{
				256,
				143,
				0,
				19,
				0
			}
		}
	};

	/// <summary>
	/// Rows are chain states 0 to 5 and columns are chains 0 to 3; each value is a fraction along
	/// that chain's segment.
	/// </summary>
	private float[,] lengthTableRG = new float[6, 4]
	{
		{
			-0.1f,
			0.25f,
			-0.1f,
			0.09375f
		},
		{
			-0.1f,
			0.75f,
			-0.1f,
			0.4375f
		},
		{
			1f / 6f,
			1.1f,
			5f / 12f,
			0.71875f
		},
		{
			5f / 12f,
			1.1f,
			5f / 6f,
			1.1f
		},
		{
			5f / 6f,
			1.1f,
			1.1f,
			1.1f
		},
		{
			1.1f,
			1.1f,
			1.1f,
			1.1f
		}
	};

	/// <summary>
	/// Only chain 3 is anchored on its left side; OneChainDraw uses 1 - length for it.
	/// </summary>
	private SpriteRoot.ANCHOR_METHOD[] anchors = new SpriteRoot.ANCHOR_METHOD[4]
	{
		SpriteRoot.ANCHOR_METHOD.MIDDLE_RIGHT,
		SpriteRoot.ANCHOR_METHOD.MIDDLE_RIGHT,
		SpriteRoot.ANCHOR_METHOD.MIDDLE_RIGHT,
		SpriteRoot.ANCHOR_METHOD.MIDDLE_LEFT
	};

	public int ChainArrayNum
	{
		get
		{
			// 24 values over 4 chains gives 6 states.
			return lengthTableRG.Length / 4;
		}
	}

	public SPBFeat21_Chain(float inPivotOffsetZ)
	{
		rect = BattleCamera.GetBattleCamera.CameraDrawRect;
		pivotOffsetZ = inPivotOffsetZ;
		chainSprites = new PackedSprite[4];
		priorityZ = new float[chainSprites.Length];
		for (int i = 0; i < chainSprites.Length; i++)
		{
			// With pivot 50 the chains sit at Z 50, 49.99, 49.98 and 49.97, so each one has its
			// own depth.
			priorityZ[i] = pivotOffsetZ - (float)i * 0.01f;
			chainSprites[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/PartnerBattle/21"), Vector3.zero, Quaternion.identity);
			chainSprites[i].CalcCamera = CalcCamera.GetCamera;
			chainSprites[i].transform.localScale = new Vector3(1.7f, 1.7f, 1f);
			chainSprites[i].Hide(true);
			chainSprites[i].PlayAnim("21_chain");
		}
	}

	private void OneChainDraw(PackedSprite OneChain, int world, int chainNum, float length)
	{
		int[][][] posTable = (world == 0) ? pos_RG : pos_UG;
		// Maps chain 0 to [0][0], chain 1 to [0][1], chain 2 to [1][0] and chain 3 to [1][1].
		int row = (chainNum > 1) ? 1 : 0;
		int column = chainNum % 2;
		float x = (float)posTable[row][column][0] * rect.width / 256f;
		float y = (float)posTable[row][column][1] * rect.height / 192f;
		float x2 = (float)posTable[row][column][2] * rect.width / 256f;
		float y2 = (float)posTable[row][column][3] * rect.height / 192f;
		Vector2 startPos = new Vector2(x, y);
		Vector2 endPos = new Vector2(x2, y2);
		Vector2 segment = endPos - startPos;
		// The angle in radians comes from the unit segment's x and is reflected to 2π minus that
		// when y > 0. A 256x192 rect with pos_RG chain 0 gives segment (-96, 192), acos(-0.447) ≈
		// 116.6°, reflected to about 243.4°.
		float angle = (float)Math.Acos((segment / segment.magnitude).x);
		if (segment.y > 0f)
		{
			angle = (float)(Math.PI * 2.0 - angle);
		}
		OneChain.SetAnchor(anchors[chainNum]);
		if (OneChain.Anchor == SpriteRoot.ANCHOR_METHOD.MIDDLE_LEFT)
		{
			length = 1f - length;
		}
		OneChain.transform.eulerAngles = new Vector3(1f, 1f, angle / (float)Math.PI * 180f);
		// The anchor goes to start + segment × length, shifted by the rect's minimum corner.
		OneChain.transform.position = CalcCamera.ScreenToGlobal(new Vector2(rect.xMin, rect.yMin) + startPos + segment * length, priorityZ[chainNum]);
		OneChain.name = chainNum.ToString();
		OneChain.Hide(false);
	}

	public void showChainSrc(int world, int state)
	{
		for (int i = 0; i < chainSprites.Length; i++)
		{
			// state selects a lengthTableRG row whatever world is, so world only changes the
			// segments; state must be between 0 and 5.
			OneChainDraw(chainSprites[i], world, i, lengthTableRG[state, i]);
		}
	}

	public void Destroy()
	{
		for (int i = 0; i < chainSprites.Length; i++)
		{
			if (chainSprites[i] != null)
			{
				chainSprites[i].Delete();
				UnityEngine.Object.Destroy(chainSprites[i].gameObject);
				// Entries are nulled so a second Destroy skips them.
				chainSprites[i] = null;
			}
		}
	}
}
