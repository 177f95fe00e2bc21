// Stand-in of the Unity engine (not the engine itself): time, input, prefs, application, scenes,
// UI, audio, renderers, colliders, textures and terrains, as far as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The host's step times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        /// <summary>The number of frames run so far; like Unity's, it never goes back to 0.</summary>
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { M, S }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Vibrate");
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedScene;
        public static void LoadLevel(int index) => Engine.LoadScene(index);
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Quit");
            Engine.quit = true;
        }
    }

    /// <summary>Integers by key, kept in the file that the host names, so progress survives a restart.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static string path;

        /// <summary>The file the prefs are read from and saved to; none keeps them in memory.</summary>
        public static string file
        {
            get => path;
            set
            {
                path = value;
                ints.Clear();
                if (value != null && File.Exists(value))
                    foreach (string[] pair in File.ReadAllLines(value).Select(l => l.Split('=')).Where(p => p.Length == 2))
                        ints[pair[0]] = int.Parse(pair[1]);
            }
        }

        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            ints.Clear();
            Save();
        }

        public static void Save()
        {
            if (path != null)
                File.WriteAllLines(path, ints.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour { }

    public class MeshRenderer : Behaviour { }

    /// <summary>A sphere trigger of the radius that the host sets.</summary>
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
    }

    public class CharacterController : Component
    {
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += speed * Time.deltaTime;
            return true;
        }
    }

    public enum TextureFormat { ARGB32 }

    public enum FilterMode { Bilinear }

    public class Texture2D : Object
    {
        public FilterMode filterMode;
        Color[] pixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            pixels = new Color[width * height];
        }

        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void Apply() { }
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }

    /// <summary>Heights normalized to 0..1, indexed [y, x].</summary>
    public class TerrainData : Object
    {
        float[,] heights = new float[0, 0];
        public Vector3 heightmapScale;

        public int heightmapResolution => heights.GetLength(0);

        public float[,] GetHeights(int xBase, int yBase, int width, int height)
        {
            var result = new float[height, width];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    result[y, x] = heights[yBase + y, xBase + x];
            return result;
        }

        public void SetHeights(int xBase, int yBase, float[,] values)
        {
            if (heights.GetLength(0) < yBase + values.GetLength(0) || heights.GetLength(1) < xBase + values.GetLength(1))
            {
                var grown = new float[yBase + values.GetLength(0), xBase + values.GetLength(1)];
                for (int y = 0; y < heights.GetLength(0); y++)
                    for (int x = 0; x < heights.GetLength(1); x++)
                        grown[y, x] = heights[y, x];
                heights = grown;
            }
            for (int y = 0; y < values.GetLength(0); y++)
                for (int x = 0; x < values.GetLength(1); x++)
                    heights[yBase + y, xBase + x] = values[y, x];
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame every object not kept by DontDestroyOnLoad goes and the scene is built anew.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>The ads package: the game's scripts import its namespace and call nothing of it.</summary>
    public static class Advertisement { }
}
