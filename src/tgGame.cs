using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// One controller serves both scenes. Menu or game behaviour is chosen by comparing the loaded
/// scene name with strSceneMainMenu.
/// </summary>
public class tgGame : MonoBehaviour {
	/// <summary>
	/// The debug keys 1, 2, 3 and 0 only act outside the main menu and while timeScale is not 0.
	/// </summary>
	[Header("For Debug")] 
	// Режим дебаггинга
	public bool isDebugMode;
    /// <summary>
    /// These must match the scene names exactly, because Application.loadedLevelName is compared
    /// against them.
    /// </summary>
    [Header("Scenes Name")]
    // Название сцены в главном менюю
    public string strSceneMainMenu;
    // Название сцены в игре
    public string strSceneGame;
    // Количество уровней
    [Header("Game Params")][Tooltip("Количество уровней")]
    public int levelMax = 6;
	// Количество очков в текущей сцене
	[Tooltip("Количество очков в текущей сцене")]
	public int scoresOnCurrentLevel;

    // Все меню
    [Header("Popups Menu")]
    // Главное меню
    public GameObject popupMainMenu;
    public GameObject popupLevels;
    public GameObject popupOptions;
    public GameObject popupShop;
    public GameObject popupLocation;

    // Все меню в игре
    [Header("Popups Game")]
    // Пауза
    public GameObject popupPause;
    // Победа
    public GameObject popupWin;
    // Поражение
    public GameObject popupLose;

    // Индикатор здоровья
    public tgBar healthBar;

    /// <summary>
    /// At load, btnSoundSet swaps these sprites only in the main menu scene.
    /// </summary>
    [Header("Sound Button Image")]
    // Изображение для кнопки звука
    public Image imgSoundBtn;
    public Sprite spSoundOn;
    public Sprite spSoundOff;
    /// <summary>
    /// Read every frame while in the main menu. Its value overrides any volume set elsewhere.
    /// </summary>
    public Slider sliderSound;

    /// <summary>
    /// LoadLevelButtons indexes 0 to levelMax-1, so the array needs at least levelMax entries.
    /// Button i shows levelStars(i+1).
    /// </summary>
    [Header("Level Buttons")]
    // Кнопки для сцены уровня
    public tgLevelBtn[] levelBtns;

    /// <summary>
    /// Indexes 0 to 2 are used, so each array needs at least three entries.
    /// </summary>
    [Header("Stars")]
    public GameObject[] starsOn;
    public GameObject[] starsOff;

    public GameObject LocationLoading;

    // Текущее время в сцене
    [Tooltip("Текущее время в сцене")]
    public float ftimer;

    private bool isMainMenu;

    /// <summary>
    /// Both buttons need a Button component and children named Locked and ButtonBuy, since
    /// FindChild looks them up by name.
    /// </summary>
    public GameObject BakerlooLineButton;
    public GameObject JubeleeLineButton;

    /// <summary>
    /// Only its Score text is used, refreshed after each purchase attempt.
    /// </summary>
    public TrainSelect Market;

    private int qwe;
    
