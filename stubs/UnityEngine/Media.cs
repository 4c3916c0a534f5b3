// Stand-in for Unity's sprites, animators, sounds and cameras: nothing is drawn; a sound that
// starts prints a line, which is the speaker.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The state played last (stand-in only).
        /// </summary>
        public string state { get; private set; }

        /// <summary>
        /// The trigger set last (stand-in only).
        /// </summary>
        public string trigger { get; private set; }

        public void Play(string stateName) { state = stateName; }
        public void SetTrigger(string name) { trigger = name; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        bool playing;

        public bool isPlaying { get { return playing && gameObject.activeInHierarchy; } }

        internal override void Activated()
        {
            if (playOnAwake && clip) Play();
        }

        public void Play()
        {
            playing = true;
            Debug.Log("sound: " + clip.name);
        }

        public void Stop() { playing = false; }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("sound: " + oneShot.name);
        }
    }

    /// <summary>
    /// An orthographic camera on a 1024 x 768 screen.
    /// </summary>
    public class Camera : Behaviour
    {
        const float width = 1024, height = 768;
        public float orthographicSize = 5;

        float unitsPerPixel { get { return 2 * orthographicSize / height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - width / 2) * unitsPerPixel, centre.y + (position.y - height / 2) * unitsPerPixel, centre.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(width / 2 + (position.x - centre.x) / unitsPerPixel, height / 2 + (position.y - centre.y) / unitsPerPixel, position.z - centre.z);
        }
    }
}
