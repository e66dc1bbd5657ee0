/*
 * Drives each in-game script as a scene would: it builds the objects and components, sets the
 * fields a scene would hold, then sends engine messages such as Start, Update or OnTriggerEnter
 * and checks transforms, sprites, flags and logs. Pointer input goes through the base class's
 * Mouse helper, which sets the pointer for a single Update. Cameras come from NewCamera, which
 * puts world (0, 0) at the screen centre at 48 pixels a unit.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The in-game scripts, each on objects built as its scene holds them and sent the engine's messages.
public class InGameTests : SceneTest
{
	/// <summary>
	/// Builds a sprite over the whole of a new named texture of the given size, with a zero pivot.
	/// </summary>
	static Sprite NewSprite(string name, int width, int height)
	{
		return Sprite.Create(new Texture2D(width, height) { name = name }, new Rect(0, 0, width, height), new Vector2());
	}

	static double Sin(double degrees) { return Math.Sin(degrees * Math.PI / 180); }
	static double Cos(double degrees) { return Math.Cos(degrees * Math.PI / 180); }

	[Fact]
	public void SpriteButtonShowsItsPressedSpriteAndClicksOnReleaseInside()
	{
		NewCamera("Main Camera", "MainCamera");
		GameObject g = new GameObject("button");
		SpriteRenderer render = g.AddComponent<SpriteRenderer>();
		Button button = g.AddComponent<Button>();
		button.texture1 = render.sprite = NewSprite("up", 100, 50);
		button.texture2 = NewSprite("down", 100, 50);
		int clicks = 0;
		button.TouchDown_Click_Event += () => clicks++;
		// Texture1 is also the renderer's starting sprite, so Assert.Same can check the up state
		// by reference.
		g.SendMessage("Start");

		// With the static disableButtons set, a press inside the rect leaves the up sprite. The
		// flag is cleared before the next press because every button shares it.
		MainMenuSceneScript.disableButtons = true;
		Mouse(g, 400, 240, true);
		Assert.Same(button.texture1, render.sprite);
		MainMenuSceneScript.disableButtons = false;

		// (420, 250) is 20 px right of and 10 px above the centre (400, 240), inside a rect
		// spanning x 350 to 450 and y 215 to 265.
		Mouse(g, 420, 250, true);
		Assert.Same(button.texture2, render.sprite);
		Mouse(g, 420, 250, false);
		Assert.Same(button.texture1, render.sprite);
		Assert.Equal(1, clicks);
		// Outside the 100x50 rect centred on the screen.
		Mouse(g, 400, 270, true);
		// Y 270 is 30 px above the centre, past the 25 px half height. The release at x 460 is
		// past the 50 px half width, so it adds no click.
		Assert.Same(button.texture1, render.sprite);
		Mouse(g, 460, 240, false);
		Assert.Equal(1, clicks);
	}

	/// <summary>
	/// Each row gives a script and its x scale while pressed and after release. For BtnScriptScale
	/// the released scale is 2, not the starting 1.
	/// </summary>
	[Theory]
	[InlineData(typeof(BtnScript), 0.8f, 1f)]
	[InlineData(typeof(BtnScriptScale), 1.4f, 2f)]
	public void PressOnTheButtonsOwnColliderScalesItAndAnyReleaseRestores(Type script, float pressed, float released)
	{
		NewCamera("Main Camera", "MainCamera");
		GameObject g = new GameObject("button");
		g.AddComponent<BoxCollider>();
		g.AddComponent(script);
		// (100, 100) misses the collider at the world origin, so the scale stays 1. (410, 250) is
		// about 0.2 units from the centre and hits it.
		Mouse(g, 100, 100, true);
		Assert.Equal(1, g.transform.localScale.x);
		Mouse(g, 410, 250, true);
		Assert.Equal(pressed, g.transform.localScale.x);
		Mouse(g, 100, 100, false);
		Assert.Equal(released, g.transform.localScale.x);
	}

	[Fact]
	public void CameraMultiResolutionPinsTheObjectFromTheRightEdge()
	{
		Camera camera = NewCamera("Hud Camera");
		GameObject g = new GameObject("hud");
		g.transform.position = new Vector3(0, 2, 0);
		CameraMultiResolution pin = g.AddComponent<CameraMultiResolution>();
		pin.hcamera = camera;
		// Only x moves to the pinned point; the y of 2 set above is kept.
		pin.ScreenDistance = 100;
		g.SendMessage("Start");
		// 700 px is 300 px right of the centre: 6.25 units at 48 px a unit.
		Assert.Equal(6.25f, g.transform.position.x, 3);
		Assert.Equal(2, g.transform.position.y, 3);
	}

	[Fact]
	public void CameraButtonStepsTheFollowCameraThroughItsSixViews()
	{
		Camera main = NewCamera("Main Camera", "MainCamera");
		SmoothFollow follow = main.gameObject.AddComponent<SmoothFollow>();
		GameObject pivot = new GameObject("pivot") { tag = "pivot" };
		follow.target = pivot.transform;
		Camera inside = NewCamera("Inside Camera");
		inside.gameObject.SetActive(false);
		GameObject cameraButton = new GameObject("CameraButton");
		cameraButton.AddComponent<BoxCollider>();
		Camerswitch camerswitch = new GameObject("GamePlay").AddComponent<Camerswitch>();
		camerswitch.Hcamera = NewCamera("Hud Camera");
		camerswitch.InsideCamera = inside;
		camerswitch.CameraButton = cameraButton;
		camerswitch.gameObject.SendMessage("Start");

		// distance, height, pivot yaw, inside camera on: Away, Upside, left, right, inside, standard, Away.
		float[,] views = { { 10.1f, 5, 0, 0 }, { 7.3f, 16.1f, 0, 0 }, { 7.5f, 2.5f, 32, 0 }, { 7.5f, 2.5f, 322, 0 },
			{ 7.5f, 2.5f, 322, 1 }, { 7.5f, 2.5f, 0, 0 }, { 10.1f, 2.5f, 0, 0 } };
		// Each pass is one press at the centre, where CameraButton's collider sits, and row i is
		// the view after i + 1 presses. The seventh press gives distance 10.1 with height 2.5, not
		// the first row's 5.
		for (int i = 0; i < views.GetLength(0); i++)
		{
			Mouse(camerswitch.gameObject, 400, 240, true);
			Assert.Equal(views[i, 0], follow.distance);
			Assert.Equal(views[i, 1], follow.height);
			// Yaw is read through the pivot's forward x. Sin(322) is about -0.616, so the right
			// view turns opposite to the left's 32 degrees.
			Assert.Equal(Sin(views[i, 2]), pivot.transform.forward.x, 3);
			Assert.Equal(views[i, 3] == 1, inside.gameObject.activeSelf);
			if (i == 2)
			{
				// The left view: 7.5 behind the pivot along its 32 degree facing, 2.5 above it.
				main.gameObject.SendMessage("LateUpdate");
				// Sin(32) is about 0.530 and Cos(32) about 0.848, so the camera lands near (-3.97,
				// 2.5, -6.36).
				Assert.Equal(-7.5 * Sin(32), main.transform.position.x, 3);
				Assert.Equal(2.5, main.transform.position.y, 3);
				Assert.Equal(-7.5 * Cos(32), main.transform.position.z, 3);
			}
		}
	}

	[Fact]
	public void CenterOfMassIsLoweredEachPhysicsStep()
	{
		GameObject car = new GameObject("car");
		Rigidbody body = car.AddComponent<Rigidbody>();
		car.AddComponent<CenterOFMass>();
		car.SendMessage("FixedUpdate");
		Assert.Equal(-0.9f, body.centerOfMass.y);
	}

	[Fact]
	public void TyresTurnByTheWheelsRpm()
	{
		GameObject wheel = new GameObject("wheel");
		wheel.AddComponent<WheelCollider>().rpm = 100;
		Transform tyre = new GameObject("tyre").transform;
		wheel.AddComponent<wheelRotation>().tyres = new[] { tyre };
		// The turn per Update scales with deltaTime, so it is set before any message is sent.
		Time.deltaTime = 0.1f;
		wheel.SendMessage("Start");
		wheel.SendMessage("Update");
		// 100 rpm x 6 x 0.1 s = 60 degrees about x.
		Assert.Equal(Cos(60), tyre.up.y, 3);
		Assert.Equal(Sin(60), tyre.up.z, 3);
	}

	[Fact]
	public void SkidmarksSitOnTheGroundAndFollowTheWheelsSlip()
	{
		GameObject ground = new GameObject("ground");
		// The ground is a 10 by 1 by 10 box centred half a unit down, so its top is at y 0, under
		// the wheel at y 0.5.
		ground.AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
		ground.transform.position = new Vector3(0, -0.5f, 0);
		WheelCollider wheel = new GameObject("wheel").AddComponent<WheelCollider>();
		wheel.transform.position = new Vector3(0, 0.5f, 0);
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.3f;
		GameObject marks = new GameObject("marks");
		marks.SetActive(false);
		Skidmarks skid = new GameObject("skid").AddComponent<Skidmarks>();
		skid.wheelcollider = wheel;
		skid.skidobjects = marks;

		skid.gameObject.SendMessage("Update");
		Assert.Equal(0.4f, skid.transform.position.y, 3);
		Assert.False(marks.activeSelf);
		// The marks show at a slip of 0.6 on either axis. They hide again once forward slip is 0.5
		// with sideways at 0.1.
		wheel.groundHit.sidewaysSlip = 0.6f;
		skid.gameObject.SendMessage("Update");
		Assert.True(marks.activeSelf);
		wheel.groundHit = new WheelHit { sidewaysSlip = 0.1f, forwardSlip = 0.6f };
		skid.gameObject.SendMessage("Update");
		Assert.True(marks.activeSelf);
		wheel.groundHit.forwardSlip = 0.5f;
		skid.gameObject.SendMessage("Update");
		Assert.False(marks.activeSelf);

		// With the ground inactive nothing is hit, and the skid object drops to y 0.2 from the 0.4
		// it took on the ground.
		ground.SetActive(false);
		skid.gameObject.SendMessage("Update");
		Assert.Equal(0.2f, skid.transform.position.y, 3);
	}

	/// <summary>
	/// Puts the coin under a parent holding the Animation and sends Start before returning, so each
	/// test gets a set-up coin and, through the out parameter, its parent.
	/// </summary>
	static CoinScript NewCoin(out GameObject parent)
	{
		parent = new GameObject("coins");
		parent.AddComponent<Animation>();
		GameObject coin = new GameObject("coin");
		coin.transform.parent = parent.transform;
		CoinScript script = coin.AddComponent<CoinScript>();
		coin.SendMessage("Start");
		return script;
	}

	[Fact]
	public void CoinSpinsAndIsGrabbedOnTriggerWithSoundOnlyWhenSoundIsOn()
	{
		CoinScript coin = NewCoin(out GameObject parent);
		coin.IsRotate = true;
		// One Update turns a rotating coin 2 degrees about y, so forward x is Sin(2), about 0.035.
		coin.gameObject.SendMessage("Update");
		Assert.Equal(Sin(2), coin.transform.forward.x, 3);

		// The trigger plays the collision animation on the parent. The base constructor clears
		// prefs, so no sound is set and no audio plays.
		coin.gameObject.SendMessage("OnTriggerEnter", new GameObject("taxi").AddComponent<BoxCollider>());
		Assert.True(parent.GetComponent<Animation>().IsPlaying("CoinCollisionAnimation"));
		Assert.False(coin.audio.isPlaying);
		coin.gameObject.SendMessage("Update");
		Assert.True(coin.transform.localScale.x < 1);
		// The coin shrinks over later Updates; after 120 more it is hidden while its parent stays
		// active.
		for (int i = 0; i < 120; i++)
			coin.gameObject.SendMessage("Update");
		Assert.False(coin.gameObject.activeSelf);
		Assert.True(parent.activeSelf);

		PlayerPrefs.SetInt("sound", 1);
		CoinScript heard = NewCoin(out parent);
		heard.gameObject.SendMessage("OnTriggerEnter", new GameObject("taxi").AddComponent<BoxCollider>());
		Assert.True(heard.audio.isPlaying);
	}

	[Fact]
	public void UncollectedCoinHidesWithItsParentWhenItsTimerFires()
	{
		CoinScript coin = NewCoin(out GameObject parent);
		Timer timer = new GameObject("coinTimer").AddComponent<Timer>();
		timer.interval = 5;
		// The timer fires when Time.time reaches the 5 s interval. At 4.9 the coin stays; at 5
		// both the coin and its parent hide, unlike a grabbed coin.
		coin.SetTimer(timer);
		Time.time = 4.9f;
		coin.gameObject.SendMessage("Update");
		Assert.True(coin.gameObject.activeSelf);
		Time.time = 5;
		coin.gameObject.SendMessage("Update");
		Assert.True(coin.isDestroyMe);
		Assert.False(coin.gameObject.activeSelf);
		Assert.False(parent.activeSelf);
	}

	[Fact]
	public void CrashContactEndsTheGameAndContactsAreLogged()
	{
		// GamePlayScript must be on an object tagged GamePlay before any contact, and its static
		// isGameOver starts false from the base constructor.
		new GameObject("GamePlay") { tag = "GamePlay" }.AddComponent<GamePlayScript>();
		GameObject car = new GameObject("car");
		car.AddComponent<Detection1>();
		car.AddComponent<CollisionDetection>();
		Collider wall = new GameObject("wall").AddComponent<BoxCollider>();
		Collider door = new GameObject("door").AddComponent<BoxCollider>();
		Collider bumper = new GameObject("bumper") { tag = "Collider" }.AddComponent<BoxCollider>();
		// Console output is captured to read the contact log. It is restored in finally so a
		// failing assert cannot leave it redirected.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			// A contact from an untagged collider such as the door leaves the game running; the
			// bumper's Collider tag ends it.
			car.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { thisCollider = door, otherCollider = wall } } });
			Assert.False(GamePlayScript.isGameOver);
			car.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { thisCollider = bumper, otherCollider = wall } } });
			Assert.True(GamePlayScript.isGameOver);
		}
		finally
		{
			Console.SetOut(console);
		}
		// Each logged line gives this collider, its tag, the other collider and its tag.
		Assert.Contains("door     Untagged     wall    Untagged", log.ToString());
		Assert.Contains("bumper     Collider     wall    Untagged", log.ToString());
	}

	[Fact]
	public void CubeRotateFacesBackFrontAndSlightlyRight()
	{
		CubeRotate cube = new GameObject("cube").AddComponent<CubeRotate>();
		// Each call sets an absolute facing. Back gives forward z -1 and front +1. The slight
		// right view is a 250 degree yaw, with forward about (-0.940, 0, -0.342).
		cube.SetcameraFlag();
		Assert.Equal(-1, cube.transform.forward.z, 3);
		cube.SetCameraFlagfront();
		Assert.Equal(1, cube.transform.forward.z, 3);
		cube.SetCameraSlightRight();
		Assert.Equal(Sin(250), cube.transform.forward.x, 3);
		Assert.Equal(Cos(250), cube.transform.forward.z, 3);
	}
}
