using System;
using UnityEngine;
using Xunit;

// The two confirmation dialogs, the ad banner with the ad service stand-in.
public class DialogAndAdTests : SceneTest
{
	// One OnGUI pass with mouse button 0 released at (x, y), screen pixels from the top left.
	static void ClickGUI(Action onGUI, float x, float y)
	{
		GUI.drawn.Clear();
		// Input counts y from the bottom, so the top-left y is flipped.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		// Only the release is set, since that is all GUI.Button checks. It is put back to -1
		// afterwards so that later passes see no click.
		Input.mouseButtonUp = 0;
		onGUI();
		Input.mouseButtonUp = -1;
	}

	[Fact]
	public void ExitDialogRaisesYesAndNoOnlyWhenShown()
	{
		ConfirmationExitDialog dialog = new ConfirmationExitDialog();
		int yes = 0, no = 0;
		dialog.Exit_Button_Yes_OnClick += () => yes++;
		dialog.Exit_Button_No_OnClick += () => no++;
		ClickGUI(dialog.OnGUI, 290, 310);
		// A hidden dialog draws nothing, so no button can fire and both counters stay at zero.
		Assert.Empty(GUI.drawn);
		dialog.Show();
		ClickGUI(dialog.OnGUI, 290, 310);
		AssertButtonsInside("Dialogs/Dialog_Exit");
		Assert.Equal((1, 0), (yes, no));
		// A release at (510, 310) hits only No, so yes stays 1 and no becomes 1.
		ClickGUI(dialog.OnGUI, 510, 310);
		Assert.Equal((1, 1), (yes, no));
	}

	[Fact]
	public void RestartDialogRaisesYesAndNoOnlyWhenShown()
	{
		ConfirmationRestartDialog dialog = new ConfirmationRestartDialog();
		int yes = 0, no = 0;
		dialog.Restart_Button_Yes_OnClick += () => yes++;
		dialog.Restart_Button_No_OnClick += () => no++;
		ClickGUI(dialog.OnGUI, 330, 330);
		Assert.Empty(GUI.drawn);
		dialog.Show();
		ClickGUI(dialog.OnGUI, 330, 330);
		AssertButtonsInside("Dialogs/Dialog_Restart");
		Assert.Equal((1, 0), (yes, no));
		ClickGUI(dialog.OnGUI, 525, 330);
		Assert.Equal((1, 1), (yes, no));
	}

	static SpriteRenderer NewBanner(bool backscreen)
	{
		GameObject g = new GameObject("banner");
		SpriteRenderer render = g.AddComponent<SpriteRenderer>();
		g.AddComponent<IAS_Handler_On_Sprite>().backscreen_ad = backscreen;
		return render;
	}

	static void ListAds()
	{
		// One ad per list, so id 0 is the only valid index in each.
		IAS_Manager.Instance.mainAds.Add(new IAS_Manager.Ad { texture = new Texture2D(8, 8), url = "https://example.com/main" });
		IAS_Manager.Instance.backscreenAds.Add(new IAS_Manager.Ad { texture = new Texture2D(8, 8), url = "https://example.com/backscreen" });
	}

	[Fact]
	public void BackscreenBannerShowsItsOwnAdOnceReadyAndOpensItsUrl()
	{
		ListAds();
		// Only the main service is ready, so the backscreen banner gets no sprite in Start. The
		// sprite appears in Update once Backscreen_IASReady is set.
		IAS_Manager.Instance.Main_IASReady = true;
		SpriteRenderer banner = NewBanner(true);
		banner.gameObject.SendMessage("Start");
		Assert.Null(banner.sprite);
		IAS_Manager.Instance.Backscreen_IASReady = true;
		banner.gameObject.SendMessage("Update");
		// Same asserts the texture object itself, proving the banner read the backscreen list and
		// not the main one.
		Assert.Same(IAS_Manager.Instance.backscreenAds[0].texture, banner.sprite.texture);
		banner.gameObject.SendMessage("OnClick");
		Assert.Equal("https://example.com/backscreen", Application.openedURL);
	}

	[Fact]
	public void BannerDoesNothingWhileTheServiceIsNotReady()
	{
		ListAds();
		SpriteRenderer banner = NewBanner(false);
		banner.gameObject.SendMessage("Start");
		banner.gameObject.SendMessage("Update");
		banner.gameObject.SendMessage("OnClick");
		Assert.Null(banner.sprite);
		// A null openedURL shows OnClick opened nothing while neither service was ready.
		Assert.Null(Application.openedURL);
	}
}
