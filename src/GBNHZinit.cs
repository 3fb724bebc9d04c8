using Heyzap;
using UnityEngine;

public class GBNHZinit : MonoBehaviour
{
    public bool testAds;
    // Use this for initialization
    void Start()
    {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 1); 
        Debug.Log("HEYZAP IS LOADED");
        // The mediation test suite opens only when testAds is ticked in the inspector.
        if (testAds)
        {
            HeyzapAds.ShowMediationTestSuite();
        }

        // here we will "pre-fetch" self-promotions - make a request to our servers to get
        // any self-promoted ads so when the player wants to play it, it's already available
        // to show
        HZInterstitialAd.Fetch();

    }

   
}
