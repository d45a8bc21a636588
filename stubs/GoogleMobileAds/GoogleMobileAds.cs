// Stand-in for the Google Mobile Ads banner: it fetches and shows nothing, it only says what it would do.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) { Debug.Log("banner loaded"); }
        public void Show() { Debug.Log("banner shown"); }
        public void Hide() { Debug.Log("banner hidden"); }
    }
}
