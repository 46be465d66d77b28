// Each test starts a fresh engine on a fresh save folder; tests run one at a time since the engine is static.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Fresh
{
	public static string DataFolder()
	{
		Engine.ResetAll();
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Application.persistentDataPath = dir;
		return dir;
	}
}
