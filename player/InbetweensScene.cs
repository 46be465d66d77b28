// The "Inbetweens" scene: the story slides with next and previous buttons; past the last slide the main menu opens.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static void BuildInbetweens()
	{
		StoryboardManager story = Build.Add<StoryboardManager>("Storyboard");
		using (Engine.PrefabScope())
			story.m_Scenes = Enumerable.Range(1, 5).Select(i => Build.Add<Scene>("Slide " + i)).ToArray();
		story.m_NextButton = StoryButton("Next", story, "NextScene");
		story.m_PreviousButton = StoryButton("Previous", story, "PreviousScene");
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
