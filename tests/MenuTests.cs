using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashFillsThenGoesToMenu ()
	{
		Run ("wait 1.5");
		Assert.Equal ("50", Find<Text> ("Percent").text);
		Assert.False (Find<Image> ("AdImage").gameObject.activeSelf);
		Run ("wait 1.6");
		Assert.Equal ("100", Find<Text> ("Percent").text);
		Assert.True (Find<Image> ("AdImage").gameObject.activeSelf);
		Assert.True (Find<Image> ("ExitImage").gameObject.activeSelf);
		Run ("click GoToMenu");
		Assert.Equal ("Menu", UnityEngine.Application.loadedLevelName);
	}
}
