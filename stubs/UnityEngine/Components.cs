// Stands in for Unity's engine: the components that the scripts use; no sound is made and nothing is drawn.
namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool enabled = true;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// This is a field here, so velocity.y can be set in place, unlike Unity, where velocity is
        /// a property that returns a copy.
        /// </summary>
        public Vector2 velocity;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public bool paused;
        public float volume = 1;
        public bool playOnAwake = true;

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }

        public void Pause()
        {
            if (isPlaying)
            {
                isPlaying = false;
                paused = true;
            }
        }

        public void UnPause()
        {
            if (paused)
            {
                isPlaying = true;
                paused = false;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
