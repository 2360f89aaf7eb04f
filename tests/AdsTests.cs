/*
 * Checks the ad calls the game prints to the console: the startup banner and interstitials, then
 * banner show, hide and destroy clicks, and interstitial showings that reload afterwards. Each
 * stage reads only its own slice of the captured output by cutting off the text already seen, and
 * counts a phrase as the number of Split pieces minus one.
 */
using Xunit;

public class AdsTests : Game
{
	[Fact]
	public void BannersAndInterstitialsRunThroughTheClientAndReloadAfterClosing()
	{
		string start = output.ToString();
		Assert.Contains("Ads: banner YOUR_BANNER_AD_UNIT_ID created at Bottom, smart banner", start);
		Assert.Equal(2, start.Split("HandleInterstitialLoaded event received.").Length - 1);
		Do("click Add showBT", "click Add showBT", "click Add HideBT", "click Add HideBannerAds");
		string banners = output.ToString().Substring(start.Length);
		Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID created at Top, smart banner\n", banners);
		Assert.Contains("HandleAdLoaded event received.", banners);
		Assert.Equal(1, banners.Split("banner YOUR_BANNER_AD_UNIT_ID destroyed").Length - 1);
		Assert.Equal(2, banners.Split("banner YOUR_BANNER_AD_UNIT_ID hidden").Length - 1);
		Do("click Add showI");
		// Output only grows, so skipping the start and banner text leaves exactly what showI
		// printed.
		string shown = output.ToString().Substring(start.Length + banners.Length);
		Assert.Contains("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown\nHandleInterstitialOpened event received\nHandleInterstitialClosed event received\n", shown);
		Assert.Equal(2, shown.Split("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID destroyed").Length - 1);
		Assert.Equal(2, shown.Split("HandleInterstitialLoaded event received.").Length - 1);
		Do("click Add showIV");
		Assert.DoesNotContain("not ready", output.ToString());
		Assert.Equal(2, output.ToString().Split("HandleInterstitialOpened").Length - 1);
	}
}
