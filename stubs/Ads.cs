// Stand-ins for the two ad plug-ins on the scene objects "admob" and "Ads". They show no ads and
// reach no network: each logs what it is asked and counts it.
using UnityEngine;

public class AdmobStandIn : MonoBehaviour
{
    public int requested;
    public int shown;

    void RequestInterstitial()
    {
        requested++;
        Debug.Log("admob: RequestInterstitial");
    }

    void ShowInterstitial()
    {
        shown++;
        Debug.Log("admob: ShowInterstitial");
    }
}

public class AdsStandIn : MonoBehaviour
{
    public int shown;

    void ShowAd()
    {
        shown++;
        Debug.Log("Ads: ShowAd");
    }
}
