/*
 * Static helpers that build new Vector2 values for copying, sums, differences, scaling, scaled
 * addition, dot and 2D cross products, distance, length and normalisation.
 */
using UnityEngine;

static class VEC2D{
	public static Vector2 Copy(Vector2 a)
	{
		return new Vector2{ x = a.x , y = a.y };		
	}

	public static Vector2 Add(Vector2 a, Vector2 b)
	{
		return new Vector2{ x = a.x + b.x , y = a.y + b.y };		
	}
	
	public static Vector2 Subtract(Vector2 a, Vector2 b)
	{
		return new Vector2{ x = a.x - b.x , y = a.y - b.y };		
	}
	
	public static Vector2 Mult(float a, Vector2 v1)
	{
		return new Vector2{ x = v1.x * a , y = v1.y * a };
	}
	
	/// <summary>
	/// This returns v2 + a·v1. The spark uses it to advance a position by speed times direction.
	/// </summary>
	public static Vector2 MultAdd(float a, Vector2 v1, Vector2 v2)
	{
		return new Vector2{ x = v2.x + a * v1.x , y = v2.y + a * v1.y };
	}
	 
	public static float DotProduct(Vector2 a, Vector2 b)
	{
		float angle = a.x * b.x + a.y * b.y;
		return angle;
	}
	
	/// <summary>
	/// The result is the z part of the 3D cross product: positive when b lies counter-clockwise
	/// from a, zero when they are parallel.
	/// </summary>
	public static float CrossProduct(Vector2 a, Vector2 b)
	{
		float angle = a.x * b.y - b.x * a.y;
		return angle;
	}
	
	public static float Distance(Vector2 v1, Vector2 v2)
	{
		return Vector2.Distance(v1,v2);
	}
	
	public static float Mag(Vector2 pSrc)
	{
		float result = pSrc.magnitude;		
		return result;
	}
	
	public static Vector2 Normalize(Vector2 pSrc)
	{
		Vector2 result = new Vector2();		
		
		result = pSrc.normalized;
		
		return result;
	}
}
