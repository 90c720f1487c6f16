/*
 * Drives the menu scene: it loads saved progress from PlayerPrefs into playerInfo, switches
 * between the main, location and level panels, draws each level button's lock and star state, and
 * starts a scene. Start sizes the progress arrays, loads them, and may open the level panel when a
 * saved flag asks. LoadLevel and LoadSurvival save progress before loading a scene whose name is
 * built from the chosen location.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	public RectTransform MainMenu;
	public RectTransform LocationsMenu;
	public RectTransform LevelMenu;


	public Sprite blocked;
	public Sprite unlocked;
	public Sprite[] star;

	public GameObject[] lvlButtons; 
	public GameObject[] locationButtons; 
	public GameObject textLoading;

	public PlayerData playerInfo;
	private bool isSurvival;

	public const int mainMenuSelector = 0;
	public const int locationsSelector = 1;
	public const int levelsSelector   = 2;

	// Use this for initialization
	void Start () {
		// The arrays get one slot per location button and must exist before LoadPlayerData fills
		// them by index.
		playerInfo.LevelsCurrent = new int[locationButtons.Length];
		playerInfo.LevelsEnded = new int[locationButtons.Length];
		LoadPlayerData();
		if (PlayerPrefs.HasKey("levels")) {
			// The levels flag opens the level panel once and is then reset to 0. With no such key,
			// no panel is switched here.
			if(PlayerPrefs.GetInt("levels",0) == 1){
				SelectMenu(levelsSelector);
				UpdateStars(lvlButtons.Length);
				PlayerPrefs.SetInt("levels",0);
			}
			else
				SelectMenu(mainMenuSelector);
		}
	}

	/* Открыть выбранное меню */
	void SelectMenu(int i){
		LevelMenu.gameObject.SetActive (i==levelsSelector);
		LocationsMenu.gameObject.SetActive (i==locationsSelector);
		MainMenu.gameObject.SetActive (i==mainMenuSelector);
	}

	/*	Загрузка игрового сохранения */
	void LoadPlayerData(){
		for (int i = 0; i < locationButtons.Length; i++) {
			if(PlayerPrefs.HasKey("LevelCurrent" + i))
				playerInfo.LevelsCurrent[i] = PlayerPrefs.GetInt("LevelCurrent" + i);
			// A location with no saved LevelEnded reads as 0 ended levels; LevelsCurrent keeps the
			// 0 from the new array.
			if(PlayerPrefs.HasKey("LevelEnded" + i))
				playerInfo.LevelsEnded[i] = PlayerPrefs.GetInt("LevelEnded" + i);
			else
				playerInfo.LevelsEnded[i] = 0;
		}
		if (PlayerPrefs.HasKey("Score"))
			playerInfo.Score = PlayerPrefs.GetInt("Score");

		if(PlayerPrefs.HasKey("GAMEMODE"))
			playerInfo.GAMEMODE = PlayerPrefs.GetInt("GAMEMODE");

		if(PlayerPrefs.HasKey("Location"))
			playerInfo.Location = PlayerPrefs.GetInt("Location");
	}

	public void SetGameMode(int mode){
		playerInfo.GAMEMODE = mode;
	}

	public void SelectLocation(int locNum){
		playerInfo.Location = locNum;
		UpdateStars (lvlButtons.Length);
    }

	/*	Сохранить игровое сохранение */
	void SavePlayerData (){
		for (int i = 0; i < locationButtons.Length; i++) {
			PlayerPrefs.SetInt("LevelCurrent" + i, playerInfo.LevelsCurrent[i]);
			PlayerPrefs.SetInt("LevelEnded" + i, playerInfo.LevelsEnded[i]);
		}
		PlayerPrefs.SetInt("GAMEMODE", playerInfo.GAMEMODE);
		PlayerPrefs.SetInt("Location", playerInfo.Location);
	}
	
	public void LoadLevel(int levelID){
		int locNum = playerInfo.Location;
		// A level opens if it is at most one past the last ended level and within the maximum.
		// With LevelsEnded 2 and LevelsMax 10, levels up to 3 load.
		if(levelID <= playerInfo.LevelsEnded[locNum]+1 && levelID <= playerInfo.LevelsMax[locNum]){
			playerInfo.LevelsCurrent[locNum] = levelID;
			SavePlayerData();
			textLoading.SetActive(true);
			Debug.Log("Loading level " + levelID + " in location " + locNum);
			// The scene name depends only on the location, so location 0 loads level1.
			Application.LoadLevel ("level" + (playerInfo.Location+1));
		}
	}

	/* Включить/выключить бесконечный режим */
	public void SwitchSurvival(bool on){
		isSurvival = on;
    }

	/* Включить бесконечный режим */
	public void LoadSurvival(){
		int locNum = playerInfo.Location;
		Debug.Log ("SURVIVAL MODE ACTIVATED");
		// Survival stores 10 as the current level and loads gameN, for example game2 for location
		// 1.
		playerInfo.LevelsCurrent[locNum] = 10;
		SavePlayerData();
		textLoading.SetActive(true);
			Application.LoadLevel ("game"+(playerInfo.Location+1));
	}

	/* Обновить состояние звёзд на уровнях выбранной локации */
	void UpdateStars(int n){
		int locNum = playerInfo.Location;
		for (int i=0;i<n;i++) {
			// Buttons past the first unended level, or beyond the maximum, show star[4] and the
			// blocked frame. The button at index LevelsEnded is the next playable one.
			if(i > playerInfo.LevelsEnded[locNum] || i >= playerInfo.LevelsMax[locNum]){
				lvlButtons[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[4];
				lvlButtons[i].transform.FindChild("Text").gameObject.SetActive(false);
				lvlButtons[i].GetComponent<Image>().sprite = blocked;
			}
			else if(i==playerInfo.LevelsEnded[locNum]){
				lvlButtons[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[0];
				lvlButtons[i].transform.FindChild("Text").gameObject.SetActive(true);
				lvlButtons[i].GetComponent<Image>().sprite = unlocked;
			}
			else{
				int starCount=0;
				// The saved star key is built from the level number only, for example lvl0_3 when
				// i is 2. Counts outside 0 to 3 keep the current sprite.
				string key = "lvl0_" +(i+1);
				if(PlayerPrefs.HasKey(key))
					starCount = PlayerPrefs.GetInt(key);
				if (starCount >= 0 && starCount < 4)
					lvlButtons [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [starCount];
				lvlButtons[i].transform.FindChild("Text").gameObject.SetActive(true);
				lvlButtons[i].GetComponent<Image>().sprite = unlocked;
			}
		}
    }

	public void OpenGameURL(string sURL) {
		Application.OpenURL(sURL);
	}
}
