using UnityEngine;

/// <summary>
/// Full-screen fade of the old menus and the game: an overlay renderer whose colour alpha follows
/// fadeState. Runs on unscaled time, since the game pauses with timeScale 0.
/// </summary>
public class ScreenFader : MonoBehaviour
{
    public enum FadeState { In, InEnd, Out, Pausa }

    // In darkens to opaque and then becomes InEnd; Out clears; Pausa dims halfway.
    public FadeState fadeState = FadeState.Out;
    // Shows text while the screen darkens.
    public bool textOn;
    public Renderer overlay;
    public GameObject text;
    public float fadeSpeed = 2f;
    float alpha;

    void Update()
    {
        float step = fadeSpeed * Time.unscaledDeltaTime;
        if (fadeState == FadeState.In)
        {
            alpha = Mathf.Clamp01(alpha + step);
            if (alpha == 1) fadeState = FadeState.InEnd;
        }
        else if (fadeState == FadeState.Out)
        {
            alpha = Mathf.Clamp01(alpha - step);
        }
        else if (fadeState == FadeState.Pausa)
        {
            alpha = alpha < 0.5f ? Mathf.Clamp(alpha + step, 0, 0.5f) : Mathf.Clamp(alpha - step, 0.5f, 1);
        }
        overlay.material.color = new Color(0, 0, 0, alpha);
        overlay.enabled = alpha > 0;
        if (text != null) text.SetActive(textOn && (fadeState == FadeState.In || fadeState == FadeState.InEnd));
    }
}
