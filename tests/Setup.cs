using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine, with the example's scene builders registered.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        Scenes.Register();
        Global.TrainSelect = 0;
        Global.reverse = Global.right = false;
        Control.revivecount = 0;
        UI.button = null;
        UI.butt = UI.Click = 0;
    }

    /// <summary>An example command: tap, hold, key, wait.</summary>
    protected static void Do(string command) => Program.Run(command.Split(' '));

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    protected static BoxCollider Box(GameObject g, bool trigger = false)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.isTrigger = trigger;
        return box;
    }
}
