using Heyzap;
using UnityEngine;

/// <summary>
/// Fetches a rewarded ad on creation and shows it when ready. The object destroys itself after
/// showing or once loadtime runs out.
/// </summary>
public class GBNHZshowReward : MonoBehaviour {
    public GameObject btn;
    public int rewardType; // 0 - кампания на старте, 2 - кампания в игре

    private bool isPause;
    private float t;
    private bool showOnEnable = true;
    private float loadtime = 3.5f; // raw
    // время, которое будет ждать предзагрузки рекламы
    private float updatetime = 10000f; // raw
// время до следующего показа рекламы +optimize

    // Use this for initialization
    void Awake () {
        loadtime = 3.5f; // raw
        updatetime = 10000f;
        // время до следующего показа рекламы +optimize
        ShowReward();
        

    }

    /// <summary>
    /// The listener is registered in Start, and Update only runs after Start, so the reward handler
    /// is in place before any Show.
    /// </summary>
    void Start () {

        // вызывается при смене состояния рекламы.
        var listener = new HZIncentivizedAd.AdDisplayListener((adState, adTag) =>
        {
            // 																											AdState.TAG_AVAILABLE, "show", "hide", "click", "failed", "available", "fetch_failed", "audio_starting", "audio_finished"
            if (adState.Equals("show"))
            {
                PauseOn();
            }
            if (adState.Equals("hide"))
            {
                PauseOff();
                // rewardType 0 adds 500 to the stored PlayerPrefs "Score" and shows it. 2
                // adds 500 through Control. Other values give no reward.
                if (rewardType == 0)
                { // 0 - кампания на старте
                    TrainSelect.Instance.scoreadd = PlayerPrefs.GetInt("Score", 0) + 500;
                    PlayerPrefs.SetInt("Score", TrainSelect.Instance.scoreadd);
                    TrainSelect.Instance.Score.text = TrainSelect.Instance.scoreadd.ToString();

                    LANRIDORFlurry.Instance.pSetEventStr("Get Money");
                }
                else if (rewardType == 2)
                { // 2 - кампания в игре
                    Control.AddScore(500);
                    LANRIDORFlurry.Instance.pSetEventStr("Get Money in Game");
                }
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
        HZIncentivizedAd.SetDisplayListener(listener);
    }

    /// <summary>
    /// Same pause handling as GBNHZshow: a game that was already paused stays paused after the ad.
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

   
    // Показ кампании по нажатию на кнопку


    public void ShowReward()
    {
        t = loadtime; // loadtime - время предзагрузки

        HZIncentivizedAd.Fetch();
    }

    // Update is called once per frame
    void Update () {

        t -= Time.unscaledDeltaTime; // таймер равен игнорировать timescale игры
        // Nothing is checked until t drops below 2, so the button stays loading at least loadtime
        // minus 2: 1.5 s with 3.5.
        if (t < 2)
        { // если секунда закончилась, чтобы показать хоть на 2 сек. спрятать кнопку
            // Timed out: the button leaves loading and the object goes. Destroy is deferred to the
            // end of the frame, so the check below still runs this frame.
            if (t < 0.0f)
            { // если таймер сработал
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(gameObject); // удаляем логгер
            }
            if (HZIncentivizedAd.IsAvailable())
            {
                t = updatetime; // обнуляем таймер для следующей рекламы
                HZIncentivizedAd.Show();
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                // отключаем кнопку при запуске новой рекламы
                Destroy(gameObject); // удаляем логгер
            }
        }


    }
}
