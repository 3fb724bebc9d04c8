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
}
