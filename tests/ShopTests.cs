/*
 * Checks the shop and tournament scripts on the laid main menu. The score, ownership and upgrade
 * levels live in PlayerPrefs under Score, store plus the ship, and Svalue plus the ship and stat.
 * Each test stores what it needs before Open, because the scripts read it when the scene is laid.
 * Ads are counted through GBNHZshow and events through GBNFlurry.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest {
	[Fact]
	public void ShopSeedsUpgradesAndBrowsesTheShips(){
		Open("MainMenu");
		TrainSelect shop = TrainSelect.Instance;
		// Ship 0's stat 1 starts at level 4.
		Assert.Equal(4f, PlayerPrefs.GetFloat("Svalue01"));
		Assert.True(shop.trains[0].activeSelf);
		Assert.True(shop.Play.activeSelf);
		shop.Next();
		Assert.Equal("Bolt", shop.nameTrain.text);
		// Ship 1 costs 600 and is not owned, so Buy replaces Play.
		Assert.Equal("600", shop.spent.text);
		Assert.True(shop.Buy.activeSelf);
		Assert.False(shop.Play.activeSelf);
		for (int i = 0; i < 5; i++)
			shop.Next();
		Assert.Equal("Pride", shop.nameTrain.text);
		Assert.True(shop.trains[6].activeSelf);
		// Ship 6 is the last, so Next is hidden there.
		Assert.False(shop.buttonNext.activeSelf);
		for (int i = 0; i < 6; i++)
			shop.Prev();
		Assert.Equal("Phantom", shop.nameTrain.text);
		Assert.True(shop.Play.activeSelf);
		// Ship 0 is owned from the start, so Play shows.
		Assert.False(shop.buttonPrev.activeSelf);
	}

	[Fact]
	public void BuyingAShipTakesItsPriceAndShowsAnAdOnlyWhenPaid(){
		PlayerPrefs.SetInt("Score", 500);
		Open("MainMenu");
		TrainSelect shop = TrainSelect.Instance;
		shop.Next();
		int ads = GBNHZshow.Instance.shown;
		// 500 is short of 600, so nothing is bought, saved or shown.
		shop.BuyShip();
		Assert.False(PlayerPrefs.HasKey("store1"));
		Assert.True(shop.Buy.activeSelf);
		Assert.Equal(ads, GBNHZshow.Instance.shown);
		PlayerPrefs.SetInt("Score", 1000);
		shop.BuyShip();
		// 1000 - 600 = 400, and the paid purchase shows one ad.
		Assert.Equal("400", shop.Score.text);
		Assert.Equal(1, PlayerPrefs.GetInt("store1"));
		Assert.True(shop.Play.activeSelf);
		Assert.Equal(ads + 1, GBNHZshow.Instance.shown);
	}

	[Fact]
	public void UpgradeCostsHundredALevelAndAMaxedStatHidesItsButton(){
		PlayerPrefs.SetInt("Score", 1000);
		Open("MainMenu");
		TrainSelect shop = TrainSelect.Instance;
		// The price is 100 per current level, 400 at level 4. Buying leaves 1000 - 400 = 600 and
		// reaches level 5, the maximum, which hides the button.
		Assert.Equal("400", shop.money[1].text);
		Assert.True(shop.buybutton[1].activeSelf);
		shop.buyUP(1);
		Assert.Equal("600", shop.Score.text);
		Assert.Equal(5f, PlayerPrefs.GetFloat("Svalue01"));
		Assert.Equal(5f, shop.sliders[1].value);
		Assert.False(shop.buybutton[1].activeSelf);
	}

	[Fact]
	public void EveryThirdUpgradeShowsAnAd(){
		Open("MainMenu");
		TrainSelect shop = TrainSelect.Instance;
		shop.GiveMoney();
		int ads = GBNHZshow.Instance.shown;
		for (int i = 0; i < 6; i++)
			shop.buyUP(2);
		// Six upgrades bought show two ads, one for every third.
		Assert.Equal(ads + 2, GBNHZshow.Instance.shown);
	}

	[Fact]
	public void MoneyButtonsSetTheScore(){
		Open("MainMenu");
		TrainSelect shop = TrainSelect.Instance;
		shop.GiveMoney();
		Assert.Equal("100000", shop.Score.text);
		shop.UpdateScore(-250);
		// UpdateScore adds its argument to the saved score and shows the result: 100000 - 250 =
		// 99750.
		Assert.Equal(99750, PlayerPrefs.GetInt("Score"));
		Assert.Equal("99750", shop.Score.text);
		shop.RemoveMoney();
		Assert.Equal("0", shop.Score.text);
	}

	[Fact]
	public void StoredUpgradesAreReadIntoTheShipTable(){
		Open("MainMenu");
		PlayerPrefs.SetFloat("Svalue30", 7f);
		PlayerPrefs.SetFloat("Svalue33", 6f);
		TrainSelect.Instance.SaveLocalData();
		// Svalue30 and Svalue33 are ship 3's stats 0 and 3. Stat 0 sets health to 7, and stat 3
		// sets both canon and range to 6. With their stats unset, rotationspeed and boom come out
		// as 3 and 1.2.
		Assert.Equal(7f, Global.ships[3].health);
		Assert.Equal(3f, Global.ships[3].rotationspeed);
		Assert.Equal(6, Global.ships[3].canon);
		Assert.Equal(6f, Global.ships[3].range);
		Assert.Equal(1.2f, Global.ships[3].boom);
	}

	[Fact]
	public void TournamentShowsProgressAndLoadsTheNextRace(){
		PlayerPrefs.SetInt("tournament", 1);
		PlayerPrefs.SetInt("currentTournamentLevel", 1);
		PlayerPrefs.SetInt("Score", 250);
		Open("MainMenu");
		TournamentManager tournament = Object.FindObjectOfType<TournamentManager>();
		// Current level 1 puts the mark on race 1, which is laid at x 100.
		Assert.Equal(100f, tournament.tournamentCurrentLevelMark.anchoredPosition.x);
		Assert.True(tournament.buttContinue.interactable);
		tournament.BTN_GetAReward();
		// The reward adds 3000, so 250 + 3000 = 3250, which also shows in the shop's score.
		Assert.Equal(3250, PlayerPrefs.GetInt("Score"));
		Assert.Equal("3250", TrainSelect.Instance.Score.text);
		Assert.Equal("Tournament finished", GBNFlurry.Instance.events[GBNFlurry.Instance.events.Count - 1]);
		tournament.StartRace();
		// StartRace loads race current plus one, level2, and records 2 in Global.currentLVL.
		Assert.Equal("level2", Application.loadedLevelName);
		Assert.Equal(2, Global.currentLVL);
	}

	[Fact]
	public void TournamentAsksBeforeDiscardingProgressAndIsWonPastRaceThree(){
		PlayerPrefs.SetInt("tournament", 1);
		PlayerPrefs.SetInt("currentTournamentLevel", 1);
		Open("MainMenu");
		TournamentManager tournament = Object.FindObjectOfType<TournamentManager>();
		tournament.BTN_StartNew();
		// With progress saved, StartNew only asks. Confirming resets the level to 0 and loads
		// level1.
		Assert.True(tournament.areYouSure.activeSelf);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		tournament.BTN_YesIAmSure();
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("currentTournamentLevel"));

		Open("MainMenu");
		tournament = Object.FindObjectOfType<TournamentManager>();
		// After the reset there is no progress to continue, so StartNew loads at once.
		Assert.False(tournament.buttContinue.interactable);
		tournament.BTN_StartNew();
		Assert.Equal("level1", Application.loadedLevelName);

		PlayerPrefs.SetInt("currentTournamentLevel", 3);
		Open("MainMenu");
		// Level 3 lies past the three races, 0 to 2, so the panel shows the tournament won.
		Assert.True(Object.FindObjectOfType<TournamentManager>().youWinTournament.activeSelf);
	}
}
