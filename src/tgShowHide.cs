/*
 * Checks each frame whether any menu object is active; an empty array counts as none. In normal
 * mode it shows btn1 and btn2 while a menu is active and hides them otherwise. With invert set, it
 * leaves the buttons untouched. Instead it turns the image's raycastTarget off while a menu is
 * active and back on when none is. The activeSelf and raycastTarget checks avoid redundant
 * assignments.
 */
using UnityEngine;
using UnityEngine.UI;

public class tgShowHide : MonoBehaviour {

    public GameObject[] menu;
    public GameObject btn1;
    public GameObject btn2;
    public Image img;

    public bool invert;

    bool b;
    
    void Update ()
    {
        if (!invert)
        {
            b = false;
            foreach (var menu_ in menu)
            {
                if (menu_.activeSelf) { b = true; }
            }
            if (b)
            {
                if (!btn1.activeSelf)
                {
                    btn1.SetActive(true);
                }
                if (!btn2.activeSelf)
                {
                    btn2.SetActive(true);
                }
            }
            else
            {
                if (btn1.activeSelf)
                {
                    btn1.SetActive(false);
                }
                if (btn2.activeSelf)
                {
                    btn2.SetActive(false);
                }
            }
        }
        else
        {
            b = false;
            foreach (var menu_ in menu)
            {
                if (menu_.activeSelf) { b = true; }
            }
            if (b)
            {
                if (img.raycastTarget)
                {
                    img.raycastTarget = false;
                }
                if (btn1.activeSelf)
                {
                }
                if (btn2.activeSelf)
                {
                }
            }
            else
            {
                if (!img.raycastTarget)
                {
                    img.raycastTarget = true;
                }
                if (!btn1.activeSelf)
                {
                }
                if (!btn2.activeSelf)
                {
                }
            }
        }
    }
}
