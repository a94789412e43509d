using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LanguageTests
{
	[Fact]
	public void TheLanguageKeySwitchesToFrenchAndUnknownKeysComeBackUnchanged()
	{
		EngineHost.Reset();
		new GameObject("languages").AddComponent<languageManager>();
		EngineHost.Frame(0.02f);
		Assert.Equal("Start", languageManager.translate("Start"));
		EngineHost.PressKey("1");
		EngineHost.Frame(0.02f);
		Assert.Equal("Commencer", languageManager.translate("Start"));
		Assert.Equal("no such key", languageManager.translate("no such key"));
	}
}
