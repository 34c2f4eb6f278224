// The start: plays the Unity player's part. It starts the dreamlo replacement, registers the
// prefabs, loads scene 0 and reads commands from standard input, one a line, until its end or Quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Jugador
{
    static Dreamlo.Servidor dreamlo;

    // Where the dreamlo replacement listens, ending in "/".
    public static string UrlDreamlo { get { return dreamlo.Url; } }

    /// <summary>
    /// Commands are read one blocking line at a time, so frames only pass on click and wait. The
    /// loop also ends once Application.cerrado is set.
    /// </summary>
    public static void Main()
    {
        PlayerPrefs.archivo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "JuegoSumas", "PlayerPrefs.json");
        Iniciar();
        string linea;
        while (!Application.cerrado && (linea = Console.ReadLine()) != null)
        {
            Ejecutar(linea, Console.Out);
        }
        dreamlo.Detener();
    }

    /// <summary>
    /// Order matters: the engine is reset first, the server is started before any scene reads
    /// UrlDreamlo, and the prefabs exist before scene 0 is built. Calling this again starts a fresh
    /// game.
    /// </summary>
    public static void Iniciar()
    {
        Motor.Reiniciar();
        dreamlo?.Detener();
        dreamlo = new Dreamlo.Servidor();
        Escenas.RegistrarPrefabs();
        Motor.constructor = Escenas.Construir;
        Motor.CargarEscena(0);
    }

    public static void Ejecutar(string linea, TextWriter salida)
    {
        // The line is split at the first space only: "click Comprar 3" gives "click" and "Comprar
        // 3", which Click splits again.
        string[] partes = linea.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = partes.Length > 1 ? partes[1].Trim() : null;
        try
        {
            switch (partes.FirstOrDefault())
            {
                case null:
                    break;
                case "click":
                    // A click runs one frame afterwards; key and tilt do not. A key stays in
                    // Input.teclas only until the end of the next frame.
                    Click(arg.Split(' ', 2), salida);
                    Motor.Cuadro();
                    break;
                case "key":
                    Input.teclas.Add(Enum.Parse<KeyCode>(arg, true));
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0);
                    break;
                case "wait":
                    // Seconds become frames of Motor.paso (0.02). "wait 1" runs 50 frames; "wait
                    // 0.01" rounds 0.5 to even and runs none. With no argument, one frame runs.
                    int cuadros = arg == null ? 1 : (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Motor.paso);
                    for (int i = 0; i < cuadros && !Application.cerrado; i++) { Motor.Cuadro(); }
                    break;
                case "show":
                    Mostrar(salida);
                    break;
                default:
                    salida.WriteLine("comandos: click <Metodo> [arg], key <KeyCode>, tilt <x>, wait [segundos], show");
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is NullReferenceException)
        {
            // This catches a missing argument (a null arg), a bad number and an unknown KeyCode.
            // float.Parse(null) throws ArgumentNullException, which is an ArgumentException.
            salida.WriteLine("no se entiende: " + linea);
        }
    }

    // A button or field: the public method of that name on the first active script that has one.
    static void Click(string[] c, TextWriter salida)
    {
        // The scan runs over a copy in creation order, because the called method may create or
        // destroy objects. Only methods declared by the script's own class count, and a disabled
        // script passes the search on to the next one.
        foreach (GameObject o in Motor.objetos.Where(o => o.activeInHierarchy).ToList())
        {
            foreach (MonoBehaviour s in o.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = s.GetType().GetMethod(c[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m == null || !s.enabled) { continue; }
                // Every parameter gets the same argument, converted to its type, or "" when none
                // was given. A numeric parameter rejects "" with a FormatException, which Ejecutar
                // catches.
                object[] args = m.GetParameters().Select(p => Convert.ChangeType(c.Length > 1 ? c[1] : "", p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                try { m.Invoke(s, args); }
                catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
                return;
            }
        }
        salida.WriteLine("no hay " + c[0]);
    }

    // The screen: texts, what stands on the canvas and, in a run, the car and what lies ahead.
    static void Mostrar(TextWriter salida)
    {
        // Texts are printed from any active object, with their lines joined by " | ". Other
        // objects are printed only when they lie under the first object named Canvas. An empty or
        // disabled Text prints nothing, not even its name.
        GameObject canvas = Motor.objetos.FirstOrDefault(o => o.name == "Canvas");
        foreach (GameObject o in Motor.objetos.Where(o => o.activeInHierarchy))
        {
            Text t = o.GetComponent<Text>();
            if (t != null)
            {
                if (t.enabled && t.text != "") { salida.WriteLine(o.name + ": " + string.Join(" | ", t.text.Split('\n', StringSplitOptions.RemoveEmptyEntries))); }
            }
            else if (canvas != null && o != canvas && o.transform.IsChildOf(canvas.transform))
            {
                salida.WriteLine(o.name);
            }
        }
        moverAuto auto = Motor.objetos.Select(o => o.GetComponent<moverAuto>()).FirstOrDefault(m => m != null);
        if (auto == null || auto.auto == null) { return; }
        Vector3 a = auto.auto.transform.position;
        salida.WriteLine(FormattableString.Invariant($"auto {a.x:F2} {a.z:F2}"));
        // Lists every active collider from 1 behind the car to 30 ahead, triggers included,
        // nearest first.
        foreach (GameObject o in Motor.objetos.Where(o => o != auto.auto && o.activeInHierarchy && o.GetComponent<Collider>() != null)
            .Where(o => o.transform.position.z >= a.z - 1 && o.transform.position.z <= a.z + 30).OrderBy(o => o.transform.position.z))
        {
            Vector3 p = o.transform.position;
            salida.WriteLine(FormattableString.Invariant($"{o.name} {p.x:F2} {p.z:F2}"));
        }
    }
}
