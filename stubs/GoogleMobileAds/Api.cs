// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no network and no ad server. An
// ad is ready once loaded, and showing it uses it up; a rewarded video is watched to its end.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("Interstitial ad shown (" + adUnitId + ")");
		}
	}

	public class Reward : EventArgs { }

	/// <summary>One for the process, as in the plug-in.</summary>
	public class RewardBasedVideoAd
	{
		bool loaded;

		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd(AdRequest request, string adUnitId) => loaded = true;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("Rewarded video shown");
			OnAdRewarded?.Invoke(this, new Reward());
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
