// Stand-in for the Unity engine, which is not rebuilt: time, input, screen, prefs, levels, resources, GUI textures and downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    // the host presses the mouse for one frame
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool pressed;

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;

        public static void Press(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0f);
            pressed = true;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    // kept in memory
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int value ? value : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        // Scenes are not written: the host registers, under a scene's name, what makes its objects.
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        static string levelToLoad;

        // as in Unity, the level loads at the end of the frame
        public static void LoadLevel(string name) => levelToLoad = name;

        internal static void LoadAtEndOfFrame()
        {
            if (levelToLoad == null) return;
            GameObject.scene.ForEach(o => o.destroyed = true);
            GameObject.scene.Clear();
            loadedLevelName = levelToLoad;
            levelToLoad = null;
            if (scenes.TryGetValue(loadedLevelName, out Action build)) build();
        }
    }

    public static class Resources
    {
        public static Object Load(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = Path.GetFileName(path) } : null;
    }

    public class Texture2D : Object
    {
    }

    public class GUITexture : Component
    {
        public Texture2D texture;
        public Rect pixelInset;

        // the transform's viewport position times the screen, plus pixelInset
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly string url;
        public string error, text;

        public WWW(string url)
        {
            this.url = url.Trim();
            try
            {
                HttpResponseMessage response = client.GetAsync(this.url).Result;
                text = Encoding.UTF8.GetString(response.Content.ReadAsByteArrayAsync().Result);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public Texture2D texture => new Texture2D { name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath) };
    }
}
