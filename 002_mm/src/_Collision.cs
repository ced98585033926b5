/*
 * Holds a 2D position and a radius; the position starts at zero.
 */
using UnityEngine;

public class _Collision
{
	public Vector2 pos;

	public float radius { get; set; }

	public _Collision()
	{
		pos = default(Vector2);
	}
}
