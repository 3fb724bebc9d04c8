using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UiButton = UnityEngine.UI.Button;

/// <summary>
/// The start: plays Unity's part. Loads "Loading", runs until the menu, then reads one command a line:
/// tap NAME, hold NAME FRAMES [DY], key KEY, wait FRAMES, show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Load("Loading");
        for (int i = 0; i < 500 && Application.loadedLevelName == "Loading"; i++) Host.Frames(1);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            try { Run(word); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) { Console.WriteLine("? " + line); }
        }
    }

    public static void Run(string[] word)
    {
        switch (word[0])
        {
            case "tap": Hold(word[1], 1, 0); break;
            case "hold": Hold(word[1], int.Parse(word[2]), word.Length > 3 ? float.Parse(word[3]) : 0); break;
            case "key": Host.Press(Enum.Parse<KeyCode>(word[1])); Host.Frames(1); break;
            case "wait": Host.Frames(int.Parse(word[1])); break;
            case "show": Show(); break;
            default: Console.WriteLine("? " + string.Join(' ', word)); break;
        }
    }

    /// <summary>The active object by name, or by a path of names from a root ("BakerlooLine/ButtonBuy").</summary>
    static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        Transform t = GameObject.Find(names[0])?.transform;
        foreach (string name in names.Skip(1)) t = t?.Find(name);
        return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
    }

    /// <summary>Clicks a UI button, or holds the mouse on a collider (dy above its centre) as a camera sees it, then releases.</summary>
    static void Hold(string name, int frames, float dy)
    {
        GameObject target = Find(name);
        UiButton button = target?.GetComponent<UiButton>();
        if (button != null)
        {
            if (button.enabled && button.interactable) button.onClick.Invoke();
            Host.Frames(1);
            return;
        }
        Collider collider = target?.GetComponent<Collider>();
        Vector3 point = collider == null ? Vector3.zero : collider.transform.position + new Vector3(0, dy, 0);
        // GUI cameras are orthographic: they come first, as they draw over the scene.
        Camera camera = UnityEngine.Object.FindObjectsOfType<Camera>().OrderBy(c => !c.orthographic).FirstOrDefault(c => c.enabled && OnScreen(c.WorldToScreenPoint(point))
            && Physics.Raycast(c.ScreenPointToRay(c.WorldToScreenPoint(point)), out RaycastHit hit) && hit.collider == collider);
        if (camera == null)
        {
            Console.WriteLine("nothing to tap: " + name);
            return;
        }
        Host.mousePosition = camera.WorldToScreenPoint(point);
        Host.mouseHeld = true;
        Host.Frames(frames);
        Host.mouseHeld = false;
        Host.Frames(1);
    }

    static bool OnScreen(Vector3 p) => p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine($"  {text.name}: {text.text}");
        foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
            Console.WriteLine($"  {text.name}: {text.text?.Trim().Replace('\n', ' ')}");
    }
}
