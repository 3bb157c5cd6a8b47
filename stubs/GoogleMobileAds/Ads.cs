// Stand-in for the Google Mobile Ads plugin (not the ad network): an ad is served at once, showing
// it writes a line, and nothing goes over the network.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder {
			public Builder AddTestDevice (string deviceId) {
				return this;
			}

			public Builder AddKeyword (string keyword) {
				return this;
			}

			public Builder SetGender (Gender gender) {
				return this;
			}

			public Builder SetBirthday (DateTime birthday) {
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool tag) {
				return this;
			}

			public Builder AddExtra (string key, string value) {
				return this;
			}

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class Ad {
		public event EventHandler<EventArgs> AdLoaded;
		protected string shown;
		bool loaded;

		protected Ad (string adUnitId) {
			shown = GetType ().Name + " " + adUnitId + " shown";
		}

		/// <summary>
		/// Here the ad counts as loaded and AdLoaded fires at once, inside this call. The plugin
		/// instead loads over the network and raises the event later.
		/// </summary>
		public void LoadAd (AdRequest request) {
			loaded = true;
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			Debug.Log (shown);
		}

		public void Destroy () {
			loaded = false;
		}
	}

	public class BannerView : Ad {
		public BannerView (string adUnitId, AdSize size, AdPosition position) : base (adUnitId) {
			shown += " at " + position;
		}
	}

	public class InterstitialAd : Ad {
		public InterstitialAd (string adUnitId) : base (adUnitId) {
		}
	}
}
