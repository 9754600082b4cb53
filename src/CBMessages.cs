/*
 * Caches a Chartboost interstitial at the default location on start and shows it on request, each
 * only when a Chartboost component exists in the loaded scene.
 */
using UnityEngine;

public class CBMessages : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        if (FindObjectsOfType( typeof(ChartboostSDK.Chartboost) ).Length > 0)
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        }

    }

    public void showInterstitial()
    {
        if (FindObjectsOfType(typeof(ChartboostSDK.Chartboost)).Length > 0)
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }

}
