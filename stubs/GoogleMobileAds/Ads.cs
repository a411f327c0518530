// Stand-in for Google's mobile ads plug-in: there is no ad network here, so ads are only logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public class BannerView
	{
		string adUnitId;
		Enum position;

		/// <summary>
		/// position is the game's own AdPosition, which this library cannot name.
		/// </summary>
		public BannerView (string adUnitId, AdSize adSize, Enum position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request)
		{
			Debug.Log ("Banner " + adUnitId + " at " + position);
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		/// <summary>
		/// An interstitial shows once.
		/// </summary>
		public void Show ()
		{
			Debug.Log ("Interstitial " + adUnitId + " shown");
			loaded = false;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
