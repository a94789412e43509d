/*
 * Runs the GUI scripts on the object from Scene.Languages and steps fixed-length frames. It then
 * checks what they draw, open or set. Scene.Shows finds on-screen text and EngineHost.Click
 * presses a control by its label. EngineHost also records the loaded level, opened links, quit
 * requests and the log. Localised texts come from languageManager.en, so checks follow the table.
 */
using UnityEngine;
using Xunit;

public class FrameRateTests
{
	static GUIText Display() { return GameObject.Find("FPS Display").guiText; }

	[Fact]
	public void ThirtyFramesASecondReadsGreenAndShowsOnlyWhileDisplayFPS()
	{
		Scene.Reset();
		Scene.Languages().gameObject.AddComponent<showfps>();
		// Forty frames of 1/30 second read as 30.00, and the display stays hidden until displayFPS
		// is set.
		Scene.Frames(40, 1 / 30f);
		Assert.Equal("30.00FPS", Display().text);
		Assert.Equal(Color.green, Display().material.color);
		Assert.False(Display().enabled);
		GameManager.displayFPS = true;
		EngineHost.Frame(1 / 30f);
		Assert.True(Display().enabled);
	}

	[Fact]
	public void FiveSlowWindowsRaiseTheWarningWhoseHelpOpensTheFrameRateWindowAndOneFastWindowClearsIt()
	{
		Scene.Reset();
		GameObject gui = Scene.Languages().gameObject;
		gui.AddComponent<showfps>();
		gui.AddComponent<help_gui>();
		// Fifteen frames of 0.2 seconds, 3 seconds at 5 frames a second, leave the warning off;
		// the sixteenth raises it.
		Scene.Frames(15, 0.2f);
		Assert.False(showfps.FPSTOOLOW);
		EngineHost.Frame(0.2f);
		Assert.True(showfps.FPSTOOLOW);
		Assert.Equal(Color.red, Display().material.color);
		EngineHost.Click("Help");
		Scene.Frames(2, 0.2f);
		Assert.True(Scene.Shows("Frame rate issue"));
		Assert.True(Scene.Shows((string)languageManager.en["__SLOWFPSEXEWARNING__"]));
		EngineHost.Click("Continue");
		Scene.Frames(2, 0.2f);
		Assert.False(Scene.Shows("Frame rate issue"));
		// Sixty frames at 100 a second clear the warning and remove the Help button.
		Scene.Frames(60, 0.01f);
		Assert.False(showfps.FPSTOOLOW);
		Assert.False(Scene.Shows("Help"));
	}
}

public class LoadingScreenTests
{
	static void Build()
	{
		Scene.Reset();
		Scene.Languages().gameObject.AddComponent<intro_GUI>();
		// One frame, so the first screen is drawn before any check.
		EngineHost.Frame(0.25f);
	}

	[Fact]
	public void WithBothLevelsStreamedTheCountdownLoadsLevelOneFiveSecondsLater()
	{
		Build();
		Assert.True(Scene.Shows("Start  [5]"));
		// With Build's frame this makes twenty, 5 seconds; the level loads on the next frame.
		Scene.Frames(19, 0.25f);
		Assert.Equal(0, EngineHost.LoadedLevel);
		EngineHost.Frame(0.25f);
		Assert.Equal(1, EngineHost.LoadedLevel);
	}

	[Fact]
	public void ClickingStartLoadsLevelOneAtOnce()
	{
		Build();
		EngineHost.Click("Start  [5]");
		EngineHost.Frame(0.25f);
		Assert.Equal(1, EngineHost.LoadedLevel);
	}

	[Fact]
	public void MoreInfosStopsTheCountdownAndShowsTheGamepadWindow()
	{
		Build();
		EngineHost.Click("More infos");
		Scene.Frames(30, 0.25f);
		Assert.Equal(0, EngineHost.LoadedLevel);
		Assert.True(Scene.Shows("Start"));
		Assert.True(Scene.Shows((string)languageManager.en["__WebPlayerNoJoystick__"]));
		EngineHost.Click("Download the standalone version");
		EngineHost.Frame(0.25f);
		Assert.Equal(new[] { "http://www.excavator-sim.example/projects/excavator/download/" }, EngineHost.OpenedURLs);
		EngineHost.SetJoystickNames("USB Logitech Dual Action");
		EngineHost.Frame(0.25f);
		Assert.True(Scene.Shows("!!Ready to Use!!"));
	}
}

public class QuitAndWatermarkTests
{
	[Fact]
	public void ClickingTheQuitToggleAsksTheApplicationToQuit()
	{
		Scene.Reset();
		Scene.Languages().gameObject.AddComponent<quit_gui>();
		EngineHost.Frame(0.02f);
		Assert.False(EngineHost.QuitRequested);
		// The quit toggle has no label, so it is clicked by the empty string.
		EngineHost.Click("");
		EngineHost.Frame(0.02f);
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void TheWatermarkDrawsInTheBottomRightCornerOrLogsItsMissingTexture()
	{
		Scene.Reset();
		watermark mark = Scene.Add<watermark>("watermark", w => w.aTexture = new Texture { name = "logo" });
		EngineHost.Frame(0.02f);
		Drawn drawn = EngineHost.LastGUI.Find(d => d.text == "logo");
		// On the 1024 by 768 screen the 256 by 128 texture sits 10 pixels from the right edge and
		// 20 from the bottom.
		Assert.Equal(new Rect(1024 - 266, 768 - 148, 256, 128), drawn.rect);
		mark.aTexture = null;
		EngineHost.Frame(0.02f);
		Assert.Contains("Assign a Texture in the inspector.", EngineHost.Log);
	}
}
