// The "Inbetweens" scene: the story slides (a picture and a subtitle each) with next and previous buttons; past the last slide the main menu opens.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static void BuildInbetweens()
	{
		StoryboardManager story = Build.Add<StoryboardManager>("Storyboard");
		using (Engine.PrefabScope())
			story.m_Scenes = Enumerable.Range(1, 5).Select(Slide).ToArray();
		story.m_NextButton = StoryButton("Next", story, "NextScene");
		story.m_PreviousButton = StoryButton("Previous", story, "PreviousScene");
	}

	// A slide: its picture and the subtitle that Scene fades out.
	static Scene Slide(int number)
	{
		Scene slide = Build.Add<Scene>("Slide " + number);
		Build.Add<TextMesh>("Subtitle", slide.transform);
		Build.Add<SpriteRenderer>("Picture", slide.transform).sprite = Resources.Load<Sprite>("Slide " + number);
		return slide;
	}

	static SpriteButton StoryButton(string name, StoryboardManager story, string handler)
	{
		SpriteButton button = Build.Add<SpriteButton>(name);
		button.gameObject.AddComponent<SpriteRenderer>();
		button.gameObject.AddComponent<BoxCollider2D>();
		button.m_TargetObject = story;
		button.m_TargetFunctionName = handler;
		return button;
	}
}
