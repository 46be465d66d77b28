// The "Loading" scene: the level explanation with its slideshow, loading the chosen world behind it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void BuildLoading()
	{
		if (SoundManager.Instance == null) Sounds(); // the sound manager lives on from the scene before; a scene started on its own makes one
		LevelExplanation explanation = Build.Add<LevelExplanation>("Level Explanation");
		explanation.m_NextButton = Build.Button("Next", explanation.transform, explanation, "NextClicked");
		InbetweenController slides = Build.Add<InbetweenController>("Inbetweens", explanation.transform);
		GameObject photo = Build.Object("Photo", slides.transform);
		photo.AddComponent<RectTransform>();
		slides.m_Photo1 = photo.AddComponent<Image>();
		slides.m_InbetweenImageInfo = Enum.GetValues(typeof(LevelSelect.eLevels)).Cast<LevelSelect.eLevels>().Skip(1)
			.Select(level => new InbetweenController.InbetweenImageInfo { m_Level = level,
				m_SlideNames = new[] { 1, 2, 3 }.Select(i => level.ToString().Substring(6).ToLower() + "_" + i).ToArray() }).ToArray();
		explanation.m_InbetweenController = Build.Fill(slides);
		Build.Fill(explanation);
	}

}
