using UnityEngine;
using UnityEngine.UI;

/* Индикатор бара для макс и мин значений. Вместе с изображением даёт различные картины. */

public class tgBar : MonoBehaviour {
    // Текущее значение
    public int current = 100;
    // Макс значение
    public int max = 100;

    // Изображение для бара, в котором ты задаёшь любой бар. 
    private float f;
    /// <summary>
    /// Image on the same object. Upd writes fillAmount as current/max, e.g. 25 of 100 gives 0.25.
    /// </summary>
    private Image img;

    void Awake () {
        // Вытащить Image у объекта для бара
        img = GetComponent<Image>();
    }
    // Обновить
    public void Upd() {

        // Clamping is written back into current, so an Add after overflowing starts from max, not
        // from the raw sum.
        if (current > max) {
            // Если текущее больше максимм, установить текущее равным максимуму
            current = max;
        } else if (current < 0) {
            // Если текущее меньше 0, установить 0
            current = 0;
        }

        // Достать FillUmount у изображения, которое равно текущему, деленому на максимум. Для показа картинки
        img.fillAmount = (float)current / max;
    }

    // Задать значение
    public void Set(int x) {
        // Задать очредное значение
        current = x;
        // Обновить
        Upd();
    }
    
    // Прибавить значение
    public void Add(int x) {
        // Добавить к текущему добавляемое
        current += x;
        // Обновить
        Upd();
    }
}
