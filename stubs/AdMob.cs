// Stand-in for the AdMob ad plug-in: plain; it shows, and prints, only an interstitial that was loaded.
using System;

public class SA_Singleton<T> where T : class, new() {
	static T me;

	public static T instance => me ??= new T();
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController> {
	bool loaded;

	public void LoadInterstitialAd() {
		loaded = true;
		Console.WriteLine("AdMob: interstitial requested");
	}

	public void ShowInterstitialAd() {
		if (!loaded) return;
		loaded = false;
		Console.WriteLine("AdMob: interstitial shown");
	}
}
