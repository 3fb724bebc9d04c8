/*
 * Sets the mag object active or inactive to match the flag it receives.
 */
using UnityEngine;

public class ShowHideMag : MonoBehaviour {

    public GameObject mag;

    public void Mag(bool b)
    {
        mag.SetActive(b);
    }
}
