/*
 * Checks the splash loading bar, the splash and exit promos and the menu buttons through Game
 * commands, reading what the game prints from Play's captured output. The promo tests point
 * Constant's addresses at a local PromoServer or at a placeholder, then reload the scene so the
 * new address is used.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashFillsThenGoesToMenu ()
	{
		Run ("wait 1.5");
		// 91 frames of 180, with the one that Game.Start runs.
		Assert.Equal ("51", Find<Text> ("Percent").text);
		Assert.False (Find<Image> ("AdImage").gameObject.activeSelf);
		Run ("wait 1.6");
		Assert.Equal ("100", Find<Text> ("Percent").text);
		Assert.True (Find<Image> ("AdImage").gameObject.activeSelf);
		Assert.True (Find<Image> ("ExitImage").gameObject.activeSelf);
		Run ("click GoToMenu");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SplashPromoIsShownAndOpensItsPage ()
	{
		using (PromoServer server = new PromoServer ()) {
			Constant.SPLASH_URL = server.url + "promo";
			Application.Load ("Splash");
			// wait 3.1 lets the three-second loading finish before the click.
			Run ("wait 3.1", "click OnSplashClick");
		}
		Sprite sprite = Find<Image> ("AdImage").sprite;
		// The served PNG is 3 by 2 pixels.
		Assert.Equal ((3, 2), (sprite.texture.width, sprite.texture.height));
		Assert.Contains ("OpenURL https://promo.example/click", printed.ToString ());
	}

	[Fact]
	public void FailedPromoOpensTheOfflinePage ()
	{
		// Constant is static, so this resets any server address left there by an earlier test.
		Constant.SPLASH_URL = "YOUR_SPLASH_PROMO_URL";
		Application.Load ("Splash");
		Run ("wait 3.1", "click OnSplashClick");
		Assert.Contains ("Error .. ", printed.ToString ());
		Assert.Null (Find<Image> ("AdImage").sprite);
		Assert.Contains ("OpenURL " + Constant.OFFLINE_SPLASH_URL, printed.ToString ());
	}

	[Fact]
	public void ExitPromoIsShownAndOpensItsPage ()
	{
		using (PromoServer server = new PromoServer ()) {
			Constant.EXIT_URL = server.url + "promo";
			Application.Load ("ExitScene");
			Run ("wait 0.1", "click OnExitClick");
		}
		Assert.Equal (3f, Find<ReadTextExit> ("ExitPromo").mImg.rect.width);
		Assert.Contains ("OpenURL https://promo.example/click", printed.ToString ());
	}

	[Fact]
	public void MenuButtonsAndEscapeWithInterstitials ()
	{
		Run ("wait 3.1", "click GoToMenu", "click MoreButton", "click RateButton", "key Escape");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", printed.ToString ());
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.example.deer.hunting.sniper3d", printed.ToString ());
		Assert.Equal ("ExitScene", Application.loadedLevelName);
		Application.Load ("Menu");
		Run ("wait 0.1", "click ExitButton");
		Assert.Equal ("ExitScene", Application.loadedLevelName);
		// Escape and ExitButton each showed one interstitial.
		Assert.Equal (2, Printed ("Interstitial ad shown"));
		Application.Load ("Menu");
		Run ("click PlayButton");
		// Scenes has no builder for GunSelection, so only the scene name is checked.
		Assert.Equal ("GunSelection", Application.loadedLevelName);
	}
}
