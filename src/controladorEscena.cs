/*
 * Runs one play session: time is frozen on load until Empezar starts the car, UI buttons drive the
 * pause, options and score panels, and Update refreshes the score, distance and bonus readouts
 * each frame. Awake finds the car script, the manager and the camera's music source by tag, then
 * copies the stored difficulty, name, sensitivity and sound choices into the scene. After AniPerdi
 * reports a crash, Update waits three seconds, freezes time, may show an interstitial ad, and
 * calls SumarPuntos, which applies the scenery bonus, updates the top ten, posts the score and
 * saves through the manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class controladorEscena : MonoBehaviour
{
    public GameObject btnPausa,MenuP,BtnOp, PunMenu,Inicio,fondoPre;
    public int puntos;
    public Text  MostrarPuntos,MostrarSuma,MostrarDistancia;
    /// <summary>
    /// SumaPuntos holds a pending gain shown as "+ n" until Update moves it into RespuMonedas.
    /// </summary>
    public int SumaPuntos, RespuMonedas;

    //ASIGNAR AUTO
    private moverAuto auto;
    private GameManager Manager;
    
    public int respondi;       //PREGUNTAS         
    public int dificultadEnjuego;     //DIFICULTAD

    //VARIABLES AUTO
    public GameObject fuego;
    private bool perdi;
    private float tiempoPerdi;

    //PUNTOS GUARDADOS
    public GameObject GOpuntos;
    public Text[] Mnom, Mpun;
    public InputField MiNom;
    public Text MostrarMN ; 

    //POCIONX2
    public bool x2;
    public GameObject Fx2;
    public Image x2I;

    //SUMAS DE PUNTOS PANTALLA MUESTRA PUNTOS O TUS PUNTOS
    public GameObject SumaGO;
    public Text SumaText,SumaTotal; 
    public int Total;
    public string UrlRanking = "http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_KEY/add/";   //DIRECCION DONDE SE ENVIAN LOS PUNTOS
    /// <summary>
    /// Percentage bonus for the current scenery. It stays 0 unless the scenery is 1 or 2.
    /// </summary>
    private int extra;                    
    public string[] Extras;         //EXTRAS DE MONEDAS POR CADA CIUDAD DISTINTOS VALORES
    public GameObject VelozMax;     //OBJETO MUESTRA EN TOP

    //OPCIONES
    public Slider SliderSen;
    /// <summary>
    /// Seconds a pending gain stays on screen before it is merged.
    /// </summary>
    private float SPvisible = 2;          //TIEMPO q dememora en ver los puntos que te estas sumando al recojer monedas
    public  float tiempox2 = 20;          //TIEMPO QUE DEMORA EN DESAPARCER LA PODCION

    //SONIDOS
    public AudioClip auSelec,auExplo,auMoneda;
    public AudioSource mp3,musica;
    public Image MusicaSi,MusicaNo,SonidoSi,sonidoNo;

    void Awake () 
    {
        // Each of the three tags must exist when Awake runs, or the GetComponent call throws on a
        // null result.
        auto=GameObject.FindGameObjectWithTag("AutoScript").GetComponent<moverAuto>();
        Manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        musica=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();

        //PERDER PUNTOS
        tiempoPerdi=3;
        mp3 = GetComponent<AudioSource>();      
        
        //PAUSAR

        Time.timeScale = 0;                         

        
        //NIVEL DE DIFICULDAD EN EL JUEGO
        dificultadEnjuego=Manager.DificultadJuego;
        
        //PUNTOS GUARDADOS
        for (int i = 0; i < 10; i++)
        {
            // Children 2 to 11 of GOpuntos hold the names and children 12 to 21 hold the scores,
            // so the panel needs at least 22 children and both arrays need at least 10 slots.
            Mnom[i]= GOpuntos.transform.GetChild(i + 2).GetComponent <Text> ();
            Mpun[i]= GOpuntos.transform.GetChild(i + 12).GetComponent<Text>();
        }
        MostrarPun();

        MostrarMN.text = Manager.NonUsu; 

        //VER SI EN EXTRAS HAY EN CASO DE EL ESCENARIO

        if (Manager.escenario == 1)
        {
            extra = 30;
        }

        if (Manager.escenario == 2)
        {
            extra = 50;
        }


        // Indexed by escenario - 1, so scenery 1 reads Extras[0] and scenery 2 reads Extras[1].
        Extras[0] = "DESIERTO\n30% mas monedas";
        Extras[1] = "NIEVE\n50% mas monedas";

        //Anuncios

        string[] deviceIds =
        { "TEST_DEVICE_ID_1", "TEST_DEVICE_ID_2" };

        EasyGoogleMobileAds.GetInterstitialManager().SetTestDevices(true, deviceIds);
        // The interstitial is loaded here so it can be shown when a lost game ends.
        EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");


        //Opciones

        SliderSen.value = Manager.Sensibilidad;

        Manager.VM = false;

        

        // On the manager, 0 means on and 1 means off. The same holds for Musica below.
        if (Manager.Sonido == 0)
        {
            SiSonido();
        }
        else
        {
            NoSonido();
        }

        if (Manager.Musica == 0)
        {
            SiMusica();
        }
        else
        {
            NoMusica();
        }

        
        
    }
    void Update ()
    {
        // Update keeps running while timeScale is 0, so these labels stay current in menus.
        MostrarPuntos.text = "" + puntos;
        MostrarDistancia.text = "" + auto.distRecorrida.ToString("F2") + " km";
		
        //SUMAR EN PUNTOS
        if (SumaPuntos > 0)
        {
            MostrarSuma.text = "+ " + SumaPuntos;

            // Time.deltaTime is scaled, so this countdown halts while the game is paused.
            SPvisible -= Time.deltaTime;

            if (SPvisible < 0)
            {   
                RespuMonedas += SumaPuntos;         //SUMA DE PUNTOS POR COLECTAR MONEDAS DE RESPUESTAS CORRECTAS
                SumaPuntos=0;

                SPvisible = 2;
                MostrarSuma.text = "";
            }
        }

        //PIERO PUNTOS     
		if (perdi == true)
        {
            // AniPerdi does not stop time, so this three-second countdown runs before the freeze.
            tiempoPerdi-= Time.deltaTime;
            if(tiempoPerdi<0)
            {
            	Time.timeScale = 0;

                // The counter runs 0, 1, 2, 3 over four losses. On the fourth loss it is above 2,
                // so the ad shows and the counter resets, giving one ad every fourth loss.
                if (Manager.publi > 2) // ANUNCIO CADA CIERTAS PARTIDAS PERDIDAS
                {
                    EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
                    Manager.publi = 0;
                }
                else
                {
                    Manager.publi++; 
                }

                // Called after the freeze, so the summary panel appears over a stopped scene.
                SumarPuntos();
                perdi=false;
            }
        }

        //TIEMPO POCION X2
        if (x2==true)
        {
            Fx2.SetActive(true);
            tiempox2-=Time.deltaTime;
            // With 15 seconds left, the fill is 15 / 20 = 0.75.
            x2I.fillAmount = tiempox2 / 20;
            if(tiempox2<0)
            {
                Fx2.SetActive(false);
                x2=false;
                tiempox2=20;
            }
            
        }
        else
        {
            Fx2.SetActive(false);
        }
       

    }

    /////////////////////COIN/////SONIDO/////////SONIDO/////////SONIDO/////////SONIDO/////
    public void SM()
    {
        mp3.clip = auMoneda;
        mp3.Play();
    }


    public void SiMusica()
    {
        musica.enabled = true; 
        // The choice is stored on the manager so later scenes and saves can read it.
        Manager.Musica = 0;
        MusicaSi.color = Color.red;
        MusicaNo.color = Color.white;
    }

    public void SiSonido()
    {
        mp3.enabled = true; 
        Manager.Sonido = 0;
        SonidoSi.color = Color.red;
        sonidoNo.color = Color.white;
    }

    public void NoMusica()
    {
        musica.enabled = false;
        Manager.Musica = 1;
        MusicaSi.color = Color.white;
        MusicaNo.color = Color.red;
        
    }
    public void NoSonido()
    {
        mp3.enabled = false;
        Manager.Sonido = 1;
        SonidoSi.color = Color.white;
        sonidoNo.color = Color.red;
    }

    ///////////////////////CORRER
    public void Empezar()
    {
        mp3.clip = auSelec;
        mp3.Play();
        musica.Play();
        // Both flags are needed for the car to run. AniPerdi clears them again.
        auto.encendido = true;
        auto.mover = true;
        Inicio.SetActive (false);
        btnPausa.SetActive (true);
        fondoPre.SetActive (true);                  
        Time.timeScale = 1;
    }
    public void Pausa()                                 //// PAUSA
    {
        mp3.clip = auSelec;
        mp3.Play();

        // The current time scale decides the direction: 1 pauses and anything else resumes.
        if (Time.timeScale == 1)
            {
               Time.timeScale = 0;
               musica.Stop();
               MenuP.SetActive(true);
               btnPausa.SetActive(false);
            }
        else
            {
               Time.timeScale = 1;
               musica.Play();
               MenuP.SetActive(false);
               btnPausa.SetActive(true);
            }
    }
    public void Opciones(float sen)
    {
        Manager.Sensibilidad =sen;
        // Updates the stored value and the live car together, so the change applies at once.
        auto.velH =sen;
    }
    public void Reiniciar()
    {
        mp3.clip = auSelec;
        mp3.Play();
        // Reloads the current scene, which rebuilds this component and runs Awake again.
        Application.LoadLevel(Application.loadedLevel);
        
    }
    public void Garage()
    {
        mp3.clip = auSelec;
        mp3.Play();
        Application.LoadLevel(1);
  
    }
    public void BotonOP()
    {
        mp3.clip = auSelec;
        mp3.Play();
        BtnOp.SetActive(true);
        MenuP.SetActive(false);
    }
    public void BtnVolverOP()
    {
        mp3.clip = auSelec;
        mp3.Play();
        BtnOp.SetActive(false);
        MenuP.SetActive(true);
    }
    public void PuntosGlobales()
    {
        mp3.clip = auSelec;
        mp3.Play();
       
        Application.LoadLevel(4);
    }
    public void BotonPuntuacion()
    {
        mp3.clip = auSelec;
        mp3.Play();
        PunMenu.SetActive(true);
        Inicio.SetActive(false);
    }
    public void BtnVolverPun()
    {
        mp3.clip = auSelec;
        mp3.Play();
        PunMenu.SetActive(false);                                
        Inicio.SetActive(true);                                  
    }
    public void BorrarDatos()
    {
        mp3.clip = auSelec;
        mp3.Play();
        // After the wipe, cargar reloads the manager from the emptied prefs, then the name and
        // sensitivity get defaults.
        PlayerPrefs.DeleteAll();
        Manager.cargar();
        Manager.NonUsu= "VELOZ";
        Manager.Sensibilidad=5;
    }
    
   
    public void AniPerdi()
    {
        // Stops the car, vibrates, switches to the explosion sound, and hides pause so the loss
        // cannot be paused.
        auto.distaciaCA = -3.5f;  
        auto.mover = false;
        auto.encendido = false;
        Handheld.Vibrate();
        musica.Stop();
        mp3.clip = auExplo;
        mp3.Play();
        fuego.SetActive(true);
        fuego.transform.position = auto.auto.transform.position;
        // Parented to the car so the fire moves with it.
        fuego.transform.SetParent(auto.auto.transform);         //SE COLOCA HIJO DEL AUTO PARA QUEDE FIJO HIJO
        btnPausa.SetActive(false);
        perdi = true;
     

        
    }
    public void SumarPuntos()
    {
        
        SumaGO.SetActive(true);
        // For example, puntos 250 with extra 30 gives 250 + 7500 / 100 = 325.
        if (extra != 0)
        {
            // This uses integer division: puntos 250 with RespuMonedas 40 shows 210 / 7 = 30.
            SumaText.text = "" + (puntos-RespuMonedas)/7 + "\n\n" + respondi + "\n\n" + auto.distRecorrida.ToString("F2") + " km\n\n" + Extras[Manager.escenario-1]; //OBJETO QUE MUESTRA DATOS DE VALORES DE COMO SE CALCULA LOS PUNTOS
                Total = puntos;                                                                                                                                   //INSTANCIANDO LOS VALORES
                Total += puntos * extra / 100;
        }
        else
        {
            SumaText.text = "" + (puntos-RespuMonedas)/7 + "\n\n" + respondi + "\n\n" + auto.distRecorrida.ToString("F2") + " km\n\nNINGUNO";
            Total = puntos;
        }

        SumaTotal.text = "Total = " + Total;


        // Only entry 9 is compared. The manager does the insertion, then the panel is refreshed.
        if (Total > Manager.top10[9])           //ORDER DE LOS TOP 10 ACTUALIZAR
        {
            Manager.Top10Puntos(Total);
            MostrarPun();                         //FUNCION MOSTRAR TOP 10
        }

        // The request is built from the player name and total and starts on construction. The code
        // does not wait for it.
        WWW Wtop10 = new WWW(UrlRanking + Manager.NonUsu + "/" + Total);


        // Adds the run's total to the manager's running points and saves.
        Manager.Puntos += Total;
        Manager.guardar();

    }
    public void MostrarPun()
    {
        for (int i = 0; i < 10; i++)
        {
            // Fills the ten name and score labels from the manager's lists.
            Mnom[i].text = "" + Manager.N10[i];                 //MUESTRA LOS TOP 10
            Mpun[i].text = "" + Manager.top10[i];
        }
    }

    public void CambiarN(string Nnom)
    {
        
        // This name is the one shown in the menu and used in the ranking request.
        Manager.NonUsu = Nnom;
        MostrarMN.text = Manager.NonUsu; 
    }

    public void agarrex2()
        {
            Fx2.SetActive(true);
        }

}
