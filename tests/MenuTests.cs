/*
 * Checks the menu buttons, the Escape key and the intro. The intro is a controller whose State
 * steps on each mouse click while it plays cue sounds, plus slides that fade in and out by that
 * State or by time. Click holds the mouse for one frame. Each assertion reads the loaded level
 * name, the played clips or a Graphic's crossFadeAlpha.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void MenuButtonsLoadTheirLevelsExitQuitsAndEscapeLoadsTheMenuOncePerPress()
	{
		GameObject menu = Make("Menu");
		GoTimeScript buttons = menu.AddComponent<GoTimeScript>();
		(Action button, string level)[] cases =
		{
			(buttons.StartGame, "LEVELONE"), (buttons.L1, "LEVELONE"), (buttons.L2, "LevelTwo"), (buttons.Boss, "BossLevel"),
			(menu.AddComponent<winScript>().goMeny, "Menu"), (menu.AddComponent<GameOverScript>().Quit, "Menu"), (buttons.Test, "Before")
		};
		foreach ((Action button, string level) in cases)
		{
			// Loading Before first makes each button's target visible. Test is expected to leave
			// Before unchanged.
			Application.LoadLevel("Before");
			button();
			Assert.Equal(level, Application.loadedLevelName);
		}
		Assert.False(Application.hasQuit);
		buttons.Exit();
		Assert.True(Application.hasQuit);

		menu.AddComponent<QuitGameScript>();
		// Holding Escape over later frames must not reload the menu; only a fresh press after a
		// release does.
		Input.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Application.LoadLevel("LEVELONE");
		Engine.Frames(3);
		Assert.Equal("LEVELONE", Application.loadedLevelName);
		Input.Release(KeyCode.Escape);
		Input.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	static IntroStateController Intro()
	{
		GameObject controller = Make("Intro", "IntroController");
		controller.AddComponent<AudioSource>();
		IntroStateController intro = controller.AddComponent<IntroStateController>();
		intro.Sounds = Clips("Cue", 6);
		intro.nextLevel = "LEVELONE";
		return intro;
	}

	static void Click()
	{
		Input.PressMouse(0);
		Engine.Frame();
		Input.ReleaseMouse(0);
	}

	[Fact]
	public void ClicksStepTheIntroWithItsCuesAndStateTwelveLoadsTheNextLevel()
	{
		IntroStateController intro = Intro();
		AudioSource source = intro.GetComponent<AudioSource>();
		// After n clicks, the number of played clips equals the number of cues at or below n: at
		// state 4, cues 0 and 3 give two clips.
		int[] cues = { 0, 3, 5, 7, 9, 11 };
		Engine.Frame();
		for (int state = 0; state < 12; state++)
		{
			Assert.Equal(state, intro.State);
			Assert.Equal(cues.Count(cue => cue <= state), source.playedClips.Count);
			Assert.Equal("", Application.loadedLevelName);
			Click();
		}
		Assert.Equal(intro.Sounds, source.playedClips);
		Assert.Equal("LEVELONE", Application.loadedLevelName);
	}

	[Fact]
	public void SlidesFadeInAfterTheirStateBlockClicksAndFadeOutAtEndStateOrAfterEndTime()
	{
		IntroStateController intro = Intro();
		GameObject mouseSlide = Make("Slide");
		Image image = mouseSlide.AddComponent<Image>();
		IntroControllerScript slide = mouseSlide.AddComponent<IntroControllerScript>();
		(slide.startState, slide.endState, slide.StartTime) = (1, 3, 0.5f);
		(slide.controlMouse, slide.mouseClickTime) = (true, 1);
		GameObject timedSlide = Make("Caption");
		Text text = timedSlide.AddComponent<Text>();
		IntroControllerScript caption = timedSlide.AddComponent<IntroControllerScript>();
		(caption.endState, caption.timeProgress, caption.EndTime) = (99, true, 1);

		// The caption shows at once and fades out after its EndTime of 1 s. The slide fades in 0.5
		// s after state 1 begins.
		Engine.Frame();
		Assert.Equal(0, image.crossFadeAlpha);
		Engine.Frame();
		Assert.Equal(1, text.crossFadeAlpha);
		Click();
		Engine.Seconds(0.4f);
		Assert.Equal(0, image.crossFadeAlpha);
		Engine.Seconds(0.2f);
		Assert.Equal(1, image.crossFadeAlpha);
		// This click comes within the slide's mouseClickTime of 1 s, so State stays 1.
		Click();
		Assert.Equal(1, intro.State);
		Engine.Seconds(1);
		Assert.Equal(0, text.crossFadeAlpha);
		// Clicks pass again: state 2 keeps the slide shown, and reaching its endState of 3 fades
		// it out.
		Click();
		Assert.Equal(1, image.crossFadeAlpha);
		Click();
		Assert.Equal(3, intro.State);
		Assert.Equal(0, image.crossFadeAlpha);
	}
}
