using UnityEngine;
using UnityEngine.UI;

public class tgLevelBtn : MonoBehaviour {
    public int nLevel;
    public Text text;
    public Sprite imgBtn;
    public Sprite imgBtnLocked;

    public GameObject[] stars;
    public GameObject[] starsLocked;
	// Вызов уровня.
	public void LoadLevel() {
        // Скорость игры ставшится на 1 - нормальная скорость
        Time.timeScale = 1;
        // Устанавливаем текущим уровнем тот, что нам нужен
        PlayerPrefs.SetInt("levelCurrent", nLevel);
        // Загружам выбранный уровень.
        Application.LoadLevel("Game");
	}

	// Количество звёзд
	public void SetStars(int n) {
        Debug.Log("Level = " + nLevel);
		// Если там "минус один", т.е. пустое значение - уровень ЗАКРЫТ
		if (n == -1) {
            GetComponent<Image>().sprite = imgBtnLocked;
            text.text = string.Empty;
            GetComponent<UnityEngine.UI.Button>().enabled = false;
        } else {
            // Иначе (Если "ноль" и выше) - уровень ОТКРЫТ
            GetComponent<Image>().sprite = imgBtn;
            // Concatenating with an empty string turns the int into text.
            text.text = nLevel + string.Empty;
        }
	}
}
