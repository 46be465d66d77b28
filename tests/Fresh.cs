// Each test starts a fresh engine on a fresh save folder; tests run one at a time since the engine is static.
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Fresh
{
	static StringBuilder s_Log = new StringBuilder();

	static Fresh()
	{
		Debug.Logged += line => { lock (s_Log) s_Log.AppendLine(line); };
	}

	// Everything logged since the last fresh start.
	public static string Log { get { lock (s_Log) return s_Log.ToString(); } }

	public static string DataFolder()
	{
		Engine.ResetAll();
		lock (s_Log) s_Log.Clear();
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Application.persistentDataPath = dir;
		return dir;
	}

	// Starts the host on a scene, as `dotnet run --project player -- scene` does; the save folder is kept when asked.
	public static Host Play(string scene, bool keepData = false)
	{
		if (!keepData) DataFolder();
		Host host = new Host(TextWriter.Null);
		host.Start(scene);
		return host;
	}
}
