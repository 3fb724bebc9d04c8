// Stand-in for the Flurry analytics wrapper: no analytics service is reached; each event goes to the log.
using UnityEngine;

public class LANRIDORFlurry
{
    public static LANRIDORFlurry Instance { get; } = new LANRIDORFlurry();

    public void pSetEventStr(string eventName) => Debug.Log("Flurry event: " + eventName);
}
