using UnityEngine;

public class tgFakeLoading : MonoBehaviour {
    // Время загрузки
    public float fakeLoadingTime;
    // Таймер для переключения уровня
    public float timer;

	/// <summary>
	/// timeScale carries over between scenes. If it were left at 0 after a pause, deltaTime would
	/// stay 0 and the timer would never reach fakeLoadingTime.
	/// </summary>
	void Awake () {
        // Скорость игры ставшится на 1 - нормальная скорость
        Time.timeScale = 1;
        // Таймер равен 0
        timer = 0f;
	}

    void Update() {
        // Увеличиваем таймер
        timer += Time.deltaTime;
            
        // Если таймер больше максимума
        if (timer > fakeLoadingTime) {
            // Загружаем главное меню
            Application.LoadLevel("MainMenu");
        }
    }
}