    // Проверка при загрузке
    public void PlayerLoadPrefs() {
        // Если мы в главному мені
        if (Application.loadedLevelName == strSceneMainMenu)
        {
            // isMainMenu is set only here, so it stays false in the game scene.
            isMainMenu = true; 
            // Сохраняем в парамтерах максимум уровней, чтобы в настройка вывести нужное количество кнопоок.
            PlayerPrefs.SetInt("levelMax", levelMax);
        }

        // Если нету звук.
        if (!PlayerPrefs.HasKey("sound")) {
            // Включаем по умолчанию
            PlayerPrefs.SetInt("sound", 1);
        }

         if (!PlayerPrefs.HasKey("scores")) {
            PlayerPrefs.SetInt("scores", 0);
        }

        // Если не создано парамтера текущего уровня
        if (!PlayerPrefs.HasKey("levelCurrent")) {
            PlayerPrefs.SetInt("levelCurrent", 0);
        }

        // Если не создано парамтера лучшего уровня
        if (!PlayerPrefs.HasKey("levelOpened")) {
            // levelOpened starts at 1, so the first level counts as opened.
            PlayerPrefs.SetInt("levelOpened", 1);
        }

        // Если не создано парамтера сохранений звёзд за 1 уровень
        if (!PlayerPrefs.HasKey("levelStars1")) {
            // levelStars1 is created as 0 before the loop below, so that loop's -1 default skips
            // it. Level 1 starts open and the others start locked.
            PlayerPrefs.SetInt("levelStars1", 0);
        }
            
        // Цикл на количество уровней
        for (int i = 1; i <= PlayerPrefs.GetInt("levelMax"); i++) {
            // Если не создано парамтера сохранений звёзд за i уровень
            if (!PlayerPrefs.HasKey("levelStars" + i)) {
                // -1 is the locked marker that tgLevelBtn.SetStars checks for.
                PlayerPrefs.SetInt("levelStars" + i, -1);
            }
        }

        // Если в сохранениях звук включён
		if (PlayerPrefs.GetInt("sound") == 1) {
			// Устанавливаем громкость в 1
			AudioListener.volume = 1f;
			
			// Если мы в главному мені
			if (Application.loadedLevelName == strSceneMainMenu) {
				// Иконка ставится "стоит"
				btnSoundSet (PlayerPrefs.GetInt ("sound"));
			}
		} else {
			// В противном случаи считаем, что звук отключен
			
			// Устанавливаем громкость в 0
			AudioListener.volume = 0f;
			
			// Если мы в главному мені
			if (Application.loadedLevelName == strSceneMainMenu) {
				// Иконка ставится "лежит"
				btnSoundSet (PlayerPrefs.GetInt ("sound"));
			}
		}

		// Цикл на количество уровней
		for (int i = 0; i < levelMax; i++) {
            // Unlock pass: level i+1 goes from -1 to 0 when level i has at least one star.
            // Example: levelStars2=2 and levelStars3=-1 sets levelStars3 to 0. The new 0 is not
            // above 0, so each pass opens at most one level past a starred one. For i=0,
            // levelStars0 is never written and reads as 0, so level 1 relies on the default above.
            Debug.Log(PlayerPrefs.GetInt("levelStars" + (i+1)));
			// Если уровень закрыт, а предыдущий пройден
			if (PlayerPrefs.GetInt ("levelStars" + (i+1)) < 0 && PlayerPrefs.GetInt ("levelStars" + (i)) > 0) {
				// Записать в сохранения значение 0, т.е. сделать уровень открытым.
				PlayerPrefs.SetInt ("levelStars" + (i+1), 0);
			}
		}
        // A missing key reads as 0, so a line stays locked until it is bought.
        if (PlayerPrefs.GetInt("Bakerloo") == 1)
        {
            BakerlooLineButton.transform.FindChild("Locked").gameObject.SetActive(false);
            BakerlooLineButton.transform.FindChild("ButtonBuy").gameObject.SetActive(false);
            BakerlooLineButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        if (PlayerPrefs.GetInt("Jubelee") == 1)
        {
            JubeleeLineButton.transform.FindChild("Locked").gameObject.SetActive(false);
            JubeleeLineButton.transform.FindChild("ButtonBuy").gameObject.SetActive(false);
            JubeleeLineButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        LoadL();
    }

    public void LoadL()
    {
        if (!isMainMenu)
        {
            // Outside the main menu this only logs the stored level.
            int currentLevel = PlayerPrefs.GetInt("levelCurrent");
            Debug.Log("<color=yellow><b>Level " + currentLevel + " is Loaded</b></color>");
        }
    }

    // Загрузить все звёзды в меню выбора уровня
    public void LoadLevelButtons() {
        // В циле загружаем для всех кнопок
        for (int i = 0; i < levelMax; i++) {
            // Получаем из сохранений количество звёзд
            levelBtns[i].SetStars(PlayerPrefs.GetInt("levelStars" + (i + 1)));
        }
    }


    // Открыьть urul
    public void OpenGameURL(string sURL)
    {
        Application.OpenURL(sURL);
    }

    // Включить звук
    public void soundPlay(string s) {
        // Find looks up by name and needs an active object holding an AudioSource.
        GameObject.Find(s).GetComponent<AudioSource>().Play();
    }

    // Выйти из игры
    public void btnQuit() {
        Application.Quit();
    }

    // Начать игру
    public void btnStart() {
		// Скорость игры ставшится на 1 - нормальная скорость
		Time.timeScale = 1;
		// Устанавливаем текущий уровень.
        if (PlayerPrefs.GetInt("levelMax") == 1)
        {
            // With a single stored level the shop is skipped and level 1 loads directly. Otherwise
            // the flow is shop, then line choice, then game.
            PlayerPrefs.SetInt("levelCurrent", 1);

            // Загружам выбранный уровень.
            Application.LoadLevel(strSceneGame);
        }
        else
        {
            btnShopOnOff(true);
            btnMainMenuOnOff(false);
        }
    }

    public void ShopNext()
    {
        // Скорость игры ставшится на 1 - нормальная скорость
        Time.timeScale = 1;
        // Переходим к выбору линии.
        btnLocationsOnOff(true);
        btnShopOnOff(false);
    }
    public void ShopBack()
    {
        // Скорость игры ставшится на 1 - нормальная скорость
        Time.timeScale = 1;
        btnShopOnOff(false);
        btnMainMenuOnOff(true);
    }

    public void LocationBack()
    {
        // Скорость игры ставшится на 1 - нормальная скорость
        Time.timeScale = 1;
        // Возвращаемся в магазин.
        btnLocationsOnOff(false);
        btnShopOnOff(true);
    }
    public void LocationBuy(int i)
    {
        switch (i)
        {
            case 0:
                // Prices are 5000 for case 0 and 15000 for case 1. Example: Score 6000 buys
                // Bakerloo and leaves 1000. With 4999 nothing is bought.
                if (PlayerPrefs.GetInt("Score") >= 5000)
                {
                    PlayerPrefs.SetInt("Bakerloo", 1);
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 5000);
                    BakerlooLineButton.transform.FindChild("Locked").gameObject.SetActive(false);
                    BakerlooLineButton.transform.FindChild("ButtonBuy").gameObject.SetActive(false);
                    BakerlooLineButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Score") >= 15000)
                {
                    PlayerPrefs.SetInt("Jubelee", 1);
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 15000);
                    JubeleeLineButton.transform.FindChild("Locked").gameObject.SetActive(false);
                    JubeleeLineButton.transform.FindChild("ButtonBuy").gameObject.SetActive(false);
                    JubeleeLineButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
                }
                break;
        }
        // Runs for every index, including a failed purchase or an unknown index, so the label
        // always shows the current Score.
        Market.Score.text = PlayerPrefs.GetInt("Score").ToString();
    }

    public void LocationNext()
    {
        // The loading overlay is shown before the synchronous load starts.
        LocationLoading.SetActive(true);
        // Скорость игры ставшится на 1 - нормальная скорость
        Time.timeScale = 1;

        // Загружам игровую сцену.
        btnLocationsOnOff(false);
        // The scene name here is the literal Game, not strSceneGame.
        Application.LoadLevel("Game");
    }
    public void LevelsBack()
    {
        // Скорость игры ставшится на 1 - нормальная скорость
        Time.timeScale = 1;
        // Возвращаемся к выбору линии.
        popupLevels.SetActive(false);
        btnLocationsOnOff(true);
    }

    // Нажатие кнопки начать заново
    public void btnRestart() {
		// Скорость игры ставшится на 1 - нормальная скорость
		Time.timeScale = 1;
		// Перезагружаем сцену
		Application.LoadLevel(strSceneGame);
	}
	// Нажатие кнопки следующий уровень
	public void btnNextLevel() {
		// Скорость игры ставшится на 1 - нормальная скорость
		Time.timeScale = 1;
        // Если текущий уровень меньше последнего
        if (PlayerPrefs.GetInt("levelCurrent") < levelMax)
        {
            // Добавляем 1 к текущему уровню
            PlayerPrefs.SetInt("levelCurrent", PlayerPrefs.GetInt("levelCurrent") + 1);
		}
		// Загружаем сцену
		Application.LoadLevel(strSceneGame);
	}

	// Конкретно указанный уровень
	public void btnLevel(int n) {
        
        // Вывести информацию, что загружается уровень n
		Debug.Log("<color=yellow><b>Level " + n + " is Loaded</b></color>");

		// Скорость игры ставшится на 1 - нормальная скорость
		Time.timeScale = 1;
		// Устанавливаем текущим уровнем тот, что нам нужен
		PlayerPrefs.SetInt("levelCurrent", n);
		// Загружам выбранный уровень.
		Application.LoadLevel(strSceneGame);
	}

	// Вернуться в главное меню
	public void btnMainMenu() {
		// Скорость игры ставшится на 1 - нормальная скорость
		Time.timeScale = 1;
		// Загружаем главное меню
		Application.LoadLevel(strSceneMainMenu);
	}

	// Главное менб в зависимости от параметра bool. Если true - вкл, false - выкл.
	public void btnMainMenuOnOff(bool b) {
		// Если b = true, то 
		// Включаем меню
		if (b == true) {
			// Вкл меню главное меню
			popupMainMenu.SetActive (true);
		} else {
			// Выкл меню главное меню
			popupMainMenu.SetActive (false);
		}
	}

	// Меню настроек в зависимости от параметра bool. Если true - вкл, false - выкл.
	public void btnOptionsOnOff(bool b) {
		// Если b = true, то 
        // Включаем меню
        if (b == true) {
            // Вкл меню настроек
            popupMainMenu.SetActive (false);
			// The options popup and the main menu are shown one at a time.
			popupOptions.SetActive (true);
		} else {
			// Выкл меню настроек
            popupMainMenu.SetActive (true);
			popupOptions.SetActive (false);
		}
	}

	// Меню выбора уровней в зависимости от параметра bool. Если true - вкл, false - выкл.
	public void btnLevelsOnOff(bool b) {


        // Если b = true, то 
        // Включаем меню
        if (b == true)
        {
            // Вкл меню выбора уровней
            popupMainMenu.SetActive(false);
            // The levels popup and the main menu are shown one at a time.
            popupLevels.SetActive(true);
        }
        else
        {
            
            // Выкл меню выбора уровней
            popupMainMenu.SetActive (true);
			popupLevels.SetActive (false);
		}
	}

	// Меню паузы в зависимости от параметра bool. Если true - вкл, false - выкл.
	public void btnPauseOnOff(bool b) {

		// Если b = true, то 
		// Включаем меню
        if (b == true) {
			// Ставим скорость = 0, чтобы всё остановить
			Time.timeScale = 0;
			// Вкл меню паузы
			popupPause.SetActive (true);
		} else {
			// Устанавливаем скорость в 1, чтобы всё двигалось как обычно
			Time.timeScale = 1;
			// Выкл меню паузы
			popupPause.SetActive (false);
		}
	}

    // Меню магазина в зависимости от параметра bool. Если true - вкл, false - выкл.
    public void btnShopOnOff(bool b)
    {

        // Если b = true, то 
        // Включаем меню
        if (b == true)
        {
            // Устанавливаем скорость в 1, чтобы всё двигалось как обычно
            Time.timeScale = 1;
            // Вкл меню магазина
            popupShop.SetActive(true);
        }
        else
        {
            // Устанавливаем скорость в 1, чтобы всё двигалось как обычно
            Time.timeScale = 1;
            // Выкл меню магазина
            popupShop.SetActive(false);
        }
    }

    /// <summary>
    /// Only hiding the popup resets timeScale.
    /// </summary>
    public void btnLocationsOnOff(bool b)
    {
        // Если b = true, то 
        // Включаем меню
        if (b == true)
        {
            // Вкл меню выбора линии
            popupLocation.SetActive(true);
        }
        else
        {
            // Устанавливаем скорость в 1, чтобы всё двигалось как обычно
            Time.timeScale = 1;
            // Выкл меню выбора линии
            popupLocation.SetActive(false);
        }
    }

    public void SetLocation(int i)
    {
        // Stores the chosen line index under Line for the game scene.
        PlayerPrefs.SetInt("Line", i);
    }


	// Окно выигрыша у которого можно выставить количество звёзд !OLD!
	public void WinWithStars(int stars) {
		// Ставим скорость = 0, чтобы всё остановить
		Time.timeScale = 0;

		// Если нету звёзд - знаечние не корректо
		if (stars < 1) {
			// Ставим 1 за победу
			stars = 1;
		} else if (stars > 3) {
            // Если больше 3, ставим 3
            stars = 3;
        }

        // пишем в консоль количество звёзд
        Debug.Log("Stars"+stars);

		// Включаем окно победы
		popupWin.SetActive (true);

		// Ставим полпоерчные звёзды, по цтклу снизу - стандартные
        for (int i = 0; i < 3; i++) {
            // All six star objects are reset first, so state left by an earlier call does not leak
            // into this one.
            starsOff[i].SetActive(true);
        }

        for (int i = 0; i < 3; i++) {
            starsOn[i].SetActive(true);
        }

		// Включаем столько звёзд, сколько набрал пользователь.
		for (int i = 0; i < stars; i++) {
			// For stars=2, the off-stars at 0 and 1 are hidden, leaving the on-stars at 0 and 1
			// and the off-star at 2.
			starsOff [i].SetActive (false);
		} 

		// Выключаем столько звёзд, сколько пользователь НЕ набрал.
		for (int i = stars; i < 3; i++) {
			// Hides the on-stars beyond the earned count.
			starsOn [i].SetActive (false);
		}

		// Сохраняем игроку результат.
        PlayerPrefs.SetInt ("levelStars" + PlayerPrefs.GetInt("levelCurrent"), stars);
        // Если текущий уровень роне лучшего и меньше максимального
        if (PlayerPrefs.GetInt ("levelCurrent") == PlayerPrefs.GetInt ("levelOpened") && PlayerPrefs.GetInt ("levelOpened") < PlayerPrefs.GetInt ("levelMax")) {
			// Открываем следующий уровень.
			PlayerPrefs.SetInt ("levelOpened", PlayerPrefs.GetInt ("levelOpened") + 1);
		}
        Save();
    }

	// Новое окно выигрыша
	public void Win() {
		// Ставим скорость = 0, чтобы всё остановить
		Time.timeScale = 0;

		// Локальная переменная для получения очков за уровень
		int n = 0;
			
            // Включаем окно победы
            popupWin.SetActive (true);

			// Thresholds: 300 or more gives 3 stars, 200 to 299 gives 2, and anything lower, zero
			// or negative included, gives 1. Example: 250 gives 2.
			if (scoresOnCurrentLevel >= 300) {
				n = 3;
			}
			else if (scoresOnCurrentLevel >= 200) {
				n = 2;
			}
			else {
				n = 1;
			}

			// Ставим полпоерчные звёзды, по цтклу снизу - стандартные
			for (int i = 0; i < 3; i++) {
				// All stars are reset before the earned count is applied, as in WinWithStars.
				starsOff [i].SetActive (true);
			}

			for (int i = 0; i < 3; i++) {
				starsOn [i].SetActive (true);
			}

			// Включаем столько звёзд, сколько набрал пользователь.
			for (int i = 0; i < n; i++) {
				starsOff [i].SetActive (false);
			} 

			// Выключаем столько звёзд, сколько пользователь НЕ набрал.
			for (int i = n; i < 3; i++) {
				starsOn [i].SetActive (false);
			}

			// Сохраняем игроку результат.
			PlayerPrefs.SetInt ("levelStars" + PlayerPrefs.GetInt("levelCurrent"), n);
			// Если текущий уровень роне лучшего и меньше максимального
			if (PlayerPrefs.GetInt ("levelCurrent") == PlayerPrefs.GetInt ("levelOpened") && PlayerPrefs.GetInt ("levelOpened") < PlayerPrefs.GetInt ("levelMax")) {
				// Открываем следующий уровень.
				PlayerPrefs.SetInt ("levelOpened", PlayerPrefs.GetInt ("levelOpened") + 1);
			}

        Save();
  }

	// Новое окно проигрыша
	public void Lose() {
		// Ставим скорость = 0, чтобы всё остановить
		Time.timeScale = 0;
		// Включаем окно проигрыша
		popupLose.SetActive (true);
	}

    /// <summary>
    /// Each call adds scoresOnCurrentLevel to the stored scores total again, so repeated calls keep
    /// adding.
    /// </summary>
    public void Save()
    {
        // Записываем текущие очки
        PlayerPrefs.SetInt("scores", PlayerPrefs.GetInt("scores") + scoresOnCurrentLevel);

    }

	// Кнопка звука
	public void btnSoundOnOff () {

        // Если звук выключен, при нажатии включить его
		if (PlayerPrefs.GetInt ("sound") == 0) {
			// Записываем в сохранения, что звук включён
			PlayerPrefs.SetInt ("sound", 1);
			// Устанавливаем изображения, что звук включён
            imgSoundBtn.sprite = spSoundOn;
			// Устанавливаем громкость в 1
			AudioListener.volume = 1f;
		}else {
			// Записываем в сохранения, что звук отклщчён
			PlayerPrefs.SetInt ("sound", 0);
			// Устанавливаем изображения, что звук отключен
            imgSoundBtn.sprite = spSoundOff;
			// Устанавливаем громкость в 0
			AudioListener.volume = 0.0f;
		}
	}


	// Установить состояние звука
	public void btnSoundSet(int x) {

        // Если нужно включить звук
		if (x == 1) {
			// Записываем в сохранения, что звук включён
			PlayerPrefs.SetInt ("sound", 1);
			// Устанавливаем изображения, что звук включён
            imgSoundBtn.sprite = spSoundOn;
			// Устанавливаем громкость в 1
			AudioListener.volume = 1f;
		}else {
			// Записываем в сохранения, что звук отклщчён
			PlayerPrefs.SetInt ("sound", 0);
			// Устанавливаем изображения, что звук отключен
            imgSoundBtn.sprite = spSoundOff;
			// Устанавливаем громкость в 0
			AudioListener.volume = 0.0f;
		}
	}

	// Обработчик MainMenu
	public void MainMenuUpd() {
		// The slider drives the volume every frame. When it crosses 0, the sound pref and icon
		// follow. Example: dragging to 0 with sound=1 calls btnSoundSet(0).
		if (isMainMenu)
        {
            AudioListener.volume = sliderSound.value;
            if(AudioListener.volume == 0.0f && PlayerPrefs.GetInt("sound") == 1)
            {
                btnSoundSet(0);
            }
            else if(AudioListener.volume > 0.0f && PlayerPrefs.GetInt("sound") == 0)
            {
                // btnSoundSet sets volume 1, but the slider value is reapplied on the next frame.
                btnSoundSet(1);
            }
		}
	}

	// Обработчик Дебага
	private void DebugUpd() {
		// Если включён режим дебага
		if (isDebugMode) {
			// Если нажата клавиша 1
			if (Input.GetKeyDown (KeyCode.Alpha1)) {
				// Записать 1 звезду
				WinWithStars (1);
			}  
			// Если нажата клавиша 2
			else if (Input.GetKeyDown (KeyCode.Alpha2)) {
				// Записать 2 звезды
				WinWithStars (2);
			}  
			// Если нажата клавиша 3
			else if (Input.GetKeyDown (KeyCode.Alpha3)) {
				// Записать 3 звезды
				WinWithStars (3);
			}  
			// Если нажата клавиша 0
			else if (Input.GetKeyDown (KeyCode.Alpha0)) {
				// Выдать поражение
				Lose ();
			}
		}
	}

		// Пробуждение
		void Awake () {
		// Обработка при загрузке сцены
		PlayerLoadPrefs();

		// Если загружен уровень MainMenu, то выполняем
		if (Application.loadedLevelName == strSceneMainMenu) {
                Debug.Log("SNDVOL=" + AudioListener.volume);
                // AudioListener.volume persists across scenes, so the slider starts from the
                // current volume instead of its own default.
                sliderSound.value = AudioListener.volume;
                MainMenuUpd();
		}

		// Очки для игры обнуляются
		scoresOnCurrentLevel = 0;

        // Отключаем сон
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }


	// Старт
	void Start () {

	}


	void Update () {
        // Everything below stops while timeScale is 0, that is during pause, win and lose. This
        // includes ftimer and the debug keys.
        if(Time.timeScale != 0)
        { 
		// Увеличиваем таймер
		ftimer += Time.deltaTime;

		// Обработка главному меню
		MainMenuUpd();
		// Обработка для игры
		GameUpd();
            }
	}

	// Обработка для игры
	public void GameUpd() {
		

		// Если не меню
		if (!isMainMenu) {
			// Обработка дебаггинга
			DebugUpd();
		}
	}

}
