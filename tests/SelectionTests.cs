// Bike selection (bikeSelection) and the mode screen.
using UnityEngine;
using Xunit;

public class SelectionTests : Play
{
	[Fact]
	public void BuyTheNextBikeThenTheKnockoutPictureStartsTheKnockoutRace()
	{
		PlayerPrefs.SetInt("cash", 5000);
		// On the main menu play opens bike selection. The 5000 cash shows there, and the first
		// bike shows a price of "$ 0".
		Do("click play");
		string screen = Shown();
		Assert.Contains("label \"$ 5000\"", screen);
		Assert.Contains("label \"$ 0\"", screen);
		Assert.Contains("texture ac1", screen);
		// nextBtn moves to the second bike, priced $ 4000. The screen is read 3 seconds later.
		Do("click nextBtn", "wait 3");
		screen = Shown();
		Assert.Contains("texture ac2", screen);
		Assert.Contains("label \"$ 4000\"", screen);
		// Buying with 5000 leaves 5000 − 4000 = 1000 and stores bike2 as "true". Reload reads the
		// prefs file again, which shows the cash was saved.
		Do("click buy");
		Assert.Equal("true", PlayerPrefs.GetString("bike2"));
		PlayerPrefs.Reload();
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
		Do("click play", "click knockout");
		Assert.Equal("sceneNewEnv", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("KnockOutLevel"));
	}

	[Fact]
	public void TooLittleCashShowsInsufficientCreditAndBuysNothing()
	{
		PlayerPrefs.SetInt("cash", 3000);
		// 3000 is below the 4000 price, so insufficientCredit shows. buyLock changes neither the
		// bike nor the cash, and no play button appears.
		Do("click play", "click nextBtn", "wait 3");
		Assert.Contains("texture insufficientCredit", Shown());
		Do("click buyLock");
		Assert.Equal("", PlayerPrefs.GetString("bike2"));
		Assert.Equal(3000, PlayerPrefs.GetInt("cash"));
		Assert.DoesNotContain("button play ", Shown());
	}

	[Fact]
	public void EachPictureStartsItsOwnModeAndHeavyBikesTheirOwnScenes()
	{
		// The second play opens the mode screen. timeMode and endless both load endlessMode, set
		// apart by the levels pref: 1 against 0.
		Do("click play", "click play", "click timeMode");
		Assert.Equal("endlessMode", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Do("load bikeSelection", "click play", "click endless");
		Assert.Equal("endlessMode", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("levels"));
		// Once bike3 is owned, two nextBtn clicks reach it, and its modes load the heavy-bike
		// scenes.
		PlayerPrefs.SetString("bike3", "true");
		Do("load bikeSelection", "click nextBtn", "click nextBtn", "click play", "click knockout");
		Assert.Equal("heavyBikeEnvoirment", Application.loadedLevelName);
		Do("load bikeSelection", "click nextBtn", "click nextBtn", "click play", "click timeMode");
		Assert.Equal("heavybikeGame", Application.loadedLevelName);
	}

	[Fact]
	public void BackAndEscapeReturn()
	{
		Do("click play", "click play");
		Assert.Contains("button knockout", Shown());
		// Back goes from the mode screen to selection, then to the main menu. Escape on selection
		// also returns to the menu.
		Do("click back");
		Assert.Contains("button nextBtn", Shown());
		Do("click back");
		Assert.Equal("mainMenu3", Application.loadedLevelName);
		Do("click play", "key escape");
		Assert.Equal("mainMenu3", Application.loadedLevelName);
	}
}
