// Stands in for the AdMob plug-in: keeps which ads it would show.
public class AdmobAd
{
	public enum BannerAdType { BANNER, BANNER_LANDSCAPE }
	public enum AdLayout { ADLAYOUT_BOTTOM_CENTER }

	public static AdmobAd current = new AdmobAd();
	public BannerAdType? banner;
	public AdLayout layout;
	public bool interstitialLoaded;

	public static AdmobAd Instance() => current;
	public void Init(string id) { }
	public void DestroyBannerAd() { banner = null; }
	public void LoadInterstitialAd() { interstitialLoaded = true; }

	public void LoadBannerAd(BannerAdType type, AdLayout layout, bool animate) { banner = type; this.layout = layout; }
}
