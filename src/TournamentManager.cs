/*
 * Shows tournament progress saved in PlayerPrefs as currentTournamentLevel. On enable, a level
 * above 2 shows the win panel. Otherwise the marker moves to that level's slot, and Continue works
 * only past level 0. Start New begins at once from level 0, or else asks first. Confirming resets
 * the saved level to 0. StartRace passes the level plus one to tgGame's btnLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentManager : MonoBehaviour {

	public RectTransform[] tournamentProgressLevels;
	public RectTransform tournamentCurrentLevelMark;
	private int currentTournamentLevel;

	public Button buttStartNew;
	public Button buttContinue;

	public GameObject areYouSure, youWinTournament;

	void OnEnable()
	{
		currentTournamentLevel = PlayerPrefs.GetInt ("currentTournamentLevel");
		if (currentTournamentLevel > 2) {
			youWinTournament.SetActive(true);
		}
		else{
			tournamentCurrentLevelMark.anchoredPosition = tournamentProgressLevels [currentTournamentLevel].anchoredPosition;

			if (currentTournamentLevel == 0) {
				buttContinue.interactable = false;
			}
			else{
				buttContinue.interactable = true;
			}
		}

	}
	public void BTN_GetAReward(){
		// Adds 3000 to the saved score, shows it and saves it back.
		TrainSelect.Instance.scoreadd = PlayerPrefs.GetInt("Score") + 3000;
		TrainSelect.Instance.Score.text = TrainSelect.Instance.scoreadd.ToString();
		PlayerPrefs.SetInt("Score", TrainSelect.Instance.scoreadd);
		GBNFlurry.Instance.pSetEventStr ("Tournament finished");
	}
	public void BTN_StartNew(){
		
		if (currentTournamentLevel == 0) {
			StartRace();
		}
		else{
			areYouSure.SetActive(true);
		}
		
		
	}
	public void BTN_YesIAmSure(){
		currentTournamentLevel = 0;
		PlayerPrefs.SetInt ("currentTournamentLevel", 0);
		StartRace();
	}
	public void StartRace(){
		tgGame.Instance.btnLevel(currentTournamentLevel + 1);

	}

	// Update is called once per frame
	void Update () {
	
	}
}
