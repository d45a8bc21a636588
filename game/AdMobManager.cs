using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour {

	public string Android_Banner;
	public string ios_Banner;

	AdRequest request;
	BannerView bannerView;

	void Awake(){
		DontDestroyOnLoad(this.gameObject);
		RequestBanner();
	}

	public void RequestBanner(){
		Debug.Log ("AdMob banner");
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = Android_Banner;
		#elif UNITY_IPHONE
		string adUnitId = ios_Banner;
		#else
		string adUnitId = "unexpected_platform";
		#endif
		
		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner ,AdPosition.Top);
		// Create an empty ad request.
		request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
		bannerView.Show();
	}

	public void Hide(){
		bannerView.Hide();
	}

	public void Show(){
		bannerView.Show();
	}

}
