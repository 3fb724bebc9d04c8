// Stand-in for the Unity engine: record-only parts (sound, animation, rendering). They keep what the
// scripts set, for the host and tests to read; nothing is played or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool isPlaying;
        /// <summary>Every clip started, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void Play() { isPlaying = true; played.Add(clip); }
        public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public string state;
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public void Play(string stateName) => state = stateName;
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;
    }

    public class Animation : Behaviour { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public int renderQueue;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        /// <summary>
        /// material and sharedMaterial are one object here. In Unity, reading material gives the
        /// renderer its own copy.
        /// </summary>
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] sharedMaterials => new[] { material };
        public int sortingOrder, sortingLayerID;
    }

    public class SpriteRenderer : Renderer { public Sprite sprite; }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class Light : Behaviour { public Color color = Color.white; }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        /// <summary>
        /// withChildren is ignored here. In Unity, true also plays or stops the child particle
        /// systems.
        /// </summary>
        public void Play(bool withChildren) => isPlaying = true;
        public void Stop(bool withChildren) => isPlaying = false;
    }

    public class RectTransform : Transform { }
}
