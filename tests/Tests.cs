/*
 * Drives the ad components through Program and the virtual frame loop, then checks the AdMob
 * stub's state, the house ad texture and the opened URL. The constructor clears the engine's
 * component and wait lists and swaps in a fresh AdMob singleton, so components and banners from
 * one test do not carry into the next.
 */
using UnityEngine;
using Xunit;
using static AdmobAd;

public class Tests
{
	public Tests()
	{
		Engine.Reset();
		current = new AdmobAd();
	}

	static void ShowBanner() { current.LoadBannerAd(BannerAdType.BANNER, AdLayout.ADLAYOUT_BOTTOM_CENTER, false); }

	/// <summary>
	/// Expected 2 means a landscape banner; here that comes from rotation 0 with orientation 2, or
	/// rotation 1 with orientation 1.
	/// </summary>
	[Theory]
	[InlineData(0, 2, 2)]
	[InlineData(1, 1, 2)]
	[InlineData(0, 1, 0)]
	[InlineData(1, 2, 0)]
	public void BannerFollowsDefaultOrientation(int rotation, int orientation, int expected)
	{
		Program.Ads(1, rotation, orientation);
		Program.Run(0.1f);
		Assert.Equal(expected == 2 ? BannerAdType.BANNER_LANDSCAPE : BannerAdType.BANNER, current.banner);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(3, false)]
	public void BannerRemoved(int loadtype, bool removedAgain)
	{
		Program.Ads(loadtype, 0, 1);
		ShowBanner();
		Program.Run(0.1f);
		Assert.Null(current.banner);
		ShowBanner();
		// The banner shown again must survive 7.7 seconds; the next 0.5 seconds then decide, by
		// load type, whether it is removed once more.
		Program.Run(7.7f);
		Assert.NotNull(current.banner);
		Program.Run(0.5f);
		Assert.Equal(removedAgain, current.banner == null);
	}

	[Fact]
	public void OtherLoadtypeLoadsInterstitial()
	{
		Program.Ads(2, 0, 1);
		Program.Run(0.1f);
		Assert.True(current.interstitialLoaded);
	}

	[Fact]
	public void HouseAdLoadsBannerAndOpensLinkOnPress()
	{
		houseadnew house = Program.HouseAd("z2"), empty = Program.HouseAd("");
		Program.Run(0.3f);
		Assert.Null(empty.gameObject.GetComponent<UITexture>().mainTexture);
		UITexture texture = house.gameObject.GetComponent<UITexture>();
		Texture first = texture.mainTexture;
		Assert.Equal("housead", house.gameObject.transform.parent.parent.parent.parent.name);
		// Bytes 1 to 3 of a PNG file spell PNG, so this checks that the downloaded image reached
		// the texture unchanged.
		Assert.Equal("PNG"u8.ToArray(), first.data[1..4]);
		house.OnPress(false);
		Program.Run(0.3f);
		// A release, OnPress(false), must not open the link.
		Assert.Null(Application.openedURL);
		house.OnPress(true);
		Program.Run(4.5f);
		Assert.StartsWith("http://advertiser.example/z2?ad=", Application.openedURL);
		// Clearing the data and running one more second checks that a banner is fetched again into
		// the same texture object.
		first.data = null;
		Program.Run(1);
		Assert.NotNull(first.data);
	}
}
