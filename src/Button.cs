/*
 * Plays a squash animation on the object whose name matches UI.button. While it matches, stage
 * goes from 0 to 2, and the scale shrinks along |sin t| until the curve turns back up. The scale
 * then snaps to scaleMin and stage becomes 1. Once the name no longer matches, stage 1 grows the
 * scale along |cos t| and then resets to scaleNorm and stage 0.
 */
using UnityEngine;

public class Button : MonoBehaviour
{

    int stage;


    float t;
    /// <summary>
    /// Holds the previous frame's scale, so comparing against it detects when the curve turns
    /// around. It starts at 1 and is reset to 1 when stage returns to 0.
    /// </summary>
    float angle = 1;

    public float scaleNorm = 1;
    public float scaleMin = 0.85f;

    // Update is called once per frame
    void Update()
    {
        // Set to 1 while this button is still picked, which holds stage 1 so the button stays
        // small until it is released.
        int nope = 0;
        if (name == UI.button)
        {
            if (stage == 0)
            {
                stage = 2;
            }

            nope = 1;
        }

        if (stage == 2) {
            t += 20f * Time.deltaTime;

            float newScale = Mathf.Abs(Mathf.Sin(t)) * -0.15f + scaleNorm;

            // Example: with scaleNorm 1, the scale falls from 1 toward 0.85 as t nears pi/2. Past
            // that point |sin t| drops, newScale exceeds the stored value, and the shrink ends.
            if (newScale > angle)
            {
                transform.localScale = new Vector3(scaleMin, scaleMin, 1);
                t = 0;

                stage = 1;
            } else {
                transform.localScale = new Vector3(newScale, newScale, 1);
                angle = newScale;
            }
   
        } else if(stage == 1 && nope != 1) {
            t += 20f * Time.deltaTime;

            float newScale = Mathf.Abs(Mathf.Cos(t)) * -0.15f + scaleNorm;

            if (newScale < angle)
            {
                transform.localScale = new Vector3(scaleNorm, scaleNorm, scaleNorm);
                t = 0;
                stage = 0;
                angle = 1;
            }
            else {
                transform.localScale = new Vector3(newScale, newScale, 1);
                angle = newScale;
            }
        }
    }
}
