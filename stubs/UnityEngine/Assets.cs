// Stand-in for the Unity engine's rendering and media types that the scripts touch: Camera, textures,
// materials, particles, trails, WWW (no network here), screenshots, JsonUtility and the
// immediate-mode GUI. Nothing is drawn.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 1f;
    }

    public class TrailRenderer : Component { public float startWidth, endWidth; }
    public class ParticleEmitter : Component { }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Texture2D mainTexture;
        public Material(Shader shader) { }
    }

    public class Texture2D : Object
    {
        byte[] _png;
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] data)
        {
            _png = data;
            // a PNG keeps its size in the IHDR chunk
            if (data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return data != null;
        }
        public byte[] EncodeToPNG() { return _png ?? ScreenCapture.BlankPng(width, height); }
    }

    public class WWW : IDisposable
    {
        public WWW(string url) { Debug.Log("WWW: " + url); }
        public string error { get { return "no network"; } }
        public Texture2D texture { get { return null; } }
        public void Dispose() { }
    }

    public static class ScreenCapture
    {
        // writes a blank PNG of the screen's size under persistentDataPath, as the player writes its screenshot
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, BlankPng(Screen.width, Screen.height));
        }

        internal static byte[] BlankPng(int w, int h)
        {
            // a 1-bit grey image with one zero-filled scanline per row
            MemoryStream raw = new MemoryStream();
            int rowBytes = (w + 7) / 8 + 1;
            raw.Write(new byte[rowBytes * h], 0, rowBytes * h);
            byte[] zipped;
            using (MemoryStream z = new MemoryStream())
            {
                using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true))
                    zs.Write(raw.ToArray(), 0, (int)raw.Length);
                zipped = z.ToArray();
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            Chunk(png, "IHDR", new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w, (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 1, 0, 0, 0, 0 });
            Chunk(png, "IDAT", zipped);
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
            byte[] len = { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length };
            s.Write(len, 0, 4);
            s.Write(t, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = 0xffffffff;
            foreach (byte[] part in new[] { t, data })
                foreach (byte b in part)
                {
                    crc ^= b;
                    for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
                }
            crc ^= 0xffffffff;
            s.Write(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc }, 0, 4);
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), _options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, _options); }
    }

    public static class GUI
    {
        // no immediate-mode GUI is drawn, so no button is ever pressed
        public static bool Button(Rect position, string text) { return false; }
    }
}

// the scripts name this namespace in a using line and call none of it
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
