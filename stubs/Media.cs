// Stand-in for the engine (not the engine): sound, sprites, animation and the UI widgets the game's
// scripts call. Nothing is heard or drawn: a sound that starts is written to Host.Events.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    // Plays from Play until Stop; a disabled source does not play. Music (loop) is not written to Events.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;

        public bool isPlaying => playing;

        public void Play()
        {
            if (isActiveAndEnabled)
            {
                playing = true;
                if (!loop)
                {
                    Host.Events.Add("sound " + clip?.name);
                }
            }
        }

        public void Stop() => playing = false;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    // Nothing is animated.
    public class Animation : Behaviour
    {
        public void Play() { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Behaviour
    {
        public readonly RectTransform rectTransform = new RectTransform();
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}
