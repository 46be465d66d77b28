/*
 * Drives the Loading and Inbetweens scenes through the Host with scripted wait and click commands,
 * then checks which named objects are active, the loaded scene name and the shared Fresh log. Most
 * tests reset the data folder and set PlayerPrefs before calling Fresh.Play with true, so the
 * scene starts from those values. The others play Inbetweens straight away. Waits just under and
 * just over a threshold pin the moment a button appears or a scene switches. Slides are found by
 * their instantiated names, which carry the (Clone) suffix.
 */
using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void LoadingShowsNextAfterTheLoadAndFiveSecondsAndNextLetsTheWorldIn()
	{
		Fresh.DataFolder();
		// The Loading scene reads LevelLoad as the level to load next, so it is written before
		// Play.
		PlayerPrefs.SetInt("LevelLoad", (int)LevelSelect.eLevels.LEVEL_OCEAN);
		Host host = Fresh.Play("Loading", true);
		// Ocean is registered only if it is absent, as a factory that builds one empty object. The
		// scene switch then needs no real level content.
		if (!Engine.HasScene("Ocean")) Engine.RegisterScene("Ocean", () => new GameObject("Ocean shell"));
		// A wait of 4.9 s and then 0.2 s more brackets the five-second mark. Next must be absent
		// at 4.9 s and present at 5.1 s.
		host.Run("wait 4.9");
		Assert.Null(Host.FindActive("Next"));
		host.Run("wait 0.2");
		Assert.NotNull(Host.FindActive("Next"));
		// Three more seconds without a click must leave the scene on Loading.
		host.Run("wait 3");
		Assert.Equal("Loading", Application.loadedLevelName);
		host.Run("click Next");
		Assert.DoesNotContain("Exception", Fresh.Log);
		// The scene name is checked 2.1 s after the click, not right after it.
		host.Run("wait 2.1");
		Assert.Equal("Ocean", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelLoadedForTheFirstTimePlaysItsOwnIntro()
	{
		Fresh.DataFolder();
		// The object is built inactive so its fields can be wired before it is enabled. One
		// placeholder object fills all four display fields.
		GameObject go = new GameObject("Loading Screen");
		go.SetActive(false);
		LoadingScreen loading = go.AddComponent<LoadingScreen>();
		loading.m_Next = loading.m_LoadingText = loading.m_LoadingAnimator = loading.m_Tips = new GameObject("Part");
		loading.m_LevelSelectInstance = new GameObject("Level Select").AddComponent<LevelSelect>();
		go.SetActive(true);
		loading.SetLoadLevel(LevelSelect.eLevels.LEVEL_OCEAN);
		// The log must name the Ocean movie and must not mention samosafull.
		Assert.Contains("Playing movie: ocean.mp4", Fresh.Log);
		Assert.DoesNotContain("samosafull", Fresh.Log);
	}

	[Fact]
	public void ASecondSlideshowStartsAtItsFirstSlide()
	{
		Fresh.DataFolder();
		PlayerPrefs.SetInt("LevelLoad", (int)LevelSelect.eLevels.LEVEL_OCEAN);
		Host host = Fresh.Play("Loading", true);
		host.Run("wait 5");
		// Once the first show has run for five seconds, its first entry gets two known town slide
		// names.
		InbetweenController slides = Object.FindObjectOfType<InbetweenController>();
		slides.m_InbetweenImageInfo[0].m_SlideNames = new[] { "town_1", "town_2" };
		// Starting a second show for LEVEL_TOWN must begin again at town_1. After six more seconds
		// it must still show town_1.
		slides.StartSlideShow(LevelSelect.eLevels.LEVEL_TOWN);
		host.Run("wait 0.1");
		Assert.Equal("town_1(Clone)", Host.FindActive("Photo").GetComponent<UnityEngine.UI.Image>().sprite.name);
		host.Run("wait 6");
		Assert.Equal("town_1(Clone)", Host.FindActive("Photo").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.DoesNotContain("Exception", Fresh.Log);
	}

	[Fact]
	public void StoryNextSlidesTheSecondSlideInAndPreviousStepsBack()
	{
		Host host = Fresh.Play("Inbetweens");
		// Half a second lets slide 1 appear before input is sent. The 2.5 s after each click
		// covers the slide change.
		host.Run("wait 0.5");
		host.Run("click Next");
		host.Run("wait 2.5");
		Assert.NotNull(Host.FindActive("Slide 2(Clone)"));
		Assert.Null(Host.FindActive("Slide 1(Clone)"));
		host.Run("click Previous");
		host.Run("wait 2.5");
		Assert.NotNull(Host.FindActive("Slide 1(Clone)"));
		Assert.Null(Host.FindActive("Slide 2(Clone)"));
		Assert.DoesNotContain("Exception", Fresh.Log);
	}

	[Fact]
	public void TheSlideLeftBehindFadesItsPictureWithItsSubtitle()
	{
		Host host = Fresh.Play("Inbetweens");
		host.Run("wait 0.5");
		// The slide is captured before the click so its parts can still be read as it leaves.
		Transform slide = Host.FindActive("Slide 1(Clone)").transform;
		host.Run("click Next");
		host.Run("wait 0.2");
		// The subtitle alpha is divided by 0.05, taken here as the subtitle's full alpha. The
		// picture alpha must equal that ratio to three places. For example, a subtitle alpha of
		// 0.025 gives 0.5, which must lie in 0.1 to 0.9 and match the picture alpha.
		float subtitle = slide.Find("Subtitle").GetComponent<TextMesh>().color.a / 0.05f;
		Assert.InRange(subtitle, 0.1f, 0.9f);
		Assert.Equal(subtitle, slide.Find("Picture").GetComponent<SpriteRenderer>().color.a, 3);
	}

	[Fact]
	public void ADisabledStateButtonSetBackToNormalLooksEnabledAndStepsTheStoryOnceAClick()
	{
		Host host = Fresh.Play("Inbetweens");
		host.Run("wait 0.5");
		// This button is built by hand and calls the StoryboardManager's NextScene method by name.
		GameObject go = new GameObject("Skip");
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider2D>();
		SpriteButtonDisabledState button = go.AddComponent<SpriteButtonDisabledState>();
		button.m_TargetObject = Object.FindObjectOfType<StoryboardManager>();
		button.m_TargetFunctionName = "NextScene";
		button.SetState(SpriteButtonDisabledState.eButtonState.STATE_DISABLED);
		// A click while disabled must not move the story, so slide 1 is still shown.
		host.Run("click Skip");
		Assert.NotNull(Host.FindActive("Slide 1(Clone)"));
		button.SetState(SpriteButtonDisabledState.eButtonState.STATE_NORMAL);
		// Set back to normal, the sprite must be fully opaque.
		Assert.Equal(1f, go.GetComponent<SpriteRenderer>().color.a);
		host.Run("click Skip");
		// One click moves exactly one slide: slide 2 is shown and slide 3 is not.
		host.Run("wait 2.5");
		Assert.NotNull(Host.FindActive("Slide 2(Clone)"));
		Assert.Null(Host.FindActive("Slide 3(Clone)"));
	}

	[Fact]
	public void StoryPastItsLastSlideOpensTheMainMenuOnLevelSelect()
	{
		Host host = Fresh.Play("Inbetweens");
		host.Run("wait 0.5");
		int showLevelSelect = -1;
		// The factory records ShowLevelSelect at the moment Main Menu is built. The -1 start would
		// show that it never ran.
		Engine.RegisterScene("Main Menu", () => showLevelSelect = PlayerPrefs.GetInt("ShowLevelSelect"));
		// Four clicks take slides 1 to 5, with Previous shown after each. The fifth click passes
		// the last slide and switches the scene.
		for (int slide = 1; slide < 5; slide++)
		{
			host.Run("click Next");
			host.Run("wait 1.1");
			Assert.NotNull(Host.FindActive("Previous"));
		}
		Assert.Equal("Inbetweens", Application.loadedLevelName);
		host.Run("click Next");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.Equal(1, showLevelSelect);
	}
}
