/*
 * Runs the car selection screen. Start fills the static per-car tables (price, score, steering and
 * engine values, drive type), shows only the first car model and reads the saved cash and coins.
 * OnGUI then draws the animated stat bars, the next, previous, back and play buttons, and
 * whichever dialog is open. Browsing swaps which car object is active and marks the car locked
 * when its "car"+n preference is 0. Play on a locked car opens the unlock dialog, whose Yes
 * handler pays for and saves the unlock; on an unlocked car it saves that car's stats to
 * preferences and loads the race scene. checkCarUnlock reads the tables that Start fills, so Start
 * must run first.
 */
using UnityEngine;

public class CarSelectionSceneScript : MonoBehaviour {
	public GUISkin skin_button_buycash;
	public GUISkin skin_button_buycoins;
	public GUISkin skin_button_next;
	public GUISkin skin_button_prev;
	public GUISkin skin_button_back;
	public GUISkin skin_button_play;
	public GUISkin skin_tapToUnlock;

	public Texture2D box_coins;
	public Texture2D box_cash;
	public Texture2D box_specs;
	public Texture2D bar_steering;
	public Texture2D bar_engine;
	public Texture2D bar_steering_back;
	public Texture2D bar_engine_back;
	public Texture2D texture_lockedStrip;
	public Texture2D texture_lock;
	public Texture2D texture_carselect;
	public Texture2D texture_background;

	public GameObject[] cars;

	public static int[] cashValues;
	public static int[] coinValues;
	public static int[] carScoreValues;
	public static int[] carSteerValues;
	public static int[] carEngineValues;

	public static int[] steerValues;
	public static int[] engineValues;
	public static int[] isFourWheelDrive;

	public GameObject loading4;
	/// <summary>
	/// Index into cars and into every per-car table; the next and previous buttons keep it between
	/// 0 and cars.Length - 1.
	/// </summary>
	private int currentIndex;
	private int previousIndex;
	/// <summary>
	/// Bar widths of the previously shown car, used as the starting points of the bar Lerp in
	/// OnGUI.
	/// </summary>
	private float oldSteerValue;
	private float oldEngineValue;

	private int totalCoins;
	private int totalCash;

	private int dialogIndex;

	bool isCurrentCarLocked;
	/// <summary>
	/// Set to false while the unlock dialog is open so the screen's own buttons are disabled behind
	/// it.
	/// </summary>
	bool enableGUI;

	// DIALOGS

	// INITIALIZE DIALOGS
	NotEnoughCashDialog notEnoughCashDialog;
	UnlockCarDialog unlockCarDialog;

	Timer time;

