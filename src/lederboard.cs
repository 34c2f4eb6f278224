using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// Downloads the ranking and lists names and scores in two parallel texts, one entry per line.
/// </summary>
public class lederboard : MonoBehaviour
{
    [SerializeField]
    private string Url; // URL del ranking
    [SerializeField]
    private string LlavePublica; // Llave publica que nos dan de dreamLo (Ver Captura)
    [SerializeField]
    private string LlavePrivada; // Llave Privada que nos dan de dreamLo (Ver Captura)

    public Text TextoN;  // Variable para mostrar los nombres del ranking
    public Text TextoP; // Variable para mostrar los Puntajes del ranking

    private void Start()
    {
        // Mandar llamar a la funcion del tipo IEnumerator
        StartCoroutine("CargarDatos");
    }

    // Funcion del tipo IEnumerator que se encargara de descargar y tomar los datos del Ranking
    IEnumerator CargarDatos()
    {
        // Request is Url + public key + "/json/"; the reply must follow the
        // dreamlo/leaderboard/entry layout.
        WWW www = new WWW(Url + LlavePublica + "/json/");
        yield return www;
        // Si la descarga fallo no hay ranking que mostrar
        if (www.error != null)
        {
            yield break;
        }
        // Usando JsonMapper.ToObject descargar y tomar toda la información 
        JsonData Datos = JsonMapper.ToObject(www.text);
        // Contar cuantos jugadores hay en el ranking
        int JugadoresEnRanking = Datos["dreamlo"]["leaderboard"]["entry"].Count;
        // Variable para ir guardando los nombres
        string Nombres = "";
        // Variable para ir guardando los puntajes
        string puntajes = "";

        // Con: for recorremos todos los jugadores que hay en el leaderboard
        for (int i = 0; i < JugadoresEnRanking; i++)
        {
            // Guardar los nombres y en cada Vuelta Agregar un \n (Salto de Linea)
            Nombres += Datos["dreamlo"]["leaderboard"]["entry"][i]["name"] + "\n";
            // Guardar los puntajes y en cada Vuelta Agregar un \n (Salto de Linea)
            puntajes += Datos["dreamlo"]["leaderboard"]["entry"][i]["score"] + "\n";
            // En la variable TextoN Guardar los nombres
            TextoN.text = Nombres;
            //En la variable TextoP Guardar los puntajes
            TextoP.text = puntajes;
        }
    }
    public void Volver()
    {
        Application.LoadLevel(3);
    }
}
