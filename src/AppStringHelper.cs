/*
 * Serves the app name and the store, site and social links from one key/value table. On first use,
 * init drives the load coroutine to its end on the calling thread: it reads the TextAsset
 * Data/ReviewHelper, fetches the address held in its text, and parses the response into
 * LoadedData. Each lookup getter calls init and returns the string for its key, or an empty string
 * when the key is absent. The three platform getters choose among those lookups.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AppStringHelper : ScriptableObject {
	public static bool _init = false;
	public static System.Collections.Hashtable LoadedData = null;
	public static void init () {
		if(_init) { return; }
		// Set before loading, so later calls return at once whether or not the load filled
		// LoadedData.
		_init = true;
		// Runs the fetch to its end, so LoadedData is parsed before the first getter reads it.
		for(IEnumerator e = load(); e.MoveNext(); ) {
			WWW w = e.Current as WWW;
			// Blocks until the request completes; yielded values that are not WWW objects pass
			// straight through.
			while(w != null && !w.isDone) {}
		}
	}
	public static IEnumerator load( ) {
		TextAsset txtast = Resources.Load<TextAsset>("Data/ReviewHelper");
		if(txtast != null) {
			// The asset's text is used as the URL to fetch, not as the data itself.
			WWW w = new WWW(txtast.text);
			yield return w;
			// LoadedData is assigned only here, and only when the asset exists.
			LoadedData = HashtableHelper.ParseStrToTable(w.text,'}','{');
		}
	}

	public static string AppName {
		get {
			init();
			return LoadedData.ContainsKey("AppName") ? (string)LoadedData["AppName"] : string.Empty;
		}
	}
	public static string AppSiteURL {
		get {
			init();
			return LoadedData.ContainsKey("AppSite") ? (string)LoadedData["AppSite"] : string.Empty;
		}
	}
	public static string TwitterURL {
		get {
			init();
			return LoadedData.ContainsKey("TwitterURL") ? (string)LoadedData["TwitterURL"] : string.Empty;
		}
	}
	public static string FacebookURL {
		get {
			init();
			return LoadedData.ContainsKey("FacebookURL") ? (string)LoadedData["FacebookURL"] : string.Empty;
		}
	}

	/// <summary>
	/// Android returns the Kindle entry when DeviceHelper reports an Amazon device and the Android
	/// entry otherwise; iPhone returns the iOS entry; any other platform gets an empty string
	/// without loading the table.
	/// </summary>
	public static string ReviewURL {
		get {
			switch(Application.platform) {
			case RuntimePlatform.Android:
				return DeviceHelper.IsKindle ? KindleReviewURL : AndroidReviewURL;
			case RuntimePlatform.IPhonePlayer:
				return IOSReviewURL;
			default:
				return string.Empty;
			}
		}
	}

	/// <summary>
	/// Same platform split as ReviewURL.
	/// </summary>
	public static string RecommendURL {
		get {
			switch(Application.platform) {
			case RuntimePlatform.Android:
				return DeviceHelper.IsKindle ? KindleRecommendURL : AndroidRecommendURL;
			case RuntimePlatform.IPhonePlayer:
				return IOSRecommendURL;
			default:
				return string.Empty;
			}
		}
	}

	/// <summary>
	/// Same platform split as ReviewURL.
	/// </summary>
	public static string CompanyURL {
		get {
			switch(Application.platform) {
			case RuntimePlatform.Android:
				return DeviceHelper.IsKindle ? KindleCompanyURL : AndroidCompanyURL;
			case RuntimePlatform.IPhonePlayer:
				return IOSCompanyURL;
			default:
				return string.Empty;
			}
		}
	}



	/// <summary>
	/// Store-specific keys read by the platform switches above.
	/// </summary>
	public static string AndroidReviewURL {
		get {
			init();
			return LoadedData.ContainsKey("AndroidReview") ? (string)LoadedData["AndroidReview"] : string.Empty;
		}
	}
	public static string IOSReviewURL {
		get {
			init();
			return LoadedData.ContainsKey("IOSReview") ? (string)LoadedData["IOSReview"] : string.Empty;
		}
	}
	public static string KindleReviewURL {
		get {
			init();
			return LoadedData.ContainsKey("KindleReview") ? (string)LoadedData["KindleReview"] : string.Empty;
		}
	}

	public static string AndroidRecommendURL {
		get {
			init();
			return LoadedData.ContainsKey("AndroidRecommend") ? (string)LoadedData["AndroidRecommend"] : string.Empty;
		}
	}
	public static string IOSRecommendURL {
		get {
			init();
			return LoadedData.ContainsKey("IOSRecommend") ? (string)LoadedData["IOSRecommend"] : string.Empty;
		}
	}
	public static string KindleRecommendURL {
		get {
			init();
			return LoadedData.ContainsKey("KindleRecommend") ? (string)LoadedData["KindleRecommend"] : string.Empty;
		}
	}

	public static string AndroidCompanyURL {
		get {
			init();
			return LoadedData.ContainsKey("AndroidCompany") ? (string)LoadedData["AndroidCompany"] : string.Empty;
		}
	}
	public static string IOSCompanyURL {
		get {
			init();
			return LoadedData.ContainsKey("IOSCompany") ? (string)LoadedData["IOSCompany"] : string.Empty;
		}
	}
	public static string KindleCompanyURL {
		get {
			init();
			return LoadedData.ContainsKey("KindleCompany") ? (string)LoadedData["KindleCompany"] : string.Empty;
		}
	}
}
