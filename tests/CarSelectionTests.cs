/*
 * These tests build the car-selection scene with CarSelectionHost.Build and drive it with Click
 * and Frame. They then read GUI.drawn, the single active taxi object, PlayerPrefs and
 * Application.loadedLevel. A click takes two frames, and the button acts in the release frame's
 * OnGUI. Anything that OnGUI changes is only drawn in a later frame, so a test that checks the
 * drawing adds one more Frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The car-selection screen, built and driven as the example host does it.
public class CarSelectionTests : SceneTest
{
	// Points inside each button, in screen pixels from the top left.
	static readonly float[] Next = { 510, 280 }, Prev = { 80, 280 }, Back = { 100, 460 }, Play = { 700, 460 };
	/// <summary>
	/// Dialog points, on the 800x480 screen where design and screen pixels agree. Yes at (290, 310)
	/// lies inside the button starting at (220, 280) when the button texture is wider than 70 and
	/// taller than 30 pixels.
	/// </summary>
	static readonly float[] Yes = { 290, 310 }, No = { 510, 310 }, Ok = { 400, 310 };

	static void Click(float[] at) { CarSelectionHost.Click(at[0], at[1]); }

	static bool Drawn(string what) { return GUI.drawn.Any(i => i.what == what); }

	static string ShownCarAlone()
	{
		// Asserts that exactly one taxi is active, which is stricter than the host's ShownCar,
		// which takes the first.
		return Assert.Single(GameObject.scene, g => g.activeSelf && g.name.StartsWith("taxi")).name;
	}

	[Fact]
	public void NextAndPrevBrowseTheCarsAndTheBarsGrowOverASecond()
	{
		CarSelectionHost.Build();
		Click(Next);
		CarSelectionHost.Frame();
		Assert.Equal("taxi2", ShownCarAlone());
		Assert.True(Drawn("lock"));
		Assert.True(Drawn(" $ 4000"));
		// taxi1's steering bar is 10% of 200 px, taxi2's 25%.
		GUIItem steering = GUI.drawn.First(i => i.what == "bar_steering" && i.rect.y == 350);
		// Strictly between 20 and 50 means the bar is still growing a few frames after the click.
		// Ten more frames of 0.1 s add one second, after which it reads 50.
		Assert.InRange(steering.rect.width, 20.1f, 49.9f);
		for (int i = 0; i < 10; i++)
			CarSelectionHost.Frame();
		steering = GUI.drawn.First(i => i.what == "bar_steering" && i.rect.y == 350);
		Assert.Equal(50, steering.rect.width, 3);

		Click(Prev);
		CarSelectionHost.Frame();
		Assert.Equal("taxi1", ShownCarAlone());
		Assert.False(Drawn("lock"));
	}

	[Fact]
	public void PlayOnALockedCarUnlocksItWithEnoughCashElseSaysNotEnoughCash()
	{
		// 5000 cash is enough for taxi2's $4000 and leaves 1000. That is too little for taxi3,
		// which costs 6000 according to the checkCarUnlock test below.
		PlayerPrefs.SetInt("cashlevel", 5000);
		CarSelectionHost.Build();
		Click(Next);
		Click(Play);
		Assert.True(Drawn("Dialogs/Dialog_UnlockCar"));
		AssertButtonsInside("Dialogs/Dialog_UnlockCar");
		Click(No);
		CarSelectionHost.Frame();
		Assert.False(Drawn("Dialogs/Dialog_UnlockCar"));

		Click(Play);
		Click(Yes);
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal(1000, PlayerPrefs.GetInt("cashlevel"));

		Click(Next);
		Click(Play);
		Click(Yes);
		CarSelectionHost.Frame();
		Assert.True(Drawn("Dialogs/Dialog_NotEnoughCash"));
		AssertButtonsInside("Dialogs/Dialog_NotEnoughCash");
		// car3 stays 0: without the cash, Yes buys nothing.
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Click(Ok);
		CarSelectionHost.Frame();
		Assert.False(Drawn("Dialogs/Dialog_NotEnoughCash"));
		// The screen answers again.
		Click(Prev);
		// After OK, Prev works again, returning from taxi3 to taxi2.
		Assert.Equal("taxi2", ShownCarAlone());
	}

	// Each row takes its own branch: mode and level, the level expected, and whether it loads at once.
	[Theory]
	[InlineData("", 3, 3, true)]
	[InlineData("free", 3, 20, true)]
	[InlineData("", 9, 9, false)]
	[InlineData("free", 12, 20, false)]
	public void PlayOnAnOwnedCarSavesItAndLoadsTheLevel(string mode, int level, int loaded, bool atOnce)
	{
		PlayerPrefs.SetString("Mode", mode);
		PlayerPrefs.SetInt("level", level);
		CarSelectionHost.Build();
		Click(Play);
		Assert.Equal("taxi1", PlayerPrefs.GetString("selected_car"));
		Assert.Equal(20, PlayerPrefs.GetInt("steer"));
		Assert.Equal(25, PlayerPrefs.GetInt("engine"));
		Assert.Equal(300, PlayerPrefs.GetInt("carscore"));
		// The default of -1 makes the assertion fail unless the key was actually written as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("fourwheeldrive", -1));
		// A "free" mode loads level 20 whatever the saved level. Levels 9 and 12 load only one
		// frame after the click.
		Assert.Equal(atOnce ? loaded : -1, Application.loadedLevel);
		CarSelectionHost.Frame();
		Assert.Equal(loaded, Application.loadedLevel);
	}

	[Fact]
	public void BackButtonAndEscapeGoToLevelOne()
	{
		CarSelectionHost.Build();
		Click(Back);
		Assert.Equal(1, Application.loadedLevel);
		// Cleared so that the Escape check cannot pass on the Back button's result.
		Application.loadedLevel = -1;
		CarSelectionHost.Key(KeyCode.Escape);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void CheckCarUnlockFindsTheDearestLockedCarTheCashBuys()
	{
		CarSelectionHost.Build();
		// With 6500, taxi3 at 6000 is the dearest locked car the cash buys. Once car3 is owned,
		// taxi2 at 4000 is next, and with 3000 no car qualifies, so the name is empty and the cash
		// is 0.
		Assert.Equal("taxi3", CarSelectionSceneScript.checkCarUnlock(6500, 0));
		Assert.Equal("taxi3", PlayerPrefs.GetString("checkCarUnlock_Name"));
		Assert.Equal(6000, PlayerPrefs.GetInt("checkCarUnlock_Cash"));
		Assert.Equal(3, PlayerPrefs.GetInt("checkCarUnlock_car"));
		Assert.Equal(28, PlayerPrefs.GetInt("checkCarUnlock_steer"));
		Assert.Equal(900, PlayerPrefs.GetInt("checkCarUnlock_carscore"));

		PlayerPrefs.SetInt("car3", 1);
		Assert.Equal("taxi2", CarSelectionSceneScript.checkCarUnlock(6500, 0));

		Assert.Equal("", CarSelectionSceneScript.checkCarUnlock(3000, 0));
		Assert.Equal("", PlayerPrefs.GetString("checkCarUnlock_Name"));
		Assert.Equal(0, PlayerPrefs.GetInt("checkCarUnlock_Cash"));
	}
}
