// Stand-in for the AdMob plug-in (an ad service, plain): it shows no ads and prints when a banner
// shows or goes and when an interstitial shows.
using System;

public class AdmobAd
{
	public enum BannerAdType { BANNER, PORTRAIT_300X250 }

	public enum AdLayout { BottomCenter }

	static readonly AdmobAd instance = new AdmobAd();
	BannerAdType? banner;

	public static AdmobAd Instance() { return instance; }

	public void Init(string adUnitId) { }

	public void LoadBannerAd(BannerAdType type, AdLayout layout, bool test)
	{
		if (banner != type)
			Console.WriteLine("banner " + type);
		banner = type;
	}

	public void DestroyBannerAd()
	{
		if (banner != null)
			Console.WriteLine("banner gone");
		banner = null;
	}

	public void LoadInterstitialAd() { Console.WriteLine("interstitial"); }
}
