// A plain stand-in for the Unity engine (not Unity's code): rendering, audio, physics and
// camera data for the project's scripts. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Texture
    {
        byte[] pixels;

        /// <summary>
        /// The format and mipChain arguments are ignored, and every texture keeps three bytes per
        /// pixel. Unity uses these arguments to set the pixel layout and to decide whether mipmaps
        /// are built.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { Resize(width, height); }

        void Resize(int w, int h)
        {
            width = w;
            height = h;
            pixels = new byte[w * h * 3];
        }

        /// <summary>
        /// Copies the screen, which is blank as nothing is drawn: the pixels stay blank. A rect past
        /// the screen or the texture logs an error, as Unity does.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            if (source.x < 0 || source.y < 0 || source.x + source.width > Screen.width || source.y + source.height > Screen.height
                || destX + source.width > width || destY + source.height > height)
                Debug.LogError("Trying to read pixel out of bounds");
        }

        /// <summary>
        /// This does nothing here, while Unity uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        /// <summary>A real PNG (8-bit RGB) of the pixels.</summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (int y = height - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    z.Write(pixels, y * width * 3, width * 3);
                }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            byte[] header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;
            header[9] = 2;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        /// <summary>Takes its size from the PNG's header.</summary>
        public bool LoadImage(byte[] data)
        {
            // Only the size is read. The pixels are reset to blank rather than decoded, and any 24
            // or more bytes count as an image. Unity decodes the image data and returns false for
            // data it can't load.
            if (data == null || data.Length < 24) return false;
            Resize(Int(data, 16), Int(data, 20));
            return true;
        }

        static int Int(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

        static void BigEndian(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] bytes = new byte[12 + data.Length];
            BigEndian(bytes, 0, data.Length);
            for (int i = 0; i < 4; i++) bytes[4 + i] = (byte)type[i];
            data.CopyTo(bytes, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= bytes[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            BigEndian(bytes, 8 + data.Length, (int)~crc);
            s.Write(bytes);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        public Color color = Color.white;
        public Texture mainTexture;

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            vectors = new Dictionary<string, Vector4>(source.vectors);
        }

        public Vector4 GetVector(string property) { return vectors.TryGetValue(property, out Vector4 v) ? v : Vector4.zero; }
        public void SetVector(string property, Vector4 value) { vectors[property] = value; }
    }

    public class Renderer : Component
    {
        [SerializeField] Material shared;
        bool owned;

        /// <summary>This renderer's own material, copied from the shared one when first asked for.</summary>
        public Material material
        {
            get
            {
                if (!owned) shared = shared == null ? new Material() : new Material(shared);
                owned = true;
                return shared;
            }
            set { shared = value; owned = true; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Canvas : Behaviour
    {
        public float planeDistance = 100f;
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }

        public void Emit(int count) { particleCount += count; }

        /// <summary>
        /// This does nothing here, while in Unity it stops the system from emitting.
        /// </summary>
        public void Stop() { }
    }

    /// <summary>Plays no animation: the host tells it, per trigger, the clip's events (function and time).</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, List<KeyValuePair<string, float>>> events = new Dictionary<string, List<KeyValuePair<string, float>>>();

        /// <summary>Host call: SetTrigger(trigger) sends function to this GameObject after time seconds.</summary>
        public void AddEvent(string trigger, string function, float time)
        {
            if (!events.ContainsKey(trigger)) events[trigger] = new List<KeyValuePair<string, float>>();
            events[trigger].Add(new KeyValuePair<string, float>(function, time));
        }

        public void SetTrigger(string name)
        {
            if (!events.TryGetValue(name, out var list)) return;
            foreach (var e in list)
                Host.After(this, e.Value, -1f, () =>
                {
                    if (gameObject.activeInHierarchy) Host.Send(gameObject, e.Key, null, true);
                });
        }
    }

    /// <summary>Orthographic only.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;

        /// <summary>The first active camera.</summary>
        public static Camera main
        {
            get
            {
                // Unity's Camera.main gives the first enabled camera tagged MainCamera. This stub
                // ignores tags and gives the first enabled camera on an active object.
                foreach (GameObject go in Host.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c && c.enabled && go.activeInHierarchy) return c;
                }
                return null;
            }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // The camera's rotation is ignored here, while Unity applies the camera's full
            // transform.
            return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1f) / 2f * Screen.width,
                ((p.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, p.z - c.z);
        }
    }

    /// <summary>Touches another collider when their world positions are closer than the sum of their radii.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component { }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    /// <summary>Plays nothing: counts as playing until its clip's length has run out, or until stopped when looping.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float volume = 1f, pitch = 1f;
        bool playing;
        float startedAt;

        public bool isPlaying
        {
            // Pitch is not taken into account. In Unity a pitch of 2 ends a 3-second clip after
            // 1.5 seconds, but here it still counts as playing for 3.
            get { return playing && enabled && clip != null && (loop || Time.time < startedAt + clip.length); }
        }

        public void Play() { PlayDelayed(0f); }

        public void PlayDelayed(float delay)
        {
            playing = true;
            startedAt = Time.time + delay;
        }

        public void Pause() { playing = false; }
        public void Stop() { playing = false; }
    }
}
