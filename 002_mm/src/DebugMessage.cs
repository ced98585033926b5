/*
 * Wraps Unity's Debug.Log, LogError and LogWarning, with and without a context object, behind the
 * DEBUG_PRINT symbol. The Conditional attribute makes the compiler drop every call, including the
 * evaluation of its arguments, from callers built without that symbol.
 */
using System;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// デバッグメッセージクラス
/// </summary>
public class DebugMessage
{
	[Conditional("DEBUG_PRINT")]
	public static void Log(System.Object message)
	{
		Debug.Log(message);
	}

	[Conditional("DEBUG_PRINT")]
	public static void Log(System.Object message,  UnityEngine.Object context)
	{
		Debug.Log (message, context);
	}

	[Conditional("DEBUG_PRINT")]
	public static void LogError(System.Object message)
	{
		Debug.LogError(message);
	}

	[Conditional("DEBUG_PRINT")]
	public static void LogError(System.Object message, UnityEngine.Object context)
	{
		Debug.LogError(message, context);
	}

	[Conditional("DEBUG_PRINT")]
	public static void LogWarning(System.Object message)
	{
		Debug.LogWarning(message);
	}

	[Conditional("DEBUG_PRINT")]
	public static void LogWarning(System.Object message, UnityEngine.Object context)
	{
		Debug.LogWarning(message, context);
	}

}
