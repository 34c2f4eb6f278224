using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh, with PlayerPrefs in a file of the tests' own and Random seeded.
public abstract class Partida
{
    protected static readonly string prefs = Path.Combine(Path.GetTempPath(), "juego-tests", "PlayerPrefs.json");

    protected Partida()
    {
        PlayerPrefs.archivo = prefs;
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Jugador.Iniciar();
    }

    protected static void Hacer(params string[] comandos)
    {
        foreach (string c in comandos) { Jugador.Ejecutar(c, TextWriter.Null); }
    }

    protected static string Pantalla()
    {
        var w = new StringWriter();
        Jugador.Ejecutar("show", w);
        return w.ToString();
    }

    protected static T Buscar<T>() where T : class
    {
        return Motor.objetos.Select(o => o.GetComponent<T>()).FirstOrDefault(k => k != null);
    }

    protected static GameManager Manager { get { return GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>(); } }

    protected static GameObject Auto { get { return Buscar<moverAuto>().auto; } }

    protected static void Privado(object o, string metodo)
    {
        o.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
    }

    // From the garage: the car chosen and the stage started, all stages open.
    protected static controladorEscena Correr(int escena = 0, int auto = 1)
    {
        Manager.autoElegido = auto;
        Manager.autosMios[auto - 1] = 1;
        Manager.esceDesierto = Manager.esceNieve = 1;
        Application.LoadLevel(1);
        Hacer("wait", "click Jugar", "click Elegi " + escena, "click Empezar");
        return Buscar<controladorEscena>();
    }

    // Nothing more spawns, and what did is gone.
    protected static creadorPreguntas Despejar()
    {
        creadorPreguntas crea = Buscar<creadorPreguntas>();
        crea.Intervalo = 1000;
        foreach (GameObject o in crea.Monedas.Concat(crea.Objetos)) { UnityEngine.Object.Destroy(o); }
        return crea;
    }

    // A question just ahead, and the car driven through the right answer's box or a wrong one.
    protected static void Responder(bool bien)
    {
        creadorPreguntas crea = Despejar();
        Privado(crea, "CrearPreguntas");
        int correcta = crea.RCorrecta[crea.Npregunta];
        Transform cartel = crea.PreguntadorGO.transform.GetChild(0).GetChild(bien ? correcta - 1 : correcta % 3);
        Auto.transform.position = cartel.position + new Vector3(0, -0.1f, -1.2f);
        Hacer("wait 0.6");
    }
}
