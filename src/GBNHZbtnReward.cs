using UnityEngine;

/// <summary>
/// The reward-video button. A click puts it into loading and starts a GBNHZshowReward, which calls
/// EndLoading when its ad shows or its wait runs out.
/// </summary>
public class GBNHZbtnReward : MonoBehaviour
{
    public GBNHZshowReward showReward;

    public void Click()
    {
        GetComponent<UnityEngine.UI.Button>().interactable = false;
        GBNHZshowReward show = (GBNHZshowReward)Instantiate(showReward);
        show.btn = gameObject;
    }

    public void EndLoading()
    {
        GetComponent<UnityEngine.UI.Button>().interactable = true;
    }
}
