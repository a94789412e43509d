/*
 * Checks the language manager through the engine host: text lookup, the language choice stored
 * under the "language" preference, and the flag button. Tests run one at a time because they share
 * static state: the host, the preferences and languageManager.currentID.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LanguageTests
{
	[Fact]
	public void TheLanguageKeySwitchesToFrenchAndUnknownKeysComeBackUnchanged()
	{
		Scene.Reset();
		Scene.Languages();
		// With no key pressed yet, English is current, and an English lookup returns the key
		// itself.
		EngineHost.Frame(0.02f);
		Assert.Equal("Start", languageManager.translate("Start"));
		// French only becomes current once a frame has run after the key press.
		EngineHost.PressKey("1");
		EngineHost.Frame(0.02f);
		Assert.Equal("Commencer", languageManager.translate("Start"));
		// A key with no entry comes back unchanged, even with French current.
		Assert.Equal("no such key", languageManager.translate("no such key"));
	}

	[Fact]
	public void TheFirstRunFollowsTheSystemLanguageAndLaterRunsTheStoredChoice()
	{
		Scene.Reset();
		EngineHost.systemLanguage = SystemLanguage.French;
		Scene.Languages();
		Assert.Equal(1, languageManager.currentID);
		Assert.Equal(1, PlayerPrefs.GetInt("language", -1));
		EngineHost.systemLanguage = SystemLanguage.Russian;
		// The stored 1 from the first run beats the Russian system language, so French stays
		// current.
		Scene.Languages();
		Assert.Equal(1, languageManager.currentID);
	}

	[Fact]
	public void TheFlagButtonStepsThroughTheLanguagesAndWrapsToEnglish()
	{
		Scene.Reset();
		Scene.Add<languageManager>("languages", l =>
		{
			l.flagEnglish = new Texture { name = "flagEnglish" };
			l.flagFrench = new Texture { name = "flagFrench" };
			l.flagRussian = new Texture { name = "flagRussian" };
		});
		string[] flags = { "flagEnglish", "flagFrench", "flagRussian" };
		for (int i = 0; i < 3; i++)
		{
			EngineHost.Click(flags[i]);
			EngineHost.Frame(0.02f);
			// Each click on the shown flag moves to the next id: 0 to 1, 1 to 2, and 2 wraps to 0.
			// The third click, on the Russian flag, lands on English, and 0 is stored.
			Assert.Equal((i + 1) % 3, languageManager.currentID);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("language", -1));
	}
}
