/*
 * Replaces the engine's Debug logging and line-drawing calls with empty methods that have the same
 * signatures. Global-namespace code that writes Debug.Log or Debug.DrawLine binds here instead of
 * UnityEngine.Debug, because C# searches the enclosing namespace before imported ones. Every
 * method carries Conditional("DEBUG"), so the compiler removes the call, including evaluation of
 * its arguments, from any caller built without DEBUG. Where DEBUG is defined the calls remain but
 * do nothing.
 */
using System;
using System.Diagnostics;

public static class Debug
{
	/// <summary>
	/// Only the overloads listed here exist. A call with any other argument list will not fall back
	/// to UnityEngine.Debug and fails to compile, so new call shapes need a matching empty overload
	/// added here.
	/// </summary>
	[Conditional ("DEBUG")]
	public static void Assert (object o)
	{
	}
	[Conditional ("DEBUG")]
	public static void Assert (object o, object oo)
	{
	}
	[Conditional ("DEBUG")]
	public static void Break()
	{
	}
	[Conditional ("DEBUG")]
	public static void ClearDeveloperConsole()
	{
	}
	[Conditional ("DEBUG")]
	public static void DebugBreak()
	{
	}
	[Conditional ("DEBUG")]
	public static void DrawLine (UnityEngine.Vector3 start, UnityEngine.Vector3 end)
	{
	}
	[Conditional ("DEBUG")]
	public static void DrawLine (UnityEngine.Vector3 start, UnityEngine.Vector3 end, UnityEngine.Color color)
	{
	}
	[Conditional ("DEBUG")]
	public static void DrawLine (UnityEngine.Vector3 start, UnityEngine.Vector3 end, UnityEngine.Color color, float duration)
	{
	}
	[Conditional ("DEBUG")]
	public static void DrawLine (UnityEngine.Vector3 start, UnityEngine.Vector3 end, UnityEngine.Color color, float duration, bool depthTest)
	{
	}
	[Conditional ("DEBUG")]
	public static void DrawRay (UnityEngine.Vector3 start, UnityEngine.Vector3 dir)
	{
	}
	[Conditional ("DEBUG")]
	public static void DrawRay (UnityEngine.Vector3 start, UnityEngine.Vector3 dir, UnityEngine.Color color)
	{
	}
	[Conditional ("DEBUG")]
	public static void DrawRay (UnityEngine.Vector3 start, UnityEngine.Vector3 dir, UnityEngine.Color color, float duration)
	{
	}
	[Conditional ("DEBUG")]
	public static void DrawRay (UnityEngine.Vector3 start, UnityEngine.Vector3 dir, UnityEngine.Color color, float duration, bool depthTest)
	{
	}
	[Conditional ("DEBUG")]
	public static void Log (object message)
	{
	}
	[Conditional ("DEBUG")]
	public static void Log (object message, UnityEngine.Object context)
	{
	}
	[Conditional ("DEBUG")]
	public static void LogError (object message)
	{
	}
	[Conditional ("DEBUG")]
	public static void LogError (object message, UnityEngine.Object context)
	{
	}
	[Conditional ("DEBUG")]
	public static void LogException (System.Exception exception)
	{
	}
	[Conditional ("DEBUG")]
	public static void LogException (System.Exception exception, UnityEngine.Object context)
	{
	}
	[Conditional ("DEBUG")]
	public static void LogWarning (object message)
	{
	}
	[Conditional ("DEBUG")]
	public static void LogWarning (object message, UnityEngine.Object context)
	{
	}
}
