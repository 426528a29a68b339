// Stand-in for the Unity engine: sprites, sounds, the camera and loading from Resources.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// Plays by Time.time: a clip or one-shot plays for its length, a looping clip until stopped.
    /// Prints a line for each clip that starts.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        private bool clipPlaying;
        private float clipEnd;
        private float oneShotEnd;

        public bool isPlaying => (clipPlaying && (loop || Time.time < clipEnd)) || Time.time < oneShotEnd;

        public void Play()
        {
            clipPlaying = clip != null;
            if (clipPlaying)
            {
                clipEnd = Time.time + clip.length;
                Console.WriteLine("Sound: " + clip.name + (loop ? " (loop)" : ""));
            }
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null)
            {
                oneShotEnd = Math.Max(oneShotEnd, Time.time + oneShot.length);
                Console.WriteLine("Sound: " + oneShot.name);
            }
        }
    }

    public class Camera : MonoBehaviour
    {
        public static Camera main;

        public float orthographicSize = 5;

        private void Awake()
        {
            main = this;
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The file under Resources/ beside the running program with this path and any extension.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.EnumerateFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }

            Object loaded;
            if (typeof(T) == typeof(AudioClip))
            {
                // A plain WAV header: the bytes a second at 28, the size of the samples at 40.
                byte[] wav = File.ReadAllBytes(file);
                loaded = new AudioClip { length = BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28) };
            }
            else
            {
                loaded = new Sprite();
            }
            loaded.name = Path.GetFileNameWithoutExtension(file);
            return (T)loaded;
        }
    }
}
