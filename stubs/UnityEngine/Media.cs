// Stand-in for the Unity engine: sprites, animator, video player and TextMeshPro text. Nothing is drawn or
// played: a sprite is a blank placeholder with a name, a clip is a length in seconds.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler loopPointReached;
        public double length, time;
        public bool isPlaying;

        public void Play() => isPlaying = true;

        // El video corre 0.02 s por frame sea cual sea timeScale
        void Update()
        {
            if (!isPlaying || (time += 0.02) < length - 0.001) return;
            isPlaying = false;
            loopPointReached?.Invoke(this);
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text;
    }

    public class TextMeshProUGUI : TMP_Text { }
}
