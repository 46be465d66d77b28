// The host's commands: wait, click, touch, drag, release, key, screen, prefs, quit.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

public class Host
{
	/// <summary>
	/// Commands run the game in fixed 1/60 s steps, so "wait" turns seconds into a frame count:
	/// "wait 0.5" gives 0.5 / (1/60) = 30 frames, rounded to absorb float error.
	/// </summary>
	public const float FrameTime = 1f / 60f;

	TextWriter m_Out;
	/// <summary>
	/// The last point given to touch or drag, kept so that release lifts the finger where it last
	/// was.
	/// </summary>
	Vector2 m_Finger;

	public bool Finished { get; private set; }

	public Host(TextWriter output)
	{
		m_Out = output;
	}

	/// <summary>
	/// Engine and input are reset and the scenes registered before the load, since LoadLevel looks
	/// the scene up by name; the quit flag is cleared so a request left from an earlier run cannot
	/// end this one on its first frame.
	/// </summary>
	public void Start(string scene)
	{
		Engine.ResetAll();
		Input.Reset();
		Scenes.RegisterAll();
		Application.quitRequested = false;
		Application.LoadLevel(scene);
	}

	public void Stop()
	{
		PlayerPrefs.Save();
		Finished = true;
	}

	/// <summary>
	/// Stops early as soon as the game asks to quit; a count of zero or less steps nothing.
	/// </summary>
	public void Frames(int count)
	{
		for (int i = 0; i < count && !Finished; i++)
		{
			Engine.Step(FrameTime);
			if (Application.quitRequested) Stop();
		}
	}

	public void Run(string line)
	{
		// Splits into at most two parts, the command word and everything after it: "touch 10 20"
		// gives "touch" and "10 20".
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0])
		{
			case "wait":
				Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / FrameTime));
				break;
			case "click":
				// Inside the next frame, as the event system handles clicks in Unity: a scene load it asks for waits for the frame's end.
				Action click = null;
				// The handler unhooks itself on its first call so it runs once; the unhook after
				// Frames(1) covers the case where no frame ran because the host had already
				// finished.
				click = () =>
				{
					Engine.EarlyUpdate -= click;
					GameObject target = FindActive(rest);
					if (target == null) m_Out.WriteLine("No active object named " + rest);
					else if (!PointerInput.Click(target) && !MouseInput.Click(target)) m_Out.WriteLine(rest + " does not take clicks");
				};
				Engine.EarlyUpdate += click;
				Frames(1);
				Engine.EarlyUpdate -= click;
				break;
			case "touch":
			case "drag":
				// Expects two numbers, x then y; fewer throws.
				string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				m_Finger = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
				if (words[0] == "touch") PointerInput.Down(null, m_Finger); // a press on no UI object clears the selection, as the event system does
				Input.SetTouch(true, m_Finger);
				Frames(1);
				break;
			case "release":
				Input.SetTouch(false, m_Finger);
				Frames(1);
				break;
			case "key":
				// Key names match case-insensitively, so "space" and "Space" both work.
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
				Frames(1);
				break;
			case "screen":
				// Only active root objects start a branch; Print walks down from each.
				foreach (GameObject go in Engine.SceneObjects())
					if (go.transform.parent == null && go.activeInHierarchy) Print(go.transform, 0);
				break;
			case "prefs":
				foreach (var pair in PlayerPrefs.All())
					m_Out.WriteLine(pair.Key + " " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
				break;
			case "quit":
				Stop();
				break;
			default:
				m_Out.WriteLine("Unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// When several active objects share the name, the last one found wins.
	/// </summary>
	public static GameObject FindActive(string name)
	{
		GameObject found = null;
		foreach (GameObject go in Engine.SceneObjects())
			if (go.name == name && go.activeInHierarchy) found = go;
		return found;
	}

	/// <summary>
	/// Each level is indented by two spaces, with enabled text in quotes, an image's sprite name in
	/// brackets and "(disabled)" for a control that takes no input. A child is printed only if
	/// active itself, as its parent has already passed.
	/// </summary>
	void Print(Transform t, int depth)
	{
		string line = new string(' ', depth * 2) + t.name;
		UnityEngine.UI.Text text = t.GetComponent<UnityEngine.UI.Text>();
		if (text != null && text.enabled) line += " \"" + text.text + "\"";
		TextMesh mesh = t.GetComponent<TextMesh>();
		if (mesh != null) line += " \"" + mesh.text + "\"";
		UnityEngine.UI.Image image = t.GetComponent<UnityEngine.UI.Image>();
		if (image != null && image.enabled && image.sprite != null) line += " [" + image.sprite.name + "]";
		UnityEngine.UI.Selectable control = t.GetComponent<UnityEngine.UI.Selectable>();
		if (control != null && !control.interactable) line += " (disabled)";
		m_Out.WriteLine(line);
		foreach (Transform child in t)
			if (child.gameObject.activeSelf) Print(child, depth + 1);
	}
}