	/// <summary>
	/// Looks for an affordable locked car, checking index 2 before index 1, so car 3 is preferred
	/// over car 2. It returns its name ("taxi"+n) and stores its price and stats under the
	/// "checkCarUnlock_" keys, or returns an empty string. Example: with cash 5000 and both cars
	/// locked, index 2 needs 6000 and fails, index 1 needs 4000 and passes, so the result is
	/// "taxi2".
	/// </summary>
	public static string checkCarUnlock(int cash, int coins)
	{
		string ret = string.Empty;
		// Clears the result keys first, so an earlier match is not left behind when no car
		// qualifies.
		PlayerPrefs.SetString("checkCarUnlock_Name", string.Empty);
		PlayerPrefs.SetInt("checkCarUnlock_Cash", 0);
		PlayerPrefs.SetString("checkCarUnlock_Coins","");
		for(int i = 2; i > 0; i--)
		{
			// GetInt returns 0 for a missing key, so a car that was never unlocked counts as
			// locked.
			if(cash >= cashValues[i] && PlayerPrefs.GetInt("car" + (i + 1)) < 1)
			{
				ret = "taxi" + (i + 1);
				PlayerPrefs.SetString("checkCarUnlock_Name", ret);
				PlayerPrefs.SetInt("checkCarUnlock_Cash", cashValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_Coins", coinValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_car", (i + 1));
				PlayerPrefs.SetString("checkCarUnlock_selected_car", ret);
				PlayerPrefs.SetInt("checkCarUnlock_steer", steerValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_engine", engineValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_carscore", carScoreValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_fourwheeldrive", isFourWheelDrive[i]);
				PlayerPrefs.Save();
				break;
			}
		}
		PlayerPrefs.Save();
		return ret;
	}

	// Use this for initialization
	void Start () {
		InitializeDialogs ();

		Screen.orientation = ScreenOrientation.Landscape;
		oldSteerValue = oldEngineValue = 0;
		// The first car is always marked unlocked, so there is always something to play.
		PlayerPrefs.SetInt("car1", 1);
		PlayerPrefs.Save();
		isCurrentCarLocked = false;

		time = GameObject.Find("Timer").GetComponent<Timer>();
		time.Start();

		// Every car model is hidden, then only the one at index 0 is shown, to match currentIndex.
		for(int i = 0; i < cars.Length; i++)
		{
			cars[i].SetActive(false);
		}

		cars[0].SetActive(true);
		currentIndex = previousIndex = 0;

		int carTotal = 4;
		//number of total cars
		cashValues = new int[carTotal];
		coinValues = new int[carTotal];
		carScoreValues = new int[carTotal];
		steerValues = new int[carTotal];
		engineValues = new int[carTotal];
		carSteerValues = new int[carTotal];
		carEngineValues = new int[carTotal];

		totalCash = PlayerPrefs.GetInt("cashlevel");
		totalCoins = PlayerPrefs.GetInt("coins");

		const int WHEEL_STEERING = 0;
		const int WHEEL_ENGINE = 1;
		
		// One row per car index, {steering, engine}. These values go into the "steer" and "engine"
		// preferences for the driving scene.
		int[][] steering_engine_values = new int[][]{
			new int[]{20,25}, 
			new int[]{23,25},
			new int[]{28,25},
			new int[]{28,40},
		};

		// One row per car index, {steering, engine}, as percentages of the bar texture width that
		// the spec bars are drawn at.
		int[][] specs_values = new int[][]{
			new int[]{10,10},
			new int[]{25,15},
			new int[]{55,60},
			new int[]{55,60},
		};

		// Only the car at index 3 is four-wheel drive.
		int[] isFourWheelDrive_array = new int[]{0,0,0,1};

		// Unlock prices by car index; the first car costs nothing.
		cashValues[0] = 0;
		cashValues[1] = 4000;
		cashValues[2] = 6000;
		cashValues[3] = 7000;
		
		coinValues[0] = 0;

		carScoreValues[0] = 300;
		carScoreValues[1] = 600;
		carScoreValues[2] = 900;
		carScoreValues[3] = 950;

		//total wheel steering value in car
		steerValues[0] = steering_engine_values[0][WHEEL_STEERING];
		steerValues[1] = steering_engine_values[1][WHEEL_STEERING];
		steerValues[2] = steering_engine_values[2][WHEEL_STEERING];
		steerValues[3] = steering_engine_values[3][WHEEL_STEERING];

		//total engine power value in car
		engineValues[0] = steering_engine_values[0][WHEEL_ENGINE];
		engineValues[1] = steering_engine_values[1][WHEEL_ENGINE];
		engineValues[2] = steering_engine_values[2][WHEEL_ENGINE];
		engineValues[3] = steering_engine_values[3][WHEEL_ENGINE];
		
		carSteerValues[0] = specs_values[0][WHEEL_STEERING];
		carSteerValues[1] = specs_values[1][WHEEL_STEERING];
		carSteerValues[2] = specs_values[2][WHEEL_STEERING];
		carSteerValues[3] = specs_values[3][WHEEL_STEERING];
		
		carEngineValues[0] = specs_values[0][WHEEL_ENGINE];
		carEngineValues[1] = specs_values[1][WHEEL_ENGINE];
		carEngineValues[2] = specs_values[2][WHEEL_ENGINE];
		carEngineValues[3] = specs_values[3][WHEEL_ENGINE];

		isFourWheelDrive = isFourWheelDrive_array;

		skin_button_play.label.fontSize = (int)Utils.getY(22);
		skin_button_play.label.fontStyle = FontStyle.Normal;

		enableGUI = true;
		// Hidden at start; once it is active, OnGUI stops drawing the menu and loads the next
		// scene instead.
		texture_loading2.SetActive(false);
	}

	void InitializeDialogs()
	{
		notEnoughCashDialog = new NotEnoughCashDialog();
		// The not-enough-cash dialog's OK button only re-enables the screen's GUI.
		notEnoughCashDialog.NoCash_Button_Ok_OnClick += new NotEnoughCashDialog.OnClickEvent(NoCoins_Button_Later_OnClick);

		unlockCarDialog = new UnlockCarDialog();
		unlockCarDialog.UnlockCar_Yes_OnClick += new UnlockCarDialog.OnClickEvent(UnlockCar_Yes_OnClick);
		unlockCarDialog.UnlockCar_No_OnClick += new UnlockCarDialog.OnClickEvent(UnlockCar_No_OnClick);
	}
	private void NoCoins_Button_Morecoins_OnClick()
	{
		Play_ButtonClickSound();
		enableGUI = true;
		texture_loading.SetActive(true);
		Application.LoadLevel(3);
	}
	private void NoCoins_Button_Later_OnClick()
	{
		Play_ButtonClickSound();
		enableGUI=true;
	}
	private void UnlockCar_Yes_OnClick()
	{
		Play_ButtonClickSound();
		
		// Compares the cash held in memory with the shown car's price. Success writes "car"+n = 1
		// and saves the cash, clamped at 0.
		if (totalCash >= cashValues[currentIndex])
		{
			PlayerPrefs.SetInt("car" + (currentIndex + 1), 1);
			isCurrentCarLocked = false;
			unlockCarDialog.Hide();
			enableGUI=true;
			
			totalCash -= cashValues[currentIndex];
			totalCoins -= coinValues[currentIndex];
			PlayerPrefs.SetInt("cashlevel", totalCash < 0 ? 0 : totalCash);
			PlayerPrefs.Save();
		}
		else
		{
			unlockCarDialog.Hide();
			// The unlock dialog is hidden before the cash dialog is shown, so OnGUI draws only one
			// of them.
			notEnoughCashDialog.Show();
		}
	}
	private void UnlockCar_No_OnClick()
	{
		Play_ButtonClickSound();
		unlockCarDialog.Hide();
		enableGUI =true;
	}

	void Update () {
		// Escape shows the loading image and goes to scene 1, the same scene as the back button.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			texture_loading.SetActive(true);
			Application.LoadLevel (1);
		}
	}

