// Stand-in for the Unity engine (UnityEngine): saved settings, resources, the application and web
// downloads, only the members that the scripts and the player call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    // Kept in a file, written on each change, so that the values survive a restart.
    public static class PlayerPrefs
    {
        static string ruta;
        static Dictionary<string, string> datos;

        public static string archivo
        {
            get { return ruta; }
            set { ruta = value; datos = null; }
        }

        static Dictionary<string, string> Datos
        {
            get
            {
                if (datos == null)
                {
                    datos = File.Exists(ruta) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(ruta)) : new Dictionary<string, string>();
                }
                return datos;
            }
        }

        static void Poner(string key, string valor)
        {
            Datos[key] = valor;
            Guardar();
        }

        static void Guardar()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(ruta)));
            File.WriteAllText(ruta, JsonSerializer.Serialize(Datos));
        }

        static string Leer(string key) { return Datos.TryGetValue(key, out string v) ? v : null; }

        public static void SetInt(string key, int value) { Poner(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Poner(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Poner(key, value); }

        public static int GetInt(string key) { return int.TryParse(Leer(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0; }
        public static float GetFloat(string key) { return float.TryParse(Leer(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0; }
        public static string GetString(string key) { return Leer(key) ?? ""; }

        public static void DeleteAll()
        {
            Datos.Clear();
            Guardar();
        }
    }

    // Serves what the player registered under each path.
    public static class Resources
    {
        public static readonly Dictionary<string, Object> registro = new Dictionary<string, Object>();

        public static Object Load(string path) { return registro.TryGetValue(path, out Object o) ? o : null; }

        public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
    }

    public static class Application
    {
        public static bool cerrado;

        public static int loadedLevel { get; internal set; }

        // At the end of the frame.
        public static void LoadLevel(int index) { Motor.escenaPendiente = index; }

        public static void Quit() { cerrado = true; }
    }

    // A real HTTP GET. Frames here don't run in real time, so the download ends before the
    // constructor returns; a failed one leaves text empty.
    public class WWW
    {
        static readonly HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public WWW(string url)
        {
            try { text = cliente.GetStringAsync(url).GetAwaiter().GetResult(); }
            catch (Exception e) { text = ""; error = e.Message; }
        }

        public string text { get; }

        // Null when the request worked.
        public string error { get; }
    }
}
