/*
 * Tests services beyond a single scene: the online Config download, the calibration median in
 * PlayerPrefs, the leaderboard panel, sharing from the failed screen and the screenshot maker.
 * Serve runs a one-shot HTTP server on loopback. StartWithOnlineConfig points the game at it
 * through the GAME_CONFIG_URL environment variable, then steps the engine by hand until a
 * condition holds. File checks read from Application.persistentDataPath.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	// A server on 127.0.0.1 that answers one request with the body and then closes; it waits 10 s at most.
	static string Serve(string body)
	{
		// Binding to port 0 lets the OS choose a free port. The probe is stopped at once so
		// HttpListener can bind that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		// The reply runs on a background task so Serve can return the URL at once. The listener is
		// closed in finally whether a request came, timed out or threw.
		Task.Run(async () =>
		{
			try
			{
				Task<HttpListenerContext> next = listener.GetContextAsync();
				// If no request arrives within 10000 ms, the task returns without answering.
				if (await Task.WhenAny(next, Task.Delay(10000)) != next) return;
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				next.Result.Response.OutputStream.Write(bytes, 0, bytes.Length);
				next.Result.Response.Close();
			}
			finally { listener.Close(); }
		});
		return url + "Config.xml";
	}

	// The main menu started with its Config pointed at the server by the run's setting; frames run until done.
	static Host StartWithOnlineConfig(string body, Func<bool> done)
	{
		// The variable is set only for the duration of Play and is cleared in finally, even if
		// Play throws.
		Environment.SetEnvironmentVariable("GAME_CONFIG_URL", Serve(body));
		Host host;
		try { host = Fresh.Play("Main Menu"); }
		finally { Environment.SetEnvironmentVariable("GAME_CONFIG_URL", null); }
		// Up to 1000 rounds of a 10 ms sleep plus one engine frame give about 10 s of real time
		// for the download. Asserting done after the loop makes a timeout fail the test.
		for (int i = 0; i < 1000 && !done(); i++)
		{
			Thread.Sleep(10);
			Engine.Step(Host.FrameTime);
		}
		Assert.True(done());
		return host;
	}

	[Fact]
	public void OnlineConfigReplacesTheLocalFileAndSetsTheStartLives()
	{
		string xml = "<element_list><element name=\"start_lives\" lives=\"7\"/></element_list>";
		bool updated = false;
		// The handler is removed in finally so it does not stay subscribed if start-up fails.
		Config.ConfigUpdated onUpdated = () => updated = true;
		Config.OnConfigUpdated += onUpdated;
		Host host;
		try { host = StartWithOnlineConfig(xml, () => updated); }
		finally { Config.OnConfigUpdated -= onUpdated; }
		// The downloaded text must be written unchanged to Config.xml, and Play must then read
		// start_lives 7 into LIVES.
		Assert.Equal(xml, File.ReadAllText(Path.Combine(Application.persistentDataPath, "Config.xml")));
		host.Run("click Close");
		host.Run("wait 3");
		host.Run("click Play");
		Assert.Equal(7, PlayerPrefs.GetInt("LIVES"));
	}

	[Fact]
	public void AnOnlineAnswerThatIsNotXmlLeavesTheShippedFile()
	{
		// A reply that is not XML is recognised by an XmlException in the log. The data file must
		// then equal the shipped Config resource, with start_lives at 5.
		StartWithOnlineConfig("Service unavailable", () => Fresh.Log.Contains("XmlException"));
		Assert.Equal(Resources.Load<TextAsset>("Config").text, File.ReadAllText(Path.Combine(Application.persistentDataPath, "Config.xml")));
		Assert.Equal(5, Config.Instance.GetIntValue("start_lives", "lives"));
	}

	[Fact]
	public void CalibrationKeepsItsMedianAcrossRuns()
	{
		string dir = Fresh.DataFolder();
		PlayerPrefs.SetFloat("Median", 0.8f);
		PlayerPrefs.Save();
		// Two ResetAll calls with the same data path stand for two runs. Median is deleted without
		// a save before the second reset, yet 0.8 must still be read afterwards.
		Engine.ResetAll();
		Application.persistentDataPath = dir;
		Build.Add<CalibrationManager>("Calibration");
		Engine.Step(Host.FrameTime);
		PlayerPrefs.DeleteKey("Median");
		Engine.ResetAll();
		Application.persistentDataPath = dir;
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("Median"));
	}

	[Fact]
	public void LeaderboardPanelShowsPositionCrownNameAndScore()
	{
		Fresh.DataFolder();
		LeaderboardPanel panel = Build.Fill(Build.Add<LeaderboardPanel>("Panel"));
		// Crowns load as Gold, Silver, Bronze, Plain. Position 1 shows the first and position 5
		// shows the fourth, the last one.
		panel.m_Crowns = new[] { "Gold", "Silver", "Bronze", "Plain" }.Select(name => Resources.Load<Sprite>(name)).ToArray();
		panel.SetPanel(1, "Sam", 900);
		Assert.Equal(new[] { "1", "Sam", "900" }, new[] { panel.m_Position.text, panel.m_PlayerName.text, panel.m_PlayerScore.text });
		Assert.Same(panel.m_Crowns[0], panel.m_Crown.sprite);
		panel.SetPanel(5, "Osa", 40);
		Assert.Equal("5", panel.m_Position.text);
		Assert.Same(panel.m_Crowns[3], panel.m_Crown.sprite);
	}

	[Fact]
	public void ShareOnTheFailedScreenWritesTheTextAndTheLevelScreenshot()
	{
		string dir = Fresh.DataFolder();
		PlayerPrefs.SetInt("LevelIndex", 1);
		PlayerPrefs.SetInt("LevelLoad", 1);
		PlayerPrefs.SetInt("LIVES", 3);
		Host host = Fresh.Play("Town", true);
		host.Run("wait 1");
		host.Run("click Close");
		host.Run("wait 4");
		// The collision is called directly to reach the failed screen where Share is clicked.
		Game.Instance.CollidedWithPlayer(1000, DynamicLoader.eObjectName.O_COCKROACH);
		host.Run("wait 2");
		host.Run("click Share");
		string[] texts = Directory.GetFiles(Path.Combine(dir, "share"), "*.txt");
		string[] pngs = Directory.GetFiles(Path.Combine(dir, "share"), "*.png");
		Assert.Single(texts);
		Assert.Contains("Just shot some enemies", File.ReadAllText(texts[0]));
		// The screenshot must begin with the PNG signature: byte 0x89 followed by P, N, G. Its
		// path must also appear in the log.
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(pngs.Single()).Take(4).ToArray());
		Assert.Contains(pngs[0], Fresh.Log);
	}

	[Fact]
	public void ScreenshotsLayTheTitlesOverTheSlideAndEachStartsFromACleanSlide()
	{
		Fresh.Play("Town");
		ScreenshotMaker shots = Game.Instance.m_ScreenShotMaker;
		Texture2D grey = new Texture2D(1, 1), red = new Texture2D(1, 1);
		grey.SetPixel(0, 0, new Color(0.5f, 0.5f, 0.5f, 1f));
		red.SetPixel(0, 0, Color.red);
		// With red as source and grey as target at 0,0 and size 1 by 1, CombineTexture writes red
		// into grey.
		shots.CombineTexture(0, 0, 1, 1, red, grey);
		Assert.Equal(Color.red, grey.GetPixel(0, 0));

		// Screenshot 0 gets the red title and screenshot 1 a new texture. Pixel 437,545 must be
		// red in the first and black in the second, so the second does not keep the first's title.
		shots.m_LevelTextImages = new[] { red, new Texture2D(1, 1) };
		Texture2D first = shots.SetScreenShotTexture(LevelSelect.eLevels.LEVEL_TOWN, 0);
		Texture2D second = shots.SetScreenShotTexture(LevelSelect.eLevels.LEVEL_TOWN, 1);
		Assert.Equal(Color.red, first.GetPixel(437, 545));
		Assert.Equal(Color.black, second.GetPixel(437, 545));
	}
}
