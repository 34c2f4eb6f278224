/*
 * Runs the level selection screen, with three scenarios and a timed reward. Scenario 0 is free.
 * Scenarios 1 and 2 are unlocked by spending points, recorded in GameManager's esceDesierto and
 * esceNieve flags. Picking an unlocked scenario sets escenario and DificultadJuego and loads scene
 * 3. Update mirrors the coin balance and the countdown in Manager.BonusTime; once that drops below
 * zero, the bonus can be claimed, which rolls a reward tier, credits Puntos, saves and resets the
 * countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectorNivel : MonoBehaviour
{
    GameManager Manager;

    public GameObject Precio2;
    public GameObject Precio3;
    public GameObject NoTeAlcanzaText;
    public  bool noTe;
    public Text MostrarMonedas;
    /// <summary>
    /// Prices are compared with a strict &gt;, so exactly 20000 or 50000 points is not enough to
    /// buy.
    /// </summary>
    int precioDes = 20000;
    int precioNie = 50000;
    public Image ima2;
    public Image ima3;
    public AudioClip comprar;
    public AudioClip NoComprar;
    public AudioClip seleccionar;
    AudioSource Mp3;

    public AudioSource musica;

    public float NoteTime = 4;

    //bonus
    public bool Bonus;
    public GameObject bonusGO;
    public Text timeForBonus;
    public Text BonusBotonText;
    public int Recompensa;
    float timepoFaltante;
     int TocoReco;
    public int Ganador = 0;
    public Text MostrarPremio;

    void Awake()
    {
        Manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        Mp3 = GetComponent<AudioSource>();
        // Scenarios already bought lose their price label and show their image at full white.
        if (Manager.esceDesierto == 1)
        {
            Destroy(Precio2);
            ima2.color = new Color(1f, 1f, 1f);
        }

        if (Manager.esceNieve == 1)
        {
            Destroy(Precio3);
            ima3.color = new Color(1f, 1f, 1f);
        }

        if (Manager.MenuMusica == 0)
        {
            musica.enabled = true; Mp3.enabled = true;
        }
        else { musica.enabled = false; Mp3.enabled = false; }
    }

    void Update()
    {
        MostrarMonedas.text = "" + Manager.Puntos;
        // The not-enough-money text is hidden 4 seconds after it is shown.
        if (noTe)
        {
            NoteTime -= Time.deltaTime;
            if (NoteTime < 0)
            {
                NoTeAlcanzaText.SetActive(false);
                NoteTime = 4;
                noTe = false;
            }
        }

        if(Manager.BonusTime<0)
        {
            Bonus = true;
            BonusBotonText.text = "RECOMPENSA";
            timeForBonus.text = "toca para abrir tu recompensa";
        }
        else
        {
            Bonus = false;
            // The countdown is in seconds. Above one minute it shows whole minutes, e.g. 150 gives
            // 2.5 and "2 minutos". Otherwise it shows seconds, e.g. 45 gives "45 segundos";
            // exactly 60 also shows seconds.
            timepoFaltante = Manager.BonusTime / 60;
            if (timepoFaltante > 1)
            {
                BonusBotonText.text = "" + (int)timepoFaltante + " minutos";
            }
            else { BonusBotonText.text = "" + (int)Manager.BonusTime + " segundos"; }
            timeForBonus.text = "Una recompensa cada 30 minutos de juego";
            
        }
    }

    public void ReclamarBonus()
    {
        if (!Bonus)
        {
            Mp3.clip = NoComprar;
            Mp3.Play();
        }
        else
        {
            Mp3.clip = NoComprar;
            Mp3.Play();
            // Integer Random.Range gives a starting tier from 0 to 4. The countdown is then reset
            // to 1800 seconds before the reward is resolved.
            TocoReco = Random.Range(0, 5);
            bonusGO.SetActive (true);
            Mp3.clip = comprar;
            Mp3.Play();
            Manager.BonusTime = 30*60;
            CalcularRecompensa();
        }
    }

    /// <summary>
    /// While the roll exceeds Ganador, it rerolls and raises Ganador by one, then recurses. For
    /// example, with Ganador 0 and roll 3, a reroll of 2 makes Ganador 1, a reroll of 0 makes
    /// Ganador 2, and 0 &lt;= 2 awards tier 0. Ganador is not reset here and stops the recursion
    /// once it reaches 4.
    /// </summary>
    public void CalcularRecompensa()
    {
        if(TocoReco>Ganador)
        {   TocoReco = Random.Range(0, 5); 
            Ganador ++; 
            CalcularRecompensa();
        }
        else 
        {
            OtorgarRecompensa();
        }
    }

    public void OtorgarRecompensa()
    {
        // Integer ranges exclude the maximum: tier 0 pays 100 to 299, tier 1 pays 300 to 699, tier
        // 2 pays 700 to 3999, tier 3 pays 4000 to 7000, and tier 4 pays exactly 10000.
        switch(TocoReco)
        {
            case 0:
                Recompensa = Random.Range(100,300);
                break;
            case 1:
                Recompensa = Random.Range(300, 700);
                break;
            case 2:
                Recompensa = Random.Range(700, 4000);
                break;
            case 3:
                Recompensa = Random.Range(4000, 7001);
                break;
            case 4:
                Recompensa = 10000;
                break;
        }
        Manager.Puntos += Recompensa;
        MostrarPremio.text = ""+Recompensa+ " MONEDAS";
        Manager.guardar();
    }

    public void CerrarBonus()
    {
        bonusGO.SetActive(false);
    }



    /// <summary>
    /// Called with the button's scenario index 0, 1 or 2; any other value does nothing.
    /// </summary>
    public void Elegi(int e)
    {
        switch (e)
        {
            case 0:
                Mp3.clip = seleccionar;
                Mp3.Play();
                Manager.escenario = 0;
                Manager.DificultadJuego = 0;
                Application.LoadLevel(3);
                break;
            case 1:
                // An owned scenario starts play. Otherwise, enough points buys it and saves
                // without loading, so a second tap plays it. With too few points, the 4-second
                // message is shown.
                if(Manager.esceDesierto==1)
                {
                    Mp3.clip = seleccionar;
                    Mp3.Play();
                    Manager.escenario = 1;
                    Manager.DificultadJuego = 1;
                    Application.LoadLevel(3);
                }
                else if (Manager.Puntos > precioDes)
                {
                    Manager.Puntos -= precioDes;
                    Manager.esceDesierto = 1;
                    Destroy(Precio2);
                    ima2.color = new Color(1f, 1f, 1f);
                    Manager.guardar();
                    Mp3.clip = comprar;
                    Mp3.Play();
                    Handheld.Vibrate();
                }
                else
                {
                    NoTeAlcanzaText.SetActive(true);
                    noTe = true;
                    Mp3.clip = NoComprar;
                    Mp3.Play();
                }
                break;
            case 2:
                if (Manager.esceNieve== 1)
                {
                    Mp3.clip = seleccionar;
                    Mp3.Play();
                    Manager.escenario = 2;
                    Manager.DificultadJuego = 2;
                    Application.LoadLevel(3);
                }
                else if (Manager.Puntos > precioNie)
                {
                    Manager.Puntos -= precioNie;
                    Manager.esceNieve = 1;
                    Destroy(Precio3);
                    ima3.color = new Color(1f, 1f, 1f);
                    Manager.guardar();
                    Mp3.clip = comprar;
                    Mp3.Play();
                    Handheld.Vibrate();
                }
                else
                {
                    NoTeAlcanzaText.SetActive(true);
                    noTe = true;
                    Mp3.clip = NoComprar;
                    Mp3.Play();
                }
                break;
        }
    }

    /// <summary>
    /// Returns to scene 1 after the selection sound.
    /// </summary>
    public void Volver()
    {
        Mp3.clip = seleccionar;
        Mp3.Play();
        Application.LoadLevel(1);
    }
}
