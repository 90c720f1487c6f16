/*
 * Runs the ship shop: browsing ships, buying them and buying stat upgrades, with all progress kept
 * in PlayerPrefs. Score holds the money, and store plus a ship index marks a bought ship. Svalue
 * plus ship index plus stat index (0 health, 1 speed, 2 rotation, 3 cannons, 4 range) holds each
 * stat level. Start must call loadShip before firstload, because firstload copies base stats from
 * Global.ships into those keys. Next and Prev move Global.TrainSelect, then play and
 * updateUpgrades rebuild buttons, sliders and prices from saved data.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSelect : MonoBehaviour {
	public int scoreadd;
	public Text Score;
	public GameObject[] trains;
	public GameObject[] panels;
	public GameObject[] title;
	public GameObject buttonNext;
	public GameObject buttonPrev;
	public GameObject Play;
	public GameObject PlayTournament;
	public GameObject Buy;

	public Text nameTrain;
	public Text spent;

	/// <summary>
	/// Ownership flags per ship, 1 when bought; LoadData rebuilds them from PlayerPrefs.
	/// </summary>
	public int[] trainmass;
	public Slider[] sliders;
	public Text[] money;
	public float[] cost;
	public GameObject[] buybutton;

	public int shipspent;



	public Slider Health;
	public Slider Speed;
	public Slider CountGun;
	public Slider Agility;
	public Slider Hardness;
	public int[] upgrades;
	public bool[] spikes;

	[Header("Menu panels")]
	public GameObject PanelMainMenu;
	public GameObject PanelTournament;

	public int indexTrain;
	/// <summary>
	/// Static, so the count lasts across instances for the session but is not saved.
	/// </summary>
	static int upgradesBought; //счетчик покупок
	private static TrainSelect _instance;
	
	/* Эмуляция синглетона */
	public static TrainSelect Instance
	{
		// On first use it takes the trainSelect field of tgGame.Instance and caches it.
		get {
			if (_instance == null)
			{
				_instance = tgGame.Instance.trainSelect;
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Sets the saved score to 100000 and refreshes the label; RemoveMoney does the same with 0.
	/// </summary>
	public void GiveMoney()
	{
		PlayerPrefs.SetInt("Score",100000);
		scoreadd = PlayerPrefs.GetInt ("Score",100000);
		Score.text = scoreadd.ToString ();
	}

	public void RemoveMoney()
	{
		PlayerPrefs.SetInt("Score",0);
		scoreadd = PlayerPrefs.GetInt ("Score",0);
		Score.text = scoreadd.ToString ();
	}
	
	public void Start () {
		Time.timeScale = 1;
		for (int i = 0; i < trains.Length; i++)
			trains[i].SetActive(false);

		// cost gets one entry per price label and is filled in by updateUpgrades; entries it skips
		// stay 0.
		cost = new float[money.Length];
		// trainmass must be sized before play, which indexes it through LoadData.
		trainmass = new int[trains.Length];
	
		loadShip ();

		firstload ();
		if(!PlayerPrefs.HasKey("Score"))
			PlayerPrefs.SetInt("Score",0);
		scoreadd = PlayerPrefs.GetInt ("Score",0);
		Score.text = scoreadd.ToString();
		// The stat sliders start at ship 0's base stats; play then sets the sliders array from
		// saved levels.
		Health.value = Global.ships [0].health;
		Speed.value = Global.ships [0].speed;
		Agility.value = Global.ships [0].rotationspeed;
		CountGun.value = Global.ships [0].canon;
		Hardness.value = Global.ships [0].range;
		trains [0].SetActive (true);
		play ();
		updateUpgrades ();
		// A slider at its maximum hides its upgrade button, and every price label is hidden for
		// now.
		for(int i=0; i < sliders.Length; i++){
			if(sliders[i].value == sliders[i].maxValue)
				buybutton [i].SetActive (false);
			money[i].gameObject.SetActive (false);
		}

		Global.TrainSelect = 0;
		// This disables the object, but the rest of Start still runs, so the tournament panel
		// switch and the second refresh still happen.
		this.gameObject.SetActive (false);

		if (PlayerPrefs.GetInt ("tournament", 0) == 1) {
			PanelMainMenu.SetActive (false);
			PanelTournament.SetActive (true);
		}
		updateUpgrades ();
		play ();
	}

	public void SaveLocalData()
	{
		for(int i = 0; i < Global.ships.Length; i++){
			// Despite the name this only reads PlayerPrefs, from the slots firstload and buyUP write.
			Global.ships[i].health = PlayerPrefs.GetFloat("Svalue" + i+"0",0);
			Global.ships[i].speed = PlayerPrefs.GetFloat("Svalue" + i+"1",0);
			Global.ships[i].rotationspeed = PlayerPrefs.GetFloat("Svalue" + i+"2",0);
			// The cannon count is saved as a float and truncated back to int.
			Global.ships[i].canon = (int)PlayerPrefs.GetFloat("Svalue" + i+"3",0);
			Global.ships[i].range = PlayerPrefs.GetFloat("Svalue" + i+"4",0);
		}
	}

	/* Загрузка купленных кораблей */
	void LoadData()
	{
		for(int i =1;i < trainmass.Length; i++)
		{
			trainmass [i] = PlayerPrefs.GetInt ("store" + i, 0);
		}
		// Ship 0 is always owned, whatever is saved.
		trainmass[0]=1;
	}

	// Загрузка статических данных для кораблей
	void loadShip()
	{
		/* Бесплатный кораблик */
		Global.ships[0].name = "Phantom";
		Global.ships[0].spent = 0;
		//MAIN
		Global.ships[0].health = 3;
		Global.ships[0].speed = 4;
		Global.ships[0].rotationspeed =1;
		Global.ships[0].canon = 1;
		//MAIN AMMO
		Global.ships[0].damage =1;
		Global.ships[0].range = 2;
		Global.ships[0].boom = 1;
		Global.ships[0].accuracy = 1;
		//Корпус
		Global.ships[0].maxHealth =5;
		 // Only ship 0 gets max values; the other ships keep 0 in those fields.
		 Global.ships[0].maxSpeed =6;
		Global.ships [0].maxRotationSpeed = 3f;
		Global.ships [0].maxCanon = 3;
		Global.ships [0].maxRange = 4;

		Global.ships[1].name = "Bolt";
		Global.ships[1].spent = 600;

		//Полетняк
		Global.ships[1].health = 3;
		Global.ships[1].speed = 3;
		Global.ships[1].rotationspeed = 2;

		//Ствол
		Global.ships[1].damage = 1;
		Global.ships [1].range = 1;
		Global.ships [1].boom = 1;
		Global.ships [1].accuracy = 2;
		Global.ships [1].canon = 2;

		Global.ships[2].name = "Encounter";
		Global.ships[2].spent = 900;

		//Полетняк
		Global.ships[2].health = 3;
		Global.ships[2].speed = 5;
		Global.ships[2].rotationspeed = 4;

		//Ствол
		Global.ships[2].damage = 10;
		Global.ships [2].range = 3 ;
		Global.ships [2].boom = 1.2f ;
		Global.ships [2].accuracy = 20;
		Global.ships [2].canon = 5;

		Global.ships[3].name = "Ranger";
		Global.ships[3].spent = 1300;

		//Полетняк
		Global.ships[3].health = 3;
		Global.ships[3].speed = 3f;
		Global.ships[3].rotationspeed = 3;

		//Ствол
		Global.ships[3].damage = 10;
		Global.ships [3].range = 6 ;
		Global.ships [3].boom = 1.2f ;
		Global.ships [3].accuracy = 20;
		Global.ships [3].canon = 5;


		Global.ships[4].name = "Riksha 5";
		Global.ships[4].spent = 2000;

		//Полетняк
		Global.ships[4].health = 700;
		Global.ships[4].speed = 3;
		Global.ships[4].rotationspeed = 5;

		//Ствол
		Global.ships[4].damage = 10;
		Global.ships [4].range = 40 ;
		Global.ships [4].boom = 1.2f ;
		Global.ships [4].accuracy = 20;
		Global.ships [4].canon = 10;

		//corabals[5]
		Global.ships[5].name = "Victoria";
		Global.ships[5].spent = 50000 ;

		//Polet
		Global.ships[5].health = 900;
		Global.ships[5].speed = 9;
		Global.ships[5].rotationspeed = 8;

		//Stwol
		Global.ships[5].damage = 10;
		Global.ships [5].range = 40 ;
		Global.ships [5].boom = 1.2f ;
		Global.ships [5].accuracy = 20;
		Global.ships [5].canon = 18;

		Global.ships[6].name = "Pride";
		Global.ships[6].spent = 100000;

		//Полетняк
		Global.ships[6].health = 1000;
		Global.ships[6].speed = 10;
		Global.ships[6].rotationspeed =10;

		//Ствол
		Global.ships[6].damage = 10;
		Global.ships [6].range = 40 ;
		Global.ships [6].boom = 1.2f ;
		Global.ships [6].accuracy = 20;
		Global.ships [6].canon = 18;
	}

	// Покупка корабля
	public void BuyShip()
	{
		// Проверяем, хватает ли у игрока денег
		if (PlayerPrefs.GetInt ("Score", 0) >= Global.ships [Global.TrainSelect].spent) {
			// списываем деньги
			PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt ("Score", 0) - (int)Global.ships [Global.TrainSelect].spent);
			// This runs only when the score covered the price. For example, a score of 1000 minus
			// Bolt's 600 leaves 400, and the label shows the saved result.
			scoreadd = PlayerPrefs.GetInt("Score",0);
			Score.text = scoreadd.ToString ();
			// сохраняем что игрок купил 
			PlayerPrefs.SetInt("store"+Global.TrainSelect,1);
			// отображаем кнопку play для нового корабля
			play();

			GBNHZshow.Instance.ShowWithDelay(4);
		}
	}

	private void ShowAds()
	{
		GBNHZshow.Instance.Show();
	}

	public void UpdateScore(int amount)
	{
		// Adds amount to the saved score, so a negative amount subtracts, then saves the result.
		scoreadd = PlayerPrefs.GetInt("Score",0);
		scoreadd = scoreadd + amount;
		Score.text = scoreadd.ToString ();
		PlayerPrefs.SetInt ("Score", scoreadd);
	}

	// загружает данные сперва о покупке корабля
	// затем о характеристик корабля
	public void play()
	{
		// Ownership is refreshed first, so the buttons below match what is saved.
		LoadData ();

		// Only the selected ship changes the buttons: an owned ship shows Play and PlayTournament,
		// an unowned one shows Buy.
		for (int i = 0; i < trains.Length; i++) {
			if(trainmass[i] == 1){
				if(i == Global.TrainSelect)	{
					Buy.SetActive (false);
					Play.SetActive (true);
					PlayTournament.SetActive(true);
				}
			}
			else{
				if(i == Global.TrainSelect){
					Buy.SetActive (true);
					Play.SetActive (false);
					PlayTournament.SetActive(false);
				}
			}
		}

		// The sliders show saved stat levels, or 0 for a stat never saved.
		for(int i=0;i<sliders.Length;i++)
			sliders[i].value = PlayerPrefs.GetFloat("Svalue"+Global.TrainSelect+""+i,0);

		//если этот корабль куплен
		if(trainmass[Global.TrainSelect] == 1){
			//отключаем Spent
			spent.enabled = false;

			//проверяем на плюсы на кнопку buughtup
			for(int i=0; i < sliders.Length; i++){
				// On an owned ship, only stats 1 and 2 get their buy button turned on here, while
				// every price label shows.
				if(i==1 || i==2) // ширина и продолжительность
					buybutton [i].SetActive (true);
				money[i].gameObject.SetActive(true);
			}
		}
		else{
			for(int i=0; i < sliders.Length; i++){
				buybutton [i].SetActive (false);
				money [i].gameObject.SetActive (false);
			}
			spent.enabled = true;
		}
		// This runs last, so a stat at its maximum hides its button and price whatever was set
		// above.
		for(int i=0; i < sliders.Length; i++){
			if(sliders[i].value == sliders[i].maxValue){
				buybutton [i].SetActive (false);
				money[i].gameObject.SetActive (false);
			}
		
		}
	}

	/* Первый запуск персонажей */
	public void firstload()
	{
		// This runs once per install because of the firstload flag. Each trains index must also
		// exist among the seven Global.ships records.
		if (PlayerPrefs.GetInt ("firstload",0) == 0) {
			PlayerPrefs.SetInt("firstload" , 1);
			for (int i = 0; i < trains.Length; i++)
			{
				PlayerPrefs.SetFloat ("Svalue" + i + "0", Global.ships [i].health);
				PlayerPrefs.SetFloat ("Svalue" + i + "1", Global.ships [i].speed);
				PlayerPrefs.SetFloat ("Svalue" + i + "2", Global.ships [i].rotationspeed);
				PlayerPrefs.SetFloat ("Svalue" + i + "3", Global.ships [i].canon);
				PlayerPrefs.SetFloat ("Svalue" + i + "4", Global.ships [i].range);
			} 
		}
	}

	public void Next()
	{
		indexTrain ++;

		buttonPrev.SetActive (true);

		// Next hides itself on the last ship, which keeps indexTrain in range.
		if (indexTrain == trains.Length - 1)
			buttonNext.SetActive (false);

		for (int i = 0; i < trains.Length; i++)
		{
			trains[i].SetActive(false);
		}
		
		trains[indexTrain].SetActive(true);


		nameTrain.text = Global.ships [indexTrain].name;
		spent.text = Global.ships [indexTrain].spent.ToString ();
		Health.value = Global.ships [indexTrain].health;
		Speed.value = Global.ships [indexTrain].speed;
		Hardness.value = Global.ships [indexTrain].range;
		Agility.value = Global.ships [indexTrain].rotationspeed;
		// The cannon count is halved with integer division, so 5 cannons show as 2.
		CountGun.value = Global.ships [indexTrain].canon / 2;

		// The buttons are set to the unbought state first; play corrects them for an owned ship.
		Play.SetActive (false);
		PlayTournament.SetActive(false);
		Buy.SetActive (true);


		Global.TrainSelect = indexTrain;
		Debug.Log (Global.TrainSelect);


		updateUpgrades ();
		play();



	}

	//Покупка характеристик корабля
	public void buyUP(int i)
	{

		// Price comes from cost, which updateUpgrades fills; a slot it never priced costs 0.
		int spent = (int) cost [i];//узнать сколько стоит прокачка

		if (PlayerPrefs.GetInt ("Score", 0) >= spent) {//если хватает денег то списываем деньги

			PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt ("Score", 0) - spent);

			// The new level saved is the slider value plus one; updateUpgrades then raises the
			// slider to it.
			PlayerPrefs.SetFloat ("Svalue" + Global.TrainSelect + "" + i, sliders [i].value + 1); //полученую характеристику сохранить

			Debug.Log ("Svalue" + Global.TrainSelect + "" + i + "    " + PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + "" + i));

			scoreadd = PlayerPrefs.GetInt("Score",0);
			Score.text = scoreadd.ToString ();
			updateUpgrades ();		//проверить покупку и обновить данные на slider

			upgradesBought++;

			// Every third successful purchase in the session, at counts 3, 6 and 9, triggers the
			// delayed call.
			if ((upgradesBought % 3) == 0) {
				GBNHZshow.Instance.ShowWithDelay(4);
			}
			
		}

		// This runs even when the purchase failed, hiding the buttons of stats already at their
		// maximum.
		for(int k=0; k < sliders.Length; k++){
			if(sliders[k].value == sliders[k].maxValue){
				buybutton [k].SetActive (false);
				money[k].gameObject.SetActive (false);
			}
			
		}


	}

	public void Prev()
	{
		indexTrain --;
		buttonNext.SetActive (true );
		// Mirrors Next: Prev hides itself at ship 0.
		if (indexTrain == 0)
			buttonPrev.SetActive (false);

		for (int i = 0; i < trains.Length; i++)
		{
			trains[i].SetActive(false);
		}

		trains[indexTrain].SetActive(true);


		nameTrain.text = Global.ships [indexTrain].name;
		spent.text = Global.ships [indexTrain].spent.ToString ();
		Health.value = Global.ships [indexTrain].health;
		Speed.value = Global.ships [indexTrain].speed;
		Agility.value = Global.ships [indexTrain].rotationspeed;
		Hardness.value = Global.ships [indexTrain].range;
		CountGun.value = Global.ships [indexTrain].canon / 2;
		Play.SetActive (false);
		PlayTournament.SetActive(false);
		Buy.SetActive (true);

		Global.TrainSelect = indexTrain;

		Debug.Log (Global.TrainSelect);

		if (PlayerPrefs.GetInt ("store", 0) >= 0)
			updateUpgrades ();

		play();
	}



	void Update()
	{

	}
	void updateUpgrades(){
		// Sliders are only raised to the saved level here, never lowered.
		for (int i=0; i<sliders.Length; i++) {
			if(sliders[i].value < PlayerPrefs.GetFloat("Svalue"+Global.TrainSelect+""+i,0))
				sliders[i].value = PlayerPrefs.GetFloat("Svalue"+Global.TrainSelect+""+i,0);
		}

		// Stat 0 is never priced here.
		for (int i = 1; i < money.Length; i++) {
			int level = (int)PlayerPrefs.GetFloat ("Svalue" + Global.TrainSelect + "" + i, 0);
			// The price is the saved level times 100, so level 3 costs 300. Level 0 gives price 0,
			// which leaves that stat's button, label and cost as they were.
			float price = level * 100;
			if (price != 0) {
				if (i == 1 || i == 2) // ширина и продолжительность
					buybutton [i].SetActive (true);
				money [i].gameObject.SetActive (true);
				money [i].text = price.ToString ();
				cost [i] = price;

			}
		}
	}
}
