// Stand-in for the Adfurikun movie interstitial ad: it plays no movie and gives nothing, it only says so.
using UnityEngine;

public class AdfurikunMovieInterstitialUtility : MonoBehaviour
{
    public static AdfurikunMovieInterstitialUtility instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void playMovieInterstitial() { Debug.Log("movie interstitial"); }
}
