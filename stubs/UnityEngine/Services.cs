// Stand-in for the Unity engine's services that the game calls: application, input, camera,
// physics, immediate-mode GUI, player prefs and resources. Written from the game's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
        Russian,
    }

    public static class Application
    {
        /// <summary>The folder named by GAME_DATA_DIR, else ~/.local/share/game-data.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "game-data");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
        }

        /// <summary>Takes effect after the current frame.</summary>
        public static void LoadLevel(string name) { EngineHost.LoadLevel(name); }

        public static void Quit() { EngineHost.QuitRequested = true; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static int touchCount { get { return EngineHost.Touches.Length; } }
        public static Touch[] touches { get { return EngineHost.Touches.ToArray(); } }

        public static Touch GetTouch(int index) { return EngineHost.Touches[index]; }

        /// <summary>The device's back key is the only key.</summary>
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && EngineHost.BackKey; }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    /// <summary>A plain orthographic camera looking along +z; the host sets its centre and half height.</summary>
    public class Camera : Behaviour
    {
        public static Camera main { get; set; }

        public Vector2 center;
        public float orthographicSize = 5f;

        private float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var x = center.x + (position.x - Screen.width / 2f) * UnitsPerPixel;
            var y = center.y + (position.y - Screen.height / 2f) * UnitsPerPixel;
            return new Ray { origin = new Vector3(x, y, -1000f), direction = Vector3.forward };
        }

        /// <summary>Pixels from the bottom-left, and the depth.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3((position.x - center.x) / UnitsPerPixel + Screen.width / 2f,
                (position.y - center.y) / UnitsPerPixel + Screen.height / 2f, position.z);
        }
    }

    public static class Physics
    {
        /// <summary>The nearest active collider, a box of its transform's scale, along the ray's z axis.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var target = EngineHost.SceneObjects.Where(g => g.GetComponent<Collider>() != null)
                .Where(g => Math.Abs(g.transform.position.x - ray.origin.x) <= g.transform.localScale.x / 2f
                    && Math.Abs(g.transform.position.y - ray.origin.y) <= g.transform.localScale.y / 2f)
                .OrderBy(g => g.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = target == null ? null : target.transform };
            return target != null;
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            name = other.name;
            fontSize = other.fontSize;
            normal.textColor = other.normal.textColor;
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];

        public GUIStyle FindStyle(string styleName)
        {
            return customStyles.FirstOrDefault(s => s.name == styleName);
        }
    }

    /// <summary>Immediate-mode GUI: each draw of a frame is kept, in order, for the host to print.</summary>
    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend)
        {
            var w = image.width;
            var h = image.height;
            EngineHost.Draws.Add(string.Format(CultureInfo.InvariantCulture, "gui texture {0} src {1:0} {2:0} {3:0} {4:0} at {5}",
                image.name, texCoords.x * w, h - (texCoords.y + texCoords.height) * h, texCoords.width * w, texCoords.height * h, At(position)));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            EngineHost.Draws.Add(string.Format("gui label \"{0}\" at {1}", text, At(position)));
        }

        private static string At(Rect r)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0} {1:0} {2:0} {3:0}", r.x, r.y, r.width, r.height);
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            var a = angle * Math.PI / 180.0;
            var c = (float)Math.Cos(a);
            var s = (float)Math.Sin(a);
            var rotation = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c, m03 = pivot.x - c * pivot.x + s * pivot.y, m13 = pivot.y - s * pivot.x - c * pivot.y };
            GUI.matrix = rotation * GUI.matrix;
        }
    }

    /// <summary>Kept in a file under persistentDataPath, so values outlast a restart.</summary>
    public static class PlayerPrefs
    {
        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        private static Dictionary<string, int> Read()
        {
            var values = new Dictionary<string, int>();
            if (!File.Exists(FilePath)) { return values; }
            foreach (var line in File.ReadAllLines(FilePath))
            {
                var parts = line.Split('=');
                int value;
                if (parts.Length == 2 && int.TryParse(parts[1], out value)) { values[parts[0]] = value; }
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>Textures from the game's Assets/Resources/&lt;path&gt;.png; null where there is no such file.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Texture2D> Loaded = new Dictionary<string, Texture2D>();

        /// <summary>The game's src/Assets/Resources, above the working or the program's folder.</summary>
        public static string Root
        {
            get
            {
                foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                {
                    for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    {
                        var candidate = Path.Combine(dir.FullName, "src", "Assets", "Resources");
                        if (Directory.Exists(candidate)) { return candidate; }
                    }
                }
                return "Resources";
            }
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Texture2D texture;
            if (Loaded.TryGetValue(path, out texture)) { return texture; }
            var file = Path.Combine(Root, path + ".png");
            if (systemTypeInstance != typeof(Texture2D) || !File.Exists(file)) { return null; }
            var header = new byte[24];
            using (var stream = File.OpenRead(file)) { stream.Read(header, 0, header.Length); }
            texture = new Texture2D(BigEndian(header, 16), BigEndian(header, 20)) { name = Path.GetFileName(path) };
            Loaded[path] = texture;
            return texture;
        }

        private static int BigEndian(byte[] b, int at)
        {
            return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
        }
    }
}
