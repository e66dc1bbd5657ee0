// Stand-in for the ad service's manager (IAS_Manager). Not the service: the host lists the ads of
// each kind, main and backscreen, and says when each kind is ready; nothing is fetched.
using System.Collections.Generic;
using UnityEngine;

public class IAS_Manager
{
	public class Ad
	{
		public Texture2D texture;
		public string url;
	}

	public static IAS_Manager Instance = new IAS_Manager();

	public bool Main_IASReady;
	public bool Backscreen_IASReady;
	public readonly List<Ad> mainAds = new List<Ad>();
	public readonly List<Ad> backscreenAds = new List<Ad>();

	private Ad GetAd(int id, bool backscreen)
	{
		List<Ad> ads = backscreen ? backscreenAds : mainAds;
		return id >= 0 && id < ads.Count ? ads[id] : null;
	}

	public Texture2D GetAdTexture(int id, bool backscreen)
	{
		Ad ad = GetAd(id, backscreen);
		return ad == null ? null : ad.texture;
	}

	public string GetAdURL(int id, bool backscreen)
	{
		Ad ad = GetAd(id, backscreen);
		return ad == null ? string.Empty : ad.url;
	}
}
