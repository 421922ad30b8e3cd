/*
 * Gender and native ad type enums, plus the client contracts for loading custom native template
 * ads and reading their assets.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api {
	public enum Gender {
		Unknown = 0,
		Male = 1,
		Female = 2
	}

	public enum NativeAdType {
		CustomTemplate = 0
	}
}

namespace GoogleMobileAds.Common {
	/// <summary>
	/// LoadAd returns void, so results come back only through the two events: one for a failure and
	/// one carrying a custom native template ad.
	/// </summary>
	public interface IAdLoaderClient {
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		void LoadAd(AdRequest request);
	}

	public interface ICustomNativeTemplateClient {
		string GetTemplateId();
		byte[] GetImageByteArray(string key);
		List<string> GetAvailableAssetNames();
		string GetText(string key);
		void PerformClick(string assetName);
		void RecordImpression();
	}
}
