/*
 * Checks the menu scripts: each test stores progress in PlayerPrefs, lays the scene with Open,
 * then reads the sprites, panels and scene loads the menu gives. Level N of a location is open
 * once that location's LevelEnded is at least N minus one and N is within its LevelsMax.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	static MenuManager Menu(){
		return Object.FindObjectOfType<MenuManager>();
	}

	static Sprite Stars(MenuManager menu, int button){
		return menu.lvlButtons[button].transform.FindChild("Image").GetComponent<Image>().sprite;
	}

	[Fact]
	public void SplashLoadsTheMenuAfterItsTime(){
		Open("Splash");
		// 1.5 s falls short of the splash's 2 s, and 0.6 s more passes it.
		Scenes.Run(1.5f);
		Assert.Null(Menu());
		Scenes.Run(0.6f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(Menu());
	}

	[Fact]
	public void MenuShowsTheLevelMenuOnceFromTheSavedFlag(){
		PlayerPrefs.SetInt("levels", 1);
		PlayerPrefs.SetInt("LevelEnded0", 2);
		PlayerPrefs.SetInt("Score", 70);
		Open("MainMenu");
		Assert.True(Menu().LevelMenu.gameObject.activeSelf);
		Assert.False(Menu().MainMenu.gameObject.activeSelf);
		Assert.Equal(2, Menu().playerInfo.LevelsEnded[0]);
		Assert.Equal(70, Menu().playerInfo.Score);
		// The level menu shows only once; laying the menu again opens the main menu.
		Open("MainMenu");
		Assert.True(Menu().MainMenu.gameObject.activeSelf);
		Assert.False(Menu().LevelMenu.gameObject.activeSelf);
	}

	[Fact]
	public void LevelButtonsShowStarsOpenOrBlocked(){
		PlayerPrefs.SetInt("LevelEnded1", 2);
		PlayerPrefs.SetInt("lvl0_1", 3);
		Open("MainMenu");
		MenuManager menu = Menu();
		menu.SelectLocation(1);
		// Button 0 of location 1 reads lvl0_1, so its 3 stars give star[3]. Button 3, for level 4,
		// lies past LevelEnded1 of 2, so it shows star[4] on the blocked background with its text
		// hidden.
		Assert.Same(menu.star[3], Stars(menu, 0));
		Assert.Same(menu.star[0], Stars(menu, 1));
		Assert.Same(menu.star[0], Stars(menu, 2));
		Assert.Same(menu.unlocked, menu.lvlButtons[2].GetComponent<Image>().sprite);
		Assert.Same(menu.star[4], Stars(menu, 3));
		Assert.Same(menu.blocked, menu.lvlButtons[3].GetComponent<Image>().sprite);
		Assert.False(menu.lvlButtons[3].transform.FindChild("Text").gameObject.activeSelf);
	}

	[Fact]
	public void LevelsPastProgressOrLevelsMaxAreBlockedAndRefused(){
		PlayerPrefs.SetInt("LevelEnded0", 2);
		Open("MainMenu");
		MenuManager menu = Menu();
		menu.LoadLevel(4);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Progress 2 opens level 3 until LevelsMax caps the location at 2. A refused load saves no
		// current level.
		menu.playerInfo.LevelsMax[0] = 2;
		menu.SelectLocation(0);
		Assert.Same(menu.blocked, menu.lvlButtons[2].GetComponent<Image>().sprite);
		menu.LoadLevel(3);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("LevelCurrent0"));
	}

	[Fact]
	public void LevelLoadsInItsLocationAndIsSaved(){
		PlayerPrefs.SetInt("LevelEnded1", 1);
		Open("MainMenu");
		Menu().SelectLocation(1);
		Menu().LoadLevel(2);
		Assert.Equal("level2", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelCurrent1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Location"));
	}

	[Fact]
	public void SurvivalSavesLevelTenAndTheGameMode(){
		Open("MainMenu");
		Menu().SelectLocation(2);
		Menu().SetGameMode(1);
		Menu().SwitchSurvival(true);
		Menu().LoadSurvival();
		// Survival loads game followed by the location number plus one, so location 2 gives game3,
		// with 10 saved as its current level.
		Assert.Equal("game3", Application.loadedLevelName);
		Assert.Equal(10, PlayerPrefs.GetInt("LevelCurrent2"));
		Assert.Equal(1, PlayerPrefs.GetInt("GAMEMODE"));
	}

	[Fact]
	public void ButtonsOpenWebPages(){
		Open("MainMenu");
		Object.FindObjectOfType<ButtonUrl>().OpenUrl();
		Assert.Equal("https://example.org/more-games", Application.openedURL);
		Menu().OpenGameURL("https://example.org/rate");
		Assert.Equal("https://example.org/rate", Application.openedURL);
	}
}
