/*
 * Runs the car selection screen: a rotating, non-colliding preview of car number autoL that the
 * player can cycle through, recolor, buy with points, or pick to start the game. Persistent state
 * lives in the GameManager found by tag "Manager". autosMios marks owned cars (0 or 1),
 * autoPrecios holds prices, autoColor holds each car's color index and Puntos is the coin balance.
 * These arrays are indexed by autoL - 1 because car numbers start at 1. Awake must fill colores
 * before CargarAuto runs, since loading paints the buttons and calls CambiarColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class escenario : MonoBehaviour
{
    GameManager Manager;

    int autoL;
    GameObject auto;
    Transform spawn;

    public Button[] btns;
    public Button jugarBtn;

    public int[] especiales;
    public Text textEspe;
    public Text textPuntos;
    public bool especial;
    /// <summary>
    /// Awake writes entries 0 to 11, so the array needs at least 12 slots; button i and
    /// CambiarColor(c) index into it.
    /// </summary>
    public Color[] colores;
    public int colorE;
    public GameObject Pcomprar;

    public GameObject NoDinero;
    bool MensajeNo;

    public AudioClip cambiar;
    public AudioClip cambiarColorSonido;
    public AudioClip seleccionar;
    public AudioClip comprar;
    public AudioClip NoComprar;
    AudioSource AudioS;

    public AudioSource musica;
    public GameObject NoMusica;
    float tiempoM = 3;

    void Awake()
    {
        // Time.deltaTime, which drives the rotation and the message timer, is scaled by timeScale,
        // so it is reset to normal here.
        Time.timeScale = 1;
        Manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        spawn = transform.GetChild(0).GetComponent<Transform>();
        AudioS = GetComponent<AudioSource>();
        //colores
        colores[0] = Color.red;
        colores[1] = Color.blue;
        colores[2] = Color.green;
        colores[3] = Color.black;
        colores[4] = Color.yellow;
        colores[5] = Color.grey;
        colores[6] = Color.cyan;
        colores[7] = new Color(1f, 0.5f, 0f);
        colores[8] = Color.magenta;
        colores[9] = Color.white;
        colores[10] = new Color(0.5f, 0f, 0.5f);
        colores[11] = new Color(0.6f, 0.4f, 0f);

        autoL = Manager.autoElegido;
        MensajeNo = false;
        CargarAuto();
        if (Manager.MenuMusica == 0)
        {
            musica.enabled = true; AudioS.enabled = true; NoMusica.SetActive(false);
        }
        else
        {
            musica.enabled = false; AudioS.enabled = false; NoMusica.SetActive(true);
        }
        
    }

    void Update()
    {
        textPuntos.text = "" + Manager.Puntos;
        transform.Rotate(0, 30 * Time.deltaTime, 0);
        // The preview is instantiated without a parent; reparenting it under the spawn child each
        // frame makes it turn with this rotating object.
        auto.transform.SetParent(spawn);
        if (Input.GetKeyDown(KeyCode.D))
        {
            Derecha();
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            Izquierda();
        }

        // Keeps the not-enough-money message visible for 3 seconds, then hides it and rearms the
        // timer.
        if(MensajeNo)
        {
            tiempoM -= Time.deltaTime;
            NoDinero.SetActive(true);
            if(tiempoM<0)
            {
                MensajeNo = false;
                NoDinero.SetActive(false);
                tiempoM = 3;
            }
        }
    }

    void CargarAuto()
    {
        // Loads the prefab named "auto" plus the number, e.g. autoL 3 loads "auto3". Its collider
        // is disabled so the enlarged preview does not collide with anything.
        auto = Instantiate(Resources.Load("auto" + autoL), spawn.position, spawn.rotation) as GameObject;
        auto.GetComponent<Collider>().enabled = false;
        auto.transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);

        // On a match, the loop hides the color buttons and breaks with especial true. Each
        // non-matching pass sets it false, so after the loop it is false unless matched. If
        // especiales is empty, especial keeps its previous value.
        for (int i = 0; i < especiales.Length; i++)
        {
            if (autoL == especiales[i])
            {
                especial = true;
                textEspe.enabled = true;
                for (int j = 0; j < btns.Length; j++)
                {
                    btns[j].gameObject.SetActive(false);
                }
                // Car 12 gets its own particle lifetime, speed and size on the first grandchild.
                if (autoL == 12)
                {
                    auto.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().startLifetime = 1.0f;
                    auto.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().startSpeed = 1.75f;
                    auto.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().startSize = 0.07f;
                }

                break;
            }
            especial = false;
        }
        if (!especial)
        {
            textEspe.enabled = false;
            // Button i is tinted with colores[i], so there must be no more buttons than colors.
            // The saved color index is then reapplied, which also saves and plays the color sound.
            for (int i = 0; i < btns.Length; i++)
            {
                btns[i].gameObject.SetActive(true);
                btns[i].image.color = colores[i];
            }
            CambiarColor(Manager.autoColor[autoL - 1]);
        }
        // The play button shows the price for an unowned car and SELECCIONAR for an owned one.
        if(Manager.autosMios[autoL-1]==0)
        {
            jugarBtn.GetComponentInChildren<Text>().text = ""+Manager.autoPrecios[autoL-1];
        }
        if (Manager.autosMios[autoL - 1] == 1)
        {
            jugarBtn.GetComponentInChildren<Text>().text = "SELECCIONAR";
        }
    }

    /// <summary>
    /// Wraps past the last car back to 1; e.g. with 5 cars, autoL 5 becomes 1. Izquierda wraps 1 to
    /// 5 the same way.
    /// </summary>
    public void Derecha()
    {
        autoL++;
        if (autoL > Manager.autosMios.Length)
        {
            autoL = 1;
        }
        Destroy(auto);
        CargarAuto();
        AudioS.clip = cambiar;
        AudioS.Play();
    }

    public void Izquierda()
    {
        autoL--;
        if (autoL < 1)
        {
            autoL = Manager.autosMios.Length;
        }
        Destroy(auto);
        CargarAuto();
        AudioS.clip = cambiar;
        AudioS.Play();
    }

    /// <summary>
    /// Paints the first material of the first grandchild's renderer, remembers the index for Jugar,
    /// and stores it per car through GuardarAutoC.
    /// </summary>
    public void CambiarColor(int c)
    {
        auto.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<Renderer>().materials[0].color = colores[c];
        colorE = c;
        Manager.autoColor[autoL - 1] = c;
        Manager.GuardarAutoC();
        AudioS.clip = cambiarColorSonido;
        AudioS.Play();
    }

    /// <summary>
    /// An unowned car opens the purchase panel. An owned car is stored as the choice, with white as
    /// the color for special cars, and scene 2 is loaded.
    /// </summary>
    public void Jugar()
    {
        if(Manager.autosMios[autoL-1]==0)
        {
            Pcomprar.SetActive(true);
            Pcomprar.GetComponentInChildren<Text>().text = "Comprar este auto por "+Manager.autoPrecios[autoL-1]+" monedas?";
        }
        if (Manager.autosMios[autoL - 1] == 1)
        {
            AudioS.clip = seleccionar;
            AudioS.Play();
            Manager.autoElegido = autoL;
            if (!especial)
            {
                Manager.colorElegido = colores[colorE];
            }
            else
            {
                Manager.colorElegido = Color.white;
            }
            Application.LoadLevel(2);
        }

    }

    //comprar autos
    public void comprarC()
    {
        // Price equal to the balance is enough; e.g. price 500 with 500 points leaves 0. Ownership
        // and points are both saved. Otherwise the panel closes and the 3-second message starts
        // through MensajeNo.
        if(Manager.autoPrecios[autoL-1]<= Manager.Puntos)
        {
            Manager.autosMios[autoL - 1] = 1;
            Manager.Puntos -= Manager.autoPrecios[autoL - 1];
            Pcomprar.SetActive(false);
            jugarBtn.GetComponentInChildren<Text>().text = "SELECCIONAR";
            textPuntos.text = "" + Manager.Puntos;
            Manager.GuardarAutos();
            Manager.guardar();
            AudioS.clip = comprar;
            AudioS.Play();
            Handheld.Vibrate();
        }
        else
        {
            MensajeNo = true;
            Pcomprar.SetActive(false);
            AudioS.clip = NoComprar;
            AudioS.Play();       
        }
    }
    public void cancelarC()
    {
        Pcomprar.SetActive(false);
        AudioS.clip = NoComprar;
        AudioS.Play();
    }
    public void Volver()
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Flips MenuMusica between 0 (sound on) and 1 (sound off), and enables or disables both audio
    /// sources to match, as Awake does on load.
    /// </summary>
    public void Musica()
    {
        if(Manager.MenuMusica==0)
        {
            Manager.MenuMusica = 1;
            musica.enabled = false; AudioS.enabled = false; NoMusica.SetActive(true);
        }
        else
        {
            Manager.MenuMusica = 0;
            musica.enabled = true; AudioS.enabled = true; NoMusica.SetActive(false);
        }
    }
}
