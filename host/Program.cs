// The start: does the engine's part (the first scene, the frames, the touches) and no more.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Host
{
	// One line a scene: its name, a colon, and the behaviour classes that its root objects hold.
	public static Dictionary<string, string[]> ReadScenes(string path)
	{
		var scenes = new Dictionary<string, string[]>();
		foreach (var line in File.ReadAllLines(path))
		{
			var text = line.Trim();
			if (text.Length == 0 || text.StartsWith("#")) continue;
			var parts = text.Split(':', 2);
			scenes[parts[0].Trim()] = parts.Length > 1 ? parts[1].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
		}
		return scenes;
	}

	// Touches: one a line, "frame x y phase" (phase: Began, Moved, Stationary, Ended, Canceled).
	public static Dictionary<int, List<string[]>> ReadTouches(string path)
	{
		var touches = new Dictionary<int, List<string[]>>();
		if (path == null) return touches;
		foreach (var line in File.ReadAllLines(path))
		{
			var parts = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length < 4 || parts[0].StartsWith("#")) continue;
			int frame = int.Parse(parts[0]);
			if (!touches.TryGetValue(frame, out var list)) touches[frame] = list = new List<string[]>();
			list.Add(parts);
		}
		return touches;
	}

	// Makes the engine ready with the scene table and the data folder, and the first scene's object holding Boot.
	public static void Start(string scenesPath, string dataFolder)
	{
		Engine.Reset();
		Engine.DataFolder = dataFolder;
		Engine.Scenes = ReadScenes(scenesPath);
		Engine.ResolveType = name => typeof(Boot).Assembly.GetType(name);
		Engine.CreateSceneObject("Boot", typeof(Boot));
	}

	public static void Run(int frames, Dictionary<int, List<string[]>> touches)
	{
		for (int frame = 0; frame < frames; frame++)
		{
			if (touches.TryGetValue(frame, out var list))
			{
				foreach (var t in list)
				{
					Engine.Touch(float.Parse(t[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(t[2], System.Globalization.CultureInfo.InvariantCulture), (TouchPhase)Enum.Parse(typeof(TouchPhase), t[3]));
				}
			}
			Engine.Frame();
		}
	}

	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
		string touchFile = args.Length > 1 ? args[1] : null;
		try
		{
			Start(Path.Combine(AppContext.BaseDirectory, "scenes.txt"), Path.Combine(Directory.GetCurrentDirectory(), "data"));
			Run(frames, ReadTouches(touchFile));
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(e);
			return 1;
		}
		return 0;
	}
}
