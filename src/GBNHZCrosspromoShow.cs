using Heyzap;
using UnityEngine;

/// <summary>
/// Counts down loadTimer, then shows the "crosspromo" interstitial once.
/// </summary>
public class GBNHZCrosspromoShow : MonoBehaviour
{
    public float loadTimer = 3; // время задержки появления
    // Use this for initialization
    void Start()
    {
        HZInterstitialAd.Fetch("crosspromo");
    }

    // Update is called once per frame
    void Update()
    {
        // Unscaled time keeps the countdown running while timeScale is 0.
        loadTimer -= Time.unscaledDeltaTime; // таймер задержки до появления
        if (loadTimer < 0) // если таймер сработал
        {
            HZInterstitialAd.ShowWithOptions(new HZShowOptions
            {
                Tag = "crosspromo"
            });

            // Destroying this object stops Update, so Show is requested only once.
            Destroy(gameObject); // удаляем логгер
        }
    }
}
