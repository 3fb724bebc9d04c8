using Heyzap;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows interstitials on a repeating timer t, counted in unscaled seconds. The listener pauses the
/// game while an ad is on screen.
/// </summary>
public class GBNHZshow : MonoBehaviour
{
    public float t;

    private static GBNHZshow _instance;

    private bool isPause;
    public bool showOnEnable = true;
    public float loadtime = 1f; // raw
    // время, которое будет ждать предзагрузки рекламы
    public float updatetime = 120f; // raw
    // время до следующего показа рекламы +optimize

    public static GBNHZshow Instance
    {
        get
        {
            // Falls back to a scene search when unset; FindObjectOfType returns null if no active
            // instance exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GBNHZshow>();
            }
            return _instance;
        }
    }

    // Use this for initialization
    void Awake()
    {

        // вызывается при смене состояния рекламы.
        var listener = new HZInterstitialAd.AdDisplayListener((adState, adTag) =>
        {
            // 																											AdState.TAG_AVAILABLE, "show", "hide", "click", "failed", "available", "fetch_failed", "audio_starting", "audio_finished"
            if (adState.Equals("show"))
            {
                PauseOn();
            }
            if (adState.Equals("hide"))
            {
                PauseOff();
                // Fetches the next interstitial as soon as one closes, so one can be ready for the
                // next timer run.
                HZInterstitialAd.Fetch();
            }
            if (adState.Equals("click"))
            {
            }
            if (adState.Equals("failed"))
            {
            }
            if (adState.Equals("available"))
            {
            }
            if (adState.Equals("fetch_failed"))
            {
            }
            if (adState.Equals("audio_starting"))
            {
            }
            if (adState.Equals("audio_finished"))
            {
            }
        }
        );
        HZInterstitialAd.SetDisplayListener(listener);
    }

    void OnEnable()
    {
        // The first wait is updatetime (120 s by default), unless showOnEnable cuts it to loadtime
        // (1 s).
        t = updatetime; // сбросливание таймера на время до первого показа
        if (showOnEnable)
        {
            Show(); // предзагрузка рекламы
          
        }
        HZInterstitialAd.Fetch();
    }

    /// <summary>
    /// Remembers whether the game was already paused, so PauseOff puts timeScale back to 0 instead
    /// of resuming.
    /// </summary>
    void PauseOn()
    {
        if (Time.timeScale == 0)
        {
            isPause = true;
        }
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    void PauseOff()
    {
        Time.timeScale = 1;
        if (isPause)
        {
            Time.timeScale = 0;
            isPause = false;
        }
        AudioListener.volume = 1;
    }

    public void Show()
    {
        Debug.Log("Show ADS");
        // Запуск загрузчика схова рекламы
        t = loadtime; // loadtime - время предзагрузки
    }

    /// <summary>
    /// Shows only if an ad is ready, then restarts the full wait so Update doesn't show another
    /// right after.
    /// </summary>
    public void ShowNow()
    {
		Debug.Log("Show ADS");
        // Запуск загрузчика схова рекламы
        if (HZInterstitialAd.IsAvailable())
        {
            t = updatetime;
			HZInterstitialAd.Show();
		}
	}

	// Update is called once per frame
	void Update()
    {
        t -= Time.unscaledDeltaTime; // игнорировать timescale игры
        if (t < 0)
        {
            if (HZInterstitialAd.IsAvailable())
            {
                t = updatetime;				
				HZInterstitialAd.Show();
			}
			// Gives up 20% past loadtime below zero: with loadtime 1, t under -1.2 restarts the
			// 120 s wait without showing.
			if (t < -loadtime * 1.2f)
            {
                t = updatetime;
            }
        }
    }
}