	/// <summary>
	/// OnGUI can run several times per frame, so this flag makes the scene load start only once.
	/// </summary>
	bool hasNewLevelLoaded = false;
	void OnGUI()
	{
		if (texture_loading2.activeSelf) {
			if(!hasNewLevelLoaded)
			{
				hasNewLevelLoaded = true;
				
				// Free mode always loads scene 20; otherwise the scene index saved under "level"
				// is loaded.
				if (PlayerPrefs.GetString("Mode") == "free")
				{
					Application.LoadLevel(20);
				}
				else
				{
					Application.LoadLevel(PlayerPrefs.GetInt("level"));
				}
			}
		} else {
			GUI.enabled = enableGUI;
			// Bar width goes from the old width to spec% of the scaled bar width. Mathf.Lerp
			// clamps the elapsed seconds to 0..1, so each bar settles after one second. Example:
			// if the scaled width is 200, moving from spec 20 (40 px) to 25 (50 px) gives 45 px at
			// 0.5 s.
			GUI.DrawTexture(new Rect(Utils.getX(597), Utils.getY(350), Mathf.Lerp (oldSteerValue, carSteerValues[currentIndex] * Utils.getX(bar_steering.width)/100.0f, time.GetElapsedSeconds()), Utils.getY(bar_steering.height)), bar_steering);
			GUI.DrawTexture(new Rect(Utils.getX(597), Utils.getY(220), Mathf.Lerp  (oldEngineValue, carEngineValues[currentIndex] * Utils.getX(bar_steering.width)/100.0f, time.GetElapsedSeconds()), Utils.getY(bar_steering.height)), bar_steering);
			GUI.DrawTexture(new Rect(Utils.getX(597), Utils.getY(285), Mathf.Lerp (oldEngineValue, carEngineValues[currentIndex] * Utils.getX(bar_steering.width)/100.0f, time.GetElapsedSeconds()), Utils.getY(bar_steering.height)), bar_steering);

			if(isCurrentCarLocked){
				GUI.DrawTexture(new Rect(Utils.getX(270), Utils.getY(250), Utils.getX(texture_lock.width), Utils.getY(texture_lock.height)), texture_lock);
				GUI.skin = skin_tapToUnlock;
			}

			// The next button is not drawn on the last car, so currentIndex + 1 never goes past
			// the array.
			if(currentIndex != (cars.Length - 1)){

				GUI.skin = skin_button_next;

				if(GUI.Button(new Rect(Utils.getX(480), Utils.getY(250), Utils.getX(skin_button_next.button.normal.background.width), Utils.getY(skin_button_next.button.normal.background.height)), ""))
				{
					Play_ButtonClickSound();
					// The timer is reset and the current widths are stored as the old values
					// before the index changes, so the bars animate from this car's stats to the
					// next car's.
					time.reset();
					oldSteerValue = carSteerValues[currentIndex] * Utils.getX(bar_steering.width)/100.0f;
					oldEngineValue = carEngineValues[currentIndex] * Utils.getX(bar_steering.width)/100.0f;
					previousIndex = currentIndex;
					currentIndex++;
					cars[currentIndex].SetActive(true);
					cars[previousIndex].SetActive(false);
					isCurrentCarLocked = false;
					// A car counts as locked when its "car"+n preference is 0, where n is its
					// index + 1.
					if(PlayerPrefs.GetInt( "car" + (currentIndex + 1),0) == 0){
						isCurrentCarLocked = true;
					}
				}
			}

			// The previous button is not drawn on the first car, so currentIndex never drops below
			// 0.
			if(currentIndex != 0){

				GUI.skin = skin_button_prev;

				if(GUI.Button(new Rect(Utils.getX(50), Utils.getY(250), Utils.getX(skin_button_prev.button.normal.background.width), Utils.getY(skin_button_prev.button.normal.background.height)), ""))
				{
					Play_ButtonClickSound();
					time.reset();
					oldSteerValue = carSteerValues[currentIndex] * Utils.getX(bar_steering.width)/100.0f;
					oldEngineValue = carEngineValues[currentIndex] * Utils.getX(bar_steering.width)/100.0f;
					previousIndex = currentIndex;
					currentIndex--;
					cars[currentIndex].SetActive(true);
					cars[previousIndex].SetActive(false);
					isCurrentCarLocked = false;
					if(PlayerPrefs.GetInt( "car" + (currentIndex + 1),0) == 0){
						isCurrentCarLocked = true;
					}
				}
			}

			GUI.skin = skin_button_back;
			if(GUI.Button(new Rect(Utils.getX(50), (Screen.height - Utils.getY(38)), Utils.getX(skin_button_back.button.normal.background.width), Utils.getY(skin_button_back.button.normal.background.height)), ""))
			{
				Play_ButtonClickSound();
				Application.LoadLevel(1);
			}

			GUI.skin = skin_button_play;
			if(GUI.Button(new Rect((Screen.width - Utils.getX(160)), (Screen.height - Utils.getY(38)), Utils.getX(skin_button_play.button.normal.background.width), Utils.getY(skin_button_play.button.normal.background.height)), ""))
			{
				Play_ButtonClickSound();
				// A locked car opens the unlock dialog and disables the rest of the GUI until the
				// dialog is closed.
				if(isCurrentCarLocked)
				{
					enableGUI =false;
					unlockCarDialog.Show();				
				}
				else
				{
					// The selected car is saved under the car GameObject's name, together with its
					// stats, for the race scene.
					PlayerPrefs.SetString("selected_car", cars[currentIndex].name);
					PlayerPrefs.SetInt("steer", steerValues[currentIndex]);
					PlayerPrefs.SetInt("engine", engineValues[currentIndex]);
					PlayerPrefs.SetInt("carscore", carScoreValues[currentIndex]);
					PlayerPrefs.SetInt("fourwheeldrive", isFourWheelDrive[currentIndex]);
					PlayerPrefs.Save();
					// From level 9 up, only the loading object is activated, so the load runs on a
					// later OnGUI pass through the branch at the top. Below level 9 the load
					// starts at once.
					if(PlayerPrefs.GetInt("level") >= 9)
					{
						texture_loading2.SetActive(true);
					}
					else
					{
						texture_loading2.SetActive(true);
						if (PlayerPrefs.GetString("Mode") == "free")
						{
							Application.LoadLevel(20);
						}
						else
						{
							Application.LoadLevel(PlayerPrefs.GetInt("level"));
						}
					}
				}
			}

			GUI.skin = skin_button_play;
			skin_button_play.label.fontSize = (int)Utils.getX(18);
			// The cash total is read back from preferences on every pass, so it shows the saved
			// value after an unlock.
			GUI.Label(new Rect (Screen.width - Utils.getX(125), Utils.getY(135), Utils.getX(200), Utils.getY(150)), "$" + PlayerPrefs.GetInt("cashlevel"));
			GUI.Label(new Rect (Screen.width - Utils.getX(118), Utils.getY(385), Utils.getX(200), Utils.getY(150)), " $ " + cashValues[currentIndex]);

			// GUI.enabled is turned back on before a dialog is drawn, so its buttons work while
			// the screen is disabled. The cash dialog is checked first.
			if(notEnoughCashDialog.isShown)
			{
				GUI.enabled = true;
				notEnoughCashDialog.OnGUI();
			}
			else if(unlockCarDialog.isShown)
			{
				GUI.enabled = true;
				unlockCarDialog.OnGUI();
			}
		}
	}
	private void Play_ButtonClickSound()
	{
		audio.PlayOneShot(sound_touch);
	}
	public GameObject texture_loading;
	public GameObject texture_loading2;

	public AudioClip sound_touch;
	public AudioClip sound_carselect;
}
