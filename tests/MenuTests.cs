/*
 * Tests for the train selection menu. Each one seeds PlayerPrefs before Play.Menu and checks the
 * shown objects, the texts and the saved prefs. Money and train ownership live in TotalMoney and
 * the TrainStatusN keys, where 1 means owned.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests() => Play.Fresh();

	[Fact]
	public void OpeningShowsTheSavedTrainAndTheUnlockPopupOnceAtThreeLevels()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		PlayerPrefs.SetInt("TotalMoney", 700);
		TrainSelection menu = Play.Menu();
		Assert.Equal(1, menu.index);
		Assert.True(Play.Shown("Train 1") && Play.Shown("Play") && !Play.Shown("Train 2"));
		Assert.Equal("700", menu.MoneyAvailText.text);
		Assert.True(Play.Shown("UnlockTrainsPopup"));
		menu.CloseTrainsUnlockPop();
		Assert.False(Play.Shown("UnlockTrainsPopup"));

		PlayerPrefs.SetInt("SelTrain", 4);
		menu = Play.Menu();
		Assert.Equal(4, menu.index);
		Assert.False(Play.Shown("UnlockTrainsPopup"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrainStatus1"));
	}

	[Fact]
	public void TheUnlockPopupNeedsExactlyThreeLevels()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 4);
		Play.Menu();
		Assert.False(Play.Shown("UnlockTrainsPopup"));
	}

	[Fact]
	public void BrowsingShowsOneTrainAndStopsAtTheEnds()
	{
		// Index runs from 1 to 6. Prev is hidden at 1 and does nothing there, and Next is hidden
		// at 6.
		TrainSelection menu = Play.Menu();
		Assert.False(Play.Shown("Prev"));
		menu.Prev();
		Assert.Equal(1, menu.index);
		menu.Next();
		// Only the current train's model, specs and title show. An unowned train shows Buy and its
		// price instead of Play.
		Assert.True(Play.Shown("Train 2") && Play.Shown("Specs 2") && Play.Shown("Title 2"));
		Assert.False(Play.Shown("Train 1") || Play.Shown("Specs 1") || Play.Shown("Title 1"));
		Assert.Equal("1000", menu.PriceText.text);
		Assert.True(Play.Shown("Buy") && !Play.Shown("Play"));
		for (int i = 0; i < 5; i++)
			menu.Next();
		Assert.Equal(6, menu.index);
		Assert.False(Play.Shown("Next"));
		menu.Prev();
		Assert.Equal(5, menu.index);
		Assert.True(Play.Shown("Next") && Play.Shown("Prev"));
	}

	[Fact]
	public void BuyingTakesThePriceOrOpensTheStore()
	{
		PlayerPrefs.SetInt("TotalMoney", 2500);
		TrainSelection menu = Play.Menu();
		menu.Next();
		// 2500 − 1000 leaves 1500. Train 3 is not affordable from 1500, so the money stays and the
		// store opens.
		menu.BuyTrain();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainStatus2"));
		Assert.Equal("1500", menu.MoneyAvailText.text);
		Assert.True(Play.Shown("Play") && !Play.Shown("Buy"));
		menu.Next();
		menu.BuyTrain();
		Assert.Equal(0, PlayerPrefs.GetInt("TrainStatus3"));
		Assert.Equal(1500, PlayerPrefs.GetInt("TotalMoney"));
		Assert.True(Play.Shown("StorePanel") && Play.Shown("Buy"));
		menu.StorePanel.SetActive(false);
		menu.SowStore();
		Assert.True(Play.Shown("StorePanel"));
	}

	[Fact]
	public void ContinueGoesOnWithAnOwnedTrainOnly()
	{
		TrainSelection menu = Play.Menu();
		menu.Next();
		// Continue with an unowned train stays on this scene and keeps SelTrain at 1. With an
		// owned train it goes to LevelSelection.
		menu.Continue();
		Assert.Equal("TrainSelection", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("SelTrain"));
		menu.Prev();
		menu.Continue();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Play.Menu().OnBackBtnClicked();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void UnpaidPurchasesUnlockNothing()
	{
		TrainSelection menu = Play.Menu();
		// These purchases without payment leave trains 2 to 6 locked.
		menu.BuyAllTrains();
		menu.BuyUE();
		for (int i = 2; i <= 6; i++)
			Assert.Equal(0, PlayerPrefs.GetInt("TrainStatus" + i));
	}

	[Fact]
	public void AVideoWithNoAdGivesNoCoins()
	{
		PlayerPrefs.SetInt("TotalMoney", 300);
		TrainSelection menu = Play.Menu();
		// With no ad, watching a video adds no coins to the pref or the text.
		menu.WatchVideo();
		Assert.Equal(300, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal("300", menu.MoneyAvailText.text);
	}
}
