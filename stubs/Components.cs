// Stand-in for the Unity engine's renderers, audio, animation, particles, textures and UI: plain
// recording components that render and play nothing. Animator keeps its triggers and, like an
// animation clip's events, sends its timed events to its object each time it is enabled.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        public Material material = new Material();
        public Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIText : Component
    {
    }

    public class GUIStyle
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public bool mute;
        public bool isPlaying;
        public AudioClip clip;
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
        public void Play() => played.Add(clip);

        // Plays the clip on a new object of its own, so the sound outlives the caller's object.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var g = new GameObject("One shot audio");
            g.transform.position = position;
            g.AddComponent<AudioSource>().PlayOneShot(clip);
        }
    }

    public class Animator : Component
    {
        public List<string> triggers = new List<string>();
        public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();

        public void SetTrigger(string name)
        {
            if (!triggers.Contains(name)) triggers.Add(name);
        }

        public void ResetTrigger(string name) => triggers.Remove(name);

        void OnEnable()
        {
            foreach (var e in events) Host.Schedule(this, e.Key, () => Host.Send(gameObject, e.Value));
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    public class Texture2D : Object
    {
        public readonly int width, height;
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        // Coordinates outside the texture are clamped to its edge.
        public Color GetPixel(int x, int y) =>
            pixels[System.Math.Clamp(y, 0, height - 1) * width + System.Math.Clamp(x, 0, width - 1)];

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
    }
}
