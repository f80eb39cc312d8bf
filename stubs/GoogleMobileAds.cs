// Stand-in for the Google Mobile Ads plug-in, an ad service: it serves no ad and prints what would
// be shown. An ad counts as loaded once LoadAd was called.
using System;

namespace GoogleMobileAds.Api {

	public enum AdSize { Banner }
	public enum AdPosition { Top }

	public class AdRequest {
		public class Builder {
			public AdRequest Build () => new ();
		}
	}

	public class Reklam {
		protected string id;
		bool yuklendi;

		public void LoadAd (AdRequest r) {
			yuklendi = true;
			Console.WriteLine (GetType ().Name + " requested: " + id);
		}

		public bool IsLoaded () => yuklendi;
		public void Show () => Console.WriteLine (GetType ().Name + " shown");
		public void Hide () => Console.WriteLine (GetType ().Name + " hidden");
		public void Destroy () => Console.WriteLine (GetType ().Name + " destroyed");
	}

	public class BannerView : Reklam {
		public BannerView (string id, AdSize s, AdPosition p) { this.id = id; }
	}

	public class InterstitialAd : Reklam {
		public InterstitialAd (string id) { this.id = id; }
	}
}
